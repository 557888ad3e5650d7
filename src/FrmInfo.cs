using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace MathSolver
{
    public partial class FrmInfo : Form
    {
        /// <summary>
        /// One credit row. Language fills the plain label, DisplayName is the link label text, and
        /// Link is what a double-click opens. An empty Link makes the row do nothing.
        /// </summary>
        public class Translator
        {
            public string Language { get; set; }
            public string DisplayName { get; set; }
            public string Link { get; set; }

            /// <summary>
            /// Properties start as empty strings, not null, which matches the "" check in
            /// LinkControl_DoubleClick.
            /// </summary>
            public Translator()
            {
                Language    = "";
                DisplayName = "";
                Link        = "";
            }
        }

        ClassInit    m_tLanguage  = null;
        ClassOptions m_tOptions   = null;

        /// <summary>
        /// Stays null until the constructor calls BuildTranslatorList. After that it holds the
        /// shuffled order the rows were built in.
        /// </summary>
        List<Translator> m_tlTranslators = null;

        // Creates the info form
        public FrmInfo(Font tFont, ClassInit tLanguage, ClassOptions tOptions)
        {
            InitializeComponent();

            m_tLanguage  = tLanguage;
            m_tOptions   = tOptions;

            // The designer gives these controls an explicit font, so they do not inherit the form
            // font. The loops below take only tFont.Name and keep each control's own size and
            // style, so LblApplication stays bold.
            Font = tFont;

            // Build list of translators
            BuildTranslatorList();

            // Set correct font and font size for all controls
            foreach (Control tControl in PnlBackground.Controls)
            {
                tControl.Font = new Font(tFont.Name, tControl.Font.Size, tControl.Font.Style);
            }

            // Set correct font and font size for all LinkLabels controls
            foreach (Control tControl in PnlTranslations.Controls)
            {
                // This loop has to run after BuildTranslatorList so the generated rows are
                // included. Controls lists only direct children, so the first loop never reaches
                // PnlTranslations' labels.
                tControl.Font = new Font(tFont.Name, tControl.Font.Size, tControl.Font.Style);
            }

            // Now with the font change, we set the language
            SetLanguage();

            // Set after SetLanguage, which never touches LblVersion, so the version text is not
            // translated. It replaces the designer placeholder.
            LblVersion.Text = ClassOptions.MATHSOLV_VERSION;
        }

        // Call from LblDorneNia OnDoubleClick
        private void LblDorneNia_DoubleClick(object sender, EventArgs e)
        {
            // A single click does nothing, because only DoubleClick is wired on these links.
            m_tOptions.StartProcess("http://www.solver-home.example");
        }

        // Call from LblMail OnDoubleClick
        private void LblMail_DoubleClick(object sender, EventArgs e)
        {
            m_tOptions.StartProcess("mailto:info@solver-home.example");
        }

        // Call from LlbFCTB OnDoubleClick
        private void LlbFCTB_DoubleClick(object sender, EventArgs e)
        {
            m_tOptions.StartProcess("https://github.com/PavelTorgashov/FastColoredTextBox");
        }

        // Call from PopCopy OnClick
        private void PopCopy_Click(object sender, EventArgs e)
        {
            // PopInfo is shared by LblMail, LblDorneNia and every translator link. SourceControl
            // is the control the menu was opened on, and the copied text is what the label shows,
            // not its link.
            if (PopInfo.SourceControl is LinkLabel)
            {
                Clipboard.SetText(((LinkLabel) PopInfo.SourceControl).Text);
            }
        }

        // Build a list with our translators
        private void BuildTranslatorList()
        {
            m_tlTranslators = new List<Translator>();

            // Entry order here does not matter, since the list is shuffled next.
            AddTranslatorToList("Italian by:", "Translator One (translator1@mail.example)", "mailto:translator1@mail.example");
            AddTranslatorToList("Greek by:", "Translator Two (www.translator-two.example)", "http://www.translator-two.example");
            AddTranslatorToList("French by:", "Translator Three (translator3@mail.example)", "mailto:translator3@mail.example");
            AddTranslatorToList("Arabic by:", "Translator Four (translator4@mail.example)", "mailto:translator4@mail.example");
            AddTranslatorToList("Spanish by:", "Translator Five (translator5@mail.example)", "mailto:translator5@mail.example");
            AddTranslatorToList("Hungarian by:", "Translator Six (translator6@mail.example)", "mailto:translator6@mail.example");
            AddTranslatorToList("Turkish by:", "Translator Seven (translator7@mail.example)", "mailto:translator7@mail.example");
            AddTranslatorToList("Catalan by:", "Translator Eight (translator8@mail.example)", "mailto:translator8@mail.example");
            AddTranslatorToList("Danish by:", "Translator Nine (http://translator-nine.example)", "http://translator-nine.example");
            AddTranslatorToList("Dutch by:", "Translator Ten", "");
            
            // This must come before BuildTranslatorControls, which lays out rows in list order.
            ShuffleTranslators();

            BuildTranslatorControls();
        }

        // Shuffle the list randomly
        private void ShuffleTranslators()
        {
            // A new Random is seeded from the system clock, so two forms created within the same
            // tick get the same order.
            Random tRand = new Random();

            int nIndex = m_tlTranslators.Count;
            
            // Shuffles from the end. With 10 entries, nIndex takes 9 down to 1 and Next(nIndex +
            // 1) returns 0..nIndex inclusive, so an element may swap with itself, giving 9 swaps
            // in all. Lists of 0 or 1 entries are left unchanged.
            while (nIndex > 1)
            {
                nIndex -= 1;

                // Get a random number for array switching
                int nRand = tRand.Next(nIndex + 1);

                // Switch the 2 array elements
                Translator tswap      = m_tlTranslators[nRand];
                m_tlTranslators[nRand] = m_tlTranslators[nIndex];
                m_tlTranslators[nIndex] = tswap;
            }
        }

        // Add a translator to our list
        private void AddTranslatorToList(string sLanguage, string sDisplayName, string sLink)
        {
            m_tlTranslators.Add(new Translator { Language = sLanguage, DisplayName = sDisplayName, Link = sLink });
        }


        // Build all label controls for our translator list
        private void BuildTranslatorControls()
        {
            Label tLblLanguage    = null;
            LinkLabel tLbkTranslator = null;

            // Each row takes two tab indices: the label gets the even one and the link the odd
            // one. For example, row 3 uses 6 and 7, so tab order follows the shuffled rows.
            int nTabIndex = 0;

            for (int nIndex = 0; nIndex < m_tlTranslators.Count; nIndex++)
            {
                // Create language label control
                tLblLanguage          = new Label();
                tLblLanguage.AutoSize = true;
                // The constructor's second loop replaces this family with tFont.Name; only size 9
                // and the regular style remain. The same applies to the link label below.
                tLblLanguage.Font     = new Font("Microsoft Sans Serif", 9F);
                // Each distance is scaled separately: y = CalcDPIValue(2) + nIndex *
                // CalcDPIValue(23). Rows beyond the panel's height are reached through
                // PnlTranslations' AutoScroll.
                tLblLanguage.Location = new Point(m_tOptions.CalcDPIValue(10), m_tOptions.CalcDPIValue(2) + nIndex * m_tOptions.CalcDPIValue(23));
                tLblLanguage.Name     = "LblLanguage" + nIndex.ToString();
                tLblLanguage.Size     = new Size(m_tOptions.CalcDPIValue(64), m_tOptions.CalcDPIValue(15));
                tLblLanguage.TabIndex = nTabIndex;
                tLblLanguage.Text     = m_tlTranslators[nIndex].Language;

                // Add language label to panel
                PnlTranslations.Controls.Add(tLblLanguage);

                nTabIndex = nTabIndex + 1;

                // Create translator linklabel control
                tLbkTranslator                        = new LinkLabel();
                tLbkTranslator.AutoSize               = true;
                // Sharing PopInfo lets Copy work on translator names.
                tLbkTranslator.ContextMenuStrip       = PopInfo;
                tLbkTranslator.Font                   = new Font("Microsoft Sans Serif", 9F);
                tLbkTranslator.Location               = new Point(m_tOptions.CalcDPIValue(104), m_tOptions.CalcDPIValue(2) + nIndex * m_tOptions.CalcDPIValue(23));
                tLbkTranslator.Name                   = "LlbTranslator" + nIndex.ToString();
                tLbkTranslator.Size                   = new Size(m_tOptions.CalcDPIValue(242), m_tOptions.CalcDPIValue(15));
                tLbkTranslator.TabIndex               = nTabIndex;
                tLbkTranslator.TabStop                = true;
                tLbkTranslator.Text                   = m_tlTranslators[nIndex].DisplayName;
                // LinkControl_DoubleClick casts Tag back to string, so it has to stay a string.
                tLbkTranslator.Tag                    = m_tlTranslators[nIndex].Link;

                // Add link label OnDoubleClick event
                tLbkTranslator.DoubleClick += LinkControl_DoubleClick;

                // Add translator link label to panel
                PnlTranslations.Controls.Add(tLbkTranslator);

                nTabIndex = nTabIndex + 1;
            }
        }

        // This function open a link on DoubleClick event
        private void LinkControl_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the casts or from StartProcess is caught and ignored, so a
                // link that cannot be opened shows nothing.
                var sLink = ((string)((LinkLabel)sender).Tag);

                if (sLink != "")
                {
                    m_tOptions.StartProcess(sLink);
                }
            }
            catch (Exception)
            { }
        }

        // Set the Form captions according to the language set
        private void SetLanguage()
        {
            Text = m_tLanguage.EntryGetString("FrmInfo.Caption", "Info");

            PopCopy.Text = m_tLanguage.EntryGetString("FrmInfo.PopCopy", "Copy");

            BtnOK.Text = m_tLanguage.EntryGetString("FrmInfo.BtnOK", "OK");
        }
    }
}
