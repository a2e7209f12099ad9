/*
 * Builds a fixed-size dialog whose three action buttons each call one method on the PluginSupport
 * object passed to the constructor, and whose Close button ends the dialog with OK. The
 * constructor creates every control, sets its layout while layout is suspended, and adds it to the
 * form. The click handlers read the plugin field only when a button is clicked, so the form keeps
 * no state beyond that reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BeldeFen.Das.PluginSupport
{
    /// <summary>
    /// Initial set-up before the evaluation workflow: each step opens the system tool or check it
    /// needs through the plug-in.
    /// </summary>
    public class Setup : Form
    {
        /// <summary>
        /// Read by the click handlers at click time, so a null plugin passes construction and fails
        /// only when an action button is clicked.
        /// </summary>
        private PluginSupport plugin;
        private Label labelIntro;
        private Button buttonDrivers;
        private Button buttonDeviceManager;
        private Button buttonUpdates;
        private Button buttonClose;

        public Setup(PluginSupport plugin)
        {
            this.plugin = plugin;

            this.labelIntro = new Label();
            this.buttonDrivers = new Button();
            this.buttonDeviceManager = new Button();
            this.buttonUpdates = new Button();
            this.buttonClose = new Button();
            // Layout stays off while the controls are set up. ResumeLayout(false) at the end turns
            // it back on without forcing an immediate layout pass.
            this.SuspendLayout();

            this.labelIntro.ForeColor = Color.FromArgb(29, 89, 142);
            this.labelIntro.Location = new Point(12, 12);
            this.labelIntro.Size = new Size(336, 64);
            this.labelIntro.Text = "Before following the Evaluation Workflow:\n" +
                "• check the installed drivers and that the evaluation card is detected\n" +
                "• get the latest software and documentation";

            // The buttons step down by 32 px (84, 116, 148) and are 26 px high, which leaves a 6
            // px gap between them; they share the label's 12 px left edge and 336 px width.
            this.buttonDrivers.Location = new Point(12, 84);
            this.buttonDrivers.Size = new Size(336, 26);
            this.buttonDrivers.Text = "Open drivers folder";
            this.buttonDrivers.Click += delegate { this.plugin.DisplayDriversFolder(); };

            this.buttonDeviceManager.Location = new Point(12, 116);
            this.buttonDeviceManager.Size = new Size(336, 26);
            this.buttonDeviceManager.Text = "Open Device Manager";
            this.buttonDeviceManager.Click += delegate { this.plugin.DisplayDeviceManager(); };

            this.buttonUpdates.Location = new Point(12, 148);
            this.buttonUpdates.Size = new Size(336, 26);
            this.buttonUpdates.Text = "Check for updates";
            // There is no real event data here, so the handler passes the shared empty EventArgs.
            this.buttonUpdates.Click += delegate { this.plugin.ConfigureUpdates(EventArgs.Empty); };

            // With a DialogResult set, clicking closes a modal dialog and returns OK without
            // needing a click handler.
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.Location = new Point(273, 186);
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.Text = "Close";

            this.AcceptButton = this.buttonClose;
            this.BackColor = Color.FromArgb(235, 242, 252);
            // Both AcceptButton and CancelButton point at Close, so Enter and Escape both dismiss
            // the dialog with OK.
            this.CancelButton = this.buttonClose;
            // A 360 px width gives a 12 px margin on each side of the 336 px controls. The Close
            // button's right edge is 273 + 75 = 348, which lines up with them.
            this.ClientSize = new Size(360, 221);
            this.Controls.Add(this.labelIntro);
            this.Controls.Add(this.buttonDrivers);
            this.Controls.Add(this.buttonDeviceManager);
            this.Controls.Add(this.buttonUpdates);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setup";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Initial Setup";
            this.ResumeLayout(false);
        }
    }
}
