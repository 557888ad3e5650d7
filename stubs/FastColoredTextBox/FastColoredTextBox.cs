// Stand-in for the FastColoredTextBox editor control (namespace FastColoredTextBoxNS), which no
// package registry serves: only the members MathSolver's FrmChild uses, written from those calls,
// with a RichTextBox underneath doing the work.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MathSolver;

namespace FastColoredTextBoxNS
{
    public enum BracketsHighlightStrategy { Strategy2 }

    public enum FindEndOfFoldingBlockStrategy { Strategy2 }

    public class ServiceColors
    {
    }

    /// <summary>
    /// Colour and font style given to the text a Range's SetStyle matches.
    /// </summary>
    public class TextStyle
    {
        public Brush ForeBrush { get; set; }
        public Brush BackgroundBrush { get; set; }
        public FontStyle FontStyle { get; set; }

        public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
        {
            ForeBrush = foreBrush;
            BackgroundBrush = backgroundBrush;
            FontStyle = fontStyle;
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public Range ChangedRange { get; private set; }

        public TextChangedEventArgs(Range changedRange)
        {
            ChangedRange = changedRange;
        }
    }

    /// <summary>
    /// A stretch of the editor's text, from Start for Length characters.
    /// </summary>
    public class Range
    {
        private readonly FastColoredTextBox textBox;

        public int Start { get; private set; }
        public int Length { get; private set; }

        public Range(FastColoredTextBox textBox, int start, int length)
        {
            this.textBox = textBox;
            Start = start;
            Length = length;
        }

        /// <summary>
        /// Gives every match of the regex inside the range the style.
        /// </summary>
        public void SetStyle(TextStyle style, Regex regex)
        {
            string text = textBox.Text;
            int end = Math.Min(Start + Length, text.Length);
            if (Start >= end)
            {
                return;
            }
            foreach (Match match in regex.Matches(text.Substring(Start, end - Start)))
            {
                textBox.SetCharStyle(Start + match.Index, match.Length, style, null);
            }
        }

        /// <summary>
        /// Takes this style, and only this one, away from the range.
        /// </summary>
        public void ClearStyle(TextStyle style)
        {
            textBox.SetCharStyle(Start, Length, null, style);
        }
    }

    /// <summary>
    /// Editor control: a RichTextBox whose text styles are kept per character, so that clearing
    /// one style leaves the others, and painted again once the handle exists.
    /// </summary>
    public class FastColoredTextBox : RichTextBox, ISupportInitialize
    {
        private TextStyle[] charStyles = new TextStyle[0];
        private bool painting;
        private readonly Timer delayedTextChangedTimer = new Timer();
        private FindReplaceForm findForm;
        private Font findFont, replaceFont;
        private ClassInit findLanguage, replaceLanguage;
        private ClassFormColors findColors, replaceColors;

        public FastColoredTextBox()
        {
            delayedTextChangedTimer.Tick += DelayedTextChangedTimer_Tick;
            // Takes drops by default: FrmChild hands files dropped on the editor to the main window.
            AllowDrop = true;
        }

        public event EventHandler<TextChangedEventArgs> TextChangedDelayed;

