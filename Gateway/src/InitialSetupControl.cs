/*
 * Builds a first-run page for a device with three options: password protection, deferring setup
 * while choosing whether the virtual CD is shown, and removing the virtual CD. Each option is a
 * radio button with a collapsible panel under it, and the Click handlers keep one option checked
 * and its panel visible. The private constructor creates and brands the controls. The device
 * constructor then stores the device, adds the password control and reads the current virtual CD
 * state. The two Apply handlers edit the device's config sector and call
 * ConfigurationWizard.WriteConfigurationAndWaitForDevice; while they write, updateInProgress makes
 * SuspendRescan report true, and ReconfigurationControl is reset to Default afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
    /// <summary>
    /// Initial setup page offering three options: password-protect the device, defer setup while
    /// choosing whether the virtual CD is shown, or remove the virtual CD.
    /// </summary>
    public class InitialSetupControl : OptionControl
    {
        private System.ComponentModel.IContainer components;
        private RadioButton radioButtonPassword;
        private RadioButton radioButtonNotNow;
        private RadioButton radioButtonNever;
        private Panel panelPassword;
        private Panel panelNotNow;
        private Panel panelNever;
        private BorderPanel panelPasswordContent;
        private BorderPanel panelNotNowContent;
        private BorderPanel panelNeverContent;
        private Label labelShowDescription;
        private Label labelNotNowDescription;
        private RadioButton radioButtonHide;
        private RadioButton radioButtonShow;
        private SelectionButton selectionButtonApplyNotNow;
        private Label labelHideDescription;
        private SelectionButton selectionButtonNever;
        private Label labelNeverDescription;
        private WarningControl warningControl;

        protected override void Dispose(bool disposing)
        {
            // Child resources are released only when disposing is true, not on the finalizer path.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Every Text set here is replaced by BrandControl at run time. The page's children are
        /// added in reverse, which matches the designer locations: the Top-docked stack reads
        /// Password, its panel, NotNow, its panel, Never, its panel. Never starts checked, but all
        /// three panels start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonPassword = new System.Windows.Forms.RadioButton();
            this.radioButtonNotNow = new System.Windows.Forms.RadioButton();
            this.radioButtonNever = new System.Windows.Forms.RadioButton();
            this.panelPassword = new System.Windows.Forms.Panel();
            this.panelPasswordContent = new BorderPanel();
            this.panelNotNow = new System.Windows.Forms.Panel();
            this.panelNotNowContent = new BorderPanel();
            this.selectionButtonApplyNotNow = new SelectionButton();
            this.labelHideDescription = new System.Windows.Forms.Label();
            this.labelShowDescription = new System.Windows.Forms.Label();
            this.labelNotNowDescription = new System.Windows.Forms.Label();
            this.radioButtonHide = new System.Windows.Forms.RadioButton();
            this.radioButtonShow = new System.Windows.Forms.RadioButton();
            this.panelNever = new System.Windows.Forms.Panel();
            this.panelNeverContent = new BorderPanel();
            this.warningControl = new WarningControl();
            this.selectionButtonNever = new SelectionButton();
            this.labelNeverDescription = new System.Windows.Forms.Label();
            this.panelPassword.SuspendLayout();
            this.panelNotNow.SuspendLayout();
            this.panelNotNowContent.SuspendLayout();
            this.panelNever.SuspendLayout();
            this.panelNeverContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonPassword
            // 
            this.radioButtonPassword.AutoSize = true;
            this.radioButtonPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonPassword.Location = new System.Drawing.Point(0, 0);
            this.radioButtonPassword.Name = "radioButtonPassword";
            this.radioButtonPassword.Padding = new System.Windows.Forms.Padding(4, 6, 4, 2);
            this.radioButtonPassword.Size = new System.Drawing.Size(431, 25);
            this.radioButtonPassword.TabIndex = 0;
            this.radioButtonPassword.Text = "PPD";
            this.radioButtonPassword.UseVisualStyleBackColor = true;
            this.radioButtonPassword.Click += new System.EventHandler(this.radioButtonPassword_Click);
            this.radioButtonPassword.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonNotNow
            // 
            this.radioButtonNotNow.AutoSize = true;
            this.radioButtonNotNow.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonNotNow.Location = new System.Drawing.Point(0, 191);
            this.radioButtonNotNow.Name = "radioButtonNotNow";
            this.radioButtonNotNow.Padding = new System.Windows.Forms.Padding(4, 6, 4, 2);
            this.radioButtonNotNow.Size = new System.Drawing.Size(431, 25);
            this.radioButtonNotNow.TabIndex = 1;
            this.radioButtonNotNow.Text = "NN";
            this.radioButtonNotNow.UseVisualStyleBackColor = true;
            this.radioButtonNotNow.Click += new System.EventHandler(this.radioButtonNotNow_Click);
            this.radioButtonNotNow.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonNever
            // 
            this.radioButtonNever.AutoSize = true;
            this.radioButtonNever.Checked = true;
            this.radioButtonNever.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonNever.Location = new System.Drawing.Point(0, 365);
            this.radioButtonNever.Name = "radioButtonNever";
            this.radioButtonNever.Padding = new System.Windows.Forms.Padding(4, 6, 4, 2);
            this.radioButtonNever.Size = new System.Drawing.Size(431, 25);
            this.radioButtonNever.TabIndex = 2;
            this.radioButtonNever.TabStop = true;
            this.radioButtonNever.Text = "RVCD";
            this.radioButtonNever.UseVisualStyleBackColor = true;
            this.radioButtonNever.Click += new System.EventHandler(this.radioButtonNever_Click);
            this.radioButtonNever.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // panelPassword
            // 
            this.panelPassword.Controls.Add(this.panelPasswordContent);
            this.panelPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPassword.Location = new System.Drawing.Point(0, 25);
            this.panelPassword.Name = "panelPassword";
            this.panelPassword.Padding = new System.Windows.Forms.Padding(24, 0, 24, 0);
            this.panelPassword.Size = new System.Drawing.Size(431, 166);
            this.panelPassword.TabIndex = 3;
            this.panelPassword.Visible = false;
            // 
            // panelPasswordContent
            // 
            this.panelPasswordContent.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelPasswordContent.BorderColour = Color.Transparent;
            this.panelPasswordContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPasswordContent.Location = new System.Drawing.Point(24, 0);
            this.panelPasswordContent.Name = "panelPasswordContent";
            this.panelPasswordContent.Padding = new System.Windows.Forms.Padding(8, 8, 4, 0);
            this.panelPasswordContent.ShadeColour = Color.Transparent;
            this.panelPasswordContent.Size = new System.Drawing.Size(383, 166);
            this.panelPasswordContent.TabIndex = 0;
            this.panelPasswordContent.UseShade = false;
            // 
            // panelNotNow
            // 
            this.panelNotNow.Controls.Add(this.panelNotNowContent);
            this.panelNotNow.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNotNow.Location = new System.Drawing.Point(0, 216);
            this.panelNotNow.Name = "panelNotNow";
            this.panelNotNow.Padding = new System.Windows.Forms.Padding(24, 0, 24, 0);
            this.panelNotNow.Size = new System.Drawing.Size(431, 149);
            this.panelNotNow.TabIndex = 4;
            this.panelNotNow.Visible = false;
            // 
            // panelNotNowContent
            // 
            this.panelNotNowContent.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelNotNowContent.BorderColour = Color.Transparent;
            this.panelNotNowContent.Controls.Add(this.selectionButtonApplyNotNow);
            this.panelNotNowContent.Controls.Add(this.labelHideDescription);
            this.panelNotNowContent.Controls.Add(this.labelShowDescription);
            this.panelNotNowContent.Controls.Add(this.labelNotNowDescription);
            this.panelNotNowContent.Controls.Add(this.radioButtonHide);
            this.panelNotNowContent.Controls.Add(this.radioButtonShow);
            this.panelNotNowContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNotNowContent.Location = new System.Drawing.Point(24, 0);
            this.panelNotNowContent.Name = "panelNotNowContent";
            this.panelNotNowContent.Padding = new System.Windows.Forms.Padding(8, 8, 4, 0);
            this.panelNotNowContent.ShadeColour = Color.Transparent;
            this.panelNotNowContent.Size = new System.Drawing.Size(383, 149);
            this.panelNotNowContent.TabIndex = 1;
            this.panelNotNowContent.UseShade = false;
            // 
            // selectionButtonApplyNotNow
            // 
            this.selectionButtonApplyNotNow.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.selectionButtonApplyNotNow.Location = new System.Drawing.Point(289, 123);
            this.selectionButtonApplyNotNow.Name = "selectionButtonApplyNotNow";
            this.selectionButtonApplyNotNow.Size = new System.Drawing.Size(75, 23);
            this.selectionButtonApplyNotNow.TabIndex = 7;
            this.selectionButtonApplyNotNow.Text = "A";
            this.selectionButtonApplyNotNow.UseVisualStyleBackColor = true;
            this.selectionButtonApplyNotNow.Click += new System.EventHandler(this.selectionButtonApplyNotNow_Click);
            // 
            // labelHideDescription
            // 
            this.labelHideDescription.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.labelHideDescription.Location = new System.Drawing.Point(78, 80);
            this.labelHideDescription.Name = "labelHideDescription";
            this.labelHideDescription.Size = new System.Drawing.Size(298, 45);
            this.labelHideDescription.TabIndex = 6;
            this.labelHideDescription.Text = "HD";
            // 
            // labelShowDescription
            // 
            this.labelShowDescription.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.labelShowDescription.Location = new System.Drawing.Point(49, 47);
            this.labelShowDescription.Name = "labelShowDescription";
            this.labelShowDescription.Size = new System.Drawing.Size(327, 32);
            this.labelShowDescription.TabIndex = 5;
            this.labelShowDescription.Text = "SD";
            // 
            // labelNotNowDescription
            // 
            this.labelNotNowDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNotNowDescription.Location = new System.Drawing.Point(8, 8);
            this.labelNotNowDescription.Name = "labelNotNowDescription";
            this.labelNotNowDescription.Size = new System.Drawing.Size(371, 31);
            this.labelNotNowDescription.TabIndex = 4;
            this.labelNotNowDescription.Text = "NND";
            // 
            // radioButtonHide
            // 
            this.radioButtonHide.AutoSize = true;
            this.radioButtonHide.Location = new System.Drawing.Point(11, 78);
            this.radioButtonHide.Name = "radioButtonHide";
            this.radioButtonHide.Size = new System.Drawing.Size(33, 17);
            this.radioButtonHide.TabIndex = 3;
            this.radioButtonHide.TabStop = true;
            this.radioButtonHide.Text = "H";
            this.radioButtonHide.UseVisualStyleBackColor = true;
            this.radioButtonHide.CheckedChanged += new System.EventHandler(this.radioButtonShowHide_CheckedChanged);
            // 
            // radioButtonShow
            // 
            this.radioButtonShow.AutoSize = true;
            this.radioButtonShow.Location = new System.Drawing.Point(11, 45);
            this.radioButtonShow.Name = "radioButtonShow";
            this.radioButtonShow.Size = new System.Drawing.Size(32, 17);
            this.radioButtonShow.TabIndex = 2;
            this.radioButtonShow.TabStop = true;
            this.radioButtonShow.Text = "S";
            this.radioButtonShow.UseVisualStyleBackColor = true;
            this.radioButtonShow.CheckedChanged += new System.EventHandler(this.radioButtonShowHide_CheckedChanged);
            // 
            // panelNever
            // 
            this.panelNever.Controls.Add(this.panelNeverContent);
            this.panelNever.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNever.Location = new System.Drawing.Point(0, 390);
            this.panelNever.Name = "panelNever";
            this.panelNever.Padding = new System.Windows.Forms.Padding(24, 0, 24, 0);
            this.panelNever.Size = new System.Drawing.Size(431, 131);
            this.panelNever.TabIndex = 4;
            this.panelNever.Visible = false;
            // 
            // panelNeverContent
            // 
            this.panelNeverContent.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelNeverContent.BorderColour = Color.Transparent;
            this.panelNeverContent.Controls.Add(this.warningControl);
            this.panelNeverContent.Controls.Add(this.selectionButtonNever);
            this.panelNeverContent.Controls.Add(this.labelNeverDescription);
            this.panelNeverContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNeverContent.Location = new System.Drawing.Point(24, 0);
            this.panelNeverContent.Name = "panelNeverContent";
            this.panelNeverContent.Padding = new System.Windows.Forms.Padding(8, 8, 4, 0);
            this.panelNeverContent.ShadeColour = Color.Transparent;
            this.panelNeverContent.Size = new System.Drawing.Size(383, 131);
            this.panelNeverContent.TabIndex = 1;
            this.panelNeverContent.UseShade = false;
            // 
            // warningControl
            // 
            this.warningControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.warningControl.Location = new System.Drawing.Point(8, 53);
            this.warningControl.Name = "warningControl";
            this.warningControl.Size = new System.Drawing.Size(371, 48);
            this.warningControl.TabIndex = 15;
            // 
            // selectionButtonNever
            // 
            this.selectionButtonNever.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.selectionButtonNever.Location = new System.Drawing.Point(289, 104);
            this.selectionButtonNever.Name = "selectionButtonNever";
            this.selectionButtonNever.Size = new System.Drawing.Size(75, 23);
            this.selectionButtonNever.TabIndex = 8;
            this.selectionButtonNever.Text = "A";
            this.selectionButtonNever.UseVisualStyleBackColor = true;
            this.selectionButtonNever.Click += new System.EventHandler(this.selectionButtonNever_Click);
            // 
            // labelNeverDescription
            // 
            this.labelNeverDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNeverDescription.Location = new System.Drawing.Point(8, 8);
            this.labelNeverDescription.Name = "labelNeverDescription";
            this.labelNeverDescription.Size = new System.Drawing.Size(371, 45);
            this.labelNeverDescription.TabIndex = 5;
            this.labelNeverDescription.Text = "RD";
            // 
            // InitialSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panelNever);
            this.Controls.Add(this.radioButtonNever);
            this.Controls.Add(this.panelNotNow);
            this.Controls.Add(this.radioButtonNotNow);
            this.Controls.Add(this.panelPassword);
            this.Controls.Add(this.radioButtonPassword);
            this.Name = "InitialSetupControl";
            this.Size = new System.Drawing.Size(431, 526);
            this.Load += new System.EventHandler(this.InitialSetupControl_Load);
            this.panelPassword.ResumeLayout(false);
            this.panelNotNow.ResumeLayout(false);
            this.panelNotNowContent.ResumeLayout(false);
            this.panelNotNowContent.PerformLayout();
            this.panelNever.ResumeLayout(false);
            this.panelNeverContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Only reached through the device constructor's this() call.
        /// </summary>
        private InitialSetupControl()
        {
            // Must run before BrandControl, which sets properties on the controls created here.
            InitializeComponent();

            // Branding is applied only at run time, not in the designer.
            if (!DesignMode)
                BrandControl();
        }

        /// <summary>
        /// Applies branded fonts, colours, watermarks and texts, then lays out the Show/Hide
        /// description labels. That layout depends on the auto-sized radio button widths, so it
        /// runs only after their branded texts are set.
        /// </summary>
        private void BrandControl()
        {
            SuspendLayout();

            // Set on the page first so children without their own font inherit it; the three
            // option buttons then get the separate initial setup font.
            Font = Gateway.GatewayBranding.Appearance.DefaultFont;

            radioButtonNever.Font = radioButtonNotNow.Font = radioButtonPassword.Font = Gateway.GatewayBranding.Appearance.InitialSetupFont;

            // Fills the warning shown in the Never panel with the branded remove-VCD warning text
            // and image settings.
            warningControl.InitialiseControls(Gateway.GatewayBranding.Appearance.ShowWarningImage, Gateway.GatewayBranding.Appearance.WarningImage, Gateway.GatewayBranding.Appearance.WarningFont, Gateway.GatewayBranding.InitialSetup.RemoveVcdWarning);

            BackColor = Color.Transparent;
            ForeColor = Gateway.GatewayBranding.Appearance.ForegroundColour;

            // The same watermark image, flag and header colour are applied to each of the three
            // content panels.
            Gateway.SetWatermarkShade(panelPasswordContent, Gateway.GatewayBranding.Appearance.OptionWatermarkImage as Bitmap, Gateway.GatewayBranding.Appearance.UseOptionWatermark, Gateway.GatewayBranding.Appearance.HeaderColour);
            Gateway.SetWatermarkShade(panelNotNowContent, Gateway.GatewayBranding.Appearance.OptionWatermarkImage as Bitmap, Gateway.GatewayBranding.Appearance.UseOptionWatermark, Gateway.GatewayBranding.Appearance.HeaderColour);
            Gateway.SetWatermarkShade(panelNeverContent, Gateway.GatewayBranding.Appearance.OptionWatermarkImage as Bitmap, Gateway.GatewayBranding.Appearance.UseOptionWatermark, Gateway.GatewayBranding.Appearance.HeaderColour);

            // Runs after the SetWatermarkShade calls, so transparent is the final border colour of
            // all three content panels.
            panelPasswordContent.BorderColour = panelNotNowContent.BorderColour = panelNeverContent.BorderColour = Color.Transparent;

            this.radioButtonPassword.Text = Gateway.GatewayBranding.InitialSetup.PasswordProtectText;
            this.radioButtonNotNow.Text = Gateway.GatewayBranding.InitialSetup.NotNowText;
            this.radioButtonNever.Text = Gateway.GatewayBranding.InitialSetup.RemoveText;

            this.labelNotNowDescription.Text = Gateway.GatewayBranding.InitialSetup.NotNowDescription;
            this.labelShowDescription.Text = Gateway.GatewayBranding.InitialSetup.ShowVcdDescription;
            this.labelHideDescription.Text = Gateway.GatewayBranding.InitialSetup.HideVcdDescription;
            this.labelNeverDescription.Text = Gateway.GatewayBranding.InitialSetup.RemoveVcdDescription;

            // Both Apply buttons share one branded text.
            this.selectionButtonApplyNotNow.Text = this.selectionButtonNever.Text = Gateway.GatewayBranding.Appearance.ApplyButtonText;

            this.radioButtonHide.Text = Gateway.GatewayBranding.VirtualCd.HideText;
            this.radioButtonShow.Text = Gateway.GatewayBranding.VirtualCd.ShowText;
            // With the designer sizes (Hide at left 11, widths 33 and 32) this gives 11 + 33 + 8 =
            // 52, and the width below becomes 431 - 52 - 8 - 24 - 24 = 323. The branded texts
            // change the auto-sized widths, so the real values differ.
            int descriptionLeft = radioButtonHide.Left + Math.Max(this.radioButtonHide.Width, this.radioButtonShow.Width) + 8;
            // Both description labels share one left edge, set just past the wider of the Hide and
            // Show buttons, so the two texts line up.
            this.labelHideDescription.Left = this.labelShowDescription.Left = descriptionLeft;
            // The width is taken from the outer panelNotNow and its 24-pixel side paddings, not
            // from the content panel, with 8 more pixels kept free on the right.
            this.labelHideDescription.Width = this.labelShowDescription.Width = this.panelNotNow.Width - descriptionLeft - 8 - this.panelNotNow.Padding.Left - this.panelNotNow.Padding.Right;

            // Transparent backgrounds let the content panel's background show behind these buttons
            // and labels.
            this.radioButtonShow.BackColor = this.radioButtonHide.BackColor = this.labelHideDescription.BackColor = this.labelShowDescription.BackColor = this.labelNotNowDescription.BackColor = this.labelNeverDescription.BackColor = Color.Transparent;

            // The argument-free ResumeLayout also performs the deferred layout pass.
            ResumeLayout();
        }

        /// <summary>
        /// this() runs first, so controls exist and are branded before the device is used.
        /// </summary>
        public InitialSetupControl(BritetorDevice device)
            : this()
        {
            // Set before the password control is created, because that control receives
            // currentDevice.
            currentDevice = device;

            SuspendLayout();

            // The InitialiseAuthenticationControl make changes to the device, rather than writing the changes directly. In order to avoid this being possible when working offline
            // create here, before any changes have been made.
            InitialiseAuthenticationControl initPassword = new InitialiseAuthenticationControl(currentDevice, null, false, true);
            // Docked to the top of the password content panel, so it is only seen when the
            // Password option's panel is visible.
            initPassword.Dock = DockStyle.Top;
            initPassword.FormatOnInitialise = true;
            initPassword.WarningText = Gateway.GatewayBranding.InitialSetup.PasswordWarning;
            initPassword.EnterNewPasswordText = Gateway.GatewayBranding.InitialSetup.EnterNewPassword;
            // Gives this page the chance to put the device back to the default encryption mode
            // before the password control initialises encryption.
            initPassword.BeforeEncryptionInitialised += new EventHandler(initPassword_BeforeEncryptionInitialised);
            // Completion of the password setup is reported as a change of this page through
            // initialisationComplete.
            initPassword.EncryptionInitialised += new EventHandler(initialisationComplete);

            // The password control lives inside the Password option's content panel.
            panelPasswordContent.Controls.Add(initPassword);

            // Captures the device's virtual CD state at construction; VcdChangeMade compares the
            // Hide button against this value.
            radioButtonHide.Checked = initialHidden = !currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdShown;
            // Show is set to the inverse so exactly one of the pair is checked. Example:
            // VirtualCdShown true gives initialHidden false, Hide unchecked and Show checked.
            radioButtonShow.Checked = !initialHidden;

            ResumeLayout();
        }

        /// <summary>
        /// Raised by the password control before it initialises encryption. This handler resets the
        /// device to EncryptionControl.DefaultEncryptionMode.
        /// </summary>
        void initPassword_BeforeEncryptionInitialised(object sender, EventArgs e)
        {
            // The page is disabled while encryption is being initialised.
            Enabled = false;

            // The device is only rewritten when its encryption mode differs from the default, so a
            // device already in the default mode skips the write and the wait.
            if (currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode != EncryptionControl.DefaultEncryptionMode)
            {
                // Make sure the VCD configuration will be left in the correct state.
                updateInProgress = true;

                // Reconfigure the device to remove the encryption.
                Gateway.Instance.ShowWaitDialog(Gateway.GatewayBranding.Setup.Wizard.Completion.ReconfigureWait);
                // The mode is changed on the device's config sector first; the write below is
                // passed this same device.
                currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode = EncryptionControl.DefaultEncryptionMode;
                // These flags apply only to this write and are reset to Default straight after it.
                currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.ChangeEncryptionSettings | BritetorDevice.ReconfigurationControlSettings.WaitForDevice;
                ConfigurationWizard.WriteConfigurationAndWaitForDevice(this, currentDevice);
                currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.Default;
                // The wait dialog is hidden only after the write has returned.
                Gateway.Instance.HideWaitDialog();

                updateInProgress = false;
            }
        }

        /// <summary>
        /// Forwards the password control's EncryptionInitialised event as a change made on this
        /// page.
        /// </summary>
        void initialisationComplete(object sender, EventArgs e)
        {
            OnChangeMade();
        }

        /// <summary>
        /// The header text comes straight from branding.
        /// </summary>
        public override string HeaderDescription
        {
            get
            {
                return Gateway.GatewayBranding.InitialSetup.HeaderDescription;
            }
        }

        public override bool SuspendRescan
        {
            // True only while this page is writing to the device.
            get
            {
                // Suspend rescanning of the device while we're doing any configuration.
                return updateInProgress;
            }
        }

        /// <summary>
        /// Wired to all three option buttons but does nothing. Panel visibility changes come from
        /// the Click handlers through ShowCurrentPanel.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Public, so the page can be reset from outside to a state with no option chosen. Clicking
        /// any option opens its panel again.
        /// </summary>
        public void CollapseButtions()
        {
            SuspendLayout();

            // Clearing all three leaves no option selected and every panel hidden.
            radioButtonPassword.Checked = radioButtonNotNow.Checked = radioButtonNever.Checked = false;

            panelPassword.Visible = false;
            panelNotNow.Visible = false;
            panelNever.Visible = false;

            ResumeLayout();
        }

        /// <summary>
        /// Copies each option's Checked state into its panel's Visible state, so it must run after
        /// the Checked values are set. Example: only Never checked leaves only panelNever visible.
        /// </summary>
        private void ShowCurrentPanel()
        {
            panelPassword.Visible = radioButtonPassword.Checked;
            panelNotNow.Visible = radioButtonNotNow.Checked;
            panelNever.Visible = radioButtonNever.Checked;
        }

        /// <summary>
        /// All three states are set explicitly so that exactly one option is checked and only its
        /// panel is shown.
        /// </summary>
        private void radioButtonPassword_Click(object sender, EventArgs e)
        {
            // Layout is suspended so the three Checked changes and the panel swap produce one
            // layout pass.
            SuspendLayout();

            radioButtonPassword.Checked = true;
            radioButtonNotNow.Checked = false;
            radioButtonNever.Checked = false;

            ShowCurrentPanel();
            ResumeLayout();
        }

        /// <summary>
        /// Same pattern as the Password handler, with NotNow as the one checked option.
        /// </summary>
        private void radioButtonNotNow_Click(object sender, EventArgs e)
        {
            SuspendLayout();

            radioButtonPassword.Checked = false;
            radioButtonNotNow.Checked = true;
            radioButtonNever.Checked = false;

            ShowCurrentPanel();
            ResumeLayout();
        }

        /// <summary>
        /// Same pattern as the Password handler, with Never as the one checked option.
        /// </summary>
        private void radioButtonNever_Click(object sender, EventArgs e)
        {
            SuspendLayout();

            radioButtonPassword.Checked = false;
            radioButtonNotNow.Checked = false;
            radioButtonNever.Checked = true;

            ShowCurrentPanel();
            ResumeLayout();
        }

        /// <summary>
        /// True when the Hide/Show choice differs from the last state written or read from the
        /// device.
        /// </summary>
        private bool VcdChangeMade
        {
            get
            {
                // Example: the device showed the CD (initialHidden false) and the user picks Hide,
                // so true != false reports a change.
                return radioButtonHide.Checked != initialHidden;
            }
        }

        /// <summary>
        /// Wired to Hide and Show but does nothing; the choice is read through VcdChangeMade only
        /// when Apply is pressed.
        /// </summary>
        private void radioButtonShowHide_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Baseline for VcdChangeMade: true when the virtual CD is hidden. It is set in the
        /// constructor and moved on each NotNow write.
        /// </summary>
        bool initialHidden;
        /// <summary>
        /// Backing value for SuspendRescan. It is true only while one of this page's writes is
        /// running.
        /// </summary>
        bool updateInProgress;
        /// <summary>
        /// Set only by the device constructor.
        /// </summary>
        BritetorDevice currentDevice;

        /// <summary>
        /// Handles Apply under the NotNow option. It clears any encryption in the config sector,
        /// writes when that or the Show/Hide choice changed, then raises OnChangeMade.
        /// </summary>
        private void selectionButtonApplyNotNow_Click(object sender, EventArgs e)
        {
            // operationOK starts true, so the path that writes nothing still counts as success.
            bool removeEncryption = false;
            bool operationOK = true;

            // If there's no password there should be no encryption.
            if (currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode != EncryptionBlock.AesEncryptionMode.NoEncryption)
            {
                // The new mode is recorded in memory here; it reaches the device only through the
                // write below.
                currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode = EncryptionBlock.AesEncryptionMode.NoEncryption;
                removeEncryption = true;
            }

            // Example: the device is already unencrypted and Show/Hide is unchanged, so the whole
            // write block is skipped.
            if (VcdChangeMade || removeEncryption)
            {
                try
                {
                    updateInProgress = true;

                    // The wait dialog stays up for the whole write-and-wait call.
                    Gateway.Instance.ShowWaitDialog(Gateway.GatewayBranding.VirtualCd.VcdWait);

                    // The baseline is moved to the choice being written, so pressing Apply again
                    // with the same Show/Hide choice and no encryption counts as no change and
                    // writes nothing.
                    initialHidden = radioButtonHide.Checked;
                    // The config flag is the inverse of Hide, matching the mapping used in the
                    // constructor.
                    currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdShown = !initialHidden;

                    // Perform reconfiguration.
                    currentDevice.ReconfigurationControl = removeEncryption ?
                        BritetorDevice.ReconfigurationControlSettings.WaitForDevice | BritetorDevice.ReconfigurationControlSettings.ChangeEncryptionSettings :
                        BritetorDevice.ReconfigurationControlSettings.RescanWhenComplete | BritetorDevice.ReconfigurationControlSettings.WaitForDevice;

                    // Removing encryption uses ChangeEncryptionSettings without
                    // RescanWhenComplete; a change to the virtual CD alone asks for a rescan when
                    // the write completes.
                    operationOK = ConfigurationWizard.WriteConfigurationAndWaitForDevice(this, currentDevice);
                    Gateway.Instance.HideWaitDialog();
                }
                finally
                {
                    updateInProgress = false;
                    // Runs even if the write throws, so SuspendRescan stops blocking rescans and
                    // later writes go out with the default reconfiguration flags.
                    currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.Default;
                }
            }

            // The disk manager is started only when encryption was removed and the write
            // succeeded.
            if (operationOK)
            {
                // The disk manager is started only when this click removed encryption.
                if (removeEncryption)
                {
                    // Run the driver install.
                    DiskManagerButton disk = new DiskManagerButton();
                    disk.Device = currentDevice;
                    disk.StartDiskManager();
                }
            }

            // Raised whether or not anything was written.
            OnChangeMade();
        }

        /// <summary>
        /// Handles Apply under the Never option. After an OK confirmation, it turns off the virtual
        /// CD and encryption on an online device and writes the change.
        /// </summary>
        private void selectionButtonNever_Click(object sender, EventArgs e)
        {
            BritetorDevice device = currentDevice;

            // Cancel leaves the device untouched.
            if (Gateway.MessageBox(Gateway.Instance, Gateway.GatewayBranding.VirtualCd.FormatPrompt, Gateway.GatewayBranding.VirtualCd.RemoveText, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                // Nothing is written for an offline device, and OnChangeMade is not raised.
                if (!device.IsOffline)
                {
                    // Starts false, so the disk manager runs only when the write reports success.
                    bool operationOK = false;

                    try
                    {
                        updateInProgress = true;
                        Gateway.Instance.ShowWaitDialog(Gateway.GatewayBranding.VirtualCd.VcdWait);

                        // Removing the virtual CD clears both its shown and enabled flags and also
                        // drops any encryption, which is why ChangeEncryptionSettings is set
                        // below.
                        currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdShown = currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdEnabled = false;
                        currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode = EncryptionBlock.AesEncryptionMode.NoEncryption;

                        // Uses the same flags as the encryption-removal path of the NotNow Apply
                        // handler.
                        currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.WaitForDevice | BritetorDevice.ReconfigurationControlSettings.ChangeEncryptionSettings;

                        operationOK = ConfigurationWizard.WriteConfigurationAndWaitForDevice(this, currentDevice);
                        Gateway.Instance.HideWaitDialog();
                    }
                    finally
                    {
                        updateInProgress = false;
                        // Reset in finally so the default flags apply to later writes even if this
                        // one throws.
                        currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.Default ;
                    }

                    // The disk manager is started only after a successful write.
                    if (operationOK)
                    {
                        // Run the driver install.
                        DiskManagerButton disk = new DiskManagerButton();
                        disk.Device = currentDevice;
                        disk.StartDiskManager();
                    }

                    // Raised after the write returns for an online device, whether or not it
                    // succeeded.
                    OnChangeMade();
                }
            }
        }

        private void InitialSetupControl_Load(object sender, EventArgs e)
        {
            // Hidden while the panels are shown and hidden again, so the layout pass is not seen.
            Visible = false;

            // display and hide the panels at runtime to get the layout positioned properly
            panelPassword.Visible = panelNotNow.Visible = panelNever.Visible = true;
            // The net effect is that all panels are hidden. The Never option, checked in the
            // designer, shows no panel until an option is clicked.
            panelPassword.Visible = panelNotNow.Visible = panelNever.Visible = false;

            // inset the form a little bit where we can
            if (Application.OpenForms.Count > 0)
            {
                // A 1000 by 700 main form gives a left inset of (1000 - 600) / 10 = 40 and an
                // inset of 30; forms smaller than 600 by 400 get 0. The second value becomes the
                // top padding.
                int left = Math.Max(0, (Application.OpenForms[0].Width - 600) / 10);
                // Forms smaller than 400 high get no top inset.
                int top = Math.Max(0, (Application.OpenForms[0].Height - 400) / 10);
                // Only the left and top are inset; the right and bottom padding stay 0.
                Padding = new Padding(left, top, 0, 0);
            }

            // Shown again only after the panel toggling and padding change are done.
            Visible = true;
        }
    }
}
