/*
 * Checks the equation engine directly and through the child window. It covers the engine's own
 * self-test, reading one result value, solving for the chosen letter, and the numbered error texts
 * for bad input. Solve fills the equation box and the letter box of the active child window,
 * clicks the Solve menu and returns the text of the result box.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MathSolver.Tests
{
    public class SolverTests
    {
        [Fact]
        public void EngineTestSolvesItsTenEquationsStepByStep()
        {
            Assert.True(new ClassAEQuartio().RunEngineTest());
        }

        [Fact]
        public void ReadsTheValueOfTheFinalLineBehindTheDefaultEquivalenceText()
        {
            float fValue = 0f;
            ClassAEQuartio tEngine = new ClassAEQuartio { SolveByVariable = 'y' };

            // y=2*3 is solved for y, the letter set through SolveByVariable, and the value 6 lands
            // in fValue.
            Assert.True(tEngine.GetEquationResultValue("y=2*3", ref fValue, -7f));
            Assert.Equal(6f, fValue);
        }

        static string Solve(FrmMathSolver tMain, string sEquation, string sLetter)
        {
            FrmChild tChild = Gui.Child(tMain);
            Gui.Find<TextBox>(tChild, "EdtEquation").Text = sEquation;
            Gui.Find<ComboBox>(tChild, "CbbSolveBy").Text = sLetter;
            Gui.Click(tMain, "MenSolve");
            // Reads the result after Gui.Click has let the solve finish.
            return tChild.EdtResultAdvanced.Text;
        }

        [Fact]
        public void SolvesInTheChildWindowForTheChosenLetter()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();

                string[] saLines = Solve(tMain, "3+x=3*x", "x").Split('\n');
                // 3+x=3*x gives 3=2*x, so x=1.5. The last non-empty line carries the step number
                // and the equivalence sign.
                Assert.Equal("9) <=> x = 1.5", saLines.Last(sLine => sLine.Trim() != "").Trim());

                saLines = Solve(tMain, "3+c=3*c+x", "c").Split('\n');
                // 3+c=3*c+x gives 3-x=2*c. Splitting at the first "<=> " cuts off the step number,
                // so only the solved form is compared.
                Assert.Equal("c = -0.5 * (-3 + x)", saLines.Last(sLine => sLine.Trim() != "").Trim().Split(new[] { "<=> " }, 2, System.StringSplitOptions.None)[1]);

                // Values below 1e-18 are 0, and a negative imaginary number keeps its value
                Assert.EndsWith("x = 0", Solve(tMain, "x=exp(-50)", "x").Trim());
                Assert.EndsWith("x = -1 * sqr(-1)", Solve(tMain, "x=-sqr(-1)", "x").Trim());
            });
        }

        [Fact]
        public void ShowsTheErrorsOfBadEquations()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();

                Assert.StartsWith("Error 2:", Solve(tMain, "", "x"));
                Assert.StartsWith("Error 22:", Solve(tMain, "x+1", "x"));
                Assert.StartsWith("Error 28:", Solve(tMain, "x=1/0", "x"));
                Assert.StartsWith("Error 29:", Solve(tMain, "x=log(0)", "x"));
                // The product is 1e19.
                Assert.StartsWith("Error 27:", Solve(tMain, "x=1000000000*1000000000*10", "x"));
                // This is the only error compared in full, since its message names the letter.
                Assert.Equal("Error 21: Equation contains no 'c'!", Solve(tMain, "x=2", "c"));
            });
        }
    }
}
