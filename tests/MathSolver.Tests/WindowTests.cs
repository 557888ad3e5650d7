/*
 * Checks how the main window manages its MDI child windows and the tab strip that mirrors them.
 * NewWindows closes every child and then opens one new child per given equation, so each test
 * starts from a known set in a known order. The tests walk the windows with Next and Previous,
 * close some or all of them, and switch off multiple windows and tab folders. One test moves a tab
 * by setting the private drag fields through reflection and calling the drop handler.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MathSolver.Tests
{
    public class WindowTests
    {
        static FrmChild[] NewWindows(FrmMathSolver tMain, params string[] saEquations)
        {
            Gui.Click(tMain, "MenCloseAll");
            foreach (string sEquation in saEquations)
            {
                Gui.Click(tMain, "MenNew");
                Gui.Find<TextBox>(Gui.Child(tMain), "EdtEquation").Text = sEquation;
            }
            // The tests index this array in the order the equations were given.
            return tMain.MdiChildren.Cast<FrmChild>().ToArray();
        }

        [Fact]
        public void CloseNextPreviousAndMultipleWindows()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                FrmChild[] taChildren = NewWindows(tMain, "a", "b", "c");
                // The newest child is active.
                Assert.Same(taChildren[2], Gui.Child(tMain));

                Gui.Click(tMain, "MenNext");
                // Next from the last child wraps round to the first, and Previous from the first
                // wraps back to the last.
                Assert.Same(taChildren[0], Gui.Child(tMain));
                Gui.Click(tMain, "MenPrevious");
                Assert.Same(taChildren[2], Gui.Child(tMain));
                Gui.Click(tMain, "MenPrevious");
                Assert.Same(taChildren[1], Gui.Child(tMain));

                Gui.Click(tMain, "MenCloseAllOthers");
                Assert.Equal(new[] { taChildren[1] }, tMain.MdiChildren);
                // One tab remains, for the one remaining window.
                Assert.Equal(1, Gui.Find<TabControl>(tMain, "TabFolders").TabCount);

                // Without multiple windows New reuses the open window
                Gui.Click(tMain, "MenAllowMultiple");
                Gui.Click(tMain, "MenNew");
                Assert.Equal(new[] { taChildren[1] }, tMain.MdiChildren);
                // The reused window keeps its identity, but its equation box is emptied.
                Assert.Equal("", Gui.Find<TextBox>(taChildren[1], "EdtEquation").Text);

                Gui.Click(tMain, "MenCloseAll");
                Assert.Empty(tMain.MdiChildren);
                Assert.Equal(0, Gui.Find<TabControl>(tMain, "TabFolders").TabCount);

                Gui.Click(tMain, "MenTabfolders");
                Assert.False(Gui.Find<TabControl>(tMain, "TabFolders").Visible);
                // The option field changes along with the visible state.
                Assert.False(tMain.m_tOptions.m_bShowTabfolders);
            });
        }

        [Fact]
        public void DraggedTabMovesAndEachTabActivatesItsWindow()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                FrmChild[] taChildren = NewWindows(tMain, "a", "b", "c", "d");
                TabControl tTabs = Gui.Find<TabControl>(tMain, "TabFolders");
                string[] saTitles = { "A", "B", "C", "D" };
                for (int i = 0; i < 4; i++)
                {
                    tTabs.TabPages[i].Text = saTitles[i];
                }

                // Tab A dragged onto tab C
                typeof(FrmMathSolver).GetField("m_tTabDragSource", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tMain, tTabs.TabPages[0]);
                typeof(FrmMathSolver).GetField("m_tTabDragDest", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tMain, tTabs.TabPages[2]);
                typeof(FrmMathSolver).GetMethod("TabFolders_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tMain, new object[] { null, null });

                // A moves from index 0 to C's index 2, shifting B and C left by one, and the moved
                // tab stays selected.
                Assert.Equal(new[] { "B", "C", "A", "D" }, tTabs.TabPages.Cast<TabPage>().Select(tPage => tPage.Text));
                Assert.Equal(2, tTabs.SelectedIndex);
                FrmChild[] taOrder = { taChildren[1], taChildren[2], taChildren[0], taChildren[3] };
                for (int i = 3; i >= 0; i--)
                {
                    tTabs.SelectedIndex = i;
                    // Pending messages are handled before the active child is read.
                    Application.DoEvents();
                    Assert.Same(taOrder[i], Gui.Child(tMain));
                }
            });
        }
    }
}
