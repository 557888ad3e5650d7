/*
 * Keeps all program settings as public fields with built-in defaults, and moves them to and from
 * the settings file as Key=Value lines through ClassInit. InitHomeFolders sets the program and
 * per-user folders that other code joins file names onto. LoadIniFile overwrites a field only when
 * its key is present and parses, and SaveIniFile writes every field back in a form LoadIniFile
 * reads again. The window positions and color scheme are shared objects that forms read and
 * update, and the screen DPI is measured once for scaling pixel sizes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace MathSolver
{
	//************************************************************
	// Option class: settings of the program, kept in the settings file
	//************************************************************
	public class ClassOptions
	{
		public const string MATHSOLV_VERSION = "Version 1.0";
		public const string MATHSOLV_VERSION_CHECK_WEBLINK = "http://www.solver-home.example/";
		public const string MATHSOLV_VERSION_CHECK = "update.html?version=1.0";
		public const string MATHSOLV_EXTENSION = ".aeq";
		public const string MATHSOLV_LINEFEED = "\r\n";
		public const string MATHSOLV_FILE = "MathSolver.ini";
		public const string MATHSOLV_LICENSE_FILE = "License.txt";
		public const string MATHSOLV_README_FILE = "README.md";
		public const string MATHSOLV_EDITORFONT_DEF = "Courier New";
		public const int MATHSOLV_MAX_STYLES = 4;
		/// <summary>
		/// Sizes m_saRecentFiles and bounds the RecentFile0 to RecentFile7 keys that are read and
		/// written below.
		/// </summary>
		public const int MATHSOLV_MAX_RECENT = 8;

		public const string LANGUAGE_FILE = "Languages.ini";				// languages index
		/// <summary>
		/// Keys of the languages index; FrmLanguage walks paired LanguageName and LanguageFile
		/// values in step with EntryGetNextString.
		/// </summary>
		public const string LANGUAGE_NAME = "LanguageName";
		public const string LANGUAGE_FILENAME = "LanguageFile";
		public const string LANGUAGE_DEFAULT = "LanguageDefault";

		// Folders and files
		public string m_sAppDir = "";									// per-user settings folder
		public string m_sHomeBase = "";									// folder of MathSolver.exe
		public string m_sIniFile = "";
		public string m_sLicenseFile = "";
		public string m_sReadMeFile = "";
		public string m_sLanguagesFile = "";
		public string m_sLanguageFile = "";
		public string m_sLanguageName = "";
		/// <summary>
		/// Stays true until a non-empty LanguageName is loaded or a language is picked with OK in
		/// FrmLanguage.
		/// </summary>
		public bool m_bNoIniLanguageName = true;
		/// <summary>
		/// Captured once when the options object is created; the first element is the program
		/// itself.
		/// </summary>
		public string[] m_saArgs = Environment.GetCommandLineArgs();
		public string[] m_saRecentFiles = new string[MATHSOLV_MAX_RECENT];

		// Fonts
		public Font m_tFont = new Font("Microsoft Sans Serif", 9F);		// the designer's font
		public Font m_tEditorFont = new Font(MATHSOLV_EDITORFONT_DEF, 11.25F);
		public string m_sFontName = "";
		public float m_fFontSize = 9F;
		public string m_sEditorFontName = MATHSOLV_EDITORFONT_DEF;
		public float m_fEditorFontSize = 11.25F;
		public bool m_bUseBuildInFont = true;
		public bool m_bUseFontSettings = false;

		// Solver output
		public string m_sDecimalSeparator = ".";
		public string m_sEquivalentText = "<=>";
		public bool m_bAddNumbers = true;
		public bool m_bAddSpaces = true;
		public string m_sSolveByVariable = "x";

		// View
		public bool m_bShowTabfolders = true;
		public bool m_bAllowMultipleWindows = true;
		public bool m_bShowButtons = true;
		public bool m_bEnableHighlighting = true;
		public bool m_bScrollToLast = true;
		public bool m_bDeactivateRecent = false;
		public bool m_bGraphAxis = true;
		public bool m_bGraphGrid = true;

		// Files
		public string m_sCharset = "utf-8";
		public string m_sCharsetInternal = "utf-8";
		public string m_sCSVSeparator = ";";

		public ClassFormColors m_tFormColors = new ClassFormColors();
		/// <summary>
		/// Filled from WindowPos and GraphPos by LoadIniFile, and written back only when their
		/// bounds are not empty.
		/// </summary>
		public ClassWindowPosition m_tWindowPos = new ClassWindowPosition();
		public ClassWindowPosition m_tGraphPos = new ClassWindowPosition();

		private int m_iDPIValue;

		//************************************************************
		// ClassOptions: Constructor
		//************************************************************
		public ClassOptions()
		{
			// Every slot holds an empty string, not null, so saving before any load writes empty
			// RecentFile lines.
			for (int i=0; i<MATHSOLV_MAX_RECENT; i++) {
				m_saRecentFiles[i] = "";
			}
			// A Graphics for a zero window handle measures the screen; its horizontal DPI,
			// truncated to int, is kept for CalcDPIValue and the Graphics is disposed right after.
			using (Graphics tGraphics = Graphics.FromHwnd(IntPtr.Zero)) {
				m_iDPIValue = (int)tGraphics.DpiX;
			}
		}

		//************************************************************
		// InitHomeFolders: set program and settings folder
		//************************************************************
		public void InitHomeFolders(bool bCreateAppDir)
		{
			// GetDirectoryName drops the trailing separator, so one is added back for code that
			// joins by plain concatenation, such as FrmLanguage's m_sHomeBase plus a language file
			// name.
			m_sHomeBase = Path.GetDirectoryName(typeof(ClassOptions).Assembly.Location) + Path.DirectorySeparatorChar;
			m_sAppDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MathSolver") + Path.DirectorySeparatorChar;

			if (bCreateAppDir) {
				// CreateDirectory does nothing when the folder already exists.
				Directory.CreateDirectory(m_sAppDir);
			}
		}

		//************************************************************
		// LoadIniFile: load settings, a missing file leaves the defaults
		//************************************************************
		public void LoadIniFile(string sFile)
		{
			// Keys are matched ignoring case. The file is read with the charset in effect before
			// this load, so a CharsetInternal value found below only affects later reads and
			// saving.
			ClassInit tIni = new ClassInit(false, m_sCharsetInternal);

			if (!tIni.LoadFromFile(sFile, true)) {
				// On a missing or unreadable file no field changes, m_bNoIniLanguageName included.
				return;
			}

			m_sLanguageName = tIni.EntryGetString("LanguageName", "");
			m_bNoIniLanguageName = m_sLanguageName == "";
			for (int i=0; i<MATHSOLV_MAX_RECENT; i++) {
				// A missing RecentFile key clears that slot rather than keeping the old name.
				m_saRecentFiles[i] = tIni.EntryGetString("RecentFile" + i, "");
			}

			// The current field value is passed as the default, so a key absent from the file, or
			// a value that doesn't parse, leaves the field as it was.
			m_sFontName = tIni.EntryGetString("FontName", m_sFontName);
			m_fFontSize = GetIniFloat(tIni, "FontSize", m_fFontSize);
			m_sEditorFontName = tIni.EntryGetString("EditorFontName", m_sEditorFontName);
			m_fEditorFontSize = GetIniFloat(tIni, "EditorFontSize", m_fEditorFontSize);
			m_bUseBuildInFont = GetIniBool(tIni, "UseBuildInFont", m_bUseBuildInFont);
			m_bUseFontSettings = GetIniBool(tIni, "UseFontSettings", m_bUseFontSettings);

			m_sDecimalSeparator = tIni.EntryGetString("DecimalSeparator", m_sDecimalSeparator);
			m_sEquivalentText = tIni.EntryGetString("EquivalentText", m_sEquivalentText);
			m_bAddNumbers = GetIniBool(tIni, "AddNumbers", m_bAddNumbers);
			m_bAddSpaces = GetIniBool(tIni, "AddSpaces", m_bAddSpaces);
			m_sSolveByVariable = tIni.EntryGetString("SolveByVariable", m_sSolveByVariable);

			m_bShowTabfolders = GetIniBool(tIni, "ShowTabfolders", m_bShowTabfolders);
			m_bAllowMultipleWindows = GetIniBool(tIni, "AllowMultipleWindows", m_bAllowMultipleWindows);
			m_bShowButtons = GetIniBool(tIni, "ShowButtons", m_bShowButtons);
			m_bEnableHighlighting = GetIniBool(tIni, "EnableHighlighting", m_bEnableHighlighting);
			m_bScrollToLast = GetIniBool(tIni, "ScrollToLast", m_bScrollToLast);
			m_bDeactivateRecent = GetIniBool(tIni, "DeactivateRecent", m_bDeactivateRecent);
			m_bGraphAxis = GetIniBool(tIni, "GraphAxis", m_bGraphAxis);
			m_bGraphGrid = GetIniBool(tIni, "GraphGrid", m_bGraphGrid);

			m_sCharset = tIni.EntryGetString("Charset", m_sCharset);
			m_sCharsetInternal = tIni.EntryGetString("CharsetInternal", m_sCharsetInternal);
			m_sCSVSeparator = tIni.EntryGetString("CSVSeparator", m_sCSVSeparator);

			// A missing or damaged position key leaves that window position as it was.
			GetIniPosition(tIni, "WindowPos", m_tWindowPos);
			GetIniPosition(tIni, "GraphPos", m_tGraphPos);
		}

		//************************************************************
		// SaveIniFile: save settings
		//************************************************************
		public bool SaveIniFile(string sFile)
		{
			StringBuilder sbIni = new StringBuilder();

			// Without a language file the index's default decides at the next start.
			AddIniEntry(sbIni, "LanguageName", m_sLanguageFile == "" ? "" : m_sLanguageName);
			for (int i=0; i<MATHSOLV_MAX_RECENT; i++) {
				AddIniEntry(sbIni, "RecentFile" + i, m_saRecentFiles[i]);
			}

			AddIniEntry(sbIni, "FontName", m_sFontName);
			// Sizes are written with the invariant culture, so 11.25 stays 11.25 rather than
			// 11,25, matching GetIniFloat.
			AddIniEntry(sbIni, "FontSize", m_fFontSize.ToString(CultureInfo.InvariantCulture));
			AddIniEntry(sbIni, "EditorFontName", m_sEditorFontName);
			AddIniEntry(sbIni, "EditorFontSize", m_fEditorFontSize.ToString(CultureInfo.InvariantCulture));
			// Bools are written by ToString as True or False, which bool.TryParse in GetIniBool
			// reads back.
			AddIniEntry(sbIni, "UseBuildInFont", m_bUseBuildInFont);
			AddIniEntry(sbIni, "UseFontSettings", m_bUseFontSettings);

			AddIniEntry(sbIni, "DecimalSeparator", m_sDecimalSeparator);
			AddIniEntry(sbIni, "EquivalentText", m_sEquivalentText);
			AddIniEntry(sbIni, "AddNumbers", m_bAddNumbers);
			AddIniEntry(sbIni, "AddSpaces", m_bAddSpaces);
			AddIniEntry(sbIni, "SolveByVariable", m_sSolveByVariable);

			AddIniEntry(sbIni, "ShowTabfolders", m_bShowTabfolders);
			AddIniEntry(sbIni, "AllowMultipleWindows", m_bAllowMultipleWindows);
			AddIniEntry(sbIni, "ShowButtons", m_bShowButtons);
			AddIniEntry(sbIni, "EnableHighlighting", m_bEnableHighlighting);
			AddIniEntry(sbIni, "ScrollToLast", m_bScrollToLast);
			AddIniEntry(sbIni, "DeactivateRecent", m_bDeactivateRecent);
			AddIniEntry(sbIni, "GraphAxis", m_bGraphAxis);
			AddIniEntry(sbIni, "GraphGrid", m_bGraphGrid);

			AddIniEntry(sbIni, "Charset", m_sCharset);
			AddIniEntry(sbIni, "CharsetInternal", m_sCharsetInternal);
			AddIniEntry(sbIni, "CSVSeparator", m_sCSVSeparator);

			AddIniPosition(sbIni, "WindowPos", m_tWindowPos);
			AddIniPosition(sbIni, "GraphPos", m_tGraphPos);

			try {
				// Written with CharsetInternal, the charset LoadIniFile reads with; an unknown
				// charset name or a write error makes the method return false.
				File.WriteAllText(sFile, sbIni.ToString(), Encoding.GetEncoding(m_sCharsetInternal));
			}
			catch (Exception) {
				return false;
			}
			return true;
		}

		//************************************************************
		// AddIniEntry: add one Key=Value line
		//************************************************************
		private void AddIniEntry(StringBuilder sbIni, string sKey, object oValue)
		{
			// Each entry ends with CRLF; ClassInit splits a line at its first '=', so a value may
			// itself contain '=' but a key may not.
			sbIni.Append(sKey + "=" + oValue.ToString() + MATHSOLV_LINEFEED);
		}

		//************************************************************
		// AddIniPosition: add a window position as left,top,width,height,maximized
		//************************************************************
		private void AddIniPosition(StringBuilder sbIni, string sKey, ClassWindowPosition tPos)
		{
			// Empty bounds mean nothing was saved, so the key is left out and the next load keeps
			// the empty default.
			if (!tPos.m_tBounds.IsEmpty) {
				// For example, bounds at 100,50 sized 800 by 600 and maximized give
				// WindowPos=100,50,800,600,True.
				AddIniEntry(sbIni, sKey, string.Format("{0},{1},{2},{3},{4}", tPos.m_tBounds.X, tPos.m_tBounds.Y, tPos.m_tBounds.Width, tPos.m_tBounds.Height, tPos.m_bMaximized));
			}
		}

		//************************************************************
		// GetIniPosition: read a window position written by AddIniPosition
		//************************************************************
		private void GetIniPosition(ClassInit tIni, string sKey, ClassWindowPosition tPos)
		{
			// A missing key gives a single empty part after Split, which fails the length check.
			string[] saValues = tIni.EntryGetString(sKey, "").Split(',');
			int iLeft, iTop, iWidth, iHeight;

			// All four numbers must parse before anything is set, so a damaged entry leaves the
			// whole position untouched; a bad fifth part only turns maximized off.
			if (saValues.Length == 5 && int.TryParse(saValues[0], out iLeft) && int.TryParse(saValues[1], out iTop) &&
				int.TryParse(saValues[2], out iWidth) && int.TryParse(saValues[3], out iHeight)) {
				tPos.m_tBounds = new Rectangle(iLeft, iTop, iWidth, iHeight);
				tPos.m_bMaximized = GetIniBool(saValues[4], false);
			}
		}

		//************************************************************
		// GetIniBool: read a bool, else the default
		//************************************************************
		private bool GetIniBool(ClassInit tIni, string sKey, bool bDefault)
		{
			return GetIniBool(tIni.EntryGetString(sKey, ""), bDefault);
		}

		/// <summary>
		/// Used by the key-based overload and for the fifth field of a window position;
		/// bool.TryParse ignores case, so true and TRUE both count.
		/// </summary>
		private bool GetIniBool(string sValue, bool bDefault)
		{
			bool bValue;

			return bool.TryParse(sValue, out bValue) ? bValue : bDefault;
		}

		//************************************************************
		// GetIniFloat: read a number, else the default
		//************************************************************
		private float GetIniFloat(ClassInit tIni, string sKey, float fDefault)
		{
			float fValue;

			// The invariant culture lets a comma-decimal system locale still read 11.25;
			// NumberStyles.Float allows a sign, a decimal point and an exponent but no thousands
			// separators.
			return float.TryParse(tIni.EntryGetString(sKey, ""), NumberStyles.Float, CultureInfo.InvariantCulture, out fValue) ? fValue : fDefault;
		}

		//************************************************************
		// CreateFont: create font, the fallback for an empty name or a font that can't be made
		//************************************************************
		public Font CreateFont(string sName, float fSize, Font tFallback)
		{
			// An empty name means no font was chosen, so the caller's fallback object itself is
			// returned.
			if (sName == null || sName == "") {
				return tFallback;
			}
			try {
				return new Font(sName, fSize);
			}
			catch (Exception) {
				// The Font constructor throws, among other cases, for a size that isn't positive;
				// any such failure returns the fallback.
				return tFallback;
			}
		}

		//************************************************************
		// GetDPIValue: DPI of the screen
		//************************************************************
		public int GetDPIValue()
		{
			return m_iDPIValue;
		}

		//************************************************************
		// CalcDPIValue: scale a pixel value above 96 DPI
		//************************************************************
		public int CalcDPIValue(int iOriginValue)
		{
			// Only screens above the base are scaled. Multiplying before dividing keeps precision:
			// if the screen reports 144 and the base is 96, 10 becomes 1440 / 96 = 15, while 7
			// becomes 1008 / 96 = 10 after integer truncation.
			if (m_iDPIValue > ClassPrintPreviewText.CPPRV_DEF_DPI) {
				return iOriginValue * m_iDPIValue / ClassPrintPreviewText.CPPRV_DEF_DPI;
			}
			return iOriginValue;
		}

		//************************************************************
		// IsNonWindowsSystem: running on Linux or macOS
		//************************************************************
		public bool IsNonWindowsSystem()
		{
			return Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;
		}

		//************************************************************
		// StartProcess: open a file or web address with the system's handler
		//************************************************************
		public void StartProcess(string sFileOrURL)
		{
			try {
				// Any exception from Process.Start is swallowed, so a failed open gives the caller
				// no result and no message.
				Process.Start(sFileOrURL);
			}
			catch (Exception) {
			}
		}
	}
}
