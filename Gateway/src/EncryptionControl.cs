/*
 * Builds the encryption wizard page, taking its labels and which parts are visible from the
 * Encryption branding section. The device constructor reads the stored mode and key length once
 * and sets the check box and radio buttons from them. When encryption is off, the mode buttons
 * show DefaultEncryptionMode, so switching it on starts from that choice. Every control change
 * runs valueChanged, which refreshes enabling and the warning and then notifies the wizard.
 * CurrentMode and CurrentStrength read the controls back, ChangesMade compares them with the
 * captured values, and SaveChanges writes them into the in-memory encryption block.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
	/// <summary>
	/// Wizard page for the encryption settings: encryption on or off, the AES mode and the key
	/// strength. Any difference from the settings read from flash counts as a change and requires
	/// reconfiguration.
	/// </summary>
	public class EncryptionControl : WizardControl
	{
		private Panel panelContent;
		private Label labelTitle;
		private CheckBox checkBoxEnable;
		private Label labelMode;
		private RadioButton radioButtonXts;
		private RadioButton radioButtonCbc;
		private RadioButton radioButtonEcb;
		private Label labelStrength;
		private RadioButton radioButton128;
		private RadioButton radioButton256;
		private Panel panelStrength;
		private WarningControl warningControl;
		private EncryptionBlock.AesEncryptionMode initialMode;
		private EncryptionBlock.EncryptionKeyLength initialStrength;

		/// <summary>
		/// The mode a device is given when encryption is turned on without a choice of mode.
		/// </summary>
		public static EncryptionBlock.AesEncryptionMode DefaultEncryptionMode
		{
			get { return Gateway.GatewayBranding.Setup.Wizard.Encryption.DefaultEncryptionMode; }
		}

		private EncryptionControl()
		{
			InitializeComponent();

			SuspendLayout();

			Font = Gateway.GatewayBranding.Appearance.DefaultFont;
			labelTitle.Font = Gateway.GatewayBranding.Appearance.TitleFont;

			BrandingEncryption branding = Gateway.GatewayBranding.Setup.Wizard.Encryption;
			labelTitle.Text = branding.EncryptionHeader;
			checkBoxEnable.Text = branding.EnableEncryptionString;
			checkBoxEnable.Visible = branding.ShowEnableEncryption;
			labelMode.Text = branding.EncryptionModeHeader;
			radioButtonEcb.Text = branding.EcbMode;
			radioButtonCbc.Text = branding.CbcMode;
			radioButtonXts.Text = branding.XtsMode;
			labelMode.Visible = radioButtonEcb.Visible = radioButtonCbc.Visible = radioButtonXts.Visible = branding.ShowEncryptionMode;
			labelStrength.Text = branding.KeyStrengthHeader;
			radioButton128.Text = branding.KeyStrength128;
			radioButton256.Text = branding.KeyStrength256;
			labelStrength.Visible = panelStrength.Visible = branding.ShowKeyStrength;

			warningControl.InitialiseControls(Gateway.GatewayBranding.Appearance.ShowWarningImage, Gateway.GatewayBranding.Appearance.WarningImage, Gateway.GatewayBranding.Appearance.WarningFont, branding.EncryptionWarning);

			ResumeLayout();
		}

		public EncryptionControl(BritetorDevice device, ConfigurationWizard parent) : this()
		{
			currentDevice = device;
			wizard = parent;

			SuspendLayout();

			// The stored settings are captured once; ChangesMade compares against them.
			EncryptionBlock settings = currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings;
			// These must be set before any Checked assignment below: the handlers wired in
			// InitializeComponent already fire valueChanged, whose ChangesMade reads them.
			initialMode = settings.EncryptionMode;
			initialStrength = settings.EncryptionKeyStrength;

			bool enabled = initialMode != EncryptionBlock.AesEncryptionMode.None;
			checkBoxEnable.Checked = enabled;
			// ECB and CBC select their own buttons; XTS and any value not matched above select the
			// XTS button.
			switch (enabled ? initialMode : DefaultEncryptionMode)
			{
				case EncryptionBlock.AesEncryptionMode.ECB:
					radioButtonEcb.Checked = true;
					break;
				case EncryptionBlock.AesEncryptionMode.CBC:
					radioButtonCbc.Checked = true;
					break;
				default:
					radioButtonXts.Checked = true;
					break;
			}
			// Any stored length other than 256 shows as 128.
			radioButton256.Checked = initialStrength == EncryptionBlock.EncryptionKeyLength.KeyLength_256;
			radioButton128.Checked = !radioButton256.Checked;

			ResumeLayout();
			// Applies enabling and warning visibility for the initial state explicitly, whether or
			// not any assignment above changed a control.
			UpdateControls();
		}

		public override bool ShowControl
		{
			get { return Gateway.GatewayLogic.ShowEncryption(currentDevice); }
		}

		/// <summary>
		/// The mode chosen on the page; None while encryption is switched off.
		/// </summary>
		public EncryptionBlock.AesEncryptionMode CurrentMode
		{
			get
			{
				if (!checkBoxEnable.Checked)
					return EncryptionBlock.AesEncryptionMode.None;
				// XTS is the fallback when neither ECB nor CBC is checked.
				if (radioButtonEcb.Checked)
					return EncryptionBlock.AesEncryptionMode.ECB;
				if (radioButtonCbc.Checked)
					return EncryptionBlock.AesEncryptionMode.CBC;
				return EncryptionBlock.AesEncryptionMode.XTS;
			}
		}

		private EncryptionBlock.EncryptionKeyLength CurrentStrength
		{
			get { return radioButton256.Checked ? EncryptionBlock.EncryptionKeyLength.KeyLength_256 : EncryptionBlock.EncryptionKeyLength.KeyLength_128; }
		}

		public override bool ChangesMade
		{
			get
			{
				// Key length counts only while encryption is on: stored XTS/128 against page
				// XTS/256 is a change, while a page switched off compares by mode alone, e.g.
				// stored None against page off gives no change whatever length is checked.
				return (CurrentMode != initialMode)
					|| ((CurrentMode != EncryptionBlock.AesEncryptionMode.None) && (CurrentStrength != initialStrength));
			}
		}

		public override bool ReconfigureRequired
		{
			get { return ChangesMade; }
		}

		public override void SaveChanges()
		{
			// Updates only the in-memory flash content; the wizard writes it to the device.
			EncryptionBlock settings = currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings;
			settings.EncryptionMode = CurrentMode;
			// Switching encryption off leaves the stored key length as it was.
			if (CurrentMode != EncryptionBlock.AesEncryptionMode.None)
			{
				settings.EncryptionKeyStrength = CurrentStrength;
			}
		}

		protected override void UpdateControls()
		{
			// Mode and key-length buttons follow the check box, so their choice is kept but cannot
			// be edited while encryption is off; the warning shows as soon as the page differs
			// from flash.
			radioButtonEcb.Enabled = radioButtonCbc.Enabled = radioButtonXts.Enabled =
				radioButton128.Enabled = radioButton256.Enabled = checkBoxEnable.Checked;
			warningControl.Visible = ChangesMade;
		}

		/// <summary>
		/// The mode buttons and the key-length buttons sit in different containers, so they form
		/// separate radio groups; CheckedChanged fires for the button being unchecked as well as
		/// the one being checked, so one click runs this twice.
		/// </summary>
		private void valueChanged(object sender, EventArgs e)
		{
			UpdateControls();
			OnValueChanged();
		}

		private void InitializeComponent()
		{
			this.panelContent = new Panel();
			this.warningControl = new WarningControl();
			this.radioButton256 = new RadioButton();
			this.panelStrength = new Panel();
			this.radioButton128 = new RadioButton();
			this.labelStrength = new Label();
			this.radioButtonXts = new RadioButton();
			this.radioButtonCbc = new RadioButton();
			this.radioButtonEcb = new RadioButton();
			this.labelMode = new Label();
			this.checkBoxEnable = new CheckBox();
			this.labelTitle = new Label();
			this.panelContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.AutoScroll = true;
			this.panelContent.Controls.Add(this.warningControl);
			this.panelContent.Controls.Add(this.panelStrength);
			this.panelStrength.Controls.Add(this.radioButton256);
			this.panelStrength.Controls.Add(this.radioButton128);
			this.panelStrength.AutoSize = true;
			this.panelStrength.Dock = DockStyle.Top;
			this.panelStrength.Name = "panelStrength";
			this.panelContent.Controls.Add(this.labelStrength);
			this.panelContent.Controls.Add(this.radioButtonXts);
			this.panelContent.Controls.Add(this.radioButtonCbc);
			this.panelContent.Controls.Add(this.radioButtonEcb);
			this.panelContent.Controls.Add(this.labelMode);
			this.panelContent.Controls.Add(this.checkBoxEnable);
			this.panelContent.Controls.Add(this.labelTitle);
			this.panelContent.Dock = DockStyle.Fill;
			this.panelContent.Margin = new Padding(0);
			this.panelContent.Name = "panelContent";
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Dock = DockStyle.Top;
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Padding = new Padding(4, 0, 0, 8);
			this.labelTitle.Text = "Encryption";
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.AutoSize = true;
			this.checkBoxEnable.Dock = DockStyle.Top;
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Padding = new Padding(8, 0, 0, 4);
			this.checkBoxEnable.Text = "Encrypt";
			this.checkBoxEnable.CheckedChanged += new EventHandler(this.valueChanged);
			// 
			// labelMode, radio buttons for the mode
			// 
			this.labelMode.AutoSize = true;
			this.labelMode.Dock = DockStyle.Top;
			this.labelMode.Name = "labelMode";
			this.labelMode.Padding = new Padding(4, 4, 0, 2);
			this.labelMode.Text = "Encryption mode";
			foreach (RadioButton radioButton in new RadioButton[] { this.radioButtonEcb, this.radioButtonCbc, this.radioButtonXts, this.radioButton128, this.radioButton256 })
			{
				radioButton.AutoSize = true;
				radioButton.Dock = DockStyle.Top;
				radioButton.Padding = new Padding(16, 0, 0, 2);
				radioButton.CheckedChanged += new EventHandler(this.valueChanged);
			}
			this.radioButtonEcb.Name = "radioButtonEcb";
			this.radioButtonCbc.Name = "radioButtonCbc";
			this.radioButtonXts.Name = "radioButtonXts";
			this.radioButton128.Name = "radioButton128";
			this.radioButton256.Name = "radioButton256";
			// 
			// labelStrength
			// 
			this.labelStrength.AutoSize = true;
			this.labelStrength.Dock = DockStyle.Top;
			this.labelStrength.Name = "labelStrength";
			this.labelStrength.Padding = new Padding(4, 4, 0, 2);
			this.labelStrength.Text = "Key strength";
			// 
			// warningControl
			// 
			this.warningControl.Dock = DockStyle.Top;
			this.warningControl.Name = "warningControl";
			this.warningControl.Size = new Size(431, 48);
			// 
			// EncryptionControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.panelContent);
			this.Name = "EncryptionControl";
			this.Size = new Size(431, 220);
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
