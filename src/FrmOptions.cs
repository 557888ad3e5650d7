/*
 * Shows and edits the program options in a dialog. The constructor fills both font-name lists with
 * the installed families and sets the captions. InitOptions copies the values from the shared
 * options object into the controls. StoreOptions writes the controls back into that same object
 * and then sets the form's Font to the program font it describes. InitOptions must run before the
 * dialog is shown, because the constructor leaves the edit controls empty.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MathSolver
{
    public partial class FrmOptions : Form
    {
        ClassInit    m_tLanguage  = null;
        /// <summary>
        /// Holds the caller's options object itself, so StoreOptions changes it in place and the
        /// caller sees the new values without any return value.
        /// </summary>
        ClassOptions m_tOptions   = null;

        // Creates the options form
        public FrmOptions(Font tFont, ClassInit tLanguage, ref ClassOptions tOptions)
        {
            // This must come first: every later line uses designer controls, and SetLanguage
            // writes CbbFont.Items[0] to [2], which throws if those items do not exist yet.
            InitializeComponent();

            m_tLanguage     = tLanguage;
            m_tOptions      = tOptions;

            // Assign colors used in whole project
            m_tOptions.m_tFormColors.AssignColorsToForm(this);

            // Set correct font and font size for all controls
            Font = tFont;

            // The button strip keeps room for its buttons at any DPI
            PnlButtons.Height = m_tOptions.CalcDPIValue(42);

            // Every installed family name goes into both lists, but InitOptions sets Text
            // directly, so a stored name missing from the list still shows.
            foreach (FontFamily tFamily in FontFamily.Families)
            {
                CbbFontName.Items.Add(tFamily.Name);
                CbbEditorFontName.Items.Add(tFamily.Name);
            }

            SetLanguage();
        }

        // Fill the controls from the options
        public void InitOptions()
        {
            // 0: built-in font, 1: system font, 2: font and size below
            CbbFont.SelectedIndex           = m_tOptions.m_bUseBuildInFont ? 0 : (m_tOptions.m_bUseFontSettings ? 2 : 1);
            // Sizes are shown with the current culture and read back with float.TryParse in that
            // same culture, so the values survive the round trip; in a German culture, 9.5 shows
            // as "9,5" and parses back to 9.5.
            CbbFontName.Text                = m_tOptions.m_sFontName;
            EdtFontSize.Text                = m_tOptions.m_fFontSize.ToString();
            CbbEditorFontName.Text          = m_tOptions.m_sEditorFontName;
            EdtEditorFontSize.Text          = m_tOptions.m_fEditorFontSize.ToString();

            EdtDecimalSeparator.Text        = m_tOptions.m_sDecimalSeparator;
            EdtEquivalentText.Text          = m_tOptions.m_sEquivalentText;
            ChkAddNumbers.Checked           = m_tOptions.m_bAddNumbers;
            ChkAddSpaces.Checked            = m_tOptions.m_bAddSpaces;
            CbbSolveByVariable.Text         = m_tOptions.m_sSolveByVariable;

            ChkShowButtons.Checked          = m_tOptions.m_bShowButtons;
            ChkEnableHighlighting.Checked   = m_tOptions.m_bEnableHighlighting;
            ChkScrollToLast.Checked         = m_tOptions.m_bScrollToLast;

            CbbCharset.Text                 = m_tOptions.m_sCharset;
            EdtCSVSeparator.Text            = m_tOptions.m_sCSVSeparator;
        }

        // Write the controls back to the options; the form's font becomes the program's font
        public void StoreOptions()
        {
            // The two size parses share this one out variable; each result is assigned only inside
            // its own success branch.
            float fSize;

            // This is the reverse of the index mapping in InitOptions. Index 1 clears both flags,
            // and so does -1 (nothing selected), so either case falls back to the system font.
            m_tOptions.m_bUseBuildInFont        = CbbFont.SelectedIndex == 0;
            m_tOptions.m_bUseFontSettings       = CbbFont.SelectedIndex == 2;
            m_tOptions.m_sFontName              = CbbFontName.Text;
            // Text that does not parse, such as "abc", leaves the earlier size in place instead of
            // writing zero.
            if (float.TryParse(EdtFontSize.Text, out fSize))
            {
                m_tOptions.m_fFontSize          = fSize;
            }
            m_tOptions.m_sEditorFontName        = CbbEditorFontName.Text;
            if (float.TryParse(EdtEditorFontSize.Text, out fSize))
            {
                m_tOptions.m_fEditorFontSize    = fSize;
            }

            // An empty separator keeps the one in force, as a size that does not parse does
            if (EdtDecimalSeparator.Text != "")
            {
                m_tOptions.m_sDecimalSeparator  = EdtDecimalSeparator.Text;
            }
            // Unlike the two separators, the equivalent text may be saved as an empty string.
            m_tOptions.m_sEquivalentText        = EdtEquivalentText.Text;
            m_tOptions.m_bAddNumbers            = ChkAddNumbers.Checked;
            m_tOptions.m_bAddSpaces             = ChkAddSpaces.Checked;
            m_tOptions.m_sSolveByVariable       = CbbSolveByVariable.Text;

            m_tOptions.m_bShowButtons           = ChkShowButtons.Checked;
            m_tOptions.m_bEnableHighlighting    = ChkEnableHighlighting.Checked;
            m_tOptions.m_bScrollToLast          = ChkScrollToLast.Checked;

            m_tOptions.m_sCharset               = CbbCharset.Text;
            if (EdtCSVSeparator.Text != "")
            {
                m_tOptions.m_sCSVSeparator      = EdtCSVSeparator.Text;
            }

            // The program's font as FrmMathSolver.DialogInit applies it: the designer's font, the
            // system font or the named font and size
            if (m_tOptions.m_bUseBuildInFont)
            {
                // This is the same font the designer gives this program's dialogs, such as
                // FrmProperties.
                Font = new Font("Microsoft Sans Serif", 9F);
            }
            else if (!m_tOptions.m_bUseFontSettings)
            {
                Font = SystemFonts.IconTitleFont;
            }
            else
            {
                Font = m_tOptions.CreateFont(m_tOptions.m_sFontName, m_tOptions.m_fFontSize, SystemFonts.IconTitleFont);
            }
        }

        // Set the Form captions according to the language set
        private void SetLanguage()
        {
            Text                        = m_tLanguage.EntryGetString("FrmOptions.Caption", "Options");
            LblFont.Text                = m_tLanguage.EntryGetString("FrmOptions.LblFont", "Program font");
            // The three entries are set by position, so their order must match the 0, 1 and 2 used
            // by InitOptions and StoreOptions.
            CbbFont.Items[0]            = m_tLanguage.EntryGetString("FrmOptions.CbbFont0", "Built-in font");
            CbbFont.Items[1]            = m_tLanguage.EntryGetString("FrmOptions.CbbFont1", "System font");
            CbbFont.Items[2]            = m_tLanguage.EntryGetString("FrmOptions.CbbFont2", "Font and size below");
            LblFontName.Text            = m_tLanguage.EntryGetString("FrmOptions.LblFontName", "Font and size");
            LblEditorFont.Text          = m_tLanguage.EntryGetString("FrmOptions.LblEditorFont", "Editor font and size");
            LblDecimalSeparator.Text    = m_tLanguage.EntryGetString("FrmOptions.LblDecimalSeparator", "Decimal separator");
            LblEquivalentText.Text      = m_tLanguage.EntryGetString("FrmOptions.LblEquivalentText", "Equivalent text");
            ChkAddNumbers.Text          = m_tLanguage.EntryGetString("FrmOptions.ChkAddNumbers", "Number the steps");
            ChkAddSpaces.Text           = m_tLanguage.EntryGetString("FrmOptions.ChkAddSpaces", "Spaces around operators");
            LblSolveByVariable.Text     = m_tLanguage.EntryGetString("FrmOptions.LblSolveByVariable", "Solve by (new windows)");
            ChkShowButtons.Text         = m_tLanguage.EntryGetString("FrmOptions.ChkShowButtons", "Show equation buttons");
            ChkEnableHighlighting.Text  = m_tLanguage.EntryGetString("FrmOptions.ChkEnableHighlighting", "Highlighting editor");
            ChkScrollToLast.Text        = m_tLanguage.EntryGetString("FrmOptions.ChkScrollToLast", "Scroll to the last line");
            LblCharset.Text             = m_tLanguage.EntryGetString("FrmOptions.LblCharset", "Charset of files");
            LblCSVSeparator.Text        = m_tLanguage.EntryGetString("FrmOptions.LblCSVSeparator", "Separator of graph values");
            BtnOK.Text                  = m_tLanguage.EntryGetString("FrmOptions.BtnOK", "OK");
            BtnCancel.Text              = m_tLanguage.EntryGetString("FrmOptions.BtnCancel", "Cancel");
        }
    }
}
