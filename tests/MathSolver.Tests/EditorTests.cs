/*
 * Checks the colours the result editor gives a solved equation and that switching highlighting off
 * moves the result into the plain text box.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace MathSolver.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// Selects one character to read its colour, so it moves the editor's selection.
        /// </summary>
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
                Gui.Find<TextBox>(tChild, "EdtEquation").Text = "sin(x)=sqr(2)";
                Gui.Click(tMain, "MenSolve");

                // Functions, the solved letter, numbers and the equal sign each have their colour
                RichTextBox tEditor = tChild.EdtResultAdvanced;
                Assert.StartsWith("sin(x) = sqr(2)", tEditor.Text);
                // In "sin(x) = sqr(2)" index 0 is the s of sin, 9 the s of sqr, 4 the x, 13 the 2,
                // 7 the equal sign and 3 an opening bracket. Colours are compared through ToArgb
                // because Color equality also compares how a colour was named, so a colour read
                // back from the editor would not equal a named one.
                Assert.Equal(Color.DarkBlue.ToArgb(), ColorAt(tEditor, 0).ToArgb());
                Assert.Equal(Color.DarkBlue.ToArgb(), ColorAt(tEditor, 9).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), ColorAt(tEditor, 4).ToArgb());
                Assert.Equal(Color.DarkRed.ToArgb(), ColorAt(tEditor, 13).ToArgb());
                Assert.Equal(Color.Gray.ToArgb(), ColorAt(tEditor, 7).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), ColorAt(tEditor, 3).ToArgb());
                string sResult = tEditor.Text;

                // Switching the highlighting off moves the shown result into the plain editor
                Gui.OnDialog<FrmOptions>(() => Gui.Click(tMain, "MenOptions"), tDialog =>
                {
                    Gui.Find<CheckBox>(tDialog, "ChkEnableHighlighting").Checked = false;
                    Gui.Find<Button>(tDialog, "BtnOK").PerformClick();
                });
                TextBox tPlain = Gui.Find<TextBox>(tChild, "EdtResultSimple");
                Assert.False(tEditor.Visible);
                Assert.Equal("", tEditor.Text);
                // Line breaks are made "\n" on both sides because a RichTextBox keeps its line
                // breaks as "\n" while the plain text box can hold "\r\n".
                Assert.Equal(sResult.Replace("\r\n", "\n"), tPlain.Text.Replace("\r\n", "\n"));

                Gui.Find<TextBox>(tChild, "EdtEquation").Text = "3+x=3*x";
                Gui.Click(tMain, "MenSolve");
                // With highlighting off a new solve writes only to the plain box, using the
                // default "." separator.
                Assert.Equal("", tEditor.Text);
                Assert.EndsWith("x = 1.5\r\n", tPlain.Text);
            });
        }
    }
}
