/*
 * Runs the main window of an MDI (multiple document interface) app. Each open document lives in an
 * FrmChild window, and a tab strip has one page per child, whose Tag holds that child. The
 * constructor builds the controls, then DialogInit loads the ini file, the language texts, fonts
 * and the recent list, and opens files named on the command line or an empty child. Menu commands
 * mostly forward to the active child through PerformAction. The m_tOptions object is shared by
 * reference with children and dialogs and is written back to the ini file when the form closes.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MathSolver
{
	//************************************************************
	// Mainform class
	//************************************************************
	public class FrmMathSolver : Form
	{
		/// <summary>
		/// Shared settings object. DialogInit fills it from the ini file, children and dialogs
		/// receive it by reference, and FormClosing copies window, recent-list and menu state back
		/// into it before saving.
		/// </summary>
		public ClassOptions m_tOptions;				           // option class
		/// <summary>
		/// Holds the loaded language texts. SetLanguage reads every menu caption from it by key
		/// with an English fallback, and children and dialogs get this same instance.
		/// </summary>
		public ClassInit m_tLanguage;					       // language class

		/// <summary>
		/// Tab under the pointer at mouse-down, used as the page to move; cleared after a
		/// successful drop.
		/// </summary>
		private TabPage m_tTabDragSource;
		/// <summary>
		/// Last tab hovered during a tab drag, or null when the pointer is over no tab header; read
		/// by TabFolders_DragDrop.
		/// </summary>
		private TabPage m_tTabDragDest;
		/// <summary>
		/// Set false here and handed to GetFromForm when the window position is saved.
		/// </summary>
		private bool m_bWasMaximized;
		/// <summary>
		/// While true, TabFolders_SelectedIndexChanged returns at once, so reselecting a tab during
		/// a swap does not activate a child.
		/// </summary>
		private bool m_bNoTabIndexUpdate;

		private IContainer components;
		private MenuStrip MenMain;
		private ToolStripMenuItem MenFile;
		private ToolStripMenuItem MenExit;
		private TabControl TabFolders;
		private ToolStripMenuItem MenRecent;
		private ToolStripSeparator MenRecentLine;
		private ToolStripMenuItem MenClear;
		private ToolStripMenuItem MenDeactivate;
		private ToolStripMenuItem MenNew;
		private ToolStripMenuItem MenOpen;
		private ToolStripMenuItem MenSave;
		private ToolStripMenuItem MenSaveAs;
		private ToolStripMenuItem MenPrint;
		private ToolStripMenuItem MenClose;
		private ToolStripMenuItem MenCloseAll;
		private ToolStripSeparator MenFileLine01;
		private ToolStripSeparator MenFileLine02;
		private ToolStripMenuItem MenProperties;
		private ToolStripMenuItem MenView;
		private ToolStripMenuItem MenTabfolders;
		private ToolStripMenuItem MenOptions;
		private ToolStripMenuItem MenLanguage;
		private OpenFileDialog OpdFile;
		private SaveFileDialog SvdFile;
		private ToolStripMenuItem MenWindow;
		private ToolStripMenuItem MenTile;
		private ToolStripMenuItem MenTileVertical;
		private ToolStripMenuItem MenCascade;
		private ToolStripMenuItem MenArrangeIcons;
		private ToolStripMenuItem MenNext;
		private ToolStripMenuItem MenPrevious;
		private ToolStripSeparator MenWindowLine01;
		private ToolStripMenuItem MenAllowMultiple;
		private ToolStripMenuItem MenHelp;
		private ToolStripMenuItem MenUsage;
		private ToolStripMenuItem MenLicense;
		private ToolStripMenuItem MenReadMe;
		private ToolStripMenuItem MenCheckUpdate;
		private ToolStripSeparator MenHelpLine01;
		private ToolStripMenuItem MenInfo;
		private ContextMenuStrip PopTabs;
		private ToolStripMenuItem PopTabsClose;
		private ToolStripMenuItem PopTabsCopyName;
		private ToolStripMenuItem MenEdit;
		private ToolStripMenuItem MenCopyAll;
		private ToolStripMenuItem MenClearAll;
		private ToolStripMenuItem MenCopyEquation;
		private ToolStripMenuItem MenCopyResult;
		private ToolStripMenuItem MenSelectAll;
		private ToolStripSeparator MenEditLine01;
		private ToolStripMenuItem MenSolve;
		private ToolStripMenuItem MenSaveResult;
		private SaveFileDialog SvdResult;
		private ToolStripMenuItem MenGraph;
		private ToolStripSeparator MenViewLine01;
		private ToolStripMenuItem MenCloseAllOthers;
		private ToolStripMenuItem PopTabsCloseAllOthers;

		/// <summary>
		/// Mouse-down point in tab-control coordinates; the drag threshold box is built around it.
		/// </summary>
		private Point m_tTabDragStartPosition = Point.Empty;

		//************************************************************
		// FrmMathSolver: Constructor
		//************************************************************
		public FrmMathSolver()
		{
			// Controls must exist first: DialogInit hides, checks and resizes menu items and the
			// tab strip.
			InitializeComponent();

			m_tOptions = new ClassOptions();		           // init object, do not initialize default, use ini file or init below
			// Uses the internal charset from a fresh options object; DialogInit sets the charset
			// again once the ini file has been read.
			m_tLanguage = new ClassInit(false, m_tOptions.m_sCharsetInternal);
			m_bWasMaximized = false;

			DialogInit();
		}

	
		//************************************************************
		// DialogInit: initialize mainform
		//************************************************************
		private void DialogInit()
		{
			// True once at least one command-line file produced a child; otherwise an empty child
			// is created at the end.
			bool	bOk				=	false;

			string	sFile			=	"";

			// Home folders must be set before m_sHomeBase is used to build the license, readme and
			// language paths.
			m_tOptions.InitHomeFolders(true);
			
			m_tOptions.m_sLicenseFile = m_tOptions.m_sHomeBase+ClassOptions.MATHSOLV_LICENSE_FILE;
			m_tOptions.m_sReadMeFile = m_tOptions.m_sHomeBase+ClassOptions.MATHSOLV_README_FILE;

			// Help entries for the license and readme are hidden when their files are missing at
			// startup; the check is not repeated later.
			if (!File.Exists(m_tOptions.m_sLicenseFile))																		// check license and readme file
				this.MenLicense.Visible = false;
			if (!File.Exists(m_tOptions.m_sReadMeFile))
				this.MenReadMe.Visible = false;

			// The ini path is fixed here and reused by FormClosing for saving.
			m_tOptions.m_sIniFile = m_tOptions.m_sAppDir+ClassOptions.MATHSOLV_FILE;

			m_tOptions.LoadIniFile(m_tOptions.m_sIniFile);																		// load ini-file

			// The ini file may have changed the charset, so it is applied before any language file
			// is read.
			m_tLanguage.SetCharset(m_tOptions.m_sCharsetInternal);												// set char set

			// Resolves the saved language name to a file and sets all menu captions from it.
			SetLanguageMenu(m_tOptions.m_sLanguageName);																	// set language menu
			// Restores the saved window size and position.
			m_tOptions.m_tWindowPos.SetToForm(this);														// set size and pos

			// Each saved entry is appended above the separator (bOnTop false), which keeps the
			// saved order, and empty slots are skipped by AddRecent. This must run before the
			// deactivate state below is restored, because AddRecent ignores everything while
			// MenDeactivate is checked.
			for (int i=0; i<ClassOptions.MATHSOLV_MAX_RECENT; i++)
				AddRecent(m_tOptions.m_saRecentFiles[i],false);																	// load recent files

			MenDeactivate.Checked = m_tOptions.m_bDeactivateRecent;															// load deactivate state


			// The designer starts MenTabfolders checked, so one call to the toggle handler hides
			// the tab strip and stores false when the option says so.
			if (!m_tOptions.m_bShowTabfolders) {
				this.MenTabfolders_Click(null, null);																			// sync tabfolder state
			}
			// MenAllowMultiple also starts checked in the designer; toggling once brings menu and
			// option in line when multiple windows are off.
			if (!m_tOptions.m_bAllowMultipleWindows) {
				this.MenAllowMultiple_Click(null, null);																		// sync multiple window state
			}

			// With the built-in font the designer's font stays and m_tFont is left as it is.
			// Otherwise the system icon title font is used, or the configured font with that
			// system font as fallback.
			if (!m_tOptions.m_bUseBuildInFont) {
				if (!m_tOptions.m_bUseFontSettings) {
					this.Font = SystemFonts.IconTitleFont;
				}
				else {
					this.Font = m_tOptions.CreateFont(m_tOptions.m_sFontName, m_tOptions.m_fFontSize, SystemFonts.IconTitleFont);
				}
				m_tOptions.m_tFont = this.Font;																					// load custom font
			}

			// Menus and the tab popup always use the system menu font, whatever font the form
			// uses.
			MenMain.Font = SystemFonts.MenuFont;
			PopTabs.Font = MenMain.Font;

			// Tab strip height is 36 on non-Windows systems and 30 otherwise, each passed through
			// CalcDPIValue to scale it.
			if (m_tOptions.IsNonWindowsSystem()) {
				this.TabFolders.Height = m_tOptions.CalcDPIValue(36);															// adjust control height to font
			}
			else {
				this.TabFolders.Height = m_tOptions.CalcDPIValue(30);
			}

			// No children exist yet, so this only sets the editor font and the main form colors;
			// the language is already applied.
			ApplySettings(false);																								// apply windows settings

			try{																												// check for starting file
                // Index 0 is skipped; only later arguments are treated as files. A file opens only
                // if it exists and its lower-cased extension, which includes the dot, equals
                // MATHSOLV_EXTENSION.
                if (m_tOptions.m_saArgs.Length > 1) {                                                                           // command line file
                    for (int iArgs = 1; iArgs < m_tOptions.m_saArgs.Length; iArgs++) {
                        sFile = m_tOptions.m_saArgs[iArgs];
                        if (File.Exists(sFile) && Path.GetExtension(sFile).ToLower() == ClassOptions.MATHSOLV_EXTENSION) {
                            if (CreateMDIChild(sFile) != null) {
                                bOk = true;
                            }
                        }
                    }
                }
			}
			catch (Exception){
                // An exception drops the result even if earlier files opened, so an empty child is
                // added as well.
                bOk = false;
			}
			
			if (!bOk) {																											// create main window
				// With no file opened, the first window is an empty document.
				CreateMDIChild("").PerformAction(FrmChild.ActionType.UpdateTitles);	
			}
		}


		//************************************************************
		// ApplySettings: apply windows settings
		//************************************************************
		private void ApplySettings(bool bUpdateLanguage)
        {
			FrmChild	tChild			=	null;

            // Fallback editor font is the default editor face at the icon title size plus 2, for
            // example 11 pt when the icon title font is 9 pt; CreateFont falls back to it for the
            // configured name and size.
            Font tFont = new Font(ClassOptions.MATHSOLV_EDITORFONT_DEF, SystemFonts.IconTitleFont.Size+2.0f);
            m_tOptions.m_tEditorFont = m_tOptions.CreateFont(m_tOptions.m_sEditorFontName, m_tOptions.m_fEditorFontSize, tFont);					// set editor font

			m_tOptions.m_tFormColors.AssignColorsToForm(this);																		// set main form colors

			// Every MDI child is cast to FrmChild. The language is applied before the settings
			// when requested, so the settings refresh runs on the new texts.
			for (int i=0; i<MdiChildren.Length; i++) {
				
				tChild = (FrmChild)MdiChildren[i];
				if (bUpdateLanguage)
				{
					tChild.PerformAction(FrmChild.ActionType.SetLanguage);
				}																		// set language
				tChild.PerformAction(FrmChild.ActionType.UpdateSettings);															// set child form colors
			}
		}


		//************************************************************
		// FrmMathSolver_FormClosing: saving setting for ini file
		//************************************************************
		private void FrmMathSolver_FormClosing(object sender, FormClosingEventArgs e)
		{
			// With this flag set, the language file path is cleared before SaveIniFile runs.
			if (m_tOptions.m_bNoIniLanguageName == true) {
				m_tOptions.m_sLanguageFile = "";
			}

			m_tOptions.m_tWindowPos.GetFromForm(this, m_bWasMaximized);														// save size and pos
			m_tOptions.m_bDeactivateRecent = MenDeactivate.Checked;															// save deactivate state

			// All slots are wiped first so entries removed from the menu do not survive in the ini
			// file.
			for (int i=0; i<ClassOptions.MATHSOLV_MAX_RECENT; i++) {															// save recent files
                m_tOptions.m_saRecentFiles[i] = "";
			}

			// Recent entries are the leading menu items. Copying stops at the separator, at an
			// item without a Tag, or once MATHSOLV_MAX_RECENT slots are full. The Tag holds the
			// full path, while the item text holds only the file name.
			for (int i=0; i<MenRecent.DropDownItems.Count; i++) {
				if (MenRecent.DropDownItems[i] == MenRecentLine || MenRecent.DropDownItems[i].Tag == null || i >= ClassOptions.MATHSOLV_MAX_RECENT) {
					break;
				}
                m_tOptions.m_saRecentFiles[i] = MenRecent.DropDownItems[i].Tag.ToString();
			}

			m_tOptions.SaveIniFile(m_tOptions.m_sIniFile);
		}


		//************************************************************
		// FrmMathSolver_DragEnter: accept files for dragging
		//************************************************************
		public void FrmMathSolver_DragEnter(object sender, DragEventArgs e)
		{	
			// Every drag is accepted as a copy here; DragDrop filters what is actually opened.
			e.Effect = DragDropEffects.Copy;
		}

		
		//************************************************************
		// FrmMathSolver_DragDrop: handle dropped files
		//************************************************************
		public void FrmMathSolver_DragDrop(object sender, DragEventArgs e)
		{	
            // GetData yields null when the drop holds no file list, so the handler returns.
            string[] sArray = (string[])e.Data.GetData(DataFormats.FileDrop);

            if (sArray == null)
            {
                return;
            }

			// Unlike the command line, dropped files are opened whatever their extension, as long
			// as File.Exists is true, which excludes folders.
			for (int i=0; i<sArray.Length; i++)
            {
                string sFile = sArray[i];

                if (File.Exists(sFile))
                {
                    CreateMDIChild(sFile);
                }
            }
        }

        //************************************************************
        // MenNew_Click: new
        //************************************************************
        private void MenNew_Click(object sender, System.EventArgs e)
		{
			// The new child may replace the active one when multiple windows are off; see
			// CreateMDIChild.
			CreateMDIChild("");
		}

		//************************************************************
		// MenOpen_Click: open
		//************************************************************
		private void MenOpen_Click(object sender, System.EventArgs e) {

			// The chosen file goes through CreateMDIChild, which shows an already open copy
			// instead of loading it twice.
			if (OpdFile.ShowDialog() == DialogResult.OK) {
				CreateMDIChild(OpdFile.FileName);
			}	
		}

		//************************************************************
		// MenSave_Click: save
		//************************************************************
		public void MenSave_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild				=	(FrmChild)ActiveMdiChild;
		

			if (tChild != null) {
				// A child whose file name does not exist on disk, such as a new document, is
				// routed to Save As; the recent list changes only after a successful save.
				if (File.Exists(tChild.m_sFileName)) {
					if (tChild.SaveMathSolverFile(tChild.m_sFileName)) {
						AddRecent(tChild.m_sFileName, true);
					}
				}
				else {
					MenSaveAs_Click(sender, e);
				}
			}
		}

		//************************************************************
		// MenSaveAs_Click: save as
		//************************************************************
		public void MenSaveAs_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild != null) {
				// The saved path goes to the top of the recent list only when SaveMathSolverFile
				// reports success.
				if (SvdFile.ShowDialog() == DialogResult.OK) {
					if (tChild.SaveMathSolverFile(SvdFile.FileName)) {
						AddRecent(SvdFile.FileName,true);
					}
				}
			}
		}

		//************************************************************
		// MenSaveResult_Click: save result
		//************************************************************
		private void MenSaveResult_Click(object sender, EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild != null) {
				// Saving the result does not touch the recent list.
				if (SvdResult.ShowDialog() == DialogResult.OK) {
					tChild.SaveResult(SvdResult.FileName);
				}
			}

		}

		//************************************************************
		// MenPrint_Click: print
		//************************************************************
		private void MenPrint_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild != null) {
				// Printing is done entirely by the child.
				tChild.PerformAction(FrmChild.ActionType.Print);
			}
		}

		//************************************************************
		// MenClose_Click: close active child
		//************************************************************
		private void MenClose_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild != null) {
				// Close lets the child run its own closing logic.
				tChild.Close();
			}
		}

		//************************************************************
		// MenCloseAll_Click: close all childs
		//************************************************************
		private void MenCloseAll_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	null;

			// MdiChildren is read again for each test. After a child closes and leaves the array
			// the next one moves into slot i, so i-- together with i++ revisits the same slot
			// until the array is empty.
			for (int i=0; i<MdiChildren.Length; i++) {
				tChild = (FrmChild)MdiChildren[i];
				tChild.Close();
				i--;
			}
		}

		/// <summary>
		/// Closes every child except the active one; with no active child, none is kept.
		/// </summary>
		private void MenCloseAllOthers_Click(object sender, EventArgs e) {
			FrmChild	tActive		=	(FrmChild)ActiveMdiChild;
			FrmChild	tChild		=	null;

		// The active child is stepped over without i--, so the loop moves past it while closed
		// children are revisited as in MenCloseAll_Click.
		for (int i=0; i<MdiChildren.Length; i++) {
				tChild = (FrmChild)MdiChildren[i];
				if (tChild != tActive) {
					tChild.Close();
					i--;
				}
			}
		}

		//************************************************************
		// MenClear_Click: clear recent
		//************************************************************
		private void MenClear_Click(object sender, System.EventArgs e)
		{
			// The count is taken once and bounds the loop. Items are removed from the top until
			// the separator reaches slot 0, which leaves the separator, Clear and Deactivate.
			int		iItems		=	MenRecent.DropDownItems.Count;
			int		i			=	0;


			for (i=0; i<iItems; i++) {
				if (MenRecent.DropDownItems[0] == MenRecentLine) {
					break;
				}
				MenRecent.DropDownItems.RemoveAt(0);
			}
		}
		
		//************************************************************
		// MenDeactivate_Click: deactivate/activate recent
		//************************************************************
		private void MenDeactivate_Click(object sender, System.EventArgs e)
		{
			// Only blocks new additions in AddRecent; existing entries stay and are still saved.
			MenDeactivate.Checked = !MenDeactivate.Checked;
		}

		//************************************************************
		// MenRecent_Click: open recent files
		//************************************************************
		private void MenRecent_Click(object sender, System.EventArgs e)
		{
			try {

				ToolStripMenuItem	tParent			=	(ToolStripMenuItem)sender;
				// The Tag holds the full path; a missing file or any exception is ignored
				// silently.
				String				sFile			=	tParent.Tag.ToString();

				if (sFile != "" && File.Exists(sFile)) {
					CreateMDIChild(sFile);
				}
			}
			catch (Exception){
            }
		}

		//************************************************************
		// AddRecent: add recen file to recent list
		//************************************************************
		private void AddRecent(string sFileName, bool bOnTop)
		{
			string sFile = "";
			// The recent menu is laid out as the entries, then MenRecentLine, MenClear and
			// MenDeactivate, so the last 3 items are fixed and entries occupy indices 0 to
			// Count-4.
			ToolStripMenuItem tChild = new ToolStripMenuItem();

			// Nothing is added while recent files are deactivated or for a null or empty name.
			if (MenDeactivate.Checked || sFileName == null || sFileName == "") {
				return;
			}

			sFile = Path.GetFileName(sFileName);
			
			tChild.Text = sFile;
			tChild.Tag = sFileName;
			tChild.Click += new EventHandler(MenRecent_Click);

			// An existing entry with the same full path, compared case-sensitively, is removed
			// first, so re-adding moves a file instead of duplicating it.
			for (int i=0; i<MenRecent.DropDownItems.Count; i++) {
				if (MenRecent.DropDownItems[i].Tag != null) {
					if (MenRecent.DropDownItems[i].Tag.ToString() == sFileName) {
						MenRecent.DropDownItems.RemoveAt(i);
						break;
					}
				}
			}

			// With bOnTop the entry goes to index 0. Otherwise it goes just above the separator at
			// Count-3, so with 2 entries (Count 5) it lands at index 2. With Count 3 the list is
			// empty and both choices give index 0.
			if (bOnTop == true || MenRecent.DropDownItems.Count == 3) {
				MenRecent.DropDownItems.Insert(0, tChild);
			}
			else {
				MenRecent.DropDownItems.Insert(MenRecent.DropDownItems.Count-3, tChild);
			}
			// Over the cap the last entry, at Count-4, is dropped. With a cap of 8, a ninth entry
			// makes 12 items and index 8 is removed.
			if (MenRecent.DropDownItems.Count > ClassOptions.MATHSOLV_MAX_RECENT + 3) {
				MenRecent.DropDownItems.RemoveAt(MenRecent.DropDownItems.Count-4);
			}
		}
		
		//************************************************************
		// MenExit_Click: close application
		//************************************************************
		private void MenExit_Click(object sender, System.EventArgs e)
		{
			// Closing runs FrmMathSolver_FormClosing, which saves the ini file.
			this.Close();
		}

		//************************************************************
		// MenSolve_Click: solve
		//************************************************************
		private void MenSolve_Click(object sender, System.EventArgs e)
		{
			// Each Edit command forwards to the active child through PerformAction and does
			// nothing when no child is active.
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild == null) {
				return;
			}
			tChild.PerformAction(FrmChild.ActionType.Solve);
		}

		//************************************************************
		// MenCopyAll_Click:  copy all
		//************************************************************
		private void MenCopyAll_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild == null) {
				return;
			}
			tChild.PerformAction(FrmChild.ActionType.CopyAll);
		}

		//************************************************************
		// MenSelectAll_Click:  select all
		//************************************************************
		private void MenSelectAll_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild == null) {
				return;
			}
			tChild.PerformAction(FrmChild.ActionType.SelectAll);
		}

		//************************************************************
		// MenClearAll_Click:   clear all
		//************************************************************
		private void MenClearAll_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild == null) {
				return;
			}
			tChild.PerformAction(FrmChild.ActionType.ClearAll);
		}

		//************************************************************
		// MenCopyEquation_Click:    copy equation
		//************************************************************
		private void MenCopyEquation_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild == null) {
				return;
			}
			tChild.PerformAction(FrmChild.ActionType.CopyEquation);
		}


		//************************************************************
		// MenCopyResult_Click:     copy result
		//************************************************************
		private void MenCopyResult_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild == null) {
				return;
			}
			tChild.PerformAction(FrmChild.ActionType.CopyResult);
		}
		

		//************************************************************
		// MenProperties_Click: file properties
		//************************************************************
		private void MenProperties_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild == null) {
				return;
			}

			// The dialog shows properties of the active child's file name; it is modal and
			// disposed afterwards.
			FrmProperties tDlg = new FrmProperties(Font, m_tLanguage, m_tOptions, tChild.m_sFileName);
			tDlg.ShowDialog();
			tDlg.Dispose();
		}

		//************************************************************
		// MenTabfolders_Click: show/hide tab folders
		//************************************************************
		private void MenTabfolders_Click(object sender, EventArgs e)
		{
			// Menu check, stored option and tab strip visibility are flipped together; DialogInit
			// calls this handler to sync them at startup.
			MenTabfolders.Checked = !MenTabfolders.Checked;
			m_tOptions.m_bShowTabfolders = MenTabfolders.Checked;
			this.TabFolders.Visible = m_tOptions.m_bShowTabfolders;
		}

		//************************************************************
		// MenGraph_Click: show graph control
		//************************************************************
		private void MenGraph_Click(object sender, System.EventArgs e)
		{
			FrmChild	tChild		=	(FrmChild)ActiveMdiChild;

			if (tChild != null) {
				tChild.PerformAction(FrmChild.ActionType.ShowGraph);	
			}
		}

		//************************************************************
		// MenOptions_Click: options
		//************************************************************
		private void MenOptions_Click(object sender, System.EventArgs e)
		{
			// The options object is passed by reference. InitOptions fills the dialog, and
			// StoreOptions writes back only on OK.
			FrmOptions tDlg = new FrmOptions(Font, m_tLanguage, ref m_tOptions);

            tDlg.InitOptions();
			if (tDlg.ShowDialog() == DialogResult.OK) {
				tDlg.StoreOptions();
				// The dialog's font becomes the form font and the stored font, then
				// ApplySettings(true) pushes language and settings to every child.
				Font = tDlg.Font;
				m_tOptions.m_tFont = tDlg.Font;

				ApplySettings(true);														// apply windows settings
			}
			tDlg.Dispose();
		}

		//************************************************************
		// MenLanguage_Click: change language
		//************************************************************
		public void MenLanguage_Click(object sender, System.EventArgs e)
		{
			// The dialog also gets the options by reference. On OK the chosen file is stored, the
			// main menu texts are reloaded, and every child updates its language.
			FrmLanguage tDlg = new FrmLanguage(Font, ref m_tOptions);

			if (tDlg.ShowDialog() == DialogResult.OK) {
				m_tOptions.m_sLanguageFile = tDlg.m_sCurrentLanguageFile;
				SetLanguage(m_tOptions.m_sLanguageFile);
				ApplySettings(true);
			}
			tDlg.Dispose();
		}

		//************************************************************
		// MenTile_Click: arrange child images horizontally
		//************************************************************
		private void MenTile_Click(object sender, EventArgs e)
		{
			// Window menu layout commands act on all MDI children through the standard LayoutMdi.
			LayoutMdi(MdiLayout.TileHorizontal);
		}

		//************************************************************
		// MenTileVertical_Click: arrange child images vertically
		//************************************************************
		private void MenTileVertical_Click(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.TileVertical);
		}

		//************************************************************
		// MenCascade_Click: arrange child images in cascaded form
		//************************************************************
		private void MenCascade_Click(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.Cascade);
		}

		//************************************************************
		// MenArrangeIcons_Click: arrange all icons
		//************************************************************
		private void MenArrangeIcons_Click(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.ArrangeIcons);
		}

		//************************************************************
		// MenNext_Click: next child
		//************************************************************
		private void MenNext_Click(object sender, EventArgs e)
		{
			// -1 means the active child was not found in MdiChildren.
			int iIndex = -1;
			FrmChild tActiveChild = (FrmChild)ActiveMdiChild;

			if (tActiveChild != null && MdiChildren.Length > 1) {
				for (int i = 0; i < MdiChildren.Length; i++) {
					if (MdiChildren[i] == tActiveChild) {
						iIndex = i;
						break;
					}
				}
				if (iIndex >= 0) {
					// Wraps around: with 3 children and the active one at index 2, index 0 is
					// shown next.
					if (iIndex + 1 >= MdiChildren.Length) {
						iIndex = 0;
					}
					else {
						iIndex++;
					}
					tActiveChild = (FrmChild)MdiChildren[iIndex];
					// Showing goes through the tab strip, so the tab selection follows the child.
					ShowMDIChild(tActiveChild);
				}
			}
		}

		//************************************************************
		// MenPrevious_Click: previous child
		//************************************************************
		private void MenPrevious_Click(object sender, EventArgs e)
		{
			int iIndex = -1;
			FrmChild tActiveChild = (FrmChild)ActiveMdiChild;

			if (tActiveChild != null && MdiChildren.Length > 1) {
				for (int i = 0; i < MdiChildren.Length; i++) {				
					if (MdiChildren[i] == tActiveChild) {
						iIndex = i;
						break;
					}
				}
				if (iIndex >= 0) {
					// Wraps backwards: from index 0 the last child, at Length-1, is shown.
					if (iIndex - 1 < 0) {
						iIndex = MdiChildren.Length - 1;
					}
					else {
						iIndex--;
					}
					tActiveChild = (FrmChild)MdiChildren[iIndex];
					ShowMDIChild(tActiveChild);
				}
			}
		}

		//************************************************************
		// MenAllowMultiple_Click: allow/deny multiple window instances
		//************************************************************
		private void MenAllowMultiple_Click(object sender, EventArgs e)
		{
			// Only affects later CreateMDIChild calls; windows already open stay.
			MenAllowMultiple.Checked = !MenAllowMultiple.Checked;
			m_tOptions.m_bAllowMultipleWindows = MenAllowMultiple.Checked;
		}

		//************************************************************
		// MenUsage_Click: show help
		//************************************************************
		private void MenUsage_Click(object sender, System.EventArgs e)
		{
			FrmHelp tDlg = new FrmHelp(Font, m_tLanguage, m_tOptions);
			tDlg.ShowDialog();
			tDlg.Dispose();
		}

		//************************************************************
		// MenLicence_Click: show license file
		//************************************************************
		private void MenLicense_Click(object sender, System.EventArgs e)
		{
			// The license path was set in DialogInit from the home folder.
			m_tOptions.StartProcess(m_tOptions.m_sLicenseFile);
		}

		//************************************************************
		// MenReadMe_Click: show readme file
		//************************************************************
		private void MenReadMe_Click(object sender, System.EventArgs e)
		{
			this.m_tOptions.StartProcess(this.m_tOptions.m_sReadMeFile);
		}

		//************************************************************
		// MenCheckUpdate_Click: open browser for update
		//************************************************************
		private void MenCheckUpdate_Click(object sender, System.EventArgs e)
		{
			// The address is built from two constants and handed to StartProcess.
			string sURL = ClassOptions.MATHSOLV_VERSION_CHECK_WEBLINK + ClassOptions.MATHSOLV_VERSION_CHECK;
			m_tOptions.StartProcess(sURL);
		}


		//************************************************************
		// MenInfo_Click: show info dialog
		//************************************************************
		private void MenInfo_Click(object sender, System.EventArgs e)
		{
			FrmInfo tDlg = new FrmInfo(Font, m_tLanguage, m_tOptions);
			tDlg.ShowDialog();
			tDlg.Dispose();
		}

		//************************************************************
		// PopTabsCopyName_Click: copy complete filename to clipboard
		//************************************************************
		private void PopTabsCopyName_Click(object sender, EventArgs e)
		{
			FrmChild tChild = (FrmChild)ActiveMdiChild;

			// Copies the active child's full path; nothing is copied for an empty name.
			if (tChild != null && tChild.m_sFileName != "") {
				Clipboard.SetText(tChild.m_sFileName);
			}
		}

		//************************************************************
		// TabFolders_SelectedIndexChanged: change form position on tab change
		//************************************************************
		private void TabFolders_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skipped during a tab swap and when no tab is selected.
			if (m_bNoTabIndexUpdate || TabFolders.SelectedIndex < 0 || TabFolders.TabPages.Count <= 0) {
				return;
			}

			try {
				// The tab's Tag is the child; it is activated, raised and refreshed. Any exception
				// ends the handler silently.
				FrmChild tChild = (FrmChild)TabFolders.TabPages[TabFolders.SelectedIndex].Tag;
				ActivateMdiChild(tChild);
				tChild.BringToFront();
				UpdateMDIChildSettings(tChild);
			}
			catch (Exception) {
            }
		}

		//************************************************************
		// TabFolders_MouseDown: save mouse begin position
		//************************************************************
		private void TabFolders_MouseDown(object sender, MouseEventArgs e)
		{
			// Records where a possible tab drag started and which tab is then selected as the page
			// to move.
			m_tTabDragStartPosition = new Point(e.X, e.Y);
			m_tTabDragSource = this.TabFolders.SelectedTab;
		}


		//************************************************************
		// TabFolders_MouseMove: move tab based on mouse position
		//************************************************************
		private void TabFolders_MouseMove(object sender, MouseEventArgs e)
		{
			TabPage tHoverTab = null;
			Rectangle tDragBoxFromMouseDown = Rectangle.Empty;

			// Only a left-button move can start a tab drag.
			if (e.Button != MouseButtons.Left)
				return;
				
			// The zero-size box at the start point grows by SystemInformation.DragSize on each
			// side. With a 4x4 drag size and a start at (10,10) the box spans (6,6) to (14,14),
			// and the drag starts only once the pointer leaves it while over a tab.
			tDragBoxFromMouseDown = new Rectangle(m_tTabDragStartPosition, Size.Empty);
			tDragBoxFromMouseDown.Inflate(SystemInformation.DragSize);
			tHoverTab = HoverTab();
			
			if (tHoverTab != null) {
				if (!tDragBoxFromMouseDown.Contains(e.X, e.Y)) {
					// DoDragDrop blocks until the drop or cancel completes.
					TabFolders.DoDragDrop(tHoverTab, DragDropEffects.All);
				}
			}
			m_tTabDragStartPosition = Point.Empty;
		}

		//************************************************************
		// TabFolders_DragOver: allow drag of tabs based on mouse position
		//************************************************************
		private void TabFolders_DragOver(object sender, DragEventArgs e)
		{
			TabPage tTab = null;
			TabPage tHoverTab = null;

			// The hovered tab is found from the cursor's screen position, not from the event's
			// coordinates.
			tHoverTab = HoverTab();

			// Outside any tab header the drop is refused. For TabPage data the effect is Move, and
			// hovering the dragged tab itself leaves the destination unchanged.
			if (tHoverTab == null) {
				e.Effect = DragDropEffects.None;
			}
			else if (e.Data.GetDataPresent(typeof(TabPage))) {
				e.Effect = DragDropEffects.Move;
				tTab = (TabPage)e.Data.GetData(typeof(TabPage));
				if (tHoverTab == tTab)
					return;
				(TabFolders.GetTabRect(TabFolders.TabPages.IndexOf(tHoverTab))).Inflate(-3,-3);
			}
			// The destination follows the hovered tab and becomes null outside the headers, so a
			// drop there does nothing.
			m_tTabDragDest = tHoverTab;
		}

		//************************************************************
		// TabFolders_DragDrop: tabs swap pages
		//************************************************************
		private void TabFolders_DragDrop(object sender, DragEventArgs e)
		{
			// A swap needs distinct source and destination. The guard flag stops the selection
			// change from activating a child while pages are reordered, and both fields are
			// cleared for the next drag.
			if (m_tTabDragDest != null && m_tTabDragSource != null && m_tTabDragDest != m_tTabDragSource) {
				m_bNoTabIndexUpdate = true;
				SwapTabPages(m_tTabDragSource, m_tTabDragDest);
				TabFolders.SelectedTab = m_tTabDragDest;
				m_bNoTabIndexUpdate = false;
				m_tTabDragSource = null;
				m_tTabDragDest = null;
			}
		}

		//************************************************************
		// HoverTab: find current hovered tab
		//************************************************************
		private TabPage HoverTab()
		{
			// Cursor.Position is in screen coordinates and is converted to tab-control coordinates
			// before the header rectangles are tested; the first match wins.
			for (int i = 0; i <= TabFolders.TabCount - 1; i++) {
				if (TabFolders.GetTabRect(i).Contains(TabFolders.PointToClient(Cursor.Position))) {
					return TabFolders.TabPages[i];
				}
			}
			return null;
		}

		//************************************************************
		// SwapTabPages: swap tab pages
		//************************************************************
		private void SwapTabPages(TabPage tPage1, TabPage tPage2)
		{
			// The pages themselves stay in place; only their Text and Tag, the child link, shift.
			int iPage1 = TabFolders.TabPages.IndexOf(tPage1);
			int iPage2 = TabFolders.TabPages.IndexOf(tPage2);

			// Moving forward: for tabs A B C D and indices 0 to 2, the loop copies from the right,
			// giving B C C D, then A is written into index 2, giving B C A D.
			if (iPage1 < iPage2) {
                // Page1's text and tag are saved first, because the loop overwrites page1 before
                // page2 is set.
                String t = tPage1.Text;
				object o = tPage1.Tag;

				for (int i = iPage1; i < iPage2; i++) {
					TabFolders.TabPages[i].Text = TabFolders.TabPages[i + 1].Text;
					TabFolders.TabPages[i].Tag= TabFolders.TabPages[i + 1].Tag;
				}

				tPage2.Text = t;
				tPage2.Tag = o;
			}
			else {
				String t = tPage1.Text;
				object o = tPage1.Tag;

				// Moving backward: for tabs A B C D and indices 3 to 1, the loop copies from the
				// left, giving A B B C, then D goes into index 1, giving A D B C.
				for (int i = iPage1; i > iPage2; i--) {
                    TabFolders.TabPages[i].Text = TabFolders.TabPages[i - 1].Text;
                    TabFolders.TabPages[i].Tag = TabFolders.TabPages[i - 1].Tag;
				}

				tPage2.Text = t;
				tPage2.Tag = o;
			}
		}

		//************************************************************
		// CreateMDIChild: create new MDI child form
		//************************************************************
		private FrmChild CreateMDIChild(string sFileName)
		{
			FrmChild tChild = null;
			FrmChild tActiveChild= (FrmChild)ActiveMdiChild;
			bool bNewWindow = false;

			try {
				// A new child is made when multiple windows are allowed or none is active.
				// Otherwise the active child is reused, and null is returned if it declines to
				// save its changes.
				if (this.m_tOptions.m_bAllowMultipleWindows || tActiveChild == null) {
					tChild = new FrmChild(Font, m_tLanguage, ref m_tOptions, this);
					tChild.MdiParent = this;
					bNewWindow = true;
				}
				else {
					tChild = (FrmChild)ActiveMdiChild;
					if (tChild.PerformAction(FrmChild.ActionType.SaveChanges) == false) {
						return null;
					}
				}

				// An empty or non-existing name gives an empty document in the new or reused
				// child.
				if (sFileName != "" && File.Exists(sFileName)) {

					// If another window already has this file, that window is shown. The window
					// prepared here is then closed with its modified flag cleared, unless it is
					// that window itself, and null is returned.
					tActiveChild = FindMDIChild(sFileName,true);
					if (tActiveChild == null) {
						// Maximized before loading so the loaded document is shown in the
						// maximized child.
						tChild.WindowState = FormWindowState.Maximized;

						// On a failed load the child prepared above, new or reused, is closed with
						// its modified flag cleared, and null is returned.
						if (!LoadMDIChild(sFileName, tChild)) {
							tChild.m_bIsModified = false;
							tChild.Close();
							return null;
						}
					}
					else {
						if (tChild != tActiveChild) {
							tChild.m_bIsModified = false;
							tChild.Close();
						}
						ShowMDIChild(tActiveChild);
						return null;
					}
				} else {
					// The child, new or reused, is set to an empty document.
					tChild.NewMathSolverFile();
				}

				// Only new children get a tab; a reused child keeps its own. The page's Tag and
				// the child's m_tTabPage link the two, and the new tab is selected.
				if (bNewWindow) {
					TabPage tPage = new TabPage();
					tPage.Tag = tChild;
					tChild.m_tTabPage = tPage;

					TabFolders.TabPages.Add(tPage);
					TabFolders.SelectedIndex = TabFolders.TabPages.Count - 1;
					tChild.WindowState = FormWindowState.Maximized;
				}

				// After the menu refresh and title update the child is shown and its settings
				// applied. Any exception returns null.
				MenMain.Refresh();
				tChild.PerformAction(FrmChild.ActionType.UpdateTitles); 
				tChild.Show();
				UpdateMDIChildSettings(tChild);
			}
			catch (Exception) {
				return null;                                                        //cancel
			}
			return (tChild);
		}

		//************************************************************
		// RemoveMDIChild: remove tab
		//************************************************************
		public void RemoveMDIChildTab(FrmChild tChild)
		{
			// Looks the tab up by its Tag; nothing is removed when the child has no tab.
			int iIndex = GetMDIChildTabIndex(tChild);

			if (iIndex >= 0 && iIndex < TabFolders.TabPages.Count) {
				TabFolders.TabPages.RemoveAt(iIndex);
			}
		}

		//************************************************************
		// ShowMDIChild: show MDI child
		//************************************************************
		private void ShowMDIChild(FrmChild tChild)
		{                                                    
			// Selecting the tab fires TabFolders_SelectedIndexChanged when the index changes,
			// which activates the child; it is then raised and refreshed here as well.
			int iIndex = GetMDIChildTabIndex(tChild);

			if (iIndex >= 0 && iIndex < TabFolders.TabPages.Count)	{
				TabFolders.SelectedIndex = iIndex;
				tChild.BringToFront();	
				UpdateMDIChildSettings(tChild);
			}
		}

		//************************************************************
		// FindMDIChild: find MDI child
		//************************************************************
		private FrmChild FindMDIChild(string sFileName, bool bShowChild)
		{
			FrmChild tChild = null;

			// Paths are compared as exact strings, and an empty name never matches. With
			// bShowChild the match is also brought forward.
			for (int i = 0; i < MdiChildren.Length; i++) {
				tChild = (FrmChild)MdiChildren[i];
				if (tChild.m_sFileName == sFileName && sFileName != "") {
					if (bShowChild) {
						ShowMDIChild(tChild);
					}
					return tChild;
				}				
			}
			return (null);
		}

		//************************************************************
		// LoadMDIChild: load MDI child
		//************************************************************
		private bool LoadMDIChild(string sFileName, FrmChild tChild)
		{
			// After a successful load the file moves to the top of the recent list and the titles
			// are refreshed.
			if (tChild.LoadMathSolverFile(sFileName)) {
				AddRecent(sFileName, true);
				tChild.PerformAction(FrmChild.ActionType.UpdateTitles); // update title
				return true;
			}
			return false;
		}

		//************************************************************
		// GetMDIChildTabIndex: get index from MDI child
		//************************************************************
		private int GetMDIChildTabIndex(FrmChild tChild)
		{
			// Linear search by reference on each page's Tag. It returns -1 for null, for no match
			// or on any exception.
			try {
				if (tChild != null) {
					for (int i = 0; i < TabFolders.TabPages.Count; i++) {
						if (TabFolders.TabPages[i].Tag == tChild) {
							return i;
						}
					}
				}
			}
			catch (Exception){
				return -1;
            }
			return -1;
		}

		//************************************************************
		// UpdateMDIChildSettings: update MDI child windows colors
		//************************************************************
		public void UpdateMDIChildSettings(FrmChild tChild)
		{
			// Kept public so code outside this form can refresh a child's colors and settings.
			tChild.PerformAction(FrmChild.ActionType.UpdateSettings);
		}

		//************************************************************
		// SetLanguageMenu: set language menu items
		//************************************************************
		private void SetLanguageMenu(string sDefLanguage)
		{
			string sName = "";
			string sFileName = "";
			string sDef = "";

			// A separate ClassInit reads the list of languages, using m_sCharset instead of the
			// internal charset used for the language texts.
			ClassInit tLanguage = new ClassInit(false, m_tOptions.m_sCharsetInternal);
			tLanguage.SetCharset(m_tOptions.m_sCharset);

			m_tOptions.m_sLanguagesFile = m_tOptions.m_sHomeBase + ClassOptions.LANGUAGE_FILE;

			if (sDefLanguage != "") {
				sDef = sDefLanguage;
			}

			// The language file is cleared and the menu texts are set with no file loaded, so they
			// fall back to what m_tLanguage already holds or to the built-in defaults.
			m_tOptions.m_sLanguageFile = "";
			SetLanguage("");

			if (tLanguage.LoadFromFile(m_tOptions.m_sLanguagesFile, true))
			{
				// Without a saved name, the default language comes from the list file's
				// LANGUAGE_DEFAULT entry.
				if (sDef == "") {
					sDef = tLanguage.EntryGetString(ClassOptions.LANGUAGE_DEFAULT, "");
				}

				if (m_tOptions.m_sLanguageFile == "") {
					sName = tLanguage.EntryGetString(ClassOptions.LANGUAGE_NAME, "");
					sFileName = tLanguage.EntryGetString(ClassOptions.LANGUAGE_FILENAME, "");
					// Names and file names are read as parallel entry lists and advanced together
					// until either ends. The first name equal to sDef selects its file, relative
					// to the home folder.
					while (sName != "" && sFileName != "") {
						if (sName == sDef) {
							m_tOptions.m_sLanguageFile = m_tOptions.m_sHomeBase + sFileName;
							m_tOptions.m_sLanguageName = sDef;
							break;
						}
						sName = tLanguage.EntryGetNextString(ClassOptions.LANGUAGE_NAME);
						sFileName = tLanguage.EntryGetNextString(ClassOptions.LANGUAGE_FILENAME);
					}
				}

				// If no name matched, the path stays empty and the menus keep their fallback
				// texts.
				SetLanguage(m_tOptions.m_sLanguageFile);
			}

		}

		//************************************************************
		// SetLanguage: set menu language items
		//************************************************************
		private void SetLanguage(string sLanguageFile)
		{
			// The file is loaded only if it exists; the captions are reassigned either way.
			if (File.Exists(sLanguageFile)) {
				m_tLanguage.LoadFromFile(sLanguageFile, true);
			}

			// Each key is "FrmMain." plus the control name, and the second argument is the text
			// used when the language has no entry.
			this.MenFile.Text = m_tLanguage.EntryGetString("FrmMain.MenFile", "File");
			this.MenNew.Text = m_tLanguage.EntryGetString("FrmMain.MenNew", "New");
			this.MenOpen.Text = m_tLanguage.EntryGetString("FrmMain.MenOpen", "Open");
			this.MenSave.Text = m_tLanguage.EntryGetString("FrmMain.MenSave", "Save");
			this.MenSaveAs.Text = m_tLanguage.EntryGetString("FrmMain.MenSaveAs", "Save as...");
			this.MenSaveResult.Text = m_tLanguage.EntryGetString("FrmMain.MenSaveResult", "Save result");
			this.MenPrint.Text = m_tLanguage.EntryGetString("FrmMain.MenPrint", "Print");
			this.MenClose.Text = m_tLanguage.EntryGetString("FrmMain.MenClose", "Close");
			this.MenCloseAll.Text = m_tLanguage.EntryGetString("FrmMain.MenCloseAll", "Close all");
			this.MenCloseAllOthers.Text = m_tLanguage.EntryGetString("FrmMain.MenCloseAllOthers", "Close all but this");
			this.MenRecent.Text = m_tLanguage.EntryGetString("FrmMain.MenRecent", "Recent");
			this.MenClear.Text = m_tLanguage.EntryGetString("FrmMain.MenClear", "Clear");
			this.MenDeactivate.Text = m_tLanguage.EntryGetString("FrmMain.MenDeactivate", "Deactivate");
			this.MenProperties.Text = m_tLanguage.EntryGetString("FrmMain.MenProperties", "Properties");
			this.MenExit.Text = m_tLanguage.EntryGetString("FrmMain.MenExit", "Quit");
			
			this.MenEdit.Text = m_tLanguage.EntryGetString("FrmMain.MenEdit", "Edit");
			this.MenSolve.Text = m_tLanguage.EntryGetString("FrmMain.MenSolve", "Solve");
			this.MenCopyAll.Text = m_tLanguage.EntryGetString("FrmMain.MenCopyAll", "Copy all");
			this.MenClearAll.Text = m_tLanguage.EntryGetString("FrmMain.MenClearAll", "Clear all");
			this.MenSelectAll.Text = m_tLanguage.EntryGetString("FrmMain.MenSelectAll", "Select all");
			this.MenCopyEquation.Text = m_tLanguage.EntryGetString("FrmMain.MenCopyEquation", "Copy equation");
			this.MenCopyResult.Text = m_tLanguage.EntryGetString("FrmMain.MenCopyResult", "Copy result");

			this.MenView.Text = m_tLanguage.EntryGetString("FrmMain.MenView", "View");
			this.MenTabfolders.Text = m_tLanguage.EntryGetString("FrmMain.MenTabfolders", "Tabfolders");
			this.MenGraph.Text = m_tLanguage.EntryGetString("FrmMain.MenGraph", "Graph");
			this.MenOptions.Text = m_tLanguage.EntryGetString("FrmMain.MenOptions", "Options");
			this.MenLanguage.Text = m_tLanguage.EntryGetString("FrmMain.MenLanguage", "Language");
			
			this.MenWindow.Text = m_tLanguage.EntryGetString("FrmMain.MenWindow", "Window");
			this.MenTile.Text = m_tLanguage.EntryGetString("FrmMain.MenTile", "Tile horizontal");
			this.MenTileVertical.Text = m_tLanguage.EntryGetString("FrmMain.MenTileVertical", "Tile vertical");
			this.MenCascade.Text = m_tLanguage.EntryGetString("FrmMain.MenCascade", "Cascade");
			this.MenArrangeIcons.Text = m_tLanguage.EntryGetString("FrmMain.MenArrangeIcons", "Arrange icons");
			this.MenNext.Text = m_tLanguage.EntryGetString("FrmMain.MenNext", "Next");
			this.MenPrevious.Text = m_tLanguage.EntryGetString("FrmMain.MenPrevious", "Previous");
			this.MenAllowMultiple.Text = m_tLanguage.EntryGetString("FrmMain.MenAllowMultiple", "Allow multiple");

			this.MenHelp.Text = m_tLanguage.EntryGetString("FrmMain.MenHelp", "?");
			this.MenUsage.Text = m_tLanguage.EntryGetString("FrmMain.MenUsage", "Help");																
			this.MenLicense.Text = m_tLanguage.EntryGetString("FrmMain.MenLicense", "License");
			this.MenReadMe.Text = m_tLanguage.EntryGetString("FrmMain.MenReadMe", "Changes");
			this.MenCheckUpdate.Text = m_tLanguage.EntryGetString("FrmMain.MenCheckUpdate", "Check for update");	
			this.MenInfo.Text = m_tLanguage.EntryGetString("FrmMain.MenInfo", "Info");
			
			this.PopTabsCopyName.Text = m_tLanguage.EntryGetString("FrmMain.PopTabsCopyName", "Copy name");
			// The popup items reuse the Close captions, so they must be set after those menu
			// texts.
			this.PopTabsClose.Text = this.MenClose.Text;
			this.PopTabsCloseAllOthers.Text = this.MenCloseAllOthers.Text;
		}

		//************************************************************
		// Dispose: release components
		//************************************************************
		protected override void Dispose(bool disposing)
		{
			// components owns the tab popup menu, which is created with it as its container.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//************************************************************
		// InitializeComponent: create form controls
		//************************************************************
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMathSolver));
			this.MenMain = new MenuStrip();
			this.MenFile = new ToolStripMenuItem();
			this.MenNew = new ToolStripMenuItem();
			this.MenOpen = new ToolStripMenuItem();
			this.MenSave = new ToolStripMenuItem();
			this.MenSaveAs = new ToolStripMenuItem();
			this.MenSaveResult = new ToolStripMenuItem();
			this.MenPrint = new ToolStripMenuItem();
			this.MenClose = new ToolStripMenuItem();
			this.MenCloseAll = new ToolStripMenuItem();
			this.MenFileLine01 = new ToolStripSeparator();
			this.MenRecent = new ToolStripMenuItem();
			this.MenRecentLine = new ToolStripSeparator();
			this.MenClear = new ToolStripMenuItem();
			this.MenDeactivate = new ToolStripMenuItem();
			this.MenFileLine02 = new ToolStripSeparator();
			this.MenProperties = new ToolStripMenuItem();
			this.MenExit = new ToolStripMenuItem();
			this.MenEdit = new ToolStripMenuItem();
			this.MenSolve = new ToolStripMenuItem();
			this.MenCopyAll = new ToolStripMenuItem();
			this.MenClearAll = new ToolStripMenuItem();
			this.MenSelectAll = new ToolStripMenuItem();
			this.MenEditLine01 = new ToolStripSeparator();
			this.MenCopyEquation = new ToolStripMenuItem();
			this.MenCopyResult = new ToolStripMenuItem();
			this.MenView = new ToolStripMenuItem();
			this.MenTabfolders = new ToolStripMenuItem();
			this.MenGraph = new ToolStripMenuItem();
			this.MenViewLine01 = new ToolStripSeparator();
			this.MenOptions = new ToolStripMenuItem();
			this.MenLanguage = new ToolStripMenuItem();
			this.MenWindow = new ToolStripMenuItem();
			this.MenTile = new ToolStripMenuItem();
			this.MenTileVertical = new ToolStripMenuItem();
			this.MenCascade = new ToolStripMenuItem();
			this.MenArrangeIcons = new ToolStripMenuItem();
			this.MenNext = new ToolStripMenuItem();
			this.MenPrevious = new ToolStripMenuItem();
			this.MenWindowLine01 = new ToolStripSeparator();
			this.MenAllowMultiple = new ToolStripMenuItem();
			this.MenHelp = new ToolStripMenuItem();
			this.MenUsage = new ToolStripMenuItem();
			this.MenLicense = new ToolStripMenuItem();
			this.MenReadMe = new ToolStripMenuItem();
			this.MenCheckUpdate = new ToolStripMenuItem();
			this.MenHelpLine01 = new ToolStripSeparator();
			this.MenInfo = new ToolStripMenuItem();
			this.TabFolders = new TabControl();
			this.PopTabs = new ContextMenuStrip(this.components);
			this.PopTabsClose = new ToolStripMenuItem();
			this.PopTabsCopyName = new ToolStripMenuItem();
			this.OpdFile = new OpenFileDialog();
			this.SvdFile = new SaveFileDialog();
			this.SvdResult = new SaveFileDialog();
			this.MenCloseAllOthers = new ToolStripMenuItem();
			this.PopTabsCloseAllOthers = new ToolStripMenuItem();
			this.MenMain.SuspendLayout();
			this.PopTabs.SuspendLayout();
			this.SuspendLayout();
			// 
			// MenMain
			// 
			this.MenMain.Items.AddRange(new ToolStripItem[] { this.MenFile, this.MenEdit, this.MenView, this.MenWindow, this.MenHelp });
			this.MenMain.Location = new Point(0, 0);
			this.MenMain.Name = "MenMain";
			this.MenMain.Size = new Size(645, 25);
			this.MenMain.TabIndex = 3;
			this.MenMain.Text = "MenMain";
			// 
			// MenFile
			// 
			this.MenFile.DropDownItems.AddRange(new ToolStripItem[] { this.MenNew, this.MenOpen, this.MenSave, this.MenSaveAs, this.MenSaveResult, this.MenPrint, this.MenClose, this.MenCloseAll, this.MenCloseAllOthers, this.MenFileLine01, this.MenRecent, this.MenFileLine02, this.MenProperties, this.MenExit });
			this.MenFile.Name = "MenFile";
			this.MenFile.Size = new Size(39, 21);
			this.MenFile.Text = "File";
			// 
			// MenNew
			// 
			this.MenNew.Name = "MenNew";
			this.MenNew.ShortcutKeys = Keys.Control | Keys.N;
			this.MenNew.Size = new Size(184, 22);
			this.MenNew.Text = "New";
			this.MenNew.Click += new EventHandler(this.MenNew_Click);
			// 
			// MenOpen
			// 
			this.MenOpen.Name = "MenOpen";
			this.MenOpen.ShortcutKeys = Keys.Control | Keys.O;
			this.MenOpen.Size = new Size(184, 22);
			this.MenOpen.Text = "Open";
			this.MenOpen.Click += new EventHandler(this.MenOpen_Click);
			// 
			// MenSave
			// 
			this.MenSave.Name = "MenSave";
			this.MenSave.ShortcutKeys = Keys.Control | Keys.S;
			this.MenSave.Size = new Size(184, 22);
			this.MenSave.Text = "Save";
			this.MenSave.Click += new EventHandler(this.MenSave_Click);
			// 
			// MenSaveAs
			// 
			this.MenSaveAs.Name = "MenSaveAs";
			this.MenSaveAs.Size = new Size(184, 22);
			this.MenSaveAs.Text = "Save as...";
			this.MenSaveAs.Click += new EventHandler(this.MenSaveAs_Click);
			// 
			// MenSaveResult
			// 
			this.MenSaveResult.Name = "MenSaveResult";
			this.MenSaveResult.ShortcutKeys = Keys.Control | Keys.R;
			this.MenSaveResult.Size = new Size(184, 22);
			this.MenSaveResult.Text = "Save result";
			this.MenSaveResult.Click += new EventHandler(this.MenSaveResult_Click);
			// 
			// MenPrint
			// 
			this.MenPrint.Name = "MenPrint";
			this.MenPrint.ShortcutKeys = Keys.Control | Keys.P;
			this.MenPrint.Size = new Size(184, 22);
			this.MenPrint.Text = "Print";
			this.MenPrint.Click += new EventHandler(this.MenPrint_Click);
			// 
			// MenClose
			// 
			this.MenClose.Name = "MenClose";
			this.MenClose.Size = new Size(184, 22);
			this.MenClose.Text = "Close";
			this.MenClose.Click += new EventHandler(this.MenClose_Click);
			// 
			// MenCloseAll
			// 
			this.MenCloseAll.Name = "MenCloseAll";
			this.MenCloseAll.Size = new Size(184, 22);
			this.MenCloseAll.Text = "Close all";
			this.MenCloseAll.Click += new EventHandler(this.MenCloseAll_Click);
			// 
			// MenFileLine01
			// 
			this.MenFileLine01.Name = "MenFileLine01";
			this.MenFileLine01.Size = new Size(181, 6);
			// 
			// MenRecent
			// 
			this.MenRecent.DropDownItems.AddRange(new ToolStripItem[] { this.MenRecentLine, this.MenClear, this.MenDeactivate });
			this.MenRecent.Name = "MenRecent";
			this.MenRecent.Size = new Size(184, 22);
			this.MenRecent.Text = "Recent";
			// 
			// MenRecentLine
			// 
			this.MenRecentLine.Name = "MenRecentLine";
			this.MenRecentLine.Size = new Size(133, 6);
			// 
			// MenClear
			// 
			this.MenClear.Name = "MenClear";
			this.MenClear.Size = new Size(136, 22);
			this.MenClear.Text = "Clear";
			this.MenClear.Click += new EventHandler(this.MenClear_Click);
			// 
			// MenDeactivate
			// 
			this.MenDeactivate.Name = "MenDeactivate";
			this.MenDeactivate.Size = new Size(136, 22);
			this.MenDeactivate.Text = "Deactivate";
			this.MenDeactivate.Click += new EventHandler(this.MenDeactivate_Click);
			// 
			// MenFileLine02
			// 
			this.MenFileLine02.Name = "MenFileLine02";
			this.MenFileLine02.Size = new Size(181, 6);
			// 
			// MenProperties
			// 
			this.MenProperties.Name = "MenProperties";
			this.MenProperties.ShortcutKeys = Keys.Control | Keys.I;
			this.MenProperties.Size = new Size(184, 22);
			this.MenProperties.Text = "Properties";
			this.MenProperties.Click += new EventHandler(this.MenProperties_Click);
			// 
			// MenExit
			// 
			this.MenExit.Name = "MenExit";
			this.MenExit.ShortcutKeys = Keys.Control | Keys.Q;
			this.MenExit.Size = new Size(184, 22);
			this.MenExit.Text = "Exit";
			this.MenExit.Click += new EventHandler(this.MenExit_Click);
			// 
			// MenEdit
			// 
			this.MenEdit.DropDownItems.AddRange(new ToolStripItem[] { this.MenSolve, this.MenCopyAll, this.MenClearAll, this.MenSelectAll, this.MenEditLine01, this.MenCopyEquation, this.MenCopyResult });
			this.MenEdit.Name = "MenEdit";
			this.MenEdit.Size = new Size(42, 21);
			this.MenEdit.Text = "Edit";
			// 
			// MenSolve
			// 
			this.MenSolve.Name = "MenSolve";
			this.MenSolve.ShortcutKeys = Keys.Control | Keys.E;
			this.MenSolve.Size = new Size(179, 22);
			this.MenSolve.Text = "Solve";
			this.MenSolve.Click += new EventHandler(this.MenSolve_Click);
			// 
			// MenCopyAll
			// 
			this.MenCopyAll.Name = "MenCopyAll";
			this.MenCopyAll.Size = new Size(179, 22);
			this.MenCopyAll.Text = "Copy all";
			this.MenCopyAll.Click += new EventHandler(this.MenCopyAll_Click);
			// 
			// MenClearAll
			// 
			this.MenClearAll.Name = "MenClearAll";
			this.MenClearAll.ShortcutKeys = Keys.Control | Keys.Delete;
			this.MenClearAll.Size = new Size(179, 22);
			this.MenClearAll.Text = "Clear all";
			this.MenClearAll.Click += new EventHandler(this.MenClearAll_Click);
			// 
			// MenSelectAll
			// 
			this.MenSelectAll.Name = "MenSelectAll";
			this.MenSelectAll.Size = new Size(179, 22);
			this.MenSelectAll.Text = "Select all";
			this.MenSelectAll.Click += new EventHandler(this.MenSelectAll_Click);
			// 
			// MenEditLine01
			// 
			this.MenEditLine01.Name = "MenEditLine01";
			this.MenEditLine01.Size = new Size(176, 6);
			// 
			// MenCopyEquation
			// 
			this.MenCopyEquation.Name = "MenCopyEquation";
			this.MenCopyEquation.Size = new Size(179, 22);
			this.MenCopyEquation.Text = "Copy equation";
			this.MenCopyEquation.Click += new EventHandler(this.MenCopyEquation_Click);
			// 
			// MenCopyResult
			// 
			this.MenCopyResult.Name = "MenCopyResult";
			this.MenCopyResult.Size = new Size(179, 22);
			this.MenCopyResult.Text = "Copy result";
			this.MenCopyResult.Click += new EventHandler(this.MenCopyResult_Click);
			// 
			// MenView
			// 
			this.MenView.DropDownItems.AddRange(new ToolStripItem[] { this.MenTabfolders, this.MenGraph, this.MenViewLine01, this.MenOptions, this.MenLanguage });
			this.MenView.Name = "MenView";
			this.MenView.Size = new Size(47, 21);
			this.MenView.Text = "View";
			// 
			// MenTabfolders
			// 
			this.MenTabfolders.Checked = true;
			this.MenTabfolders.CheckState = CheckState.Checked;
			this.MenTabfolders.Name = "MenTabfolders";
			this.MenTabfolders.Size = new Size(158, 22);
			this.MenTabfolders.Text = "Tabfolders";
			this.MenTabfolders.Click += new EventHandler(this.MenTabfolders_Click);
			// 
			// MenGraph
			// 
			this.MenGraph.Name = "MenGraph";
			this.MenGraph.ShortcutKeys = Keys.Control | Keys.G;
			this.MenGraph.Size = new Size(158, 22);
			this.MenGraph.Text = "Graph";
			this.MenGraph.Click += new EventHandler(this.MenGraph_Click);
			// 
			// MenViewLine01
			// 
			this.MenViewLine01.Name = "MenViewLine01";
			this.MenViewLine01.Size = new Size(155, 6);
			// 
			// MenOptions
			// 
			this.MenOptions.Name = "MenOptions";
			this.MenOptions.Size = new Size(158, 22);
			this.MenOptions.Text = "Options";
			this.MenOptions.Click += new EventHandler(this.MenOptions_Click);
			// 
			// MenLanguage
			// 
			this.MenLanguage.Name = "MenLanguage";
			this.MenLanguage.Size = new Size(158, 22);
			this.MenLanguage.Text = "Language";
			this.MenLanguage.Click += new EventHandler(this.MenLanguage_Click);
			// 
			// MenWindow
			// 
			this.MenWindow.DropDownItems.AddRange(new ToolStripItem[] { this.MenTile, this.MenTileVertical, this.MenCascade, this.MenArrangeIcons, this.MenNext, this.MenPrevious, this.MenWindowLine01, this.MenAllowMultiple });
			this.MenWindow.Name = "MenWindow";
			this.MenWindow.Size = new Size(67, 21);
			this.MenWindow.Text = "Window";
			// 
			// MenTile
			// 
			this.MenTile.Name = "MenTile";
			this.MenTile.Size = new Size(157, 22);
			this.MenTile.Text = "Tile";
			this.MenTile.Click += new EventHandler(this.MenTile_Click);
			// 
			// MenTileVertical
			// 
			this.MenTileVertical.Name = "MenTileVertical";
			this.MenTileVertical.Size = new Size(157, 22);
			this.MenTileVertical.Text = "Tile vertical";
			this.MenTileVertical.Click += new EventHandler(this.MenTileVertical_Click);
			// 
			// MenCascade
			// 
			this.MenCascade.Name = "MenCascade";
			this.MenCascade.Size = new Size(157, 22);
			this.MenCascade.Text = "Cascade";
			this.MenCascade.Click += new EventHandler(this.MenCascade_Click);
			// 
			// MenArrangeIcons
			// 
			this.MenArrangeIcons.Name = "MenArrangeIcons";
			this.MenArrangeIcons.Size = new Size(157, 22);
			this.MenArrangeIcons.Text = "Arrange icons";
			this.MenArrangeIcons.Click += new EventHandler(this.MenArrangeIcons_Click);
			// 
			// MenNext
			// 
			this.MenNext.Name = "MenNext";
			this.MenNext.ShortcutKeys = Keys.F3;
			this.MenNext.Size = new Size(157, 22);
			this.MenNext.Text = "Next";
			this.MenNext.Click += new EventHandler(this.MenNext_Click);
			// 
			// MenPrevious
			// 
			this.MenPrevious.Name = "MenPrevious";
			this.MenPrevious.ShortcutKeys = Keys.F4;
			this.MenPrevious.Size = new Size(157, 22);
			this.MenPrevious.Text = "Previous";
			this.MenPrevious.Click += new EventHandler(this.MenPrevious_Click);
			// 
			// MenWindowLine01
			// 
			this.MenWindowLine01.Name = "MenWindowLine01";
			this.MenWindowLine01.Size = new Size(154, 6);
			// 
			// MenAllowMultiple
			// 
			this.MenAllowMultiple.Checked = true;
			this.MenAllowMultiple.CheckState = CheckState.Checked;
			this.MenAllowMultiple.Name = "MenAllowMultiple";
			this.MenAllowMultiple.Size = new Size(157, 22);
			this.MenAllowMultiple.Text = "Allow multiple";
			this.MenAllowMultiple.Click += new EventHandler(this.MenAllowMultiple_Click);
			// 
			// MenHelp
			// 
			this.MenHelp.DropDownItems.AddRange(new ToolStripItem[] { this.MenUsage, this.MenLicense, this.MenReadMe, this.MenCheckUpdate, this.MenHelpLine01, this.MenInfo });
			this.MenHelp.Name = "MenHelp";
			this.MenHelp.Size = new Size(26, 21);
			this.MenHelp.Text = "?";
			// 
			// MenUsage
			// 
			this.MenUsage.Name = "MenUsage";
			this.MenUsage.ShortcutKeys = Keys.F1;
			this.MenUsage.Size = new Size(176, 22);
			this.MenUsage.Text = "Help";
			this.MenUsage.Click += new EventHandler(this.MenUsage_Click);
			// 
			// MenLicense
			// 
			this.MenLicense.Name = "MenLicense";
			this.MenLicense.Size = new Size(176, 22);
			this.MenLicense.Text = "License";
			this.MenLicense.Click += new EventHandler(this.MenLicense_Click);
			// 
			// MenReadMe
			// 
			this.MenReadMe.Name = "MenReadMe";
			this.MenReadMe.Size = new Size(176, 22);
			this.MenReadMe.Text = "Changes";
			this.MenReadMe.Click += new EventHandler(this.MenReadMe_Click);
			// 
			// MenCheckUpdate
			// 
			this.MenCheckUpdate.Name = "MenCheckUpdate";
			this.MenCheckUpdate.Size = new Size(176, 22);
			this.MenCheckUpdate.Text = "Check for update";
			this.MenCheckUpdate.Click += new EventHandler(this.MenCheckUpdate_Click);
			// 
			// MenHelpLine01
			// 
			this.MenHelpLine01.Name = "MenHelpLine01";
			this.MenHelpLine01.Size = new Size(173, 6);
			// 
			// MenInfo
			// 
			this.MenInfo.Name = "MenInfo";
			this.MenInfo.Size = new Size(176, 22);
			this.MenInfo.Text = "Info";
			this.MenInfo.Click += new EventHandler(this.MenInfo_Click);
			// 
			// TabFolders
			// 
			this.TabFolders.AllowDrop = true;
			this.TabFolders.ContextMenuStrip = this.PopTabs;
			this.TabFolders.Dock = DockStyle.Top;
			this.TabFolders.Location = new Point(0, 25);
			this.TabFolders.Name = "TabFolders";
			this.TabFolders.SelectedIndex = 0;
			this.TabFolders.Size = new Size(645, 34);
			this.TabFolders.TabIndex = 5;
			this.TabFolders.SelectedIndexChanged += new EventHandler(this.TabFolders_SelectedIndexChanged);
			this.TabFolders.DragDrop += new DragEventHandler(this.TabFolders_DragDrop);
			this.TabFolders.DragOver += new DragEventHandler(this.TabFolders_DragOver);
			this.TabFolders.MouseDown += new MouseEventHandler(this.TabFolders_MouseDown);
			this.TabFolders.MouseMove += new MouseEventHandler(this.TabFolders_MouseMove);
			// 
			// PopTabs
			// 
			this.PopTabs.Items.AddRange(new ToolStripItem[] { this.PopTabsClose, this.PopTabsCloseAllOthers, this.PopTabsCopyName });
			this.PopTabs.Name = "PopTabs";
			this.PopTabs.Size = new Size(173, 92);
			// 
			// PopTabsClose
			// 
			this.PopTabsClose.Name = "PopTabsClose";
			this.PopTabsClose.Size = new Size(172, 22);
			this.PopTabsClose.Text = "Close";
			this.PopTabsClose.Click += new EventHandler(this.MenClose_Click);
			// 
			// PopTabsCopyName
			// 
			this.PopTabsCopyName.Name = "PopTabsCopyName";
			this.PopTabsCopyName.Size = new Size(172, 22);
			this.PopTabsCopyName.Text = "Copy name";
			this.PopTabsCopyName.Click += new EventHandler(this.PopTabsCopyName_Click);
			// 
			// OpdFile
			// 
			this.OpdFile.Filter = "(*.AEQ)|*.aeq|(*.TXT)|*.txt|(*.*)|*.*";
			// 
			// SvdFile
			// 
			this.SvdFile.Filter = "(*.AEQ)|*.aeq|(*.TXT)|*.txt|(*.*)|*.*";
			// 
			// SvdResult
			// 
			this.SvdResult.Filter = "(*.TXT)|*.txt|(*.*)|*.*";
			// 
			// MenCloseAllOthers
			// 
			this.MenCloseAllOthers.Name = "MenCloseAllOthers";
			this.MenCloseAllOthers.Size = new Size(184, 22);
			this.MenCloseAllOthers.Text = "Close all but this";
			this.MenCloseAllOthers.Click += new EventHandler(this.MenCloseAllOthers_Click);
			// 
			// PopTabsCloseAllOthers
			// 
			this.PopTabsCloseAllOthers.Name = "PopTabsCloseAllOthers";
			this.PopTabsCloseAllOthers.Size = new Size(172, 22);
			this.PopTabsCloseAllOthers.Text = "Close all but this";
			this.PopTabsCloseAllOthers.Click += new EventHandler(this.MenCloseAllOthers_Click);
			// 
			// FrmMathSolver
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(645, 407);
			this.Controls.Add(this.TabFolders);
			this.Controls.Add(this.MenMain);
			this.DoubleBuffered = true;
			this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.MenMain;
			this.Name = "FrmMathSolver";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Math Solver";
			this.FormClosing += new FormClosingEventHandler(this.FrmMathSolver_FormClosing);
			this.DragDrop += new DragEventHandler(this.FrmMathSolver_DragDrop);
			this.DragEnter += new DragEventHandler(this.FrmMathSolver_DragEnter);
			this.MenMain.ResumeLayout(false);
			this.MenMain.PerformLayout();
			this.PopTabs.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
