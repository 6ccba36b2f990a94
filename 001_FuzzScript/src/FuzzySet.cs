using System;
using System.Text;

namespace FuzzScript
{
    /// <summary>
    /// Discrete membership function holding Resolution entries, with a cached degree read at the
    /// most recently set index.
    /// </summary>
    internal class FuzzySet : Node, IDOMValueNode
    {

        double m_dValue ;
        /// <summary>
        /// Field initializers run before constructors, so subclass constructors can fill this array
        /// right away.
        /// </summary>
        protected double[] m_dSetDoM = new double[FuzzyVariable.Resolution];



        public FuzzySet()
        {
            Clear();
        }


        public FuzzySet(string p_sName)
        {
            m_sName = p_sName;
            Clear();
        }


        internal void Clear()
        {
            for (int i = 0; i < m_dSetDoM.Length;i++)
            {
                m_dSetDoM[i] = 0;
            }
        }

        public override string ToString()
        {
            return "SET {" + Name + "}";
        }


        #region Node Execution and Generation


        public override double Execute()
        {
            return m_dValue;
        }

        public override string Generate()
        {

            StringBuilder sbRet = new StringBuilder();

            sbRet.Append("{");

            for (int i = 0; i < m_dSetDoM.Length; i++)
            {
                sbRet.Append(m_dSetDoM[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (i != m_dSetDoM .Length -1)
                sbRet.Append(",");
            }

            sbRet.Append("}");

            return sbRet.ToString();
        }

        #endregion

        internal void SetValue(int p_iDiscreteVal)
        {
            // The index must lie in 0 to Resolution - 1; VariableToDiscreteIndex guarantees that
            // range.
            m_dValue = m_dSetDoM[p_iDiscreteVal];
            Console.WriteLine(Name  + ":" + p_iDiscreteVal + ":" + m_dValue);
        }

        public double DOMValue
        {
            get { return m_dValue; }
        }


        /// <summary>
        /// Copies the name and the membership array; the cached value is not copied and starts at
        /// zero.
        /// </summary>
        internal FuzzySet Clone()
        {
            FuzzySet fClone = new FuzzySet();



            fClone.m_sName = m_sName;
            fClone.m_dSetDoM = (double[])m_dSetDoM.Clone();
            return fClone;
        }

        /// <summary>
        /// This is used by the use of   and the  operator 
        /// which combines two sets and returns their intersection
        /// </summary>
        /// <param name="p_Set"></param>
        internal void And(FuzzySet p_Set)
        {
            for (int i = 0; i < FuzzyVariable.Resolution; i++)
            {
                m_dSetDoM[i] = Math.Min(m_dSetDoM[i], p_Set.m_dSetDoM[i]);
            }
        }


        /// <summary>
        /// This is used by the use of   or the  operator 
        /// which combines two sets and returns their union
        /// </summary>
        /// <param name="p_Set"></param>
        internal void Or(FuzzySet p_Set)
        {
            for (int i = 0; i < FuzzyVariable.Resolution; i++)
            {
                m_dSetDoM[i] = Math.Max(m_dSetDoM[i], p_Set.m_dSetDoM[i]);
            }
        }

        ///<summary>This method is used by the rule base evalutation  to implicate a single rule  given a calcule truth value (alpha cut)
        /// and generated the consequent set.</summary>
        internal void MaxMin(FuzzySet ClauseSet, double p_dDoM)
        {
            for (int i = 0; i < FuzzyVariable.Resolution; i++)
            {
                m_dSetDoM[i] = Math.Max(m_dSetDoM[i], Math.Min(ClauseSet.m_dSetDoM[i], p_dDoM));
            }
        }


        /// <summary>
        /// Setting a discrete DoM
        /// </summary>
        /// <param name="p_dValueIndex"></param>
        /// <param name="p_dDoM"></param>
        internal void SetDiscreteDoM(int p_dValueIndex, double p_dDoM)
        {
            m_dSetDoM[p_dValueIndex] = p_dDoM;
        }


        /// <summary>
        /// Defuzzifies the consequent set to an index within a range that maybe translated to a cli value.
        /// </summary>

        internal int GetValueIndex()
        {
            return CoGDefuzzification();
        }


        /// <summary>
        /// Defuzzifies the set by computing the centre of gravity, this does not scale a control value has to be done on another stage.
        /// </summary>
        internal int CoGDefuzzification()
        {
            double fNumerator = 0;
            double fDenominator = 0;
            double fCrispVal = 0;

            for (int i = 0; i < FuzzyVariable.Resolution; i++)
            {
                fNumerator += (i * m_dSetDoM[i]);
                fDenominator += m_dSetDoM[i];
            }

            if (fDenominator > 0)
                fCrispVal = fNumerator / fDenominator;
            else
                fCrispVal = FuzzyVariable.Resolution / 2;

            return (int)Math.Round(fCrispVal);
        }


    }
}
