/*
 * Keeps one borderless, topmost start-up window in static fields so the host can show it, update
 * it and hide it without holding a reference. ShowSplash creates and shows the window once,
 * records when it appeared, and pumps messages so it paints. UpdateText replaces the status line
 * and repaints at once. HideSplash waits until the minimum display time has passed, then closes
 * and disposes the window. These methods touch WinForms controls, so they belong on the thread
 * that called ShowSplash.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BeldeFen.Das.PluginSupport
{
    /// <summary>
    /// Start-up window. It is shown on the UI thread before the host form and shows the start-up
    /// steps the plug-in reports through UpdateText until the host hides it.
    /// </summary>
    public class Splash : Form
    {
        /// <summary>
        /// The single instance. Null means no splash is shown; ShowSplash sets it and HideSplash
        /// clears it.
        /// </summary>
        private static Splash splash = null;
        private static DateTime shownAt;
        /// <summary>
        /// In milliseconds. Zero means HideSplash never waits.
        /// </summary>
        private static int minimumDisplayTime = 0;

        private Label labelStatus;
        private Label labelProduct;

        private Splash()
        {
            // GetEntryAssembly can return null, for example under an unmanaged host, so the
            // product name and version fall back to this assembly.
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

            this.labelProduct = new Label();
            this.labelStatus = new Label();
            this.SuspendLayout();

            this.labelProduct.BackColor = Color.Transparent;
            this.labelProduct.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelProduct.ForeColor = Color.FromArgb(29, 89, 142);
            this.labelProduct.Location = new Point(16, 120);
            this.labelProduct.Size = new Size(368, 60);
            this.labelProduct.Text = AboutBox.Product(entry) + "\nVersion " + AboutBox.Version(entry);

            this.labelStatus.BackColor = Color.Transparent;
            // Docking keeps the status line along the bottom edge. Its 16 px left padding lines it
            // up with the product label at x = 16.
            this.labelStatus.Dock = DockStyle.Bottom;
            this.labelStatus.ForeColor = Color.FromArgb(29, 89, 142);
            this.labelStatus.Padding = new Padding(16, 0, 0, 8);
            this.labelStatus.Size = new Size(400, 32);
            this.labelStatus.Text = "Starting";

            this.BackColor = Color.White;
            this.BackgroundImage = Properties.Resources.Splash;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(400, 240);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.labelStatus);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = AboutBox.Product(entry);
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the splash; once shown it stays for at least the given time in milliseconds.
        /// </summary>
        public static void ShowSplash(int minimumTime)
        {
            // A second call while a splash is up is ignored, so the first start time and minimum
            // stay in force.
            if (splash != null)
                return;
            minimumDisplayTime = minimumTime;
            shownAt = DateTime.Now;
            splash = new Splash();
            splash.Show();
            // Lets the new window paint before the caller goes on with start-up work on this same
            // thread.
            Application.DoEvents();
        }

        /// <summary>
        /// Shows a start-up step; ignored when no splash is shown.
        /// </summary>
        public static void UpdateText(string text)
        {
            if (splash != null && !splash.IsDisposed)
            {
                splash.labelStatus.Text = text;
                // The UI thread is busy with start-up and processes no paint messages, so Refresh
                // repaints the label right away.
                splash.Refresh();
            }
        }

        public static void HideSplash()
        {
            if (splash != null)
            {
                // Example: with a 2000 ms minimum and 1500 ms since showing, remaining is 500 and
                // the thread sleeps 500 ms. Once 2000 ms or more have passed, remaining is zero or
                // negative and there is no wait.
                int remaining = minimumDisplayTime - (int)(DateTime.Now - shownAt).TotalMilliseconds;
                if (remaining > 0)
                    Thread.Sleep(remaining);
                // The field is cleared before Close, so UpdateText calls made while the window
                // closes do nothing and a later ShowSplash can create a new splash.
                Splash closing = splash;
                splash = null;
                closing.Close();
                closing.Dispose();
            }
        }
    }
}
