using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace MathSolver.Tests
{
    public class EditorTests
    {
        static Color ColorAt(RichTextBox tEditor, int iIndex)
        {
            tEditor.Select(iIndex, 1);
            return tEditor.SelectionColor;
        }

        [Fact]
        public void SolvedResultIsHighlightedAndPlainWithHighlightingOff()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                FrmChild tChild = Gui.Child(tMain);
                Gui.Find<TextBox>(tChild, "EdtEquation").Text = "3+x=3*x";
                Gui.Click(tMain, "MenSolve");

                RichTextBox tEditor = tChild.EdtResultAdvanced;
                Assert.StartsWith("3 + x = 3 * x", tEditor.Text);
                Assert.Equal(Color.DarkRed.ToArgb(), ColorAt(tEditor, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), ColorAt(tEditor, 4).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), ColorAt(tEditor, 2).ToArgb());

                Gui.OnDialog<FrmOptions>(() => Gui.Click(tMain, "MenOptions"), tDialog =>
                {
                    Gui.Find<CheckBox>(tDialog, "ChkEnableHighlighting").Checked = false;
                    Gui.Find<Button>(tDialog, "BtnOK").PerformClick();
                });
                Gui.Click(tMain, "MenSolve");

                TextBox tPlain = Gui.Find<TextBox>(tChild, "EdtResultSimple");
                Assert.False(tEditor.Visible);
                Assert.Equal("", tEditor.Text);
                Assert.StartsWith("3 + x = 3 * x", tPlain.Text);
                Assert.EndsWith("x = 1.5\r\n", tPlain.Text);
            });
        }
    }
}
