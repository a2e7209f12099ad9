using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// Shows the progress of the running asynchronous device command and waits for it to end.
	/// </summary>
	public class AsyncProgressDisplay : Form
	{
		private Label labelStage;
		private ProgressBar progressBar;

		private AsyncProgressDisplay(string title)
		{
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 72);
			BackColor = Color.FromArgb(215, 222, 255);
			ForeColor = Color.FromArgb(29, 89, 142);

			labelStage = new Label();
			labelStage.SetBounds(12, 10, 336, 20);
			labelStage.Text = title;
			progressBar = new ProgressBar();
			progressBar.SetBounds(12, 36, 336, 22);
			Controls.Add(labelStage);
			Controls.Add(progressBar);
		}

		private void UpdateProgress(int percentage, string stage)
		{
			progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percentage));
			if (!string.IsNullOrEmpty(stage))
				labelStage.Text = stage;
		}

		/// <summary>
		/// Waits until the asynchronous command is no longer in progress and returns its exit
		/// code. With a device given, a successful command that took the device offline (it
		/// re-enumerates after a write) also waits, rescanning, for the device to come back.
		/// </summary>
		public static BritetorErrorCode DisplayProgressAndWait(string title, BritetorDevice device, BritetorDeviceManager deviceManager)
		{
			BritetorErrorCode exitCode;
			using (AsyncProgressDisplay display = new AsyncProgressDisplay(title))
			{
				// Without a focused window the program's main window owns the display.
				Form owner = Form.ActiveForm ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
				if (owner != null)
				{
					display.StartPosition = FormStartPosition.Manual;
					display.Location = new Point(owner.Left + (owner.Width - display.Width) / 2, owner.Top + (owner.Height - display.Height) / 2);
				}
				display.Show(owner);
				while ((exitCode = AsyncCommandStatus.ExitCode) == BritetorErrorCode.InProgress)
				{
					display.UpdateProgress(AsyncCommandStatus.CurrentProgressPercentage, AsyncCommandStatus.CurrentStageDescription);
					Application.DoEvents();
					Thread.Sleep(100);
				}
				display.UpdateProgress(100, string.Empty);

				if (device != null && exitCode <= BritetorErrorCode.Success && device.IsOffline)
				{
					display.UpdateProgress(100, "Waiting for device to re-enumerate");
					// 100 tries 500 ms apart give the device about 50 seconds to come back.
					for (int tries = 0; tries < 100 && device.IsOffline; tries++)
					{
						Application.DoEvents();
						Thread.Sleep(500);
						deviceManager.RescanForDevices();
					}
				}
				display.Close();
				if (owner != null)
					owner.Activate();
			}
			return exitCode;
		}
	}
}
