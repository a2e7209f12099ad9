namespace BeldeFen.Das.DotNetApi
{
    using System.Collections.Generic;
    using System.Management;

    public partial class BritetorDeviceManager
    {
        /// <summary>
        /// Builds the managed list from the native one. Wrappers of devices still attached are kept,
        /// those of devices gone are dropped, new devices get a wrapper. Devices with the chip
        /// maker's own vendor id are always listed; others only when their vendor id is a key of
        /// vendorIds (the value says whether setup is supported, which is the caller's concern).
        /// A null filter lists every device.
        /// </summary>
        unsafe private void CreateManagedDevices(Dictionary<int, bool> vendorIds)
        {
            List<BritetorDevice> current = new List<BritetorDevice>();
            int count = BritetorDeviceManagerBindings.GetDeviceCount(this.m_pDeviceManager);
            for (int i = 0; i < count; i++)
            {
                BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice = BritetorDeviceManagerBindings.GetDevice(this.m_pDeviceManager, i);
                BritetorDevice device = this.devices.Find(d => d.UnmanagedDevice == pDevice);
                if (device == null)
                    device = new BritetorDevice(pDevice);
                int vendorId = device.Identifier.VendorId;
                if (vendorIds == null || vendorId == BeldeFen.Das.DeviceConfiguration.Devices.Device.DefaultVendorId || vendorIds.ContainsKey(vendorId))
                    current.Add(device);
            }
            this.devices.Clear();
            this.devices.AddRange(current);
            this.runningFlashDeviceAvailable = this.devices.Exists(d => d.IsRunningFirmware);
        }

        private void AddUsbHandler()
        {
            this.watcherUsb = new ManagementEventWatcher(new WqlEventQuery(
                "SELECT * FROM __InstanceOperationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_USBControllerDevice'"));
            this.watcherUsb.EventArrived += new EventArrivedEventHandler(UsbChanged);
            this.watcherUsb.Start();
        }

        private void AddDiskHandler()
        {
            this.watcherDisk = new ManagementEventWatcher(new WqlEventQuery(
                "SELECT * FROM __InstanceOperationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_DiskDrive'"));
            this.watcherDisk.EventArrived += new EventArrivedEventHandler(DiskChanged);
            this.watcherDisk.Start();
        }

        /// <summary>
        /// Restarts the timer, so a burst of plug events raises UsbDeviceChanged once, delay ms
        /// after the last of them.
        /// </summary>
        private void RequestPendingRescan(int delay)
        {
            System.Timers.Timer timer = this.scanTimer;
            if (timer != null)
            {
                timer.Enabled = false;
                timer.Interval = delay;
                timer.Enabled = true;
            }
        }
    }
}
