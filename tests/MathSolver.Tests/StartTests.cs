/*
 * Starts the main window in a fresh settings folder and expects exactly one MDI child, titled
 * Unnamed, with empty equation and result boxes.
 */
using System.Windows.Forms;
using Xunit;

namespace MathSolver.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsWithOneEmptyUnnamedWindow()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();

                Assert.Single(tMain.MdiChildren);
                FrmChild tChild = Gui.Child(tMain);
                Assert.Equal("Unnamed", tChild.Text);
                Assert.Equal("", Gui.Find<TextBox>(tChild, "EdtEquation").Text);
                Assert.Equal("", tChild.EdtResultAdvanced.Text);
            });
        }
    }
}
