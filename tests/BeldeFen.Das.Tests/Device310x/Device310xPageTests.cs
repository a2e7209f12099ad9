/*
 * Checks that the Device310x plug-ins build their settings pages from the chip of an offline
 * device and edit that device's configuration. PluginFor makes the manager's offline device match
 * the plug-in's DeviceId, then binds the plug-in's configuration data to it before the pages read
 * it. One test checks that a serial-number page shows config data and writes its own edits back to
 * the config sector. Another checks which pages the OXU3102 and OXU3100 plug-ins show. A third
 * checks the serial settings after a reset on the OXU3102.
 */
using System.Linq;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor.Device310x;
using BeldeFen.Das.FlashEditor.PluginSupport;
using Xunit;

namespace BeldeFen.Das.Tests.Device310x
{
    public class Device310xPageTests
    {
        /// <summary>
        /// The order matters: the offline device type must be set before OfflineDevice is read, and
        /// SetConfigData must come before UpdateControlsFromData so that the pages load this
        /// device's data. The device is handed back through out so that a test can look at the
        /// flash content the plug-in writes to.
        /// </summary>
        private static IDeviceFlashPlugin PluginFor(IDeviceFlashPlugin plugin, out BritetorDevice device)
        {
            BritetorDeviceManager manager = new BritetorDeviceManager();
            manager.SetOfflineDeviceType(plugin.DeviceId);
            device = manager.OfflineDevice;
            plugin.SetConfigData(device);
            plugin.UpdateControlsFromData();
            return plugin;
        }

        [Fact]
        public void SerialPageChoiceReachesConfigData()
        {
            BritetorDevice device;
            IDeviceFlashPlugin plugin = PluginFor(new OXU3100Plugin(), out device);
            UsbSerialNumberControl page = plugin.DeviceControls.OfType<UsbSerialNumberControl>().Single();

            // ConfigData is changed behind the page, so the page shows the new value only after
            // its own UpdateControlsFromData.
            plugin.ConfigData.MiscellaneousSettings.UseHddSerialNumber = true;
            page.UpdateControlsFromData();
            Assert.True(page.UseHddSerialNumber);

            // Setting the page property must reach the device's config sector at once, with no
            // separate save step, and must mark the sector as edited.
            page.UseHddSerialNumber = false;
            Assert.False(device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UseHddSerialNumber);
            Assert.True(device.FlashDevice.FlashContent.ConfigSector.DataEdited);
        }

        [Fact]
        public void PagesFollowChipAttributes()
        {
            BritetorDevice device;
            // The same out variable is reused for both plug-ins, because only the pages are
            // checked here.
            IDeviceFlashPlugin raid = PluginFor(new OXU3102Plugin(), out device);
            Assert.Contains(raid.DeviceControls, c => c is RaidControl);
            Assert.Contains(raid.DeviceControls, c => c is EncryptionSettingsControl);
            Assert.DoesNotContain(raid.DeviceControls, c => c is RibControl);

            IDeviceFlashPlugin single = PluginFor(new OXU3100Plugin(), out device);
            Assert.Contains(single.DeviceControls, c => c is RibControl);
            Assert.DoesNotContain(single.DeviceControls, c => c is RaidControl || c is EncryptionSettingsControl);
        }

        [Fact]
        public void ResetGivesRaidPartsAFixedSerial()
        {
            BritetorDevice device;
            IDeviceFlashPlugin plugin = PluginFor(new OXU3102Plugin(), out device);
            plugin.ResetConfiguration(device);
            Assert.False(plugin.ConfigData.MiscellaneousSettings.UseHddSerialNumber);
            Assert.Equal("ABCDEF0123456789", plugin.ConfigData.UsbDescriptors.UsbSerialNumber);
        }
    }
}
