/*
 * Identifies the OXU3101 device with a fixed id, details text, default name and image. Every
 * IDeviceFlashPlugin member it must supply is implemented explicitly and forwarded unchanged to
 * the inherited Base310xPlugin and PluginSupport behaviour.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor.Device310x.Properties;
using System.Drawing;


namespace BeldeFen.Das.FlashEditor.Device310x
{
	public class OXU3101Plugin : Base310xPlugin, IDeviceFlashPlugin
	{
		/// <summary>
		/// Device ID.
		/// </summary>
		public int DeviceId
		{
			// 12545 is 0x3101 in hexadecimal.
			get { return 12545; }
		}

		public string DeviceDetails
		{
			get { return "USB3 to Single SATA Controller with Encryption"; }
		}

		protected override string DefaultName
		{
			get
			{
				return "OXU3101";
			}
		}

		public override Image Image
		{
			get
			{
				return Resources.OXU3101;
			}
		}

		/// <summary>
		/// Explicit interface members are reachable only through an IDeviceFlashPlugin reference;
		/// each one forwards to the base implementation.
		/// </summary>
		void IDeviceFlashPlugin.SetConfigData(BritetorDevice b)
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

		ConfigData IDeviceFlashPlugin.ConfigData
		{
			get { return base.ConfigData; }
		}

		bool IDeviceFlashPlugin.UsesBritetorVendorId
		{
			get { return base.UsesBritetorVendorId; }
		}

		event EventHandler IDeviceFlashPlugin.DescriptionChanged
		{
			// Handlers subscribed through the interface are attached to, and removed from, the
			// base class's DescriptionChanged event.
			add { base.DescriptionChanged += value; }
			remove { base.DescriptionChanged -= value; }
		}
	}
}
