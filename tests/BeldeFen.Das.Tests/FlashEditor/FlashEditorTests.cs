/*
 * Drives a FlashEditor hosted in a shown form against two device files, calling its private
 * handlers and reading its fields by reflection. A 50 ms Windows Forms timer answers the forms the
 * editor opens: the fill predicate handles particular dialogs first, and otherwise the first modal
 * form gets answer and is counted in prompts. The constructor points DAS_DEVICES and
 * XDG_CONFIG_HOME into the temp folder, gives the runner an entry assembly with the plug-in and
 * flash list beside it, then shows the host and pumps messages until a device is current. Dispose
 * undoes this in reverse: timer, pending commands, notifications, config home, window, folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor;
using BeldeFen.Das.FlashEditor.Device310x;
using Xunit;
using Editor = BeldeFen.Das.FlashEditor.FlashEditor;

namespace BeldeFen.Das.Tests.FlashEditor
{
    /// <summary>
    /// FlashEditor shown in a window on two simulated devices (an OXU3101 running firmware and an
    /// OXU3102 in its boot loader); prompts are answered by a timer.
    /// </summary>
    public class FlashEditorTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "das-fe-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The old XDG_CONFIG_HOME is read when the field is initialized, before the constructor
        /// redirects it, so Dispose can restore it.
        /// </summary>
        readonly string device1, configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly Editor editor = new Editor();
        readonly Form host = new Form();
        /// <summary>
        /// This is the Windows Forms Timer, so Tick runs on the UI thread and fires inside the
        /// message loop of a modal dialog or message box. That is how it can close the prompts that
        /// a handler opens and waits on.
        /// </summary>
        readonly Timer answerTimer = new Timer { Interval = 50 };
        DialogResult answer = DialogResult.Yes;
        Predicate<Form> fill;   // when set, answers the forms it returns true for, before the plain answer
        /// <summary>
        /// Counts only the modal forms closed with answer, not the ones fill handled, so a test can
        /// assert how many plain prompts appeared.
        /// </summary>
        int prompts;

        public FlashEditorTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("DAS_DEVICES", folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "config"));
            device1 = Path.Combine(folder, "a.dev");
            File.WriteAllText(device1, "ChipId=0x3101\nSerial=FE01\nFirmwareVersion=1.0.0\nFlashModel=0x00010014\n");
            File.WriteAllText(Path.Combine(folder, "b.dev"), "ChipId=0x3102\nSerial=FE02\nFlashModel=0x00010015\n");

            // Answers every message box and dialog the editor opens while a test runs.
            answerTimer.Tick += delegate
            {
                // Each tick handles at most one form because of the break, so stacked dialogs are
                // closed one tick at a time.
                foreach (Form form in Application.OpenForms)
                {
                    if (fill != null && fill(form))
                        break;
                    if (form.Modal)
                    {
                        prompts++;
                        // Giving a modal form a DialogResult closes it and returns that result to
                        // whoever opened it.
                        form.DialogResult = answer;
                        break;
                    }
                }
            };
            answerTimer.Start();

            // This must run before the editor is added and shown, since the plug-ins and
            // flashes.xml have to be beside the entry assembly by then.
            GiveTheRunnerAnEntryAssembly();
            host.Controls.Add(editor);
            host.Show();
            // Pumps at most 100 rounds of messages and stops early once the editor has chosen a
            // device; if none is chosen, the tests start with CurrentDevice null.
            for (int i = 0; i < 100 && editor.CurrentDevice == null; i++)
                Application.DoEvents();
        }

        /// <summary>
        /// FlashEditor finds its plug-ins and flashes.xml beside the entry assembly, which the test
        /// runner's domain lacks: running a console program of the build (Isis.exe /?, which only
        /// prints its usage) sets one, and the plug-in and flash list are put beside it.
        /// </summary>
        static void GiveTheRunnerAnEntryAssembly()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            if (Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(bin, "Isis.exe"), new[] { "/?" });
            string entryFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            foreach (string file in new[] { "BeldeFen.Das.FlashEditor.Device310x.dll", "flashes.xml" })
                if (!File.Exists(Path.Combine(entryFolder, file)))
                    File.Copy(Path.Combine(bin, file), Path.Combine(entryFolder, file));
        }

        public void Dispose()
        {
            // The timer is disposed first so that no stray answer fires while the editor is torn
            // down.
            answerTimer.Dispose();
            AsyncCommandStatus.WaitForAsyncCommandComplete();
            editor.DasTools.DeviceManager.EnableUsbDeviceChangeNotifications(false);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            host.Close();
            host.Dispose();
            Directory.Delete(folder, true);
        }

        T Field<T>(string name)
        {
            // GetField gives null for a wrong name, so a misspelt field ends in a
            // NullReferenceException here rather than a clear message.
            return (T)typeof(Editor).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
        }

        object Call(string method, params object[] args)
        {
            // Exceptions thrown by the called method arrive wrapped in a
            // TargetInvocationException.
            return typeof(Editor).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, args);
        }

        void Click(string handler)
        {
            // Handlers are called with the editor as sender, as the event wiring would pass a
            // control.
            Call(handler, editor, EventArgs.Empty);
        }

        void Select(string serial)
        {
            // A serial that no device has leaves the current device as it was.
            foreach (BritetorDevice device in editor.DasTools.DeviceManager.Devices)
                if (device.Identifier.SerialNumber == serial)
                    Call("SetCurrentDevice", device);
        }

        [Fact]
        public void StartFindsThePluginsAndListsBothDevicesAfterTheOfflineDevice()
        {
            ComboBox devices = Field<ComboBox>("comboBoxDevice");
            Assert.Contains(Field<List<Type>>("pluginDetails"), t => t == typeof(OXU3101Plugin));
            // The three items are the offline device followed by the two device files.
            Assert.Equal(3, devices.Items.Count);
            Assert.Same(editor.DasTools.DeviceManager.OfflineDevice, devices.Items[0]);
            Assert.Same(editor.DasTools.DeviceManager.Devices[0], editor.CurrentDevice);
            Assert.Equal("2 devices available", Field<Label>("labelDeviceStatus").Text);
            Assert.NotEmpty(Field<Panel>("deviceControlPanel").Controls);
        }

        [Fact]
        public void ConfigurationAndImageGoToTheDeviceAndComeBack()
        {
            Select("FE01");
            UsbDescriptorsBlock usb = editor.CurrentDevice.FlashDevice.FlashContent.ConfigSector.UsbDescriptors;
            usb.UsbSerialNumber = "WRITTEN0001";
            // Writes the edited configuration to a.dev; its text is kept to show later that the
            // image write changed the file.
            Click("buttonWriteConfig_Click");
            string written = File.ReadAllText(device1);

            usb.UsbSerialNumber = "CHANGED";
            // Reading back must replace the in-memory change with the value stored on the device.
            Click("buttonReadConfig_Click");
            Assert.Equal("WRITTEN0001", usb.UsbSerialNumber);

            string firmware = Path.Combine(folder, "new.pfw");
            File.WriteAllText(firmware, "ChipId=0x3101\nFirmwareChipId=0x3101\nFirmwareVersion=2.0.0\nFirmware=AAECAw==\n");
            Assert.Equal(BritetorErrorCode.Success, editor.CurrentDevice.FlashDevice.FlashContent.Firmware.LoadFile(firmware));
            // The image written must carry the version of the loaded firmware file into the device
            // file.
            Click("writeImage_Click");
            Assert.Contains("FirmwareVersion=2.0.0", File.ReadAllText(device1));
            Assert.NotEqual(written, File.ReadAllText(device1));
        }

        [Fact]
        public void EraseEmptiesTheDeviceAndResetsTheConfiguration()
        {
            Select("FE01");
            Click("eraseFlash_Click");
            Assert.DoesNotContain("FirmwareVersion", File.ReadAllText(device1));
            // After an erase, the device's reconfiguration control is expected to be
            // RECONFIG_ONLY.
            Assert.Equal(BritetorDevice.ReconfigurationControlSettings.RECONFIG_ONLY, editor.CurrentDevice.ReconfigurationControl);
        }

        [Fact]
        public void EnsureFlashSpecifiedRefusesAMissingFlashType()
        {
            Select("FE01");
            Assert.True((bool)Call("EnsureFlashSpecified"));
            // A selected index of -1 leaves no flash type chosen. The warning that follows is
            // closed with OK, and exactly one prompt is expected.
            Field<ComboBox>("comboBoxFlashDevices").SelectedIndex = -1;
            answer = DialogResult.OK;
            int before = prompts;
            Assert.False((bool)Call("EnsureFlashSpecified"));
            Assert.Equal(before + 1, prompts);
        }

        [Fact]
        public void FlashContentsAcceptableRefusesADeviceWithoutFirmware()
        {
            Select("FE02");
            answer = DialogResult.OK;
            // FE02's file has no FirmwareVersion, so the call with its first argument true must
            // refuse, while the call with false must accept.
            Assert.False((bool)Call("FlashContentsAcceptable", true, false));
            Assert.True((bool)Call("FlashContentsAcceptable", false, false));
        }

        [Fact]
        public void CheckValidFirmwareForDeviceAsksBeforeUsingAnotherChipsFirmware()
        {
            Select("FE01");
            Assert.True((bool)Call("CheckValidFirmwareForDevice", true));
            string firmware = Path.Combine(folder, "other.pfw");
            File.WriteAllText(firmware, "ChipId=0x3102\nFirmwareChipId=0x3102\nFirmwareVersion=9.0.0\nFirmware=AAECAw==\n");
            editor.CurrentDevice.FlashDevice.FlashContent.Firmware.LoadFile(firmware);
            // Firmware for chip 0x3102 on the 0x3101 device raises a question: answering No must
            // refuse and answering Yes must accept.
            answer = DialogResult.No;
            Assert.False((bool)Call("CheckValidFirmwareForDevice", true));
            answer = DialogResult.Yes;
            Assert.True((bool)Call("CheckValidFirmwareForDevice", true));
        }

        [Fact]
        public void FlashCatalogueAddsRemovesSavesAndLoadsManufacturers()
        {
            // Fills in the add-manufacturer dialog with id 0xC2 and a name, then closes it with
            // OK.
            fill = form =>
            {
                AddEditManufacturerFlash added = form as AddEditManufacturerFlash;
                if (added == null)
                    return false;
                added.Id = 0xC2;
                added.DisplayName = "Test Flash";
                added.DialogResult = DialogResult.OK;
                return true;
            };
            Configure("buttonAddManufacturer_Click", null);
            fill = null;
            // A fresh SupportedFlashDevices reads the saved catalogue, so this checks that the
            // addition was written out and not only held in memory.
            Assert.Equal("Test Flash", new SupportedFlashDevices().Manufacturers[0xC2].ManufacturerName);

            // List items read as the id in four hex digits, a colon and the name.
            Configure("buttonDeleteManufacturer_Click", "00C2: Test Flash");
            Assert.False(editor.DasTools.FlashDevices.Manufacturers.ContainsKey(0xC2));
            Assert.False(new SupportedFlashDevices().Manufacturers.ContainsKey(0xC2));

            // Import copies a catalogue that opens with an XML declaration over flashes.xml.
            string flashes = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "flashes.xml");
            string imported = Path.Combine(folder, "imported.xml");
            // The imported file is the current flashes.xml with an XML declaration in front, so
            // after the import the two files must match exactly.
            File.WriteAllText(imported, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + File.ReadAllText(flashes));
            using (FlashConfiguration dialog = new FlashConfiguration(editor.DasTools.FlashDevices))
            {
                // the file dialog opens in the file's folder (by default Mono's opens on a Desktop folder that may not exist)
                ((FileDialog)typeof(FlashConfiguration).GetField("openFileDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).InitialDirectory = folder;
                ClickChoosingFile(() => typeof(FlashConfiguration).GetMethod("buttonImport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { dialog, EventArgs.Empty }), imported);
            }
            Assert.Equal(File.ReadAllText(imported), File.ReadAllText(flashes));
        }

        /// <summary>Opens Configure Flash Types, selects a manufacturer, clicks a button, then OK.</summary>
        void Configure(string button, string manufacturer)
        {
            using (FlashConfiguration dialog = new FlashConfiguration(editor.DasTools.FlashDevices))
            {
                ListBox list = (ListBox)typeof(FlashConfiguration).GetField("listBoxManufacturers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                // A null manufacturer matches no item, so nothing is selected before the add
                // button.
                foreach (object item in list.Items)
                    if (item.ToString() == manufacturer)
                        list.SelectedItem = item;
                // OK is clicked after the button so that the dialog commits the change to the
                // catalogue.
                foreach (string handler in new[] { button, "buttonOk_Click" })
                    typeof(FlashConfiguration).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
            }
        }

        [Fact]
        public void ConfigurationSavedFromOneDeviceLoadsIntoAnother()
        {
            Select("FE01");
            editor.CurrentDevice.FlashDevice.FlashContent.ConfigSector.UsbDescriptors.ManufacturerName = "Saved Maker";
            string file = Path.Combine(folder, "saved.pcf");
            // Saving goes through a file dialog, so the file name is typed in by
            // ClickChoosingFile.
            ClickChoosingFile(() => Click("buttonSaveConfig_Click"), file);

            Select("FE02");
            ClickChoosingFile(() => Click("buttonLoadConfig_Click"), file);
            Assert.Equal("Saved Maker", editor.CurrentDevice.FlashDevice.FlashContent.ConfigSector.UsbDescriptors.ManufacturerName);
            // The load must update the page's text box as well as the configuration data.
            Assert.Equal("Saved Maker", editor.Controls.Find("textBoxManufacturer", true)[0].Text);
        }

        /// <summary>
        /// Clicks a button whose file dialog is answered with the file's full name, as a user types
        /// it; a prompt around the dialog (the vendor id warning, import's question) gets its default button.
        /// </summary>
        void ClickChoosingFile(Action click, string file)
        {
            // Any modal form is answered: each editable drop-down box of exactly the ComboBox
            // type, such as the file-name box, gets the full path, then the accept button is
            // clicked. A prompt without such a box just gets its accept button.
            fill = form =>
            {
                if (!form.Modal)
                    return false;
                foreach (Control control in form.Controls)
                    if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                        control.Text = file;
                ((Button)form.AcceptButton).PerformClick();
                return true;
            };
            click();
            fill = null;
        }

        [Fact]
        public void CompanyDetailsEnteredOnceFillTheUsbPage()
        {
            Select("FE01");
            answer = DialogResult.OK;
            // The company details dialog is filled and accepted; any other prompt on the way is
            // closed with OK.
            fill = form =>
            {
                if (!(form is EnterCompanyDetails))
                    return false;
                form.Controls["textBoxCompanyName"].Text = "Acme Storage";
                form.Controls["textBoxVendorId"].Text = "1d6b";
                form.Controls["textBoxInquiryVendor"].Text = "ACME";
                ((Button)form.AcceptButton).PerformClick();
                return true;
            };
            Click("toolStripButtonCompanyDetails_Click");
            fill = null;

            UsbDescriptorsBlock usb = editor.CurrentDevice.FlashDevice.FlashContent.ConfigSector.UsbDescriptors;
            Assert.Equal("Acme Storage", usb.ManufacturerName);
            // The vendor id is typed as the hex text 1d6b and must be stored as 0x1D6B.
            Assert.Equal(0x1D6B, usb.VendorId);
        }
    }
}
