/*
 * Holds the program's color scheme: one color per ColorType, named highlighting colors, and two
 * lists of controls that are handled differently. AssignColorsToForm walks a form's control tree
 * and picks back and font colors by the kind of each control. It checks the two lists at that
 * moment, so AddExcludedControl and AddButtonPanel must be called first to take effect. CreateCopy
 * gives an independent scheme whose dictionaries and lists can change without touching the source.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MathSolver
{
	//************************************************************
	// Colors used in whole project
	//************************************************************
	public class ClassFormColors
	{
		public enum ColorType
		{
			Form,
			FormFont,
			Edit,
			EditFont,
			ButtonPanel
		}

		private Dictionary<ColorType, Color> m_tColors;
		private Dictionary<string, Color> m_tCustomColors;
		/// <summary>
		/// Matched by reference in AssignColorsToControls; a listed control and all of its children
		/// keep their own colors.
		/// </summary>
		private List<Control> m_tlExcludedControls;
		private List<Panel> m_tlButtonPanels;

		//************************************************************
		// ClassFormColors: Constructor, the designer's colors
		//************************************************************
		public ClassFormColors()
		{
			m_tColors = new Dictionary<ColorType, Color>();
			m_tColors[ColorType.Form] = Color.White;
			m_tColors[ColorType.FormFont] = Color.Black;
			m_tColors[ColorType.Edit] = Color.White;
			m_tColors[ColorType.EditFont] = Color.Black;
			m_tColors[ColorType.ButtonPanel] = SystemColors.Control;

			m_tCustomColors = new Dictionary<string, Color>();
			m_tCustomColors["Highlighting1"] = Color.DarkBlue;			// functions
			m_tCustomColors["Highlighting2"] = Color.DarkRed;			// numbers
			m_tCustomColors["Highlighting3"] = Color.Blue;				// solved letter
			m_tCustomColors["Highlighting4"] = Color.Gray;				// equal sign
			m_tCustomColors["Highlighting5"] = Color.Gold;				// current line

			m_tlExcludedControls = new List<Control>();
			m_tlButtonPanels = new List<Panel>();
		}

		//************************************************************
		// GetColor: get color of a type
		//************************************************************
		public Color GetColor(ColorType tType)
		{
			// The indexer throws for a missing key, which can't happen for the enum's values
			// because the constructor fills all five and CreateCopy copies the whole dictionary.
			return m_tColors[tType];
		}

		//************************************************************
		// GetCustomColor: get named color, black for an unknown name
		//************************************************************
		public Color GetCustomColor(string sName)
		{
			Color tColor;

			if (m_tCustomColors.TryGetValue(sName, out tColor)) {
				return tColor;
			}
			return Color.Black;
		}

		//************************************************************
		// CreateCopy: copy with its own excluded controls and button panels
		//************************************************************
		public ClassFormColors CreateCopy()
		{
			// The new instance starts with the constructor's defaults, which the next two lines
			// replace by copies of this scheme's dictionaries.
			ClassFormColors tCopy = new ClassFormColors();

			tCopy.m_tColors = new Dictionary<ColorType, Color>(m_tColors);
			tCopy.m_tCustomColors = new Dictionary<string, Color>(m_tCustomColors);
			// The copy gets new lists holding the same control objects, so later additions to
			// either scheme stay apart.
			tCopy.m_tlExcludedControls.AddRange(m_tlExcludedControls);
			tCopy.m_tlButtonPanels.AddRange(m_tlButtonPanels);
			return tCopy;
		}

		//************************************************************
		// AddExcludedControl: control keeps its own colors
		//************************************************************
		public void AddExcludedControl(Control tControl)
		{
			m_tlExcludedControls.Add(tControl);
		}

		//************************************************************
		// AddButtonPanel: panel gets the button panel color
		//************************************************************
		public void AddButtonPanel(Panel tPanel)
		{
			m_tlButtonPanels.Add(tPanel);
		}

		//************************************************************
		// AssignColorsToForm: color a form and its controls
		//************************************************************
		public void AssignColorsToForm(Form tForm)
		{
			tForm.BackColor = GetColor(ColorType.Form);
			tForm.ForeColor = GetColor(ColorType.FormFont);
			AssignColorsToControls(tForm.Controls);
		}

		//************************************************************
		// AssignColorsToControls: color controls and their children
		//************************************************************
		private void AssignColorsToControls(Control.ControlCollection tControls)
		{
			foreach (Control tControl in tControls) {
				// Buttons keep their visual style colors.
				if (m_tlExcludedControls.Contains(tControl) || tControl is ButtonBase) {
					// Skipping here also skips the recursion below, so children of an excluded
					// control are not colored; ButtonBase also covers check boxes and radio
					// buttons.
					continue;
				}
				// Text boxes, rich text boxes, list boxes and combo boxes take the edit colors.
				if (tControl is TextBoxBase || tControl is ListControl) {
					tControl.BackColor = GetColor(ColorType.Edit);
					tControl.ForeColor = GetColor(ColorType.EditFont);
				}
				else {
					// Only panels get a back color set here; labels and other controls get just
					// the font color, and an unset back color follows the parent.
					if (tControl is Panel) {
						tControl.BackColor = m_tlButtonPanels.Contains((Panel)tControl) ? GetColor(ColorType.ButtonPanel) : GetColor(ColorType.Form);
					}
					tControl.ForeColor = GetColor(ColorType.FormFont);
				}
				// Recursion reaches controls nested in panels and other containers; a panel
				// holding buttons is colored, but its buttons are skipped.
				AssignColorsToControls(tControl.Controls);
			}
		}
	}
}
