/*
 * Checks that equations are saved and opened again through the menus, a drop on the main window or
 * the result editor, and the command line, and that a file already open only brings its window
 * forward instead of opening a second one.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MathSolver.Tests
{
    public class FileTests
    {
        static TextBox Equation(FrmMathSolver tMain)
        {
            return Gui.Find<TextBox>(Gui.Child(tMain), "EdtEquation");
        }

        [Fact]
        public void SavedEquationOpensAgainFromMenuCommandLineAndDrop()
        {
            Gui.Run(sHome =>
            {
                string sFile = Path.Combine(sHome, "first.aeq");
                FrmMathSolver tMain = Gui.Start();
                Equation(tMain).Text = "3+x=3*x";

                // A new window has no file, so Save goes through Save as
                Gui.OnFileDialog(() => Gui.Click(tMain, "MenSave"), sFile);
                Assert.Equal("3+x=3*x", File.ReadAllText(sFile));
                Assert.Equal("first.aeq", Gui.Child(tMain).Text);

                Equation(tMain).Text = "2*x=4";
                // The window now has a file, so this Save is expected to write without a dialog
                // being answered.
                Gui.Click(tMain, "MenSave");
                Assert.Equal("2*x=4", File.ReadAllText(sFile));

                // Opening a file that is open already shows its window
                Gui.Click(tMain, "MenNew");
                Assert.Equal(2, tMain.MdiChildren.Length);
                // Two windows before and after: the file is shown in the window that already holds
                // it.
                Gui.OnFileDialog(() => Gui.Click(tMain, "MenOpen"), sFile);
                Assert.Equal(2, tMain.MdiChildren.Length);
                Assert.Equal("first.aeq", Gui.Child(tMain).Text);

                Gui.Click(tMain, "MenCloseAll");
                Gui.OnFileDialog(() => Gui.Click(tMain, "MenOpen"), sFile);
                Assert.Equal("2*x=4", Equation(tMain).Text);
                Assert.Equal("first.aeq", Gui.Child(tMain).Text);

                Gui.Click(tMain, "MenCloseAll");
                Gui.Drop(tMain, sFile);
                Assert.Equal("2*x=4", Equation(tMain).Text);

                // A file dropped on the result editor opens as on the main window; with one window
                // only, opening it again keeps the window that shows it
                Gui.Click(tMain, "MenNew");
                // OnDragDrop is protected, so it is called through reflection to drop the file on
                // the result editor itself.
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Gui.Child(tMain).EdtResultAdvanced, new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { sFile }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
                Assert.Equal(2, tMain.MdiChildren.Length);
                tMain.m_tOptions.m_bAllowMultipleWindows = false;
                Gui.Drop(tMain, sFile);
                Assert.Equal(2, tMain.MdiChildren.Length);
                Assert.Equal("first.aeq", Gui.Child(tMain).Text);

                // Files named on the command line reach DialogInit through m_saArgs
                Gui.Click(tMain, "MenCloseAll");
                // The first entry stands for the program itself; of the two files only the
                // existing one should open, which the single window checks.
                tMain.m_tOptions.m_saArgs = new[] { "MathSolver.exe", sFile, Path.Combine(sHome, "missing.aeq") };
                // DialogInit is private, so it is called through reflection after the arguments
                // are set.
                typeof(FrmMathSolver).GetMethod("DialogInit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tMain, null);
                Assert.Single(tMain.MdiChildren);
                Assert.Equal("2*x=4", Equation(tMain).Text);
                Assert.Equal("first.aeq", Gui.Child(tMain).Text);
            });
        }

        [Fact]
        public void SaveResultWritesTheResultText()
        {
            Gui.Run(sHome =>
            {
                string sFile = Path.Combine(sHome, "result.txt");
                FrmMathSolver tMain = Gui.Start();
                Equation(tMain).Text = "3+x=3*x";
                Gui.Click(tMain, "MenSolve");

                Gui.OnFileDialog(() => Gui.Click(tMain, "MenSaveResult"), sFile);
                // The saved file must equal the editor's text exactly, not a reformatted copy.
                Assert.Equal(Gui.Child(tMain).EdtResultAdvanced.Text, File.ReadAllText(sFile));
                Assert.Contains("x = 1.5", File.ReadAllText(sFile));
            });
        }
    }
}
