/*
 * Tests Gateway's branding, device logic, lock and password pages and configuration wizard against
 * simulated devices. Each test object gets its own temporary folder, named by DAS_DEVICES, and
 * creates devices by writing a .dev file there and rescanning through App.DeviceManager. Pages and
 * the wizard are driven through their private fields and click handlers, using reflection.
 * App.Instance, App.GatewayBranding and Branding.Settings are static, so any test that changes
 * them must put them back. Dispose waits for any asynchronous device command to finish before
 * deleting the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.Gateway;
using Xunit;
using App = BeldeFen.Das.Gateway.Gateway;

namespace BeldeFen.Das.Tests.Gateway
{
    /// <summary>
    /// Puts the user32 stand-in, Gateway.exe's config (its dllmap) and GatewaySupport beside the Gateway.exe the tests
    /// load (the runner may shadow-copy it), before its first native call or branding read.
    /// </summary>
    static class GatewayFiles
    {
        /// <summary>
        /// Prepare runs in every test's constructor. Files already present are left alone, so only
        /// the first call copies anything.
        /// </summary>
        public static void Prepare(string gatewayFolder)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test's base directory until it finds an ancestor holding
            // bin/libdasuser32.so. That bin folder is the source of the copies.
            while (!File.Exists(Path.Combine(bin, "bin", "libdasuser32.so")))
                bin = Path.GetDirectoryName(bin.TrimEnd(Path.DirectorySeparatorChar));
            bin = Path.Combine(bin, "bin");
            foreach (string file in new[] { "Gateway.exe.config", "libdasuser32.so" })
                if (!File.Exists(Path.Combine(gatewayFolder, file)))
                    File.Copy(Path.Combine(bin, file), Path.Combine(gatewayFolder, file));
            // CreateDirectory succeeds when the folder already exists, so repeated calls are
            // harmless.
            Directory.CreateDirectory(Path.Combine(gatewayFolder, "GatewaySupport"));
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "GatewaySupport")))
                if (!File.Exists(Path.Combine(gatewayFolder, "GatewaySupport", Path.GetFileName(file))))
                    File.Copy(file, Path.Combine(gatewayFolder, "GatewaySupport", Path.GetFileName(file)));
        }
    }

    /// <summary>
    /// Gateway's pages, wizard, rules and branding on simulated devices (one DAS_DEVICES folder per test).
    /// </summary>
    public class GatewayTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the Guid gives every test its own empty
        /// device folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "das-gateway-" + Guid.NewGuid().ToString("N"));

        public GatewayTests()
        {
            GatewayFiles.Prepare(Path.GetDirectoryName(typeof(App).Assembly.Location));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("DAS_DEVICES", folder);
        }

        public void Dispose()
        {
            // Waits first, so no asynchronous command is still reading or writing a device file
            // when the folder is deleted.
            AsyncCommandStatus.WaitForAsyncCommandComplete();
            Directory.Delete(folder, true);
        }

        BritetorDevice AddDevice(string chipId, string serial)
        {
            File.WriteAllText(Path.Combine(folder, serial + ".dev"), "ChipId=" + chipId + "\nSerial=" + serial + "\nFirmwareVersion=1.0\n");
            App.DeviceManager.RescanForDevices(App.GatewayBranding.DeviceSupport.SupportedVendorIds);
            // Find returns null if the rescan listed no device with this serial.
            return App.DeviceManager.Devices.Find(d => d.Identifier.SerialNumber == serial);
        }

        /// <summary>An encrypted device protected by one password, locked.</summary>
        BritetorDevice LockedDevice(string chipId, string serial, string password)
        {
            // Turns encryption on in the configuration, sets the single password, then
            // deauthenticates, so the device ends up locked with exactly one password.
            BritetorDevice device = AddDevice(chipId, serial);
            device.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode = EncryptionBlock.AesEncryptionMode.XTS;
            Assert.Equal(BritetorErrorCode.Success, device.AuthenticationControl.InitialiseEncryption(password, true));
            device.AuthenticationControl.Deauthenticate();
            return device;
        }

        static App MainWindow()
        {
            // Reuses the window a previous test created, since App.Instance outlives each test.
            return App.Instance ?? new App();
        }

        static object Field(object control, string name)
        {
            // GetField returns null for an unknown name, so a renamed field fails here with a
            // NullReferenceException.
            return control.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        }

        static void Click(object control, string handler)
        {
            // Handlers are invoked with a null sender and EventArgs.Empty, so only handlers that
            // ignore the sender can be driven this way.
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void BrandingFileLoadsAndSurvivesSaveAndLoad()
        {
            // The shipped GatewaySupport/Branding.xml is read, dictionaries included (else the defaults apply).
            Assert.Equal("Gateway", Branding.Settings.Appearance.TitleBarText);
            // SupportedVendorIds and SupportedDevices hold values only if the dictionaries in
            // Branding.xml were read.
            Assert.True(Branding.Settings.DeviceSupport.SupportedVendorIds[0x2C5B]);
            Assert.Equal("Secure RAID", Branding.Settings.DeviceSupport.SupportedDevices[0x3102].ShortName);

            string file = Path.Combine(folder, "Branding.xml");
            // Saving into the test folder means Dispose removes the file along with the folder.
            Branding.Save(file);
            Branding loaded;
            using (StreamReader reader = new StreamReader(file))
                loaded = (Branding)new XmlSerializer(typeof(Branding)).Deserialize(reader);
            Assert.Equal("Secure RAID", loaded.DeviceSupport.SupportedDevices[0x3102].ShortName);
            Assert.Equal("Blank16.png", loaded.Resources.ImageFiles["warningImage"]);
            Assert.True(loaded.Resources.Fonts["title"].Bold);
            Assert.Equal("Password not found", loaded.ErrorMessages.ErrorMessage(470));
        }

        [Fact]
        public void DeviceLogicFollowsAttributesBrandingAndLockState()
        {
            var logic = App.GatewayLogic;
            // Chip 0x3100 has neither encryption nor RAID in the catalogue but does have a virtual
            // CD. Lock, passwords and RAID are therefore hidden, and the virtual CD is shown.
            BritetorDevice plain = AddDevice("0x3100", "PLAIN1");
            Assert.True(logic.DeviceAvailable(plain));
            Assert.False(logic.ShowLockUnlock(plain));
            Assert.False(logic.ShowPasswords(plain));
            Assert.False(logic.ShowRaid(plain));
            Assert.True(logic.ShowVirtualCd(plain));

            // Chip 0x3102 adds encryption, authentication and RAID. Lock/unlock is shown but stays
            // disabled until encryption is set up.
            BritetorDevice secure = AddDevice("0x3102", "SECURE1");
            Assert.True(logic.ShowRaid(secure));
            Assert.True(logic.ShowLockUnlock(secure));
            Assert.False(logic.LockUnlockEnabled(secure));
            // The third header line is the branding's short name for the chip, followed by the
            // serial in parentheses.
            Assert.Equal("Secure RAID (SECURE1)", logic.HeaderTextThirdLine(secure));

            // With a cipher mode set but no password yet, passwords need initialising and the
            // initial setup is offered.
            secure.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode = EncryptionBlock.AesEncryptionMode.XTS;
            Assert.True(logic.PasswordsRequireInitialisation(secure));
            Assert.True(logic.ShowInitialSetup(secure));

            secure.AuthenticationControl.InitialiseEncryption("secret1", true);
            Assert.False(logic.PasswordsRequireInitialisation(secure));
            Assert.True(logic.LockUnlockEnabled(secure));
            Assert.True(logic.PasswordsEnabled(secure));

            // Once locked, passwords and the virtual CD are disabled, while reset stays enabled.
            secure.AuthenticationControl.Deauthenticate();
            Assert.False(logic.PasswordsEnabled(secure));
            Assert.False(logic.VirtualCdEnabled(secure));
            Assert.True(logic.ResetEnabled(secure));
        }

        [Fact]
        public void LockPageUnlocksAndLocks()
        {
            MainWindow();
            BritetorDevice device = LockedDevice("0x3101", "LOCK1", "secret1");
            AuthenticationControl page = new AuthenticationControl(device);

            ((TextBox)Field(page, "textBoxPassword")).Text = "secret1";
            // The same button unlocks here and, on the second click, locks again. Its action
            // follows the current authentication state.
            Click(page, "buttonOption_Click");
            Assert.True(device.AuthenticationControl.Authenticated);

            Click(page, "buttonOption_Click");
            Assert.False(device.AuthenticationControl.Authenticated);
        }

        [Fact]
        public void PasswordPageAddsChangesAndDeletes()
        {
            MainWindow();
            Branding.Settings.Passwords.UpdateSuccessfulMessage = string.Empty;
            BritetorDevice device = LockedDevice("0x3101", "PASS1", "secret1");
            device.AuthenticationControl.Authenticate("secret1");
            PasswordControl page = new PasswordControl(device);

            // Adding needs an existing password ("secret1") and the new one ("second2"), which
            // takes the count from 1 to 2.
            Apply(page, "buttonAdd", "secret1", "second2");
            Assert.Equal(2, device.AuthenticationControl.PasswordCount);

            // Modifying replaces "second2" with "third33", so "third33" must now authenticate.
            Apply(page, "buttonModify", "second2", "third33");
            Assert.Equal(BritetorErrorCode.Success, device.AuthenticationControl.Authenticate("third33"));

            // Deleting "third33" brings the count back to 1 and leaves that password unusable.
            Apply(page, "buttonDelete", "third33", string.Empty);
            Assert.Equal(1, device.AuthenticationControl.PasswordCount);
            Assert.NotEqual(BritetorErrorCode.Success, device.AuthenticationControl.Authenticate("third33"));
        }

        void Apply(PasswordControl page, string option, string existing, string newPassword)
        {
            ((RadioButton)Field(page, option)).Checked = true;
            ((TextBox)Field(page, "textBoxExistingPassword")).Text = existing;
            ((TextBox)Field(page, "textBoxNewPassword")).Text = newPassword;
            ((TextBox)Field(page, "textBoxReenter")).Text = newPassword;
            Click(page, "buttonApply_Click");
        }

        [Fact]
        public void WizardApplyWritesTheConfigurationToTheDevice()
        {
            MainWindow();
            BritetorDevice device = AddDevice("0x3101", "WIZ1");
            string file = Path.Combine(folder, "WIZ1.dev");
            // Flipping the current value guarantees a change whatever the chip's default
            // auto-power setting is.
            bool autoPower = device.FlashDevice.FlashContent.ConfigSector.PowerManagementSettings.EnableAutoPower;
            string before = File.ReadAllText(file);

            ConfigurationWizard wizard = new ConfigurationWizard(device);
            OtherControl other = ((List<WizardControl>)Field(wizard, "wizardControls")).Find(c => c is OtherControl) as OtherControl;
            ((CheckBox)Field(other, "checkBoxAutoPower")).Checked = !autoPower;
            wizard.DoConfigure();

            // The device file's text must change, showing the wizard wrote to the device and not
            // only to memory.
            Assert.NotEqual(before, File.ReadAllText(file));
            // Reads the configuration back from the device and waits for the read to finish before
            // checking that the flipped value survived.
            Assert.Equal(BritetorErrorCode.Success, device.ReadConfigFromFlashAsync());
            AsyncCommandStatus.WaitForAsyncCommandComplete();
            Assert.Equal(!autoPower, device.FlashDevice.FlashContent.ConfigSector.PowerManagementSettings.EnableAutoPower);

            // A branding without Cancel text offers no Cancel on the pages (Next has taken its place).
            string cancelText = App.GatewayBranding.Setup.Wizard.WizardCancel;
            // Branding is shared with later tests, so the finally block restores the Cancel text.
            App.GatewayBranding.Setup.Wizard.WizardCancel = string.Empty;
            try
            {
                using (ConfigurationWizard noCancel = new ConfigurationWizard(device))
                {
                    // In Windows Forms, Visible reads false for any control whose form is not
                    // shown. Showing the wizard keeps the assertion meaningful.
                    noCancel.Show();
                    Assert.False(((Control)Field(noCancel, "buttonCancel")).Visible);
                }
            }
            finally
            {
                App.GatewayBranding.Setup.Wizard.WizardCancel = cancelText;
            }
        }

        [Fact]
        public void WizardStoresNoRaidAsJbodAndSeesNoChangeOnJbod()
        {
            MainWindow();
            BritetorDevice device = AddDevice("0x3102", "JBOD1");
            RaidControl page = ((List<WizardControl>)Field(new ConfigurationWizard(device), "wizardControls")).Find(c => c is RaidControl) as RaidControl;
            ((RadioButton)Field(page, "radioButtonNoRaid")).Checked = true;
            Assert.True(page.ChangesMade);
            page.SaveChanges();
            // Writes the saved page settings to the device and waits for it to come back.
            Assert.True(ConfigurationWizard.WriteConfigurationAndWaitForDevice(null, device));

            Assert.Equal(BritetorErrorCode.Success, device.ReadConfigFromFlashAsync());
            AsyncCommandStatus.WaitForAsyncCommandComplete();
            // No RAID is stored as JBOD, whose mode value is 0xFF (255).
            Assert.Equal(255, device.FlashDevice.FlashContent.ConfigSector.RaidSettings.RaidMode);
            // A new wizard built from the re-read configuration finds the JBOD setting unchanged
            // and requires no reconfiguration.
            ConfigurationWizard again = new ConfigurationWizard(device);
            Assert.False(again.GlobalChangesMade);
            Assert.False(again.GlobalReconfigureRequired);
        }
    }
}
