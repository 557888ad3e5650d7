using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MathSolver
{
    public partial class FrmProperties : Form
    {
        ClassInit    m_tLanguage  = null;
        ClassOptions m_tOptions   = null;

        // File shown, "" for a window whose equation has not been saved yet
        string       m_sFileName  = "";
        string       m_sMSize     = "";

        // Creates the file properties form
        public FrmProperties(Font tFont, ClassInit tLanguage, ClassOptions tOptions, string sFileName)
        {
            InitializeComponent();

            m_tLanguage     = tLanguage;
            m_tOptions      = tOptions;
            m_sFileName     = sFileName;

            // Assign colors used in whole project
            m_tOptions.m_tFormColors.AssignColorsToForm(this);

            // Set correct font and font size for all controls
            Font = tFont;

            SetLanguage();
            ShowProperties();
        }

        // Fill in name, folder, size and dates of the file, or say that there is no file
        private void ShowProperties()
        {
            bool bIsFile = (m_sFileName != null) && (m_sFileName != "") && File.Exists(m_sFileName);

            PnlFile.Visible   = bIsFile;
            LblNoFile.Visible = !bIsFile;
            if (!bIsFile)
            {
                return;
            }

            FileInfo tInfo = new FileInfo(m_sFileName);

            EdtFileName.Text = tInfo.Name;
            EdtFolder.Text   = tInfo.DirectoryName;
            EdtSize.Text     = string.Format(m_sMSize, tInfo.Length);
            EdtCreated.Text  = tInfo.CreationTime.ToString();
            EdtChanged.Text  = tInfo.LastWriteTime.ToString();
        }

        // Set the Form captions according to the language set
        private void SetLanguage()
        {
            Text             = m_tLanguage.EntryGetString("FrmProperties.Caption", "Properties");
            LblFileName.Text = m_tLanguage.EntryGetString("FrmProperties.LblFileName", "File name");
            LblFolder.Text   = m_tLanguage.EntryGetString("FrmProperties.LblFolder", "Folder");
            LblSize.Text     = m_tLanguage.EntryGetString("FrmProperties.LblSize", "Size");
            LblCreated.Text  = m_tLanguage.EntryGetString("FrmProperties.LblCreated", "Created");
            LblChanged.Text  = m_tLanguage.EntryGetString("FrmProperties.LblChanged", "Changed");
            LblNoFile.Text   = m_tLanguage.EntryGetString("FrmProperties.LblNoFile", "The equation has not been saved to a file yet.");
            BtnOK.Text       = m_tLanguage.EntryGetString("FrmProperties.BtnOK", "OK");

            m_sMSize         = m_tLanguage.EntryGetString("FrmProperties.m_sMSize", "{0} bytes");
        }
    }
}
