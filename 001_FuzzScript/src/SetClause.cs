/*
 * Abstract clause node that tests one variable against one of its sets. It resolves the set node
 * at construction and keeps it as its only child. In generated code the clause stands for the DoM
 * field that the variable's Set_..._DOM method fills.
 */
using System;

namespace FuzzScript
{
    public abstract class SetClause :Node
    {


        protected string m_sVariableName;
        protected string m_sSetName;



        public string VariableName
        {
            get
            {
                return m_sVariableName;
            }

        }

        public string SetName
        {
            get
            {
                return m_sSetName;
            }

        }

        private SetClause()
        {
        }


        /// <summary>
        /// Initializes a set clause
        /// </summary>
        /// <param name="p_sVariableName">The variable to which this clause belongs</param>
        /// <param name="p_sSetName">The name of the set within the variable </param>
        public SetClause(string p_sVariableName, string p_sSetName)
        {

            m_SiblingNodes.Add(null);
            m_sVariableName = p_sVariableName;
            m_sSetName = p_sSetName;


            try
            {
                // The variable and set must already be registered, since SymbolTable.Get throws
                // for an unknown key. That failure is rethrown with the clause text, keeping the
                // cause as inner exception.
                m_SiblingNodes[0] = SymbolTable.Instance.Get(
                                SymbolTable.AttributeFuzzySet(m_sVariableName, m_sSetName));
            }
            catch (Exception e)
            {
                throw new Exception("Error in Clause: " + m_sVariableName + " is " + m_sSetName, e);
            }
        }


        public override string ToString()
        {
            return m_sVariableName + " is " + m_sSetName;
        }


        #region Node Execution and Generation

        /// <summary>
        /// The single child is fixed at construction.
        /// </summary>
        public override void AddSibling(INode p_SiblingNode)
        {
            throw new NotImplementedException("SetClause error. Siblings cannot be added");
        }


        public override string Generate()
        {
            // Example: variable temp and set hot give m_dDOM_TEMP_HOT.
            return  SymbolTable.AttributeSetDOM(m_sVariableName, m_sSetName);
        }

        #endregion
    }
}
