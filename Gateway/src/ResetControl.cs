/*
 * Provides the option page that resets a device's configuration. The public constructor stores the
 * device and adds a password panel only for an encrypted device that supports both encryption and
 * authentication. The reset button then runs these steps in order: check the passwords, confirm
 * with the user, load a support file if one exists, write the configuration and wait for the
 * device, and finish with either encryption setup or the disk manager. While the reset runs,
 * resetInProgress is true and SuspendRescan reports it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.Gateway.Core;

namespace BeldeFen.Das.Gateway
{
	/// <summary>
	/// OptionControl containing a 'reset to default' option and password initialisation field.
	/// </summary>
	public class ResetControl : OptionControl
	{
        /// <summary>
        /// Private: Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Panel containing main decription panel.
        /// </summary>
        private System.Windows.Forms.Panel panelContent;
        /// <summary>
        /// Panel containing reset button.
        /// </summary>
        private System.Windows.Forms.Panel panelReset;
        /// <summary>
        /// Button to carry out reset.
        /// </summary>
        private SelectionButton buttonReset;
        /// <summary>
        /// Warning about optional reconfiguration requirement.
        /// </summary>
        private WarningControl warningControl;
        /// <summary>
        /// Panel holding the password initialisation control.
        /// </summary>
        private System.Windows.Forms.Panel panelPasswords;
        /// <summary>
        /// Password initialisation control, used when the device is encrypted.
        /// </summary>
        private InitialiseAuthenticationControl passwordControl;
        /// <summary>
        /// Device being reset.
        /// </summary>
        private BritetorDevice currentDevice;
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent = new System.Windows.Forms.Panel();
            this.buttonReset = new SelectionButton();
            this.panelReset = new System.Windows.Forms.Panel();
            this.warningControl = new WarningControl();
            this.panelPasswords = new System.Windows.Forms.Panel();
            this.panelContent.SuspendLayout();
            this.panelReset.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.panelReset);
            this.panelContent.Controls.Add(this.panelPasswords);
            this.panelContent.Controls.Add(this.warningControl);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Margin = new System.Windows.Forms.Padding(0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.panelContent.Size = new System.Drawing.Size(431, 136);
            this.panelContent.TabIndex = 4;
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.AutoSize = true;
            this.buttonReset.Location = new System.Drawing.Point(333, 10);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(82, 23);
            this.buttonReset.TabIndex = 15;
            this.buttonReset.Text = "Reset";
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // panelReset
            // 
            this.panelReset.Controls.Add(this.buttonReset);
            this.panelReset.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelReset.Location = new System.Drawing.Point(0, 41);
            this.panelReset.Name = "panelReset";
            this.panelReset.Size = new System.Drawing.Size(431, 42);
            this.panelReset.TabIndex = 16;
            // 
            // warningControl
            // 
            this.warningControl.BackColor = System.Drawing.Color.Transparent;
            this.warningControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.warningControl.Location = new System.Drawing.Point(0, 4);
            this.warningControl.Name = "warningControl";
            this.warningControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.warningControl.Size = new System.Drawing.Size(431, 37);
            this.warningControl.TabIndex = 14;
            // 
            // panelPasswords
            // 
            this.panelPasswords.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPasswords.Location = new System.Drawing.Point(0, 41);
            this.panelPasswords.Name = "panelPasswords";
            this.panelPasswords.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.panelPasswords.Size = new System.Drawing.Size(431, 0);
            this.panelPasswords.TabIndex = 18;
            // 
            // ResetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelContent);
            this.Name = "ResetControl";
            this.Size = new System.Drawing.Size(431, 136);
            this.panelContent.ResumeLayout(false);
            this.panelReset.ResumeLayout(false);
            this.panelReset.PerformLayout();
            this.ResumeLayout(false);

        }

		#region Constructors

		/// <summary>
		/// Private constructor used for design support only.
		/// </summary>
		private ResetControl()
		{
			InitializeComponent();

            if (!DesignMode)
            {
                BrandControls();
            }
		}

        /// <summary>
        /// Brands the control according to attributes in the branding.xml file.
        /// </summary>
        private void BrandControls()
        {
            if (!DesignMode)
            {
                SuspendLayout();

                this.Font = Gateway.GatewayBranding.Appearance.DefaultFont;

                warningControl.InitialiseControls(Gateway.GatewayBranding.Appearance.ShowWarningImage, Gateway.GatewayBranding.Appearance.WarningImage, Gateway.GatewayBranding.Appearance.DefaultFont, Gateway.GatewayBranding.Setup.ResetDetails);
                buttonReset.Text = Gateway.GatewayBranding.Appearance.ApplyButtonText;
                // Right-aligns the reset button with an 8-pixel margin; with the designer sizes,
                // Left = 431 - 82 - 8 = 341, recomputed here because the branded text can change
                // the auto-sized width.
                buttonReset.Left = panelContent.Width - buttonReset.Width - 8;

                ResumeLayout();
            }
        }

		/// <summary>
		/// Constructor for ResetControl.  Adds a password initialisation control if the device supports encryption and authentication and is encrypted.
		/// </summary>
		/// <param name="device">Device to reset configuration of </param>
		public ResetControl(BritetorDevice device) : this()
		{
			// The click handler reads this field both for the support file name and for the reset
			// itself.
			currentDevice = device;

            SuspendLayout();

            // All four conditions must hold; otherwise passwordControl stays null, and the click
            // handler skips password validation and starts the disk manager instead of
            // initialising encryption.
            if (currentDevice != null && currentDevice.Attributes.EncryptionSupported &&  currentDevice.Attributes.AuthenticationSupported && (currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode != EncryptionBlock.AesEncryptionMode.NotEncrypted))
            {
                passwordControl = new InitialiseAuthenticationControl(currentDevice, null, true, true);
                passwordControl.Dock = DockStyle.Top;
                passwordControl.FormatOnInitialise = true;
                passwordControl.Location = new System.Drawing.Point(0, 0);
                // panelPasswords is designed with height 0, so it takes no room until it is sized
                // to the password control here.
                panelPasswords.Height = passwordControl.Height;
                // Clearing before adding keeps exactly one password control in the panel.
                panelPasswords.Controls.Clear();
                panelPasswords.Controls.Add(passwordControl);
            }

            ResumeLayout();
		}
		#endregion

		/// <summary>
		/// Description of the control used on the OptionControl page.
		/// </summary>
		public override string HeaderDescription
		{
			get { return Gateway.GatewayBranding.Setup.ResetHeaderDescription; }
		}

        /// <summary>
        /// Determines whether automatic device change detection will is suspended for this control.  If this is true then reset operation is in progress and so auto rescan will conflict.
        /// </summary>
        public override bool SuspendRescan
        {
            // Reports true for the whole reset, so automatic device rescanning does not interfere
            // with the configuration write and the wait for the device.
            get { return ResetInProgress; }
        }

        bool resetInProgress = false;

        /// <summary>
        /// Returns true if the reset operation is in progress.
        /// </summary>
        public bool ResetInProgress
        {
            get { return resetInProgress; }
        }

		/// <summary>
		/// Causes a warning to be shown and following confirmation resets the device.
		/// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
		{
            // Invalid passwords end the handler before the warning dialog appears, so nothing is
            // changed on the device.
            if (passwordControl != null && !passwordControl.ValidatePasswords())
            {
                return;
            }

            // The reset itself uses this local, while the file name and config sector below are
            // read through currentDevice; both refer to the same device.
            BritetorDevice resetDevice = currentDevice;

            if (Gateway.MessageBox(Gateway.Instance, Gateway.GatewayBranding.Setup.ResetWarning, Gateway.GatewayBranding.Setup.ResetButton, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // For an offline device the handler does nothing further and OnChangeMade is not
                // raised.
                if (!resetDevice.IsOffline)
                {
                    // The flag is set before the try block so that the finally block always clears
                    // it.
                    resetInProgress = true;

                    try
                    {
                        buttonReset.Enabled = false;

                        if (passwordControl != null)
                        {
                            passwordControl.Enabled = false;
                        }

                        // Builds the file name from four-digit uppercase hex ids: vendor 0x1A2B
                        // and product 0xC give "Vid1A2B_Pid000C.pcf", appended directly to
                        // Branding.SupportFileFolder with no separator added.
                        string file = string.Format("{0}Vid{1}_Pid{2}.pcf", Branding.SupportFileFolder, currentDevice.Identifier.VendorId.ToString("X04"), currentDevice.Identifier.ProductId.ToString("X04"));

                        // Any failure while loading is swallowed, so the reset continues with the
                        // config sector as it was before the load.
                        try
                        {
                            if (File.Exists(file))
                            {
                                currentDevice.FlashDevice.FlashContent.ConfigSector.LoadFile(file);
                            }
                        }
                        catch
                        {
                        }

                        // Reconfigure is set only around the write and wait, then put back to
                        // AutoConfigMode once the wait returns.
                        resetDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.Reconfigure;

                        Gateway.Instance.ShowWaitDialog(Gateway.GatewayBranding.Setup.ResetWait);
                        bool deviceConfigured = ConfigurationWizard.WriteConfigurationAndWaitForDevice(this, resetDevice);
                        resetDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.AutoConfigMode;
                        Gateway.Instance.HideWaitDialog();

                        // Follow-up work runs only when the device came back configured: encrypted
                        // devices get encryption set up with the password validated earlier, and
                        // other devices get the disk manager through a temporary
                        // DiskManagerButton.
                        if (deviceConfigured)
                        {
                            if (passwordControl != null)
                            {
                                passwordControl.InitialiseEncryption(passwordControl.ValidPassword);
                            }
                            else
                            {
                                DiskManagerButton diskManager = new DiskManagerButton();
                                diskManager.Device = resetDevice;
                                diskManager.StartDiskManager();
                            }
                        }
                    }
                    finally
                    {
                        // Runs even if a step above throws, so the controls are re-enabled and
                        // SuspendRescan stops reporting a reset.
                        if (passwordControl != null)
                        {
                            passwordControl.Enabled = true;
                        }

                        buttonReset.Enabled = true;
                        resetInProgress = false;
                    }
                    // Raised after every confirmed reset of an online device, whether or not the
                    // device came back configured.
                    OnChangeMade();
                }
            }
		}
    }
}
