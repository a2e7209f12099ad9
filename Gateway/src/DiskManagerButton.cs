using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
	/// <summary>
	/// A button to start the disk manager, and wait for it to be stopped.
	/// </summary>
	public class DiskManagerButton : Button
	{
		#region Variables

		/// <summary>
		/// The device
		/// </summary>
		private BritetorDevice device;

		/// <summary>
		/// The branding for the device
		/// </summary>
		private BrandingDevice deviceBranding;

		#endregion Variables

		/// <summary>
		/// Constructor
		/// </summary>
		public DiskManagerButton ()
		{
			InitializeComponent ();
			Font = Gateway.GatewayBranding.Appearance.ButtonFont;
			// Set through base because the Text override replaces any value with the disk manager
			// text.
			base.Text = Gateway.GatewayBranding.Setup.Wizard.Format.DiskManagerButtonText;
			base.BackColor = Color.Transparent;
		}

		#region Properties

		/// <summary>
		/// The device. Used to make decisions about using 'Format' instead of 'Disk Manager'.
		/// </summary>
		public BritetorDevice Device
		{
			get
			{
				return device;
			}
			set
			{
				device = value;
				// Cleared on every assignment so branding from an earlier device never carries
				// over.
				deviceBranding = null;
				if (device != null)
				{
					// Set the branding (if exists)
					int productId = device.Identifier.ProductId;
					// Only product IDs listed as supported get branding. Other devices keep the
					// disk manager behaviour.
					if (Gateway.GatewayBranding.DeviceSupport.SupportedDevices.ContainsKey (productId))
						deviceBranding = Gateway.GatewayBranding.DeviceSupport.SupportedDevices [productId];

					// Switch button text to match format button?
					if (SupportDeviceFormat)
						base.Text = Gateway.GatewayBranding.Setup.Wizard.Format.FormatButtonText;
				}
			}
		}

		/// <summary>
		/// Does device support a format button?
		/// </summary>
		private bool SupportDeviceFormat
		{
			get
			{
				// deviceBranding is only non-null while device is set, so device is not null here.
				// On RAID-capable devices, a RaidMode of 255 rules out formatting.
				return
					deviceBranding != null && deviceBranding.AutoFormat.SupportDeviceFormat &&
					(!device.Attributes.RaidSupported || device.FlashDevice.FlashContent.ConfigSector.RaidSettings.RaidMode != (int)RaidBlock.RaidModes.Jbod);
			}
		}

		/// <summary>
		/// Overriden to prevent this from being converted to a 'Format' button if not necessary.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			// Any assigned value is ignored.
			set { base.Text = Gateway.GatewayBranding.Setup.Wizard.Format.DiskManagerButtonText; }
		}

		/// <summary>
		/// Overridden to hide transparency problems.
		/// </summary>
		public override Color BackColor
		{
			get { return base.BackColor; }
			// Any assigned colour becomes Transparent.
			set { base.BackColor = Color.Transparent; }
		}

		#endregion Properties

		#region Control Init

		private void InitializeComponent ()
		{
			///////////////////////////////////////////////////
			// 
			// DiskManagerButton
			// 
			SuspendLayout ();
			//
			// Properties
			AutoSize = true;
			//
			// Event Handlers
			Click += new EventHandler (DiskManagerButton_Click);
			//
			ResumeLayout (false);
		}

		#endregion Control Init

		#region Events

		/// <summary>
		/// Process complete event
		/// </summary>
		public event EventHandler ProcessComplete;
		private void OnProcessComplete ()
		{
			if (ProcessComplete != null)
				ProcessComplete (this, EventArgs.Empty);
		}

		#endregion Events

		/// <summary>
		/// Uses a seperate process to format the device and create a partition.
		/// </summary>
		private void DoPartitionAndFormat ()
		{
			// Prep wait dialog
			Gateway.Instance.ShowWaitDialog (Gateway.GatewayBranding.Setup.Wizard.Format.FormatWait);

			// Prepare process
			bool result = true;
			// Any exception, including a failed launch, counts as failure. The wait dialog is
			// still hidden, a message is shown and ProcessComplete is raised.
			try
			{
				// Prepare parameters
				int productId = Device.Identifier.ProductId;
				string serialNumber = Device.Identifier.SerialNumber.ToUpper ();
				string diskSerialNumber = Device.Identifier.DiskSerialNumber.ToUpper ();
				string specialFlags = (Device.Using1394 ? "1" : "0");
				// Two flag characters. The first is "1" for 1394. The second is "1" only on a
				// non-1394 device that has the unique interface serial enabled. A 1394 device
				// gives "10".
				specialFlags += (!Device.Using1394 && Device.Attributes.UniqueInterfaceSerialNumberSupported && Device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UniqueInterfaceSerialNum ? "1" : "0");
				// The empty serial is replaced so each argument keeps its position, e.g. " 1234 X
				// 00 ABC".
				if (serialNumber.Length == 0)
					serialNumber = "X";

				// Prepare process start info
				ProcessStartInfo psi = new ProcessStartInfo (Path.Combine (Path.GetDirectoryName (Assembly.GetExecutingAssembly ().Location), "DiskFormatter.exe"));
				psi.Arguments = string.Format (" {0} {1} {2} {3}", productId, serialNumber, specialFlags, diskSerialNumber);
				psi.UseShellExecute = true;
				psi.ErrorDialog = true;
				psi.ErrorDialogParentHandle = Handle;

				// Start process and await response (without freezing app
				Process p = Process.Start (psi);
				// Polling with DoEvents keeps the UI and wait dialog painting. It checks every 250
				// ms.
				do
				{
					Application.DoEvents ();
					p.WaitForExit (250);
				} while (!p.HasExited);

				// Go
				result = (p.ExitCode == 0);
			}
			catch
			{
				// Failed
				result = false;
			}

			// Hide the wait dialog
			Gateway.Instance.HideWaitDialog ();

			// Fail
			if (result == false)
				Gateway.MessageBox (Gateway.Instance, Gateway.GatewayBranding.Setup.Wizard.Format.FormatFailed, Gateway.GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			else
				Gateway.MessageBox (Gateway.Instance, Gateway.GatewayBranding.Setup.Wizard.Format.FormatSucceeded, Gateway.GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.OK, MessageBoxIcon.Information);

			// Done
			OnProcessComplete ();
		}

		#region Disk Mgmt

		/// <summary>
		/// Starts up Computer Managment Tool and waits until it is closed
		/// </summary>
		public void StartDiskManager ()
		{
			// Work out if the do our own capacity switch
			if (SupportDeviceFormat)
			{
				// Do it
				DoPartitionAndFormat ();
			}
			else
			{
				// Start up the DiskManager
				Process.Start ("diskmgmt.msc");
				// This is raised right after launch, without waiting for the disk manager to
				// close.
				OnProcessComplete ();
			}
		}

		#endregion Disk Mgmt

		#region Event Handlers

		private void DiskManagerButton_Click (object sender, EventArgs e)
		{
			StartDiskManager ();
		}

		#endregion Event Handlers
	}
}
