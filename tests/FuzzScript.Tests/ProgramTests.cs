/*
 * Runs the built FuzzScript.exe under mono as a separate process and checks its console output for
 * a clean parse, results from both engines and a gain line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace FuzzScript.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void ProgramComparesBothEnginesOnSystem1()
        {
            string sDir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test's base directory until one level holds 002_FuzzScript; if
            // none does, GetDirectoryName returns null at the root and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(sDir, "002_FuzzScript")))
                sDir = Path.GetDirectoryName(sDir.TrimEnd(Path.DirectorySeparatorChar));

            // Started as the README starts it.
            ProcessStartInfo start = new ProcessStartInfo("mono", "FuzzScript.exe");
            start.WorkingDirectory = Path.Combine(sDir, "002_FuzzScript", "bin", "Debug");
            // MONO_IOMAP=all makes Mono match file paths regardless of case and separator style.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Shell execution must be off for the output redirection and the environment variable
            // to take effect.
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            string sOutput;
            using (Process program = Process.Start(start))
            {
                // Reading to the end before waiting keeps the child from blocking on a full output
                // pipe.
                sOutput = program.StandardOutput.ReadToEnd();
                program.WaitForExit();
            }

            Assert.Contains("0 errors detected", sOutput);
            Assert.DoesNotContain("Unable to execute system", sOutput);
            // Each marker must appear exactly twice, so a missing or an extra run fails the count.
            Assert.Equal(2, Regex.Matches(sOutput, "VELOCITYLINEAR----->").Count);
            Assert.Equal(2, Regex.Matches(sOutput, "VELOCITYANGULAR----->").Count);
            Assert.Contains("Gain ----->", sOutput);
        }
    }
}
