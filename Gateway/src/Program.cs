/*
 * Starts the Windows Forms message loop with a Gateway window as the main form.
 */
using System;
using System.Windows.Forms;

namespace BeldeFen.Das.Gateway
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new Gateway());
		}
	}
}
