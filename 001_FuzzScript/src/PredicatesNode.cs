/*
 * Emits the predicate block as code: after whatever the base Node generates, it writes an
 * ExecutePredicates method that assigns each predicate's method result to its value attribute, in
 * sibling order.
 */
namespace FuzzScript
{
	internal class PredicatesNode : Node
	{
		public override string Generate()
		{			
			System.Text.StringBuilder l_sbBuilder = new System.Text.StringBuilder();  
			l_sbBuilder.Append(base.Generate());
			
			l_sbBuilder.Append("private void ExecutePredicates()\n{");
			FuzzyPredicate l_Predicate = null;

			for(int l_iCount = 0; l_iCount < m_SiblingNodes.Count; l_iCount++)
			{
				// Every sibling must be a FuzzyPredicate; with no siblings the method body is left
				// empty.
				l_Predicate = (FuzzyPredicate) (object)m_SiblingNodes[l_iCount];
				l_sbBuilder.Append(SymbolTable.AttributePredicateValue(l_Predicate.Name));
				l_sbBuilder.Append("=");
				l_sbBuilder.Append(SymbolTable.MethodPredicate(l_Predicate.Name));
				l_sbBuilder.Append("();\n");
			}
			
			
			// close execution method body
			l_sbBuilder.Append("\n}");						
			return  l_sbBuilder.ToString();
		}				
	}
}
