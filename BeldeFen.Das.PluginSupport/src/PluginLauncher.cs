using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BeldeFen.Das.PluginSupport
{
    /// <summary>
    /// Tool cell of a workflow step: a button starting the plug-in program that carries out the
    /// step, or a note that the step is done by hand, plus a link showing the step's hints.
    /// </summary>
    public class PluginLauncher : UserControl
    {
        private IDasPlugin plugin;
        private bool toolStep;
        private string helperText = string.Empty;
        private PluginSupport.OperatingSystems operatingSystem = PluginSupport.OperatingSystems.Default;

        private Button buttonLaunch;
        private LinkLabel linkLabelHints;
        private ToolTip toolTip;

        /// <summary>
        /// plugin is the program carrying out the step, null when it is not installed; toolStep
        /// is false for a step done by hand, which has no program.
        /// </summary>
        public PluginLauncher(IDasPlugin plugin, bool toolStep)
        {
            this.plugin = plugin;
            this.toolStep = toolStep;

            this.buttonLaunch = new Button();
            this.linkLabelHints = new LinkLabel();
            this.toolTip = new ToolTip();
            this.SuspendLayout();

            this.buttonLaunch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonLaunch.ForeColor = Color.FromArgb(29, 89, 142);
            this.buttonLaunch.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonLaunch.Location = new Point(4, 4);
            this.buttonLaunch.Size = new Size(132, 28);
            this.buttonLaunch.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonLaunch.UseVisualStyleBackColor = true;
            this.buttonLaunch.Click += new EventHandler(this.buttonLaunch_Click);

            this.linkLabelHints.AutoSize = true;
            this.linkLabelHints.Location = new Point(4, 36);
            this.linkLabelHints.Text = "Hints";
            this.linkLabelHints.Visible = false;
            this.linkLabelHints.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelHints_LinkClicked);

            this.BackColor = Color.White;
            this.Controls.Add(this.linkLabelHints);
            this.Controls.Add(this.buttonLaunch);
            this.Margin = new Padding(0);
            this.Size = new Size(140, 50);
            this.ResumeLayout(false);
            this.PerformLayout();

            if (plugin != null)
            {
                this.buttonLaunch.Text = plugin.TabName;
                this.buttonLaunch.Image = plugin.Image;
                this.toolTip.SetToolTip(this.buttonLaunch, plugin.ToolTip);
            }
            else
            {
                this.buttonLaunch.Text = toolStep ? "Not installed" : "Manual step";
            }
            UpdateState();
        }

        public IDasPlugin Plugin
        {
            get { return plugin; }
        }

        /// <summary>
        /// A second launcher for the same program, with the same hints and operating system.
        /// </summary>
        public PluginLauncher Clone()
        {
            PluginLauncher clone = new PluginLauncher(plugin, toolStep);
            clone.HelperText = helperText;
            clone.SetOperatingSystem(operatingSystem);
            return clone;
        }

        public string HelperText
        {
            get { return helperText; }
            set
            {
                helperText = value ?? string.Empty;
                linkLabelHints.Visible = helperText.Length > 0;
            }
        }

        /// <summary>
        /// The programs run on the Windows PC whatever the target system, so a step is supported
        /// whenever its program is installed.
        /// </summary>
        public bool OsSupported(PluginSupport.OperatingSystems os)
        {
            return plugin != null;
        }

        public string OsDetails(PluginSupport.OperatingSystems os)
        {
            return OsSupported(os) ? "   - " + plugin.TabName : string.Empty;
        }

        public void SetOperatingSystem(PluginSupport.OperatingSystems os)
        {
            operatingSystem = os;
            UpdateState();
        }

        private void UpdateState()
        {
            buttonLaunch.Enabled = OsSupported(operatingSystem);
        }

        /// <summary>
        /// The program runs in its own process from the folder of the running program; the one
        /// already running is brought to the front instead.
        /// </summary>
        private void buttonLaunch_Click(object sender, EventArgs e)
        {
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null && string.Equals(entry.GetName().Name, plugin.ExecutableName, StringComparison.OrdinalIgnoreCase))
            {
                Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                if (main != null)
                    main.Activate();
                return;
            }
            string folder = entry != null ? Path.GetDirectoryName(entry.Location) : Application.StartupPath;
            string program = Path.Combine(folder, plugin.ExecutableName + ".exe");
            try
            {
                Process.Start(new ProcessStartInfo(program) { UseShellExecute = false, WorkingDirectory = folder });
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Unable to start {0}.\n{1}", plugin.TabName, ex.Message),
                    plugin.TabName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void linkLabelHints_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(this, helperText, "Hints", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
