/*
 * Wraps a native device manager pointer so managed code can scan for devices, keep a list of
 * managed devices and hold one optional offline device. Scans and rescans call the native binding,
 * retry while it answers TooManyRequests, wait for pending async commands, then build managed
 * devices with CreateManagedDevices. USB and disk change handlers pass rescanDelay to
 * RequestPendingRescan, and when the scan timer elapses it turns itself off and raises
 * UsbDeviceChanged. Dispose stops the notifications first and then releases the native resources.
 */
namespace BeldeFen.Das.DotNetApi
{
    using System;
    using System.Collections.Generic;
    using System.Management;
    using System.Threading;
    using System.Timers;
    using BeldeFen.Das;

    public partial class BritetorDeviceManager : IDisposable
    {
        //////////////////////////////////////////////////////////////////////
        //  Private members

        private BritetorDeviceManager.UsbDeviceChangedHandler usbDeviceChangedHandler;
        /// <summary>
        /// Read only through RunningFlashDeviceAvailable; the constructor starts it as false.
        /// </summary>
        private bool runningFlashDeviceAvailable;
        private BritetorDeviceManager deviceManager;
        /// <summary>
        /// Every binding call passes this pointer; ReleaseNativeResources sets it to null.
        /// </summary>
        unsafe private BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m_pDeviceManager;
        private List<BritetorDevice> devices;
        private BritetorDevice offlineDevice;
        /// <summary>
        /// Native device behind offlineDevice, or null when no offline type is set; its dwChipType
        /// is the key DeleteDevice is called with.
        /// </summary>
        unsafe private BeldeFen.Das.DeviceManagement.BritetorDevice* m_pOfflineDevice;
        private ManagementEventWatcher watcherUsb;
        private ManagementEventWatcher watcherDisk;
        private System.Timers.Timer scanTimer;
        /// <summary>
        /// Static, so every instance shares it; both change handlers pass it to
        /// RequestPendingRescan.
        /// </summary>
        private static int rescanDelay = 1000;

        //////////////////////////////////////////////////////////////////////
        //  Public methods and properties

        //constructor
        unsafe public BritetorDeviceManager()
        {
            // Only the binding's instance_ptr is read here; the watchers and the timer are created
            // later by EnableUsbDeviceChangeNotifications.
            this.m_pDeviceManager = BritetorDeviceManagerBindings.instance_ptr;
            this.devices = new List<BritetorDevice>();
            this.m_pOfflineDevice = null;
            this.offlineDevice = null;
            this.watcherUsb = null;
            this.watcherDisk = null;
            this.scanTimer = null;
            this.runningFlashDeviceAvailable = false;
        }

        /// <summary>
        /// The offline device is deleted while m_pDeviceManager is still set, because DeleteDevice
        /// needs it; the pointer is nulled and Destroy is called only after that.
        /// </summary>
        unsafe private void ReleaseNativeResources()
        {
            if (this.m_pOfflineDevice != null)
            {
                BritetorDeviceManagerBindings.DeleteDevice(this.m_pDeviceManager, this.m_pOfflineDevice->dwChipType);
            }
            this.m_pDeviceManager = null;
            BritetorDeviceManagerBindings.Destroy();
        }

