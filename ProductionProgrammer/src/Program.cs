/*
 * Starts the ProductionProgrammer application through ProgramStarter, passing the command-line
 * arguments as a list.
 */
using System;
using System.Collections.Generic;
using BeldeFen.Das.AppSupport;

namespace BeldeFen.Das.ProductionProgrammer
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            ProgramStarter.StartApplication(new List<string>(args), new ProductionProgrammer());
        }
    }
}
