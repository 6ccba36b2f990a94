using System;

namespace FuzzScript
{
    /// <summary>
    /// Specialization of the fuzzy set with a left shoulder membership function spliting at two points
    /// points a and b.
    /// </summary>
    internal class LShoulderFuzzySet : FuzzySet
    {
        private LShoulderFuzzySet()
        {
        }


        /// <summary>
        /// Entries below b fall linearly from b toward a, and entries at or below a stay at 1, for
        /// example a 100, b 200, index 150 gives 0.5.
        /// </summary>
        internal LShoulderFuzzySet(string p_sName, double a, double b)
        {
            m_sName = p_sName;

            double fDiff = b - a;

            // Starts at index zero, so a value of b above Resolution runs past the array and
            // throws.
            for (int i = 0; i < b; i++)
            {
                m_dSetDoM[i] = Math.Max(Math.Min((b - i) / fDiff, 1), 0);
            }
        }
    }


}
