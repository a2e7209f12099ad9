/*
 * Static bridge from the managed device manager to the native one: every member forwards its
 * arguments to a single Module1 function and hands back what it returns. Callers take the native
 * manager pointer from instance_ptr and pass it back into each call. The device pointers that
 * GetDevice and AddDevice return are native objects, which BritetorDeviceManager wraps and later
 * finds again by comparing addresses.
 */
using BeldeFen.Das.DeviceManagement;

namespace BeldeFen.Das.DotNetApi
{
    /// <summary>
    /// Binds the managed device manager to the native one; each call passes straight through and
    /// native return codes come back as BritetorErrorCode.
    /// </summary>
    internal static unsafe class BritetorDeviceManagerBindings
    {
        public static BeldeFen.Das.DeviceManagement.BritetorDeviceManager* instance_ptr
        {
            // Fetched from Module1 each time the property is read; nothing is cached in this
            // class.
            get { return Module1.DeviceManager_Get(); }
        }

        public static void Destroy() { Module1.DeviceManager_Destroy(); }

        /// <summary>
        /// ScanDevices and RescanDevices both call DeviceManager_Scan and differ only in its
        /// boolean: false for a scan, true for a rescan.
        /// </summary>
        public static BritetorErrorCode ScanDevices(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m)
        {
            return (BritetorErrorCode)Module1.DeviceManager_Scan(m, false);
        }

        public static BritetorErrorCode RescanDevices(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m)
        {
            return (BritetorErrorCode)Module1.DeviceManager_Scan(m, true);
        }

        /// <summary>
        /// Valid indexes for GetDevice run from 0 to this count minus 1, which is how
        /// CreateManagedDevices walks the list.
        /// </summary>
        public static int GetDeviceCount(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m) { return Module1.DeviceManager_DeviceCount(m); }

        public static BeldeFen.Das.DeviceManagement.BritetorDevice* GetDevice(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m, int index)
        {
            return Module1.DeviceManager_DeviceAt(m, index);
        }

        /// <summary>
        /// Devices are added and deleted by chip id, not by index or device pointer.
        /// </summary>
        public static BeldeFen.Das.DeviceManagement.BritetorDevice* AddDevice(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m, BeldeFen.Das.DeviceManagement.BritetorDeviceManager.eChipId chip)
        {
            return Module1.DeviceManager_AddDevice(m, chip);
        }

        public static void DeleteDevice(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m, BeldeFen.Das.DeviceManagement.BritetorDeviceManager.eChipId chip)
        {
            Module1.DeviceManager_DeleteDevice(m, chip);
        }

        /// <summary>
        /// One native name, DeviceManager_SupportCombi, serves as both getter and setter: the
        /// overload without a value reads the setting and the one with a value writes it.
        /// </summary>
        public static bool GetSupportCombiDevices(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m) { return Module1.DeviceManager_SupportCombi(m); }
        public static void SetSupportCombiDevices(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m, bool value) { Module1.DeviceManager_SupportCombi(m, value); }

        /// <summary>
        /// Each of the three flags is passed on separately, so any combination of udi, scsi and
        /// remote can be given in one call.
        /// </summary>
        public static void DisableAccessMethods(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m, bool udi, bool scsi, bool remote)
        {
            Module1.DeviceManager_DisableAccess(m, udi, scsi, remote);
        }

        public static void AllowAllSCSIVids(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m) { Module1.DeviceManager_AllowAllScsiVids(m); }

        public static void ScanForPhysicalDevicesAndVcds(BeldeFen.Das.DeviceManagement.BritetorDeviceManager* m, bool physicalDevices, bool virtualCDs)
        {
            Module1.DeviceManager_ScanFor(m, physicalDevices, virtualCDs);
        }
    }
}
