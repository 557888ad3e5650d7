using System.Drawing;
using System.Windows.Forms;

namespace MathSolver
{
	//************************************************************
	// Saved size, position and maximized state of a window
	//************************************************************
	public class ClassWindowPosition
	{
		public Rectangle m_tBounds = Rectangle.Empty;			// empty while nothing is saved
		public bool m_bMaximized = false;

		//************************************************************
		// SetToForm: put saved size, position and state on a form
		//************************************************************
		public void SetToForm(Form tForm)
		{
			if (m_tBounds.IsEmpty) {
				return;
			}
			tForm.StartPosition = FormStartPosition.Manual;
			tForm.Bounds = m_tBounds;
			if (m_bMaximized) {
				tForm.WindowState = FormWindowState.Maximized;
			}
		}

		//************************************************************
		// GetFromForm: keep size, position and state of a form
		//************************************************************
		public void GetFromForm(Form tForm, bool bWasMaximized)
		{
			// A maximized or minimized form keeps its normal bounds in RestoreBounds; a minimized
			// one comes back maximized if it was maximized before.
			m_tBounds = tForm.WindowState == FormWindowState.Normal ? tForm.Bounds : tForm.RestoreBounds;
			m_bMaximized = tForm.WindowState == FormWindowState.Maximized || (tForm.WindowState == FormWindowState.Minimized && bWasMaximized);
		}
	}
}
