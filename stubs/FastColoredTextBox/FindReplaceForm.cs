// Part of the FastColoredTextBox stand-in: the editor's find and replace dialog, with the texts
// of the given language (English defaults) and the given colours.
using System;
using System.Drawing;
using System.Windows.Forms;
using MathSolver;

namespace FastColoredTextBoxNS
{
    /// <summary>
    /// A find and replace dialog over a FastColoredTextBox, laid out in code, that searches the
    /// box's text for plain text, ignoring case, from the end of the selection, wrapping to the
    /// start, and replaces only a selection that equals the search text. The library's own find and
    /// replace forms also offer match case, whole word and regular expression options; this stub
    /// has none of them and always searches case-insensitively.
    /// </summary>
    public class FindReplaceForm : Form
    {
        private readonly FastColoredTextBox textBox;
        private readonly TextBox EdtFind = new TextBox();
        private readonly TextBox EdtReplace = new TextBox();
        private readonly Button BtnFindNext = new Button();
        private readonly Button BtnReplace = new Button();
        private readonly Button BtnClose = new Button();

        public FindReplaceForm(FastColoredTextBox textBox, bool replace, Font font, ClassInit language, ClassFormColors colors)
        {
            this.textBox = textBox;

            Label LblFind = new Label { Location = new Point(8, 11), Size = new Size(100, 20) };
            Label LblReplace = new Label { Location = new Point(8, 41), Size = new Size(100, 20), Visible = replace };
            EdtFind.SetBounds(110, 8, 200, 22);
            EdtReplace.SetBounds(110, 38, 200, 22);
            EdtReplace.Visible = replace;
            BtnFindNext.SetBounds(320, 7, 100, 25);
            BtnReplace.SetBounds(320, 37, 100, 25);
            BtnReplace.Visible = replace;
            BtnClose.SetBounds(320, 67, 100, 25);
            BtnFindNext.Click += (sender, e) => FindNext();
            BtnReplace.Click += (sender, e) => Replace();
            BtnClose.Click += (sender, e) => Close();
            Controls.AddRange(new Control[] { LblFind, EdtFind, LblReplace, EdtReplace, BtnFindNext, BtnReplace, BtnClose });

            AcceptButton = BtnFindNext;
            CancelButton = BtnClose;
            ClientSize = new Size(430, 100);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            if (font != null)
            {
                Font = font;
            }
            if (colors != null)
            {
                colors.AssignColorsToForm(this);
            }

            Text = GetText(language, replace ? "FrmReplace.Caption" : "FrmFind.Caption", replace ? "Replace" : "Find");
            LblFind.Text = GetText(language, "FrmFind.LblFind", "Find what:");
            LblReplace.Text = GetText(language, "FrmReplace.LblReplace", "Replace with:");
            BtnFindNext.Text = GetText(language, "FrmFind.BtnFindNext", "Find next");
            BtnReplace.Text = GetText(language, "FrmReplace.BtnReplace", "Replace");
            BtnClose.Text = GetText(language, "FrmFind.BtnClose", "Close");
        }

        public string FindText
        {
            get { return EdtFind.Text; }
            set { EdtFind.Text = value; }
        }

        public string ReplaceText
        {
            get { return EdtReplace.Text; }
            set { EdtReplace.Text = value; }
        }

        private static string GetText(ClassInit language, string key, string defaultText)
        {
            return language != null ? language.EntryGetString(key, defaultText) : defaultText;
        }

        /// <summary>
        /// Selects the next match after the selection, wrapping around to the start; false when
        /// the text holds none.
        /// </summary>
        public bool FindNext()
        {
            if (FindText == "")
            {
                return false;
            }
            int index = textBox.Text.IndexOf(FindText, textBox.SelectionStart + textBox.SelectionLength, StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
            {
                index = textBox.Text.IndexOf(FindText, StringComparison.CurrentCultureIgnoreCase);
            }
            if (index < 0)
            {
                return false;
            }
            textBox.Select(index, FindText.Length);
            textBox.ScrollToCaret();
            return true;
        }

        /// <summary>
        /// Replaces the selected match, then selects the next one.
        /// </summary>
        public void Replace()
        {
            if (FindText != "" && string.Equals(textBox.SelectedText, FindText, StringComparison.CurrentCultureIgnoreCase))
            {
                textBox.SelectedText = ReplaceText;
            }
            FindNext();
        }
    }
}
