/*
 * Checks the recent-files list under the MenRecent menu through the real main window. Files
 * dropped on the window land at the top and the list keeps its size limit. A reopened file moves
 * up instead of appearing twice, and the list survives a restart and can be cleared or switched
 * off. Recent reads the file paths from each entry's Tag. NewFile writes a file whose content
 * names its number, so the opened file can be told apart.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MathSolver.Tests
{
    public class RecentTests
    {
        static string[] Recent(FrmMathSolver tMain)
        {
            // Entries without a Tag are left out, so only file entries count.
            return Gui.Menu(tMain, "MenRecent").DropDownItems.Cast<ToolStripItem>().Where(tItem => tItem.Tag != null).Select(tItem => (string)tItem.Tag).ToArray();
        }

        static string NewFile(string sHome, int iNumber)
        {
            string sFile = Path.Combine(sHome, "file" + iNumber + ".aeq");
            File.WriteAllText(sFile, "x=" + iNumber);
            return sFile;
        }

        [Fact]
        public void RecentFilesMoveUpKeepTheirLimitAndComeBackAfterRestart()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                int iCount = ClassOptions.MATHSOLV_MAX_RECENT + 1;
                for (int i = 0; i < iCount; i++)
                {
                    Gui.Drop(tMain, NewFile(sHome, i));
                }
                // Files 0 to iCount-1 were dropped, newest on top, and one more than the limit
                // pushes file0 out. With a limit of 3, the list would be file3, file2, file1.
                Assert.Equal(Enumerable.Range(1, iCount - 1).Reverse().Select(i => Path.Combine(sHome, "file" + i + ".aeq")), Recent(tMain));
                Assert.Equal("file" + (iCount - 1) + ".aeq", Gui.Menu(tMain, "MenRecent").DropDownItems[0].Text);

                // A file opened again moves up instead of doubling
                Gui.Click(tMain, "MenCloseAll");
                // Index 3 is the fourth newest entry, file iCount-4, whose content is x= followed
                // by that number.
                Gui.Menu(tMain, "MenRecent").DropDownItems[3].PerformClick();
                Assert.Equal("x=" + (iCount - 4), Gui.Find<TextBox>(Gui.Child(tMain), "EdtEquation").Text);
                string[] saRecent = Recent(tMain);
                Assert.Equal(ClassOptions.MATHSOLV_MAX_RECENT, saRecent.Length);
                // NewFile is used here only for its returned path; it rewrites the same content.
                Assert.Equal(NewFile(sHome, iCount - 4), saRecent[0]);

                tMain.Close();
                tMain = Gui.Start();
                // The new window is expected to show the same list, read from this test's settings
                // folder.
                Assert.Equal(saRecent, Recent(tMain));

                Gui.Click(tMain, "MenClear");
                Assert.Empty(Recent(tMain));
                Gui.Click(tMain, "MenDeactivate");
                Gui.Drop(tMain, NewFile(sHome, 0));
                Assert.Empty(Recent(tMain));
            });
        }
    }
}
