/*
 * Shows four application preferences as check boxes and writes each change back as soon as a box
 * is toggled. The constructor takes texts, fonts and visibility from the branding configuration
 * and loads each box from its store: run at startup from the per-user Run registry key, the other
 * three from user settings. All four boxes raise CheckedChanged into changeMade, which compares
 * them with the last applied values and writes only what differs. Resizing the control limits the
 * description label's width so its text wraps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;
using Microsoft.Win32;

namespace BeldeFen.Das.Gateway
{
    public class AppSettingsControl : OptionControl
    {
        /// <summary>
        /// Per-user Run key. A value here holding the executable path makes Windows start the
        /// application at logon.
        /// </summary>
        private const string runAppKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.CheckBox checkBoxRunAtStartup;
        private CheckBox checkBoxMinimiseOnClose;
        private CheckBox checkBoxMinimiseAtStartup;
        private CheckBox checkBoxDeauthenticateOnExit;
        private Label labelCopyrightVersion;
        /// <summary>
        /// These hold the last applied value of each option. changeMade writes only the options
        /// whose box differs from these.
        /// </summary>
        private bool initialDeauthenticateOnExit;
        private bool initialRunAtStartup;
        private bool initialMinimiseOnClose;
        private bool initialMinimiseAtStartup;


        /// <summary>
        /// Disposes the designer container only when disposing is true; base.Dispose runs in both
        /// cases and releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent = new System.Windows.Forms.Panel();
            this.labelCopyrightVersion = new System.Windows.Forms.Label();
            this.checkBoxDeauthenticateOnExit = new System.Windows.Forms.CheckBox();
            this.checkBoxMinimiseOnClose = new System.Windows.Forms.CheckBox();
            this.checkBoxMinimiseAtStartup = new System.Windows.Forms.CheckBox();
            this.checkBoxRunAtStartup = new System.Windows.Forms.CheckBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.labelCopyrightVersion);
            this.panelContent.Controls.Add(this.checkBoxDeauthenticateOnExit);
            this.panelContent.Controls.Add(this.checkBoxMinimiseOnClose);
            this.panelContent.Controls.Add(this.checkBoxMinimiseAtStartup);
            this.panelContent.Controls.Add(this.checkBoxRunAtStartup);
            this.panelContent.Controls.Add(this.labelDescription);
            this.panelContent.Controls.Add(this.labelTitle);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Margin = new System.Windows.Forms.Padding(0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(431, 215);
            this.panelContent.TabIndex = 4;
            // 
            // labelCopyrightVersion
            // 
            this.labelCopyrightVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelCopyrightVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyrightVersion.Location = new System.Drawing.Point(0, 196);
            this.labelCopyrightVersion.Name = "labelCopyrightVersion";
            this.labelCopyrightVersion.Size = new System.Drawing.Size(431, 19);
            this.labelCopyrightVersion.TabIndex = 6;
            this.labelCopyrightVersion.Text = "Copyright";
            this.labelCopyrightVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxDeauthenticateOnExit
            // 
            this.checkBoxDeauthenticateOnExit.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxDeauthenticateOnExit.Location = new System.Drawing.Point(0, 126);
            this.checkBoxDeauthenticateOnExit.Name = "checkBoxDeauthenticateOnExit";
            this.checkBoxDeauthenticateOnExit.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.checkBoxDeauthenticateOnExit.Size = new System.Drawing.Size(431, 32);
            this.checkBoxDeauthenticateOnExit.TabIndex = 5;
            this.checkBoxDeauthenticateOnExit.Text = "DeauthenticateExit";
            this.checkBoxDeauthenticateOnExit.UseVisualStyleBackColor = true;
            this.checkBoxDeauthenticateOnExit.CheckedChanged += new System.EventHandler(this.changeMade);
            // 
            // checkBoxMinimiseOnClose
            // 
            this.checkBoxMinimiseOnClose.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxMinimiseOnClose.Location = new System.Drawing.Point(0, 94);
            this.checkBoxMinimiseOnClose.Name = "checkBoxMinimiseOnClose";
            this.checkBoxMinimiseOnClose.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.checkBoxMinimiseOnClose.Size = new System.Drawing.Size(431, 32);
            this.checkBoxMinimiseOnClose.TabIndex = 2;
            this.checkBoxMinimiseOnClose.Text = "MinimiseClose";
            this.checkBoxMinimiseOnClose.UseVisualStyleBackColor = true;
            this.checkBoxMinimiseOnClose.CheckedChanged += new System.EventHandler(this.changeMade);
            // 
            // checkBoxMinimiseAtStartup
            // 
            this.checkBoxMinimiseAtStartup.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxMinimiseAtStartup.Location = new System.Drawing.Point(0, 62);
            this.checkBoxMinimiseAtStartup.Name = "checkBoxMinimiseAtStartup";
            this.checkBoxMinimiseAtStartup.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.checkBoxMinimiseAtStartup.Size = new System.Drawing.Size(431, 32);
            this.checkBoxMinimiseAtStartup.TabIndex = 3;
            this.checkBoxMinimiseAtStartup.Text = "MinimiseStartup";
            this.checkBoxMinimiseAtStartup.UseVisualStyleBackColor = true;
            this.checkBoxMinimiseAtStartup.CheckedChanged += new System.EventHandler(this.changeMade);
            // 
            // checkBoxRunAtStartup
            // 
            this.checkBoxRunAtStartup.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxRunAtStartup.Location = new System.Drawing.Point(0, 30);
            this.checkBoxRunAtStartup.Name = "checkBoxRunAtStartup";
            this.checkBoxRunAtStartup.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.checkBoxRunAtStartup.Size = new System.Drawing.Size(431, 32);
            this.checkBoxRunAtStartup.TabIndex = 1;
            this.checkBoxRunAtStartup.Text = "Run";
            this.checkBoxRunAtStartup.UseVisualStyleBackColor = true;
            this.checkBoxRunAtStartup.CheckedChanged += new System.EventHandler(this.changeMade);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDescription.Location = new System.Drawing.Point(0, 5);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Padding = new System.Windows.Forms.Padding(4, 4, 4, 8);
            this.labelDescription.Size = new System.Drawing.Size(49, 25);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "Explain";
            this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(4, 0, 0, 8);
            this.labelTitle.Size = new System.Drawing.Size(431, 5);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Settings";
            this.labelTitle.Visible = false;
            // 
            // AppSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelContent);
            this.Name = "AppSettingsControl";
            this.Size = new System.Drawing.Size(431, 215);
            this.SizeChanged += new System.EventHandler(this.AppSettingsControl_SizeChanged);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The branding overrides run after InitializeComponent inside one SuspendLayout and
        /// ResumeLayout pair, replacing the designer's placeholder texts and fonts with a single
        /// layout pass.
        /// </summary>
        public AppSettingsControl()
        {
            InitializeComponent();

            SuspendLayout();

            Font = Gateway.GatewayBranding.Appearance.DefaultFont;

            labelCopyrightVersion.Font = Gateway.GatewayBranding.Appearance.CopyrightFont;
            labelTitle.Font = Gateway.GatewayBranding.Appearance.TitleFont;

            // The title label is already hidden by the designer, and its text is cleared here as
            // well.
            labelTitle.Text = String.Empty;

            labelDescription.Text = Gateway.GatewayBranding.Preferences.Description;
            checkBoxRunAtStartup.Text = Gateway.GatewayBranding.Preferences.RunAtStartupText;
			checkBoxMinimiseOnClose.Text = Gateway.GatewayBranding.Preferences.MinimiseOnClose;
			checkBoxMinimiseAtStartup.Text = Gateway.GatewayBranding.Preferences.MinimiseOnStartup;
			checkBoxDeauthenticateOnExit.Text = Gateway.GatewayBranding.Preferences.LockOnExit;

			// Visibility only hides a box. A hidden box is still loaded here and still compared in
			// changeMade.
			checkBoxMinimiseAtStartup.Visible = Gateway.GatewayBranding.Preferences.ShowMinimiseAtStartup;
			checkBoxMinimiseOnClose.Visible = Gateway.GatewayBranding.Preferences.ShowMinimiseOnClose;
			checkBoxDeauthenticateOnExit.Visible = Gateway.GatewayBranding.Preferences.ShowLockOnExit;
			checkBoxRunAtStartup.Visible = Gateway.GatewayBranding.Preferences.ShowRunAtStartup;

            // Each initial field is assigned before Checked, so the CheckedChanged events raised
            // here find nothing different and write nothing back.
            checkBoxDeauthenticateOnExit.Checked = initialDeauthenticateOnExit = Properties.Settings.Default.DeauthenticateOnExit;
            // Unlike the other three, this one is read from the registry on each construction, so
            // it shows whatever the Run key holds at that moment.
            checkBoxRunAtStartup.Checked = initialRunAtStartup = RunAtStartupEnabled;
            checkBoxMinimiseOnClose.Checked  = initialMinimiseOnClose = Properties.Settings.Default.MinimiseOnClose;
            checkBoxMinimiseAtStartup.Checked = initialMinimiseAtStartup = Properties.Settings.Default.MinimiseAtStartup;

			labelCopyrightVersion.Text = Gateway.GatewayBranding.Preferences.CopyrightVersion;

			ResumeLayout();
        }

        /// <summary>
        /// Reports whether the branding's startup value name exists under the per-user Run key.
        /// </summary>
        private bool RunAtStartupEnabled
        {
            get
            {
                // A missing Run key (OpenSubKey returns null) or any other failure reads as not
                // enabled.
                try
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(runAppKey, false);

                    // Only the value's presence counts. Its data is not compared with the current
                    // executable path.
                    bool result = (key.GetValue(Gateway.GatewayBranding.Appearance.StartupRegistryKey) != null);

                    key.Close();

                    return result;
                }
                catch
                {
                    return false;
                }
            }
        }

		/// <summary>
		/// Header text for this page comes from the branding preferences and does not depend on any
		/// box state.
		/// </summary>
		public override string HeaderDescription
		{
			get
			{
				return Gateway.GatewayBranding.Preferences.HeaderDescription;
			}
		}

		/// <summary>
		/// Opens the Run key, creating it where the registry has none yet (as Mono's starts).
		/// Removing requires the value to be present, since DeleteValue throws otherwise.
		/// </summary>
		private void SetRunAtStartup(bool set)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(runAppKey);

            if (set)
            {
                // Add the value in the registry so that the application runs at startup
                key.SetValue(Gateway.GatewayBranding.Appearance.StartupRegistryKey, Application.ExecutablePath);
            }
            else
            {
                // Remove the value from the registry so that the application doesn't start
                key.DeleteValue(Gateway.GatewayBranding.Appearance.StartupRegistryKey);
            }

            // Close releases the key handle and writes the key out if the single write or delete
            // above modified it.
            key.Close();

            // This is updated only after the registry write, so a failed write leaves the
            // difference pending for the next change.
            initialRunAtStartup = set;
        }

        /// <summary>
        /// Handles CheckedChanged for all four boxes, so one toggle is enough to persist its
        /// option. The sender is not consulted, only the four comparisons below.
        /// </summary>
        private void changeMade(object sender, EventArgs e)
        {
            // Run at startup lives in the registry and is written on its own. The other three
            // options are stored in user settings.
            if (checkBoxRunAtStartup.Checked != initialRunAtStartup)
            {
                // If SetRunAtStartup throws, the handler leaves here and the settings comparison
                // below does not run for this event.
                SetRunAtStartup(checkBoxRunAtStartup.Checked);
            }

            // Any one differing box rewrites and saves all three settings together.
            if (checkBoxMinimiseOnClose.Checked != initialMinimiseOnClose ||
                checkBoxMinimiseAtStartup.Checked != initialMinimiseAtStartup ||
                checkBoxDeauthenticateOnExit.Checked != initialDeauthenticateOnExit)
            {
                // Each initial field is updated along with its setting, so the next event finds
                // these three equal and skips the save.
                Properties.Settings.Default.DeauthenticateOnExit = initialDeauthenticateOnExit = checkBoxDeauthenticateOnExit.Checked;
                Properties.Settings.Default.MinimiseOnClose = initialMinimiseOnClose = checkBoxMinimiseOnClose.Checked;
                Properties.Settings.Default.MinimiseAtStartup = initialMinimiseAtStartup = checkBoxMinimiseAtStartup.Checked;

                // Writes the user settings to their store so they survive a restart.
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Runs on every resize. panelContent fills the control, so its width is the control's
        /// width at that moment.
        /// </summary>
        private void AppSettingsControl_SizeChanged(object sender, EventArgs e)
        {
            // Height 0 leaves height unlimited, so the auto-sized description wraps at the panel
            // width and grows downward.
            labelDescription.MaximumSize = new Size(panelContent.Width, 0);
        }
    }
}
