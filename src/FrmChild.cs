/*
 * Hosts one equation document in the main window. The user builds an equation in a text box, by
 * typing or with the button panel, and picks the variable to solve for. The solving object then
 * turns the equation into result text, shown in one of two result editors. A flag chooses between
 * a plain text box and a syntax-highlighting editor that share the same docked area, and switching
 * moves the text from one to the other. PerformAction and the load/save methods are the public
 * entry points. Settings and language changes arrive through PerformUpdateSettings, which
 * reapplies fonts, colors, solver options and localized strings. InitCustomStyles must run before
 * that, because PerformUpdateSettings replaces the brushes on those styles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using FastColoredTextBoxNS;

// Form for showing one MDI child
namespace MathSolver
{
    // Form for showing one MDI child
    public class FrmChild : Form
    {
        /// <summary>
        /// Commands that PerformAction dispatches to this child; each value maps to at most one
        /// private Perform method or editor switch.
        /// </summary>
        public enum ActionType
        {
            Solve,
            CopyAll,
            ClearAll,
            SelectAll,
            CopyEquation,
            CopyResult,
            SaveChanges,
            Properties,
            Print,
            ShowGraph,
            EnableHighlighting,
            DisableHighlighting,
            UpdateTitles,
            UpdateSettings,
            SetLanguage
        }

        /// <summary>
        /// Source of all localized captions and error messages applied in SetLanguage.
        /// </summary>
        ClassInit         m_tLanguage;        // Language to localize this form
        /// <summary>
        /// Shared options object; fonts, colors, decimal separator, charset and editor choice are
        /// all read from it on each settings update.
        /// </summary>
        ClassOptions      m_tOptions;         // Application options
        FrmMathSolver     m_tFormParent;      // Pointer to main form

        /// <summary>
        /// Solver that turns the lowercased equation text into result text; it also holds the
        /// localized error messages set in SetLanguage and PerformSolve.
        /// </summary>
        ClassAEQuartio    m_tAEQ;             // Equation solving object

        /// <summary>
        /// Parallel to m_tRegExes: the style at index i is applied to every match of the regex at
        /// the same index.
        /// </summary>
        public TextStyle[]               m_tStyles;     // Custom highlighting styles
        public Regex[]                   m_tRegExes;    // Regular expressions for custom highlighting

        /// <summary>
        /// Tab that mirrors this form's caption; it may be null, so title updates check it before
        /// writing.
        /// </summary>
        public TabPage                   m_tTabPage;    // Tab for MDI child tabbed view
        /// <summary>
        /// An empty string means the document has never been loaded or saved, so the title falls
        /// back to the unnamed caption.
        /// </summary>
        public string                    m_sFileName;   // Filename of edited file (if file is loaded or saved)
        /// <summary>
        /// Caption without the trailing '*' that marks unsaved changes; passed as the heading when
        /// printing.
        /// </summary>
        public string                    m_sTitle;      // Caption of this MDI child without modified flag ('*')

        string                           m_sMUnnamed;
        string                           m_sMFailedToLoad;
        string                           m_sMFailedToSave;
        /// <summary>
        /// Untouched localized template for error 21; PerformSolve derives the per-variable message
        /// from it on every solve.
        /// </summary>
        string                           m_sMError21NoX;

        /// <summary>
        /// Tells which result editor is active; it must stay in step with
        /// EdtResultAdvanced.Visible, which SetHighlightingEditor keeps.
        /// </summary>
        bool                             m_bIsHighlightingEditor;
        /// <summary>
        /// Unsaved-changes flag; it is cleared by new, load and save, and shown as a '*' after the
        /// title.
        /// </summary>
        public bool                      m_bIsModified;

        // Constructor of child form
        public FrmChild(Font tFont, ClassInit tLanguage, ref ClassOptions tOptions, FrmMathSolver tParent)
        {
            // Builds the controls first, so every field set below can reach the editors and
            // panels.
            this.InitializeComponent();
            // The designer layout leaves ServiceColors as null, so a fresh instance is supplied
            // here, after InitializeComponent has run.
            this.EdtResultAdvanced.ServiceColors = new ServiceColors();

            this.Font           = tFont;
            m_tLanguage      = tLanguage;
            m_tOptions       = tOptions;
            m_tFormParent    = tParent;

            m_sFileName      = "";

            // Each child owns its own solver, so error texts and the solve-by variable set on it
            // never affect other open documents.
            m_tAEQ            = new ClassAEQuartio();

            // Both arrays have the same length so one index walks styles and regexes together;
            // InitCustomStyles fills the first four slots.
            m_tStyles         = new TextStyle[ClassOptions.MATHSOLV_MAX_STYLES];
            m_tRegExes        = new Regex[ClassOptions.MATHSOLV_MAX_STYLES];
            this.InitCustomStyles();

            // Starts as true because the designer shows the highlighting editor.
            // PerformUpdateSettings then calls SetHighlightingEditor only when the options ask for
            // the plain editor.
            m_bIsHighlightingEditor = true;
            this.PerformUpdateSettings(true);

            // Uses the first character of the saved variable only when it is a lowercase letter;
            // an empty or other value falls back to the solver's default character.
            char chSelected = (((m_tOptions.m_sSolveByVariable != "") && (m_tOptions.m_sSolveByVariable[0] >= 'a') && (m_tOptions.m_sSolveByVariable[0] <= 'z')) ? m_tOptions.m_sSolveByVariable[0] : ClassAEQuartio.CAEQ_SOLVEBYVARIABLE_DEF);
            chSelected -= 'a';
            // The combo box items run from "a" to "z", so the letter's offset from 'a' is its
            // index; for example, a saved "c" gives 2.
            this.CbbSolveBy.SelectedIndex = chSelected;    // a=0, b=1, ...
        }

        // Initialize custom syntax highlighting styles
        void InitCustomStyles()
        {
            // Brush for functions
            m_tStyles[0] = new TextStyle(new SolidBrush(m_tOptions.m_tFormColors.GetCustomColor("Highlighting1")), null, FontStyle.Bold);                       // Darkblue
            // Brush for numbers
            m_tStyles[1] = new TextStyle(new SolidBrush(m_tOptions.m_tFormColors.GetCustomColor("Highlighting2")), null, FontStyle.Regular);                    // Darkred
            // Brush for unknown x
            m_tStyles[2] = new TextStyle(new SolidBrush(m_tOptions.m_tFormColors.GetCustomColor("Highlighting3")), null, FontStyle.Bold);                       // Blue
            // Brush for equal sign
            m_tStyles[3] = new TextStyle(new SolidBrush(m_tOptions.m_tFormColors.GetCustomColor("Highlighting4")), null, FontStyle.Bold);                       // Gray

            // Regexp for functions
            m_tRegExes[0] = new Regex(@"\b(acs|ahc|ahs|aht|asn|atn|cos|exp|hcs|hsn|htn|lgt|log|sin|sqr|tan)\b", RegexOptions.Compiled | RegexOptions.Singleline);
            // Regexp for numbers (at least 1 character)
            m_tRegExes[1] = new Regex(@"[0-9]{1,}", RegexOptions.Compiled | RegexOptions.Singleline);
            // Regexp for x (1 character only)
            m_tRegExes[2] = new Regex(@"\b[a-z]\b", RegexOptions.Compiled | RegexOptions.Singleline);
            // Regexp for = 
            m_tRegExes[3] = new Regex(@"=");
        }

        // Handler for closing MDI forms
        void FrmChild_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Lets the main form drop this child's tab before the form goes away; setting Cancel
            // to false lets the close proceed.
            this.m_tFormParent.RemoveMDIChildTab(this);
            e.Cancel = false;
        }

        // Handler for dragging something to this form
        void FrmChild_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts any dragged data as a copy so the drop is forwarded; the highlighting editor
            // is wired to the same two handlers.
            e.Effect = DragDropEffects.Copy;
        }

        // Handler for dropping something to the parent form
        void FrmChild_DragDrop(object sender, DragEventArgs e)
        {
            // Dropping here is handled exactly as a drop on the main window.
            m_tFormParent.FrmMathSolver_DragDrop(sender, e);
        }

        // Refresh vertical scrollbar for advanced highlighting editor (for non-continous mouse wheeling)
        void EdtResultAdvanced_Scroll(object sender, MouseEventArgs e)
        {
            if (this.EdtResultAdvanced != null)
            {
                // Repaints after each wheel step so the scrollbar tracks the new position.
                this.EdtResultAdvanced.Refresh();
            }
        }

        // Do highlighting after delay
        private void EdtResultAdvanced_TextChangedDelayed(Object sender, TextChangedEventArgs e)
        {
            if (this.EdtResultAdvanced != null)
            {
                // Recolors only the changed range, after the editor's delay has passed since the
                // last edit.
                this.DoCustomHighlighting(e.ChangedRange);
            }
        }

        // Handler for one equation button
        void BtnOne_Click(object sender, EventArgs e)
        {
            Button tB = (Button)sender;
            // Digit, operator, bracket and 'x' buttons insert their own caption; the comma button
            // is swapped for the configured decimal separator.
            string sText = tB.Text;
            if (tB == this.BtnComma)
            {
                sText = m_tOptions.m_sDecimalSeparator;
            }
            int nInsertPos = -1;

            // A caret at position 0 counts as no caret, so the text is appended at the end rather
            // than put in front.
            if (EdtEquation.SelectionStart > 0)
            {
                // Caret goes just past the inserted character; for example, text "12" with the
                // caret at 1 and "+" clicked gives "1+2" with the caret at 2.
                nInsertPos = EdtEquation.SelectionStart + 1;
                EdtEquation.SelectedText = sText;
            }
            else
            {
                EdtEquation.Text += sText;
            }
            EdtEquation.Focus();

            if (nInsertPos != -1)
            {
                // The caret is set after Focus, because focusing the box could otherwise change
                // where the caret lands.
                EdtEquation.SelectionStart = nInsertPos;
                EdtEquation.SelectionLength = 0;
            }
        }

        // Handler for trigonometric functions
        void BtnSin_Click(object sender, EventArgs e)
        {
            Button tB = (Button)sender;
            // Function buttons insert their three-letter caption plus "(", which is why the caret
            // offset below is 4.
            string sText = tB.Text + "(";
            int nInsertPos = -1;

            if (EdtEquation.SelectionStart > 0)
            {
                nInsertPos = EdtEquation.SelectionStart + 4;    // "sin(" already inserted, 1 character inside of ")"
                EdtEquation.SelectedText = sText;
            }
            else
            {
                // With the caret at 0 the whole call is appended, for example "5" becomes "5sin(".
                EdtEquation.Text += sText;
            }
            // The closing bracket always goes at the very end of the text, so inserting mid-text
            // wraps the rest; for example, "1+2" with the caret at 2 becomes "1+sin(2)".
            EdtEquation.Text += ")";
            EdtEquation.Focus();

            if (nInsertPos != -1)
            {
                // Caret 4 past the old position sits right after "(", ready for the argument;
                // setting Text resets the caret, so it is set again here.
                EdtEquation.SelectionStart = nInsertPos;
                EdtEquation.SelectionLength = 0;
            }
        }

        // Handler for solving the equation
        void BtnSolve_Click(object sender, EventArgs e)
        {
            this.PerformAction(ActionType.Solve);
        }

        /// <summary>
        /// Service functions for MathSolver application
        /// </summary>

        // Set empty file
        public bool NewMathSolverFile()
        {
            // Resets both result editors, not only the active one, so no old result can resurface
            // when the editor type is switched.
            m_sFileName = "";
            this.EdtEquation.Text = "";
            this.EdtResultAdvanced.Text = "";
            this.EdtResultSimple.Text = "";
            m_bIsModified = false;

            return true;
        }

        // Load MathSolver file
        public bool LoadMathSolverFile(string sFileName)
        {
            try
            {
                // Only the equation is stored in a file; the results are produced again by
                // solving. The configured charset name selects the encoding.
                this.EdtEquation.Text = File.ReadAllText(sFileName, Encoding.GetEncoding(m_tOptions.m_sCharset));
                // Filename and modified flag change only after a successful read; a failed read
                // returns false and leaves them as they were.
                m_sFileName = sFileName;
                m_bIsModified = false;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        // Save MathSolver file
        public bool SaveMathSolverFile(string sFileName)
        {
            try
            {
                // Writes only the equation text, using the same charset as loading so the file
                // reads back unchanged.
                File.WriteAllText(sFileName, this.EdtEquation.Text, Encoding.GetEncoding(m_tOptions.m_sCharset));
                m_sFileName = sFileName;
                // Runs after the write and the filename assignment, because the title shows the
                // filename only if the file exists on disk, and after the modified flag is cleared.
                m_bIsModified = false;
                // The title is refreshed at this point so the saved filename replaces the unnamed
                // caption and the '*' is dropped.
                this.PerformUpdateTitles();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        // Save result
        public bool SaveResult(string sFileName)
        {
            try
            {
                // Saves whichever result editor is active; the filename and modified flag are left
                // unchanged because this is an export of the result.
                if (this.IsHighlightingEditor())
                {
                    File.WriteAllText(sFileName, this.EdtResultAdvanced.Text, Encoding.GetEncoding(m_tOptions.m_sCharset));
                }
                else
                {
                    File.WriteAllText(sFileName, this.EdtResultSimple.Text, Encoding.GetEncoding(m_tOptions.m_sCharset));
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Single dispatcher for menu and toolbar commands; it always returns true, and values with
        /// no case fall through without any effect.
        /// </summary>
        public bool PerformAction(ActionType tActionType)
        {
            switch (tActionType)
            {
                case ActionType.Solve:               this.PerformSolve(); break;
                // The two flags select equation and result; CopyAll sets both.
                case ActionType.CopyAll:             this.PerformCopy(true,  true);  break;
                case ActionType.ClearAll:            this.PerformClearAll(); break;
                case ActionType.SelectAll:           this.PerformSelectAll(); break;
                case ActionType.CopyEquation:        this.PerformCopy(true,  false); break;
                case ActionType.CopyResult:          this.PerformCopy(false, true);  break;
                case ActionType.Print:               this.PerformPrint(); break;
                case ActionType.ShowGraph:           this.PerformShowGraph(); break;
                case ActionType.EnableHighlighting:  this.SetHighlightingEditor(true);  break;
                case ActionType.DisableHighlighting: this.SetHighlightingEditor(false); break;
                case ActionType.UpdateTitles:        this.PerformUpdateTitles(); break;
                // UpdateSettings and SetLanguage share one method; only SetLanguage reloads
                // localized strings.
                case ActionType.UpdateSettings:      this.PerformUpdateSettings(false); break;
                case ActionType.SetLanguage:         this.PerformUpdateSettings(true); break;
            }
    
            return true;
        }

        // Solve current equation
        void PerformSolve()
        {
            // Convert to lower case
            string sEqu = this.EdtEquation.Text.ToLower();

            // Solve by
            m_tAEQ.SolveByVariable = (char)this.CbbSolveBy.SelectedIndex;
            // Turns the combo index back into a letter, for example index 23 gives 'x'.
            m_tAEQ.SolveByVariable += 'a';
            // Works on the stored template rather than the previous message, so changing the
            // variable again still finds the default character to replace. For example, solving
            // for 'y' gives "Equation contains no 'y'!".
            string sMsg21 = m_sMError21NoX.Replace(ClassAEQuartio.CAEQ_SOLVEBYVARIABLE_DEF, m_tAEQ.SolveByVariable);
            m_tAEQ.SetError(21, sMsg21);

            // Get solved string of current equation
            string sRes = m_tAEQ.GetEquationResult(sEqu);

            // Only the active editor receives the result, so the hidden one keeps whatever it held
            // before.
            if (this.IsHighlightingEditor())
            {
                this.EdtResultAdvanced.Text = sRes;
                // The whole range is recolored at once instead of waiting for the delayed
                // text-changed event.
                this.DoCustomHighlighting(this.EdtResultAdvanced.Range);
                this.EdtResultAdvanced.Refresh();

                if (m_tOptions.m_bScrollToLast)
                {
                    // Moves the view to the last result line only when the option asks for it.
                    this.EdtResultAdvanced.GoEnd();
                    this.EdtResultAdvanced.DoCaretVisible();
                }
            }
            else
            {
                this.EdtResultSimple.Text = sRes;
                // The plain editor always scrolls to the end: the caret is put after the last
                // character and then scrolled into view.
                EdtResultSimple.SelectionStart  = EdtResultSimple.Text.Length;
                EdtResultSimple.SelectionLength = 0;
                EdtResultSimple.ScrollToCaret();
            }
        }

        // Copy something
        void PerformCopy(bool bEquation, bool bResult)
        {
            var tStr = new StringBuilder("");

            if (bEquation && (this.EdtEquation.Text != ""))
            {
                // Each non-empty part ends with the application's line feed, so equation and
                // result land on separate lines.
                tStr.Append(this.EdtEquation.Text + ClassOptions.MATHSOLV_LINEFEED);
            }

            if (bResult)
            {
                if (this.IsHighlightingEditor())
                {
                    if (this.EdtResultAdvanced.Text != "")
                    {
                        tStr.Append(this.EdtResultAdvanced.Text + ClassOptions.MATHSOLV_LINEFEED);
                    }
                }
                else
                {
                    if (this.EdtResultSimple.Text != "")
                    {
                        tStr.Append(this.EdtResultSimple.Text + ClassOptions.MATHSOLV_LINEFEED);
                    }
                }
            }
            string sCopy = tStr.ToString();

            // Clipboard.SetText rejects an empty string, so nothing is copied when both parts are
            // empty.
            if (sCopy != "")
            {
                Clipboard.SetText(sCopy);
            }
        }

        // Clear equation and result
        void PerformClearAll()
        {
            // The equation and only the active result editor are cleared; the hidden editor is
            // emptied whenever contents are swapped.
            this.EdtEquation.Text = "";
            if (this.IsHighlightingEditor())
            {
                this.EdtResultAdvanced.Text = "";
            }
            else
            {
                this.EdtResultSimple.Text = "";
            }
        }

        // Select all 
        void PerformSelectAll()
        {
            // Selects text only in the active result editor, not in the equation box.
            if (this.IsHighlightingEditor())
            {
                this.EdtResultAdvanced.SelectAll();
            }
            else
            {
                this.EdtResultSimple.SelectAll();
            }
        }

        // Print
        void PerformPrint()
        {
            var tForm = new FrmPrintPreviewText(this.Font, m_tOptions.m_tEditorFont, m_tLanguage, m_tOptions);
            var tList = new List<KeyValuePair<string, Color>>();

            List<string> tLines;
            if (this.IsHighlightingEditor())
            {
                // Prints the active result editor line by line.
                tLines = new List<string>(this.EdtResultAdvanced.Lines);
            }
            else
            {
                tLines = new List<string>(this.EdtResultSimple.Lines);
            }

            for (int i = 0; i < tLines.Count; i++)
            {
                // Every line is passed with a transparent color.
                tList.Add(new KeyValuePair<string, Color>(tLines[i], Color.Transparent));
            }
            // The current title heads the printout.
            tForm.DialogInit(tList, m_sTitle, "Alternate MathSolver page -");
            tForm.ShowDialog();
            // The modal preview has closed by this point, so the form is disposed.
            tForm.Dispose();
        }

        // Show graph of current equation
        void PerformShowGraph()
        {
            var tForm = new FrmGraph(this.Font, m_tLanguage, m_tOptions);
            // Restores the last saved graph window placement before showing it.
            m_tOptions.m_tGraphPos.SetToForm(tForm);
            // With an empty equation the graph form is created and disposed without being shown.
            if (this.EdtEquation.Text != "")
            {
                // Passes the selected variable letter; the combo always has a selection because
                // the constructor sets its index.
                tForm.SetEquation(this.EdtEquation.Text, this.CbbSolveBy.Text[0]);
                tForm.ShowDialog();
                // Saves the window placement after the modal dialog closes, including whether it
                // was maximized.
                m_tOptions.m_tGraphPos.GetFromForm(tForm, tForm.m_bWasMaximized);
            }
            tForm.Dispose();
        }

        // Update title from language file
        void PerformUpdateTitles()
        {
            // Both values can still be null during the first call from the constructor, before
            // SetLanguage has loaded the unnamed caption.
            if (m_sFileName == null) m_sFileName = "";
            if (m_sMUnnamed == null) m_sMUnnamed = "";

            // A filename whose file no longer exists on disk is shown as unnamed, although
            // m_sFileName itself is kept.
            if ((m_sFileName != "") && File.Exists(m_sFileName))
            {
                Text = Path.GetFileName(m_sFileName);
                // The title is stored before the '*' is added, so m_sTitle never carries the
                // modified mark.
                m_sTitle = Text;
                if (m_bIsModified) Text += "*";
                if (m_tTabPage != null) m_tTabPage.Text = Text;
            }
            else
            {
                Text = m_sMUnnamed;
                m_sTitle = Text;
                if (m_bIsModified) Text += "*";
                if (m_tTabPage != null) m_tTabPage.Text = Text;
            }
        }

        // Update font size after font size change or language change
        void PerformUpdateSettings(bool bSetLanguage)
        {
            // Titles are refreshed first and again after SetLanguage, because the unnamed caption
            // may have just changed.
            this.PerformUpdateTitles();
            this.Font = m_tOptions.m_tFont;

            PnlButtons.Font = m_tOptions.m_tFont;
            // Fonts are pushed to every child control; setting the panel font alone would leave
            // controls that carry their own font.
            foreach (Control c in PnlButtons.Controls)
            {
                c.Font = m_tOptions.m_tFont;
            }
            PnlEquation.Font = m_tOptions.m_tFont;
            foreach (Control c in PnlEquation.Controls)
            {
                c.Font = m_tOptions.m_tFont;
            }

            // The solver's formatting options are copied on every update so the next solve uses
            // the current settings.
            m_tAEQ.DecimalSeparator = m_tOptions.m_sDecimalSeparator;
            m_tAEQ.EquivalentText = m_tOptions.m_sEquivalentText;
            m_tAEQ.AddNumbers = m_tOptions.m_bAddNumbers;
            m_tAEQ.AddSpaces = m_tOptions.m_bAddSpaces;

            EdtEquation.Font = m_tOptions.m_tEditorFont;

            EdtResultAdvanced.Font = m_tOptions.m_tEditorFont;
            EdtResultAdvanced.ForeColor = m_tOptions.m_tFormColors.GetColor(ClassFormColors.ColorType.EditFont);
            EdtResultAdvanced.BackColor = m_tOptions.m_tFormColors.GetColor(ClassFormColors.ColorType.Edit);
            EdtResultAdvanced.CurrentLineColor = m_tOptions.m_tFormColors.GetCustomColor("Highlighting5");
            m_tOptions.m_tFormColors.AssignColorsToForm(this);

            // Swaps the brushes on the existing style objects; the TextStyle objects stay the
            // same, so text already styled picks up the new colors.
            this.UpdateCustomStyles();

            EdtResultSimple.Font = m_tOptions.m_tEditorFont;

            PnlButtons.Visible = m_tOptions.m_bShowButtons;

            // Switches editors only when the options disagree with the current one;
            // SetHighlightingEditor makes the same check itself.
            if (m_bIsHighlightingEditor != m_tOptions.m_bEnableHighlighting)
            {
                this.SetHighlightingEditor(m_tOptions.m_bEnableHighlighting);
            }
            if (this.IsHighlightingEditor())
            {
                // Reapplies the styles to the whole result so the changed colors show at once.
                this.DoCustomHighlighting(this.EdtResultAdvanced.Range);
            }

            if (bSetLanguage)
            {
                // Runs only for language changes, because it also reinitializes the editor's find
                // and replace dialogs.
                this.SetLanguage();
                this.PerformUpdateTitles();
            }
        }

        bool IsHighlightingEditor()
        {
            return m_bIsHighlightingEditor;
        }

        void SetHighlightingEditor(bool bIsHighlightingEditor)
        {
            // Captured first and restored at the end, so swapping the result text between editors
            // never counts as an edit of the document.
            var bIsModified = m_bIsModified;
            if (bIsHighlightingEditor != m_bIsHighlightingEditor)
            {
                // Only swap contents if there is any text to avoid kind of 'undo'
                if ((this.EdtResultAdvanced.Text != "") || (this.EdtResultSimple.Text != ""))
                {
                    this.SwapContents(bIsHighlightingEditor);
                }

                // Only the highlighting editor's visibility changes: it was added to the form
                // first and so sits above the plain box, and hiding it reveals the plain box
                // beneath.
                this.EdtResultAdvanced.Visible = bIsHighlightingEditor;
                if (bIsHighlightingEditor)
                {
                    this.EdtResultAdvanced.Focus();
                }
                else
                {
                    this.EdtResultSimple.Focus();
                }
                // The flag is set only after the contents have moved, so the swap still sees the
                // previous editor as active.
                m_bIsHighlightingEditor = bIsHighlightingEditor;
            }
            m_bIsModified = bIsModified;
        }

        // Update custom colors
        void UpdateCustomStyles()
        {
            // Brush for functions
            m_tStyles[0].ForeBrush.Dispose();
            // Each old brush is disposed before it is replaced, so repeated settings updates do
            // not pile up undisposed GDI brushes; index i must match the regex in the same slot.
            m_tStyles[0].ForeBrush = new SolidBrush(m_tOptions.m_tFormColors.GetCustomColor("Highlighting1"));
            // Brush for numbers
            m_tStyles[1].ForeBrush.Dispose();
            m_tStyles[1].ForeBrush = new SolidBrush(m_tOptions.m_tFormColors.GetCustomColor("Highlighting2"));
            // Brush for unknown x
            m_tStyles[2].ForeBrush.Dispose();
            m_tStyles[2].ForeBrush = new SolidBrush(m_tOptions.m_tFormColors.GetCustomColor("Highlighting3"));
            // Brush for equal sign
            m_tStyles[3].ForeBrush.Dispose();
            m_tStyles[3].ForeBrush = new SolidBrush(m_tOptions.m_tFormColors.GetCustomColor("Highlighting4"));
        }

        // Swap edit result contents between advanced and simple variant
        void SwapContents(bool bToAdvancedEditor)
        {
            // Restored at the end, so the text assignments below never mark the document as
            // modified.
            var bIsModified = m_bIsModified;

            if (bToAdvancedEditor)
            {
                // The text is moved and the source is cleared, so only one editor holds the result
                // at a time.
                this.EdtResultAdvanced.Text = this.EdtResultSimple.Text;
                this.EdtResultSimple.Text = "";
                this.EdtResultAdvanced.Focus();
            }
            else
            {
                this.EdtResultSimple.Text = this.EdtResultAdvanced.Text;
                this.EdtResultAdvanced.Text = "";
                this.EdtResultSimple.Focus();
            }
            m_bIsModified = bIsModified;
        }

        // Do custom highlighting syntax
        void DoCustomHighlighting(Range tRange)
        {
            // Returns early when called before the options object or the editor exists.
            if ((this.m_tOptions == null) || (this.EdtResultAdvanced == null))
            {
                return;
            }
            try
            {
                // Results from a failed solve, such as error messages, get no coloring; edits in
                // the editor are recolored only while the last solve succeeded.
                if (!m_tAEQ.IsLastEquationSolved())
                {
                    return;
                }
                for (int i = 0; i < this.m_tStyles.Length; i++)
                {
                    // Regex.ToString returns the pattern, so a slot with an empty pattern is
                    // skipped.
                    if (this.m_tRegExes[i].ToString() != "")
                    {
                        // Clearing each style before setting it means a repeated pass over the
                        // same range does not stack styles.
                        tRange.ClearStyle(m_tStyles[i]);
                        tRange.SetStyle(m_tStyles[i], m_tRegExes[i]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // Set language strings from language file
        void SetLanguage()
        {
            // FrmChild
            this.LblEquation.Text = m_tLanguage.EntryGetString("FrmChild.LblEquation", "Equation");
            this.LblSolveBy.Text  = m_tLanguage.EntryGetString("FrmChild.LblSolveBy" , "Solve by");
            this.BtnSolve.Text    = m_tLanguage.EntryGetString("FrmChild.BtnSolve"   , "Solve");

            m_sMUnnamed           = m_tLanguage.EntryGetString("FrmChild.m_sMUnnamed"     , "Unnamed");
            m_sMFailedToLoad      = m_tLanguage.EntryGetString("FrmChild.m_sMFailedToLoad", "Failed to load file");
            m_sMFailedToSave      = m_tLanguage.EntryGetString("FrmChild.m_sMFailedToSave", "Failed to save file");

            // The error numbers index the solver's message table; the {0}, {1} and {2}
            // placeholders are filled in by the solver.
            m_tAEQ.SetError(2,  m_tLanguage.EntryGetString("FrmChild.m_saErrors2" , "Error 2: Equation line is empty!"));
            m_tAEQ.SetError(3,  m_tLanguage.EntryGetString("FrmChild.m_saErrors3" , "Error 3: Equation line contains more than 255 characters!"));
            m_tAEQ.SetError(4,  m_tLanguage.EntryGetString("FrmChild.m_saErrors4" , "Error 4: First character '{0}' is wrong!"));
            m_tAEQ.SetError(5,  m_tLanguage.EntryGetString("FrmChild.m_saErrors5" , "Error 5: Character {0}: Missing characters after '('!"));
            m_tAEQ.SetError(6,  m_tLanguage.EntryGetString("FrmChild.m_saErrors6" , "Error 6: Character {0}: Illegal character '{1}' after '('!"));
            m_tAEQ.SetError(7,  m_tLanguage.EntryGetString("FrmChild.m_saErrors7" , "Error 7: Character {0}: More ')' than '('!"));
            m_tAEQ.SetError(8,  m_tLanguage.EntryGetString("FrmChild.m_saErrors8" , "Error 8: Character {0}: Illegal character '{1}' after ')'!"));
            m_tAEQ.SetError(9,  m_tLanguage.EntryGetString("FrmChild.m_saErrors9" , "Error 9: Character {0}: Missing characters after operator '{1}'!"));
            m_tAEQ.SetError(10, m_tLanguage.EntryGetString("FrmChild.m_saErrors10", "Error 10: Character {0}: The operator '{1}' follows an illegal chracter '{2}'!"));
            m_tAEQ.SetError(11, m_tLanguage.EntryGetString("FrmChild.m_saErrors11", "Error 11: Character {0}: Wrong numerical constant!"));
            m_tAEQ.SetError(12, m_tLanguage.EntryGetString("FrmChild.m_saErrors12", "Error 12: Character {0}: Number follows illegal character '{1}'!"));
            m_tAEQ.SetError(13, m_tLanguage.EntryGetString("FrmChild.m_saErrors13", "Error 13: Character {0}: More '(' than ')' before '='!"));
            m_tAEQ.SetError(14, m_tLanguage.EntryGetString("FrmChild.m_saErrors14", "Error 14: Character {0}: Missing third character for function-name!"));
            m_tAEQ.SetError(15, m_tLanguage.EntryGetString("FrmChild.m_saErrors15", "Error 15: Character {0}: Character '{1}', no third for function-name!"));
            m_tAEQ.SetError(16, m_tLanguage.EntryGetString("FrmChild.m_saErrors16", "Error 16: Character {0}: Unknown function '{1}'!"));
            m_tAEQ.SetError(17, m_tLanguage.EntryGetString("FrmChild.m_saErrors17", "Error 17: Character {0}: Missing '(' after functionnname!"));
            m_tAEQ.SetError(18, m_tLanguage.EntryGetString("FrmChild.m_saErrors18", "Error 18: Character {0}: '(' is required after functionname - not allowed: '{1}'!"));
            m_tAEQ.SetError(19, m_tLanguage.EntryGetString("FrmChild.m_saErrors19", "Error 19: Character {0}: Illegal character '{1}' after variablename!"));
            m_tAEQ.SetError(20, m_tLanguage.EntryGetString("FrmChild.m_saErrors20", "Error 20: More '(' than ')' after '='!"));
            m_tAEQ.SetError(21, m_tLanguage.EntryGetString("FrmChild.m_saErrors21", "Error 21: Equation contains no 'x'!"));
            // Also kept unmodified here, so PerformSolve can put the chosen variable into this
            // message on every solve.
            m_sMError21NoX        = m_tLanguage.EntryGetString("FrmChild.m_saErrors21", "Error 21: Equation contains no 'x'!");
            m_tAEQ.SetError(22, m_tLanguage.EntryGetString("FrmChild.m_saErrors22", "Error 22: Equation contains no '='!"));
            m_tAEQ.SetError(23, m_tLanguage.EntryGetString("FrmChild.m_saErrors23", "Error 23: Multiple '=' in equation found!"));
            // Error 24: No more solution lines needed
            m_tAEQ.SetError(25, m_tLanguage.EntryGetString("FrmChild.m_saErrors25", "Error 25: Equation is too long (more than 255 pieces)!"));
            m_tAEQ.SetError(26, m_tLanguage.EntryGetString("FrmChild.m_saErrors26", "Error 26: Too much brace levels (more than 30)!"));
            m_tAEQ.SetError(27, m_tLanguage.EntryGetString("FrmChild.m_saErrors27", "Error 27: Numerical overflow (greater 10^18)!"));
            m_tAEQ.SetError(28, m_tLanguage.EntryGetString("FrmChild.m_saErrors28", "Error 28: Division by '0' is not possible!"));
            m_tAEQ.SetError(29, m_tLanguage.EntryGetString("FrmChild.m_saErrors29", "Error 29: Calculation of 'log(0)' is not possible!"));
            m_tAEQ.SetError(30, m_tLanguage.EntryGetString("FrmChild.m_saErrors30", "Error 30: Calculation of 'lgt(0)' is not possible!"));
            m_tAEQ.SetError(31, m_tLanguage.EntryGetString("FrmChild.m_saErrors31", "Error 31: Calculation of 'atn(sqr(-1))' is not possible!"));
            m_tAEQ.SetError(32, m_tLanguage.EntryGetString("FrmChild.m_saErrors32", "Error 32: Calculation of 'aht(-1)' is not possible!"));
            m_tAEQ.SetError(33, m_tLanguage.EntryGetString("FrmChild.m_saErrors33", "Error 33: Too much output lines (more than 255)!"));

            // Init find/replace dialog
            this.EdtResultAdvanced.InitFindDialog(this.Font, m_tLanguage, m_tOptions.m_tFormColors);
            this.EdtResultAdvanced.InitReplaceDialog(this.Font, m_tLanguage, m_tOptions.m_tFormColors);
        }

        // Clean up any resources being used
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only for explicit disposal, then lets the base form
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Designer generated layout of this form
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmChild));
            this.PnlEquation = new Panel();
            this.LblEquation = new Label();
            this.CbbSolveBy = new ComboBox();
            this.LblSolveBy = new Label();
            this.BtnSolve = new Button();
            this.EdtEquation = new TextBox();
            this.EdtResultSimple = new TextBox();
            this.PnlButtons = new Panel();
            this.BtnHtn = new Button();
            this.BtnHcs = new Button();
            this.BtnHsn = new Button();
            this.BtnAtn = new Button();
            this.BtnAcs = new Button();
            this.BtnAsn = new Button();
            this.BtnLog = new Button();
            this.BtnExp = new Button();
            this.BtnSqr = new Button();
            this.BtnTan = new Button();
            this.BtnCos = new Button();
            this.BtnSin = new Button();
            this.BtnBracketClose = new Button();
            this.BtnPower = new Button();
            this.BtnDivide = new Button();
            this.BtnMultiply = new Button();
            this.BtnBracketOpen = new Button();
            this.BtnEquals = new Button();
            this.BtnMinus = new Button();
            this.BtnPlus = new Button();
            this.BtnX = new Button();
            this.BtnZero = new Button();
            this.BtnNine = new Button();
            this.BtnEight = new Button();
            this.BtnSeven = new Button();
            this.BtnSix = new Button();
            this.BtnComma = new Button();
            this.BtnFive = new Button();
            this.BtnFour = new Button();
            this.BtnThree = new Button();
            this.BtnTwo = new Button();
            this.BtnOne = new Button();
            this.EdtResultAdvanced = new FastColoredTextBox();
            this.PnlEquation.SuspendLayout();
            this.PnlButtons.SuspendLayout();
            ((ISupportInitialize)(this.EdtResultAdvanced)).BeginInit();
            this.SuspendLayout();
            //
            // PnlEquation
            //
            this.PnlEquation.BackColor = Color.White;
            this.PnlEquation.Controls.Add(this.LblEquation);
            this.PnlEquation.Controls.Add(this.CbbSolveBy);
            this.PnlEquation.Controls.Add(this.LblSolveBy);
            this.PnlEquation.Controls.Add(this.BtnSolve);
            this.PnlEquation.Controls.Add(this.EdtEquation);
            this.PnlEquation.Dock = DockStyle.Top;
            this.PnlEquation.Location = new Point(0, 69);
            this.PnlEquation.Name = "PnlEquation";
            this.PnlEquation.Size = new Size(727, 41);
            this.PnlEquation.TabIndex = 1;
            //
            // LblEquation
            //
            this.LblEquation.AutoSize = true;
            this.LblEquation.BackColor = Color.Transparent;
            this.LblEquation.Location = new Point(6, 9);
            this.LblEquation.Name = "LblEquation";
            this.LblEquation.Size = new Size(56, 15);
            this.LblEquation.TabIndex = 0;
            this.LblEquation.Text = "Equation";
            //
            // CbbSolveBy
            //
            this.CbbSolveBy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CbbSolveBy.AutoCompleteCustomSource.AddRange(new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" });
            this.CbbSolveBy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CbbSolveBy.FormattingEnabled = true;
            this.CbbSolveBy.Items.AddRange(new object[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" });
            this.CbbSolveBy.Location = new Point(559, 6);
            this.CbbSolveBy.Name = "CbbSolveBy";
            this.CbbSolveBy.Size = new Size(42, 23);
            this.CbbSolveBy.TabIndex = 3;
            //
            // LblSolveBy
            //
            this.LblSolveBy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.LblSolveBy.AutoSize = true;
            this.LblSolveBy.BackColor = Color.Transparent;
            this.LblSolveBy.Location = new Point(406, 9);
            this.LblSolveBy.Name = "LblSolveBy";
            this.LblSolveBy.Size = new Size(52, 15);
            this.LblSolveBy.TabIndex = 2;
            this.LblSolveBy.Text = "Solve by";
            //
            // BtnSolve
            //
            this.BtnSolve.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnSolve.Location = new Point(609, 5);
            this.BtnSolve.Name = "BtnSolve";
            this.BtnSolve.Size = new Size(115, 27);
            this.BtnSolve.TabIndex = 4;
            this.BtnSolve.Text = "Solve";
            this.BtnSolve.UseVisualStyleBackColor = true;
            this.BtnSolve.Click += new EventHandler(this.BtnSolve_Click);
            //
            // EdtEquation
            //
            this.EdtEquation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.EdtEquation.HideSelection = false;
            this.EdtEquation.Location = new Point(137, 6);
            this.EdtEquation.Name = "EdtEquation";
            this.EdtEquation.Size = new Size(263, 21);
            this.EdtEquation.TabIndex = 1;
            //
            // EdtResultSimple
            //
            this.EdtResultSimple.Dock = DockStyle.Fill;
            this.EdtResultSimple.HideSelection = false;
            this.EdtResultSimple.Location = new Point(0, 110);
            this.EdtResultSimple.MaxLength = 128767;
            this.EdtResultSimple.Multiline = true;
            this.EdtResultSimple.Name = "EdtResultSimple";
            this.EdtResultSimple.ScrollBars = ScrollBars.Both;
            this.EdtResultSimple.Size = new Size(727, 246);
            this.EdtResultSimple.TabIndex = 4;
            //
            // PnlButtons
            //
            this.PnlButtons.BackColor = Color.White;
            this.PnlButtons.Controls.Add(this.BtnHtn);
            this.PnlButtons.Controls.Add(this.BtnHcs);
            this.PnlButtons.Controls.Add(this.BtnHsn);
            this.PnlButtons.Controls.Add(this.BtnAtn);
            this.PnlButtons.Controls.Add(this.BtnAcs);
            this.PnlButtons.Controls.Add(this.BtnAsn);
            this.PnlButtons.Controls.Add(this.BtnLog);
            this.PnlButtons.Controls.Add(this.BtnExp);
            this.PnlButtons.Controls.Add(this.BtnSqr);
            this.PnlButtons.Controls.Add(this.BtnTan);
            this.PnlButtons.Controls.Add(this.BtnCos);
            this.PnlButtons.Controls.Add(this.BtnSin);
            this.PnlButtons.Controls.Add(this.BtnBracketClose);
            this.PnlButtons.Controls.Add(this.BtnPower);
            this.PnlButtons.Controls.Add(this.BtnDivide);
            this.PnlButtons.Controls.Add(this.BtnMultiply);
            this.PnlButtons.Controls.Add(this.BtnBracketOpen);
            this.PnlButtons.Controls.Add(this.BtnEquals);
            this.PnlButtons.Controls.Add(this.BtnMinus);
            this.PnlButtons.Controls.Add(this.BtnPlus);
            this.PnlButtons.Controls.Add(this.BtnX);
            this.PnlButtons.Controls.Add(this.BtnZero);
            this.PnlButtons.Controls.Add(this.BtnNine);
            this.PnlButtons.Controls.Add(this.BtnEight);
            this.PnlButtons.Controls.Add(this.BtnSeven);
            this.PnlButtons.Controls.Add(this.BtnSix);
            this.PnlButtons.Controls.Add(this.BtnComma);
            this.PnlButtons.Controls.Add(this.BtnFive);
            this.PnlButtons.Controls.Add(this.BtnFour);
            this.PnlButtons.Controls.Add(this.BtnThree);
            this.PnlButtons.Controls.Add(this.BtnTwo);
            this.PnlButtons.Controls.Add(this.BtnOne);
            this.PnlButtons.Dock = DockStyle.Top;
            this.PnlButtons.Location = new Point(0, 0);
            this.PnlButtons.Name = "PnlButtons";
            this.PnlButtons.Size = new Size(727, 69);
            this.PnlButtons.TabIndex = 0;
            //
            // BtnHtn
            //
            this.BtnHtn.Location = new Point(653, 37);
            this.BtnHtn.Name = "BtnHtn";
            this.BtnHtn.Size = new Size(40, 25);
            this.BtnHtn.TabIndex = 31;
            this.BtnHtn.Text = "htn";
            this.BtnHtn.UseVisualStyleBackColor = true;
            this.BtnHtn.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnHcs
            //
            this.BtnHcs.Location = new Point(607, 37);
            this.BtnHcs.Name = "BtnHcs";
            this.BtnHcs.Size = new Size(40, 25);
            this.BtnHcs.TabIndex = 30;
            this.BtnHcs.Text = "hcs";
            this.BtnHcs.UseVisualStyleBackColor = true;
            this.BtnHcs.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnHsn
            //
            this.BtnHsn.Location = new Point(561, 37);
            this.BtnHsn.Name = "BtnHsn";
            this.BtnHsn.Size = new Size(40, 25);
            this.BtnHsn.TabIndex = 29;
            this.BtnHsn.Text = "hsn";
            this.BtnHsn.UseVisualStyleBackColor = true;
            this.BtnHsn.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnAtn
            //
            this.BtnAtn.Location = new Point(515, 37);
            this.BtnAtn.Name = "BtnAtn";
            this.BtnAtn.Size = new Size(40, 25);
            this.BtnAtn.TabIndex = 28;
            this.BtnAtn.Text = "atn";
            this.BtnAtn.UseVisualStyleBackColor = true;
            this.BtnAtn.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnAcs
            //
            this.BtnAcs.Location = new Point(469, 37);
            this.BtnAcs.Name = "BtnAcs";
            this.BtnAcs.Size = new Size(40, 25);
            this.BtnAcs.TabIndex = 27;
            this.BtnAcs.Text = "acs";
            this.BtnAcs.UseVisualStyleBackColor = true;
            this.BtnAcs.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnAsn
            //
            this.BtnAsn.Location = new Point(423, 37);
            this.BtnAsn.Name = "BtnAsn";
            this.BtnAsn.Size = new Size(40, 25);
            this.BtnAsn.TabIndex = 26;
            this.BtnAsn.Text = "asn";
            this.BtnAsn.UseVisualStyleBackColor = true;
            this.BtnAsn.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnLog
            //
            this.BtnLog.Location = new Point(653, 6);
            this.BtnLog.Name = "BtnLog";
            this.BtnLog.Size = new Size(40, 25);
            this.BtnLog.TabIndex = 25;
            this.BtnLog.Text = "log";
            this.BtnLog.UseVisualStyleBackColor = true;
            this.BtnLog.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnExp
            //
            this.BtnExp.Location = new Point(607, 6);
            this.BtnExp.Name = "BtnExp";
            this.BtnExp.Size = new Size(40, 25);
            this.BtnExp.TabIndex = 24;
            this.BtnExp.Text = "exp";
            this.BtnExp.UseVisualStyleBackColor = true;
            this.BtnExp.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnSqr
            //
            this.BtnSqr.Location = new Point(561, 6);
            this.BtnSqr.Name = "BtnSqr";
            this.BtnSqr.Size = new Size(40, 25);
            this.BtnSqr.TabIndex = 23;
            this.BtnSqr.Text = "sqr";
            this.BtnSqr.UseVisualStyleBackColor = true;
            this.BtnSqr.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnTan
            //
            this.BtnTan.Location = new Point(515, 6);
            this.BtnTan.Name = "BtnTan";
            this.BtnTan.Size = new Size(40, 25);
            this.BtnTan.TabIndex = 22;
            this.BtnTan.Text = "tan";
            this.BtnTan.UseVisualStyleBackColor = true;
            this.BtnTan.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnCos
            //
            this.BtnCos.Location = new Point(469, 6);
            this.BtnCos.Name = "BtnCos";
            this.BtnCos.Size = new Size(40, 25);
            this.BtnCos.TabIndex = 21;
            this.BtnCos.Text = "cos";
            this.BtnCos.UseVisualStyleBackColor = true;
            this.BtnCos.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnSin
            //
            this.BtnSin.Location = new Point(423, 6);
            this.BtnSin.Name = "BtnSin";
            this.BtnSin.Size = new Size(40, 25);
            this.BtnSin.TabIndex = 20;
            this.BtnSin.Text = "sin";
            this.BtnSin.UseVisualStyleBackColor = true;
            this.BtnSin.Click += new EventHandler(this.BtnSin_Click);
            //
            // BtnBracketClose
            //
            this.BtnBracketClose.Location = new Point(372, 37);
            this.BtnBracketClose.Name = "BtnBracketClose";
            this.BtnBracketClose.Size = new Size(35, 25);
            this.BtnBracketClose.TabIndex = 19;
            this.BtnBracketClose.Text = ")";
            this.BtnBracketClose.UseVisualStyleBackColor = true;
            this.BtnBracketClose.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnPower
            //
            this.BtnPower.Location = new Point(331, 37);
            this.BtnPower.Name = "BtnPower";
            this.BtnPower.Size = new Size(35, 25);
            this.BtnPower.TabIndex = 18;
            this.BtnPower.Text = "^";
            this.BtnPower.UseVisualStyleBackColor = true;
            this.BtnPower.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnDivide
            //
            this.BtnDivide.Location = new Point(290, 37);
            this.BtnDivide.Name = "BtnDivide";
            this.BtnDivide.Size = new Size(35, 25);
            this.BtnDivide.TabIndex = 17;
            this.BtnDivide.Text = "/";
            this.BtnDivide.UseVisualStyleBackColor = true;
            this.BtnDivide.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnMultiply
            //
            this.BtnMultiply.Location = new Point(249, 37);
            this.BtnMultiply.Name = "BtnMultiply";
            this.BtnMultiply.Size = new Size(35, 25);
            this.BtnMultiply.TabIndex = 16;
            this.BtnMultiply.Text = "*";
            this.BtnMultiply.UseVisualStyleBackColor = true;
            this.BtnMultiply.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnBracketOpen
            //
            this.BtnBracketOpen.Location = new Point(372, 6);
            this.BtnBracketOpen.Name = "BtnBracketOpen";
            this.BtnBracketOpen.Size = new Size(35, 25);
            this.BtnBracketOpen.TabIndex = 14;
            this.BtnBracketOpen.Text = "(";
            this.BtnBracketOpen.UseVisualStyleBackColor = true;
            this.BtnBracketOpen.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnEquals
            //
            this.BtnEquals.Location = new Point(331, 6);
            this.BtnEquals.Name = "BtnEquals";
            this.BtnEquals.Size = new Size(35, 25);
            this.BtnEquals.TabIndex = 13;
            this.BtnEquals.Text = "=";
            this.BtnEquals.UseVisualStyleBackColor = true;
            this.BtnEquals.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnMinus
            //
            this.BtnMinus.Location = new Point(290, 6);
            this.BtnMinus.Name = "BtnMinus";
            this.BtnMinus.Size = new Size(35, 25);
            this.BtnMinus.TabIndex = 12;
            this.BtnMinus.Text = "-";
            this.BtnMinus.UseVisualStyleBackColor = true;
            this.BtnMinus.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnPlus
            //
            this.BtnPlus.Location = new Point(249, 6);
            this.BtnPlus.Name = "BtnPlus";
            this.BtnPlus.Size = new Size(35, 25);
            this.BtnPlus.TabIndex = 11;
            this.BtnPlus.Text = "+";
            this.BtnPlus.UseVisualStyleBackColor = true;
            this.BtnPlus.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnX
            //
            this.BtnX.Location = new Point(208, 37);
            this.BtnX.Name = "BtnX";
            this.BtnX.Size = new Size(35, 25);
            this.BtnX.TabIndex = 15;
            this.BtnX.Text = "x";
            this.BtnX.UseVisualStyleBackColor = true;
            this.BtnX.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnZero
            //
            this.BtnZero.Location = new Point(167, 37);
            this.BtnZero.Name = "BtnZero";
            this.BtnZero.Size = new Size(35, 25);
            this.BtnZero.TabIndex = 9;
            this.BtnZero.Text = "0";
            this.BtnZero.UseVisualStyleBackColor = true;
            this.BtnZero.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnNine
            //
            this.BtnNine.Location = new Point(126, 37);
            this.BtnNine.Name = "BtnNine";
            this.BtnNine.Size = new Size(35, 25);
            this.BtnNine.TabIndex = 8;
            this.BtnNine.Text = "9";
            this.BtnNine.UseVisualStyleBackColor = true;
            this.BtnNine.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnEight
            //
            this.BtnEight.Location = new Point(85, 37);
            this.BtnEight.Name = "BtnEight";
            this.BtnEight.Size = new Size(35, 25);
            this.BtnEight.TabIndex = 7;
            this.BtnEight.Text = "8";
            this.BtnEight.UseVisualStyleBackColor = true;
            this.BtnEight.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnSeven
            //
            this.BtnSeven.Location = new Point(44, 37);
            this.BtnSeven.Name = "BtnSeven";
            this.BtnSeven.Size = new Size(35, 25);
            this.BtnSeven.TabIndex = 6;
            this.BtnSeven.Text = "7";
            this.BtnSeven.UseVisualStyleBackColor = true;
            this.BtnSeven.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnSix
            //
            this.BtnSix.Location = new Point(3, 37);
            this.BtnSix.Name = "BtnSix";
            this.BtnSix.Size = new Size(35, 25);
            this.BtnSix.TabIndex = 5;
            this.BtnSix.Text = "6";
            this.BtnSix.UseVisualStyleBackColor = true;
            this.BtnSix.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnComma
            //
            this.BtnComma.Location = new Point(208, 6);
            this.BtnComma.Name = "BtnComma";
            this.BtnComma.Size = new Size(35, 25);
            this.BtnComma.TabIndex = 10;
            this.BtnComma.Text = ",";
            this.BtnComma.UseVisualStyleBackColor = true;
            this.BtnComma.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnFive
            //
            this.BtnFive.Location = new Point(167, 6);
            this.BtnFive.Name = "BtnFive";
            this.BtnFive.Size = new Size(35, 25);
            this.BtnFive.TabIndex = 4;
            this.BtnFive.Text = "5";
            this.BtnFive.UseVisualStyleBackColor = true;
            this.BtnFive.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnFour
            //
            this.BtnFour.Location = new Point(126, 6);
            this.BtnFour.Name = "BtnFour";
            this.BtnFour.Size = new Size(35, 25);
            this.BtnFour.TabIndex = 3;
            this.BtnFour.Text = "4";
            this.BtnFour.UseVisualStyleBackColor = true;
            this.BtnFour.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnThree
            //
            this.BtnThree.Location = new Point(85, 6);
            this.BtnThree.Name = "BtnThree";
            this.BtnThree.Size = new Size(35, 25);
            this.BtnThree.TabIndex = 2;
            this.BtnThree.Text = "3";
            this.BtnThree.UseVisualStyleBackColor = true;
            this.BtnThree.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnTwo
            //
            this.BtnTwo.Location = new Point(44, 6);
            this.BtnTwo.Name = "BtnTwo";
            this.BtnTwo.Size = new Size(35, 25);
            this.BtnTwo.TabIndex = 1;
            this.BtnTwo.Text = "2";
            this.BtnTwo.UseVisualStyleBackColor = true;
            this.BtnTwo.Click += new EventHandler(this.BtnOne_Click);
            //
            // BtnOne
            //
            this.BtnOne.Location = new Point(3, 6);
            this.BtnOne.Name = "BtnOne";
            this.BtnOne.Size = new Size(35, 25);
            this.BtnOne.TabIndex = 0;
            this.BtnOne.Text = "1";
            this.BtnOne.UseVisualStyleBackColor = true;
            this.BtnOne.Click += new EventHandler(this.BtnOne_Click);
            //
            // EdtResultAdvanced
            //
            this.EdtResultAdvanced.AllowMacroRecording = false;
            this.EdtResultAdvanced.AutoCompleteBracketsList = new char[] { '(', ')', '{', '}', '[', ']', '"', '"', '\'', '\'' };
            this.EdtResultAdvanced.AutoIndent = false;
            this.EdtResultAdvanced.AutoIndentChars = false;
            this.EdtResultAdvanced.AutoIndentCharsPatterns = "";
            this.EdtResultAdvanced.AutoIndentExistingLines = false;
            this.EdtResultAdvanced.AutoScrollMinSize = new Size(0, 16);
            this.EdtResultAdvanced.AutoValidate = AutoValidate.EnablePreventFocusChange;
            this.EdtResultAdvanced.BackBrush = null;
            this.EdtResultAdvanced.BorderStyle = BorderStyle.FixedSingle;
            this.EdtResultAdvanced.BracketsHighlightStrategy = BracketsHighlightStrategy.Strategy2;
            this.EdtResultAdvanced.CharHeight = 16;
            this.EdtResultAdvanced.CharWidth = 9;
            this.EdtResultAdvanced.CommentPrefix = null;
            this.EdtResultAdvanced.CurrentLineColor = Color.Gold;
            this.EdtResultAdvanced.Cursor = Cursors.IBeam;
            this.EdtResultAdvanced.DelayedEventsInterval = 400;
            this.EdtResultAdvanced.DelayedTextChangedInterval = 500;
            this.EdtResultAdvanced.DisabledColor = Color.FromArgb(100, 180, 180, 180);
            this.EdtResultAdvanced.Dock = DockStyle.Fill;
            this.EdtResultAdvanced.FindEndOfFoldingBlockStrategy = FindEndOfFoldingBlockStrategy.Strategy2;
            this.EdtResultAdvanced.Font = new Font("Courier New", 11.25F);
            this.EdtResultAdvanced.ImeMode = ImeMode.NoControl;
            this.EdtResultAdvanced.IsReplaceMode = false;
            this.EdtResultAdvanced.LeftBracket = '<';
            this.EdtResultAdvanced.LeftBracket2 = '(';
            this.EdtResultAdvanced.Location = new Point(0, 110);
            this.EdtResultAdvanced.Name = "EdtResultAdvanced";
            this.EdtResultAdvanced.Paddings = new Padding(0);
            this.EdtResultAdvanced.RightBracket = '>';
            this.EdtResultAdvanced.RightBracket2 = ')';
            this.EdtResultAdvanced.SelectionColor = Color.FromArgb(50, 0, 0, 255);
            this.EdtResultAdvanced.ServiceColors = null;
            this.EdtResultAdvanced.ShowSpecialCharacters = false;
            this.EdtResultAdvanced.Size = new Size(727, 246);
            this.EdtResultAdvanced.TabIndex = 2;
            this.EdtResultAdvanced.WordWrap = true;
            this.EdtResultAdvanced.Zoom = 100;
            this.EdtResultAdvanced.TextChangedDelayed += new EventHandler<TextChangedEventArgs>(this.EdtResultAdvanced_TextChangedDelayed);
            this.EdtResultAdvanced.DragEnter += new DragEventHandler(this.FrmChild_DragEnter);
            this.EdtResultAdvanced.DragDrop += new DragEventHandler(this.FrmChild_DragDrop);
            this.EdtResultAdvanced.MouseWheel += new MouseEventHandler(this.EdtResultAdvanced_Scroll);
            //
            // FrmChild
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(727, 356);
            this.Controls.Add(this.EdtResultAdvanced);
            this.Controls.Add(this.EdtResultSimple);
            this.Controls.Add(this.PnlEquation);
            this.Controls.Add(this.PnlButtons);
            this.DoubleBuffered = true;
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FrmChild";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Unnamed";
            this.FormClosing += new FormClosingEventHandler(this.FrmChild_FormClosing);
            this.DragDrop += new DragEventHandler(this.FrmChild_DragDrop);
            this.DragEnter += new DragEventHandler(this.FrmChild_DragEnter);
            this.PnlEquation.ResumeLayout(false);
            this.PnlEquation.PerformLayout();
            this.PnlButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.EdtResultAdvanced)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container created by the designer layout; it is disposed together with the form.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Public, unlike the other controls; it is the highlighting result editor, visible while
        /// m_bIsHighlightingEditor is true.
        /// </summary>
        public FastColoredTextBox EdtResultAdvanced;
        private Panel PnlButtons;
        private Panel PnlEquation;
        /// <summary>
        /// Drop-down list with the items "a" to "z" in order, so SelectedIndex is the letter's
        /// offset from 'a'.
        /// </summary>
        private ComboBox CbbSolveBy;
        private Label LblSolveBy;
        private Button BtnSolve;
        /// <summary>
        /// Equation input; its text is what gets solved, copied, graphed and saved.
        /// </summary>
        private TextBox EdtEquation;
        private Button BtnOne;
        /// <summary>
        /// Plain result editor docked under the highlighting one, visible only when that one is
        /// hidden.
        /// </summary>
        private TextBox EdtResultSimple;
        private Label LblEquation;
        private Button BtnFive;
        private Button BtnFour;
        private Button BtnThree;
        private Button BtnTwo;
        private Button BtnBracketClose;
        private Button BtnPower;
        private Button BtnDivide;
        private Button BtnMultiply;
        private Button BtnBracketOpen;
        private Button BtnEquals;
        private Button BtnMinus;
        private Button BtnPlus;
        private Button BtnX;
        private Button BtnZero;
        private Button BtnNine;
        private Button BtnEight;
        private Button BtnSeven;
        private Button BtnSix;
        /// <summary>
        /// Its caption is not inserted; BtnOne_Click inserts the configured decimal separator
        /// instead.
        /// </summary>
        private Button BtnComma;
        /// <summary>
        /// The twelve function buttons from here to BtnSin all use BtnSin_Click, which inserts the
        /// caption followed by brackets.
        /// </summary>
        private Button BtnHtn;
        private Button BtnHcs;
        private Button BtnHsn;
        private Button BtnAtn;
        private Button BtnAcs;
        private Button BtnAsn;
        private Button BtnLog;
        private Button BtnExp;
        private Button BtnSqr;
        private Button BtnTan;
        private Button BtnCos;
        private Button BtnSin;
    }
}
