/*
 * Catches exceptions that escape UI-thread event handlers and shows their message and stack trace
 * in a Retry/Cancel dialog. Retry keeps the application running, while any other answer ends it.
 * If the dialog itself throws, a fatal-error box is shown and the application exits.
 */
using System;
using System.Windows.Forms;
using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.AppSupport
{
    class CustomExceptionHandler
    {
        #region methods
        public void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
        {
            // Cancel is the default so that a failed dialog also reaches the exit check below.
            DialogResult result = DialogResult.Cancel;

            try
            {
                result = this.ShowThreadExceptionDialog(t.Exception);
            }
            catch
            {
                try
                {
                    MessageBox.Show("A fatal error has occurred. The application will now exit.",
                        "Fatal Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }

            // Only Retry returns normally, letting the message loop go on.
            if (result != DialogResult.Retry)
                Application.Exit();
        }

        private DialogResult ShowThreadExceptionDialog(Exception e)
        {
            string titleMessage = "An unexpected error occurred.\n\n";
            titleMessage += e.Message + "\n\nStack Trace:\n" + e.StackTrace;
            return MessageBox.Show(titleMessage, "Application Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop);
        }
        #endregion
    }
}
