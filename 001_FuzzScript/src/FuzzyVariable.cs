/*
 * A bounded variable mapped onto Resolution discrete indices, whose children are its fuzzy sets.
 * Setting Value converts the number to an index and has each set load its membership degree at
 * that index. For an output variable, GetOutputValue defuzzifies the separate output set kept in
 * SymbolTable and maps the index back into the variable's range. Generate emits the limits and set
 * arrays for the compiled engine.
 */
using System;
using System.Text;
using FuzzScript;

namespace FuzzScript
{
    /// <summary>
    /// Respresents a fuzzy variable
    /// </summary>
    internal class FuzzyVariable : Node
    {
        /// <summary>
        /// The fuzzified value of the variable
        /// </summary>
        private double m_dVariableValue;
        private double m_dLowerLimit;
        private double m_dUpperLimit;
        /// <summary>
        /// Width of one index step, fixed in the constructor from the limits; the LowerLimit and
        /// UpperLimit setters do not recompute it.
        /// </summary>
        private double m_dLimitDifference;

        /// <summary>
        /// The number of disvite elements that comprise fuzzy sets, also the discrete equivalent of a fuzzy variable
        /// </summary>
        static internal int Resolution
        {
            get
            {
                // Every set array, loop bound and generated helper uses this value, so sets built
                // from index ranges must stay within indices 0 to 499.
                return 500;
            }
        }


        /// <summary>
        /// Returns or sets the value of the fuzzy variable
        /// </summary>
        public double Value
        {
            get
            {
                return m_dVariableValue;
            }
            set
            {
                m_dVariableValue = value;
                // The index is computed once and shared by all sets, so every sibling must be a
                // FuzzySet.
                int iDiscreteIndex = VariableToDiscreteIndex(m_dVariableValue);
                for (int i = 0; i < m_SiblingNodes.Count; i++)
                {
                    ((FuzzySet)(m_SiblingNodes[i])).SetValue(iDiscreteIndex);
                }
            }
        }

        public double LowerLimit
        {
            get { return m_dLowerLimit; }
            set { m_dLowerLimit = value; }
        }

        public double UpperLimit
        {
            get { return m_dUpperLimit; }
            set { m_dUpperLimit = value; }
        }



        private FuzzyVariable()
        {
        }

        /// <summary>
        /// Output variables get an empty output set only if none is registered under that key yet.
        /// The variable itself is always registered, and Put throws on a duplicate name.
        /// </summary>
        internal FuzzyVariable(string p_sName, double p_dLowLim, double p_dUpLim, bool p_bIsInput)
        {
            m_sName = p_sName;
            m_dLowerLimit = p_dLowLim;
            m_dUpperLimit = p_dUpLim;
            m_dLimitDifference = (m_dUpperLimit - m_dLowerLimit) / FuzzyVariable.Resolution;

            if (!p_bIsInput)
            {
                if (!SymbolTable.Instance.Contains(SymbolTable.AttributeOutputVariableSet(p_sName)))
                {
                    SymbolTable.Instance.Put(SymbolTable.AttributeOutputVariableSet(p_sName), new FuzzySet(p_sName));
                }
            }
            SymbolTable.Instance.Put(p_sName, this);

        }

        /// <summary>
        /// Returns a string description of the variable
        /// </summary>
        public override string ToString()
        {
            return "VARIABLE{ " + m_sName + " }";
        }


        public override void AddSibling(INode p_SiblingNode)
        {
            base.AddSibling(p_SiblingNode);
            SymbolTable.Instance.Put(SymbolTable.AttributeFuzzySet(m_sName, (((FuzzySet)p_SiblingNode).Name)), p_SiblingNode);
        }



        /// <summary>
        /// Dynamically resolves the fuzzy index of the fuzzy variable.
        /// </summary>
        internal double GetOutputValue()
        {
            // The rules fill the output set; CoG turns it into an index, which is then scaled to
            // the variable's range.
            return ResolutionToVariable( ((FuzzySet)SymbolTable.Instance.Get(SymbolTable.AttributeOutputVariableSet(m_sName))).GetValueIndex() );
        }

        private double ResolutionToVariable(int p_iVal)
        {
            if (p_iVal < 0 && p_iVal > FuzzyVariable.Resolution)
            {
                p_iVal = 0;
            }

            // Example: with limits 0 to 100, index 250 gives 250/500*100 + 0 = 50. The highest
            // index, 499, gives 99.8, so the upper limit itself is never returned.
            return (((double)p_iVal / (double)(FuzzyVariable.Resolution)) * (m_dUpperLimit - m_dLowerLimit)) + m_dLowerLimit;
        }

        /// <summary>
        /// Inputs outside the limits are clamped to the nearer limit before indexing.
        /// </summary>
        public int VariableToDiscreteIndex(double p_dVal)
        {

            if (p_dVal > m_dUpperLimit)
                p_dVal = m_dUpperLimit;

            if (p_dVal < m_dLowerLimit)
            {
                p_dVal = m_dLowerLimit;
            }

            // Example: limits 0 to 500 give a step of 1, so 37.6 maps to index 37. The upper limit
            // 500 maps to 500, which the next check lowers to 499.
            int iIndex = (int)((p_dVal - m_dLowerLimit) / m_dLimitDifference);
            if (iIndex > FuzzyVariable.Resolution - 1)
                iIndex = FuzzyVariable.Resolution - 1;

            return iIndex;

        }

        /// <summary>
        /// Fields are named through SymbolTable so that the Set_..._DOM method and the Control
        /// method emitted by KnowledgeBaseNode refer to the same identifiers.
        /// </summary>
        public override string  Generate()
        {
            StringBuilder sbRet = new StringBuilder();

            // Limits are written in C# syntax, with a point as decimal separator whatever the culture.
            sbRet.Append("double " + SymbolTable.AttributeVariableLowerLimit(Name) + " = " + m_dLowerLimit.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";\n");

            sbRet.Append("double " + SymbolTable.AttributeVariableUpperLimit(Name) + " = " + m_dUpperLimit.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";\n");

            for (int i = 0; i < m_SiblingNodes.Count;i++)
            {
                // Each set becomes an array initializer holding all Resolution degrees.
                sbRet.Append( "\ndouble[] " + SymbolTable.AttributeFuzzySet(Name,((FuzzySet)m_SiblingNodes[i]).Name) + " =  "
                            +  ((FuzzySet)m_SiblingNodes[i]).Generate() + ";\n");
            }

            return sbRet.ToString();
            
        }
    }
}
