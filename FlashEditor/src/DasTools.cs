using System;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// The device manager and the supported flash device catalogue the editor works with.
	/// </summary>
	public class DasTools : IDisposable
	{
		private BritetorDeviceManager deviceManager;
		private SupportedFlashDevices flashDevices;

		public DasTools()
		{
			deviceManager = new BritetorDeviceManager();
			flashDevices = new SupportedFlashDevices();
		}

		public BritetorDeviceManager DeviceManager
		{
			get { return deviceManager; }
		}

		public SupportedFlashDevices FlashDevices
		{
			get { return flashDevices; }
		}

		public void Dispose()
		{
			flashDevices.Dispose();
			deviceManager.Dispose();
		}
	}
}
