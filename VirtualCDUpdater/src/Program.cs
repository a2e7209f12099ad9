/*
 * Runs VirtualCDUpdaterForm as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace VirtualCDUpdater {
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new VirtualCDUpdaterForm());
		}
	}
}
