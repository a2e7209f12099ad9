// Stand-in for the application installer that the update server offers (IsisSetup.exe in the
// file-list feed). The update check downloads it and, on Install, starts it; it records each run
// in IsisSetup.log in the temp folder.
using System;
using System.IO;
using System.Reflection;

class IsisSetup
{
    static void Main()
    {
        Assembly setup = Assembly.GetExecutingAssembly();
        string line = string.Format("{0:u} IsisSetup {1} run from {2}", DateTime.Now, setup.GetName().Version, setup.Location);
        File.AppendAllText(Path.Combine(Path.GetTempPath(), "IsisSetup.log"), line + Environment.NewLine);
        Console.WriteLine(line);
    }
}
