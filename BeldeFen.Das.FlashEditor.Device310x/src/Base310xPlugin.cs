/*
 * Builds the settings controls shown for a 310x-family device and resets its config sector to
 * defaults, choosing both from the flags in device.Attributes. InitialiseControls appends controls
 * to the inherited pluginControls list, each one gated on what the device reports, and calls the
 * base initialiser only at the end. ResetConfiguration first restores the sector's stock defaults
 * and then overwrites selected fields so they match the device's capabilities.
 */
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.DotNetApi;


namespace BeldeFen.Das.FlashEditor.Device310x
{
	public class Base310xPlugin : PluginSupport.PluginSupport
	{
		/// <summary>
		/// Default initialiser.
		/// </summary>
		protected override void InitialiseControls(BritetorDevice device)
		{
			//add controls
			pluginControls.Add(new ReconfigureControl(true));

			pluginControls.Add(new UsbDescriptorsControl(false));
			pluginControls.Add(new UsbSerialNumberControl(false));

			if (device.Attributes.SupportsInquiryString)
			{
				pluginControls.Add(new InquiryStringControl(true));
			}

			if (device.Attributes.EncryptionSupported)
			{
				pluginControls.Add(new EncryptionSettingsControl(false));
			}

			if (device.Attributes.RaidSupported)
			{
				// RAID parts get RaidControl and never RibControl; a RibControl is added only when
				// RAID is unsupported, the firmware is not a device app ROM, and disk
				// configuration is supported.
				pluginControls.Add(new RaidControl(false, device.Attributes.PlrSupported));
			}
			else if (!device.FlashDevice.FlashContent.Firmware.IsDeviceAppROM && device.Attributes.DiskConfigurationSupported)
			{
				pluginControls.Add(new RibControl(false));
			}

			if (device.Attributes.BusPower || device.Attributes.AutopowerSupported || device.Attributes.IpmSupported)
			{
				// A single control is added whenever any of the three power features is present,
				// and all three flags are passed to it.
				pluginControls.Add(new PowerManagementControl(false, device.Attributes.BusPower, device.Attributes.AutopowerSupported, device.Attributes.IpmSupported));
			}

			if (device.Attributes.SmartMonitoringHealthSupported || device.Attributes.SmartMonitoringTemperatureSupported)
			{
				pluginControls.Add(new SmartMonitoringControl(false, device.Attributes.SmartMonitoringHealthSupported, device.Attributes.SmartMonitoringTemperatureSupported));
			}

			// Added for every device; OrbSplitBase and EnableUxStateControl are inherited members.
			pluginControls.Add(new CompatibilityControl(false, true, true, true, device.Attributes.SyncCacheOverrideSupported, OrbSplitBase, EnableUxStateControl));

			if (device.Attributes.VirtualCdSupported)
			{
				pluginControls.Add(new VirtualCdControl(false));
			}

			// Runs after all of this class's controls are in pluginControls.
			base.InitialiseControls(device);
		}

		/// <summary>
		/// Reset the configuration
		/// </summary>
		public override void ResetConfiguration(BritetorDevice device)
		{
			// Must run first, since every assignment below overrides a default and would be lost
			// if this came later.
			device.FlashDevice.FlashContent.ConfigSector.ResetDefaults();

			device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UseHddSerialNumber = false;

			//always use bridge serial number for RAID enabled parts, as each disk in a
			//RAID is discovered slightly differently
			device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UseHddSerialNumber = !device.Attributes.RaidSupported;
			// Example: RaidSupported true gives UseHddSerialNumber false, so the fixed serial
			// string is written; non-RAID parts leave the serial unchanged.
			if (!device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UseHddSerialNumber)
			{
				device.FlashDevice.FlashContent.ConfigSector.UsbDescriptors.UsbSerialNumber = "ABCDEF0123456789";
			}

			// These assignments copy device attribute flags straight into the config, so a reset
			// never enables a feature the device does not report.
			device.FlashDevice.FlashContent.ConfigSector.UsbDescriptors.BusPower = device.Attributes.BusPower;
			device.FlashDevice.FlashContent.ConfigSector.UsbDescriptors.UasSupported = device.Attributes.UasSupported;

			device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.EnableConfigOnDisk = device.Attributes.DiskConfigurationSupported;
			device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.SmartHealthMonitoring = device.Attributes.SmartMonitoringHealthSupported;
			device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.SmartTemperatureMonitoring = device.Attributes.SmartMonitoringTemperatureSupported;

			device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UniqueInterfaceSerialNum = device.Attributes.UniqueInterfaceSerialNumberSupported;
		}
	}
}
