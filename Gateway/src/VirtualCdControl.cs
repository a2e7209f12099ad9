/*
 * Option page for the device's virtual CD, offering show, hide and, when branding allows it,
 * remove. The constructor selects show or hide from the configuration sector and disables the
 * apply button. Each radio change re-evaluates VcdChangeMade to enable the button and choose the
 * warning text. Applying writes the new flags to the device through
 * ConfigurationWizard.WriteConfigurationAndWaitForDevice. While that write runs, SuspendRescan
 * reports true.
 */
using System;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;
using static BeldeFen.Das.Gateway.Gateway;

namespace BeldeFen.Das.Gateway
{
	public partial class VirtualCdControl : OptionControl
	{
		private BritetorDevice currentDevice;
		/// <summary>
		/// Hide state loaded from the device; it is the baseline VcdChangeMade compares against and
		/// is updated when a change is applied.
		/// </summary>
		private bool initialHidden;
		/// <summary>
		/// Set only for the duration of the device write, and exposed through SuspendRescan.
		/// </summary>
		private bool updateInProgress;

		private VirtualCdControl()
		{
			InitializeComponent();
			SuspendLayout();

			Font = GatewayBranding.Appearance.DefaultFont;
			labelDescription.Text = GatewayBranding.VirtualCd.Description;
			// The hide and remove rows, radio button and description together, are hidden when
			// branding disallows them; LayoutControls skips them too, so no gap remains.
			radioButtonHide.Visible = labelHideDescription.Visible = GatewayBranding.VirtualCd.AllowHide;
			radioButtonRemove.Visible = labelRemoveDescription.Visible = GatewayBranding.VirtualCd.AllowRemove;
			radioButtonHide.Text = GatewayBranding.VirtualCd.HideText;
			radioButtonShow.Text = GatewayBranding.VirtualCd.ShowText;
			radioButtonRemove.Text = GatewayBranding.VirtualCd.RemoveText;
			labelHideDescription.Text = GatewayBranding.VirtualCd.HideDescription;
			labelShowDescription.Text = GatewayBranding.VirtualCd.ShowDescription;
			labelRemoveDescription.Text = GatewayBranding.VirtualCd.RemoveDescription;
			buttonSave.Text = GatewayBranding.Appearance.ApplyButtonText;
			// Right-aligns the button eight pixels from the control's edge, using widths measured
			// after the branded text is set.
			buttonSave.Left = Width - buttonSave.Width - 8;

			warningControl.InitialiseControls(
				GatewayBranding.Appearance.ShowWarningImage,
				GatewayBranding.Appearance.WarningImage,
				GatewayBranding.Appearance.WarningFont,
				string.Empty);

			ResumeLayout();
		}

		public VirtualCdControl(BritetorDevice device) : this()
		{
			currentDevice = device;
			SuspendLayout();

			// Hide is checked when VirtualCdShown is false, show otherwise; remove always starts
			// unchecked, so no warning or pending change exists initially.
			radioButtonHide.Checked = initialHidden = !currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdShown;
			radioButtonShow.Checked = !initialHidden;
			radioButtonRemove.Checked = false;
			buttonSave.Enabled = false;

			ResumeLayout();
		}

		public override string HeaderDescription
		{
			get
			{
				return GatewayBranding.VirtualCd.HeaderDescription;
			}
		}

		/// <summary>
		/// Nothing is written unless VcdChangeMade is true. Choosing remove also requires an OK
		/// answer to the format prompt and an online device. The write runs in the try block with
		/// the wait dialog shown. The finally block clears updateInProgress and resets
		/// ReconfigurationControl to NoWaitNoAuth whether or not the write throws.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			bool proceed = false;

