/*
 * Shows the main window only after FormMain.Start returns true; otherwise the program exits at
 * once.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	static class Program
	{
		// Точка входа
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			if (!FormMain.Start()) return;
			Application.Run(new FormMain());
		}
	}
}
