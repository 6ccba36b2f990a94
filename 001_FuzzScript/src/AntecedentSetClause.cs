namespace FuzzScript
{
    /// <summary>
    /// "variable is set" in an antecedent or predicate: yields the set's current degree.
    /// </summary>
    internal class AntecedentSetClause : SetClause
    {
        internal AntecedentSetClause(string p_sVariableName, string p_sSetName) : base(p_sVariableName, p_sSetName)
        {
        }

        public override double Execute()
        {
            return ((IDOMValueNode)m_SiblingNodes[0]).DOMValue;
        }
    }
}
