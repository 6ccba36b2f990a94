using System;

namespace FuzzScript
{
    /// <summary>
    /// Represnets an instance that a predicate was invoked within a rule. This node references
    /// the single instance of the corresponding predicate within the symbol table.
    /// </summary>
    internal class PredicateClause : Node
    {

        private PredicateClause()
        {
        }

        /// <summary>
        /// The predicate must already be registered, otherwise Get throws KeyNotFoundException.
        /// </summary>
        internal PredicateClause(string p_sPredicateName)
        {

            m_SiblingNodes.Add(null);
            m_sName = p_sPredicateName;
            m_SiblingNodes[0] = SymbolTable.Instance.Get(SymbolTable.AttributePredicateValue(m_sName));

        }

        public override string ToString()
        {
            return "Pred<" + m_sName + ">";
        }


        /// <summary>
        /// Returns the predicate's cached value, so the predicate must run before the clause to
        /// give the current result.
        /// </summary>
        public override double Execute()
        {
            return ((IDOMValueNode)m_SiblingNodes[0]).DOMValue;
        }

        public override void AddSibling(INode p_SiblingNode)
        {
            throw new Exception("Attempted to add a predicate to a PredicateClause");
        }

        public override string Generate()
        {
            return SymbolTable.AttributePredicateValue(m_sName);
        }

    }
}
