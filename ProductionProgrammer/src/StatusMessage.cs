using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.ProductionProgrammer
{
    /// <summary>
    /// Reports the result of a programming run to the user.
    /// </summary>
    public static class StatusMessage
    {
        /// <summary>
        /// Success (0) and warnings (below 0) report the devices as programmed; a reconfiguration
        /// warning means the devices may have re-enumerated, so the device list is rescanned. Any
        /// other code is reported as a failure.
        /// </summary>
        public static void DisplayMessage(IWin32Window owner, BritetorErrorCode err, BritetorDeviceManager deviceManager)
        {
            if (err <= BritetorErrorCode.Success)
            {
                if (err == BritetorErrorCode.Warn_RequestedReconfigurationRequired)
                {
                    deviceManager.RescanForDevices();
                }
                MessageBox.Show(owner, "All attached devices were programmed successfully",
                    "Programming complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(owner, string.Format("Programming failed with error {0} ({1}).\nSee the device log for the devices programmed.", err, (int)err),
                    "Programming failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
