using System.Windows.Forms;

namespace BeldeFen.Das.DotNetApi
{
    public partial class BritetorDevice
    {
        /// <summary>
        /// Writes the working configuration. The reconfiguration setting adds its flag to the write
        /// flags; the retry rule is the one of WriteFirmwareToFlashAsync.
        /// </summary>
        unsafe public BritetorErrorCode WriteConfigToFlashAsync(bool resetOnCompletion)
        {
            return WriteWithRetry(resetOnCompletion, true, false);
        }

        /// <summary>
        /// Writes firmware and configuration together, with the same flags and retry rule.
        /// </summary>
        unsafe public BritetorErrorCode WriteAllAsync(bool resetOnCompletion)
        {
            return WriteWithRetry(resetOnCompletion, true, true);
        }

        unsafe private BritetorErrorCode WriteWithRetry(bool resetOnCompletion, bool config, bool firmware)
        {
            BritetorErrorCode rc;

            Cursor oldCursor = Cursor.Current; // Preserve old cursor
            Cursor.Current = Cursors.WaitCursor; // Set new cursor

            uint flags = (uint)(resetOnCompletion ? BeldeFen.Das.Storage.StorageDevice.eWriteFlags.WriteAndReset
                                                  : BeldeFen.Das.Storage.StorageDevice.eWriteFlags.WriteOnly);
            AddReconfigurationFlag(&flags);
            do
            {
                if (firmware)
                    rc = (BritetorErrorCode)Module1.DeviceFlash_AllWriteAsync(m_pDevice, flags);
                else
                    rc = (BritetorErrorCode)Module1.ConfigurationFlash_WriteAsync(m_pDevice, flags);
                if (rc == BritetorErrorCode.BritetorDevTooManyThreads)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            } while (rc == BritetorErrorCode.BritetorDevTooManyThreads);

            Cursor.Current = oldCursor; // Restore old cursor

            return rc;
        }

        /// <summary>
        /// True when the device is attached through FireWire rather than USB.
        /// </summary>
        unsafe public bool Using1394
        {
            get
            {
                return Module1.BritetorDevice_Using1394(m_pDevice);
            }
        }
    }
}
