/*
 * Tests the virtual CD updater form against a simulated device whose virtual CD the tests expect
 * as drive E:. The constructor points DAS_DEVICES at a fresh folder and rescans so no earlier
 * device remains. It also moves any images out of the program's shared image folder under
 * CommonApplicationData. Dispose puts those images back, or removes the folders the test created.
 * Start optionally writes the device file, then creates and shows the form, and Call and Get reach
 * private methods and fields through reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VirtualCDUpdater;
using Xunit;

namespace BeldeFen.Das.Tests.VirtualCDUpdater
{
    /// <summary>VirtualCDUpdater on a simulated device showing its virtual CD as E:.</summary>
    public class VirtualCDUpdaterTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "das-vcd-" + Guid.NewGuid().ToString("N"));
        readonly string isoFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BeldeFen", "ISIS", "VcdUpdater");
        /// <summary>
        /// savedIsos holds images moved out of isoFolder. createdFolder is the highest folder of
        /// isoFolder's path that did not exist, or null when isoFolder already existed.
        /// </summary>
        readonly string device, savedIsos, createdFolder;
        VirtualCDUpdaterForm form;

        /// <summary>
        /// The program's image folder is emptied so the form starts without an image; its files
        /// are kept in savedIsos and put back afterwards, and a folder the test created is removed.
        /// </summary>
        public VirtualCDUpdaterTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("DAS_DEVICES", folder);
            // The device layer is process-wide: scanning the empty folder forgets earlier tests' devices.
            new BeldeFen.Das.DotNetApi.BritetorDeviceManager().ScanForDevices();
            device = Path.Combine(folder, "a.dev");
            savedIsos = Directory.CreateDirectory(Path.Combine(folder, "saved")).FullName;
            // Walks up from isoFolder until it reaches an existing folder. For example, if
            // isoFolder and its parent are both missing, createdFolder ends as the parent, and
            // deleting it later removes everything the program created.
            for (string f = isoFolder; !Directory.Exists(f); f = Path.GetDirectoryName(f))
                createdFolder = f;
            // Images are moved aside only when the folder existed beforehand, so the form starts
            // without one.
            if (createdFolder == null)
                foreach (string f in Directory.GetFiles(isoFolder)) File.Move(f, Path.Combine(savedIsos, Path.GetFileName(f)));
        }

        public void Dispose()
        {
            if (form != null) form.Dispose();
            if (createdFolder == null)
            {
                // Images the test produced are deleted before the saved ones are moved back, so
                // none of them remain.
                foreach (string f in Directory.GetFiles(isoFolder)) File.Delete(f);
                foreach (string f in Directory.GetFiles(savedIsos)) File.Move(f, Path.Combine(isoFolder, Path.GetFileName(f)));
            }
            else if (Directory.Exists(createdFolder))
                Directory.Delete(createdFolder, true);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Arguments are passed through to the private method; for buttonStart_Click they act as
        /// sender and event args.
        /// </summary>
        object Call(string method, params object[] args)
        {
            return typeof(VirtualCDUpdaterForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        T Get<T>(string field)
        {
            return (T)typeof(VirtualCDUpdaterForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        string Iso()
        {
            string iso = Path.Combine(folder, "disc.iso");
            // Five known bytes: the device file stores them in Base64 as its Vcd entry.
            File.WriteAllBytes(iso, new byte[] { 1, 2, 3, 4, 5 });
            return iso;
        }

        void Start(bool withDrive)
        {
            // The device file is written before the form is created, so the form finds the drive
            // when it starts; Start(false) leaves it out.
            if (withDrive) File.WriteAllText(device, "ChipId=0x3101\nSerial=V1\nFirmwareVersion=1.0\n");
            form = new VirtualCDUpdaterForm();
            form.Show();
        }

        [Fact]
        public void StartWritesTheLoadedIsoToTheVirtualCd()
        {
            Start(true);
            Call("LoadIsoFile", Iso(), true);
            string message = null;
            // The closer closes the first form other than the updater, records its title and
            // stops, so that the click that opens it can return.
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if (open != form) { message = open.Text; open.Close(); closer.Stop(); return; }
            };
            closer.Start();
            Call("buttonStart_Click", form, EventArgs.Empty);

            Assert.Equal(form.Text, message);
            string content = File.ReadAllText(device);
            Assert.Contains("Vcd=" + Convert.ToBase64String(new byte[] { 1, 2, 3, 4, 5 }) + "\n", content);
            Assert.Contains("VcdName=disc.iso", content);
            // Loading the image also copies it into isoFolder, and since the constructor emptied
            // that folder, the copy is the only file there.
            Assert.Equal(new[] { Path.Combine(isoFolder, "disc.iso") }, Array.ConvertAll(Directory.GetFiles(isoFolder), Path.GetFullPath));
        }

        [Fact]
        public void CheckButtonsOffersStartOnlyWithADriveAndAnImage()
        {
            Start(false);
            Assert.False(Get<Button>("buttonStart").Enabled);
            // The up arrow stays visible until a drive is found and the left arrow until an image
            // is loaded, as the later assertions show.
            Assert.True(Get<PictureBox>("pictureBoxUpArrow").Visible);
            Assert.True(Get<PictureBox>("pictureBoxLeftArrow").Visible);
            Assert.Equal("No Virtual CDROM available", Get<Label>("labelDrive").Text);

            File.WriteAllText(device, "ChipId=0x3101\nSerial=V1\nFirmwareVersion=1.0\n");   // plugged in: its CD gets E:
            // After the rescan the label names drive E:, but Start stays disabled because no image
            // is loaded yet.
            Call("ScanCdDrives");
            Assert.False(Get<Button>("buttonStart").Enabled);
            Assert.False(Get<PictureBox>("pictureBoxUpArrow").Visible);
            Assert.Equal("Virtual CD (E:)", Get<Label>("labelDrive").Text);

            Call("LoadIsoFile", Iso(), true);
            // CheckButtons is called explicitly to work out the enabled and visible states again
            // after the image is loaded.
            Call("CheckButtons");
            Assert.True(Get<Button>("buttonStart").Enabled);
            Assert.False(Get<PictureBox>("pictureBoxLeftArrow").Visible);
        }
    }
}
