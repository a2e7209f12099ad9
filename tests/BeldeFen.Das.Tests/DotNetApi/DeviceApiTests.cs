/*
 * Tests BritetorDeviceManager on device files in a per-test DAS_DEVICES folder. One test checks
 * that adding a file raises UsbDeviceChanged while notifications are on. The other checks that a
 * scan during a running erase waits and retries, and that a scan that fails leaves the device list
 * as it was. Dispose waits for any asynchronous command before it deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using BeldeFen.Das.DotNetApi;
using Xunit;

namespace BeldeFen.Das.Tests.DotNetApi
{
    /// <summary>
    /// BeldeFen.Das.DotNetApi on simulated devices: each test gets its own DAS_DEVICES folder. One class, so the
    /// tests (which share the process-wide device layer) run one after another.
    /// </summary>
    public class DeviceApiTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "das-api-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The manager is created before the constructor sets DAS_DEVICES; the test at the end of
        /// this class relies on the folder being read when ScanForDevices runs.
        /// </summary>
        readonly BritetorDeviceManager manager = new BritetorDeviceManager();

        public DeviceApiTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("DAS_DEVICES", folder);
        }

        public void Dispose()
        {
            // An erase started by a test may still be running on the device file, so the folder is
            // deleted only after it completes.
            AsyncCommandStatus.WaitForAsyncCommandComplete();
            Directory.Delete(folder, true);
        }

        string AddDevice(string name, string chipId, string serial)
        {
            string file = Path.Combine(folder, name + ".dev");
            File.WriteAllText(file, "ChipId=" + chipId + "\nSerial=" + serial + "\nFirmwareVersion=1.0.0\n");
            return file;
        }

        BritetorDevice ScanOne(string chipId)
        {
            AddDevice("a", chipId, "SN1");
            manager.ScanForDevices();
            return manager.Devices[0];
        }

        [Fact]
        public void PluggingADeviceRaisesUsbDeviceChanged()
        {
            System.Threading.ManualResetEvent changed = new System.Threading.ManualResetEvent(false);
            // Notifications are turned on before the file appears, so its creation is the change
            // being waited for; the wait gives up after 5 s.
            manager.EnableUsbDeviceChangeNotifications(true);
            manager.UsbDeviceChanged += () => changed.Set();
            try
            {
                AddDevice("plugged", "0x3110", "SN9");
                Assert.True(changed.WaitOne(5000));
            }
            finally
            {
                // Turned off even when the assertion fails, so nothing keeps watching a folder
                // that Dispose is about to delete.
                manager.EnableUsbDeviceChangeNotifications(false);
            }
        }

        [Fact]
        public void ScanRetriesWhileBusyAndKeepsTheListWhenItFails()
        {
            BritetorDevice device = ScanOne("0x3100");
            Assert.Equal(BritetorErrorCode.Success, device.EraseFlashAsync());
            Stopwatch watch = Stopwatch.StartNew();
            manager.ScanForDevices();   // the layer is busy erasing: TooManyRequests, retried after 1 s
            Assert.True(watch.ElapsedMilliseconds >= 1000);
            // After the retry the device is still listed, and the asserts expect it not to be
            // running firmware once the erase has started.
            Assert.False(manager.Devices[0].IsRunningFirmware);

            // The folder does not exist, so this scan fails, and the device found earlier must
            // stay in the list.
            Environment.SetEnvironmentVariable("DAS_DEVICES", Path.Combine(folder, "missing"));
            manager.ScanForDevices();
            Assert.Single(manager.Devices);
        }
    }
}
