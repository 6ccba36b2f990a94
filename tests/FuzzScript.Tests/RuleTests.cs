/*
 * Builds fuzzy sets, hedges, operators and a consequent by hand, without a script. It checks the
 * degree each node's Execute returns and the crisp value an output variable gives.
 */
using FuzzScript;
using Xunit;

namespace FuzzScript.Tests
{
    public class RuleTests
    {
        [Fact]
        public void HedgesAndOperatorsCombineDegrees()
        {
            FuzzySet quarter = new TriangularFuzzySet("RA_QUARTER", 0, 100, 200);
            quarter.SetValue(25);
            FuzzySet threeQuarters = new TriangularFuzzySet("RA_THREEQUARTERS", 0, 100, 200);
            threeQuarters.SetValue(75);

            HedgeVery very = new HedgeVery();
            very.AddSibling(quarter);
            HedgeNot not = new HedgeNot();
            not.AddSibling(quarter);
            OperatorAnd and = new OperatorAnd();
            and.LeftNode = threeQuarters;
            and.RightNode = quarter;
            OperatorOr or = new OperatorOr();
            or.LeftNode = quarter;
            or.RightNode = threeQuarters;

            // With degrees 0.25 and 0.75, the asserts fix VERY as the square (0.25 × 0.25 =
            // 0.0625), NOT as 1 − 0.25, AND as the minimum and OR as the maximum. All of these are
            // exact binary fractions, so exact equality holds.
            Assert.Equal(0.0625, very.Execute());
            Assert.Equal(0.75, not.Execute());
            Assert.Equal(0.25, and.Execute());
            Assert.Equal(0.75, or.Execute());
        }

        [Fact]
        public void AssignmentSetsOnePointAndAnOutputWithoutRulesGivesTheMiddle()
        {
            FuzzyVariable assigned = new FuzzyVariable("RB_OUT", 0, 500, false);
            // The clause is given the name RB_OUT rather than the variable, so it reaches the
            // variable created just before by its name.
            new ConsequentAssignmentClause("RB_OUT", 320).InferFuzzyOutput(0.4);
            FuzzyVariable unfired = new FuzzyVariable("RC_OUT", -20, 60, false);

            // A single point is its own centre of gravity, so the weight 0.4 does not move the
            // result from 320.
            Assert.Equal(320, assigned.GetOutputValue());
            // With no rule fired, RC_OUT gives the middle of its range: (-20 + 60) / 2 = 20.
            Assert.Equal(20, unfired.GetOutputValue());
        }
    }
}
