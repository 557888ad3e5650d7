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

        static string Solve(FrmMathSolver tMain, string sEquation, string sLetter)
        {
            FrmChild tChild = Gui.Child(tMain);
            Gui.Find<TextBox>(tChild, "EdtEquation").Text = sEquation;
            Gui.Find<ComboBox>(tChild, "CbbSolveBy").Text = sLetter;
            Gui.Click(tMain, "MenSolve");
            return tChild.EdtResultAdvanced.Text;
        }

        [Fact]
        public void SolvesInTheChildWindowForTheChosenLetter()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();

                string[] saLines = Solve(tMain, "3+x=3*x", "x").Split('\n');
                Assert.Equal("9) <=> x = 1.5", saLines.Last(sLine => sLine.Trim() != "").Trim());

                saLines = Solve(tMain, "3+c=3*c+x", "c").Split('\n');
                Assert.Equal("c = -0.5 * (-3 + x)", saLines.Last(sLine => sLine.Trim() != "").Trim().Split(new[] { "<=> " }, 2, System.StringSplitOptions.None)[1]);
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
                Assert.StartsWith("Error 27:", Solve(tMain, "x=1000000000*1000000000*10", "x"));
                Assert.Equal("Error 21: Equation contains no 'c'!", Solve(tMain, "x=2", "c"));
            });
        }
    }
}