        public unsafe bool SupportCombiDevices
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Passes straight through to the native manager, and the setter does the same; the
                // managed side keeps no copy.
                return BritetorDeviceManagerBindings.GetSupportCombiDevices(this.m_pDeviceManager);
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                BritetorDeviceManagerBindings.SetSupportCombiDevices(this.m_pDeviceManager, value);
            }
        }

        /// <summary>
        /// 'This method disables access to devices by the DAS methods. For instances 
        /// where these methods are not allowed to function, disabling these 
        /// methods will prevent the device manager from detecting and mistakingly 
        /// accessing devices outside the scope of the software.
        /// 
        /// Note: This method must be called before scanning/rescanning for devices.
        /// Ex. disableScsi - Prevents any SCSI drives from being detected
        ///     disableRemoteLink - Prevents any network shares from being detected
        /// </summary>
        unsafe public void DisableAccessMethods(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disableUdi,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disableScsi,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disableRemoteComms)
        {
            // The three flags go to the native manager together, so each call replaces all three
            // settings.
            BritetorDeviceManagerBindings.DisableAccessMethods(this.m_pDeviceManager, disableUdi, disableScsi, disableRemoteComms);
        }

        unsafe public void AllowAllSCSIVids()
        {
            BritetorDeviceManagerBindings.AllowAllSCSIVids(this.m_pDeviceManager);
        }

        /// <summary>
        /// Retry trace: the first attempt has no sleep; `retries++ &lt; 10` lets retries 0 through
        /// 10 each run one attempt, so there are at most 11 attempts and 10 one-second sleeps. Any
        /// answer other than TooManyRequests ends the loop at once.
        /// </summary>
        unsafe public void ScanForDevices(Dictionary<int, bool> vendorIds)
        {
            BritetorErrorCode britetorErrorCode;
            int retries = 0;
            do
            {
                if (retries != 0)
                {
                    Thread.Sleep(1000);
                }
                britetorErrorCode = BritetorDeviceManagerBindings.ScanDevices(this.m_pDeviceManager);
                if (britetorErrorCode != BritetorErrorCode.TooManyRequests)
                {
                    break;
                }
            }
            while (retries++ < 10);
            // NoPortActivity counts as success, so a scan that finds nothing still empties
            // Devices; any other code leaves the list untouched and throws nothing.
            if ((britetorErrorCode == BritetorErrorCode.OK || britetorErrorCode == BritetorErrorCode.NoPortActivity))
            {
                // Waits before the managed devices are built, so the native scan result is
                // complete when it is read.
                AsyncCommandStatus.WaitForAsyncCommandComplete();
                // Unlike RescanForDevices, the list is emptied first, so the rebuilt list comes
                // from this scan only.
                this.devices.Clear();
                this.CreateManagedDevices(vendorIds);
            }
        }

        public void ScanForDevices()
        {
            // Passes null as the vendorIds filter.
            this.ScanForDevices(null);
        }

        unsafe public void ScanForPhysicalDevicesAndVcds(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool physicalDevices,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool virtualCDs)
        {
            // Neither retries, waits nor rebuilds Devices; the native result is dropped.
            BritetorDeviceManagerBindings.ScanForPhysicalDevicesAndVcds(this.m_pDeviceManager, physicalDevices, virtualCDs);
        }

        /// <summary>
        /// Same retry rule as ScanForDevices (at most 11 attempts, one second apart), but Devices
        /// is not cleared before CreateManagedDevices runs.
        /// </summary>
        unsafe public void RescanForDevices(Dictionary<int, bool> vendorIds)
        {
            BritetorErrorCode britetorErrorCode;
            int retries = 0;
            do
            {
                if (retries != 0)
                {
                    Thread.Sleep(1000);
                }
                britetorErrorCode = BritetorDeviceManagerBindings.RescanDevices(this.m_pDeviceManager);
                if (britetorErrorCode != BritetorErrorCode.TooManyRequests)
                {
                    break;
                }
            }
            while (retries++ < 10);
            if ((britetorErrorCode == BritetorErrorCode.OK || britetorErrorCode == BritetorErrorCode.NoPortActivity))
            {
                AsyncCommandStatus.WaitForAsyncCommandComplete();
                this.CreateManagedDevices(vendorIds);
            }
        }

        public void RescanForDevices()
        {
            this.RescanForDevices(null);
        }

        public List<BritetorDevice> Devices
        {
            get
            {
                // Hands out the live list rather than a copy; a caller holding it sees each later
                // Clear and refill.
                return this.devices;
            }
        }

        public BritetorDevice OfflineDevice
        {
            get
            {
                return this.offlineDevice;
            }
        }

        /// <summary>
        /// The id is shifted left by 8 bits to make the chip id, e.g. 3 becomes 0x300 (768). A
        /// repeat of the current type returns at once; any other value first deletes the old native
        /// device.
        /// </summary>
        unsafe public void SetOfflineDeviceType(int offlineDeviceId)
        {
            BeldeFen.Das.DeviceManagement.BritetorDeviceManager.eChipId eChipId = (BeldeFen.Das.DeviceManagement.BritetorDeviceManager.eChipId)(offlineDeviceId << 8);
            if (this.m_pOfflineDevice != null)
            {
                if (this.m_pOfflineDevice->dwChipType == eChipId)
                {
                    return;
                }
                BritetorDeviceManagerBindings.DeleteDevice(this.m_pDeviceManager, this.m_pOfflineDevice->dwChipType);
                // Nulled right away, so an id of 0 leaves no pointer to a deleted device.
                this.m_pOfflineDevice = null;
            }
            if (offlineDeviceId != 0)
            {
                this.m_pOfflineDevice = BritetorDeviceManagerBindings.AddDevice(this.m_pDeviceManager, eChipId);
                if (this.offlineDevice == null)
                {
                    this.offlineDevice = new BritetorDevice(this.m_pOfflineDevice);
                }
                else
                {
                    // The existing wrapper is re-pointed rather than replaced, so a caller's
                    // reference to OfflineDevice keeps working after the type changes.
                    this.offlineDevice.SetUnmanagedDevice(this.m_pOfflineDevice);
                }
            }
            else if (this.offlineDevice != null)
            {
                // The wrapper is detached before it is dropped, so a caller still holding it no
                // longer points at the deleted native device.
                this.offlineDevice.SetUnmanagedDevice(null);
                this.offlineDevice = null;
            }
        }

        //////////////////////////////////////////////////////////////////////
        //  Device Change Notification

        public void EnableUsbDeviceChangeNotifications([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool enable)
        {
            // Enabling runs only while no timer exists, so repeated calls add no extra watchers or
            // handlers; the timer starts disabled and nothing here turns it on.
            if (enable)
            {
                if (this.scanTimer == null)
                {
                    this.scanTimer = new System.Timers.Timer();
                    this.scanTimer.Enabled = false;
                    this.scanTimer.Elapsed += new ElapsedEventHandler(scanTimer_Elapsed);
                    this.AddDiskHandler();
                    this.AddUsbHandler();
                }
            }
            else if (this.scanTimer != null)
            {
                this.watcherDisk.Stop();
                this.watcherDisk = null;
                this.watcherUsb.Stop();
                this.watcherUsb = null;
                this.scanTimer.Stop();
                // Removing a new delegate instance works, because delegates are equal when their
                // target and method match.
                this.scanTimer.Elapsed -= new ElapsedEventHandler(scanTimer_Elapsed);
                this.scanTimer = null;
            }
        }

        public event UsbDeviceChangedHandler UsbDeviceChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Synchronized locks on the instance, so an add and a remove running at the same
                // time do not lose a subscriber.
                this.usbDeviceChangedHandler = (UsbDeviceChangedHandler)Delegate.Combine(this.usbDeviceChangedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.usbDeviceChangedHandler = (UsbDeviceChangedHandler)Delegate.Remove(this.usbDeviceChangedHandler, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_UsbDeviceChanged()
        {
            // Copied into a local, so a remove on another thread between the null check and the
            // call cannot leave a null to invoke.
            UsbDeviceChangedHandler handler = this.usbDeviceChangedHandler;
            if (handler != null)
            {
                handler();
            }
        }

        public delegate void UsbDeviceChangedHandler();

        public bool RunningFlashDeviceAvailable
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.runningFlashDeviceAvailable;
            }
        }

        private void UsbChanged(object sender, EventArrivedEventArgs e)
        {
            // The event arguments are ignored; any USB event only asks for a delayed rescan.
            this.RequestPendingRescan(rescanDelay);
        }

        private void DiskChanged(object sender, EventArrivedEventArgs e)
        {
            this.RequestPendingRescan(rescanDelay);
        }

        private void scanTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is turned off before raising, so each request raises the event once.
            // System.Timers.Timer calls Elapsed on a thread-pool thread, so subscribers run there.
            this.scanTimer.Enabled = false;
            this.raise_UsbDeviceChanged();
        }

        //////////////////////////////////////////////////////////////////////
        //  Dispose
        #region IDisposable Members

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Resources are released only when disposing is true; a call with false does nothing.
            if (disposing)
            {
                // Notifications stop before native teardown, so the timer cannot raise
                // UsbDeviceChanged while the native manager is being destroyed.
                this.EnableUsbDeviceChangeNotifications(false);
                this.ReleaseNativeResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime that no finalization is needed once the object has been disposed.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
