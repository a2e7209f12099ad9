// Isis.exe is referenced under an alias: its namespace BeldeFen.Das.Isis would hide the host form type Isis.
extern alias IsisExe;
using System;
using System.IO;
using BeldeFen.Das.DotNetApi;
using IsisExe::BeldeFen.Das.Isis;
using Xunit;

namespace BeldeFen.Das.Tests.IsisTool
{
    /// <summary>Isis.exe's command line and shell on simulated devices (a DAS_DEVICES folder of its own).</summary>
    public class IsisTests : IDisposable
    {
        /// <summary>
        /// Each test gets a fresh instance, so every test has its own device folder and captured
        /// error text.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "das-isis-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Console.Error is redirected here so tests can check the messages; oldError restores it
        /// in Dispose.
        /// </summary>
        readonly StringWriter error = new StringWriter();
        readonly TextWriter oldError = Console.Error;

        public IsisTests()
        {
            Directory.CreateDirectory(folder);
            // The simulated device layer treats each .dev file in this folder as an attached
            // device, and the variable is process-wide.
            Environment.SetEnvironmentVariable("DAS_DEVICES", folder);
            Console.SetError(error);
        }

        public void Dispose()
        {
            Console.SetError(oldError);
            // Pending asynchronous device commands may still write to the folder, so they are
            // awaited before it is deleted.
            AsyncCommandStatus.WaitForAsyncCommandComplete();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Writes key=value lines; for example, Device("a", "0x3101") creates a.dev with
        /// ChipId=0x3101, Serial=SNa and FirmwareVersion=1.0.
        /// </summary>
        string Device(string name, string chipId)
        {
            string file = Path.Combine(folder, name + ".dev");
            File.WriteAllText(file, "ChipId=" + chipId + "\nSerial=SN" + name + "\nFirmwareVersion=1.0\n");
            return file;
        }

        /// <summary>
        /// Returns the text after the first line starting with "key=", or null if there is none;
        /// the "=" keeps "Serial" from matching a longer key such as "SerialX".
        /// </summary>
        static string Key(string file, string key)
        {
            foreach (string line in File.ReadAllLines(file))
                if (line.StartsWith(key + "=")) return line.Substring(key.Length + 1);
            return null;
        }

        [Fact]
        public void CommandLineWritesTheConfigFileToTheOnlyDevice()
        {
            // The .pcf is built from the device's own configuration with one field changed, so
            // matching Config entries show the file was written to the device.
            string dev = Device("a", "0x3101");
            BritetorDeviceManager manager = new BritetorDeviceManager();
            manager.ScanForDevices();
            ConfigData config = manager.Devices[0].FlashDevice.FlashContent.ConfigSector;
            config.UsbDescriptors.ProductName = "From Isis test";
            string pcf = Path.Combine(folder, "cfg.pcf");
            Assert.Equal(BritetorErrorCode.Success, config.SaveFile(pcf));

            // With one device attached, no selection is needed and the exit code is 0.
            Assert.Equal(0, new CommandLineParser(new[] { "/WRC:" + pcf }).ParseCommandLine());
            Assert.Equal(Key(pcf, "Config"), Key(dev, "Config"));
        }

        [Fact]
        public void ACipherChangeAfterASerialAndAResetBlankTheDisk()
        {
            string dev = Device("a", "0x3102");
            // These keys give the device a partitioned disk and a password, so the test can see
            // whether they are cleared.
            File.AppendAllText(dev, "DiskStyle=MBR\nDiskPartitions=primary:1048576\nPasswords=AB\n");
            BritetorDeviceManager manager = new BritetorDeviceManager();
            manager.ScanForDevices();
            ConfigData config = manager.Devices[0].FlashDevice.FlashContent.ConfigSector;
            EncryptionBlock.AesEncryptionMode mode = config.EncryptionSettings.EncryptionMode;
            config.EncryptionSettings.EncryptionMode = EncryptionBlock.AesEncryptionMode.XTS;
            string pcf = Path.Combine(folder, "enc.pcf"), batch = Path.Combine(folder, "cmds.txt");
            Assert.Equal(BritetorErrorCode.Success, config.SaveFile(pcf));
            config.EncryptionSettings.EncryptionMode = mode;   // the device keeps its own mode until WRC
            // SER runs before WRC in the batch, so the cipher change must still take effect after
            // a serial change.
            File.WriteAllText(batch, "SER 11\nWRC " + pcf + "\nEXIT\n");
            // Console.In is restored in finally so that a failed assertion does not leave later
            // tests reading from a redirected input.
            TextReader oldIn = Console.In;
            try
            {
                // The request SER cleared must not keep the cipher change from reconfiguring the disk.
                Assert.Equal(0, new CommandShellParser(new[] { batch }).CommandShellProcessing());
            }
            finally
            {
                Console.SetIn(oldIn);
            }
            // After the cipher change, the partition and password entries are gone from the device
            // file.
            Assert.Null(Key(dev, "DiskPartitions"));
            Assert.Null(Key(dev, "Passwords"));

            // The partition entries are added again so that /RESET can be checked on its own.
            File.AppendAllText(dev, "DiskStyle=MBR\nDiskPartitions=primary:1048576\n");
            Assert.Equal(0, new CommandLineParser(new[] { "/RESET" }).ParseCommandLine());
            Assert.Null(Key(dev, "DiskStyle"));
            Assert.Null(Key(dev, "DiskPartitions"));
        }

        /// <summary>
        /// Each row gives the number of simulated devices, the arguments and part of the expected
        /// error text; the exit code is 1 in every case. The two /ERASE rows show it needs exactly
        /// one device.
        /// </summary>
        [Theory]
        [InlineData(1, "/BAD", "Invalid command line parameters")]
        [InlineData(1, "/WRI:a.pfi /WRF:b.pfw", "Cannot specify WRI")]
        [InlineData(0, "/ERASE", "No devices found")]
        [InlineData(2, "/ERASE", "2 devices detected")]
        [InlineData(1, "/WRC:missing.pcf", "configuration file does not exist")]
        [InlineData(1, "/WRV:missing.iso", "ISO image file not found")]
        public void CommandLineRefuses(int devices, string args, string message)
        {
            for (int i = 0; i < devices; i++) Device("d" + i, "0x3101");
            // Splitting on spaces turns "/WRI:a.pfi /WRF:b.pfw" into two arguments.
            Assert.Equal(1, new CommandLineParser(args.Split(' ')).ParseCommandLine());
            Assert.Contains(message, error.ToString());
        }

        [Fact]
        public void ShellBatchSelectsTheSecondDeviceAndSetsItsSerial()
        {
            string first = Device("a", "0x3101"), second = Device("b", "0x3102");
            string batch = Path.Combine(folder, "cmds.txt");
            // SELECT 1 picks the second device, counting from zero. The errors from SELECT 7, VCD
            // MAYBE and FOO do not stop the batch, and ERASE comes after EXIT.
            File.WriteAllText(batch, "SELECT 1\nSER ab-12\nSELECT 7\nVCD MAYBE\nFOO\nEXIT\nERASE\n");
            TextReader oldIn = Console.In;
            try
            {
                Assert.Equal(0, new CommandShellParser(new[] { batch }).CommandShellProcessing());
            }
            finally
            {
                Console.SetIn(oldIn);
            }
            // "ab-12" is stored as "0000000AB012": upper-cased, the dash becomes 0, and the result
            // is left-padded with zeros to 12 characters.
            Assert.Equal("0000000AB012", Key(second, "Serial"));
            Assert.Equal("SNa", Key(first, "Serial"));
            // The second device's firmware entry is still what Device wrote, and the ERASE after
            // EXIT does not appear to have run.
            Assert.Equal("1.0", Key(second, "FirmwareVersion"));
            Assert.Contains("*** Invalid device number 7", error.ToString());
            Assert.Contains("*** Unexpected parameter: MAYBE", error.ToString());
            Assert.Contains("*** Unknown command: FOO", error.ToString());
        }
    }
}
