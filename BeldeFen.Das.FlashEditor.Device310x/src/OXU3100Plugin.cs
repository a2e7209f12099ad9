/*
 * Supplies the fixed identity of the OXU3100 device to the flash editor: a device id, a details
 * string, a default name and an image resource. Everything else comes from Base310xPlugin. Each
 * IDeviceFlashPlugin member is implemented explicitly and forwards to the inherited member of the
 * same name, so configuration, control and validation work is done by the base class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.FlashEditor.Device310x;
using System.Drawing;

namespace BeldeFen.Das.FlashEditor.Device310x
{
	public class OXU3100Plugin : Base310xPlugin, IDeviceFlashPlugin
	{
		/// <summary>
		/// Does no setup of its own; all initialisation is left to the Base310xPlugin constructor.
		/// </summary>
		public OXU3100Plugin() : base()
		{}

		public int DeviceId
		{
			get {   return 12544;	}
		}

		public string DeviceDetails
		{
			get {  return "USB3 to Single SATA Controller";	}
		}

		protected override string DefaultName
		{
			get {   return "OXU3100";   } 
		}

		public override Image Image
		{
			get {  return Properties.Resources.OXU3100;  } 
		}

		#region IDeviceFlashPlugin Members

        /// <summary>
        /// These explicit members can only be reached through an IDeviceFlashPlugin reference, and
        /// each one delegates directly to the base member.
        /// </summary>
        void IDeviceFlashPlugin.SetConfigData(BritetorDevice b)                      { base.SetConfigData(b); }
        void IDeviceFlashPlugin.UpdateControlsFromData()                        { base.UpdateControlsFromData(); }
        void IDeviceFlashPlugin.ValidateContent()                               { base.ValidateContent(); }

        String IDeviceFlashPlugin.DeviceName                                    { get { return base.DeviceName; } }
        String IDeviceFlashPlugin.Description                                   { get { return base.Description; } }
        List<PlugInControl> IDeviceFlashPlugin.DeviceControls                   { get { return base.DeviceControls; } }
        ConfigData IDeviceFlashPlugin.ConfigData                                { get { return base.ConfigData; } }
        /// <summary>
        /// Handlers added through the interface are attached to the base class event, so they run
        /// whenever the base raises DescriptionChanged.
        /// </summary>
        event EventHandler IDeviceFlashPlugin.DescriptionChanged                { add { base.DescriptionChanged += value; } remove { base.DescriptionChanged -= value; } }
        bool IDeviceFlashPlugin.UsesBritetorVendorId                                 { get { return base.UsesBritetorVendorId; } }

        #endregion IDeviceFlashPlugin Members
	}
}
