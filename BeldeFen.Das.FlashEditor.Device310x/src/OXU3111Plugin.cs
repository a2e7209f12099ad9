/*
 * Supplies the fixed identity of the OXU3111 device to the flash editor: a device id, a details
 * string, a default name and an image resource. It also overrides two base settings: OrbSplitBase
 * is fixed at 64 and EnableUxStateControl at true. All other behaviour comes from Base310xPlugin.
 * Each IDeviceFlashPlugin member is implemented explicitly and forwards to the inherited member of
 * the same name, so base logic that reads the overridden properties sees this device's values.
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
	public class OXU3111Plugin : Base310xPlugin, IDeviceFlashPlugin
	{
		/// <summary>
		/// Does no setup of its own; all initialisation is left to the Base310xPlugin constructor.
		/// </summary>
		public OXU3111Plugin() : base()
		{}

		public int DeviceId
		{
			get {   return 12561;	}
		}

		/// <summary>
		/// Replaces the inherited value with a constant, so any base code that reads OrbSplitBase
		/// gets 64 for this device.
		/// </summary>
		public override int OrbSplitBase
		{
			get	{ return 64;  }
		}

		/// <summary>
		/// Overridden to true for this device, so base code that checks this flag takes its enabled
		/// path.
		/// </summary>
		public override bool EnableUxStateControl
		{
			get {   return (true);      }
		}

		public string DeviceDetails
		{
			get {  return "USB3 to Single SATA Controller with Encryption";	}
		}

		protected override string DefaultName
		{
			get {   return "OXU3111";   } 
		}

		public override Image Image
		{
			get {  return Properties.Resources.OXU3111;  } 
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
        /// Handlers added through the interface are attached to the base class event.
        /// </summary>
        event EventHandler IDeviceFlashPlugin.DescriptionChanged                { add { base.DescriptionChanged += value; } remove { base.DescriptionChanged -= value; } }
        bool IDeviceFlashPlugin.UsesBritetorVendorId                                 { get { return base.UsesBritetorVendorId; } }

        #endregion IDeviceFlashPlugin Members
	}
}
