/*
 * Entry point: passes the command-line arguments as a list, together with a new FlashEditor, to
 * ProgramStarter.StartApplication.
 */
using System;
using System.Collections.Generic;
using BeldeFen.Das.AppSupport;

namespace BeldeFen.Das.FlashEditor
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			ProgramStarter.StartApplication(new List<string>(args), new FlashEditor());
		}
	}
}
