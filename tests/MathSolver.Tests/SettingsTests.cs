/*
 * Checks the options and language-file classes mostly without windows. A saved options file is
 * read back field by field, and a missing file leaves the defaults. CreateFont hands back the
 * given fallback for unusable input. ClassInit walks repeated keys and drops old entries when a
 * new file is loaded. One test restarts the main window to check that its position is kept.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace MathSolver.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsComeBackInNewOptions()
        {
            string sFile = Path.GetTempFileName();
            ClassOptions tSaved = new ClassOptions();
            tSaved.m_saRecentFiles[0] = "/tmp/first.aeq";
            tSaved.m_sEditorFontName = "DejaVu Sans Mono";
            tSaved.m_fEditorFontSize = 12.5F;
            tSaved.m_bAddNumbers = false;
            tSaved.m_sLanguageName = "Deutsch";
            tSaved.m_sLanguageFile = "German.lng";
            tSaved.m_tWindowPos.m_tBounds = new Rectangle(10, 20, 640, 480);
            tSaved.m_tWindowPos.m_bMaximized = true;
            // The file is read back by a separate instance, so only values that were really
            // written can return.
            Assert.True(tSaved.SaveIniFile(sFile));

            ClassOptions tLoaded = new ClassOptions();
            tLoaded.LoadIniFile(sFile);

            Assert.Equal("/tmp/first.aeq", tLoaded.m_saRecentFiles[0]);
            // Only the first recent slot was filled; the other slots are expected back as empty
            // strings.
            Assert.Equal("", tLoaded.m_saRecentFiles[1]);
            Assert.Equal("DejaVu Sans Mono", tLoaded.m_sEditorFontName);
            Assert.Equal(12.5F, tLoaded.m_fEditorFontSize);
            Assert.False(tLoaded.m_bAddNumbers);
            Assert.Equal("Deutsch", tLoaded.m_sLanguageName);
            // Expected false here because the file holds a language name, against true in the
            // missing-file test below.
            Assert.False(tLoaded.m_bNoIniLanguageName);
            Assert.Equal(new Rectangle(10, 20, 640, 480), tLoaded.m_tWindowPos.m_tBounds);
            Assert.True(tLoaded.m_tWindowPos.m_bMaximized);
            // The graph position was never set, so it must stay empty rather than take the main
            // window's bounds.
            Assert.True(tLoaded.m_tGraphPos.m_tBounds.IsEmpty);
        }

        [Fact]
        public void MissingSettingsFileLeavesTheDefaults()
        {
            ClassOptions tOptions = new ClassOptions();
            // The path lies in a folder that is never created, so no file can be read.
            tOptions.LoadIniFile(Path.Combine(Path.GetTempPath(), "missing", "MathSolver.ini"));

            Assert.Equal(".", tOptions.m_sDecimalSeparator);
            Assert.True(tOptions.m_bAddNumbers);
            Assert.True(tOptions.m_bEnableHighlighting);
            Assert.Equal("", tOptions.m_sLanguageName);
            Assert.True(tOptions.m_bNoIniLanguageName);
        }

        [Fact]
        public void FontFallsBackForAnEmptyNameOrAFontThatCannotBeMade()
        {
            ClassOptions tOptions = new ClassOptions();
            Font tFallback = SystemFonts.IconTitleFont;

            // Assert.Same checks that the very fallback instance comes back, both for an empty
            // name and for a negative size.
            Assert.Same(tFallback, tOptions.CreateFont("", 10F, tFallback));
            Assert.Same(tFallback, tOptions.CreateFont("DejaVu Sans", -1F, tFallback));
            Assert.Equal(14F, tOptions.CreateFont("DejaVu Sans", 14F, tFallback).Size);
        }

        [Fact]
        public void MainWindowPositionIsKeptAcrossRestart()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                tMain.Bounds = new Rectangle(30, 40, 700, 500);
                // Closing the window is expected to store its bounds in this test's settings
                // folder, and the next window must come up with them.
                tMain.Close();

                tMain = Gui.Start();
                Assert.Equal(new Rectangle(30, 40, 700, 500), tMain.Bounds);
            });
        }

        [Fact]
        public void LanguageFileIsWalkedByKeyAndReplacedOnLoad()
        {
            string sFile = Path.GetTempFileName();
            // The content has a ';' comment line, the key Name twice with a File after each, and a
            // Text value holding backslash-r backslash-n escapes.
            File.WriteAllText(sFile, "; comment\r\nName=English\r\nFile=English.lng\r\nName=Deutsch\r\nFile=German.lng\r\nText=one\\r\\ntwo\r\n");
            ClassInit tInit = new ClassInit(false, "utf-8");

            Assert.True(tInit.LoadFromFile(sFile, true));
            Assert.Equal("English", tInit.EntryGetString("Name", ""));
            // EntryGetNextString continues after the last match of the same key and returns the
            // empty string once no more follow.
            Assert.Equal("Deutsch", tInit.EntryGetNextString("Name"));
            Assert.Equal("", tInit.EntryGetNextString("Name"));
            // Keys match regardless of case.
            Assert.Equal("English", tInit.EntryGetString("name", ""));
            // The escapes come back as a real carriage return and line feed.
            Assert.Equal("one\r\ntwo", tInit.EntryGetString("Text", ""));
            Assert.Equal("default", tInit.EntryGetString("Missing", "default"));

            File.WriteAllText(sFile, "Other=1\r\n");
            Assert.True(tInit.LoadFromFile(sFile, true));
            // Loading a second file replaces the earlier entries rather than adding to them, so
            // Name falls back to its default.
            Assert.Equal("default", tInit.EntryGetString("Name", "default"));
            Assert.False(tInit.LoadFromFile(sFile + ".missing", true));
        }
    }
}
