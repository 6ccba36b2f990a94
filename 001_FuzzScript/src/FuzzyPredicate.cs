/*
 * A named predicate node that evaluates its expression child and stores the result. It registers
 * itself in SymbolTable so that rules reference the one shared instance.
 */
using System;
using System.Text;

using FuzzScript;

namespace FuzzScript
{
    internal class FuzzyPredicate : Node, IDOMValueNode
    {

        private double m_dValue = 0;
        private FuzzyPredicate()
        {
        }


        /// <summary>
        /// The child slot is added empty; Expression must be assigned before ToString, Execute or
        /// Generate is called.
        /// </summary>
        internal FuzzyPredicate(string p_sName)
        {

            m_SiblingNodes.Add(null);
            m_sName = p_sName;
            // Put rejects duplicate keys, so two predicates whose names differ only in case throw
            // here.
            SymbolTable.Instance.Put(SymbolTable.AttributePredicateValue(m_sName), this);
        }


        #region Children

        internal INode Expression
        {
            get
            {
                return m_SiblingNodes[0];
            }
            set
            {
                m_SiblingNodes[0] = value;
            }
        }


        #endregion

        public override string ToString()
        {
            return "PREDICATE " + m_sName + "{" + Expression.ToString() + "}";
        }


        #region IDOMValueNode Members

        public double DOMValue
        {
            get { return m_dValue; }
        }

        #endregion



        #region Node Execution and Generation

        /// <summary>
        /// Returns 0; the computed value is read later through DOMValue by the PredicateClause
        /// nodes in rules.
        /// </summary>
        public override double Execute()
        {
            m_dValue = Expression.Execute();
            Console.WriteLine(m_sName + ":" + m_dValue);
            return 0;
        }

        /// <summary>
        /// Emits a field and a parameterless method, both named through SymbolTable; the method
        /// body returns the expression's generated code.
        /// </summary>
        public override string Generate()
        {

            StringBuilder sbRet = new StringBuilder();

            sbRet.Append("private double ");
            sbRet.Append(SymbolTable.AttributePredicateValue(m_sName) );
            sbRet.Append(";\nprivate double ");
            sbRet.Append( SymbolTable.MethodPredicate(m_sName) );
            sbRet.Append( "()\n");

            sbRet.Append("{");
            sbRet.Append("return ");
            sbRet.Append(Expression.Generate());
            sbRet.Append(";}\n");


            return sbRet.ToString();
        }

        #endregion
    }
}
