/*
 * Wizard page for two device flags, auto power and large disks, held in the device's configuration
 * sector. The public constructor loads both values into check boxes and records them as the
 * initial state. ChangesMade and ReconfigureRequired compare the boxes against that state, and
 * SaveChanges writes the boxes back. Check box edits raise ValueChanged, and Load and
 * VisibleChanged both call UpdateControls.
 */
using System;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;
using static BeldeFen.Das.Gateway.Gateway;

namespace BeldeFen.Das.Gateway
{
	public partial class OtherControl : WizardControl
	{
		/// <summary>
		/// Auto power value read from the device, used as the baseline for change detection.
		/// </summary>
		private bool initialAutoPower;
		/// <summary>
		/// Holds the large disks check box state, which is the negation of EnableLargeDisks, not
		/// the flag itself.
		/// </summary>
		private bool initialLargeDisks;

		/// <summary>
		/// Applies branding fonts and texts only; currentDevice stays null until the public
		/// constructor sets it, and ShowControl reads it.
		/// </summary>
		private OtherControl()
		{
			InitializeComponent();

			SuspendLayout();

			Font = GatewayBranding.Appearance.DefaultFont;
			labelTitle.Font = GatewayBranding.Appearance.TitleFont;

			labelTitle.Text = GatewayBranding.Setup.Wizard.Miscellaneous.Header;
			checkBoxAutoPower.Text = GatewayBranding.Setup.Wizard.Miscellaneous.AutoPower;
			checkBoxLargeDisks.Text = GatewayBranding.Setup.Wizard.Miscellaneous.LargeDisks;

			ResumeLayout();
		}

		public OtherControl(BritetorDevice device, ConfigurationWizard parent) : this()
		{
			currentDevice = device;
			wizard = parent;

			SuspendLayout();

			// The box appears only when branding allows it and the device reports auto power
			// support; a hidden box never counts as a change.
			checkBoxAutoPower.Visible = GatewayBranding.Setup.Wizard.Miscellaneous.ShowAutoPower && currentDevice.Attributes.AutopowerSupported;
			checkBoxLargeDisks.Visible = GatewayBranding.Setup.Wizard.Miscellaneous.ShowLargeDisks;
			
			checkBoxAutoPower.Checked = initialAutoPower = currentDevice.FlashDevice.FlashContent.ConfigSector.PowerManagementSettings.EnableAutoPower;
			// Inverted mapping: EnableLargeDisks true gives an unchecked box, and false gives a
			// checked one.
			initialLargeDisks = ! currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.EnableLargeDisks;
			checkBoxLargeDisks.Checked = initialLargeDisks;

			ResumeLayout();
		}

		public override bool ShowControl
		{
			get
			{
				return Gateway.GatewayLogic.ShowMiscellaneous(currentDevice);
			}
		}

		/// <summary>
		/// Writes each visible value that differs and moves its baseline to the new value, so
		/// ChangesMade becomes false afterwards.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			if(checkBoxAutoPower.Checked != initialAutoPower && checkBoxAutoPower.Visible)
			{
				currentDevice.FlashDevice.FlashContent.ConfigSector.PowerManagementSettings.EnableAutoPower = initialAutoPower = checkBoxAutoPower.Checked;
			}

			if(checkBoxLargeDisks.Checked != initialLargeDisks && checkBoxLargeDisks.Visible)
			{
				initialLargeDisks = checkBoxLargeDisks.Checked;
				// Negated again on the way back, so a checked box stores EnableLargeDisks as
				// false.
				currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.EnableLargeDisks = ! initialLargeDisks;
			}
		}

		private bool AutoPowerChanged
		{
			get
			{
				return (checkBoxAutoPower.Checked != initialAutoPower) && checkBoxAutoPower.Visible;
			}
		}

		private bool LargeDisksChanged
		{
			get
			{
				return (checkBoxLargeDisks.Checked != initialLargeDisks) && checkBoxLargeDisks.Visible;
			}
		}

		/// <summary>
		/// True when a visible box differs from its baseline; for example, an initial auto power of
		/// false with the box now checked gives true.
		/// </summary>
		public override bool ChangesMade
		{
			get
			{
				return AutoPowerChanged || LargeDisksChanged;
			}
		}

		/// <summary>
		/// Writes both boxes unconditionally, hidden ones included, with large disks negated; the
		/// baselines are left unchanged.
		/// </summary>
		public override void SaveChanges()
		{
			currentDevice.FlashDevice.FlashContent.ConfigSector.PowerManagementSettings.EnableAutoPower = checkBoxAutoPower.Checked;
			currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.EnableLargeDisks = ! checkBoxLargeDisks.Checked;
		}

		/// <summary>
		/// Only a large disks change requests reconfiguration; an auto power change alone does not.
		/// </summary>
		public override bool ReconfigureRequired
		{
			get 
			{
				return LargeDisksChanged;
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
		/// Handler for both check boxes; it forwards the edit to ValueChanged listeners.
		/// </summary>
		private void valueChanged(object sender, EventArgs e)
		{
			OnValueChanged();
		}

	}
}
