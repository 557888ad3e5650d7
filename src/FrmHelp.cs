/*
 * Builds the help dialog, which shows a fixed guide to the equation syntax in a rich text memo
 * above a single OK button. The constructor first lets the designer code create the controls. It
 * then stores the language and options objects and applies the shared colors, the caller's font
 * and a DPI-adjusted memo height. SetLanguage runs last and fills the caption, the help text and
 * the button label. Each text is looked up by a key of the form "FrmHelp.<control>", with the
 * English text passed alongside. The only state is the two references kept from the constructor,
 * and both must be set before any other member uses them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MathSolver
{
    public partial class FrmHelp : Form
    {
        /// <summary>
        /// Null until the constructor runs; SetLanguage reads it for every caption, so SetLanguage
        /// must not run before the constructor assigns it.
        /// </summary>
        ClassInit    m_tLanguage  = null;
        /// <summary>
        /// Null until the constructor runs; it supplies the form colors and the DPI helper used
        /// while the form is being set up.
        /// </summary>
        ClassOptions m_tOptions   = null;

        // Creates the help form
        public FrmHelp(Font tFont, ClassInit tLanguage, ClassOptions tOptions)
        {
            // Must come first: it creates MemHelp and BtnOK, and every later step in the
            // constructor writes to those controls or to the form's layout.
            InitializeComponent();

            // Both references are stored before they are used. The color step two lines down reads
            // m_tOptions, and SetLanguage reads m_tLanguage. Neither argument is checked, so
            // passing null for either one throws a NullReferenceException in this constructor.
            m_tLanguage     = tLanguage;
            // Kept as a field rather than used only locally, so that the same options object
            // serves both the color assignment and the height calculation below.
            m_tOptions      = tOptions;

            // Assign colors used in whole project
            m_tOptions.m_tFormColors.AssignColorsToForm(this);

            // Set correct font and font size for all controls
            Font = tFont;

            // 346 is the memo's designer height. In the designer layout the memo starts at y 0 and
            // the OK button at y 352, leaving a 6 pixel gap above the 26 pixel button in a 382
            // pixel client area. Passing 346 through CalcDPIValue keeps the memo and button in
            // that arrangement. The memo is anchored on all four sides, so later resizing of the
            // form stretches it from this height.
            MemHelp.Height = m_tOptions.CalcDPIValue(346);

            // Now with the font change, we set the language
            SetLanguage();
        }

        // Set the Form captions according to the language set
        private void SetLanguage()
        {
            // Sets the window caption under the key "FrmHelp.Caption", with "Help" as the English
            // text, which matches the designer default.
            Text = m_tLanguage.EntryGetString("FrmHelp.Caption", "Help");

            // The help text is one concatenated string with explicit CRLF breaks, so its lines end
            // where they are written here. A blank line closes each lettered section A to F.
            // Anything edited in this English text should keep those breaks so the layout stays
            // the same. The text is assigned to MemHelp.Text as plain text, so the rich text box
            // applies no formatting of its own. The white back color set in the designer can be
            // overridden by the earlier color assignment.
            MemHelp.Text = m_tLanguage.EntryGetString("FrmHelp.MemHelp", "" +
                                                     "Alternate MathSolver is used to calculate equations. Such an equation must\r\n" +
                                                     "consist out of a variable 'x' (or a-z). Always this variable is calculated.\r\n\r\n" +

                                                     "If 'x' appears only once the equation has still a solution.Multiple\r\n" +
                                                     "appearance of 'x' offers the possibility of a summary. A equations can never\r\n" +
                                                     "be solved if there is no mathematical solution.\r\n\r\n" +

                                                     "Numbers are calculated as long as variables prevent this. So it is possible\r\n" +
                                                     "to calculate with only one variable 'x' just numerically. Numerical\r\n" +
                                                     "calculations can also be done within the range of the so called compex\r\n" +
                                                     "numbers.\r\n\r\n" +

                                                     "A) Characters\r\n" +
                                                     "The math solver application recognizes the following characters\r\n" +
                                                     "( ) brackets to order the operations\r\n" +
                                                     "* + - / ^   operators\r\n" +
                                                     ". decimal point\r\n" +
                                                     "0 to 9 characters to build numbers\r\n" +
                                                     "= equals to split the two equation halves\r\n" +
                                                     "a to z letters for variables and function names\r\n" +
                                                     "e letter to build numbers with n^10\r\n" +
                                                     "All uppercase letters are converted to lowercase.\r\n\r\n" +

                                                     "B) Operators and their orders\r\n" +
                                                     "Highest order\r\n" +
                                                     "- after ^ magnify with nevagive potency a^-b\r\n" +
                                                     "^ magnify a^b\r\n" +
                                                     "- after * or / multiplication or division a*-b or a/-b\r\n" +
                                                     "* or / multiplication or division a*b or a/b\r\n" +
                                                     "+ or - addition or subtraction a+b or a-b\r\n" +
                                                     "Lowest order\r\n\r\n" +

                                                     "C) Functions\r\n" +
                                                     "Power function\r\n" +
                                                     "sqr(x) squareroot of x\r\n" +
                                                     "exp(x) exponential e to x with base e=2.71828...\r\n" +
                                                     "Logarithmn\r\n" +
                                                     "log(x) natural logarithmn of x to base e=2.71828...\r\n" +
                                                     "lgt(x) decadic logarithmn of x to Basis 10\r\n" +
                                                     "Trigonometrical functions\r\n" +
                                                     "sin(x) sine of x\r\n" +
                                                     "cos(x) cosine of x\r\n" +
                                                     "tan(x) tangent of x\r\n" +
                                                     "Arcusfunctions\r\n" +
                                                     "asn(x) arcussine of x\r\n" +
                                                     "acs(x) arcuscosine of x\r\n" +
                                                     "atn(x) arcustangent of x\r\n" +
                                                     "Hyperbolefunctions\r\n" +
                                                     "hsn(x) hyperbolesine of x\r\n" +
                                                     "hcs(x) hyperbolecosine of x\r\n" +
                                                     "htn(x) hyperboletangent of x\r\n" +
                                                     "Areafunctions\r\n" +
                                                     "ahs(x) areasine of x\r\n" +
                                                     "ahc(x) areacosine of x\r\n" +
                                                     "aht(x) areatangent of x\r\n\r\n" +

                                                     "A functionname is still followed by a bracket '(', a closing bracket ')'\r\n" +
                                                     "signals the end of the function argument. The arguments of the\r\n" +
                                                     "trigonometrical functions are in arc measurement.\r\n\r\n" +

                                                     "D) Constants\r\n" +
                                                     "The MathSolver program does not know any constats. The have to be replaced\r\n" +
                                                     "by functions.\r\n" +
                                                     "pi = 3.14159... => acs(-1)\r\n" +
                                                     "pi/2 = 1.57079... => asn(1)\r\n" +
                                                     "pi/4 = 0.785398... => atn(1)\r\n" +
                                                     "e = 2.71828... => exp(1)\r\n" +
                                                     "i = 0 + 1 * i => sqr(-1)\r\n\r\n" +

                                                     "E) Non-existing functions\r\n" +
                                                     "Logarithm functions\r\n" +
                                                     "loga(x) => log(x)/log(a) logarithm to base a\r\n" +
                                                     "Trigonometrical functions\r\n" +
                                                     "csc(x) => 1/sin(x) Cosekant\r\n" +
                                                     "sec(x) => 1/cos(x) Sekant\r\n" +
                                                     "cot(x) => 1/tan(x) Cotangent\r\n" +
                                                     "Arcusfunctions\r\n" +
                                                     "arccsc(x) => asn(1/x) Arcuscosekant\r\n" +
                                                     "arcsec(x) => acs(1/x) Arcussecant\r\n" +
                                                     "arccot(x) => asn(1)-atn(x) Arcuscotangent\r\n" +
                                                     "Hyperbolefunctions\r\n" +
                                                     "csch(x) => 1/hsn(x) Hyperbolecosekant\r\n" +
                                                     "sech(x) => 1/hcs(x) Hyperbolesekant\r\n" +
                                                     "coth(x) => 1/htn(x) Hyperbolecotangent\r\n" +
                                                     "Areafunctions\r\n" +
                                                     "arcsch(x) => ahs(1/x) Areacosekant\r\n" +
                                                     "arsech(x) => ahc(1/x) Areasekant\r\n" +
                                                     "arcoth(x) => aht(1/x) Areacotangent\r\n\r\n" +

                                                     "F) Examples with 2 appearances of 'x'\r\n" +
                                                     "x^2-3*x+a=0\r\n" +
                                                     "exp(2*x)=2*exp(x)+f\r\n" +
                                                     "2*x=sqr(2+3*x)\r\n" +
                                                     "b+log(3*x)=log(3+x)\r\n" +
                                                     "3^(2*x+z)=2^(3*x+z)\r\n" +
                                                     "sin(x)+cos(x)=1/2\r\n" +
                                                     "2+hsn(x)=hcs(x)^2");

            // BtnOK is the form's AcceptButton and carries DialogResult.OK. Pressing Enter or
            // clicking it therefore closes the dialog with OK when it is shown modally. Only its
            // label changes here.
            BtnOK.Text = m_tLanguage.EntryGetString("FrmHelp.BtnOK", "OK");
        }
    }
}
