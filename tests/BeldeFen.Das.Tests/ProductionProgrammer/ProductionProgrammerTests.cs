/*
 * Drives ProductionProgrammer's private logic through reflection against simulated devices in a
 * temporary DAS_DEVICES folder. It covers device updates and serial numbering, the checks that
 * decide whether an update may start, and the product configuration wizard. The constructor
 * injects a device manager, one product and a device plug-in into private fields, so no UI
 * selection is needed. Dispose waits for pending device commands, deletes the temporary and
 * product folders, and restores or deletes Products.xml, which the programmer rewrites.
 * UpdateDevices runs a UI timer that closes modal forms, so the message box that ends an update
 * does not block the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor.Device310x;
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.ProductionProgrammer;
using Xunit;
using Programmer = BeldeFen.Das.ProductionProgrammer.ProductionProgrammer;

namespace BeldeFen.Das.Tests.ProductionProgrammer
{
    /// <summary>
    /// ProductionProgrammer on simulated devices: the programmer's own update, serial and validity logic, and the
    /// configuration wizard. Products.xml (under the machine-wide data folder) is restored.
    /// </summary>
    public class ProductionProgrammerTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "das-pp-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Products.xml lives in the programmer's shared data path, so its content is saved first
        /// and put back in Dispose.
        /// </summary>
        readonly string productsFile = Programmer.DataPath + "\\Products.xml";
        readonly string savedProducts;
        readonly BritetorDeviceManager manager = new BritetorDeviceManager();
        readonly Programmer programmer = new Programmer();
        readonly ProductInfo product = new ProductInfo();

        public ProductionProgrammerTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("DAS_DEVICES", folder);
            // A null value means no file existed, so Dispose deletes the file instead of restoring
            // it.
            savedProducts = File.Exists(productsFile) ? File.ReadAllText(productsFile) : null;
            programmer.DeviceManager = manager;
            // Set writes a private instance field by name. A misspelt name makes GetField return
            // null, and the SetValue call then throws.
            Set("currentProduct", product);
            Set("availableProducts", new List<ProductInfo> { product });
            Set("currentDevicePlugin", new OXU3102Plugin());
            Set("suppressValidityMessage", true);
        }

        public void Dispose()
        {
            AsyncCommandStatus.WaitForAsyncCommandComplete();
            Directory.Delete(folder, true);
            Directory.Delete(product.ProductFolder, true);
            if (savedProducts != null) File.WriteAllText(productsFile, savedProducts); else File.Delete(productsFile);
        }

        void Set(string field, object value)
        {
            typeof(Programmer).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(programmer, value);
        }

        /// <summary>
        /// Invokes a private parameterless instance method and returns its result, which is null
        /// for void methods and a boxed bool for CheckValidToUpdate.
        /// </summary>
        object Call(string method)
        {
            return typeof(Programmer).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(programmer, null);
        }

        /// <summary>
        /// The folder is rescanned right after the file is written, so manager.Devices includes the
        /// new device at once. Programmed devices get a FirmwareVersion line; blank ones have none.
        /// </summary>
        string AddDevice(string name, string chip, bool programmed)
        {
            string file = Path.Combine(folder, name + ".dev");
            File.WriteAllText(file, "ChipId=" + chip + "\nSerial=OLD\nFlashModel=0x00010014\n" + (programmed ? "FirmwareVersion=1.0.0\n" : ""));
            manager.ScanForDevices();
            return file;
        }

        /// <summary>Runs the update, closing the result message box it ends with.</summary>
        void UpdateDevices()
        {
            // This is the Windows Forms timer, so Tick runs on the UI thread inside the message
            // box's own message loop, at the earliest 200 ms after it opens.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // OpenForms is copied into a list first, because closing a form changes the
                // collection being enumerated.
                foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
                    if (form.Modal) form.Close();
            };
            timer.Start();
            try { Call("UpdateDevices"); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void SerialProductProgrammedIntoTwoDevicesGivesConsecutiveSerials()
        {
            // The first device should get this value and the counter then steps by one: 0x...FF
            // plus 1 gives 0x...100 for the second device.
            product.NextUsbSerialNumber = "0000BF00000000FF";   // default mode: serial number only
            string first = AddDevice("a", "0x3102", true);
            UpdateDevices();
            // Renaming the file so it no longer ends in .dev unplugs the first device, so the
            // second update sees only b.
            File.Move(first, first + ".off");
            string second = AddDevice("b", "0x3102", true);
            UpdateDevices();

            Assert.Contains("Serial=0000BF00000000FF\n", File.ReadAllText(first + ".off"));
            Assert.Contains("Serial=0000BF0000000100\n", File.ReadAllText(second));
            // The value is two steps past the start: FF, then 100, then 101.
            Assert.Equal("0000BF0000000101", product.NextUsbSerialNumber);
            string[] log = File.ReadAllLines(product.LogFilePath);
            // The log has three lines, and the last one is for the second device and starts with
            // OK and its serial.
            Assert.Equal(3, log.Length);
            Assert.StartsWith("OK,0000BF0000000100,", log[2]);
            // The advanced counter is also saved to Products.xml.
            Assert.Contains("0000BF0000000101", File.ReadAllText(productsFile));
        }

        [Fact]
        public void ProgrammingEndsWithARescan()
        {
            AddDevice("a", "0x3102", true);
            // This device is added after the last scan and before the update, so finding two
            // devices afterwards shows the run ends with a rescan.
            File.WriteAllText(Path.Combine(folder, "b.dev"), "ChipId=0x3102\n");   // plugged during the run
            UpdateDevices();
            Assert.Equal(2, manager.Devices.Count);
        }

        [Fact]
        public void IncrementSerialNumberCountsTheLastTwelveHexDigits()
        {
            // Only the last twelve hex digits count: FFFFFFFFFFFF plus 1 is 1000000000000, which
            // has thirteen digits. The "0000" prefix is kept, giving a 17-character result.
            product.NextUsbSerialNumber = "0000FFFFFFFFFFFF";
            Call("IncrementSerialNumber");
            Assert.Equal("00001000000000000", product.NextUsbSerialNumber);   // counter grows a digit

            // With UpdateSerialNumber off, the call leaves the counter unchanged.
            product.UpdateSerialNumber = false;
            Call("IncrementSerialNumber");
            Assert.Equal("00001000000000000", product.NextUsbSerialNumber);
        }

        [Fact]
        public void CheckValidToUpdateFollowsTheProductRules()
        {
            // The check runs again after each change. Devices are never removed, so later cases
            // see every device added earlier.
            Func<bool> valid = () => (bool)Call("CheckValidToUpdate");
            Assert.False(valid());                           // no device attached
            AddDevice("a", "0x3102", true);
            Assert.True(valid());                            // one programmed device, serial only
            product.SupportBlankDevices = true;
            Assert.False(valid());                           // blank product, programmed device
            product.SupportBlankDevices = false;
            AddDevice("b", "0x3102", true);
            Assert.False(valid());                           // single-device product, two devices
            product.SupportMultipleDevices = true;
            Assert.True(valid());
            product.AutostartUpdate = true;
            Assert.False(valid());                           // autostart needs exactly one device
            product.AutostartUpdate = false;
            product.ProgramFlash = true;
            Assert.False(valid());                           // content file missing
            // Giving FilePath any content makes the file exist, which is all this case needs.
            File.WriteAllText(product.FilePath, "x");
            Assert.True(valid());
            // The injected plug-in is checked against this device's different chip id.
            AddDevice("c", "0x3101", true);
            Assert.False(valid());                           // a device of another type
        }

        [Fact]
        public void WizardRefusesATakenNameAndFinishesWithTheEnteredProduct()
        {
            // Typing "other" is refused because "Other" is already taken, so the name comparison
            // ignores case.
            List<ProductInfo> products = new List<ProductInfo> { product, new ProductInfo { ProductName = "Other" } };
            using (ProductConfigurationWizard wizard = new ProductConfigurationWizard(products, product, manager,
                new List<IDeviceFlashPlugin> { new OXU3102Plugin() }))
            {
                wizard.Show();
                TextBox name = (TextBox)wizard.Controls.Find("textBoxName", true)[0];
                Button next = (Button)wizard.Controls.Find("buttonNext", true)[0];
                string refusal = null;
                // The closer records the title of the modal refusal box and closes it, so
                // PerformClick returns.
                Timer closer = new Timer { Interval = 200 };
                closer.Tick += delegate
                {
                    foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
                        if (form.Modal) { refusal = form.Text; form.Close(); }
                };
                closer.Start();
                name.Text = "other";
                next.PerformClick();
                Assert.Equal("Invalid product configuration", refusal);
                // After the refusal, the name page is still the first control in panelBody.
                Assert.Same(name.Parent, wizard.Controls.Find("panelBody", true)[0].Controls[0]);

                refusal = null;
                name.Text = "Mine";
                // Next is clicked until it reads Finish, at most four times, then once more to
                // finish; refusal staying null shows that no page was refused.
                for (int page = 0; page < 4 && next.Text != "Finish"; page++) next.PerformClick();
                next.PerformClick();
                closer.Dispose();
                Assert.Null(refusal);
                // Finishing writes the entered name back into the product object passed to the
                // wizard.
                Assert.Equal("Mine", product.ProductName);
            }
        }

        [Fact]
        public void FilePageAddedToTheWizardShowsTheChosenModesFileType()
        {
            // The page is placed in a new Panel, as the wizard would place it, before its header
            // is read.
            ConfigureFile file = new ConfigureFile(manager) { CurrentProduct = product };
            product.ProgramFlash = product.FirmwareOnly = true;   // as the mode page sets it
            new Panel().Controls.Add(file);
            // With ProgramFlash and FirmwareOnly both set, the header asks for a .pfw file, the
            // extension /WRF takes in the Isis tests.
            Assert.Contains("(.pfw)", file.Controls.Find("labelHeader", false)[0].Text);
        }
    }

    static class FormCollectionExtensions
    {
        /// <summary>
        /// FormCollection is non-generic; this yields its items typed as Form so they can be copied
        /// into a List&lt;Form&gt;.
        /// </summary>
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms) yield return form;
        }
    }
}
