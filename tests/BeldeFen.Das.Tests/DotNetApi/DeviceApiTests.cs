using System;
using System.Diagnostics;
using System.IO;
using BeldeFen.Das.DotNetApi;
using Xunit;

namespace BeldeFen.Das.Tests.DotNetApi
{
    /// <summary>
    /// 006 on simulated devices: each test gets its own DAS_DEVICES folder. One class, so the
    /// tests (which share the process-wide device layer) run one after another.
    /// </summary>
    public class DeviceApiTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "das-api-" + Guid.NewGuid().ToString("N"));
        readonly BritetorDeviceManager manager = new BritetorDeviceManager();

        public DeviceApiTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("DAS_DEVICES", folder);
        }

        public void Dispose()
        {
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

        static BritetorErrorCode Finish(BritetorErrorCode started)
        {
            Assert.Equal(BritetorErrorCode.Success, started);
            AsyncCommandStatus.WaitForAsyncCommandComplete();
            return AsyncCommandStatus.ExitCode;
        }

        [Fact]
        public void ScanListsTheDeviceFilesAndNoneWhenEmpty()
        {
            AddDevice("a", "0x3101", "SN1");
            AddDevice("b", "0x3102", "SN2");
            manager.ScanForDevices();
            Assert.Equal(new[] { "OXU3101/SN1", "OXU3102/SN2" },
                manager.Devices.ConvertAll(d => d.Identifier.DisplayName + "/" + d.Identifier.SerialNumber).ToArray());
            Assert.True(manager.Devices[1].Attributes.RaidSupported);
            Assert.False(manager.Devices[0].Attributes.RaidSupported);

            foreach (string f in Directory.GetFiles(folder)) File.Delete(f);
            manager.ScanForDevices();
            Assert.Empty(manager.Devices);
        }

        [Fact]
        public void ConfigWrittenToTheDeviceIsReadBackAfterRescan()
        {
            BritetorDevice device = ScanOne("0x3100");
            ConfigData config = device.FlashDevice.FlashContent.ConfigSector;
            bool smart = config.MiscellaneousSettings.SmartHealthMonitoring;
            config.MiscellaneousSettings.SmartHealthMonitoring = !smart;
            config.UsbDescriptors.UsbSerialNumber = "NEW42";
            Assert.Equal(BritetorErrorCode.Success, Finish(device.WriteConfigToFlashAsync(false)));

            config.ResetDefaults();
            manager.RescanForDevices();
            device = manager.Devices[0];
            Assert.Equal(BritetorErrorCode.Success, Finish(device.ReadConfigFromFlashAsync()));
            Assert.Equal(!smart, device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.SmartHealthMonitoring);
            Assert.Equal("NEW42", device.Identifier.SerialNumber);
        }

        [Fact]
        public void SavedImageLoadsBackIntoTheWorkingCopy()
        {
            BritetorDevice device = ScanOne("0x3101");
            FlashImage image = device.FlashDevice.FlashContent;
            image.ConfigSector.RaidSettings.RebuildPriority = 7;
            string file = Path.Combine(folder, "image.pfi");
            Assert.Equal(BritetorErrorCode.Success, image.SaveFile(file));

            image.ConfigSector.ResetDefaults();
            Assert.Equal(BritetorErrorCode.Success, image.LoadFile(file));
            Assert.Equal(7, image.ConfigSector.RaidSettings.RebuildPriority);
            Assert.Equal("1.0.0", image.Firmware.Version);
            Assert.NotEqual(BritetorErrorCode.Success, image.LoadFile(Path.Combine(folder, "missing.pfi")));
        }

        [Fact]
        public void OnlyTheRightPasswordAuthenticates()
        {
            Authentication auth = ScanOne("0x3101").AuthenticationControl;
            Assert.Equal(BritetorErrorCode.Success, auth.InitialiseEncryption("secret", true));
            Assert.Equal(BritetorErrorCode.Success, auth.Deauthenticate());
            Assert.False(auth.Authenticated);

            Assert.Equal(BritetorErrorCode.AuthenticationFailed, auth.Authenticate("wrong"));
            Assert.False(auth.Authenticated);
            Assert.Equal(BritetorErrorCode.Success, auth.Authenticate("secret"));
            Assert.True(auth.Authenticated);
        }

        [Fact]
        public void VirtualCdUpdateWritesTheIsoToTheDevice()
        {
            BritetorDevice device = ScanOne("0x3100");
            string iso = Path.Combine(folder, "disc.iso");
            File.WriteAllBytes(iso, new byte[] { 1, 2, 3, 4, 5 });
            VirtualCd vcd = new VirtualCd(device.VirtualCD.DriveLetter);
            Assert.True(vcd.IsAvailable);

            Assert.Equal(BritetorErrorCode.Success, Finish(vcd.UpdateImageAsync(iso)));
            Assert.Contains("Vcd=AQIDBAU=", File.ReadAllText(Path.Combine(folder, "a.dev")));
        }

        [Fact]
        public void PluggingADeviceRaisesUsbDeviceChanged()
        {
            System.Threading.ManualResetEvent changed = new System.Threading.ManualResetEvent(false);
            manager.EnableUsbDeviceChangeNotifications(true);
            manager.UsbDeviceChanged += () => changed.Set();
            try
            {
                AddDevice("plugged", "0x3110", "SN9");
                Assert.True(changed.WaitOne(5000));
            }
            finally
            {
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
            Assert.False(manager.Devices[0].IsRunningFirmware);

            Environment.SetEnvironmentVariable("DAS_DEVICES", Path.Combine(folder, "missing"));
            manager.ScanForDevices();
            Assert.Single(manager.Devices);
        }
    }
}
