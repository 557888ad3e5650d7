/*
 * Drives the options, language and properties dialogs through the main window's menus and checks
 * what each changes: the next solve, the labels, the settings file written on close, and the file
 * details shown.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MathSolver.Tests
{
    public class DialogTests
    {
        [Fact]
        public void OptionsChangeTheNextSolveAndAreSaved()
        {
            // Every check runs inside Gui.Run, which hands the test the folder that the settings
            // file is later read from.
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                FrmChild tChild = Gui.Child(tMain);

                Gui.OnDialog<FrmOptions>(() => Gui.Click(tMain, "MenOptions"), tDialog =>
                {
                    Assert.Equal(".", Gui.Find<TextBox>(tDialog, "EdtDecimalSeparator").Text);
                    Gui.Find<TextBox>(tDialog, "EdtDecimalSeparator").Text = ",";
                    Gui.Find<CheckBox>(tDialog, "ChkAddNumbers").Checked = false;
                    Gui.Find<Button>(tDialog, "BtnOK").PerformClick();
                });
                // 3+x=3*x gives 3=2x, so x=1.5, which must now be written with the comma set
                // above.
                Gui.Find<TextBox>(tChild, "EdtEquation").Text = "3+x=3*x";
                Gui.Click(tMain, "MenSolve");

                string sResult = tChild.EdtResultAdvanced.Text.TrimEnd();
                Assert.EndsWith("<=> x = 1,5", sResult);
                // The test expects no step ending in ") <=>" once AddNumbers has been switched
                // off.
                Assert.DoesNotContain(") <=>", sResult);

                // An empty decimal separator leaves the previous one in force
                Gui.OnDialog<FrmOptions>(() => Gui.Click(tMain, "MenOptions"), tDialog =>
                {
                    Gui.Find<TextBox>(tDialog, "EdtDecimalSeparator").Text = "";
                    Gui.Find<Button>(tDialog, "BtnOK").PerformClick();
                });
                Gui.Click(tMain, "MenSolve");
                Assert.EndsWith("<=> x = 1,5", tChild.EdtResultAdvanced.Text.TrimEnd());

                // The settings file is read only after Close, the point at which the test expects
                // the options to have been written.
                tMain.Close();
                string sIni = File.ReadAllText(Path.Combine(sHome, "MathSolver", ClassOptions.MATHSOLV_FILE));
                // The "\r\n" after each value makes the check match the whole value, not just a
                // prefix such as "DecimalSeparator=,x".
                Assert.Contains("DecimalSeparator=,\r\n", sIni);
                Assert.Contains("AddNumbers=False\r\n", sIni);
                // No language was chosen, so the next start follows the index's default again
                Assert.Contains("LanguageName=\r\n", sIni);
            });
        }

        [Fact]
        public void CancelledOptionsChangeNothing()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();

                Gui.OnDialog<FrmOptions>(() => Gui.Click(tMain, "MenOptions"), tDialog =>
                {
                    Gui.Find<TextBox>(tDialog, "EdtDecimalSeparator").Text = ",";
                    Gui.Find<Button>(tDialog, "BtnCancel").PerformClick();
                });

                // Cancel must leave the option at the "." it starts with, even though the dialog's
                // box was edited.
                Assert.Equal(".", tMain.m_tOptions.m_sDecimalSeparator);
            });
        }

        /// <summary>
        /// Chooses a language by its shown name in the language dialog's list and confirms it with
        /// OK.
        /// </summary>
        static void ChooseLanguage(FrmMathSolver tMain, string sLanguage)
        {
            Gui.OnDialog<FrmLanguage>(() => Gui.Click(tMain, "MenLanguage"), tDialog =>
            {
                Gui.Find<ListBox>(tDialog, "LstLanguages").SelectedItem = sLanguage;
                Gui.Find<Button>(tDialog, "BtnOK").PerformClick();
            });
        }

        [Fact]
        public void ChosenLanguageRelabelsTheProgramAndIsKeptAfterRestart()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                Assert.Equal("File", Gui.Menu(tMain, "MenFile").Text);

                ChooseLanguage(tMain, "Deutsch");
                Assert.Equal("Datei", Gui.Menu(tMain, "MenFile").Text);
                // The new language has to reach the open child window as well as the main window's
                // menu.
                Assert.Equal("Gleichung", Gui.Find<Label>(Gui.Child(tMain), "LblEquation").Text);

                ChooseLanguage(tMain, "English");
                Assert.Equal("File", Gui.Menu(tMain, "MenFile").Text);

                ChooseLanguage(tMain, "Deutsch");
                tMain.Close();

                // A second start in the same folder must read the chosen language back from the
                // settings file.
                FrmMathSolver tRestarted = Gui.Start();
                Assert.Equal("Datei", Gui.Menu(tRestarted, "MenFile").Text);
                // The untitled window's caption is translated too, not only the menus and labels.
                Assert.Equal("Unbenannt", Gui.Child(tRestarted).Text);
            });
        }

        [Fact]
        public void PropertiesShowTheSavedFileOrSayThereIsNone()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();

                Gui.OnDialog<FrmProperties>(() => Gui.Click(tMain, "MenProperties"), tDialog =>
                {
                    // Before any save the child has no file name, so the dialog shows only the
                    // notice and hides the panel.
                    Assert.True(Gui.Find<Label>(tDialog, "LblNoFile").Visible);
                    Assert.False(Gui.Find<Panel>(tDialog, "PnlFile").Visible);
                });

                string sFile = Path.Combine(sHome, "equation.aeq");
                Gui.Find<TextBox>(Gui.Child(tMain), "EdtEquation").Text = "3+x=3*x";
                Assert.True(Gui.Child(tMain).SaveMathSolverFile(sFile));

                Gui.OnDialog<FrmProperties>(() => Gui.Click(tMain, "MenProperties"), tDialog =>
                {
                    Assert.False(Gui.Find<Label>(tDialog, "LblNoFile").Visible);
                    Assert.Equal("equation.aeq", Gui.Find<TextBox>(tDialog, "EdtFileName").Text);
                    // The folder is the file's DirectoryName, which for a file saved straight into
                    // the home folder is that folder.
                    Assert.Equal(sHome, Gui.Find<TextBox>(tDialog, "EdtFolder").Text);
                    // With English texts the size uses the default "{0} bytes" format, so a file
                    // of, say, 7 bytes shows "7 bytes".
                    Assert.Equal(new FileInfo(sFile).Length + " bytes", Gui.Find<TextBox>(tDialog, "EdtSize").Text);
                });
            });
        }
    }
}
