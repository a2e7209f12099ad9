/*
 * Describes one device model to a flash editor plugin host. It derives from Base310xPlugin and
 * overrides a few properties with fixed values: app ROM support, the OrbSplitBase value, UX state
 * control, the default name and the image. It also adds a device id and a details string. Every
 * IDeviceFlashPlugin member is written as an explicit implementation that forwards straight to the
 * base class member of the same name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BeldeFen.Das.FlashEditor.PluginSupport;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    public class OXU3110Plugin : Base310xPlugin, IDeviceFlashPlugin
    {
        #region Constructor
        public OXU3110Plugin()
        {
        }
        #endregion
        #region IDeviceFlashPlugin Members

        public override bool SupportsAppRom
        {
            get { return true; }
        }

        public override int OrbSplitBase
        {
            get { return 0x40; }
        }

        public override bool EnableUxStateControl
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// These two are public and not overrides, so they are declared here rather than inherited
        /// from the base class.
        /// </summary>
        public int DeviceId
        {
            get { return 0x3110;}
        }

        public string DeviceDetails
        {
            get { return "USB3 to Single SATA Controller"; }
        }

        protected override string DefaultName
        {
            get { return "OXU3110"; }
        }

        public override Image Image
        {
            get { return Device310x.Properties.Resources.OXU3110;}
        }

        /// <summary>
        /// Explicit implementations are reachable only through an IDeviceFlashPlugin reference.
        /// Each one delegates to the Base310xPlugin member, so all behaviour stays in the base
        /// class.
        /// </summary>
        void IDeviceFlashPlugin.SetConfigData(DotNetApi.BritetorDevice b)
        {
            base.SetConfigData(b);
        }
        void IDeviceFlashPlugin.UpdateControlsFromData()
        {
            base.UpdateControlsFromData();
        }
        void IDeviceFlashPlugin.ValidateContent()
        {
            base.ValidateContent();
        }
        string IDeviceFlashPlugin.DeviceName
        {
            get { return base.DeviceName; }
        }
        string IDeviceFlashPlugin.Description
        {
            get { return base.Description; }
        }
        List<PlugInControl> IDeviceFlashPlugin.DeviceControls
        {
            get { return base.DeviceControls; }
        }
        DotNetApi.ConfigData IDeviceFlashPlugin.ConfigData
        {
            get { return base.ConfigData; }
        }
        bool IDeviceFlashPlugin.UsesBritetorVendorId
        {
            get { return base.UsesBritetorVendorId; }
        }
        /// <summary>
        /// Handlers added through the interface are attached to the base event, so they fire
        /// whenever the base class raises DescriptionChanged.
        /// </summary>
        event EventHandler IDeviceFlashPlugin.DescriptionChanged
        {
            add { base.DescriptionChanged += value; }
            remove { base.DescriptionChanged -= value; }
        }
        #endregion
    }
}
