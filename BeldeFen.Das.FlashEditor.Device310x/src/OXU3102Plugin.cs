/*
 * Describes one controller model for the flash editor by giving it a fixed ID, detail text,
 * default name and image. Every IDeviceFlashPlugin member is implemented explicitly and simply
 * forwards to the inherited Base310xPlugin member.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.FlashEditor.Device310x.Properties;

namespace BeldeFen.Das.FlashEditor.Device310x {
	/// <summary>
	/// Plugin for OXU3102 type
	/// </summary>
	public class OXU3102Plugin : Base310xPlugin, IDeviceFlashPlugin {
		public OXU3102Plugin () : base() {
		}
		/// <summary > Device ID </summary>
		public int DeviceId {
			// A constant, so every instance reports the same ID.
			get { return 0x3102; }
		}

		/// <summary> Device details </summary>
		public string DeviceDetails {
			get { return "USB3 to Dual SATA RAID Controller with Encryption"; }
		}

		/// <summary>
		/// Overrides the base class's default name with this model's name.
		/// </summary>
		protected override string DefaultName {
			get { return "OXU3102"; }
		}


		public override Image Image {
			get { return Resources.OXU3102; }
		}

		#region IPlugin Members

		/// <summary>
		/// Explicit implementations are reachable only through an IDeviceFlashPlugin reference;
		/// each just calls the base member.
		/// </summary>
		void IDeviceFlashPlugin.SetConfigData (BritetorDevice b) {
			base.SetConfigData (b);
		}

		void IDeviceFlashPlugin.UpdateControlsFromData ( ) {
			base.UpdateControlsFromData ( );
		}

		void IDeviceFlashPlugin.ValidateContent () {
			base.ValidateContent ();
		}

		string IDeviceFlashPlugin.DeviceName {
			get { return base.DeviceName; }
		}

		string IDeviceFlashPlugin.Description {
			get { return base.Description; }
		}

		List<PlugInControl> IDeviceFlashPlugin.DeviceControls {
			get { return base.DeviceControls; }
		}

		ConfigData IDeviceFlashPlugin.ConfigData {
			get { return base.ConfigData; }
		}

		bool IDeviceFlashPlugin.UsesBritetorVendorId {
			get { return base.UsesBritetorVendorId; }
		}
		/// <summary>
		/// Handlers go straight onto the base event, so interface subscribers get whatever the base
		/// class raises.
		/// </summary>
		event EventHandler IDeviceFlashPlugin.DescriptionChanged {
			add { base.DescriptionChanged += value; }
			remove { base.DescriptionChanged -= value; }
		}

		#endregion
	}
}
