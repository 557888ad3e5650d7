/*
 * Checks the Edit menu's copy and clear commands and the child window's buttons that insert text
 * into the equation box.
 */
using System.Windows.Forms;
using Xunit;

namespace MathSolver.Tests
{
    public class EditTests
    {
        [Fact]
        public void CopyAndClearMenusCopyOrClearWhatTheySay()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                FrmChild tChild = Gui.Child(tMain);
                TextBox tEquation = Gui.Find<TextBox>(tChild, "EdtEquation");
                tEquation.Text = "3+x=3*x";
                Gui.Click(tMain, "MenSolve");
                string sResult = tChild.EdtResultAdvanced.Text;

                Gui.Click(tMain, "MenCopyEquation");
                // Each copied piece ends in "\r\n"; Copy all puts the equation's line before the
                // result's.
                Assert.Equal("3+x=3*x\r\n", Clipboard.GetText());
                Gui.Click(tMain, "MenCopyResult");
                Assert.Equal(sResult + "\r\n", Clipboard.GetText());
                Gui.Click(tMain, "MenCopyAll");
                Assert.Equal("3+x=3*x\r\n" + sResult + "\r\n", Clipboard.GetText());

                Gui.Click(tMain, "MenClearAll");
                Assert.Equal("", tEquation.Text);
                Assert.Equal("", tChild.EdtResultAdvanced.Text);
                // Nothing to copy leaves the clipboard as it was
                Gui.Click(tMain, "MenCopyAll");
                Assert.Equal("3+x=3*x\r\n" + sResult + "\r\n", Clipboard.GetText());
            });
        }

        [Fact]
        public void EquationButtonsInsertTheirText()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                FrmChild tChild = Gui.Child(tMain);
                TextBox tEquation = Gui.Find<TextBox>(tChild, "EdtEquation");

                // With an empty box each button appends its text in turn, and a function button
                // brings its empty brackets.
                foreach (string sButton in new[] { "BtnThree", "BtnPlus", "BtnX", "BtnEquals", "BtnSin" })
                {
                    Gui.Find<Button>(tChild, sButton).PerformClick();
                }
                Assert.Equal("3+x=sin()", tEquation.Text);

                // Inside the text the function lands at the caret, the caret inside its brackets
                tEquation.Text = "x=2";
                tEquation.Select(2, 0);
                Gui.Find<Button>(tChild, "BtnCos").PerformClick();
                Assert.Equal("x=cos(2)", tEquation.Text);
                Assert.Equal(6, tEquation.SelectionStart);

                // The comma button inserts the decimal separator the options hold at the moment of
                // the click, so ";" lands at the caret, index 6.
                tMain.m_tOptions.m_sDecimalSeparator = ";";
                Gui.Find<Button>(tChild, "BtnComma").PerformClick();
                Assert.Equal("x=cos(;2)", tEquation.Text);
            });
        }
    }
}
