/*
 * Offers the RAID mode as one wizard page: the mode stored in the device's config sector picks the
 * checked radio button, and the page reports a change whenever the selection differs from that
 * stored mode. Branding decides which of the three options appear and their texts. SaveChanges
 * writes the selection back into the config sector, and any change also counts as needing
 * reconfiguration. The page is shown only when GatewayLogic.ShowRaid allows it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
	public class RaidControl : WizardControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelContent;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.RadioButton radioButtonRaid1;
		private System.Windows.Forms.RadioButton radioButtonRaid0;
		private System.Windows.Forms.RadioButton radioButtonNoRaid;
		private System.Windows.Forms.Label labelDescription;
		private WarningControl warningControl;
		/// <summary>
		/// The mode read from the config sector at construction; ChangesMade compares against it.
		/// </summary>
		private RaidBlock.RaidModes initialRaidMode = RaidBlock.RaidModes.UNDEF;
		
		private RaidControl()
		{
			InitializeComponent();

			SuspendLayout();

			Font = Gateway.GatewayBranding.Appearance.DefaultFont;
			labelTitle.Font = Gateway.GatewayBranding.Appearance.TitleFont;

			radioButtonNoRaid.Visible = Gateway.GatewayBranding.Setup.Wizard.Raid.ShowNoRaid;
			radioButtonNoRaid.Text = Gateway.GatewayBranding.Setup.Wizard.Raid.NoRaid;
			radioButtonRaid0.Visible = Gateway.GatewayBranding.Setup.Wizard.Raid.ShowRaid0;
			radioButtonRaid0.Text = Gateway.GatewayBranding.Setup.Wizard.Raid.Raid0;
			radioButtonRaid1.Visible = Gateway.GatewayBranding.Setup.Wizard.Raid.ShowRaid1;
			radioButtonRaid1.Text = Gateway.GatewayBranding.Setup.Wizard.Raid.Raid1;

			labelTitle.Text = Gateway.GatewayBranding.Setup.Wizard.Raid.RaidHeader;
			labelDescription.Text = Gateway.GatewayBranding.Setup.Wizard.Raid.RaidDescription;

			warningControl.InitialiseControls(Gateway.GatewayBranding.Appearance.ShowWarningImage, Gateway.GatewayBranding.Appearance.WarningImage, Gateway.GatewayBranding.Appearance.WarningFont, Gateway.GatewayBranding.Setup.Wizard.Raid.RaidWarning);

			ResumeLayout();
		
		}
		public RaidControl(BritetorDevice device, ConfigurationWizard parent) : this()
		{
			currentDevice = device;
			wizard = parent;
			
			SuspendLayout();

			initialRaidMode = (RaidBlock.RaidModes)currentDevice.FlashDevice.FlashContent.ConfigSector.RaidSettings.RaidMode;

			// Any mode other than RAID_0 or RAID_1 checks No RAID. Setting Checked raises
			// CheckedChanged, so valueChanged already runs during construction.
			switch ((RaidBlock.RaidModes)currentDevice.FlashDevice.FlashContent.ConfigSector.RaidSettings.RaidMode)
			{
				case RaidBlock.RaidModes.RAID_0:
					radioButtonRaid0.Checked = true;
					break;

				case RaidBlock.RaidModes.RAID_1:
					radioButtonRaid1.Checked = true;
					break;

				case RaidBlock.RaidModes.UNDEF:
				default:
					radioButtonNoRaid.Checked = true;
					break;
			}
			
			ResumeLayout();
		}
		public override bool ShowControl
		{
			get
			{
				return Gateway.GatewayLogic.ShowRaid(currentDevice);
			}
		}
		/// <summary>
		/// No RAID, or no button checked, reads as UNDEF; a stored RAID_1 with No RAID picked gives
		/// UNDEF, so ChangesMade is true.
		/// </summary>
		private RaidBlock.RaidModes CurrentRaidMode
		{
			get
			{
				if (radioButtonRaid0.Checked)
				{
					return RaidBlock.RaidModes.RAID_0;
				}
				else
				{
					if (radioButtonRaid1.Checked)
					{
						return RaidBlock.RaidModes.RAID_1;
					}
					else
					{
						return RaidBlock.RaidModes.UNDEF;
					}
				}
			}
		}
		public override bool ChangesMade
		{
			get
			{
				return !(CurrentRaidMode == initialRaidMode);
			}
		}
		/// <summary>
		/// Changes only the config sector held for the device; the wizard's DoConfigure then writes
		/// it to flash.
		/// </summary>
		public override void SaveChanges()
		{
			currentDevice.FlashDevice.FlashContent.ConfigSector.RaidSettings.RaidMode = (int)CurrentRaidMode;
		}
		/// <summary>
		/// Every RAID change makes DoConfigure ask for confirmation and remount the device.
		/// </summary>
		public override bool ReconfigureRequired
		{
			get
			{
				return ChangesMade;
			}
		}
		private void WizardControl_Load(object sender, EventArgs e)
		{
			UpdateControls();
		}
		private void WizardControl_VisibleChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
		/// <summary>
		/// Each radio button's CheckedChanged comes here; switching selection fires for both the
		/// unchecked and the checked button, so one choice calls OnValueChanged twice.
		/// </summary>
		private void valueChanged(object sender, EventArgs e)
		{
			OnValueChanged();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelContent = new System.Windows.Forms.Panel();
            this.warningControl = new BeldeFen.Das.Gateway.WarningControl();
            this.radioButtonRaid1 = new System.Windows.Forms.RadioButton();
            this.radioButtonRaid0 = new System.Windows.Forms.RadioButton();
            this.radioButtonNoRaid = new System.Windows.Forms.RadioButton();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.warningControl);
            this.panelContent.Controls.Add(this.radioButtonRaid1);
            this.panelContent.Controls.Add(this.radioButtonRaid0);
            this.panelContent.Controls.Add(this.radioButtonNoRaid);
            this.panelContent.Controls.Add(this.labelDescription);
            this.panelContent.Controls.Add(this.labelTitle);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Margin = new System.Windows.Forms.Padding(0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(431, 173);
            this.panelContent.TabIndex = 4;
            // 
            // warningControl
            // 
            this.warningControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.warningControl.Location = new System.Drawing.Point(0, 125);
            this.warningControl.Name = "warningControl";
            this.warningControl.Size = new System.Drawing.Size(431, 48);
            this.warningControl.TabIndex = 15;
            // 
            // radioButtonRaid1
            // 
            this.radioButtonRaid1.AutoSize = true;
            this.radioButtonRaid1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonRaid1.Location = new System.Drawing.Point(0, 100);
            this.radioButtonRaid1.Name = "radioButtonRaid1";
            this.radioButtonRaid1.Padding = new System.Windows.Forms.Padding(16, 0, 0, 8);
            this.radioButtonRaid1.Size = new System.Drawing.Size(431, 25);
            this.radioButtonRaid1.TabIndex = 2;
            this.radioButtonRaid1.TabStop = true;
            this.radioButtonRaid1.Text = "RAID 1 - Mirroring";
            this.radioButtonRaid1.UseVisualStyleBackColor = true;
            this.radioButtonRaid1.CheckedChanged += new System.EventHandler(this.valueChanged);
            // 
            // radioButtonRaid0
            // 
            this.radioButtonRaid0.AutoSize = true;
            this.radioButtonRaid0.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonRaid0.Location = new System.Drawing.Point(0, 75);
            this.radioButtonRaid0.Name = "radioButtonRaid0";
            this.radioButtonRaid0.Padding = new System.Windows.Forms.Padding(16, 0, 0, 8);
            this.radioButtonRaid0.Size = new System.Drawing.Size(431, 25);
            this.radioButtonRaid0.TabIndex = 1;
            this.radioButtonRaid0.TabStop = true;
            this.radioButtonRaid0.Text = "RAID 0 - Striping";
            this.radioButtonRaid0.UseVisualStyleBackColor = true;
            this.radioButtonRaid0.CheckedChanged += new System.EventHandler(this.valueChanged);
            // 
            // radioButtonNoRaid
            // 
            this.radioButtonNoRaid.AutoSize = true;
            this.radioButtonNoRaid.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonNoRaid.Location = new System.Drawing.Point(0, 50);
            this.radioButtonNoRaid.Name = "radioButtonNoRaid";
            this.radioButtonNoRaid.Padding = new System.Windows.Forms.Padding(16, 0, 0, 8);
            this.radioButtonNoRaid.Size = new System.Drawing.Size(431, 25);
            this.radioButtonNoRaid.TabIndex = 0;
            this.radioButtonNoRaid.TabStop = true;
            this.radioButtonNoRaid.Text = "No RAID - JBOD";
            this.radioButtonNoRaid.UseVisualStyleBackColor = true;
            this.radioButtonNoRaid.CheckedChanged += new System.EventHandler(this.valueChanged);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDescription.Location = new System.Drawing.Point(0, 29);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Padding = new System.Windows.Forms.Padding(4, 0, 0, 8);
            this.labelDescription.Size = new System.Drawing.Size(85, 21);
            this.labelDescription.TabIndex = 12;
            this.labelDescription.Text = "Configure RAID";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(4, 0, 0, 12);
            this.labelTitle.Size = new System.Drawing.Size(92, 29);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "RAID Mode";
            // 
            // RaidControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelContent);
            this.Name = "RaidControl";
            this.Size = new System.Drawing.Size(431, 173);
            this.Load += new System.EventHandler(this.WizardControl_Load);
            this.VisibleChanged += new System.EventHandler(this.WizardControl_VisibleChanged);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