        // Designer properties, kept as set
        public bool AllowMacroRecording { get; set; }
        public char[] AutoCompleteBracketsList { get; set; }
        public bool AutoIndent { get; set; }
        public bool AutoIndentChars { get; set; }
        public string AutoIndentCharsPatterns { get; set; }
        public bool AutoIndentExistingLines { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public AutoValidate AutoValidate { get; set; }
        public Brush BackBrush { get; set; }
        public BracketsHighlightStrategy BracketsHighlightStrategy { get; set; }
        public int CharHeight { get; set; }
        public int CharWidth { get; set; }
        public string CommentPrefix { get; set; }
        public Color CurrentLineColor { get; set; }
        public int DelayedEventsInterval { get; set; }
        public Color DisabledColor { get; set; }
        public FindEndOfFoldingBlockStrategy FindEndOfFoldingBlockStrategy { get; set; }
        public bool IsReplaceMode { get; set; }
        public char LeftBracket { get; set; }
        public char LeftBracket2 { get; set; }
        public Padding Paddings { get; set; }
        public char RightBracket { get; set; }
        public char RightBracket2 { get; set; }
        public new Color SelectionColor { get; set; }
        public ServiceColors ServiceColors { get; set; }
        public bool ShowSpecialCharacters { get; set; }
        public int Zoom { get; set; }

        public int DelayedTextChangedInterval
        {
            get { return delayedTextChangedTimer.Interval; }
            set { delayedTextChangedTimer.Interval = value; }
        }

        /// <summary>
        /// The whole text.
        /// </summary>
        public Range Range
        {
            get { return new Range(this, 0, TextLength); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void GoEnd()
        {
            Select(TextLength, 0);
        }

        public void DoCaretVisible()
        {
            ScrollToCaret();
        }

        public void InitFindDialog(Font font, ClassInit language, ClassFormColors colors)
        {
            findFont = font;
            findLanguage = language;
            findColors = colors;
        }

        public void InitReplaceDialog(Font font, ClassInit language, ClassFormColors colors)
        {
            replaceFont = font;
            replaceLanguage = language;
            replaceColors = colors;
        }

        /// <summary>
        /// Opens the find (Ctrl+F) or replace (Ctrl+H) dialog set up by InitFindDialog or
        /// InitReplaceDialog.
        /// </summary>
        public void ShowFindDialog(bool replace)
        {
            if (findForm != null)
            {
                findForm.Close();
            }
            findForm = replace ? new FindReplaceForm(this, true, replaceFont, replaceLanguage, replaceColors)
                               : new FindReplaceForm(this, false, findFont, findLanguage, findColors);
            findForm.Show(FindForm());
        }

        /// <summary>
        /// Under Mono a RichTextBox that is still its form's active control once a dialog it
        /// opened has closed does not take the focus back on a click, as a TextBox does, so keys
        /// and the menu's shortcuts would reach no control.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused)
            {
                Focus();
            }
            base.OnMouseDown(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.F) || keyData == (Keys.Control | Keys.H))
            {
                ShowFindDialog(keyData == (Keys.Control | Keys.H));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Sets the style of length characters from start (style null removes styles), or, with
        /// onlyStyle given, only of those that carry onlyStyle, and paints what changed.
        /// </summary>
        internal void SetCharStyle(int start, int length, TextStyle style, TextStyle onlyStyle)
        {
            int end = Math.Min(start + length, charStyles.Length);
            int first = end, last = start;
            for (int i = start; i < end; i++)
            {
                if ((onlyStyle == null || charStyles[i] == onlyStyle) && charStyles[i] != style)
                {
                    charStyles[i] = style;
                    first = Math.Min(first, i);
                    last = i + 1;
                }
            }
            PaintChars(first, last - first);
        }

        /// <summary>
        /// Paints characters with their styles, each run of one style at once. Under Mono a
        /// RichTextBox keeps colours only once its handle exists, so nothing is painted before
        /// and OnHandleCreated paints everything.
        /// </summary>
        private void PaintChars(int start, int length)
        {
            if (!IsHandleCreated || length <= 0)
            {
                return;
            }
            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;
            painting = true;
            int run = start;
            for (int i = start + 1; i <= start + length; i++)
            {
                if (i == start + length || charStyles[i] != charStyles[run])
                {
                    TextStyle style = charStyles[run];
                    Select(run, i - run);
                    base.SelectionColor = style != null && style.ForeBrush is SolidBrush ? ((SolidBrush)style.ForeBrush).Color : ForeColor;
                    SelectionBackColor = style != null && style.BackgroundBrush is SolidBrush ? ((SolidBrush)style.BackgroundBrush).Color : BackColor;
                    SelectionFont = new Font(Font, style != null ? style.FontStyle : FontStyle.Regular);
                    run = i;
                }
            }
            Select(selectionStart, selectionLength);
            painting = false;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PaintChars(0, charStyles.Length);
        }

        /// <summary>
        /// A changed text carries no styles; TextChangedDelayed follows once the text has rested
        /// DelayedTextChangedInterval ms.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (!painting)
            {
                bool styled = Array.Exists(charStyles, style => style != null);
                charStyles = new TextStyle[TextLength];
                if (styled)
                {
                    PaintChars(0, TextLength);
                }
                delayedTextChangedTimer.Stop();
                delayedTextChangedTimer.Start();
            }
            base.OnTextChanged(e);
        }

        private void DelayedTextChangedTimer_Tick(object sender, EventArgs e)
        {
            delayedTextChangedTimer.Stop();
            if (TextChangedDelayed != null)
            {
                TextChangedDelayed(this, new TextChangedEventArgs(Range));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                delayedTextChangedTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
