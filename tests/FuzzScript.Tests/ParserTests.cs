/*
 * Feeds scripts to Script.Parse and checks the text it returns, which holds the error count and a
 * printed form of the parsed predicates and rule conditions. Syntax errors are counted in that
 * text, while a rule naming an undeclared set throws instead.
 */
using System;
using FuzzScript;
using Xunit;

namespace FuzzScript.Tests
{
    public class ParserTests
    {
        [Fact]
        public void ScriptWithEveryConstructParses()
        {
            FuzzyEngine engine;
            string sPrinted = Script.Parse(@"KNOWLEDGEBASE {
                INPUTVARIABLE PA_IN [-10, 10] {
                    SETLSHOULDER(LOW, -8, -2) SETTRIANGULAR(MID, -4, 0, 4) SETRSHOULDER(HIGH, 2, 8) }
                OUTPUTVARIABLE PA_OUT [0, 1] { SETTRIANGULAR(HALF, 0.25, 0.5, 0.75) } }
            PREDICATES { PREDICATE PA_P { PA_IN IS LOW OR (PA_IN IS MID AND NOT PA_IN IS HIGH) } }
            RULEBASE {
                IF <PA_P> AND VERY PA_IN IS MID THEN PA_OUT IS HALF AND PA_OUT = 0.5
            }", out engine);

            Assert.Contains("0 errors detected", sPrinted);
            // Expressions print in prefix form with their operands in parentheses. OR takes PA_IN
            // is LOW and the AND, whose right side is the NOT, so the brackets in the script set
            // the nesting, and IS prints in lower case.
            Assert.Contains("PREDICATE PA_P{OR( PA_IN is LOW , AND( PA_IN is MID , NOT( PA_IN is HIGH ) ) )}", sPrinted);
            // A predicate reference prints as Pred<name>, and VERY wraps only the condition that
            // directly follows it.
            Assert.Contains("AND( Pred<PA_P> , VERY( PA_IN is MID ) )", sPrinted);
        }

        [Fact]
        public void RuleNamingAnUndeclaredSetThrows()
        {
            FuzzyEngine engine;
            Exception e = Assert.Throws<Exception>(() => Script.Parse(@"KNOWLEDGEBASE {
                INPUTVARIABLE PB_IN [0, 10] { SETTRIANGULAR(LOW, 0, 2, 4) }
                OUTPUTVARIABLE PB_OUT [0, 10] { SETTRIANGULAR(LOW, 0, 2, 4) } }
            PREDICATES { }
            RULEBASE { IF PB_IN IS HIGH THEN PB_OUT IS LOW }", out engine));

            // Assert.Throws matches exactly System.Exception, not a subclass. The undeclared set
            // HIGH is reported by throwing rather than through the error count.
            Assert.StartsWith("Error in parsing", e.Message);
        }

        [Fact]
        public void SyntaxErrorIsReportedWithItsPositionAndCounted()
        {
            FuzzyEngine engine;
            string sPrinted = Script.Parse("KNOWLEDGEBASE {\n" +
                "INPUTVARIABLE PC_IN [0, 10] {\n" +
                "SETTRIANGULAR(LOW, 0 2, 4) }\n" +
                "OUTPUTVARIABLE PC_OUT [0, 10] { SETTRIANGULAR(LOW, 0, 2, 4) } }\n" +
                "PREDICATES { }\n" +
                "RULEBASE { IF PC_IN IS LOW THEN PC_OUT IS LOW }", out engine);

            Assert.Contains("-- line 3 col 22: PARAM_DELIM expected", sPrinted);
            // Parsing continues past the error and still returns its text, so the count reads 1.
            Assert.Contains("1 errors detected", sPrinted);
        }
    }
}
