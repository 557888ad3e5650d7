using System;
using System.Windows.Forms;

namespace MathSolver
{
	//************************************************************
	// Program: start of the application
	//************************************************************
	static class Program
	{
		//************************************************************
		// Main: run the main form, files on the command line reach it through ClassOptions.m_saArgs
		//************************************************************
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FrmMathSolver());
		}
	}
}
