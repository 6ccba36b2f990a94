/*
 * Builds a triangular set over indices a to c, peaking at b.
 */
using System;

namespace FuzzScript
{
    /// <summary>
    /// Represents a triangular membership function
    /// </summary>
    internal class TriangularFuzzySet : FuzzySet
    {

        private TriangularFuzzySet()
        {
        }


        internal TriangularFuzzySet(string p_sName, int a, int b, int c)
        {
            m_sName = p_sName;

            double fLeftDiff = b - a;
            double fRightDiff = c - b;

            // Example: a=0, b=10, c=20 gives 0.5 at index 5 and 1 at index 10; index c stays 0
            // from Clear.
            for (int i = a; i < c; i++)
            {
                m_dSetDoM[i] = Math.Max(Math.Min((i - a) / fLeftDiff, (c - i) / fRightDiff), 0);
            }
        }



    }

}
