using System;
using System.Collections.Generic;
using System.Drawing;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor.PluginSupport
{
    /// <summary>
    /// A device plug-in: found by FlashEditor and ProductionProgrammer in the
    /// BeldeFen.Das.FlashEditor.*.dll files beside the program, one per device id.
    /// </summary>
    public interface IDeviceFlashPlugin
    {
        /// <summary>Chip id the plug-in handles (DeviceIdentifier.DeviceId).</summary>
        int DeviceId { get; }

        /// <summary>One-line description of the device.</summary>
        string DeviceDetails { get; }

        string DeviceName { get; }

        /// <summary>Summary of the current settings, from the plug-in's pages.</summary>
        string Description { get; }

        Image Image { get; }

        /// <summary>The configuration pages, created by SetConfigData.</summary>
        List<PlugInControl> DeviceControls { get; }

        /// <summary>Configuration sector of the device handed to SetConfigData.</summary>
        ConfigData ConfigData { get; }

        /// <summary>True when the configuration would present the maker's own USB vendor id.</summary>
        bool UsesBritetorVendorId { get; }

        /// <summary>File name of the default configuration for this device type.</summary>
        string DefaultConfigFile { get; }

        event EventHandler DescriptionChanged;

        /// <summary>Hands the device to the plug-in, creating its pages on first use.</summary>
        void SetConfigData(BritetorDevice device);

        void UpdateControlsFromData();

        /// <summary>Commits pending edits of the pages into the configuration.</summary>
        void ValidateContent();

        /// <summary>Resets the configuration sector to the defaults for this device.</summary>
        void ResetConfiguration(BritetorDevice device);
    }
}
