using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MathSolver
{
	//************************************************************
	// Language class: reads plain Key=Value lines (language files, the languages index and the
	// settings file). A key may stand on several lines; EntryGetNextString walks its values.
	//************************************************************
	public class ClassInit
	{
		private Dictionary<string, List<string>> m_tEntries;	// values of each key, in file order
		private Dictionary<string, int> m_tNextIndex;			// next value EntryGetNextString gives
		private string m_sCharset;

		//************************************************************
		// ClassInit: Constructor, keys are compared ignoring case unless bCaseSensitive is set
		//************************************************************
		public ClassInit(bool bCaseSensitive, string sCharset)
		{
			StringComparer tComparer = bCaseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;

			m_tEntries = new Dictionary<string, List<string>>(tComparer);
			m_tNextIndex = new Dictionary<string, int>(tComparer);
			m_sCharset = sCharset;
		}

		//************************************************************
		// SetCharset: set charset used to read files
		//************************************************************
		public void SetCharset(string sCharset)
		{
			m_sCharset = sCharset;
		}

		//************************************************************
		// LoadFromFile: read entries, bClearEntries drops what was loaded before
		//************************************************************
		public bool LoadFromFile(string sFile, bool bClearEntries)
		{
			string[] saLines;

			try {
				saLines = File.ReadAllLines(sFile, Encoding.GetEncoding(m_sCharset));
			}
			catch (Exception) {
				return false;
			}

			if (bClearEntries) {
				m_tEntries.Clear();
				m_tNextIndex.Clear();
			}

			foreach (string sLine in saLines) {
				int iEquals = sLine.IndexOf('=');
				// Lines without '=' (empty lines, comments) carry no entry.
				if (iEquals <= 0) {
					continue;
				}
				string sKey = sLine.Substring(0, iEquals).Trim();
				string sValue = sLine.Substring(iEquals + 1).Replace("\\r\\n", "\r\n");

				if (!m_tEntries.ContainsKey(sKey)) {
					m_tEntries[sKey] = new List<string>();
				}
				m_tEntries[sKey].Add(sValue);
			}
			return true;
		}

		//************************************************************
		// EntryGetString: first value of a key, else the default
		//************************************************************
		public string EntryGetString(string sKey, string sDefault)
		{
			if (!m_tEntries.ContainsKey(sKey)) {
				return sDefault;
			}
			m_tNextIndex[sKey] = 1;
			return m_tEntries[sKey][0];
		}

		//************************************************************
		// EntryGetNextString: next value of a key, "" when none is left
		//************************************************************
		public string EntryGetNextString(string sKey)
		{
			int iIndex = 0;

			if (!m_tEntries.ContainsKey(sKey)) {
				return "";
			}
			m_tNextIndex.TryGetValue(sKey, out iIndex);
			if (iIndex >= m_tEntries[sKey].Count) {
				return "";
			}
			m_tNextIndex[sKey] = iIndex + 1;
			return m_tEntries[sKey][iIndex];
		}
	}
}
