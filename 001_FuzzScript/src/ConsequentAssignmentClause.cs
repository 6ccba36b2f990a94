/*
 * Writes a single point of an output variable's set: when the rule fires, the rule's degree goes
 * to the output set's SetDiscreteDoM at the index the variable derives from the stored value.
 * Generate emits the matching call text.
 */
namespace FuzzScript
{
internal class ConsequentAssignmentClause : Node, IConsequentClause
{

	private double           m_dValue;
	private string m_sVariableName;
	private FuzzySet m_OutputSet = null;
	private FuzzyVariable m_OutputVariable = null;
	
	internal ConsequentAssignmentClause(string p_sVariableName, double p_dValue)
	{
		m_dValue = p_dValue;
		m_sVariableName = p_sVariableName;
		// Both lookups run in the constructor, so SymbolTable must already hold the output
		// variable and its set when the rule is parsed.
		m_OutputSet = (FuzzySet) (object) SymbolTable.Instance.Get( SymbolTable.AttributeOutputVariableSet(p_sVariableName));
		m_OutputVariable = (FuzzyVariable) (object) SymbolTable.Instance.Get( m_sVariableName);
	}

	#region IConsequentClause Members

	public void InferFuzzyOutput(double p_dDoM)
	{
		m_OutputSet.SetDiscreteDoM(m_OutputVariable.VariableToDiscreteIndex(m_dValue), p_dDoM);
		
	}

	public override string Generate()
	{
		System.Text.StringBuilder l_sbBuilder = new System.Text.StringBuilder();

		// The call is left open here, and FuzzyRule.Generate closes it with ", dAlpha );".
		l_sbBuilder.Append("SetDiscreteDoM(");
		l_sbBuilder.Append(SymbolTable.AttributeOutputVariableSet(m_sVariableName ));
		l_sbBuilder.Append(",");
		l_sbBuilder.Append( ((FuzzyVariable) (object) SymbolTable.Instance.Get( m_sVariableName)).VariableToDiscreteIndex(m_dValue));

		return l_sbBuilder.ToString();
	}

	#endregion
}
}
