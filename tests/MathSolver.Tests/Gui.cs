/*
 * Drives the program's real forms on one STA thread per test and pumps Windows Forms messages by
 * hand through Application.DoEvents. Run gives each test a fresh settings folder through
 * environment variables and rethrows on the caller's thread whatever the test body threw. Start,
 * Find, Menu, Click, Drop and Child reach the main window, its controls, its whole menu tree and
 * its active MDI child. OnDialog and OnFileDialog handle modal dialogs by polling with a timer
 * from inside the dialog's own message loop. This lets a test act on a dialog that blocks the call
 * which opened it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MathSolver.Tests
{
    // Runs the program's forms as Main does, on an STA thread under the X display, each test with
    // its own settings folder.
    static class Gui
    {
        /// <summary>
        /// Runs tBody on a new STA thread and waits for it. An exception from the body is carried
        /// back to the calling thread after every form still open has been disposed.
        /// </summary>
        public static void Run(Action<string> tBody)
        {
            Exception tError = null;
            // Every call gets a new folder under the temp directory, named by a GUID without
            // dashes. The environment variables set below are process-wide, so the assembly
            // disables test parallelization to keep two tests from pointing each other's forms at
            // one folder.
            string sHome = Path.Combine(Path.GetTempPath(), "MathSolverTests", Guid.NewGuid().ToString("N"));

            Directory.CreateDirectory(sHome);
            // ApplicationData, where the settings file lies, follows XDG_CONFIG_HOME under Mono
            // and APPDATA under Windows.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sHome);
            Environment.SetEnvironmentVariable("APPDATA", sHome);

            Thread tThread = new Thread(() =>
            {
                try
                {
                    tBody(sHome);
                }
                catch (Exception e)
                {
                    // Caught here rather than left to escape, because an unhandled exception on
                    // this thread would end the whole process instead of failing the test.
                    tError = e;
                }
                // ToArray copies the list first, because disposing a form removes it from
                // Application.OpenForms while the list is being walked. This also keeps the forms
                // of one test from reaching the next.
                foreach (Form tForm in Application.OpenForms.Cast<Form>().ToArray())
                {
                    tForm.Dispose();
                }
            });
            // Windows Forms and its OLE-based types such as DataObject need a single-threaded
            // apartment.
            tThread.SetApartmentState(ApartmentState.STA);
            tThread.Start();
            tThread.Join();
            if (tError != null)
            {
                // Rethrows with the body's own stack trace kept, so xUnit reports the line that
                // really failed.
                ExceptionDispatchInfo.Capture(tError).Throw();
            }
        }

        /// <summary>
        /// DoEvents lets messages queued by Show be handled before the test inspects the window.
        /// The restart tests call this again after Close, in the same settings folder.
        /// </summary>
        public static FrmMathSolver Start()
        {
            FrmMathSolver tMain = new FrmMathSolver();
            tMain.Show();
            Application.DoEvents();
            return tMain;
        }

        public static T Find<T>(Control tParent, string sName) where T : Control
        {
            // Searches all nested controls by name. Single throws when no control, or more than
            // one, carries the name, and the cast throws when the control is not a T.
            return (T)tParent.Controls.Find(sName, true).Single();
        }

        public static ToolStripMenuItem Menu(FrmMathSolver tMain, string sMenu)
        {
            // The name is looked up in the whole menu tree, nested submenus included, and must
            // occur exactly once.
            return MenuItems(tMain.MainMenuStrip.Items).Single(tItem => tItem.Name == sMenu);
        }

        static IEnumerable<ToolStripMenuItem> MenuItems(ToolStripItemCollection tItems)
        {
            // Walks depth first, yielding each item before its drop-down children. OfType passes
            // over separators and other items that are not menu items.
            foreach (ToolStripMenuItem tItem in tItems.OfType<ToolStripMenuItem>())
            {
                yield return tItem;
                foreach (ToolStripMenuItem tChild in MenuItems(tItem.DropDownItems))
                {
                    yield return tChild;
                }
            }
        }

        public static void Click(FrmMathSolver tMain, string sMenu)
        {
            Menu(tMain, sMenu).PerformClick();
            // Lets whatever the click queued finish before the caller checks the result.
            Application.DoEvents();
        }

        // Drops a file on the main window, as the file manager does
        public static void Drop(FrmMathSolver tMain, string sFile)
        {
            // Calls the drop handler directly instead of making a real drag. The path is wrapped
            // in a string array under DataFormats.FileDrop, and key state and position are zero.
            tMain.FrmMathSolver_DragDrop(tMain, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { sFile }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        public static FrmChild Child(FrmMathSolver tMain)
        {
            // Null when no MDI child is open, since a null reference casts to null.
            return (FrmChild)tMain.ActiveMdiChild;
        }

        // Answers the file dialog that tStart opens (under Mono a form of CommonDialog) with sFile
        public static void OnFileDialog(Action tStart, string sFile)
        {
            // The file dialog is recognised by its form type being nested inside CommonDialog. Its
            // one combo box in DropDown style takes the file name, and its AcceptButton confirms
            // it.
            OnDialog<Form>(tStart, tDialog =>
            {
                tDialog.Controls.OfType<ComboBox>().Single(tBox => tBox.DropDownStyle == ComboBoxStyle.DropDown).Text = sFile;
                ((Button)tDialog.AcceptButton).PerformClick();
            }, tForm => tForm.GetType().DeclaringType == typeof(CommonDialog));
        }

        // Starts a modal dialog with tStart, runs tAction on it once it is shown and closes it
        public static void OnDialog<T>(Action tStart, Action<T> tAction, Func<T, bool> fIsDialog = null) where T : Form
        {
            Exception tError = null;
            bool bShown = false;
            // A Windows Forms timer ticks on this thread, so its handler still runs while tStart
            // is blocked inside a modal dialog's message loop. Every 50 ms it looks for a visible
            // T that passes fIsDialog.
            System.Windows.Forms.Timer tTimer = new System.Windows.Forms.Timer { Interval = 50 };

            tTimer.Tick += (sender, e) =>
            {
                T tDialog = Application.OpenForms.OfType<T>().FirstOrDefault(tForm => tForm.Visible && (fIsDialog == null || fIsDialog(tForm)));
                if (tDialog == null)
                {
                    return;
                }
                // Stopped before tAction, because tAction may pump messages itself, as a nested
                // OnDialog does, and a second tick would act on the same dialog again.
                tTimer.Stop();
                bShown = true;
                try
                {
                    tAction(tDialog);
                }
                catch (Exception ex)
                {
                    // Kept for later, because an exception thrown in a tick would surface inside
                    // the dialog's message loop rather than at this caller.
                    tError = ex;
                }
                // Closing the dialog ends its modal loop so tStart can return. This is skipped
                // when tAction already closed or disposed the dialog.
                if (!tDialog.IsDisposed && tDialog.Visible)
                {
                    tDialog.Close();
                }
            };
            tTimer.Start();
            tStart();
            tTimer.Dispose();
            Application.DoEvents();
            if (tError != null)
            {
                ExceptionDispatchInfo.Capture(tError).Throw();
            }
            // Fails the test when no matching dialog ever showed, so a tStart that opened nothing
            // cannot pass silently.
            Assert.True(bShown, typeof(T).Name + " was not shown");
        }
    }
}
