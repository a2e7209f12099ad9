/*
 * Builds the wizard's introduction page from Gateway.GatewayBranding. The constructor takes fonts,
 * the title, the text and the warning line from the branding, and ShowControl lets the branding
 * hide the page. The public constructor chains to the private one, so the branding is applied
 * before the device and the wizard are stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
	/// <summary>
	/// First page of the configuration wizard: what the wizard does and a warning that most
	/// changes lose the data on the device. It changes nothing itself.
	/// </summary>
	public class WizardIntroductionControl : WizardControl
	{
		private Panel panelContent;
		private Label labelTitle;
		private Label labelIntroduction;
		private WarningControl warningControl;

		private WizardIntroductionControl()
		{
			InitializeComponent();

			SuspendLayout();

			Font = Gateway.GatewayBranding.Appearance.DefaultFont;
			labelTitle.Font = Gateway.GatewayBranding.Appearance.TitleFont;

			labelTitle.Text = Gateway.GatewayBranding.Setup.Wizard.Start.IntroductionHeader;
			labelIntroduction.Text = Gateway.GatewayBranding.Setup.Wizard.Start.IntroductionText;
			// The image appears only when the branding both enables it and supplies one. A null
			// warning font leaves the label's existing font in place.
			warningControl.InitialiseControls(Gateway.GatewayBranding.Appearance.ShowWarningImage, Gateway.GatewayBranding.Appearance.WarningImage, Gateway.GatewayBranding.Appearance.WarningFont, Gateway.GatewayBranding.Setup.Wizard.Start.IntroductionWarning);

			ResumeLayout();
		}

		public WizardIntroductionControl(BritetorDevice device, ConfigurationWizard parent) : this()
		{
			currentDevice = device;
			wizard = parent;
		}

		public override bool ShowControl
		{
			// Read on every access, so it reflects the current branding rather than its state at
			// construction.
			get { return Gateway.GatewayBranding.Setup.Wizard.Start.ShowIntroduction; }
		}

		/// <summary>
		/// Not a settings page, so it does not count among the wizard's active pages.
		/// </summary>
		public override bool ControlIsActive
		{
			get { return false; }
		}

		private void InitializeComponent()
		{
			this.panelContent = new Panel();
			this.warningControl = new WarningControl();
			this.labelIntroduction = new Label();
			this.labelTitle = new Label();
			this.panelContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.warningControl);
			this.panelContent.Controls.Add(this.labelIntroduction);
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
			this.labelTitle.Padding = new Padding(4, 0, 0, 12);
			this.labelTitle.Text = "Introduction";
			// 
			// labelIntroduction
			// 
			this.labelIntroduction.Dock = DockStyle.Top;
			this.labelIntroduction.Name = "labelIntroduction";
			this.labelIntroduction.Padding = new Padding(4, 0, 0, 8);
			this.labelIntroduction.Size = new Size(431, 40);
			// 
			// warningControl
			// 
			this.warningControl.Dock = DockStyle.Top;
			this.warningControl.Name = "warningControl";
			this.warningControl.Size = new Size(431, 61);
			// 
			// WizardIntroductionControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.panelContent);
			this.Name = "WizardIntroductionControl";
			this.Size = new Size(431, 173);
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
