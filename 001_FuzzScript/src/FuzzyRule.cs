/*
 * Represents one IF/THEN rule: sibling 0 holds the antecedent and siblings 1 onward hold the
 * consequents. Execute turns the antecedent into a firing degree and hands it to each consequent
 * only when it is above zero; Generate emits code of the same shape.
 */
namespace FuzzScript
{
internal class FuzzyRule : Node
{
	public override double Execute()
	{		
		double ldAlpha = this.AntecedentExpression.Execute();
		if(ldAlpha > 0)
		{
			for(int l_iCount = 1; l_iCount < m_SiblingNodes.Count;l_iCount++)
			{
				// execute consequents
				((IConsequentClause) (object)m_SiblingNodes[l_iCount]).InferFuzzyOutput(ldAlpha);				
			}
		}
		// The rule's effect reaches the program only through the consequents' output sets, not
		// through this return value.
		return 0;
	}

	public override string Generate()
	{
		System.Text.StringBuilder l_sbRules = new System.Text.StringBuilder();

		l_sbRules.Append("dAlpha = " + AntecedentExpression.Generate() + "   ;\n");
		l_sbRules.Append("if(dAlpha > 0 )\n{\n");
		for(int l_iCount = 1; l_iCount < m_SiblingNodes.Count;l_iCount++)		
		{
			l_sbRules.Append(m_SiblingNodes[l_iCount].Generate());
			// Closes the call that each consequent's Generate leaves open, passing dAlpha as its
			// last argument.
			l_sbRules.Append(", dAlpha );\n");
		}
		l_sbRules.Append("}\n");		
		
		return l_sbRules.ToString();
	}
	
	public FuzzyRule()
	{
		m_SiblingNodes.Add(null); // reserve antecedent node back
	}
	
	public INode AntecedentExpression
	{
		get{return m_SiblingNodes[0];}
		set{m_SiblingNodes[0] = value;}
	}



	public override void AddSibling(INode p_SiblingNode)
	{
		base.AddSibling (p_SiblingNode);
	}
}
}
