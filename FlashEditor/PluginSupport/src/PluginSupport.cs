/*
 * Base class for device plug-ins: it keeps the device handed to SetConfigData and a list of
 * PlugInControl pages, and passes each call on to every page in list order. The first
 * SetConfigData call runs InitialiseControls once, where a subclass adds its pages; every call
 * then gives the device to each page. UpdateControlsFromData refreshes each page and then raises
 * DescriptionChanged, while Description joins the pages' summary lines. ConfigData and
 * UsesBritetorVendorId read through the current device and give null and false until a device has
 * been set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor.PluginSupport
{
    /// <summary>
    /// Base of the device plug-ins: holds the device handed over by SetConfigData and the
    /// configuration pages its subclass creates in InitialiseControls.
    /// </summary>
    public class PluginSupport
    {
        /// <summary>
        /// Shown before an operation when the configuration presents the maker's own vendor id.
        /// </summary>
        public static readonly string UsesBritetorVendorIdWarning =
            "This configuration uses the BRITETOR Technology USB vendor id, which must not be used in a shipping product.";

        /// <summary>The maker's USB vendor id, as the device stand-in reports it for a blank device.</summary>
        private const int BritetorVendorId = 0x2C5B;

        /// <summary>
        /// Filled by subclasses in InitialiseControls; its order is the order of the pages' lines
        /// in Description and of the update and validate calls.
        /// </summary>
        protected List<PlugInControl> pluginControls = new List<PlugInControl>();

        /// <summary>
        /// Null until SetConfigData is first called.
        /// </summary>
        private BritetorDevice device;
        /// <summary>
        /// Keeps InitialiseControls to a single run, however many times SetConfigData is called
        /// with another device.
        /// </summary>
        private bool controlsCreated;

        public event EventHandler DescriptionChanged;

        protected virtual string DefaultName
        {
            // The runtime type's name, so a subclass named X gets DeviceName "X" and
            // DefaultConfigFile "X.pcf" unless it overrides this.
            get { return GetType().Name; }
        }

        public string DeviceName
        {
            get { return DefaultName; }
        }

        public virtual Image Image
        {
            get { return null; }
        }

        public virtual bool SupportsAppRom
        {
            get { return false; }
        }

        public virtual int OrbSplitBase
        {
            get { return 32; }
        }

        public virtual bool EnableUxStateControl
        {
            get { return false; }
        }

        public string DefaultConfigFile
        {
            get { return DefaultName + ".pcf"; }
        }

        public List<PlugInControl> DeviceControls
        {
            get { return pluginControls; }
        }

        public ConfigData ConfigData
        {
            // Null before any device is set, so callers must check it.
            get { return device == null ? null : device.FlashDevice.FlashContent.ConfigSector; }
        }

        public string Description
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (PlugInControl control in pluginControls)
                {
                    foreach (string line in control.Description)
                    {
                        // Empty lines are dropped, and each kept line gets a line break, including
                        // the last.
                        if (line.Length > 0)
                        {
                            sb.AppendLine(line);
                        }
                    }
                }
                return sb.ToString();
            }
        }

        public bool UsesBritetorVendorId
        {
            // False with no device; otherwise compares the vendor id in the configuration's USB
            // descriptors with the maker's constant.
            get { return ConfigData != null && ConfigData.UsbDescriptors.VendorId == BritetorVendorId; }
        }

        public void SetConfigData(BritetorDevice device)
        {
            // The device is stored first, so ConfigData already reads the new device while the
            // pages are being created.
            this.device = device;
            if (!controlsCreated)
            {
                controlsCreated = true;
                // Runs on the first call only.
                InitialiseControls(device);
            }
            // Runs on every call, so pages created above and pages from an earlier call all move
            // to the new device.
            foreach (PlugInControl control in pluginControls)
            {
                control.Device = device;
            }
        }

        /// <summary>
        /// Subclasses add their pages to pluginControls, then call this.
        /// </summary>
        protected virtual void InitialiseControls(BritetorDevice device)
        {
            // A subclass calls this after adding its pages, so each page has the device during its
            // own set-up.
            foreach (PlugInControl control in pluginControls)
            {
                control.Device = device;
            }
        }

        public void UpdateControlsFromData()
        {
            foreach (PlugInControl control in pluginControls)
            {
                // A page with a device that has not yet been initialised runs its one-time
                // InitialiseControls here first, except in design mode.
                control.UpdateControlsFromData();
            }
            // Raised once, after all pages are refreshed, even when there are no pages.
            OnDescriptionChanged();
        }

        public void ValidateContent()
        {
            // Validating each page commits what is still being typed (Leave/Validating handlers).
            foreach (PlugInControl control in pluginControls)
            {
                control.ValidateChildren();
            }
        }

        public virtual void ResetConfiguration(BritetorDevice device)
        {
            // Resets the configuration sector of the device passed in, which need not be the
            // device stored by SetConfigData.
            device.FlashDevice.FlashContent.ConfigSector.ResetDefaults();
        }

        protected void OnDescriptionChanged()
        {
            if (DescriptionChanged != null)
            {
                DescriptionChanged(this, EventArgs.Empty);
            }
        }
    }
}
