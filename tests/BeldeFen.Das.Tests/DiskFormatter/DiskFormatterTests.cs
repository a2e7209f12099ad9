using System;
using System.IO;
using System.Reflection;
using BeldeFen.Das.Gateway;
using Xunit;

namespace BeldeFen.Das.Tests.DiskFormatter
{
    /// <summary>DiskFormatter on simulated disks, through the WMI and diskpart stand-ins.</summary>
    public class DiskFormatterTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own empty folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "das-disk-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// PATH is read when the field is initialized, before the constructor adds bin to it, so
        /// Dispose restores the value from before the test.
        /// </summary>
        readonly string oldPath = Environment.GetEnvironmentVariable("PATH");

        public DiskFormatterTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("DAS_DEVICES", folder);
            // diskpart.exe and its "\diskpart.exe" twin are built into the repository's bin/ (README).
            string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin"));
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + oldPath);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", oldPath);
            Directory.Delete(folder, true);
        }

        string Disk(string name, string serial, string diskSerial, string size)
        {
            string file = Path.Combine(folder, name + ".dev");
            File.WriteAllText(file, "ChipId=0x3101\nSerial=" + serial + "\nDiskSerial=" + diskSerial + "\nDiskSize=" + size + "\n");
            return file;
        }

        [Fact]
        public void PreparesTheDeviceDisk()
        {
            Disk("a", "SN0001", "WD1", "1000000000");
            string disk = Disk("b", "SN0002", "WD2", "4000000000000");
            BrandingDevice device = new BrandingDevice();
            device.AutoFormat.PartitionType = "primary";
            device.AutoFormat.FileSystem = "NTFS";
            device.AutoFormat.VolumeName = "Test Disk";
            // Registers the device for chip 0x3101 in the process-wide branding settings, where
            // PerformDiskManagement looks up its AutoFormat choices.
            Branding.Settings.DeviceSupport.SupportedDevices[0x3101] = device;

            Assert.True(new DiskManagement().PerformDiskManagement("SN0002", 0x3101, false, false, ""));
            string content = File.ReadAllText(disk);
            Assert.Contains("DiskStyle=GPT", content);
            Assert.Contains("DiskPartitions=primary:4000000000000", content);
            Assert.Contains("DiskFileSystem=NTFS\nDiskLabel=Test Disk", content);
            Assert.Contains(">> format FS=NTFS QUICK LABEL=\"Test Disk\"",
                File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(DiskManagement).Assembly.Location), "FormatLog.txt")));
        }

        [Fact]
        public void FindDiskNumberNeedsExactlyOneMatch()
        {
            Disk("a", "SN0001", "WD1", "1000");
            Disk("b", "SN0002", "WD2", "2000");
            Disk("c", "SN0002", "WD3", "3000");
            // The fifth argument is by-reference, so Invoke copies its result back into args[4],
            // which the lambda reads after the call.
            MethodInfo find = typeof(DiskManagement).GetMethod("FindDiskNumber", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string, string, bool, bool, string> call = (serial, diskSerial, is1394, unique) =>
            {
                object[] args = { serial, diskSerial, is1394, unique, 0L };
                int n = (int)find.Invoke(new DiskManagement(), args);
                return n + "/" + args[4];
            };
            Assert.Equal("1/1000", call("SN0001", "", false, false));
            Assert.Equal("1/1000", call("SN0001X", "", false, true));      // unique serial: last character dropped
            Assert.Equal("-1/0", call("SN0001", "", true, false));         // FireWire looks for SBP2 ids only
            Assert.Equal("-1/0", call("SN0009", "", false, false));        // no match
            // Two files share SN0002, so the number is -1, yet the size of the first match (2000)
            // is still handed back.
            Assert.Equal("-1/2000", call("SN0002", "", false, false));     // two matches
            Assert.Equal("3/3000", call("SN0009", "(WD3)", false, false)); // found by the disk serial in the caption
        }
    }
}
