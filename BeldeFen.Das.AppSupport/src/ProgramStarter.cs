/*
 * Starts the application by registering the exception handler and reading switches. Switches are
 * removed from the caller's list in place. A splash is shown unless minimised or suppressed, then
 * the main form runs with the remaining arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.AppSupport
{
    public static class ProgramStarter
    {
        #region methods
        [STAThread]
        public static void StartApplication(List<String> arguments, IDasPlugin specifiedPlugin)
        {
            // Sets up exception handling.
            CustomExceptionHandler exceptionHandler = new CustomExceptionHandler();
            // This is attached before Application.Run, so exceptions from the splash and main form
            // reach it.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(exceptionHandler.OnThreadException);

            // Configures app start based on arguments given.
            bool minimise = false, noSplash = false;
            int argIndex = 0;

            while (argIndex < arguments.Count)
            {
                switch (arguments[argIndex].ToLowerInvariant())
                {
                    case "/minimise": minimise = true; break;
                    case "/nosplash": noSplash = true; break;
                }

                // Every "/" argument is removed, recognised or not, and the index stays put
                // because the next item shifts into it; ["/nosplash","file"] becomes ["file"],
                // then index 1 ends the loop.
                if (arguments[argIndex].StartsWith("/"))
                    arguments.RemoveAt(argIndex);
                else
                    argIndex++;
            }

            // Show startup splash.
            if (!minimise)
                if (!noSplash)
                    Splash.ShowSplash(500);

            // Isis gets only the non-switch arguments.
            Application.Run(new Isis(arguments, minimise, specifiedPlugin));
        }
        #endregion
    }
}
