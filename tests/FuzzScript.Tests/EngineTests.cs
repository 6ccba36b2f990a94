/*
 * Checks engines built by Script.Parse end to end. A parsed FuzzyEngine takes inputs by variable
 * name through Control and writes each crisp result into the output dictionary, which the tests
 * prefill under every output name. The interpreted engine is the reference. The engine from
 * Generate must give identical dictionaries for the same inputs. Expected values are worked out by
 * hand, and one test runs under a comma-decimal culture to check how script numbers are read and
 * emitted.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using FuzzScript;
using Xunit;

namespace FuzzScript.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// Builds a dictionary from alternating name and value arguments, e.g. Values("A", 1.0,
        /// "B", 2.0) gives A=1 and B=2. Each value must be a boxed double: an int literal such as 1
        /// fails the unboxing cast, an odd count reads past the array end, and a repeated name
        /// makes Add throw.
        /// </summary>
        static Dictionary<string, double> Values(params object[] p_NamesAndValues)
        {
            Dictionary<string, double> values = new Dictionary<string, double>();
            for (int i = 0; i < p_NamesAndValues.Length; i += 2)
                values.Add((string)p_NamesAndValues[i], (double)p_NamesAndValues[i + 1]);
            return values;
        }

        [Fact]
        public void InterpretedEngineOutputsDependOnEachCallsOwnInputs()
        {
            // One index per unit. At 150, LOW is (300-150)/200 = 0.75 and HIGH (150-100)/200 = 0.25,
            // so the centre of gravity of the points 100 and 400 is 100*0.75 + 400*0.25 = 175.
            // At 50, LOW is 1 and HIGH 0, which leaves the point 100 alone.
            FuzzyEngine engine;
            Script.Parse(@"KNOWLEDGEBASE {
                INPUTVARIABLE CA_IN [0, 500] { SETLSHOULDER(LOW, 100, 300) SETRSHOULDER(HIGH, 100, 300) }
                OUTPUTVARIABLE CA_OUT [0, 500] { SETTRIANGULAR(UNUSED, 0, 1, 2) } }
            PREDICATES { }
            RULEBASE { IF CA_IN IS LOW THEN CA_OUT = 100  IF CA_IN IS HIGH THEN CA_OUT = 400 }", out engine);
            Dictionary<string, double> outputs = Values("CA_OUT", 0.0);

            engine.Control(Values("CA_IN", 150.0), outputs);
            Assert.Equal(175, outputs["CA_OUT"], 9);

            // The same engine and the same output dictionary are reused, so getting 100 shows the
            // result depends only on this call's input and nothing carries over from the 175
            // before.
            engine.Control(Values("CA_IN", 50.0), outputs);
            Assert.Equal(100, outputs["CA_OUT"], 9);
        }

        [Fact]
        public void GeneratedEngineMatchesInterpretedEngineFromTheFirstCall()
        {
            FuzzyEngine engine;
            Script.Parse(@"KNOWLEDGEBASE {
                INPUTVARIABLE GA_A [0, 100] {
                    SETLSHOULDER(LOW, 20, 50) SETTRIANGULAR(MID, 25, 50, 75) SETRSHOULDER(HIGH, 50, 80) }
                INPUTVARIABLE GA_B [-50, 50] { SETLSHOULDER(NEG, -30, 10) SETRSHOULDER(POS, -10, 30) }
                OUTPUTVARIABLE GA_X [0, 10] { SETLSHOULDER(SMALL, 2, 6) SETRSHOULDER(LARGE, 4, 8) }
                OUTPUTVARIABLE GA_Y [-1, 1] { SETTRIANGULAR(ZERO, -0.5, 0, 0.5) } }
            PREDICATES { PREDICATE GA_P { GA_A IS HIGH OR (GA_A IS MID AND NOT GA_B IS NEG) } }
            RULEBASE {
                IF <GA_P> THEN GA_X IS LARGE AND GA_Y = 0.8
                IF VERY GA_A IS LOW OR GA_B IS NEG THEN GA_X IS SMALL AND GA_Y IS ZERO
                IF NOT <GA_P> AND GA_B IS POS THEN GA_Y = -0.6
            }", out engine);
            // Generate returns an IControlEngine with the same Control signature, and the loop
            // feeds both engines the same state dictionary.
            IControlEngine generated = engine.Generate();
            Assert.NotNull(generated);

            // Each row is one GA_A, GA_B pair; the last row repeats the first, so a later call on
            // the same input must match the earlier one.
            double[,] inputs = { { 90, 40 }, { 10, -45 }, { 55, 5 }, { 30.4, 20 }, { 90, 40 } };
            for (int i = 0; i < inputs.GetLength(0); i++)
            {
                Dictionary<string, double> state = Values("GA_A", inputs[i, 0], "GA_B", inputs[i, 1]);
                Dictionary<string, double> interpreted = Values("GA_X", 0.0, "GA_Y", 0.0);
                Dictionary<string, double> optimized = Values("GA_X", 0.0, "GA_Y", 0.0);
                engine.Control(state, interpreted);
                generated.Control(state, optimized);
                // Dictionary equality compares every key and value exactly, without rounding, so
                // the generated engine must reproduce the interpreted doubles bit for bit.
                Assert.Equal(interpreted, optimized);
            }
        }

        [Fact]
        public void NumbersAreReadAndGeneratedWithAPointUnderACommaCulture()
        {
            // One index per 0.125 on CC_IN and per 0.25 on CC_OUT. At 18.75 (index 150), LOW is
            // (400-150)/300 = 5/6 and HIGH 1/6, so the centre of gravity of the points -2.5 and 50
            // is -2.5*5/6 + 50/6 = 6.25.
            CultureInfo original = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as the decimal separator, so numbers such as 62.5 and -2.5 come
            // out right only if parsing and code generation do not follow the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                FuzzyEngine engine;
                Script.Parse(@"KNOWLEDGEBASE {
                    INPUTVARIABLE CC_IN [0, 62.5] { SETLSHOULDER(LOW, 12.5, 50) SETRSHOULDER(HIGH, 12.5, 50) }
                    OUTPUTVARIABLE CC_OUT [-62.5, 62.5] { SETTRIANGULAR(UNUSED, -0.5, 0, 0.5) } }
                PREDICATES { }
                RULEBASE { IF CC_IN IS LOW THEN CC_OUT = -2.5  IF CC_IN IS HIGH THEN CC_OUT = 50 }", out engine);
                IControlEngine generated = engine.Generate();
                Assert.NotNull(generated);

                Dictionary<string, double> interpreted = Values("CC_OUT", 0.0);
                Dictionary<string, double> optimized = Values("CC_OUT", 0.0);
                engine.Control(Values("CC_IN", 18.75), interpreted);
                generated.Control(Values("CC_IN", 18.75), optimized);
                Assert.Equal(6.25, interpreted["CC_OUT"], 9);
                Assert.Equal(interpreted, optimized);
            }
            finally
            {
                // Restored in finally so a failed assert does not leave the comma culture on this
                // thread for later tests.
                Thread.CurrentThread.CurrentCulture = original;
            }
        }
    }
}
