/*
 * Handles a consequent of the form "variable IS set". When the rule fires, it passes the named
 * fuzzy set and the rule's degree to the output set's MaxMin. Generate emits an open
 * "MaxMin(output,set" call, which FuzzyRule closes.
 */
namespace FuzzScript
{
internal class ConsequentSetClause : SetClause, IConsequentClause
{
	private FuzzySet m_OutputSet = null;
	
	internal ConsequentSetClause(string p_sVariableName, string p_sSetName ) : base( p_sVariableName, p_sSetName) 
	{
		m_OutputSet = (FuzzySet)(object)SymbolTable.Instance.Get(SymbolTable.AttributeOutputVariableSet(m_sVariableName));
	}

	#region IConsequentClause Members

	public void InferFuzzyOutput(double p_dDoM)
	{
		// The cast needs sibling 0 to be a FuzzySet.
		m_OutputSet.MaxMin((FuzzySet) (object) m_SiblingNodes[0], p_dDoM);
	}

	public override string Generate()
	{
		System.Text.StringBuilder l_sbRules = new System.Text.StringBuilder();

		l_sbRules.Append("MaxMin(");
		l_sbRules.Append(SymbolTable.AttributeOutputVariableSet(this.VariableName));
		l_sbRules.Append(",");
		l_sbRules.Append(SymbolTable.AttributeFuzzySet(this.VariableName,this.SetName));		
		
		return l_sbRules.ToString();
	}

	#endregion
}
}
