using System;
using System.IO;
using FuzzScript;
using Xunit;

// SymbolTable is one per process and a plain Dictionary (../shared/NOTES.md).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FuzzScript.Tests
{
    /// <summary>
    /// Writes rule text to a temporary file, since Scanner and FuzzyEngine take a file name.
    /// Each script of a test run must use its own variable and predicate names.
    /// </summary>
    static class Script
    {
        internal static string Write(string p_sText)
        {
            string sFile = Path.GetTempFileName();
            File.WriteAllText(sFile, p_sText);
            return sFile;
        }

        /// <summary>
        /// Parses through FuzzyEngine's constructor and returns what it printed.
        /// </summary>
        internal static string Parse(string p_sText, out FuzzyEngine p_Engine)
        {
            TextWriter original = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                p_Engine = new FuzzyEngine(Write(p_sText));
            }
            finally
            {
                Console.SetOut(original);
            }
            return printed.ToString();
        }
    }
}
