/*
 * Provides the option page that explains reconfiguration, shows a branded warning and, from its
 * button, opens ConfigurationWizard for the device. The wizard runs inside a modal ShadedForm
 * owned by the main Gateway window. The private parameterless constructor only builds and brands
 * the controls, so pages are made through the device constructor, which stores the device the
 * wizard is built for. While the dialog is open, wizardShown is true and SuspendRescan reports it.
 * The finally block clears the flag even if showing the dialog throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
	/// <summary>
	/// The configuration option page: describes reconfiguration, warns about data loss and starts
	/// the ConfigurationWizard for the device in a dialog of its own.
	/// </summary>
	public class ConfigureControl : OptionControl
	{
		private Panel panelContent;
		private Label labelDetails;
		private WarningControl warningControl;
		private Panel panelButton;
		private SelectionButton buttonConfigure;
		private BritetorDevice currentDevice;
		private bool wizardShown = false;

		private ConfigureControl()
		{
			InitializeComponent();

			SuspendLayout();

			Font = Gateway.GatewayBranding.Appearance.DefaultFont;
			ForeColor = Gateway.GatewayBranding.Appearance.ForegroundColour;
			labelDetails.Text = Gateway.GatewayBranding.Setup.ConfigurationDetails;
			warningControl.InitialiseControls(Gateway.GatewayBranding.Appearance.ShowWarningImage, Gateway.GatewayBranding.Appearance.WarningImage, Gateway.GatewayBranding.Appearance.WarningFont, Gateway.GatewayBranding.Setup.ConfigurationWarning);
			buttonConfigure.Text = Gateway.GatewayBranding.Setup.ConfigurationButton;
			// Set after the branded text is assigned, so the button's right edge sits 8 pixels
			// inside panelButton; the Right anchor keeps it there when the panel resizes.
			buttonConfigure.Left = panelButton.Width - buttonConfigure.Width - 8;

			ResumeLayout();
		}

		public ConfigureControl(BritetorDevice device) : this()
		{
			currentDevice = device;
		}

		public override string HeaderDescription
		{
			get { return Gateway.GatewayBranding.Setup.HeaderDescription; }
		}

		/// <summary>
		/// Rescans wait while the wizard is open: it writes the configuration and waits for the
		/// device itself.
		/// </summary>
		public override bool SuspendRescan
		{
			get { return wizardShown; }
		}

		/// <summary>
		/// Shows the wizard as a modal dialog; it closes itself by setting the dialog result.
		/// </summary>
		public DialogResult ShowWizard()
		{
			DialogResult result;

			wizardShown = true;
			try
			{
				// A new dialog and a new wizard are built on every call and both are disposed when
				// the dialog closes.
				using (ShadedForm dialog = new ShadedForm())
				using (ConfigurationWizard wizard = new ConfigurationWizard(currentDevice))
				{
					int margin = Gateway.GatewayBranding.Setup.Wizard.MarginWidth;

					dialog.Text = wizard.Text;
					dialog.Icon = Gateway.GatewayBranding.Appearance.GatewayIcon;
					dialog.ShowIcon = dialog.Icon != null;
					dialog.Font = Font;
					dialog.ForeColor = Gateway.GatewayBranding.Appearance.ForegroundColour;
					dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
					dialog.MaximizeBox = dialog.MinimizeBox = false;
					dialog.ShowInTaskbar = false;
					dialog.StartPosition = FormStartPosition.CenterParent;
					dialog.Padding = new Padding(margin);
					// Wizard size is read before Dock is set, so the client area is its designed
					// size plus the padding on each side; e.g. a 400×300 wizard with margin 10
					// gives 420×320, and Fill then fits it inside the padding.
					dialog.ClientSize = new Size(wizard.Width + 2 * margin, wizard.Height + 2 * margin);
					wizard.Dock = DockStyle.Fill;
					wizard.BackColor = Color.Transparent;
					dialog.Controls.Add(wizard);

					result = dialog.ShowDialog(Gateway.Instance);
				}
			}
			finally
			{
				wizardShown = false;
			}

			return result;
		}

		private void buttonConfigure_Click(object sender, EventArgs e)
		{
			// The button does nothing while the device reports IsOffline.
			if (!currentDevice.IsOffline)
			{
				ShowWizard();

				// The device may have been rewritten and re-enumerated, so the application
				// rechecks it whatever the wizard's result.
				OnChangeMade();
			}
		}

		private void InitializeComponent()
		{
			this.panelContent = new Panel();
			this.panelButton = new Panel();
			this.buttonConfigure = new SelectionButton();
			this.warningControl = new WarningControl();
			this.labelDetails = new Label();
			this.panelContent.SuspendLayout();
			this.panelButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.panelButton);
			this.panelContent.Controls.Add(this.warningControl);
			this.panelContent.Controls.Add(this.labelDetails);
			this.panelContent.Dock = DockStyle.Fill;
			this.panelContent.Margin = new Padding(0);
			this.panelContent.Name = "panelContent";
			this.panelContent.Padding = new Padding(0, 4, 0, 0);
			this.panelContent.Size = new Size(431, 136);
			// 
			// labelDetails
			// 
			this.labelDetails.BackColor = Color.Transparent;
			this.labelDetails.Dock = DockStyle.Top;
			this.labelDetails.Name = "labelDetails";
			this.labelDetails.Padding = new Padding(4, 0, 0, 4);
			this.labelDetails.Size = new Size(431, 30);
			// 
			// warningControl
			// 
			this.warningControl.BackColor = Color.Transparent;
			this.warningControl.Dock = DockStyle.Top;
			this.warningControl.Name = "warningControl";
			this.warningControl.Padding = new Padding(0, 0, 0, 8);
			this.warningControl.Size = new Size(431, 48);
			// 
			// panelButton
			// 
			this.panelButton.Controls.Add(this.buttonConfigure);
			this.panelButton.Dock = DockStyle.Top;
			this.panelButton.Name = "panelButton";
			this.panelButton.Size = new Size(431, 42);
			// 
			// buttonConfigure
			// 
			this.buttonConfigure.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonConfigure.AutoSize = true;
			this.buttonConfigure.Location = new Point(333, 10);
			this.buttonConfigure.Name = "buttonConfigure";
			this.buttonConfigure.Size = new Size(82, 23);
			this.buttonConfigure.TabIndex = 0;
			this.buttonConfigure.Text = "Reconfigure";
			this.buttonConfigure.Click += new EventHandler(this.buttonConfigure_Click);
			// 
			// ConfigureControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.panelContent);
			this.Name = "ConfigureControl";
			this.Size = new Size(431, 136);
			this.panelContent.ResumeLayout(false);
			this.panelButton.ResumeLayout(false);
			this.panelButton.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
