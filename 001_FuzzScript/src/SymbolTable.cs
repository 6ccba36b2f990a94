/*
 * Process-wide registry mapping upper-cased names to tree nodes. Its helpers build the member
 * names that serve both as registry keys and as identifiers in the generated C# class. Lookups
 * ignore case because every key is upper-cased on the way in and on the way out.
 */
using System;
using System.Collections.Generic;

namespace FuzzScript
{
    internal class SymbolTable
    {

        /// <summary>
        /// Created on first access and never reset, so every FuzzyEngine in the process shares it;
        /// parsing a second definition that reuses names fails at Put.
        /// </summary>
        static private SymbolTable m_Instance = null;
        private Dictionary<string, INode> m_Symbols = new Dictionary<string, INode>();


        private SymbolTable()
        {
        }

        internal static SymbolTable Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new SymbolTable();
                return m_Instance;
            }
        }


        internal void Put(string p_sName, INode p_sNode)
        {
            // Dictionary.Add throws on a duplicate key, so each name can be registered only once.
            m_Symbols.Add(p_sName.ToUpper(), p_sNode);
        }


        internal INode Get(string p_sName)
        {
            // Throws KeyNotFoundException for unknown names; callers that must allow absence check
            // with Contains first.
            return m_Symbols[p_sName.ToUpper()];
        }

        internal bool Contains(string p_sName)
        {
            return m_Symbols.ContainsKey(p_sName.ToUpper());
        }


        #region Internal Symbols

        internal static String AttributeVariableInput(string p_sVariableName)
        {

            // Unlike the other helpers, this and AttributeVariableOutput do not upper-case the
            // name.
            return "m_InputVariable_" + p_sVariableName;
        }

        internal static String AttributeVariableOutput(string p_sVariableName)
        {

            return "m_OutputVariable_" + p_sVariableName;
        }

        /// <summary>
        /// Example: variable temp and set hot give m_Set_TEMP_HOT, used both as the set node's key
        /// and as a field name in generated source.
        /// </summary>
        internal static String AttributeFuzzySet(string p_sVariableName, string p_sSetName)
        {

            return "m_Set_" + p_sVariableName.ToUpper() + "_" + p_sSetName.ToUpper();
        }

        internal static String AttributeVariableUpperLimit(string p_sVariableName)
        {

            return "m_d" + p_sVariableName.ToUpper() + "_UpperLimit";
        }

        internal static String AttributeVariableLowerLimit(string p_sVariableName)
        {

            return "m_d" + p_sVariableName.ToUpper() + "_LowerLimit";
        }

        internal static String MethodPredicate(string p_sPredicateName)
        {
            return "Predicate_" + p_sPredicateName.ToUpper() ;
        }

        internal static String AttributePredicateValue(string p_sPredicateName)
        {
            return "m_dPredicate_" + p_sPredicateName.ToUpper();
        }


        internal static String AttributeOutputVariableSet(string p_sVariableName)
        {
            return "m_OutSet_" + p_sVariableName.ToUpper();
        }
        
        internal static String AttributeSetDOM(string p_sVariableName, string p_sSetName)
        {
            return "m_dDOM_" + p_sVariableName.ToUpper() + "_" + p_sSetName.ToUpper();
        }

        internal static String MethodSetVariableDOMMethod(string p_sVariableName)
        {
            return "Set_" + p_sVariableName.ToUpper() + "_DOM";
        }
        #endregion
    }
}
