using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace MathSolver
{
    /// <summary>
    /// Equation solver that rewrites an equation step by step until the variable is isolated.
    /// </summary>
    public partial class ClassAEQuartio
    {
        public static int CAEQ_MAX_STRING = 8192;
        public static int CAEQ_MAX_ERRORS = 40;
        public static int CAEQ_MAX_RULES = 256;
        public static int CAEQ_ERROR_NONE = 0;
        public static int CAEQ_DOUBLE_COUNT = 128;
        public static int CAEQ_FIELD_COUNT = 514;
        public static string CAEQ_LINEFEED = "\r\n";
        public static string CAEQ_FUNCTIONS = "!acs#ahc$ahs&aht,asn:atn;cos<exp>hcs@hsn[htn]lgt{log|sin}sqr~tan";
        public static string CAEQ_ERROR_BEGIN_DEF = "ERROR {0}: ";
        public static string CAEQ_ERROR_MESSAGE_DEF = "General equation fault, params: 1: {0} 2: {1} 3: {2}";
        public static string CAEQ_ERROR_PARAM_NA = "N/A";
        public static string CAEQ_DECIMALSEPARATOR_DEF = ".";
        public static string CAEQ_EQUIVALENTTEXT_DEF = "<=>";
        public static char CAEQ_SOLVEBYVARIABLE_DEF = 'x';
        public static char CAEQ_SOLVEBYVARIABLE_NONE = '\0';

        private int m_iLineCount;
        private int m_iLastError;
        private char m_cReplacementVariable;
        private string[] m_saErrors;
        private string[] m_saKufe;
        private string[] m_saLafe;
        private string[] m_saQufe;

        public string DecimalSeparator { get; set; }

        public string EquivalentText { get; set; }

        public char SolveByVariable { get; set; }

        public bool AddNumbers { get; set; }

        public bool AddSpaces { get; set; }

        public ClassAEQuartio()
        {
            m_iLastError = CAEQ_ERROR_NONE;
            m_iLineCount = 0;
            m_saKufe = new string[CAEQ_MAX_RULES];
            InitShortRules(ref m_saKufe);
            m_saLafe = new string[CAEQ_MAX_RULES];
            InitLongRules(ref m_saLafe);
            m_saQufe = new string[CAEQ_MAX_RULES];
            InitSquareRules(ref m_saQufe);
            m_saErrors = new string[CAEQ_MAX_ERRORS];
            InitErrors();
            AddNumbers = true;
            AddSpaces = true;
            DecimalSeparator = CAEQ_DECIMALSEPARATOR_DEF;
            EquivalentText = CAEQ_EQUIVALENTTEXT_DEF;
            SolveByVariable = CAEQ_SOLVEBYVARIABLE_DEF;
            m_cReplacementVariable = CAEQ_SOLVEBYVARIABLE_NONE;
        }

        private void InitErrors()
        {
            for (int iIndex = 0; iIndex < m_saErrors.Length; iIndex++)
            {
                string sMessage = string.Format(CAEQ_ERROR_BEGIN_DEF, iIndex) + CAEQ_ERROR_MESSAGE_DEF;
                SetError(iIndex, sMessage);
            }
        }

        /// <summary>
        /// Indices beyond the table are ignored. The defaults come from InitErrors.
        /// </summary>
        public void SetError(int iIndex, string sErrorMessage)
        {
            if (iIndex < m_saErrors.Length)
            {
                m_saErrors[iIndex] = sErrorMessage;
            }
        }

        /// <summary>
        /// Also records the index as the last error, so IsLastEquationSolved reports false
        /// afterwards.
        /// </summary>
        private string GetErrorMessage(int iErrorIndex, object oParam1, object oParam2, object oParam3)
        {
            string sFormat;
            string sParam1 = CAEQ_ERROR_PARAM_NA;
            string sParam2 = CAEQ_ERROR_PARAM_NA;
            string sParam3 = CAEQ_ERROR_PARAM_NA;
            if (iErrorIndex < m_saErrors.Length && iErrorIndex >= 0)
            {
                sFormat = m_saErrors[iErrorIndex];
            }
            else
            {
                sFormat = string.Format(CAEQ_ERROR_BEGIN_DEF, iErrorIndex) + CAEQ_ERROR_MESSAGE_DEF;
            }
            if (oParam1 != null)
            {
                sParam1 = oParam1.ToString();
            }
            if (oParam2 != null)
            {
                sParam2 = oParam2.ToString();
            }
            if (oParam3 != null)
            {
                sParam3 = oParam3.ToString();
            }
            string sMessage = string.Format(sFormat, sParam1, sParam2, sParam3);
            m_iLastError = iErrorIndex;
            return sMessage;
        }

        /// <summary>
        /// Errors are returned as the bare message, without formatting or renaming, so callers must
        /// check IsLastEquationSolved.
        /// </summary>
        public string GetEquationResult(string sEquation)
        {
            sEquation = ReplaceDecimalSeparatorToInternal(sEquation);
            string sInternal = ReformatSolveByVariable(sEquation, false);
            string sResult = SolveEquation(sInternal);
            if (m_iLastError != CAEQ_ERROR_NONE)
            {
                return sResult;
            }
            sResult = FormatOutput(sResult);
            sResult = ReformatSolveByVariable(sResult, true);
            return sResult;
        }

        /// <summary>
        /// The result ends with a line break, so the last element after Split is empty and the
        /// solution is the one before it.
        /// </summary>
        public string GetEquationResultFinal(string sEquation)
        {
            string[] saLines = GetEquationResult(sEquation).Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (!IsLastEquationSolved() || saLines.Length < 2)
            {
                return "";
            }
            return saLines[saLines.Length - 2];
        }

        /// <summary>
        /// Parses the number after '=' in the final line. Brackets around a negative value and a
        /// doubled leading minus are removed first. It returns false, with the default value, for
        /// anything not a plain real number, such as a complex result or one containing letters.
        /// </summary>
        public bool GetEquationResultValue(string sEquation, ref float fValue, float fDefault)
        {
            fValue = fDefault;
            try
            {
                // The equivalence text may hold '=' itself ("<=>"), so it is taken off first.
                string sFinal = GetEquationResultFinal(sEquation);
                string[] saParts = (EquivalentText != "" ? sFinal.Replace(EquivalentText, "") : sFinal).Split(new char[] { '=' });
                if (saParts.Length != 2)
                {
                    return false;
                }
                string sValue = ReplaceDecimalSeparatorToInternal(saParts[1]);
                if (sValue.IndexOf("(") != -1)
                {
                    sValue = sValue.Replace("(", "");
                    sValue = sValue.Replace(")", "");
                }
                if (sValue.IndexOf("--") == 0)
                {
                    sValue = sValue.Substring(2, sValue.Length - 2);
                }
                fValue = float.Parse(sValue, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                fValue = fDefault;
                return false;
            }
            return true;
        }

        public bool IsLastEquationSolved()
        {
            return m_iLastError == CAEQ_ERROR_NONE;
        }

        /// <summary>
        /// Runs on a fresh instance with the raw internal output, without FormatOutput. The
        /// expected line indices are therefore exact step counts.
        /// </summary>
        public bool RunEngineTest()
        {
            ClassAEQuartio tEngine = new ClassAEQuartio();
            string[] saLines;
            bool bPassed = true;
            saLines = tEngine.SolveEquation("3^(2*x+z)=2^(3*x+z)").Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (saLines.Length < 19 || saLines[18] != "x=-3.44247*z")
            {
                bPassed = false;
            }
            saLines = tEngine.SolveEquation("exp(x)=-1").Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (saLines.Length < 4 || saLines[3] != "x=3.14159*sqr(-1)")
            {
                bPassed = false;
            }
            saLines = tEngine.SolveEquation("3+x=3*x").Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (saLines.Length < 10 || saLines[9] != "x=1.5")
            {
                bPassed = false;
            }
            saLines = tEngine.SolveEquation("exp(x-1)=2+exp(2-x)").Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (saLines.Length < 28 || saLines[27] != "x=2.07442")
            {
                bPassed = false;
            }
            saLines = tEngine.SolveEquation("lgt(3*x+5)-1=lgt(x-1)").Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (saLines.Length < 21 || saLines[20] != "x=2.14286")
            {
                bPassed = false;
            }
            saLines = tEngine.SolveEquation("1/2*c^(d-x)=3*b^x").Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (saLines.Length < 14 || saLines[13] != "x=(-1.79176+d*log(c))/(log(b)+log(c))")
            {
                bPassed = false;
            }
            saLines = tEngine.SolveEquation("1/15*x^2+1/3*x-4=0").Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (saLines.Length < 22 || saLines[21] != "x=5.63941")
            {
                bPassed = false;
            }
            saLines = tEngine.SolveEquation("tan(x)=2*sin(x)").Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (saLines.Length < 20 || saLines[19] != "x=1.0472")
            {
                bPassed = false;
            }
            saLines = tEngine.SolveEquation("x-sqr(-x)+6=0").Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (saLines.Length < 26 || saLines[25] != "x=-4")
            {
                bPassed = false;
            }
            saLines = tEngine.SolveEquation("x=log(-1)*sqr(-1)").Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            if (saLines.Length < 6 || saLines[5] != "x=-3.14159")
            {
                bPassed = false;
            }
            return bPassed;
        }

        public string RemoveWhiteSpaces(string sString)
        {
            return Regex.Replace(sString, "\\s+", "");
        }

        public string ReplaceDecimalSeparatorToInternal(string sString)
        {
            // The comma is always treated as a decimal point, in addition to the configured
            // separator.
            return sString.Replace(",", CAEQ_DECIMALSEPARATOR_DEF).Replace(DecimalSeparator, CAEQ_DECIMALSEPARATOR_DEF);
        }

        /// <summary>
        /// Turns the internal lines into display lines. Every line after the first gets the
        /// equivalence text and, optionally, a number starting at 1.
        /// </summary>
        private string FormatOutput(string sString)
        {
            StringBuilder sbOutput = new StringBuilder("");
            if (sString == null || sString == "")
            {
                return "";
            }
            string[] saLines = sString.Split(new string[] { CAEQ_LINEFEED }, StringSplitOptions.None);
            for (int iLine = 0; iLine < saLines.Length; iLine++)
            {
                if (saLines[iLine] == "")
                {
                    continue;
                }
                saLines[iLine] = saLines[iLine].Replace(CAEQ_DECIMALSEPARATOR_DEF, DecimalSeparator);
                string sSource = saLines[iLine];
                string sLine = sSource;
                if (AddSpaces)
                {
                    sLine = "";
                    for (int iChar = 0; iChar < sSource.Length; iChar++)
                    {
                        char cChar = sSource[iChar];
                        // Operators get spaces on both sides, except one that ends the line.
                        if ((cChar == '+' || cChar == '*' || cChar == '/' || cChar == '=' || cChar == '^') && iChar + 1 < sSource.Length)
                        {
                            sLine = string.Concat(sLine, " ", cChar.ToString(), " ");
                            continue;
                        }
                        // A minus right after '=' or '(' is a sign and stays attached to its
                        // number.
                        if (iChar > 0 && cChar == '-' && sSource[iChar - 1] != '=' && sSource[iChar - 1] != '(')
                        {
                            sLine = string.Concat(sLine, " ", cChar.ToString(), " ");
                        }
                        else if (cChar != ' ')
                        {
                            sLine += cChar.ToString();
                        }
                    }
                }
                if (iLine > 0)
                {
                    if (EquivalentText != "")
                    {
                        sLine = EquivalentText + " " + sLine;
                    }
                    if (AddNumbers)
                    {
                        sLine = iLine.ToString() + ") " + sLine;
                    }
                }
                sbOutput.Append(sLine + CAEQ_LINEFEED);
            }
            return sbOutput.ToString();
        }

        /// <summary>
        /// Lets users solve for a letter other than x. On the way in, that letter and x swap
        /// through the first letter a..z missing from the equation; on the way out the swap is
        /// undone. If every letter is used, the equation passes through unchanged.
        /// </summary>
        public string ReformatSolveByVariable(string sEquation, bool bRestoreX)
        {
            string sResult = sEquation;
            bool bFound = false;
            if (SolveByVariable == CAEQ_SOLVEBYVARIABLE_DEF)
            {
                return sResult;
            }
            // Nothing was swapped on the way in, so there is nothing to undo.
            if (bRestoreX && m_cReplacementVariable == CAEQ_SOLVEBYVARIABLE_NONE)
            {
                return sEquation;
            }
            if (!bRestoreX)
            {
                m_cReplacementVariable = CAEQ_SOLVEBYVARIABLE_NONE;
                for (char cCandidate = 'a'; cCandidate <= 'z'; cCandidate++)
                {
                    bFound = false;
                    for (int iIndex = 0; iIndex < sEquation.Length; iIndex++)
                    {
                        bFound = IsVariableOnIndex(sEquation, iIndex, cCandidate);
                        if (bFound)
                        {
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        m_cReplacementVariable = cCandidate;
                        break;
                    }
                }
                if (m_cReplacementVariable != CAEQ_SOLVEBYVARIABLE_NONE)
                {
                    sResult = "";
                    for (int iIndex = 0; iIndex < sEquation.Length; iIndex++)
                    {
                        if (IsVariableOnIndex(sEquation, iIndex, SolveByVariable))
                        {
                            sResult += CAEQ_SOLVEBYVARIABLE_DEF.ToString();
                        }
                        else if (IsVariableOnIndex(sEquation, iIndex, CAEQ_SOLVEBYVARIABLE_DEF))
                        {
                            sResult += m_cReplacementVariable.ToString();
                        }
                        else
                        {
                            sResult += sEquation[iIndex].ToString();
                        }
                    }
                }
            }
            else if (bRestoreX && m_cReplacementVariable != CAEQ_SOLVEBYVARIABLE_NONE)
            {
                sResult = "";
                for (int iIndex = 0; iIndex < sEquation.Length; iIndex++)
                {
                    if (IsVariableOnIndex(sEquation, iIndex, m_cReplacementVariable))
                    {
                        sResult += CAEQ_SOLVEBYVARIABLE_DEF.ToString();
                    }
                    else if (IsVariableOnIndex(sEquation, iIndex, CAEQ_SOLVEBYVARIABLE_DEF))
                    {
                        sResult += SolveByVariable.ToString();
                    }
                    else
                    {
                        sResult += sEquation[iIndex].ToString();
                    }
                }
            }
            return sResult;
        }

        public string ReplaceVariable(string sEquation, char cVariable, string sReplacement)
        {
            string sResult = "";
            if (!sEquation.Contains(cVariable.ToString()))
            {
                return sEquation;
            }
            for (int iIndex = 0; iIndex < sEquation.Length; iIndex++)
            {
                if (IsVariableOnIndex(sEquation, iIndex, cVariable))
                {
                    sResult += sReplacement;
                }
                else
                {
                    sResult += sEquation[iIndex].ToString();
                }
            }
            return sResult;
        }

        /// <summary>
        /// True only for a lone letter: the neighbours must not be lowercase letters, so the x in
        /// "exp" does not count as a variable.
        /// </summary>
        private bool IsVariableOnIndex(string sEquation, int iIndex, char cVariable)
        {
            if (iIndex >= sEquation.Length)
            {
                return false;
            }
            if (sEquation[iIndex] != cVariable)
            {
                return false;
            }
            bool bPreviousFree = iIndex == 0 || sEquation[iIndex - 1] < 'a' || sEquation[iIndex - 1] > 'z';
            bool bNextFree = iIndex == sEquation.Length - 1 || sEquation[iIndex + 1] < 'a' || sEquation[iIndex + 1] > 'z';
            return bPreviousFree && bNextFree;
        }

        private bool IsVariableContained(string sEquation, char cVariable)
        {
            for (int iIndex = 0; iIndex < sEquation.Length; iIndex++)
            {
                if (IsVariableOnIndex(sEquation, iIndex, cVariable))
                {
                    return true;
                }
            }
            return false;
        }

        private void ReplacePlaceholders(ref string[] saArray)
        {
            for (int iIndex = 0; iIndex < saArray.Length; iIndex++)
            {
                if (saArray[iIndex] == null)
                {
                    break;
                }
                saArray[iIndex] = ReplacePlaceHolders(saArray[iIndex]);
            }
        }

        /// <summary>
        /// Maps the escapes \200..\212 to the characters 128..138. These are the reference codes of
        /// the fixed constants in daRefe and daImfe.
        /// </summary>
        private string ReplacePlaceHolders(string sValue)
        {
            return sValue.Replace("\\200", "\u0080").Replace("\\201", "\u0081").Replace("\\202", "\u0082").Replace("\\203", "\u0083").Replace("\\204", "\u0084").Replace("\\205", "\u0085").Replace("\\206", "\u0086").Replace("\\207", "\u0087").Replace("\\210", "\u0088").Replace("\\211", "\u0089").Replace("\\212", "\u008A");
        }

        /// <summary>
        /// Each rule is "pattern replacement". Letters a..w stand for any subexpression, and x
        /// stands for one that contains the solved variable. Backslash codes become number
        /// references through ReplacePlaceholders; \200 is 0 and \201..\212 are the constants set
        /// at the start of SolveEquation. Order matters: the first rule that matches is applied.
        /// </summary>
        private void InitShortRules(ref string[] saRules)
        {
            int iRule = 0;
            saRules[iRule++] = "a+x+x a+x*\\202\0";
            saRules[iRule++] = "a+x-x a\0";
            saRules[iRule++] = "a-x+x a\0";
            saRules[iRule++] = "a-x-x a-x*\\202\0";
            saRules[iRule++] = "x+x x*\\202\0";
            saRules[iRule++] = "x-x \\200\0";
            saRules[iRule++] = "-x+x \\200\0";
            saRules[iRule++] = "-x-x -x*\\202\0";
            saRules[iRule++] = "a*x*x a*x^\\202\0";
            saRules[iRule++] = "a*x/x a\0";
            saRules[iRule++] = "a/x*x a\0";
            saRules[iRule++] = "a/x/x a/x^\\202\0";
            saRules[iRule++] = "x*x x^\\202\0";
            saRules[iRule++] = "x/x \\201\0";
            saRules[iRule++] = "a*(b+x)/x a*(b/x+\\201)\0";
            saRules[iRule++] = "a*(b-x)/x a*(b/x-\\201)\0";
            saRules[iRule++] = "a*(b+c*x)/x a*(b/x+c)\0";
            saRules[iRule++] = "a*(b-c*x)/x a*(b/x-c)\0";
            saRules[iRule++] = "(a+x)/x a/x+\\201\0";
            saRules[iRule++] = "(a-x)/x a/x-\\201\0";
            saRules[iRule++] = "(a+b*x)/x a/x+b\0";
            saRules[iRule++] = "(a-b*x)/x a/x-b\0";
            saRules[iRule++] = "a/(b-x) -a/(-b+x)\0";
            saRules[iRule++] = "a/b*(c-x) -a/b*(-c+x)\0";
            saRules[iRule++] = "a*(b-x)/c -a*(-b+x)/c\0";
            saRules[iRule++] = "(a-x)/b -(-a+x)/b\0";
            saRules[iRule++] = "a/(b+x)*x a/(b/x+\\201)\0";
            saRules[iRule++] = "a/(b-x)*x a/(b/x-\\201)\0";
            saRules[iRule++] = "a/(b+c*x)*x a/(b/x+c)\0";
            saRules[iRule++] = "a/(b-c*x)*x a/(b/x-c)\0";
            saRules[iRule++] = "a+b*x+x a+(b+\\201)*x\0";
            saRules[iRule++] = "a+b*x-x a+(b-\\201)*x\0";
            saRules[iRule++] = "a-b*x+x a-(b-\\201)*x\0";
            saRules[iRule++] = "a-b*x-x a-(b+\\201)*x\0";
            saRules[iRule++] = "a*x+x (a+\\201)*x\0";
            saRules[iRule++] = "a*x-x (a-\\201)*x\0";
            saRules[iRule++] = "-a*x+x -(a-\\201)*x\0";
            saRules[iRule++] = "-a*x-x -(a+\\201)*x\0";
            saRules[iRule++] = "a+b*x+c*x a+(b+c)*x\0";
            saRules[iRule++] = "a+b*x-c*x a+(b-c)*x\0";
            saRules[iRule++] = "a-b*x+c*x a-(b-c)*x\0";
            saRules[iRule++] = "a-b*x-c*x a-(b+c)*x\0";
            saRules[iRule++] = "a*x+b*x (a+b)*x\0";
            saRules[iRule++] = "a*x-b*x (a-b)*x\0";
            saRules[iRule++] = "-a*x+b*x -(a-b)*x\0";
            saRules[iRule++] = "-a*x-b*x -(a+b)*x\0";
            saRules[iRule++] = "a+b/x+c/x a+(b+c)/x\0";
            saRules[iRule++] = "a+b/x-c/x a+(b-c)/x\0";
            saRules[iRule++] = "a-b/x+c/x a-(b-c)/x\0";
            saRules[iRule++] = "a-b/x-c/x a-(b+c)/x\0";
            saRules[iRule++] = "a/x+b/x (a+b)/x\0";
            saRules[iRule++] = "a/x-b/x (a-b)/x\0";
            saRules[iRule++] = "-a/x+b/x -(a-b)/x\0";
            saRules[iRule++] = "-a/x-b/x -(a+b)/x\0";
            saRules[iRule++] = "(-x)^\\202 x^\\202\0";
            saRules[iRule++] = "x^\\205 }(x)\0";
            saRules[iRule++] = "(a*x)^\\202 a^\\202*x^\\202\0";
            saRules[iRule++] = "(a/x)^\\202 a^\\202/x^\\202\0";
            saRules[iRule++] = "x^\\211 \\201/x\0";
            saRules[iRule++] = "x^\\212 \\201/x^\\202\0";
            saRules[iRule++] = "a^-x \\201/a^x\0";
            saRules[iRule++] = "a^(b*x) a^b^x\0";
            saRules[iRule++] = "a^x^x a^(x^\\202)\0";
            saRules[iRule++] = "a^(b/x)^c a^b^(c/x)\0";
            saRules[iRule++] = "a^x^b a^b^x\0";
            saRules[iRule++] = "a^b^c^x a^(b*c)^x\0";
            saRules[iRule++] = "x^a^b x^(a*b)\0";
            saRules[iRule++] = "a*x^b*x a*x^(b+\\201)\0";
            saRules[iRule++] = "a*x^b/x a*x^(b-\\201)\0";
            saRules[iRule++] = "a/x^b*x a*x^(-b+\\201)\0";
            saRules[iRule++] = "a/x^b/x a*x^(-b-\\201)\0";
            saRules[iRule++] = "x^a*x x^(a+\\201)\0";
            saRules[iRule++] = "x^a/x x^(a-\\201)\0";
            saRules[iRule++] = "a*x^b*x^c a*x^(b+c)\0";
            saRules[iRule++] = "a*x^b/x^c a*x^(b-c)\0";
            saRules[iRule++] = "a/x^b*x^c a*x^(-b+c)\0";
            saRules[iRule++] = "a/x^b/x^c a*x^(-b-c)\0";
            saRules[iRule++] = "x^a*x^b x^(a+b)\0";
            saRules[iRule++] = "x^a/x^b x^(a-b)\0";
            saRules[iRule++] = "a*b^x*c^x a*(b*c)^x\0";
            saRules[iRule++] = "a*b^x/c^x a*(b/c)^x\0";
            saRules[iRule++] = "a/b^x*c^x a*(\\201/b*c)^x\0";
            saRules[iRule++] = "a/b^x/c^x a*(\\201/b/c)^x\0";
            saRules[iRule++] = "a^x*b^x (a*b)^x\0";
            saRules[iRule++] = "a^x/b^x (a/b)^x\0";
            saRules[iRule++] = "a*b^(c/x)*d^(e/x) a*(b^c*d^e)^(\\201/x)\0";
            saRules[iRule++] = "a*b^(c/x)/d^(e/x) a*(b^c/d^e)^(\\201/x)\0";
            saRules[iRule++] = "a/b^(c/x)*d^(e/x) a/(b^c/d^e)^(\\201/x)\0";
            saRules[iRule++] = "a/b^(c/x)/d^(e/x) a/(b^c*d^e)^(\\201/x)\0";
            saRules[iRule++] = "a^(b/x)*c^(d/x) (a^b*c^d)^(\\201/x)\0";
            saRules[iRule++] = "a^(b/x)/c^(d/x) (a^b/c^d)^(\\201/x)\0";
            saRules[iRule++] = "}(a*x) }(a)*}(x)\0";
            saRules[iRule++] = "}(a/x) }(a)/}(x)\0";
            saRules[iRule++] = "}(x^a) x^(a/\\202)\0";
            saRules[iRule++] = "}(a^x) }(a)^x\0";
            saRules[iRule++] = "a*}(x)*x a*x^(\\201/\\202+\\201)\0";
            saRules[iRule++] = "a*}(x)/x a/}(x)\0";
            saRules[iRule++] = "a/}(x)*x a*}(x)\0";
            saRules[iRule++] = "a/}(x)/x a*x^(-\\201/\\202-\\201)\0";
            saRules[iRule++] = "}(x)*x x^(\\201/\\202+\\201)\0";
            saRules[iRule++] = "}(x)/x \\201/}(x)\0";
            saRules[iRule++] = "a*}(x)*x^b a*x^(\\201/\\202+b)\0";
            saRules[iRule++] = "a*}(x)/x^b a*x^(\\201/\\202-b)\0";
            saRules[iRule++] = "a/}(x)*x^b a*x^(-\\201/\\202+b)\0";
            saRules[iRule++] = "a/}(x)/x^b a*x^(-\\201/\\202-b)\0";
            saRules[iRule++] = "}(x)*x^a x^(\\201/\\202+a)\0";
            saRules[iRule++] = "}(x)/x^a x^(\\201/\\202-a)\0";
            saRules[iRule++] = "}(x)^a x^(a/\\202)\0";
            saRules[iRule++] = "}(}(x)) x^(\\201/\\204)\0";
            saRules[iRule++] = "<(a+x) <(a)*<(x)\0";
            saRules[iRule++] = "<(a-x) <(a)/<(x)\0";
            saRules[iRule++] = "<(-x) \\201/<(x)\0";
            saRules[iRule++] = "<(a*x) <(x)^a\0";
            saRules[iRule++] = "<(a)^x <(x)^a\0";
            saRules[iRule++] = "\\206^x <(x)\0";
            saRules[iRule++] = "\\207^x <(x)^\\202\0";
            saRules[iRule++] = "\\210^x }(<(x))\0";
            saRules[iRule++] = "a*<(x)*b^x a*(<(\\201)*b)^x\0";
            saRules[iRule++] = "a*<(x)/b^x a*(<(\\201)/b)^x\0";
            saRules[iRule++] = "a/<(x)*b^x a*(<(-\\201)*b)^x\0";
            saRules[iRule++] = "a/<(x)/b^x a*(<(-\\201)/b)^x\0";
            saRules[iRule++] = "<(x)*a^x (<(\\201)*a)^x\0";
            saRules[iRule++] = "<(x)/a^x (<(\\201)/a)^x\0";
            saRules[iRule++] = "{(a*x) {(a)+{(x)\0";
            saRules[iRule++] = "{(a/x) {(a)-{(x)\0";
            saRules[iRule++] = "{(x^a) a*{(x)\0";
            saRules[iRule++] = "{(a^x) {(a)*x\0";
            saRules[iRule++] = "a^{(x) x^{(a)\0";
            saRules[iRule++] = "{(}(x)) {(x)/\\202\0";
            saRules[iRule++] = "{(<(x)) x\0";
            saRules[iRule++] = "<({(x)) x\0";
            saRules[iRule++] = "](a*x) ](a)+](x)\0";
            saRules[iRule++] = "](a/x) ](a)-](x)\0";
            saRules[iRule++] = "](x^a) a*](x)\0";
            saRules[iRule++] = "](a^x) ](a)*x\0";
            saRules[iRule++] = "a^](x) x^](a)\0";
            saRules[iRule++] = "](}(x)) ](x)/\\202\0";
            saRules[iRule++] = "](<(x)) x/{(\\203)\0";
            saRules[iRule++] = "<(](x)) x^(\\201/{(\\203))\0";
            saRules[iRule++] = "!(;(x)) x\0";
            saRules[iRule++] = "#(>(x)) x\0";
            saRules[iRule++] = "$(@(x)) x\0";
            saRules[iRule++] = "&([(x)) x\0";
            saRules[iRule++] = ",(|(x)) x\0";
            saRules[iRule++] = ":(~(x)) x\0";
            saRules[iRule++] = ";(!(x)) x\0";
            saRules[iRule++] = ">(#(x)) x\0";
            saRules[iRule++] = "@($(x)) x\0";
            saRules[iRule++] = "[(&(x)) x\0";
            saRules[iRule++] = "|(,(x)) x\0";
            saRules[iRule++] = "~(:(x)) x\0";
            saRules[iRule++] = "!(|(x)) !(\\200)-x\0";
            saRules[iRule++] = ",(;(x)) !(\\200)-x\0";
            saRules[iRule++] = ";(,(x)) }(\\201-x^\\202)\0";
            saRules[iRule++] = ";(:(x)) \\201/}(\\201+x^\\202)\0";
            saRules[iRule++] = ">($(x)) }(\\201+x^\\202)\0";
            saRules[iRule++] = ">(&(x)) \\201/}(\\201-x^\\202)\0";
            saRules[iRule++] = "@(#(x)) }(x^\\202-\\201)\0";
            saRules[iRule++] = "@(&(x)) x/}(\\201-x^\\202)\0";
            saRules[iRule++] = "[(#(x)) }(x^\\202-\\201)/x\0";
            saRules[iRule++] = "[($(x)) x/}(\\201+x^\\202)\0";
            saRules[iRule++] = "|(!(x)) }(\\201-x^\\202)\0";
            saRules[iRule++] = "|(:(x)) x/}(\\201+x^\\202)\0";
            saRules[iRule++] = "~(!(x)) }(\\201-x^\\202)/x\0";
            saRules[iRule++] = "~(,(x)) x/}(\\201-x^\\202)\0";
            saRules[iRule++] = "<(#(x)) x+}(x^\\202-\\201)\0";
            saRules[iRule++] = "<($(x)) x+}(x^\\202+\\201)\0";
            saRules[iRule++] = "<(&(x)) }((\\201+x)/(\\201-x))\0";
            saRules[iRule++] = ">({(x)) (\\201/x+x)/\\202\0";
            saRules[iRule++] = "@({(x)) (x-\\201/x)/\\202\0";
            saRules[iRule++] = "[({(x)) (x^\\202-\\201)/(x^\\202+\\201)\0";
            saRules[iRule++] = ">(](x)) (\\201/x^(\\201/{(\\203))+x^(\\201/{(\\203)))/\\202\0";
            saRules[iRule++] = "@(](x)) (x^(\\201/{(\\203))-\\201/x^(\\201/{(\\203)))/\\202\0";
            saRules[iRule++] = "[(](x)) (x^(\\202/{(\\203))-\\201)/(x^(\\202/{(\\203))+\\201)\0";
            saRules[iRule++] = ";(x) }(\\201-|(x)^\\202)\0";
            saRules[iRule++] = ">(x) }(\\201+@(x)^\\202)\0";
            saRules[iRule++] = "[(x) @(x)/}(\\201+@(x)^\\202)\0";
            saRules[iRule++] = "~(x) |(x)/}(\\201-|(x)^\\202)\0";
            saRules[iRule++] = "!(x) ,(\\201)-,(x)\0";
            saRules[iRule++] = "$(a-x) -$(x-a)\0";
            saRules[iRule++] = ",(a-x) -,(x-a)\0";
            saRules[iRule++] = "@(a-x) -@(x-a)\0";
            saRules[iRule++] = "|(a-x) -|(x-a)\0";
            saRules[iRule++] = "$(-x) -$(x)\0";
            saRules[iRule++] = ",(-x) -,(x)\0";
            saRules[iRule++] = "@(-x) -@(x)\0";
            saRules[iRule++] = "|(-x) -|(x)\0";
            saRules[iRule++] = "@(\\205*x) }((>(x)-\\201)/\\202)\0";
            saRules[iRule++] = "|(\\205*x) }((\\201-;(x))/\\202)\0";
            // Slot iRule is left null. A CharPointer built from null reads as an empty rule, which
            // ends every scan, and ReplacePlaceholders also stops at the first null.
            for (int iEmpty = iRule + 1; iEmpty < saRules.Length; iEmpty++)
            {
                saRules[iEmpty] = "\0";
            }
            ReplacePlaceholders(ref saRules);
        }

        /// <summary>
        /// Expansion rules for products, squares, powers and sinh/sin of sums. They are applied
        /// only in modes 1 and 4.
        /// </summary>
        private void InitLongRules(ref string[] saRules)
        {
            int iRule = 0;
            saRules[iRule++] = "a*(b+x) a*b+a*x\0";
            saRules[iRule++] = "a*(b-x) a*b-a*x\0";
            saRules[iRule++] = "(a+x)*b a*b+b*x\0";
            saRules[iRule++] = "(a-x)*b a*b-b*x\0";
            saRules[iRule++] = "(a+x)/b a/b+x/b\0";
            saRules[iRule++] = "(a-x)/b a/b-x/b\0";
            saRules[iRule++] = "(a+x)^\\202 a^\\202+\\202*a*x+x^\\202\0";
            saRules[iRule++] = "(a-x)^\\202 a^\\202-\\202*a*x+x^\\202\0";
            saRules[iRule++] = "a^(b+x) a^b*a^x\0";
            saRules[iRule++] = "a^(b-x) a^b/a^x\0";
            saRules[iRule++] = "(a*x)^b a^b*x^b\0";
            saRules[iRule++] = "(a/x)^b a^b/x^b\0";
            saRules[iRule++] = "@(a+x) @(a)*>(x)+>(a)*@(x)\0";
            saRules[iRule++] = "|(a+x) |(a)*;(x)+;(a)*|(x)\0";
            saRules[iRule++] = "@(\\202*x) \\202*>(x)*@(x)\0";
            saRules[iRule++] = "|(\\202*x) \\202*;(x)*|(x)\0";
            for (int iEmpty = iRule + 1; iEmpty < saRules.Length; iEmpty++)
            {
                saRules[iEmpty] = "\0";
            }
            ReplacePlaceholders(ref saRules);
        }

        /// <summary>
        /// Completing the square for terms in x and x^2, and in x^2 and x^4. The x^4 rules first
        /// reorder so x^4 comes before x^2. Used only when x occurs exactly twice.
        /// </summary>
        private void InitSquareRules(ref string[] saRules)
        {
            int iRule = 0;
            saRules[iRule++] = "a+x^\\202+x a+(x+\\201/\\202)^\\202-\\201/\\204\0";
            saRules[iRule++] = "a+x^\\202-x a+(x-\\201/\\202)^\\202-\\201/\\204\0";
            saRules[iRule++] = "a-x^\\202+x a-(x-\\201/\\202)^\\202+\\201/\\204\0";
            saRules[iRule++] = "a-x^\\202-x a-(x+\\201/\\202)^\\202+\\201/\\204\0";
            saRules[iRule++] = "x^\\202+x (x+\\201/\\202)^\\202-\\201/\\204\0";
            saRules[iRule++] = "x^\\202-x (x-\\201/\\202)^\\202-\\201/\\204\0";
            saRules[iRule++] = "-x^\\202+x -(x-\\201/\\202)^\\202+\\201/\\204\0";
            saRules[iRule++] = "-x^\\202-x -(x+\\201/\\202)^\\202+\\201/\\204\0";
            saRules[iRule++] = "a+x^\\202+b*x a+(x+b/\\202)^\\202-b^\\202/\\204\0";
            saRules[iRule++] = "a+x^\\202-b*x a+(x-b/\\202)^\\202-b^\\202/\\204\0";
            saRules[iRule++] = "a-x^\\202+b*x a-(x-b/\\202)^\\202+b^\\202/\\204\0";
            saRules[iRule++] = "a-x^\\202-b*x a-(x+b/\\202)^\\202+b^\\202/\\204\0";
            saRules[iRule++] = "x^\\202+a*x (x+a/\\202)^\\202-a^\\202/\\204\0";
            saRules[iRule++] = "x^\\202-a*x (x-a/\\202)^\\202-a^\\202/\\204\0";
            saRules[iRule++] = "-x^\\202+a*x -(x-a/\\202)^\\202+a^\\202/\\204\0";
            saRules[iRule++] = "-x^\\202-a*x -(x+a/\\202)^\\202+a^\\202/\\204\0";
            saRules[iRule++] = "a+b*x^\\202+x a+(}(b)*x+\\201/\\202/}(b))^\\202-\\201/\\204/b\0";
            saRules[iRule++] = "a+b*x^\\202-x a+(}(b)*x-\\201/\\202/}(b))^\\202-\\201/\\204/b\0";
            saRules[iRule++] = "a-b*x^\\202+x a-(}(b)*x-\\201/\\202/}(b))^\\202+\\201/\\204/b\0";
            saRules[iRule++] = "a-b*x^\\202-x a-(}(b)*x+\\201/\\202/}(b))^\\202+\\201/\\204/b\0";
            saRules[iRule++] = "a*x^\\202+x (}(a)*x+\\201/\\202/}(a))^\\202-\\201/\\204/a\0";
            saRules[iRule++] = "a*x^\\202-x (}(a)*x-\\201/\\202/}(a))^\\202-\\201/\\204/a\0";
            saRules[iRule++] = "-a*x^\\202+x -(}(a)*x-\\201/\\202/}(a))^\\202+\\201/\\204/a\0";
            saRules[iRule++] = "-a*x^\\202-x -(}(a)*x+\\201/\\202/}(a))^\\202+\\201/\\204/a\0";
            saRules[iRule++] = "a+b*x^\\202+c*x a+(}(b)*x+c/\\202/}(b))^\\202-c^\\202/\\204/b\0";
            saRules[iRule++] = "a+b*x^\\202-c*x a+(}(b)*x-c/\\202/}(b))^\\202-c^\\202/\\204/b\0";
            saRules[iRule++] = "a-b*x^\\202+c*x a-(}(b)*x-c/\\202/}(b))^\\202+c^\\202/\\204/b\0";
            saRules[iRule++] = "a-b*x^\\202-c*x a-(}(b)*x+c/\\202/}(b))^\\202+c^\\202/\\204/b\0";
            saRules[iRule++] = "a*x^\\202+b*x (}(a)*x+b/\\202/}(a))^\\202-b^\\202/\\204/a\0";
            saRules[iRule++] = "a*x^\\202-b*x (}(a)*x-b/\\202/}(a))^\\202-b^\\202/\\204/a\0";
            saRules[iRule++] = "-a*x^\\202+b*x -(}(a)*x-b/\\202/}(a))^\\202+b^\\202/\\204/a\0";
            saRules[iRule++] = "-a*x^\\202-b*x -(}(a)*x+b/\\202/}(a))^\\202+b^\\202/\\204/a\0";
            saRules[iRule++] = "a+x^\\202+x^\\204 a+x^\\204+x^\\202\0";
            saRules[iRule++] = "a+x^\\202-x^\\204 a-x^\\204+x^\\202\0";
            saRules[iRule++] = "a-x^\\202+x^\\204 a+x^\\204-x^\\202\0";
            saRules[iRule++] = "a-x^\\202-x^\\204 a-x^\\204-x^\\202\0";
            saRules[iRule++] = "x^\\202+x^\\204 x^\\204+x^\\202\0";
            saRules[iRule++] = "x^\\202-x^\\204 -x^\\204+x^\\202\0";
            saRules[iRule++] = "-x^\\202+x^\\204 x^\\204-x^\\202\0";
            saRules[iRule++] = "-x^\\202-x^\\204 -x^\\204-x^\\202\0";
            saRules[iRule++] = "a+b*x^\\202+c*x^\\204 a+c*x^\\204+b*x^\\202\0";
            saRules[iRule++] = "a+b*x^\\202-c*x^\\204 a-c*x^\\204+b*x^\\202\0";
            saRules[iRule++] = "a-b*x^\\202+c*x^\\204 a+c*x^\\204-b*x^\\202\0";
            saRules[iRule++] = "a-b*x^\\202-c*x^\\204 a-c*x^\\204-b*x^\\202\0";
            saRules[iRule++] = "a*x^\\202+b*x^\\204 b*x^\\204+a*x^\\202\0";
            saRules[iRule++] = "a*x^\\202-b*x^\\204 -b*x^\\204+a*x^\\202\0";
            saRules[iRule++] = "-a*x^\\202+b*x^\\204 b*x^\\204-a*x^\\202\0";
            saRules[iRule++] = "-a*x^\\202-b*x^\\204 -b*x^\\204-a*x^\\202\0";
            saRules[iRule++] = "a+x^\\204+x^\\202 a+(x^\\202+\\201/\\202)^\\202-\\201/\\204\0";
            saRules[iRule++] = "a+x^\\204-x^\\202 a+(x^\\202-\\201/\\202)^\\202-\\201/\\204\0";
            saRules[iRule++] = "a-x^\\204+x^\\202 a-(x^\\202-\\201/\\202)^\\202+\\201/\\204\0";
            saRules[iRule++] = "a-x^\\204-x^\\202 a-(x^\\202+\\201/\\202)^\\202+\\201/\\204\0";
            saRules[iRule++] = "x^\\204+x^\\202 (x^\\202+\\201/\\202)^\\202-\\201/\\204\0";
            saRules[iRule++] = "x^\\204-x^\\202 (x^\\202-\\201/\\202)^\\202-\\201/\\204\0";
            saRules[iRule++] = "-x^\\204+x^\\202 -(x^\\202-\\201/\\202)^\\202+\\201/\\204\0";
            saRules[iRule++] = "-x^\\204-x^\\202 -(x^\\202+\\201/\\202)^\\202+\\201/\\204\0";
            saRules[iRule++] = "a+x^\\204+b*x^\\202 a+(x^\\202+b/\\202)^\\202-b^\\202/\\204\0";
            saRules[iRule++] = "a+x^\\204-b*x^\\202 a+(x^\\202-b/\\202)^\\202-b^\\202/\\204\0";
            saRules[iRule++] = "a-x^\\204+b*x^\\202 a-(x^\\202-b/\\202)^\\202+b^\\202/\\204\0";
            saRules[iRule++] = "a-x^\\204-b*x^\\202 a-(x^\\202+b/\\202)^\\202+b^\\202/\\204\0";
            saRules[iRule++] = "x^\\204+a*x^\\202 (x^\\202+a/\\202)^\\202-a^\\202/\\204\0";
            saRules[iRule++] = "x^\\204-a*x^\\202 (x^\\202-a/\\202)^\\202-a^\\202/\\204\0";
            saRules[iRule++] = "-x^\\204+a*x^\\202 -(x^\\202-a/\\202)^\\202+a^\\202/\\204\0";
            saRules[iRule++] = "-x^\\204-a*x^\\202 -(x^\\202+a/\\202)^\\202+a^\\202/\\204\0";
            saRules[iRule++] = "a+b*x^\\204+x^\\202 a+(}(b)*x^\\202+\\201/\\202/}(b))^\\202-\\201/\\204/b\0";
            saRules[iRule++] = "a+b*x^\\204-x^\\202 a+(}(b)*x^\\202-\\201/\\202/}(b))^\\202-\\201/\\204/b\0";
            saRules[iRule++] = "a-b*x^\\204+x^\\202 a-(}(b)*x^\\202-\\201/\\202/}(b))^\\202+\\201/\\204/b\0";
            saRules[iRule++] = "a-b*x^\\204-x^\\202 a-(}(b)*x^\\202+\\201/\\202/}(b))^\\202+\\201/\\204/b\0";
            saRules[iRule++] = "a*x^\\204+x^\\202 (}(a)*x^\\202+\\201/\\202/}(a))^\\202-\\201/\\204/a\0";
            saRules[iRule++] = "a*x^\\204-x^\\202 (}(a)*x^\\202-\\201/\\202/}(a))^\\202-\\201/\\204/a\0";
            saRules[iRule++] = "-a*x^\\204+x^\\202 -(}(a)*x^\\202-\\201/\\202/}(a))^\\202+\\201/\\204/a\0";
            saRules[iRule++] = "-a*x^\\204-x^\\202 -(}(a)*x^\\202+\\201/\\202/}(a))^\\202+\\201/\\204/a\0";
            saRules[iRule++] = "a+b*x^\\204+c*x^\\202 a+(}(b)*x^\\202+c/\\202/}(b))^\\202-c^\\202/\\204/b\0";
            saRules[iRule++] = "a+b*x^\\204-c*x^\\202 a+(}(b)*x^\\202-c/\\202/}(b))^\\202-c^\\202/\\204/b\0";
            saRules[iRule++] = "a-b*x^\\204+c*x^\\202 a-(}(b)*x^\\202-c/\\202/}(b))^\\202+c^\\202/\\204/b\0";
            saRules[iRule++] = "a-b*x^\\204-c*x^\\202 a-(}(b)*x^\\202+c/\\202/}(b))^\\202+c^\\202/\\204/b\0";
            saRules[iRule++] = "a*x^\\204+b*x^\\202 (}(a)*x^\\202+b/\\202/}(a))^\\202-b^\\202/\\204/a\0";
            saRules[iRule++] = "a*x^\\204-b*x^\\202 (}(a)*x^\\202-b/\\202/}(a))^\\202-b^\\202/\\204/a\0";
            saRules[iRule++] = "-a*x^\\204+b*x^\\202 -(}(a)*x^\\202-b/\\202/}(a))^\\202+b^\\202/\\204/a\0";
            saRules[iRule++] = "-a*x^\\204-b*x^\\202 -(}(a)*x^\\202+b/\\202/}(a))^\\202+b^\\202/\\204/a\0";
            for (int iEmpty = iRule + 1; iEmpty < saRules.Length; iEmpty++)
            {
                saRules[iEmpty] = "\0";
            }
            ReplacePlaceholders(ref saRules);
        }

        /// <summary>
        /// Inserts iAnza characters from sEink at iKettpos and shifts the tail, including its
        /// terminator, to the right. An iAnza of 0 means the whole source up to its terminator.
        /// </summary>
        private void StringInsert(ref CharPointer cpKett, int iKettpos, string sEink, int iEinkpos, int iAnza)
        {
            CharPointer cpEink = new CharPointer(sEink);
            StringInsert(ref cpKett, iKettpos, ref cpEink, iEinkpos, iAnza);
        }

        private void StringInsert(ref CharPointer cpKett, int iKettpos, ref CharPointer cpEink, int iEinkpos, int iAnza)
        {
            int iKettSaved = cpKett.Position;
            int iEinkSaved = cpEink.Position;
            cpKett.Position = iKettpos;
            cpEink.Position = iEinkpos;
            if (iAnza == 0)
            {
                while (cpEink.IncreasePossible(iAnza))
                {
                    iAnza++;
                }
            }
            CharPointer cpEnd = new CharPointer(cpKett);
            cpEnd.Position = cpKett.Position;
            // Finds the terminator, then copies backwards so the overlapping shift does not
            // overwrite unread characters.
            while (cpEnd.GetChar(cpEnd.Position++) != 0)
            {
            }
            while (cpKett.Position != cpEnd.Position)
            {
                cpEnd.Decrease();
                cpEnd.SetChar(cpEnd.Position + iAnza, cpEnd.GetChar());
            }
            while (iAnza-- > 0)
            {
                cpKett.SetChar(cpKett.Position, cpEink.GetChar(cpEink.Position));
                cpKett.Position++;
                cpEink.Position++;
            }
            cpKett.Position = iKettSaved;
            cpEink.Position = iEinkSaved;
        }

        /// <summary>
        /// Deletes iAnza characters by shifting the tail left. The loop copies the terminator too,
        /// so the string stays terminated.
        /// </summary>
        private void StringRemove(ref CharPointer cpKett, int iKettpos, int iAnza)
        {
            int iSaved = cpKett.Position;
            for (int iIndex = iKettpos; cpKett.GetChar(iIndex) != 0; iIndex++)
            {
                cpKett.SetChar(iIndex, cpKett.GetChar(iIndex + iAnza));
            }
            cpKett.Position = iSaved;
        }

        private int StringFind(string sKett, int iKettpos, char cBuch)
        {
            CharPointer cpKett = new CharPointer(sKett);
            return StringFind(ref cpKett, iKettpos, cBuch);
        }

        /// <summary>
        /// Returns the offset of cBuch counted from iKettpos, not from index 0, or -1 if it is not
        /// found before the terminator. Searching for '\0' gives the remaining length.
        /// </summary>
        private int StringFind(ref CharPointer cpKett, int iKettpos, char cBuch)
        {
            CharPointer cpSearch = new CharPointer(cpKett);
            int iSaved = cpKett.Position;
            int iResult = -1;
            cpKett.Position = iKettpos;
            cpSearch.Position = iKettpos;
            while (cpSearch.GetChar() != cBuch && cpSearch.Increase())
            {
            }
            if (cpSearch.GetChar() == cBuch)
            {
                iResult = cpSearch.Position - cpKett.Position;
            }
            cpKett.Position = iSaved;
            return iResult;
        }

        /// <summary>
        /// Relative comparison with a tolerance of 1e-7 of dLink. When dLink is zero, only an exact
        /// zero counts as equal.
        /// </summary>
        private bool IsEqual(double dLink, double dRech)
        {
            if (dLink != 0d)
            {
                return dRech / dLink > 0.9999999 && dRech / dLink < 1.0000001;
            }
            return dRech == 0d;
        }

        /// <summary>
        /// Builds a parallel rank string for the equation. Each '(' raises the nesting level by 8,
        /// and rank % 8 gives the role of a character: 0 for '=', 1 for +/-, 2 for * and /, 3 for a
        /// sign after * or /, 4 for '^', 5 for a sign after '^', 6 for a function symbol, and 7 for
        /// an operand (a letter or a number reference above 127). For example, "a*(b+x)" ranks as
        /// a=7, *=2, (=8, b=15, +=9, x=15, )=8. Every other routine reads these ranks instead of
        /// parsing the text again.
        /// </summary>
        private bool RankingOrder(ref CharPointer cpGlei, ref CharPointer cpRang)
        {
            int iPos = -1;
            char cLevel = '\0';
            while (cpGlei.GetChar(++iPos) != 0)
            {
                char cChar = cpGlei.GetChar(iPos);
                if (cChar == '(')
                {
                    cLevel = (char)(cLevel + 8);
                    cpRang.SetChar(iPos, cLevel);
                }
                if (cChar == ')')
                {
                    cpRang.SetChar(iPos, cLevel);
                    cLevel = (char)(cLevel - 8);
                }
                if (cChar == '+' || cChar == '-')
                {
                    char cPrevious = cpGlei.GetChar(iPos - 1);
                    cpRang.SetChar(iPos, (char)(cLevel + 1));
                    if (cPrevious == '+' || cPrevious == '-')
                    {
                        cpRang.SetChar(iPos, cpRang.GetChar(iPos - 1));
                    }
                    if (cPrevious == '*' || cPrevious == '/')
                    {
                        cpRang.SetChar(iPos, (char)(cLevel + 3));
                    }
                    if (cPrevious == '^')
                    {
                        cpRang.SetChar(iPos, (char)(cLevel + 5));
                    }
                }
                if (cChar == '*' || cChar == '/')
                {
                    cpRang.SetChar(iPos, (char)(cLevel + 2));
                }
                if (cChar == '^')
                {
                    cpRang.SetChar(iPos, (char)(cLevel + 4));
                }
                // Characters above 127 are number references: the code minus 128 indexes daRefe
                // and daImfe. They rank as operands, just like letters.
                if (cChar >= 'a' && cChar <= 'z' || cChar > 127)
                {
                    cpRang.SetChar(iPos, (char)(cLevel + 7));
                }
                if (StringFind("B!#$&,:;<>@[]{|}~", 0, cChar) >= 0)
                {
                    cpRang.SetChar(iPos, (char)(cLevel + 6));
                }
                if (cChar == '=')
                {
                    cpRang.SetChar(iPos, '\0');
                }
                // A rank of 248 or more no longer fits the scheme, which is about 31 nested
                // brackets, so the caller turns false into error 26.
                if (cpRang.GetChar(iPos) >= 248)
                {
                    return false;
                }
            }
            // Terminates the rank string at the same length as the equation, because callers walk
            // both strings in step.
            cpRang.SetChar(iPos, '\0');
            return true;
        }

        /// <summary>
        /// Renders the internal form as one output line. Function symbols become their three-letter
        /// names, and number references become decimal text. A complex value is written as
        /// a+b*sqr(-1) and put in brackets when the neighbouring ranks require it.
        /// </summary>
        private string GetOutputLine(ref CharPointer cpGlei, ref CharPointer cpRang, ref CharPointer cpFunk, ref double[] daRefe, ref double[] daImfe, ref CharPointer cpSpei)
        {
            int iPos = -1;
            int iFound, iEnd, iSign;
            double dValue;
            double dReal = 0d;
            double dImag = 0d;
            string sLine = "";
            while (cpGlei.GetChar(++iPos) != 0)
            {
                char cChar = cpGlei.GetChar(iPos);
                iFound = StringFind(ref cpFunk, cpFunk.Position, cChar);
                if ((cChar < 'a' || cChar > 'z') && iFound >= 0)
                {
                    // Copies the three letters that follow the symbol in the function table.
                    for (int iName = 0; iName < 3; iName++)
                    {
                        if (cpFunk.GetChar(iFound + 1 + iName) != 0)
                        {
                            sLine += cpFunk.GetChar(iFound + 1 + iName).ToString();
                        }
                    }
                    continue;
                }
                if (cChar <= 127)
                {
                    sLine += cChar.ToString();
                    continue;
                }

                // Imaginary part first (stored at offset 128), then the real part at the start
                for (int iPass = 1; iPass >= 0; iPass--)
                {
                    string sNumber;
                    if (iPass != 0)
                    {
                        dValue = dImag = daImfe[cChar - 128];
                        sNumber = dImag.ToString("e5", CultureInfo.InvariantCulture);
                        cpSpei.SetString(sNumber);
                    }
                    else
                    {
                        cpSpei.SetChar(128, '\0');
                        StringInsert(ref cpSpei, cpSpei.Position + 128, cpSpei.GetString(), 0, 0);
                        dValue = dReal = daRefe[cChar - 128];
                        sNumber = dReal.ToString("e5", CultureInfo.InvariantCulture);
                        cpSpei.SetString(cpSpei.Position, sNumber);
                    }
                    if ((iFound = StringFind(ref cpSpei, cpSpei.Position, 'E')) >= 0)
                    {
                        cpSpei.SetChar(iFound, 'e');
                    }
                    // Removes the '+' and the leading zeros of the exponent but keeps at least one
                    // digit, so "1.50000e+000" becomes "1.50000e0".
                    iFound = StringFind(ref cpSpei, cpSpei.Position, 'e');
                    if (cpSpei.GetChar(++iFound) == '-')
                    {
                        iFound++;
                    }
                    iEnd = iFound;
                    while ((cpSpei.GetChar(iEnd) == '+' || cpSpei.GetChar(iEnd) == '0') && cpSpei.GetChar(iEnd + 1) != 0)
                    {
                        iEnd++;
                    }
                    StringRemove(ref cpSpei, cpSpei.Position + iFound, iEnd - iFound);
                    // Between 1e-6 and 1e6 in magnitude the exponent form becomes fixed notation.
                    // Six zeros are padded on each side of the mantissa, then the '.' is moved by
                    // the exponent. For example, "1.50000e0" becomes "0000001.50000000000".
                    if (dValue > -1e+06 && dValue < -1e-06 || dValue > 1e-06 && dValue < 1e+06)
                    {
                        iSign = cpSpei.GetChar() == '-' ? 1 : 0;
                        StringInsert(ref cpSpei, cpSpei.Position + iSign, "000000", 0, 0);
                        iFound = StringFind(ref cpSpei, cpSpei.Position, 'e');
                        StringInsert(ref cpSpei, cpSpei.Position + iFound, "000000", 0, 0);
                        iFound += 7;
                        int.TryParse(cpSpei.GetString(cpSpei.Position + iFound), out iEnd);
                        cpSpei.SetChar(--iFound, '\0');
                        iFound = StringFind(ref cpSpei, cpSpei.Position, '.');
                        StringRemove(ref cpSpei, cpSpei.Position + iFound, 1);
                        StringInsert(ref cpSpei, cpSpei.Position + iFound + iEnd, ".", 0, 1);
                    }
                    // Strips leading zeros but keeps one before '.'. Trailing zeros are then cut
                    // back to the '.', and the '.' goes too if nothing follows it, so
                    // "0000001.50000000000" ends as "1.5".
                    iEnd = iFound = cpSpei.GetChar() == '-' ? 1 : 0;
                    while (cpSpei.GetChar(iEnd) == '0' && cpSpei.GetChar(iEnd + 1) != 0 && cpSpei.GetChar(iEnd + 1) != '.')
                    {
                        iEnd++;
                    }
                    StringRemove(ref cpSpei, cpSpei.Position + iFound, iEnd - iFound);
                    if ((iFound = StringFind(ref cpSpei, cpSpei.Position, 'e')) < 0)
                    {
                        iFound = StringFind(ref cpSpei, cpSpei.Position, '\0');
                    }
                    iEnd = iFound;
                    while (cpSpei.GetChar(--iEnd) == '0')
                    {
                    }
                    if (cpSpei.GetChar(iEnd) != '.')
                    {
                        iEnd++;
                    }
                    StringRemove(ref cpSpei, cpSpei.Position + iEnd, iFound - iEnd);
                }

                if (dReal != 0d)
                {
                    if (dImag < 0d)
                    {
                        // Brackets the complex sum when a neighbouring operator binds tighter than
                        // '+', or when a leading '-' or +/- could otherwise change its meaning.
                        if (cpRang.GetChar(iPos - 1) % 8 >= 1 || cpRang.GetChar(iPos + 1) % 8 >= 2)
                        {
                            sLine = string.Format("{0}({1}{2}*sqr(-1))", sLine, cpSpei.GetString(), cpSpei.GetString(128));
                        }
                        else
                        {
                            sLine = string.Format("{0}{1}{2}*sqr(-1)", sLine, cpSpei.GetString(), cpSpei.GetString(128));
                        }
                    }
                    if (dImag == 0d)
                    {
                        // A negative real number is bracketed only as the base of '^', so "-2^x"
                        // does not mean -(2^x).
                        if (dReal < 0d && cpRang.GetChar(iPos - 1) % 8 < 4 && cpRang.GetChar(iPos + 1) % 8 == 4)
                        {
                            sLine = string.Format("{0}({1})", sLine, cpSpei.GetString());
                        }
                        else
                        {
                            sLine = string.Format("{0}{1}", sLine, cpSpei.GetString());
                        }
                    }
                    if (dImag > 0d)
                    {
                        if (cpRang.GetChar(iPos - 1) % 8 >= 1 || cpRang.GetChar(iPos + 1) % 8 >= 2)
                        {
                            sLine = string.Format("{0}({1}+{2}*sqr(-1))", sLine, cpSpei.GetString(), cpSpei.GetString(128));
                        }
                        else
                        {
                            sLine = string.Format("{0}{1}+{2}*sqr(-1)", sLine, cpSpei.GetString(), cpSpei.GetString(128));
                        }
                    }
                }
                else if (dImag != 0d)
                {
                    if (cpRang.GetChar(iPos - 1) % 8 >= 2 || cpRang.GetChar(iPos + 1) % 8 == 4)
                    {
                        sLine = string.Format("{0}({1}*sqr(-1))", sLine, cpSpei.GetString(128));
                    }
                    else
                    {
                        sLine = string.Format("{0}{1}*sqr(-1)", sLine, cpSpei.GetString(128));
                    }
                }
                else
                {
                    sLine += "0";
                }
            }
            sLine += CAEQ_LINEFEED;
            // Caps the output at 255 lines. The empty return tells the caller to stop with error
            // 33.
            if (++m_iLineCount == 255)
            {
                return "";
            }
            return sLine;
        }

        /// <summary>
        /// Makes one simplification of signs or brackets and reports whether anything changed. The
        /// caller loops until it returns false. Each branch returns right after its change, because
        /// the ranks are then out of date.
        /// </summary>
        private bool BracketRemove(ref CharPointer cpGlei, ref CharPointer cpRang)
        {
            int iPos = -1;
            int iEnd;
            int iLowest = -1;
            int iOperator;
            while (cpGlei.GetChar(++iPos) != 0)
            {
                // Drops a redundant '+' at the start of a term or after an operator of equal or
                // higher rank.
                if (cpGlei.GetChar(iPos) == '+' && cpRang.GetChar(iPos - 1) <= cpRang.GetChar(iPos))
                {
                    StringRemove(ref cpGlei, cpGlei.Position + iPos, 1);
                    return true;
                }
                // Two adjacent signs of equal rank are merged: the first is flipped by XOR 6, so
                // '+' and '-' swap, and the second is removed.
                if (cpGlei.GetChar(iPos) == '-' && cpRang.GetChar(iPos - 1) == cpRang.GetChar(iPos))
                {
                    iOperator = cpGlei.GetChar(iPos - 1) ^ 6;
                    cpGlei.SetChar(iPos - 1, (char)iOperator);
                    StringRemove(ref cpGlei, cpGlei.Position + iPos, 1);
                    return true;
                }
            }
            iPos = -1;
            while (cpGlei.GetChar(++iPos) != 0)
            {
                // A '-' right after '*' or '/' is moved to the start of that product. For example,
                // "a*-b" becomes "-a*b".
                if (cpGlei.GetChar(iPos + 1) == '-' && cpRang.GetChar(iPos) % 8 == 2)
                {
                    iEnd = iPos;
                    while (cpRang.GetChar(--iEnd) >= cpRang.GetChar(iPos))
                    {
                    }
                    StringRemove(ref cpGlei, cpGlei.Position + iPos + 1, 1);
                    StringInsert(ref cpGlei, cpGlei.Position + iEnd + 1, "-", 0, 0);
                    return true;
                }
            }
            iPos = -1;
            while (cpGlei.GetChar(++iPos) != 0)
            {
                // Examines each bracket not belonging to a function. cMinRank is the lowest
                // operator rank directly inside it.
                if (cpGlei.GetChar(iPos) == '(' && cpRang.GetChar(iPos - 1) % 8 != 6)
                {
                    iEnd = iPos;
                    char cMinRank = (char)255;
                    while (cpRang.GetChar(++iEnd) != cpRang.GetChar(iPos))
                    {
                        if (cpRang.GetChar(iEnd) <= cMinRank)
                        {
                            iLowest = iEnd;
                            cMinRank = cpRang.GetChar(iLowest);
                        }
                    }
                    if (cMinRank % 8 == 1)
                    {
                        // A bracketed sum between +/- neighbours is opened. After a '-', every
                        // top-level sign inside is flipped first.
                        if (cpRang.GetChar(iPos - 1) % 8 <= 1 && cpRang.GetChar(iEnd + 1) % 8 <= 1)
                        {
                            if (cpGlei.GetChar(iPos - 1) == '-')
                            {
                                iEnd = iPos + 1;
                                while (cpRang.GetChar(++iEnd) != cpRang.GetChar(iPos))
                                {
                                    if (cpRang.GetChar(iEnd) == cMinRank)
                                    {
                                        iOperator = cpGlei.GetChar(iEnd) ^ 6;
                                        cpGlei.SetChar(iEnd, (char)iOperator);
                                    }
                                }
                            }
                            StringRemove(ref cpGlei, cpGlei.Position + iEnd, 1);
                            StringRemove(ref cpGlei, cpGlei.Position + iPos, 1);
                            return true;
                        }
                        // A bracket that starts with a sign has that sign pulled out in front of
                        // the '(', when a '^' does not bind it to a base.
                        if (iLowest == iPos + 1)
                        {
                            if (cpRang.GetChar(iPos - 1) % 8 >= 4 || cpRang.GetChar(iEnd + 1) % 8 < 4)
                            {
                                cpGlei.SetChar(iPos, cpGlei.GetChar(iPos + 1));
                                cpGlei.SetChar(iPos + 1, '(');
                                return true;
                            }
                        }
                    }
                    // A bracketed product between factors is opened. After '/', every '*' and '/'
                    // inside is swapped (XOR 5 maps 0x2A and 0x2F).
                    if (cMinRank % 8 == 2 && cpRang.GetChar(iPos - 1) % 8 <= 2 && cpRang.GetChar(iEnd + 1) % 8 <= 2)
                    {
                        if (cpGlei.GetChar(iPos - 1) == '/')
                        {
                            iEnd = iPos;
                            while (cpRang.GetChar(++iEnd) != cpRang.GetChar(iPos))
                            {
                                if (cpRang.GetChar(iEnd) == cMinRank)
                                {
                                    iOperator = cpGlei.GetChar(iEnd) ^ 5;
                                    cpGlei.SetChar(iEnd, (char)iOperator);
                                }
                            }
                        }
                        StringRemove(ref cpGlei, cpGlei.Position + iEnd, 1);
                        StringRemove(ref cpGlei, cpGlei.Position + iPos, 1);
                        return true;
                    }
                    // A bracketed power is opened unless it is itself a base or exponent of '^'.
                    if (cMinRank % 8 == 4 && cpRang.GetChar(iPos - 1) % 8 < 4)
                    {
                        StringRemove(ref cpGlei, cpGlei.Position + iEnd, 1);
                        StringRemove(ref cpGlei, cpGlei.Position + iPos, 1);
                        return true;
                    }
                    // A bracket holding only an operand or a function call is always redundant.
                    if (cMinRank % 8 >= 6)
                    {
                        StringRemove(ref cpGlei, cpGlei.Position + iEnd, 1);
                        StringRemove(ref cpGlei, cpGlei.Position + iPos, 1);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reorders the operands of one +/- or * and / chain. The operand holding the variable
        /// cBuch with the higher neighbouring rank is moved in front of the other part. This puts
        /// like terms into a stable order for the rule patterns. It returns true after one move.
        /// </summary>
        private bool Sort(ref CharPointer cpGlei, ref CharPointer cpRang, char cBuch, ref CharPointer cpSpei)
        {
            int iPos = -1;
            int iLeft, iRight;
            int iLeftHit = 0;
            int iRightHit = 0;
            char cRank, cLeftRank;
            char cRightRank = '\0';
            while (cpGlei.GetChar(++iPos) != 0)
            {
                if (cpRang.GetChar(iPos) % 8 != 1 && cpRang.GetChar(iPos) % 8 != 2)
                {
                    continue;
                }
                if (cpRang.GetChar(iPos - 1) <= cpRang.GetChar(iPos))
                {
                    continue;
                }
                cRightRank = (char)255;
                cLeftRank = (char)255;
                iLeft = iRight = iPos;
                cRank = cpRang.GetChar(iPos);
                while (cpRang.GetChar(--iLeft) > cRank)
                {
                    if (cpGlei.GetChar(iLeft) == cBuch)
                    {
                        if (cLeftRank == 255)
                        {
                            cLeftRank = '\0';
                        }
                        if (cpRang.GetChar(iLeft - 1) > cLeftRank)
                        {
                            iLeftHit = iLeft;
                            cLeftRank = cpRang.GetChar(iLeft - 1);
                        }
                        if (cpRang.GetChar(iLeft + 1) > cLeftRank)
                        {
                            iLeftHit = iLeft;
                            cLeftRank = cpRang.GetChar(iLeft + 1);
                        }
                    }
                }
                if (cpRang.GetChar(iLeft) != cpRang.GetChar(iPos))
                {
                    iLeft++;
                }
                while (cpRang.GetChar(++iRight) > cRank)
                {
                    if (cpGlei.GetChar(iRight) == cBuch)
                    {
                        if (cRightRank == 255)
                        {
                            cRightRank = '\0';
                        }
                        if (cpRang.GetChar(iRight - 1) >= cRightRank)
                        {
                            iRightHit = iRight;
                            cRightRank = cpRang.GetChar(iRight - 1);
                        }
                        if (cpRang.GetChar(iRight + 1) >= cRightRank)
                        {
                            iRightHit = iRight;
                            cRightRank = cpRang.GetChar(iRight + 1);
                        }
                    }
                }
                // When both sides score the same, the comparison moves outward along the ranks
                // until they differ.
                if (cLeftRank == cRightRank && cRightRank != 255)
                {
                    cRightRank = '\0';
                    cLeftRank = '\0';
                    while (cpRang.GetChar(--iLeftHit) == cpRang.GetChar(--iRightHit) && cpRang.GetChar(iRightHit) > cRank)
                    {
                    }
                    if (cpRang.GetChar(iLeftHit) > cRank || cpRang.GetChar(iRightHit) > cRank)
                    {
                        cLeftRank = cpRang.GetChar(iLeftHit);
                        cRightRank = cpRang.GetChar(iRightHit);
                    }
                    while (cpRang.GetChar(++iLeftHit) == cpRang.GetChar(++iRightHit) && cpRang.GetChar(iLeftHit) > cRank)
                    {
                    }
                    if (cpRang.GetChar(iLeftHit) > cRank || cpRang.GetChar(iRightHit) > cRank)
                    {
                        if (cpRang.GetChar(iLeftHit) > cLeftRank)
                        {
                            cLeftRank = cpRang.GetChar(iLeftHit);
                        }
                        if (cpRang.GetChar(iRightHit) > cRightRank)
                        {
                            cRightRank = cpRang.GetChar(iRightHit);
                        }
                    }
                }
                if (cLeftRank < cRightRank)
                {
                    cpSpei.SetChar('\0');
                    if (cRank % 8 == 1)
                    {
                        StringInsert(ref cpSpei, cpSpei.Position, ref cpGlei, cpGlei.Position + iPos, iRight - iPos);
                        StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), "+", 0, 0);
                    }
                    if (cRank % 8 == 2)
                    {
                        if (cpRang.GetChar(iLeft) == cRank)
                        {
                            StringInsert(ref cpSpei, cpSpei.Position, ref cpGlei, cpGlei.Position + iPos, iRight - iPos);
                        }
                        else
                        {
                            // Moving a divisor to the front makes it "1/divisor*" so the meaning
                            // is preserved.
                            if (cpGlei.GetChar(iPos) == '/')
                            {
                                StringInsert(ref cpSpei, cpSpei.Position, ReplacePlaceHolders("\\201/"), 0, 0);
                            }
                            StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ref cpGlei, cpGlei.Position + iPos + 1, iRight - iPos - 1);
                            StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), "*", 0, 0);
                        }
                    }
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, 0, '\0'), ref cpGlei, cpGlei.Position + iLeft, iPos - iLeft);
                    StringRemove(ref cpGlei, cpGlei.Position + iLeft, iRight - iLeft);
                    StringInsert(ref cpGlei, cpGlei.Position + iLeft, ref cpSpei, cpSpei.Position, 0);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves everything except the operand at iSpal to the other side of '='. The operation is
        /// inverted by the rank of the top-level operator: +/- becomes subtraction, * and / become
        /// division or multiplication, '^' becomes log division or a root, and a function becomes
        /// its inverse. It returns false when the side was already a single operand (rank 7).
        /// </summary>
        private bool Reorder(ref CharPointer cpGlei, ref CharPointer cpRang, int iSpal, ref CharPointer cpSpei)
        {
            int iPos, iLeftSide, iFlag;
            char cMinRank = (char)255;
            cpSpei.SetChar('\0');
            iLeftSide = 0;
            iPos = StringFind(ref cpGlei, cpGlei.Position, '=');
            if (iSpal < iPos)
            {
                iLeftSide = 1;
            }
            if (iLeftSide != 0)
            {
                StringInsert(ref cpSpei, cpSpei.Position, ref cpGlei, cpGlei.Position + iPos + 1, 0);
                cpGlei.SetChar(iPos, '\0');
            }
            else
            {
                StringInsert(ref cpSpei, cpSpei.Position, ref cpGlei, cpGlei.Position, iPos);
                StringRemove(ref cpGlei, cpGlei.Position, iPos + 1);
                // Rank 1 is written where the '=' was, so the search below still finds a +/-
                // boundary after the left side is removed.
                cpRang.SetChar(iPos, '\u0001');
                StringRemove(ref cpRang, cpRang.Position, iPos + 1);
                iSpal -= iPos + 1;
            }
            iPos = -1;
            while (cpRang.GetChar(++iPos) != 0)
            {
                if (cpRang.GetChar(iPos) < cMinRank)
                {
                    cMinRank = cpRang.GetChar(iPos);
                }
            }
            if (cMinRank <= 2)
            {
                iPos = iSpal;
                while (cpRang.GetChar(++iPos) > cMinRank)
                {
                }
            }
            if (cMinRank == 1)
            {
                // With a second +/- at the lowest rank, only the operand at iSpal is moved, with
                // its sign flipped. Otherwise the whole side is negated by wrapping the other side
                // in "-(...)".
                if (StringFind(ref cpRang, cpRang.Position + 1, '\u0001') >= 0)
                {
                    if (cpGlei.GetChar(iSpal - 1) == '-')
                    {
                        StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), "+", 0, 0);
                    }
                    else
                    {
                        StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), "-", 0, 0);
                    }
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ref cpGlei, cpGlei.Position + iSpal, iPos - iSpal);
                    iFlag = iSpal != 0 ? 1 : 0;
                    StringRemove(ref cpGlei, cpGlei.Position + iSpal - iFlag, iPos - iSpal + iFlag);
                }
                else
                {
                    StringInsert(ref cpSpei, cpSpei.Position, "-(", 0, 0);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ")", 0, 0);
                    StringRemove(ref cpGlei, cpGlei.Position, 1);
                }
            }
            if (cMinRank == 2)
            {
                // The else branch is a side that starts with a division, as in c/(...). It becomes
                // numerator/(other side), and the operators inside the divisor are swapped.
                if (iSpal != 0 || cpGlei.GetChar(iPos) != '/')
                {
                    StringInsert(ref cpSpei, cpSpei.Position, "(", 0, 0);
                    if (cpGlei.GetChar(iSpal - 1) == '/')
                    {
                        StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ")*", 0, 0);
                    }
                    else
                    {
                        StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ")/", 0, 0);
                    }
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ref cpGlei, cpGlei.Position + iSpal, iPos - iSpal);
                    iFlag = iSpal != 0 ? 1 : 0;
                    StringRemove(ref cpGlei, cpGlei.Position + iSpal - iFlag, iPos - iSpal + 1);
                }
                else
                {
                    StringInsert(ref cpSpei, cpSpei.Position, ref cpGlei, cpGlei.Position, iPos);
                    StringInsert(ref cpSpei, cpSpei.Position + iPos, "/(", 0, 0);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ")", 0, 0);
                    while (cpGlei.GetChar(++iSpal) != 0)
                    {
                        if (cpRang.GetChar(iSpal) == 2)
                        {
                            iFlag = cpGlei.GetChar(iSpal) ^ 5;
                            cpGlei.SetChar(iSpal, (char)iFlag);
                        }
                    }
                    StringRemove(ref cpGlei, cpGlei.Position, iPos + 1);
                }
            }
            if (cMinRank == 4)
            {
                // Finds the last top-level '^' on this side. A base holding x is solved by
                // log(other)/log(base); an exponent holding x is solved by other^(1/exponent).
                iPos = 0;
                while (StringFind(ref cpRang, cpRang.Position + iPos, '\u0004') >= 0)
                {
                    iPos += StringFind(ref cpRang, cpRang.Position + iPos, '\u0004') + 1;
                }
                if (iSpal == 0)
                {
                    StringInsert(ref cpSpei, cpSpei.Position, "{(", 0, 0);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ")/{(", 0, 0);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ref cpGlei, cpGlei.Position, iPos - 1);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ")", 0, 0);
                    StringRemove(ref cpGlei, cpGlei.Position, iPos);
                }
                else
                {
                    StringInsert(ref cpSpei, cpSpei.Position, "(", 0, 0);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ReplacePlaceHolders(")^(\\201/("), 0, 0);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ref cpGlei, cpGlei.Position + iPos, 0);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), "))", 0, 0);
                    cpGlei.SetChar(iPos - 1, '\0');
                }
            }
            if (cMinRank == 6)
            {
                // Each function symbol is replaced by its inverse, which sits at the same position
                // in the second table. For example, '<' (exp) maps to '{' (log). lgt is inverted
                // by 10^(...) and sqr by squaring.
                iPos = StringFind("!#$&,:;<>@[{|~", 0, cpGlei.GetChar(0));
                if (iPos >= 0)
                {
                    StringInsert(ref cpSpei, cpSpei.Position, ";>@[|~!{#$&<,:", iPos, 1);
                    StringInsert(ref cpSpei, cpSpei.Position + 1, "(", 0, 0);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ")", 0, 0);
                    StringRemove(ref cpGlei, cpGlei.Position, 1);
                }
                if (cpGlei.GetChar(0) == ']')
                {
                    StringInsert(ref cpSpei, cpSpei.Position, ReplacePlaceHolders("\\203^("), 0, 0);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ")", 0, 0);
                    StringRemove(ref cpGlei, cpGlei.Position, 1);
                }
                if (cpGlei.GetChar(0) == '}')
                {
                    StringInsert(ref cpSpei, cpSpei.Position, "(", 0, 0);
                    StringInsert(ref cpSpei, cpSpei.Position + StringFind(ref cpSpei, cpSpei.Position, '\0'), ReplacePlaceHolders(")^\\202"), 0, 0);
                    StringRemove(ref cpGlei, cpGlei.Position, 1);
                }
            }
            if (iLeftSide != 0)
            {
                StringInsert(ref cpGlei, cpGlei.Position + StringFind(ref cpGlei, cpGlei.Position, '\0'), "=", 0, 0);
                StringInsert(ref cpGlei, cpGlei.Position + StringFind(ref cpGlei, cpGlei.Position, '\0'), ref cpSpei, cpSpei.Position, 0);
            }
            else
            {
                StringInsert(ref cpGlei, cpGlei.Position, "=", 0, 0);
                StringInsert(ref cpGlei, cpGlei.Position, ref cpSpei, cpSpei.Position, 0);
            }
            return cMinRank != 7;
        }

        /// <summary>
        /// Tries to match a rule pattern (cpGleb with ranks cpRanb) whose last fixed character is
        /// at iSpal. Pattern letters a..w bind any subexpression, and x must bind one containing
        /// cBuch. A repeated letter must bind identical text. On success the span is replaced by
        /// the rule's right side (cpGlec), with every binding bracketed, and the method returns
        /// true. cpSpei records which pattern character covers each position.
        /// </summary>
        private bool Replace(ref CharPointer cpGlei, ref CharPointer cpRang, int iSpal, ref CharPointer cpGleb, ref CharPointer cpRanb, ref CharPointer cpGlec, char cBuch, ref CharPointer cpSpei)
        {
            int iPat = 0;
            while (cpGlei.GetChar(iPat) != 0)
            {
                cpSpei.SetChar(iPat++, '_');
            }
            cpSpei.SetChar(iPat, '\0');
            iPat = StringFind(ref cpGleb, cpGleb.Position, '\0') - 1;
            int iEnd, iFlag;
            char cOffset;
            char cMinRank = cpRang.GetChar(iSpal);
            iFlag = cpGleb.GetChar(iPat) != cpGlei.GetChar(iSpal) ? 1 : 0;
            // cOffset lifts the pattern's ranks to the nesting level of the match site, so the
            // pattern fits at any bracket depth.
            cOffset = (char)(cMinRank - cpRanb.GetChar(iPat - iFlag));
            iEnd = iSpal;
            while (cpRang.GetChar(++iEnd) > cpRanb.GetChar(iPat - 1) + cOffset)
            {
                cpSpei.SetChar(iEnd, cpGleb.GetChar(iPat));
            }
            if (cpGleb.GetChar(iPat) == cpGlei.GetChar(iSpal))
            {
                iPat++;
            }
            while (iPat-- != 0)
            {
                // Characters outside a..x are literal and must match exactly. Letters take the
                // longest span whose ranks stay above the neighbouring operator.
                if (cpGleb.GetChar(iPat) < 'a' || cpGleb.GetChar(iPat) > 'x')
                {
                    if (cpGlei.GetChar(iSpal) != cpGleb.GetChar(iPat))
                    {
                        return false;
                    }
                    if (cpRang.GetChar(iSpal) < cMinRank)
                    {
                        cMinRank = cpRang.GetChar(iSpal);
                    }
                    cpSpei.SetChar(iSpal--, cpGleb.GetChar(iPat));
                }
                else
                {
                    if (cpRang.GetChar(iSpal) < cpRang.GetChar(iSpal + 1))
                    {
                        return false;
                    }
                    if (cpRanb.GetChar(iPat - 1) < cpRanb.GetChar(iPat + 1))
                    {
                        while (cpRang.GetChar(iSpal) >= cpRanb.GetChar(iPat + 1) + cOffset)
                        {
                            cpSpei.SetChar(iSpal--, cpGleb.GetChar(iPat));
                        }
                    }
                    else
                    {
                        while (cpRang.GetChar(iSpal) > cpRanb.GetChar(iPat - 1) + cOffset)
                        {
                            cpSpei.SetChar(iSpal--, cpGleb.GetChar(iPat));
                        }
                    }
                }
            }
            // The matched span must be a whole subexpression: the ranks just outside it must not
            // bind tighter than its lowest operator.
            if (cpRang.GetChar(iSpal) >= cMinRank || cpRang.GetChar(iEnd) > cMinRank)
            {
                return false;
            }
            iSpal = -1;
            while (cpGlei.GetChar(++iSpal) != 0)
            {
                if (cpSpei.GetChar(iSpal) >= 'a' && cpSpei.GetChar(iSpal) <= 'x')
                {
                    iPat = iSpal;
                    iEnd = 0;
                    while (cpSpei.GetChar(iPat) == cpSpei.GetChar(iSpal))
                    {
                        iFlag = cpGlei.GetChar(iPat++) == cBuch ? 1 : 0;
                        iEnd |= iFlag;
                    }
                    // The x slot fails unless its span contains the variable being solved for.
                    if (cpSpei.GetChar(iSpal) == 'x' && iEnd == 0)
                    {
                        return false;
                    }
                    if ((iEnd = StringFind(ref cpSpei, cpSpei.Position + iPat, cpSpei.GetChar(iSpal)) + iPat) >= iPat)
                    {
                        iPat = iSpal;
                        while (cpSpei.GetChar(iEnd) == cpSpei.GetChar(iSpal) && cpSpei.GetChar(iPat) == cpSpei.GetChar(iSpal))
                        {
                            if (cpGlei.GetChar(iEnd++) != cpGlei.GetChar(iPat++))
                            {
                                return false;
                            }
                        }
                        if (cpSpei.GetChar(iEnd) == cpSpei.GetChar(iSpal) || cpSpei.GetChar(iPat) == cpSpei.GetChar(iSpal))
                        {
                            return false;
                        }
                    }
                    iSpal = iPat;
                }
            }
            iSpal = iPat = -1;
            cpGleb.SetChar('\0');
            while (cpSpei.GetChar(++iSpal) == '_')
            {
                cpGleb.SetChar(iSpal, cpGlei.GetChar(iSpal));
            }
            // Rebuilds the equation: the prefix before the match, the replacement in brackets with
            // each letter substituted by its bracketed binding, then the suffix.
            cpGleb.SetChar(iSpal++, '(');
            while (cpGlec.GetChar(++iPat) != 0)
            {
                if (cpGlec.GetChar(iPat) >= 'a' && cpGlec.GetChar(iPat) <= 'x')
                {
                    cpGleb.SetChar(iSpal++, '(');
                    iEnd = StringFind(ref cpSpei, cpSpei.Position, cpGlec.GetChar(iPat));
                    while (cpSpei.GetChar(iEnd) == cpGlec.GetChar(iPat))
                    {
                        cpGleb.SetChar(iSpal++, cpGlei.GetChar(iEnd++));
                    }
                    cpGleb.SetChar(iSpal++, ')');
                }
                else
                {
                    cpGleb.SetChar(iSpal++, cpGlec.GetChar(iPat));
                }
            }
            cpGleb.SetChar(iSpal++, ')');
            iPat = -1;
            while (cpSpei.GetChar(++iPat) == '_')
            {
            }
            if ((iEnd = StringFind(ref cpSpei, cpSpei.Position + iPat, '_') + iPat) > iPat)
            {
                while (cpGlei.GetChar(iEnd) != 0)
                {
                    cpGleb.SetChar(iSpal++, cpGlei.GetChar(iEnd++));
                }
            }
            cpGlei.SetChar('\0');
            cpGleb.SetChar(iSpal, '\0');
            StringInsert(ref cpGlei, cpGlei.Position, ref cpGleb, cpGleb.Position, 0);
            return true;
        }

        /// <summary>
        /// Complex add. A result within IsEqual's tolerance of cancelling becomes exactly 0, so
        /// rounding noise does not survive as tiny terms.
        /// </summary>
        private void NumberAdd(ref double dReal, ref double dImag, double dReop, double dImop)
        {
            dReal = IsEqual(dReal, -dReop) ? 0d : dReal + dReop;
            dImag = IsEqual(dImag, -dImop) ? 0d : dImag + dImop;
        }

        /// <summary>
        /// Writes at iPos the reference code of a slot holding dReal+dImag*i: a slot that already
        /// holds that value, else the first slot above the constants whose code appears nowhere in
        /// the equation. Nothing else changes, not even the length. It returns false when a part
        /// passes 1e18 in magnitude or no slot is free.
        /// </summary>
        private bool NumberInsert(ref CharPointer cpGlei, int iPos, ref double[] daRefe, ref double[] daImfe, double dReal, double dImag)
        {
            int iSlot;
            if (Math.Abs(dReal) > 1e+18 || Math.Abs(dImag) > 1e+18)
            {
                return false;
            }
            for (iSlot = 0; iSlot < daRefe.Length; iSlot++)
            {
                if (IsEqual(daRefe[iSlot], dReal) && IsEqual(daImfe[iSlot], dImag))
                {
                    cpGlei.SetChar(iPos, (char)(iSlot + 128));
                    return true;
                }
            }
            for (iSlot = 11; iSlot < daRefe.Length; iSlot++)
            {
                if (StringFind(ref cpGlei, cpGlei.Position, (char)(iSlot + 128)) < 0)
                {
                    daRefe[iSlot] = dReal;
                    daImfe[iSlot] = dImag;
                    cpGlei.SetChar(iPos, (char)(iSlot + 128));
                    return true;
                }
            }
            return false;
        }

        private void NumberMultiply(ref double dReal, ref double dImag, double dReop, double dImop)
        {
            // The old real part is kept, because the imaginary product needs it after dReal is
            // overwritten.
            double dOldReal = dReal;
            dReal = IsEqual(dReal * dReop, dImag * dImop) ? 0d : dReal * dReop - dImag * dImop;
            dImag = IsEqual(dOldReal * dImop, -dImag * dReop) ? 0d : dOldReal * dImop + dImag * dReop;
        }

        /// <summary>
        /// Complex reciprocal: 1/(a+bi) = (a-bi)/(a²+b²). It returns false for zero and leaves the
        /// value untouched.
        /// </summary>
        private bool NumberRcp(ref double dReal, ref double dImag)
        {
            double dNorm = dReal * dReal + dImag * dImag;
            if (dNorm == 0d)
            {
                return false;
            }
            dReal = dReal / dNorm;
            dImag = dImag / -dNorm;
            return true;
        }

        /// <summary>
        /// Complex square root. The imaginary part is never negative, and the real part takes the
        /// sign of the imaginary part. For example, sqrt(-1) gives 0+1i.
        /// </summary>
        private void NumberSqr(ref double dReal, ref double dImag)
        {
            double dAbs = Math.Sqrt(dReal * dReal + dImag * dImag);
            double dNewReal = IsEqual(dAbs, -dReal) ? 0d : Math.Sqrt((dAbs + dReal) / 2d) * (dImag < 0d ? -1 : 1);
            dImag = IsEqual(dAbs, dReal) ? 0d : Math.Sqrt((dAbs - dReal) / 2d);
            dReal = dNewReal;
        }

        /// <summary>
        /// Complex natural log using the angle in [0, 2π). The real part is ln|z|, computed as half
        /// the log of |z|². It returns false for zero.
        /// </summary>
        private bool NumberLog(ref double dReal, ref double dImag)
        {
            double dAngle = 0d;
            if (dReal != 0d)
            {
                dAngle += Math.Atan(dImag / dReal);
                if (dReal < 0d)
                {
                    dAngle += Math.Atan(1d) * 4d;
                }
                else if (dImag < 0d)
                {
                    dAngle += Math.Atan(1d) * 8d;
                }
            }
            else if (dImag != 0d)
            {
                dAngle += dImag < 0d ? Math.Atan(1d) * 6d : Math.Atan(1d) * 2d;
            }
            if (dReal == 0d && dImag == 0d)
            {
                return false;
            }
            // Forces exactly 0 when |z|² is within the tolerance of 1, so log(-1) prints as a pure
            // multiple of sqr(-1).
            dReal = IsEqual(dReal * dReal + dImag * dImag, 1d) ? 0d : Math.Log(dReal * dReal + dImag * dImag) / 2d;
            dImag = dAngle;
            return true;
        }

        /// <summary>
        /// Complex exponential. It refuses real parts above 18*ln 10 (about 41.4), because the
        /// result would pass the 1e18 limit used elsewhere.
        /// </summary>
        private bool NumberExp(ref double dReal, ref double dImag)
        {
            double dExponent;
            if ((dExponent = dReal) > Math.Log(10d) * 18d)
            {
                return false;
            }
            // Below 1e-18 the result is taken as 0, as numbers that small are nowhere kept.
            if (dExponent < Math.Log(0.1) * 18d)
            {
                dExponent = double.NegativeInfinity;
            }
            // The IsEqual tests set cos or sin to exactly 0 when they are negligible next to the
            // angle. For example, exp(π*i) comes out as -1 with no imaginary part.
            dReal = Math.Exp(dExponent) * (IsEqual(Math.Cos(dImag) + dImag, dImag) ? 0d : Math.Cos(dImag));
            dImag = Math.Exp(dExponent) * (IsEqual(Math.Sin(dImag) + dImag, dImag) ? 0d : Math.Sin(dImag));
            return true;
        }

        /// <summary>
        /// Folds numbers one step at a time. It drops neutral zeros and ones, moves signs, and
        /// combines two adjacent numbers joined by +, -, *, / or ^. It also evaluates a function
        /// whose whole argument is one number. It returns 0 if there was nothing to do, 1 after one
        /// change, 2 on overflow or a full table, 3 on division by zero, and 4..7 on a log of zero
        /// inside a function.
        /// </summary>
        private int NumberCalculate(ref CharPointer cpGlei, ref CharPointer cpRang, ref double[] daRefe, ref double[] daImfe)
        {
            int iPos = -1;
            while (cpGlei.GetChar(++iPos) != 0)
            {
                int iScan;
                // Code 128 is the zero constant (slot 0 is never set, so it stays 0).
                if (cpGlei.GetChar(iPos) == 128)
                {
                    // Turns "-0" into "+0", so the next pass can drop it as a plain term.
                    if (cpGlei.GetChar(iPos - 1) == '-')
                    {
                        cpGlei.SetChar(iPos - 1, '+');
                        return 1;
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 < 1 && cpRang.GetChar(iPos + 1) % 8 == 1)
                    {
                        StringRemove(ref cpGlei, cpGlei.Position + iPos, 1);
                        return 1;
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 == 1 && cpRang.GetChar(iPos + 1) % 8 <= 1)
                    {
                        StringRemove(ref cpGlei, cpGlei.Position + iPos - 1, 2);
                        return 1;
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 < 2 && cpRang.GetChar(iPos + 1) % 8 == 2)
                    {
                        iScan = iPos;
                        while (cpRang.GetChar(++iScan) >= cpRang.GetChar(iPos + 1))
                        {
                        }
                        StringRemove(ref cpGlei, cpGlei.Position + iPos + 1, iScan - iPos - 1);
                        return 1;
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 == 2 && cpRang.GetChar(iPos + 1) % 8 <= 2)
                    {
                        // Division by zero cannot be simplified, so it is reported as code 3.
                        if (cpGlei.GetChar(iPos - 1) == '/')
                        {
                            return 3;
                        }
                        iScan = iPos;
                        while (cpRang.GetChar(--iScan) >= cpRang.GetChar(iPos - 1))
                        {
                        }
                        StringRemove(ref cpGlei, cpGlei.Position + iScan + 1, iPos - iScan - 1);
                        return 1;
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 < 4 && cpRang.GetChar(iPos + 1) % 8 == 4)
                    {
                        iScan = iPos;
                        while (cpRang.GetChar(++iScan) >= cpRang.GetChar(iPos + 1))
                        {
                        }
                        StringRemove(ref cpGlei, cpGlei.Position + iPos + 1, iScan - iPos - 1);
                        return 1;
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 == 4 && cpRang.GetChar(iPos + 1) % 8 <= 4)
                    {
                        iScan = iPos;
                        // Replaces 0 with the constant 1 and removes its base. This covers "a^0",
                        // since the whole power then becomes 1.
                        cpGlei.SetChar(iScan, '\u0081');
                        while (cpRang.GetChar(--iScan) >= cpRang.GetChar(iPos - 1))
                        {
                        }
                        StringRemove(ref cpGlei, cpGlei.Position + iScan + 1, iPos - iScan - 1);
                        return 1;
                    }
                }
                // Code 129 is the constant 1. It is dropped as a factor, a divisor or an exponent,
                // and a base of 1 absorbs its exponent.
                if (cpGlei.GetChar(iPos) == 129)
                {
                    if (cpRang.GetChar(iPos - 1) % 8 < 2 && cpGlei.GetChar(iPos + 1) == '*')
                    {
                        StringRemove(ref cpGlei, cpGlei.Position + iPos, 2);
                        return 1;
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 == 2 && cpRang.GetChar(iPos + 1) % 8 <= 2)
                    {
                        StringRemove(ref cpGlei, cpGlei.Position + iPos - 1, 2);
                        return 1;
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 < 4 && cpRang.GetChar(iPos + 1) % 8 == 4)
                    {
                        iScan = iPos;
                        while (cpRang.GetChar(++iScan) >= cpRang.GetChar(iPos + 1))
                        {
                        }
                        StringRemove(ref cpGlei, cpGlei.Position + iPos + 1, iScan - iPos - 1);
                        return 1;
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 == 4 && cpRang.GetChar(iPos + 1) % 8 <= 4)
                    {
                        StringRemove(ref cpGlei, cpGlei.Position + iPos - 1, 2);
                        return 1;
                    }
                }
                if (cpGlei.GetChar(iPos) > 127)
                {
                    int iOperator;
                    double dReal = daRefe[cpGlei.GetChar(iPos) - 128];
                    double dImag = daImfe[cpGlei.GetChar(iPos) - 128];
                    // A number whose real and imaginary parts are both 0 or below is negated, and
                    // the preceding +/- is flipped (XOR 6 swaps '+' 0x2B and '-' 0x2D). This keeps
                    // stored values non-negative.
                    if (dReal <= 0d && dImag <= 0d && (dReal != 0d || dImag != 0d))
                    {
                        if (cpRang.GetChar(iPos - 1) % 8 <= 2 && cpRang.GetChar(iPos + 1) % 8 <= 2)
                        {
                            iScan = iPos - 1;
                            if (cpRang.GetChar(iPos - 1) % 8 == 2)
                            {
                                while (cpRang.GetChar(--iScan) >= cpRang.GetChar(iPos - 1))
                                {
                                }
                            }
                            if (cpRang.GetChar(iScan) % 8 == 1)
                            {
                                dReal = -dReal;
                                dImag = -dImag;
                                NumberInsert(ref cpGlei, iPos, ref daRefe, ref daImfe, dReal, dImag);
                                iOperator = cpGlei.GetChar(iScan) ^ 6;
                                cpGlei.SetChar(iScan, (char)iOperator);
                                return 1;
                            }
                        }
                    }
                    if (cpGlei.GetChar(iPos - 1) == '-' && cpRang.GetChar(iPos - 1) > cpRang.GetChar(iPos - 2) && cpRang.GetChar(iPos - 1) > cpRang.GetChar(iPos + 1))
                    {
                        dReal = -dReal;
                        dImag = -dImag;
                        NumberInsert(ref cpGlei, iPos, ref daRefe, ref daImfe, dReal, dImag);
                        StringRemove(ref cpGlei, cpGlei.Position + iPos - 1, 1);
                        return 1;
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 <= 1 && cpRang.GetChar(iPos + 1) % 8 == 1)
                    {
                        iScan = iPos;
                        while (cpRang.GetChar(++iScan) >= cpRang.GetChar(iPos + 1))
                        {
                            // Combines only with a number that is a direct operand at the same
                            // level. The rank check after it makes sure that number is not itself
                            // the base of a higher-priority operation.
                            if (cpRang.GetChar(iScan - 1) == cpRang.GetChar(iPos + 1) && cpGlei.GetChar(iScan) > 127 && cpRang.GetChar(iScan + 1) <= cpRang.GetChar(iPos + 1))
                            {
                                // Both values are brought to the sign of the first term before
                                // adding. The sum is then stored with the sign of the first
                                // operator, and the second term is removed.
                                if ((cpGlei.GetChar(iPos - 1) == '-') != (cpGlei.GetChar(iScan - 1) == '-'))
                                {
                                    dReal = -dReal;
                                    dImag = -dImag;
                                }
                                NumberAdd(ref dReal, ref dImag, daRefe[cpGlei.GetChar(iScan) - 128], daImfe[cpGlei.GetChar(iScan) - 128]);
                                if (cpGlei.GetChar(iScan - 1) == '-')
                                {
                                    dReal = -dReal;
                                    dImag = -dImag;
                                }
                                if (!NumberInsert(ref cpGlei, iPos, ref daRefe, ref daImfe, dReal, dImag))
                                {
                                    return 2;
                                }
                                StringRemove(ref cpGlei, cpGlei.Position + iScan - 1, 2);
                                if (cpGlei.GetChar(iPos - 1) == '-')
                                {
                                    cpGlei.SetChar(iPos - 1, '+');
                                }
                                return 1;
                            }
                        }
                    }
                    if (cpRang.GetChar(iPos - 1) % 8 <= 2 && cpRang.GetChar(iPos + 1) % 8 == 2)
                    {
                        iScan = iPos;
                        while (cpRang.GetChar(++iScan) >= cpRang.GetChar(iPos + 1))
                        {
                            if (cpRang.GetChar(iScan - 1) == cpRang.GetChar(iPos + 1) && cpGlei.GetChar(iScan) > 127 && cpRang.GetChar(iScan + 1) <= cpRang.GetChar(iPos + 1))
                            {
                                // A mismatch between '/' on the two numbers inverts the first
                                // value, and '/' on the second inverts the product again. The
                                // result is stored under the first number's operator, and '/'
                                // before it turns into '*'.
                                if ((cpGlei.GetChar(iPos - 1) == '/') != (cpGlei.GetChar(iScan - 1) == '/') && !NumberRcp(ref dReal, ref dImag))
                                {
                                    return 3;
                                }
                                NumberMultiply(ref dReal, ref dImag, daRefe[cpGlei.GetChar(iScan) - 128], daImfe[cpGlei.GetChar(iScan) - 128]);
                                if (cpGlei.GetChar(iScan - 1) == '/' && !NumberRcp(ref dReal, ref dImag))
                                {
                                    return 3;
                                }
                                if (!NumberInsert(ref cpGlei, iPos, ref daRefe, ref daImfe, dReal, dImag))
                                {
                                    return 2;
                                }
                                StringRemove(ref cpGlei, cpGlei.Position + iScan - 1, 2);
                                if (cpGlei.GetChar(iPos - 1) == '/')
                                {
                                    cpGlei.SetChar(iPos - 1, '*');
                                }
                                return 1;
                            }
                        }
                    }
                    if (cpRang.GetChar(iPos + 1) % 8 == 4)
                    {
                        if (cpRang.GetChar(iPos - 1) % 8 < 4)
                        {
                            iScan = iPos;
                            while (cpRang.GetChar(++iScan) >= cpRang.GetChar(iPos + 1))
                            {
                                if (cpRang.GetChar(iScan - 1) == cpRang.GetChar(iPos + 1) && cpGlei.GetChar(iScan) > 127 && cpRang.GetChar(iScan + 1) <= cpRang.GetChar(iPos + 1))
                                {
                                    // Computes a^b as exp(b*log a) in complex arithmetic. A zero
                                    // base makes NumberLog fail and leaves the value as is before
                                    // the multiplication.
                                    NumberLog(ref dReal, ref dImag);
                                    NumberMultiply(ref dReal, ref dImag, daRefe[cpGlei.GetChar(iScan) - 128], daImfe[cpGlei.GetChar(iScan) - 128]);
                                    if (!NumberExp(ref dReal, ref dImag))
                                    {
                                        return 2;
                                    }
                                    NumberInsert(ref cpGlei, iPos, ref daRefe, ref daImfe, dReal, dImag);
                                    StringRemove(ref cpGlei, cpGlei.Position + iScan - 1, 2);
                                    return 1;
                                }
                            }
                        }
                        // In a chain such as a^b^c the exponents are multiplied, so "a^2^3"
                        // becomes a^6.
                        if (cpRang.GetChar(iPos - 1) % 8 == 4)
                        {
                            iScan = iPos;
                            while (cpRang.GetChar(++iScan) >= cpRang.GetChar(iPos + 1))
                            {
                                if (cpRang.GetChar(iScan - 1) == cpRang.GetChar(iPos + 1) && cpGlei.GetChar(iScan) > 127 && cpRang.GetChar(iScan + 1) <= cpRang.GetChar(iPos + 1))
                                {
                                    NumberMultiply(ref dReal, ref dImag, daRefe[cpGlei.GetChar(iScan) - 128], daImfe[cpGlei.GetChar(iScan) - 128]);
                                    if (!NumberInsert(ref cpGlei, iPos, ref daRefe, ref daImfe, dReal, dImag))
                                    {
                                        return 2;
                                    }
                                    StringRemove(ref cpGlei, cpGlei.Position + iScan - 1, 2);
                                    return 1;
                                }
                            }
                        }
                    }
                    // A function call is folded only when its argument is a single number: the
                    // symbol, then '(', the number, then ')'. The symbol is two characters before
                    // the number.
                    if (cpRang.GetChar(iPos - 2) % 8 == 6 && cpGlei.GetChar(iPos + 1) == ')')
                    {
                        double dReal2 = dReal;
                        double dImag2 = dImag;
                        char cFunction = cpGlei.GetChar(iPos - 2);
                        if (cFunction == '!')
                        {
                            NumberMultiply(ref dReal, ref dImag, dReal, dImag);
                            NumberAdd(ref dReal, ref dImag, -1d, 0d);
                            NumberSqr(ref dReal, ref dImag);
                            NumberAdd(ref dReal, ref dImag, dReal2, dImag2);
                            NumberLog(ref dReal, ref dImag);
                            // Inverse circular and hyperbolic functions are evaluated through
                            // complex logarithms. For example, acos(z) = -i*log(z + sqrt(z^2 -
                            // 1)).
                            NumberMultiply(ref dReal, ref dImag, 0d, -1d);
                        }
                        if (cFunction == '#')
                        {
                            NumberMultiply(ref dReal, ref dImag, dReal, dImag);
                            NumberAdd(ref dReal, ref dImag, -1d, 0d);
                            NumberSqr(ref dReal, ref dImag);
                            dReal = -dReal;
                            dImag = -dImag;
                            NumberAdd(ref dReal, ref dImag, dReal2, dImag2);
                            NumberLog(ref dReal, ref dImag);
                        }
                        if (cFunction == '$')
                        {
                            NumberMultiply(ref dReal, ref dImag, dReal, dImag);
                            NumberAdd(ref dReal, ref dImag, 1d, 0d);
                            NumberSqr(ref dReal, ref dImag);
                            NumberAdd(ref dReal, ref dImag, dReal2, dImag2);
                            NumberLog(ref dReal, ref dImag);
                        }
                        if (cFunction == '&')
                        {
                            dReal = -dReal;
                            dImag = -dImag;
                            NumberAdd(ref dReal, ref dImag, 1d, 0d);
                            NumberAdd(ref dReal2, ref dImag2, 1d, 0d);
                            // Division for atanh. A zero denominator leaves the value unchanged
                            // and the log then fails, which is reported as code 7.
                            NumberRcp(ref dReal, ref dImag);
                            NumberMultiply(ref dReal, ref dImag, dReal2, dImag2);
                            if (!NumberLog(ref dReal, ref dImag))
                            {
                                return 7;
                            }
                            dReal /= 2d;
                            dImag /= 2d;
                        }
                        if (cFunction == ',')
                        {
                            NumberMultiply(ref dReal, ref dImag, dReal, dImag);
                            dReal = -dReal;
                            dImag = -dImag;
                            NumberAdd(ref dReal, ref dImag, 1d, 0d);
                            NumberSqr(ref dReal, ref dImag);
                            NumberMultiply(ref dReal2, ref dImag2, 0d, 1d);
                            NumberAdd(ref dReal, ref dImag, dReal2, dImag2);
                            NumberLog(ref dReal, ref dImag);
                            NumberMultiply(ref dReal, ref dImag, 0d, -1d);
                        }
                        if (cFunction == ':')
                        {
                            NumberMultiply(ref dReal, ref dImag, 0d, 1d);
                            dReal2 = dReal;
                            dImag2 = dImag;
                            dReal = -dReal2;
                            dImag = -dImag2;
                            NumberAdd(ref dReal, ref dImag, 1d, 0d);
                            NumberAdd(ref dReal2, ref dImag2, 1d, 0d);
                            NumberRcp(ref dReal, ref dImag);
                            NumberMultiply(ref dReal, ref dImag, dReal2, dImag2);
                            if (!NumberLog(ref dReal, ref dImag))
                            {
                                return 6;
                            }
                            NumberMultiply(ref dReal, ref dImag, 0d, -0.5);
                        }
                        if (cFunction == ';')
                        {
                            NumberMultiply(ref dReal, ref dImag, 0d, 1d);
                            dReal2 = -dReal;
                            dImag2 = -dImag;
                            if (!NumberExp(ref dReal, ref dImag) || !NumberExp(ref dReal2, ref dImag2))
                            {
                                return 2;
                            }
                            NumberAdd(ref dReal, ref dImag, dReal2, dImag2);
                            dReal /= 2d;
                            dImag /= 2d;
                        }
                        if (cFunction == '<' && !NumberExp(ref dReal, ref dImag))
                        {
                            return 2;
                        }
                        if (cFunction == '>')
                        {
                            dReal2 = -dReal;
                            dImag2 = -dImag;
                            if (!NumberExp(ref dReal, ref dImag) || !NumberExp(ref dReal2, ref dImag2))
                            {
                                return 2;
                            }
                            NumberAdd(ref dReal, ref dImag, dReal2, dImag2);
                            dReal /= 2d;
                            dImag /= 2d;
                        }
                        if (cFunction == '@')
                        {
                            dReal2 = -dReal;
                            dImag2 = -dImag;
                            if (!NumberExp(ref dReal, ref dImag) || !NumberExp(ref dReal2, ref dImag2))
                            {
                                return 2;
                            }
                            NumberAdd(ref dReal, ref dImag, -dReal2, -dImag2);
                            dReal /= 2d;
                            dImag /= 2d;
                        }
                        if (cFunction == '[')
                        {
                            dReal *= 2d;
                            dImag *= 2d;
                            if (!NumberExp(ref dReal, ref dImag))
                            {
                                return 2;
                            }
                            dReal2 = dReal;
                            dImag2 = dImag;
                            NumberAdd(ref dReal, ref dImag, 1d, 0d);
                            NumberAdd(ref dReal2, ref dImag2, -1d, 0d);
                            NumberRcp(ref dReal, ref dImag);
                            NumberMultiply(ref dReal, ref dImag, dReal2, dImag2);
                        }
                        if (cFunction == ']')
                        {
                            if (!NumberLog(ref dReal, ref dImag))
                            {
                                return 5;
                            }
                            // The base-10 log is the natural log divided by ln 10.
                            dReal /= Math.Log(10d);
                            dImag /= Math.Log(10d);
                        }
                        if (cFunction == '{' && !NumberLog(ref dReal, ref dImag))
                        {
                            return 4;
                        }
                        if (cFunction == '|')
                        {
                            NumberMultiply(ref dReal, ref dImag, 0d, 1d);
                            dReal2 = -dReal;
                            dImag2 = -dImag;
                            if (!NumberExp(ref dReal, ref dImag) || !NumberExp(ref dReal2, ref dImag2))
                            {
                                return 2;
                            }
                            NumberAdd(ref dReal, ref dImag, -dReal2, -dImag2);
                            NumberMultiply(ref dReal, ref dImag, 0d, -0.5);
                        }
                        if (cFunction == '}')
                        {
                            NumberSqr(ref dReal, ref dImag);
                        }
                        if (cFunction == '~')
                        {
                            NumberMultiply(ref dReal, ref dImag, 0d, 2d);
                            if (!NumberExp(ref dReal, ref dImag))
                            {
                                return 2;
                            }
                            dReal2 = dReal;
                            dImag2 = dImag;
                            NumberAdd(ref dReal, ref dImag, 1d, 0d);
                            NumberAdd(ref dReal2, ref dImag2, -1d, 0d);
                            NumberRcp(ref dReal, ref dImag);
                            NumberMultiply(ref dReal, ref dImag, dReal2, dImag2);
                            NumberMultiply(ref dReal, ref dImag, 0d, -1d);
                        }
                        // The result overwrites the argument's slot. Then ')' and the symbol with
                        // '(' are removed, leaving only the number.
                        if (!NumberInsert(ref cpGlei, iPos, ref daRefe, ref daImfe, dReal, dImag))
                        {
                            return 2;
                        }
                        StringRemove(ref cpGlei, cpGlei.Position + iPos + 1, 1);
                        StringRemove(ref cpGlei, cpGlei.Position + iPos - 2, 2);
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Main solver. It parses and checks the text, turns numbers into references, then applies
        /// steps repeatedly and appends one output line per change. The first line of the result is
        /// the normalised input, and the solution is the last line. On any error it returns only
        /// the error message and sets m_iLastError.
        /// </summary>
        private string SolveEquation(string sEquation)
        {
            StringBuilder sbOutput = new StringBuilder("");
            string sLine = "";
            string sNumber;
            CharPointer cpSpei, cpGlei, cpRang, cpGleb, cpRanb, cpGlec, cpFunk, cpRule;
            int iPos, iIndex, iFlag;
            int iEquals = 0;
            int iLength, iBit;
            int iRule;
            double[] daRefe = new double[CAEQ_DOUBLE_COUNT];
            double[] daImfe = new double[CAEQ_DOUBLE_COUNT];
            double[] daRefeTest = new double[CAEQ_DOUBLE_COUNT];
            double[] daImfeTest = new double[CAEQ_DOUBLE_COUNT];
            double dReal = 0d;
            double dImag = 0d;
            char[] acFunctions = (CAEQ_FUNCTIONS + "\0").ToCharArray();
            char[] acSpei = new char[CAEQ_FIELD_COUNT];
            char[] acGlei = new char[CAEQ_FIELD_COUNT];
            char[] acRang = new char[CAEQ_FIELD_COUNT];
            char[] acGleb = new char[CAEQ_FIELD_COUNT];
            char[] acRanb = new char[CAEQ_FIELD_COUNT];
            char[] acGlec = new char[CAEQ_FIELD_COUNT];
            m_iLineCount = 0;
            m_iLastError = CAEQ_ERROR_NONE;
            cpFunk = new CharPointer(ref acFunctions);
            cpSpei = new CharPointer(ref acSpei, 0);
            cpGlei = new CharPointer(ref acGlei, 0);
            cpRang = new CharPointer(ref acRang, 0);
            cpGleb = new CharPointer(ref acGleb, 0);
            cpRanb = new CharPointer(ref acRanb, 0);
            cpGlec = new CharPointer(ref acGlec, 0);

            // Constants used by the rules (placeholders \201 .. \212)
            daRefe[1] = daRefeTest[1] = 1d;
            daRefe[2] = daRefeTest[2] = 2d;
            daRefe[3] = daRefeTest[3] = 10d;
            daRefe[4] = daRefeTest[4] = 4d;
            daRefe[5] = daRefeTest[5] = 0.5;
            daRefe[6] = daRefeTest[6] = Math.Exp(1d);
            daRefe[7] = daRefeTest[7] = Math.Exp(2d);
            daRefe[8] = daRefeTest[8] = Math.Exp(0.5);
            daRefe[9] = daRefeTest[9] = -1d;
            daRefe[10] = daRefeTest[10] = -2d;

            cpSpei.SetChar('\0');
            cpGlei.SetChar('\0');
            sEquation = RemoveWhiteSpaces(sEquation);
            cpGlei.SetString(sEquation);
            if (cpGlei.GetChar() == 0)
            {
                return GetErrorMessage(2, null, null, null);
            }
            // The input must be shorter than 255 characters. The buffers hold 514, which leaves
            // room for growth during rewriting.
            if (cpGlei.GetChar(255) != 0)
            {
                return GetErrorMessage(3, null, null, null);
            }

            // Syntax check
            iPos = -1;
            char cBrackets = '\0';
            while (cpGlei.GetChar(++iPos) != 0)
            {
                if (iPos == 0)
                {
                    char cFirst = cpGlei.GetChar();
                    if ((cFirst < '0' || cFirst > '9') && (cFirst < 'a' || cFirst > 'z') && StringFind("(+-.", 0, cFirst) < 0)
                    {
                        return GetErrorMessage(4, cFirst, null, null);
                    }
                }
                if (cpGlei.GetChar(iPos) == '(')
                {
                    cBrackets++;
                    char cNext = cpGlei.GetChar(iPos + 1);
                    if (cNext == 0)
                    {
                        return GetErrorMessage(5, iPos + 1, null, null);
                    }
                    if ((cNext < '0' || cNext > '9') && (cNext < 'a' || cNext > 'z') && StringFind("(+-.", 0, cNext) < 0)
                    {
                        return GetErrorMessage(6, iPos + 1, cNext, null);
                    }
                }
                if (cpGlei.GetChar(iPos) == ')')
                {
                    if (cBrackets-- == 0)
                    {
                        return GetErrorMessage(7, iPos, null, null);
                    }
                    if (cpGlei.GetChar(iPos + 1) != 0 && StringFind(")*+-/=^", 0, cpGlei.GetChar(iPos + 1)) < 0)
                    {
                        return GetErrorMessage(8, iPos + 1, cpGlei.GetChar(iPos + 1), null);
                    }
                }
                if (StringFind("*+-/=^", 0, cpGlei.GetChar(iPos)) >= 0)
                {
                    char cNext = cpGlei.GetChar(iPos + 1);
                    if (cNext == 0)
                    {
                        return GetErrorMessage(9, iPos + 1, cpGlei.GetChar(iPos), null);
                    }
                    if ((cNext < '0' || cNext > '9') && (cNext < 'a' || cNext > 'z') && StringFind("(+-.", 0, cNext) < 0)
                    {
                        return GetErrorMessage(10, iPos + 1, cpGlei.GetChar(iPos), cNext);
                    }
                }
                if (StringFind(".0123456789", 0, cpGlei.GetChar(iPos)) >= 0)
                {
                    cpSpei.SetChar('\0');
                    sNumber = cpGlei.GetStringNumber(iPos);
                    cpSpei.SetString(cpGlei.GetString(iPos + sNumber.Length));
                    // Numbers must lie between 1e-18 and 1e18 in magnitude, or be exactly 0. A
                    // failed parse covers a lone '.' and an exponent without digits such as "2e".
                    if (!double.TryParse(sNumber, NumberStyles.Any, CultureInfo.InvariantCulture, out dReal) || -dReal > 1e+18 || dReal > 1e+18 || -dReal < 1e-18 && dReal < 1e-18 && dReal != 0d)
                    {
                        return GetErrorMessage(11, iPos, null, null);
                    }
                    // Recomputes iPos as the last index of the number. It compares the length of
                    // the remaining tail, saved in cpSpei, with the whole length.
                    iPos = StringFind(ref cpGlei, cpGlei.Position, '\0') - StringFind(ref cpSpei, cpSpei.Position, '\0') - 1;
                    if (cpGlei.GetChar(iPos + 1) != 0 && StringFind(")*+-/=^", 0, cpGlei.GetChar(iPos + 1)) < 0)
                    {
                        return GetErrorMessage(12, iPos + 1, cpGlei.GetChar(iPos + 1), null);
                    }
                }
                if (cpGlei.GetChar(iPos) == '=' && cBrackets != 0)
                {
                    return GetErrorMessage(13, iPos, null, null);
                }
                if (cpGlei.GetChar(iPos) >= 'a' && cpGlei.GetChar(iPos) <= 'z')
                {
                    if (cpGlei.GetChar(iPos + 1) >= 'a' && cpGlei.GetChar(iPos + 1) <= 'z')
                    {
                        if (cpGlei.GetChar(iPos + 2) == 0)
                        {
                            return GetErrorMessage(14, iPos + 2, null, null);
                        }
                        if (cpGlei.GetChar(iPos + 2) < 'a' || cpGlei.GetChar(iPos + 2) > 'z')
                        {
                            return GetErrorMessage(15, iPos + 2, cpGlei.GetChar(iPos + 2), null);
                        }
                        iIndex = 0;
                        // acFunctions holds a one-character symbol followed by a three-letter
                        // name. The scan starts at index 1 so that a match aligns on a name.
                        while (acFunctions[++iIndex] != 0 && (cpGlei.GetChar(iPos) != acFunctions[iIndex] || cpGlei.GetChar(iPos + 1) != acFunctions[iIndex + 1] || cpGlei.GetChar(iPos + 2) != acFunctions[iIndex + 2]))
                        {
                        }
                        if (acFunctions[iIndex] == 0)
                        {
                            return GetErrorMessage(16, iPos, cpGlei.GetStringAlpha(iPos), null);
                        }
                        if (cpGlei.GetChar(iPos + 3) == 0)
                        {
                            return GetErrorMessage(17, iPos + 3, null, null);
                        }
                        if (cpGlei.GetChar(iPos + 3) != '(')
                        {
                            return GetErrorMessage(18, iPos + 3, cpGlei.GetChar(iPos + 3), null);
                        }
                        // Skips the rest of the three-letter name. The '(' that follows is checked
                        // by the bracket rule.
                        iPos += 2;
                    }
                    else if (cpGlei.GetChar(iPos + 1) != 0 && StringFind(")*+-/=^", 0, cpGlei.GetChar(iPos + 1)) < 0)
                    {
                        return GetErrorMessage(19, iPos + 1, cpGlei.GetChar(iPos + 1), null);
                    }
                }
            }
            if (cBrackets != 0)
            {
                return GetErrorMessage(20, null, null, null);
            }
            // x must appear as a free variable. Letters inside function names do not count,
            // because IsVariableOnIndex requires non-letters on both sides.
            if (!IsVariableContained(cpGlei.GetString(), 'x'))
            {
                return GetErrorMessage(21, null, null, null);
            }
            if (StringFind(ref cpGlei, cpGlei.Position, '=') < 0)
            {
                return GetErrorMessage(22, null, null, null);
            }
            if (StringFind(ref cpGlei, cpGlei.Position + StringFind(ref cpGlei, cpGlei.Position, '=') + 1, '=') >= 0)
            {
                return GetErrorMessage(23, null, null, null);
            }

            // Replace function names by their symbol and numbers by number references
            iPos = iIndex = 0;
            while (cpGlei.GetChar(iPos) != 0)
            {
                cpGlei.SetChar(iIndex, cpGlei.GetChar(iPos));
                if (cpGlei.GetChar(iPos) >= 'a' && cpGlei.GetChar(iPos) <= 'z' && cpGlei.GetChar(iPos + 1) >= 'a' && cpGlei.GetChar(iPos + 1) <= 'z' && cpGlei.GetChar(iPos + 2) >= 'a' && cpGlei.GetChar(iPos + 2) <= 'z')
                {
                    iFlag = 0;
                    while (cpGlei.GetChar(iPos) != acFunctions[++iFlag] || cpGlei.GetChar(iPos + 1) != acFunctions[iFlag + 1] || cpGlei.GetChar(iPos + 2) != acFunctions[iFlag + 2])
                    {
                    }
                    // The symbol sits just before its name in acFunctions. For example, "sin"
                    // becomes '|' and "exp" becomes '<'.
                    cpGlei.SetChar(iIndex, acFunctions[iFlag - 1]);
                    iPos += 2;
                }
                if (StringFind(".0123456789", 0, cpGlei.GetChar(iPos)) >= 0)
                {
                    cpSpei.SetChar('\0');
                    sNumber = cpGlei.GetStringNumber(iPos);
                    double.TryParse(sNumber, NumberStyles.Any, CultureInfo.InvariantCulture, out dReal);
                    cpSpei.SetString(cpGlei.GetString(iPos + sNumber.Length));
                    // NumberInsert stores the value and writes its reference code at iIndex. The
                    // tail saved in cpSpei is then used to find where reading resumes.
                    NumberInsert(ref cpGlei, iIndex, ref daRefe, ref daImfe, dReal, 0d);
                    iPos = StringFind(ref cpGlei, cpGlei.Position, '\0') - StringFind(ref cpSpei, cpSpei.Position, '\0') - 1;
                }
                iPos++;
                iIndex++;
            }
            cpGlei.SetChar(iIndex, '\0');
            cpSpei.SetChar('\0');

            // First normalisation. Rank, remove redundant brackets until none are left, then sort
            // x-terms. Repeat until neither step changes anything. Only the first state is
            // printed.
            char cChanged = '\u0001';
            do
            {
                // Index 255 being non-zero means the text has grown to 255 characters or more,
                // which is the limit the rank scheme and output expect.
                if (cpGlei.GetChar(255) != 0)
                {
                    return GetErrorMessage(25, null, null, null);
                }
                do
                {
                    if (!RankingOrder(ref cpGlei, ref cpRang))
                    {
                        return GetErrorMessage(26, null, null, null);
                    }
                    // Only the first state is printed here. Later iterations print after each
                    // change in the main loop.
                    if (cChanged != 0)
                    {
                        sbOutput.Append(GetOutputLine(ref cpGlei, ref cpRang, ref cpFunk, ref daRefe, ref daImfe, ref cpSpei));
                        cChanged = '\0';
                    }
                } while (BracketRemove(ref cpGlei, ref cpRang));
            } while (Sort(ref cpGlei, ref cpRang, 'x', ref cpSpei));

            // cMode records which step last changed the equation: 1 means all steps, and 2..6 name
            // a single step. After a change from step N > 1, only step N runs again. When nothing
            // changes, the mode falls back to 1, and the loop ends when mode 1 itself finds
            // nothing to do.
            char cMode = '\u0001';
            char cOtherVariable = 'a';
            char cTest = '\u0081';
            char cVariableCount;
            char cResult = '\0';
            char cMinRank;
            char cOuterRank;
            while (cMode != 0)
            {
                cChanged = '\0';
                cVariableCount = '\0';
                iIndex = 0;
                while (cpGlei.GetChar(iIndex) != 0)
                {
                    if (cpGlei.GetChar(iIndex) == '=')
                    {
                        iEquals = iIndex;
                    }
                    if (cpGlei.GetChar(iIndex++) == 'x')
                    {
                        cVariableCount++;
                    }
                }
                iLength = iIndex;

                // Numeric folding runs first on every pass. Result 1 means it changed something.
                // Results 2..7 are failures that map to error messages 27..32.
                cResult = (char)NumberCalculate(ref cpGlei, ref cpRang, ref daRefe, ref daImfe);
                if (cResult != 0)
                {
                    if (cResult > 1)
                    {
                        return GetErrorMessage(25 + cResult, null, null, null);
                    }
                    cChanged = '\u0001';
                }

                // Short rules
                iRule = 0;
                // Short rules only pay off when x occurs more than once, because they merge or
                // reshape x-terms.
                if (cVariableCount > 1)
                {
                    while (cChanged == 0)
                    {
                        cpRule = new CharPointer(m_saKufe[iRule]);
                        if (cpRule.GetChar() == 0)
                        {
                            break;
                        }
                        iRule++;
                        cpGleb.SetChar('\0');
                        cpGlec.SetChar('\0');
                        iIndex = StringFind(ref cpRule, 0, ' ');
                        StringInsert(ref cpGleb, cpGleb.Position, ref cpRule, 0, iIndex);
                        StringInsert(ref cpGlec, cpGlec.Position, ref cpRule, iIndex + 1, 0);
                        RankingOrder(ref cpGleb, ref cpRanb);
                        // Matching starts at the last character of the pattern. If that character
                        // is a variable, it starts at the character before it, which is the
                        // operator or bracket fixed by the pattern.
                        if (cpGleb.GetChar(--iIndex) >= 'a' && cpGleb.GetChar(iIndex) <= 'z')
                        {
                            iIndex--;
                        }
                        // Patterns are tried from the right end of the equation leftwards.
                        // Resetting iPos to 0 ends the scan after the first successful rewrite, so
                        // each printed line shows one rule.
                        iPos = iLength;
                        while (iPos-- != 0)
                        {
                            if (cpGlei.GetChar(iPos) == cpGleb.GetChar(iIndex) && Replace(ref cpGlei, ref cpRang, iPos, ref cpGleb, ref cpRanb, ref cpGlec, 'x', ref cpSpei))
                            {
                                iPos = 0;
                                cChanged = '\u0001';
                            }
                        }
                    }
                }

                // Square completion rules
                iRule = 0;
                // Completing the square only applies with exactly two occurrences of x, for
                // example x^2 and x.
                if (cVariableCount == 2)
                {
                    while (cChanged == 0)
                    {
                        cpRule = new CharPointer(m_saQufe[iRule]);
                        if (cpRule.GetChar() == 0)
                        {
                            break;
                        }
                        iRule++;
                        cpGleb.SetChar('\0');
                        cpGlec.SetChar('\0');
                        iIndex = StringFind(ref cpRule, 0, ' ');
                        StringInsert(ref cpGleb, cpGleb.Position, ref cpRule, 0, iIndex);
                        StringInsert(ref cpGlec, cpGlec.Position, ref cpRule, iIndex + 1, 0);
                        RankingOrder(ref cpGleb, ref cpRanb);
                        if (cpGleb.GetChar(--iIndex) >= 'a' && cpGleb.GetChar(iIndex) <= 'z')
                        {
                            iIndex--;
                        }
                        iPos = iLength;
                        while (iPos-- != 0)
                        {
                            if (cpGlei.GetChar(iPos) == cpGleb.GetChar(iIndex) && Replace(ref cpGlei, ref cpRang, iPos, ref cpGleb, ref cpRanb, ref cpGlec, 'x', ref cpSpei))
                            {
                                iPos = 0;
                                cChanged = '\u0001';
                            }
                        }
                    }
                }

                // Variable only on the right side: swap both sides
                if (cVariableCount != 0 && cChanged == 0)
                {
                    // Checks only the left side: the loop stops at the '=' whose rank is 0. If x
                    // is found nowhere there, the sides are swapped so that x ends up on the left.
                    iIndex = iFlag = 0;
                    while (cpRang.GetChar(iIndex) != 0)
                    {
                        if (cpGlei.GetChar(iIndex++) == 'x')
                        {
                            iFlag |= 1;
                        }
                    }
                    if (iFlag == 0)
                    {
                        cpSpei.SetChar('\0');
                        StringInsert(ref cpSpei, cpSpei.Position, ref cpGlei, iEquals + 1, 0);
                        cpGlei.SetChar(iEquals, '\0');
                        StringInsert(ref cpGlei, cpGlei.Position, "=", 0, 0);
                        StringInsert(ref cpGlei, cpGlei.Position, ref cpSpei, cpSpei.Position, 0);
                        cChanged = '\u0001';
                    }
                }

                // Single occurrence: move everything else to the other side
                if (cVariableCount == 1 && cChanged == 0)
                {
                    // With a single x, the lowest-ranked operator on the left splits off the part
                    // holding x, and Reorder moves the rest across. Rank 7 means the left side is
                    // just x, so nothing is left to do.
                    iIndex = -1;
                    cMinRank = (char)255;
                    while (cpRang.GetChar(++iIndex) != 0)
                    {
                        if (cpRang.GetChar(iIndex) < cMinRank)
                        {
                            cMinRank = cpRang.GetChar(iIndex);
                        }
                    }
                    if (cMinRank < 7)
                    {
                        iIndex = iFlag = 0;
                        while (cpRang.GetChar(iIndex) > cMinRank)
                        {
                            if (cpGlei.GetChar(iIndex++) == 'x')
                            {
                                iFlag |= 1;
                            }
                        }
                        // iBit is the start of the operand that stays. If x lies before the split,
                        // the operand after the operator stays; otherwise the first operand (after
                        // a leading '-') stays.
                        if (iFlag != 0)
                        {
                            iBit = iIndex + 1;
                        }
                        else
                        {
                            iBit = cpGlei.GetChar(0) == '-' ? 1 : 0;
                        }
                        Reorder(ref cpGlei, ref cpRang, iBit, ref cpSpei);
                        cChanged = '\u0001';
                    }
                }

                // Simplify the other variables once x is solved or absent
                if (cVariableCount == 0 || (cVariableCount == 1 && cpGlei.GetChar() == 'x' && cpGlei.GetChar(1) == '='))
                {
                    while (cChanged == 0 && cOtherVariable <= 'z')
                    {
                        if (StringFind(ref cpGlei, cpGlei.Position, cOtherVariable) >= 0)
                        {
                            do
                            {
                                if (cpGlei.GetChar(255) != 0)
                                {
                                    return GetErrorMessage(25, null, null, null);
                                }
                                do
                                {
                                    if (!RankingOrder(ref cpGlei, ref cpRang))
                                    {
                                        return GetErrorMessage(26, null, null, null);
                                    }
                                } while (BracketRemove(ref cpGlei, ref cpRang));
                            } while (Sort(ref cpGlei, ref cpRang, cOtherVariable, ref cpSpei));
                            iLength = StringFind(ref cpGlei, cpGlei.Position, '\0');
                            iRule = 0;
                            while (cChanged == 0)
                            {
                                cpRule = new CharPointer(m_saKufe[iRule]);
                                if (cpRule.GetChar() == 0)
                                {
                                    break;
                                }
                                iRule++;
                                cpGleb.SetChar('\0');
                                cpGlec.SetChar('\0');
                                iIndex = StringFind(ref cpRule, 0, ' ');
                                StringInsert(ref cpGleb, cpGleb.Position, ref cpRule, 0, iIndex);
                                StringInsert(ref cpGlec, cpGlec.Position, ref cpRule, iIndex + 1, 0);
                                // Counts the pattern letters in the replacement and subtracts
                                // those in the match. A rule is applied here only when it
                                // introduces no letter its match does not bind.
                                iFlag = 0;
                                for (iPos = 0; cpGlec.GetChar(iPos) != 0; iPos++)
                                {
                                    if (cpGlec.GetChar(iPos) >= 'a' && cpGlec.GetChar(iPos) <= 'z')
                                    {
                                        iFlag++;
                                    }
                                }
                                for (iPos = 0; cpGleb.GetChar(iPos) != 0; iPos++)
                                {
                                    if (cpGleb.GetChar(iPos) >= 'a' && cpGleb.GetChar(iPos) <= 'z' && iFlag != 0)
                                    {
                                        iFlag--;
                                    }
                                }
                                if (iFlag == 0)
                                {
                                    RankingOrder(ref cpGleb, ref cpRanb);
                                    if (cpGleb.GetChar(--iIndex) >= 'a' && cpGleb.GetChar(iIndex) <= 'z')
                                    {
                                        iIndex--;
                                    }
                                    iPos = iLength;
                                    while (iPos-- != 0)
                                    {
                                        if (cpGlei.GetChar(iPos) == cpGleb.GetChar(iIndex) && Replace(ref cpGlei, ref cpRang, iPos, ref cpGleb, ref cpRanb, ref cpGlec, cOtherVariable, ref cpSpei))
                                        {
                                            iPos = 0;
                                            cChanged = '\u0001';
                                        }
                                    }
                                }
                            }
                        }
                        if (cChanged == 0)
                        {
                            cOtherVariable++;
                            if (cOtherVariable == 'x')
                            {
                                cOtherVariable++;
                            }
                        }
                    }
                }

                if (cVariableCount > 1)
                {
                    // Multiply out a divisor containing x
                    iPos = 0;
                    if (cMode == 1 || cMode == 2)
                    {
                        while (cChanged == 0 && cpGlei.GetChar(++iPos) != 0)
                        {
                            if (cpGlei.GetChar(iPos) == '/' && cpRang.GetChar(iPos) == 2)
                            {
                                iIndex = ++iPos;
                                iFlag = 0;
                                while (cpRang.GetChar(iPos) > 2)
                                {
                                    if (cpGlei.GetChar(iPos++) == 'x')
                                    {
                                        iFlag |= 1;
                                    }
                                }
                                if (iFlag != 0)
                                {
                                    cpSpei.SetChar('\0');
                                    StringInsert(ref cpSpei, cpSpei.Position, ref cpGlei, iIndex, iPos - iIndex);
                                    iPos = iIndex;
                                    while (cpRang.GetChar(++iPos) > 1)
                                    {
                                    }
                                    // Walks backwards so insertions do not shift positions still
                                    // to be visited. A "*divisor" is appended at each top-level
                                    // +/- boundary, at '=' and at the end.
                                    iFlag = iLength + 1;
                                    while (--iFlag != 0)
                                    {
                                        if (iFlag == iPos)
                                        {
                                            iPos = iIndex;
                                            while (cpRang.GetChar(++iPos) > 2)
                                            {
                                            }
                                            StringRemove(ref cpGlei, iIndex - 1, iPos - iIndex + 1);
                                            iPos = 0;
                                        }
                                        else if (cpRang.GetChar(iFlag) == 1 && cpRang.GetChar(iFlag - 1) != 0 || iFlag == iEquals || iFlag == iLength)
                                        {
                                            StringInsert(ref cpGlei, iFlag, ref cpSpei, cpSpei.Position, 0);
                                            StringInsert(ref cpGlei, iFlag, "*", 0, 0);
                                        }
                                    }
                                    cChanged = '\u0002';
                                }
                            }
                        }
                    }

                    // Isolate a function argument containing x
                    iPos = -1;
                    if (cMode == 1 || cMode == 3)
                    {
                        while (cChanged == 0 && cpGlei.GetChar(++iPos) != 0)
                        {
                            // A rank below 16 means the function is at most one bracket level
                            // deep.
                            if (StringFind("!#$&,:]{}", 0, cpGlei.GetChar(iPos)) >= 0 && cpRang.GetChar(iPos) < 16)
                            {
                                iIndex = ++iPos;
                                iFlag = 0;
                                while (cpRang.GetChar(++iPos) > cpRang.GetChar(iIndex))
                                {
                                    if (cpGlei.GetChar(iPos) == 'x')
                                    {
                                        iFlag |= 1;
                                    }
                                }
                                cOuterRank = '\0';
                                if (cpRang.GetChar(iIndex) > 8)
                                {
                                    while (cpRang.GetChar(--iIndex) >= 8)
                                    {
                                    }
                                    cOuterRank = cpRang.GetChar(iIndex);
                                    while (cpRang.GetChar(++iIndex) >= 8)
                                    {
                                    }
                                    if (cpRang.GetChar(iIndex) > cOuterRank)
                                    {
                                        cOuterRank = cpRang.GetChar(iIndex);
                                    }
                                }
                                if (cOuterRank <= 2 && iFlag != 0)
                                {
                                    iIndex = iPos < iEquals ? iEquals : iLength;
                                    cMinRank = (char)255;
                                    while (cpRang.GetChar(--iIndex) != 0)
                                    {
                                        if (cpRang.GetChar(iIndex) < cMinRank)
                                        {
                                            iFlag = iIndex;
                                            cMinRank = cpRang.GetChar(iFlag);
                                        }
                                    }
                                    if (iFlag < iPos)
                                    {
                                        iFlag = iIndex + 1;
                                    }
                                    iBit = cpRang.GetChar(iFlag) <= 2 ? 1 : 0;
                                    Reorder(ref cpGlei, ref cpRang, iFlag + iBit, ref cpSpei);
                                    cChanged = '\u0003';
                                }
                            }
                        }
                    }

                    // Long rules (expanding products and powers)
                    iRule = 0;
                    if (cMode == 1)
                    {
                        while (cChanged == 0)
                        {
                            cpRule = new CharPointer(m_saLafe[iRule]);
                            if (cpRule.GetChar() == 0)
                            {
                                break;
                            }
                            iRule++;
                            cpGleb.SetChar('\0');
                            cpGlec.SetChar('\0');
                            iIndex = StringFind(ref cpRule, 0, ' ');
                            StringInsert(ref cpGleb, cpGleb.Position, ref cpRule, 0, iIndex);
                            StringInsert(ref cpGlec, cpGlec.Position, ref cpRule, iIndex + 1, 0);
                            RankingOrder(ref cpGleb, ref cpRanb);
                            if (cpGleb.GetChar(--iIndex) >= 'a' && cpGleb.GetChar(iIndex) <= 'z')
                            {
                                iIndex--;
                            }
                            iPos = iLength;
                            while (iPos-- != 0)
                            {
                                if (cpGlei.GetChar(iPos) == cpGleb.GetChar(iIndex) && Replace(ref cpGlei, ref cpRang, iPos, ref cpGleb, ref cpRanb, ref cpGlec, 'x', ref cpSpei))
                                {
                                    iPos = 0;
                                    cChanged = '\u0004';
                                }
                            }
                        }
                    }

                    // Move a term without x to the other side
                    if ((cMode == 1 || cMode == 5) && cChanged == 0)
                    {
                        iIndex = 0;
                        cMinRank = (char)255;
                        while (cpRang.GetChar(++iIndex) != 0)
                        {
                            if (cpRang.GetChar(iIndex) <= cMinRank)
                            {
                                iPos = iIndex;
                                cMinRank = cpRang.GetChar(iPos);
                            }
                        }
                        iIndex++;
                        while (cpRang.GetChar(++iIndex) != 0)
                        {
                            if (cpRang.GetChar(iIndex) <= cMinRank)
                            {
                                iPos = iIndex;
                                cMinRank = cpRang.GetChar(iPos);
                            }
                        }
                        iIndex = iPos < iEquals ? 0 : iEquals + 1;
                        iPos = iPos < iEquals ? iEquals : iLength;
                        if (cMinRank <= 4)
                        {
                            while (cChanged == 0 && iPos-- > iIndex)
                            {
                                iFlag = 0;
                                while (cpRang.GetChar(iPos) > cMinRank)
                                {
                                    if (cpGlei.GetChar(iPos--) == 'x')
                                    {
                                        iFlag |= 1;
                                    }
                                }
                                iBit = iPos >= iEquals ? 1 : 0;
                                if (iFlag == iBit)
                                {
                                    Reorder(ref cpGlei, ref cpRang, iPos + 1, ref cpSpei);
                                    cChanged = '\u0005';
                                }
                            }
                        }
                    }
                }

                // Numeric root search when no symbolic step is left
                if (cVariableCount > 1 && (cMode == 1 || cMode == 6) && cChanged == 0 && cTest != 0)
                {
                    iIndex = iFlag = 0;
                    for (; cpGlei.GetChar(iIndex) != 0; iIndex++)
                    {
                        if (cpGlei.GetChar(iIndex) >= 'a' && cpGlei.GetChar(iIndex) <= 'z')
                        {
                            iFlag++;
                        }
                    }
                    if (iFlag == cVariableCount)
                    {
                        // cTest counts down 127 iterations. At 127 the equation is first reordered
                        // to x=...; at '?' it is rewritten as f=x and reordered again, trying the
                        // inverse form. The counter stops at 0 after both attempts.
                        cTest = '\u0080';
                        while (cChanged == 0 && cTest-- != 0)
                        {
                            if (cTest == '?')
                            {
                                StringRemove(ref cpGlei, cpGlei.Position, 2);
                                StringInsert(ref cpGlei, cpGlei.Position + StringFind(ref cpGlei, cpGlei.Position, '\0'), "=x", 0, 0);
                            }
                            if (cTest == 127 || cTest == '?')
                            {
                                while (true)
                                {
                                    if (cpGlei.GetChar(255) != 0 || !RankingOrder(ref cpGlei, ref cpRang))
                                    {
                                        cTest = '\0';
                                    }
                                    if (cTest != 0 && BracketRemove(ref cpGlei, ref cpRang))
                                    {
                                        continue;
                                    }
                                    iIndex = -1;
                                    cMinRank = (char)255;
                                    while (cpRang.GetChar(++iIndex) != 0)
                                    {
                                        if (cpRang.GetChar(iIndex) < cMinRank)
                                        {
                                            cMinRank = cpRang.GetChar(iIndex);
                                        }
                                    }
                                    iIndex = iFlag = 0;
                                    while (cpRang.GetChar(iIndex) > cMinRank)
                                    {
                                        if (cpGlei.GetChar(iIndex++) == 'x')
                                        {
                                            iFlag |= 1;
                                        }
                                    }
                                    iBit = iIndex + 1;
                                    if (iFlag == 0)
                                    {
                                        iBit = cpGlei.GetChar(0) == '-' ? 1 : 0;
                                    }
                                    if (cTest == 0 || !Reorder(ref cpGlei, ref cpRang, iBit, ref cpSpei))
                                    {
                                        break;
                                    }
                                }
                                dReal = dImag = 0d;
                            }
                            // At '}' and '=' the guess restarts from ln 2. This gives a second
                            // starting point after an attempt started from 0 diverges or fails.
                            if (cTest == '}' || cTest == '=')
                            {
                                dReal = Math.Log(2d);
                                dImag = 0d;
                            }
                            iIndex = 0;
                            while (cpGlei.GetChar(++iIndex) != 0)
                            {
                                // Reference codes 128..138 are the fixed constants already present
                                // in the test arrays. Only the equation's own numbers (above 138)
                                // are copied into them.
                                if (cpGlei.GetChar(iIndex) > 138)
                                {
                                    daRefeTest[cpGlei.GetChar(iIndex) - 128] = daRefe[cpGlei.GetChar(iIndex) - 128];
                                    daImfeTest[cpGlei.GetChar(iIndex) - 128] = daImfe[cpGlei.GetChar(iIndex) - 128];
                                }
                            }
                            cpGleb.SetChar('\0');
                            StringInsert(ref cpGleb, cpGleb.Position, ref cpGlei, cpGlei.Position + 2, 0);
                            iPos = StringFind(ref cpGleb, cpGleb.Position, 'x');
                            NumberInsert(ref cpGleb, iPos, ref daRefeTest, ref daImfeTest, dReal, dImag);
                            iIndex = iPos;
                            while (cpGleb.GetChar(++iIndex) != 0)
                            {
                                if (cpGleb.GetChar(iIndex) == 'x')
                                {
                                    cpGleb.SetChar(iIndex, cpGleb.GetChar(iPos));
                                }
                            }
                            while (true)
                            {
                                RankingOrder(ref cpGleb, ref cpRanb);
                                if (!BracketRemove(ref cpGleb, ref cpRanb))
                                {
                                    cResult = (char)NumberCalculate(ref cpGleb, ref cpRanb, ref daRefeTest, ref daImfeTest);
                                    if (cResult != 1)
                                    {
                                        break;
                                    }
                                }
                            }
                            // A failed evaluation jumps the counter to the restart points. Before
                            // '?' it goes to '@', which soon reaches '?'; after that it goes to 0,
                            // which ends the search.
                            if (cResult != 0)
                            {
                                if (cTest < '}' && cTest > '?')
                                {
                                    cTest = '@';
                                }
                                if (cTest < '=')
                                {
                                    cTest = '\0';
                                }
                            }
                            else if (IsEqual(dReal + dImag, daRefeTest[cpGleb.GetChar(0) - 128] + dImag) && IsEqual(dImag + dReal, daImfeTest[cpGleb.GetChar(0) - 128] + dReal))
                            {
                                if (IsEqual(dReal, dReal + dImag))
                                {
                                    dImag = 0d;
                                }
                                if (IsEqual(dImag, dImag + dReal))
                                {
                                    dReal = 0d;
                                }
                                // Cuts the equation to "x=" and writes the found value at index 2.
                                cpGlei.SetChar(3, '\0');
                                NumberInsert(ref cpGlei, 2, ref daRefe, ref daImfe, dReal, dImag);
                                cChanged = '\u0006';
                            }
                            if (cpGleb.GetChar(0) - 128 >= 0 && cpGleb.GetChar(0) - 128 < daRefeTest.Length)
                            {
                                dReal = daRefeTest[cpGleb.GetChar(0) - 128];
                            }
                            else
                            {
                                return GetErrorMessage(33, null, null, null);
                            }
                            if (cpGleb.GetChar(0) - 128 >= 0 && cpGleb.GetChar(0) - 128 < daImfeTest.Length)
                            {
                                dImag = daImfeTest[cpGleb.GetChar(0) - 128];
                            }
                            else
                            {
                                return GetErrorMessage(33, null, null, null);
                            }
                        }
                    }
                }

                // Every change is followed by the same normalisation, and the new state is
                // printed. An empty line means the 255-line cap was hit, which is reported as
                // error 33.
                if (cChanged != 0)
                {
                    do
                    {
                        if (cpGlei.GetChar(255) != 0)
                        {
                            return GetErrorMessage(25, null, null, null);
                        }
                        do
                        {
                            if (!RankingOrder(ref cpGlei, ref cpRang))
                            {
                                return GetErrorMessage(26, null, null, null);
                            }
                        } while (BracketRemove(ref cpGlei, ref cpRang));
                    } while (Sort(ref cpGlei, ref cpRang, 'x', ref cpSpei));
                    sLine = GetOutputLine(ref cpGlei, ref cpRang, ref cpFunk, ref daRefe, ref daImfe, ref cpSpei);
                    if (sLine == "")
                    {
                        return GetErrorMessage(33, null, null, null);
                    }
                    sbOutput.Append(sLine);
                }
                if (cChanged > 1)
                {
                    cMode = cChanged;
                }
                if (cChanged == 0)
                {
                    cMode = cMode > 1 ? '\u0001' : '\0';
                }
            }
            return sbOutput.ToString();
        }

        /// <summary>
        /// Pointer into a null terminated character array.
        /// </summary>
        public class CharPointer
        {
            /// <summary>
            /// Never set, so StringValue is not maintained by the setters.
            /// </summary>
            private bool FillStringValue;

            public char[] Array { get; set; }

            public int Position { get; set; }

            public string StringValue { get; set; }

            /// <summary>
            /// Shares the source array, so writes through either pointer affect both. Position
            /// starts at 0.
            /// </summary>
            public CharPointer(CharPointer tSource)
            {
                Array = tSource.Array;
                Position = 0;
            }

            public CharPointer(ref char[] acArray)
            {
                InitData(ref acArray, 0);
            }

            public CharPointer(string sValue)
            {
                char[] acValue = (sValue + "\0").ToCharArray();
                InitData(ref acValue, 0);
            }

            public CharPointer(ref char[] acArray, int iPosition)
            {
                InitData(ref acArray, iPosition);
            }

            /// <summary>
            /// Copies the array, unlike the other copy constructor.
            /// </summary>
            public CharPointer(ref CharPointer tCharPointer, int iIncrement)
            {
                char[] acCopy = (char[])tCharPointer.Array.Clone();
                InitData(ref acCopy, tCharPointer.Position + iIncrement);
            }

            private void InitData(ref char[] acArray, int iPosition)
            {
                Array = acArray;
                Position = iPosition;
                if (Position >= Array.Length)
                {
                    Position = Array.Length - 1;
                }
                if (FillStringValue)
                {
                    StringValue = GetString();
                }
            }

            public int GetEndPosition()
            {
                int iEnd = 0;
                for (int iIndex = 0; iIndex < Array.Length; iIndex++)
                {
                    if (Array[iIndex] == 0)
                    {
                        break;
                    }
                    iEnd++;
                }
                return iEnd;
            }

            public bool Increase()
            {
                if (Position >= GetEndPosition())
                {
                    return false;
                }
                Position++;
                return true;
            }

            public bool IncreasePossible(int iIncrement)
            {
                return Position + iIncrement < GetEndPosition();
            }

            public bool Decrease()
            {
                if (Position <= 0)
                {
                    return false;
                }
                Position--;
                return true;
            }

            public bool DecreasePossible(int iDecrement)
            {
                return Position - iDecrement > 0;
            }

            public char GetChar(int iPosition)
            {
                // The last slot and any index out of range read as '\0'. Callers rely on this at
                // index -1 and past the end instead of checking bounds.
                if (iPosition >= Array.Length - 1 || iPosition < 0)
                {
                    return '\0';
                }
                return Array[iPosition];
            }

            public char GetChar()
            {
                return GetChar(Position);
            }

            public bool IsCharAlpha(int iPosition)
            {
                char cChar = GetChar(iPosition);
                return cChar >= 'a' && cChar <= 'z';
            }

            public bool IsCharNumber(int iPosition)
            {
                char cChar = GetChar(iPosition);
                // 'e' counts as part of a number, so exponent notation such as 1e5 is read as a
                // single number.
                return cChar >= '0' && cChar <= '9' || cChar == '.' || cChar == 'e';
            }

            /// <summary>
            /// Writes outside the array are dropped and return false.
            /// </summary>
            public bool SetChar(int iPosition, char cChar)
            {
                if (iPosition >= Array.Length || iPosition < 0)
                {
                    return false;
                }
                Array[iPosition] = cChar;
                if (FillStringValue)
                {
                    StringValue = GetString(0);
                }
                return true;
            }

            public bool SetChar(char cChar)
            {
                return SetChar(Position, cChar);
            }

            public bool SetString(int iPosition, string sString)
            {
                for (int iIndex = 0; iIndex < sString.Length; iIndex++)
                {
                    if (!SetChar(iPosition + iIndex, sString[iIndex]))
                    {
                        return false;
                    }
                }
                return SetChar(iPosition + sString.Length, '\0');
            }

            public bool SetString(string sString)
            {
                return SetString(Position, sString);
            }

            public string GetString(int iPosition, bool bNull, bool bAlpha, bool bNumber)
            {
                string sResult = "";
                for (int iIndex = iPosition; iIndex < Array.Length; iIndex++)
                {
                    char cChar = GetChar(iIndex);
                    if (bNull && cChar == 0 || bAlpha && !IsCharAlpha(iIndex) || bNumber && !IsCharNumber(iIndex))
                    {
                        break;
                    }
                    sResult += cChar.ToString();
                }
                return sResult;
            }

            public string GetString(int iPosition)
            {
                return GetString(iPosition, true, false, false);
            }

            public string GetString()
            {
                return GetString(Position);
            }

            public string GetStringAll()
            {
                return GetString(0);
            }

            public string GetStringAlpha(int iPosition)
            {
                return GetString(iPosition, false, true, false);
            }

            public string GetStringNumber(int iPosition)
            {
                return GetString(iPosition, false, false, true);
            }
        }
    }
}
