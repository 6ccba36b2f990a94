/*
 * Builds a right-shoulder set over the index range, rising from 0 at a to 1 at b.
 */
using System;

namespace FuzzScript
{
    internal class RShoulderFuzzySet : FuzzySet
    {
        private RShoulderFuzzySet()
        {
        }


        internal RShoulderFuzzySet(string p_sName, double a, double b)
        {
            m_sName = p_sName;

            double fDiff = b - a;

            // Example: a=100, b=200 gives 0.5 at index 150 and 1 from 200 on; indices below a keep
            // the zero set by Clear.
            for (int i = (int)a; i < FuzzyVariable.Resolution; i++)
            {
                m_dSetDoM[i] = Math.Min((i - a) / fDiff, 1);
            }
        }
    }
}
