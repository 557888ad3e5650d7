using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MathSolver
{
    public partial class FrmLanguage : Form
    {
        ClassOptions m_tOptions   = null;

        // Files of the listed languages, in the order of LstLanguages
        List<string> m_tlFiles    = new List<string>();

        // Language file chosen with OK
        public string m_sCurrentLanguageFile = "";

        // Creates the language form
        public FrmLanguage(Font tFont, ref ClassOptions tOptions)
        {
            InitializeComponent();

            m_tOptions              = tOptions;
            m_sCurrentLanguageFile  = m_tOptions.m_sLanguageFile;

            // Assign colors used in whole project
            m_tOptions.m_tFormColors.AssignColorsToForm(this);

            // Set correct font and font size for all controls
            Font = tFont;

            SetLanguage();
            LoadLanguages();
        }

        // List the languages of the languages index, read as SetLanguageMenu reads it
        private void LoadLanguages()
        {
            ClassInit tLanguages = new ClassInit(false, m_tOptions.m_sCharsetInternal);
            tLanguages.SetCharset(m_tOptions.m_sCharset);

            if (!tLanguages.LoadFromFile(m_tOptions.m_sLanguagesFile, true))
            {
                return;
            }

            string sName     = tLanguages.EntryGetString(ClassOptions.LANGUAGE_NAME, "");
            string sFileName = tLanguages.EntryGetString(ClassOptions.LANGUAGE_FILENAME, "");
            while (sName != "" && sFileName != "")
            {
                LstLanguages.Items.Add(sName);
                m_tlFiles.Add(sFileName);
                if (sName == m_tOptions.m_sLanguageName)
                {
                    LstLanguages.SelectedIndex = LstLanguages.Items.Count - 1;
                }
                sName     = tLanguages.EntryGetNextString(ClassOptions.LANGUAGE_NAME);
                sFileName = tLanguages.EntryGetNextString(ClassOptions.LANGUAGE_FILENAME);
            }
        }

        // Take the chosen language; its name is saved with the settings
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (LstLanguages.SelectedIndex >= 0)
            {
                m_sCurrentLanguageFile          = m_tOptions.m_sHomeBase + m_tlFiles[LstLanguages.SelectedIndex];
                m_tOptions.m_sLanguageName      = LstLanguages.SelectedItem.ToString();
                m_tOptions.m_bNoIniLanguageName = false;
            }
        }

        // Set the Form captions according to the language in use
        private void SetLanguage()
        {
            ClassInit tLanguage = new ClassInit(false, m_tOptions.m_sCharsetInternal);
            tLanguage.LoadFromFile(m_tOptions.m_sLanguageFile, true);

            Text             = tLanguage.EntryGetString("FrmLanguage.Caption", "Language");
            LblLanguage.Text = tLanguage.EntryGetString("FrmLanguage.LblLanguage", "Choose the language:");
            BtnOK.Text       = tLanguage.EntryGetString("FrmLanguage.BtnOK", "OK");
            BtnCancel.Text   = tLanguage.EntryGetString("FrmLanguage.BtnCancel", "Cancel");
        }
    }
}