			if(VcdChangeMade)
			{
				proceed = true;

				if(radioButtonRemove.Checked)
				{
					BritetorDevice device = currentDevice;

					proceed = (Gateway.MessageBox(Gateway.Instance, GatewayBranding.VirtualCd.FormatPrompt,
						GatewayBranding.VirtualCd.RemoveText, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK);

					if(proceed)
					{
						// An offline device cancels the remove even after the user confirmed it.
						proceed = !(device.IsOffline);
					}
				}

				if(proceed)
				{
					bool success = false;
					
					try
					{
						updateInProgress = true;

						Gateway.Instance.ShowWaitDialog(GatewayBranding.VirtualCd.VcdWait);
						
						initialHidden = radioButtonHide.Checked;
						// Remove overrides hide: with remove checked, VirtualCdShown and
						// VirtualCdEnabled are both written as false.
						currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdShown = !initialHidden && !radioButtonRemove.Checked;
						currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdEnabled = !radioButtonRemove.Checked;
						currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.FullWait;
						// With the branding flag set, removing the CD also turns encryption off.
						// That needs a reauthentication first, and it switches the write to NoWait
						// instead of FullWait.
						if(GatewayBranding.VirtualCd.DisableEncryptionOnRemove && radioButtonRemove.Checked && currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode != EncryptionBlock.AesEncryptionMode.None)
						{
							currentDevice.AuthenticationControl.Reauthenticate();
							currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode = EncryptionBlock.AesEncryptionMode.None;
							currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.NoWait;
						}
						success = ConfigurationWizard.WriteConfigurationAndWaitForDevice(this, currentDevice);

						Gateway.Instance.HideWaitDialog();
					}
					finally
					{
						updateInProgress = false;
						currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.NoWaitNoAuth;
					}

					// Reauthenticates after the write whenever encryption is still on, which
					// covers every path except the one that turned encryption off.
					if(currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode != EncryptionBlock.AesEncryptionMode.None)
					{
						currentDevice.AuthenticationControl.Reauthenticate();
					}

					// A successful remove opens the disk manager for the device.
					if(success && radioButtonRemove.Checked)
					{
						DiskManagerButton diskManagerButton = new DiskManagerButton();
						diskManagerButton.Device = currentDevice;
						diskManagerButton.StartDiskManager();
					}

					OnChangeMade();
				}
			}

			// The button is disabled only when the write path ran; with no change, a cancelled
			// prompt or an offline device it stays enabled.
			buttonSave.Enabled = !proceed;
		}

		public override bool SuspendRescan
		{
			get
			{
				return updateInProgress;
			}
		}

		private bool VcdChangeMade
		{
			get
			{
				// Remove always counts as a change. Otherwise a change means hide differs from its
				// baseline; for example, initialHidden false with hide now checked gives true.
				return (radioButtonHide.Checked != initialHidden) || (radioButtonRemove.Checked);
			}
		}

		private void changeMade(object sender, EventArgs e)
		{
			buttonSave.Enabled = VcdChangeMade;
			// Hide shows the hide warning and remove the format warning; show leaves the text
			// empty and also hides the warning control.
			warningControl.Text = radioButtonHide.Checked? GatewayBranding.VirtualCd.Warning : radioButtonRemove.Checked? GatewayBranding.VirtualCd.FormatWarning : string.Empty;
			warningControl.Visible = ! radioButtonShow.Checked;
		}

		private void VirtualCdControl_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Stacks the option rows top to bottom. Radio buttons sit at x = 8, two pixels above their
		/// labels. Labels start at the widest radio width plus 8 and wrap at descWidth. For
		/// example, with radio widths 52, 47 and 65 and a panel 431 wide, labels start at x = 73
		/// and wrap at 431 − 65 − 24 = 342. Each row starts 8 pixels below the previous label's
		/// bottom, and the panel height ends at the last posY.
		/// </summary>
		private void LayoutControls()
		{
			int buffer = 8;
			int radioOffset = 2;
			int radioWidth = Math.Max(radioButtonShow.Width, Math.Max(radioButtonHide.Width, radioButtonRemove.Width));
			int descWidth = panelOptions.Width - radioWidth - 3 * buffer;

			labelDescription.MaximumSize = new System.Drawing.Size(Width, 0);
			labelShowDescription.MaximumSize = labelHideDescription.MaximumSize = labelRemoveDescription.MaximumSize = new System.Drawing.Size(descWidth, 0);

			int posY = buffer;
			radioButtonShow.Location = new System.Drawing.Point(buffer, posY - radioOffset);
			labelShowDescription.Location = new System.Drawing.Point(radioWidth + buffer, posY);
			posY = labelShowDescription.Bottom + buffer;

			if (GatewayBranding.VirtualCd.AllowHide)
			{
				radioButtonHide.Location = new System.Drawing.Point(buffer, posY - radioOffset);
				labelHideDescription.Location = new System.Drawing.Point(radioWidth + buffer, posY);
				posY = labelHideDescription.Bottom + buffer;
			}

			if (GatewayBranding.VirtualCd.AllowRemove)
			{
				radioButtonRemove.Location = new System.Drawing.Point(buffer, posY - radioOffset);
				labelRemoveDescription.Location = new System.Drawing.Point(radioWidth + buffer, posY);
				posY = labelRemoveDescription.Bottom + buffer;
			}

			panelOptions.Height = posY;
		}

		private void VirtualCdControl_Layout(object sender, LayoutEventArgs e)
		{
		}

		private void VirtualCdControl_SizeChanged(object sender, EventArgs e)
		{
			// Re-stacks on resize because description wrapping, and so each row's height, depends
			// on the current width.
			LayoutControls();
		}
	}
}
