// Stand-in for the native device layer behind BeldeFen.Das.DotNetApi: the native device manager (scan/rescan of
// the simulated devices in DAS_DEVICES, the in-memory offline devices, and the manager's access settings).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.DeviceManagement.Access;
using NativeDevice = BeldeFen.Das.DeviceManagement.BritetorDevice;

public static unsafe partial class Module1
{
    static BritetorDeviceManager* manager;
    static readonly List<IntPtr> found = new List<IntPtr>();
    static readonly Dictionary<BritetorDeviceManager.eChipId, IntPtr> offline = new Dictionary<BritetorDeviceManager.eChipId, IntPtr>();
    static bool supportCombi;
    static bool[] disabledAccess = new bool[3];

    public static BritetorDeviceManager* DeviceManager_Get()
    {
        if (manager == null)
        {
            manager = (BritetorDeviceManager*)Marshal.AllocHGlobal(sizeof(BritetorDeviceManager));
            manager->instance = 1;
        }
        return manager;
    }

    /// <summary>The native manager is shared by every managed one in the process and lives as long as it.</summary>
    public static void DeviceManager_Destroy() { }

    /// <summary>Lists the device files. While another command runs the layer is busy (TooManyRequests); with no
    /// DAS_DEVICES folder it fails; with an empty folder it reports no port activity.</summary>
    public static int DeviceManager_Scan(BritetorDeviceManager* m, bool rescan)
    {
        if (AsyncCommands.Busy) return Status.TooManyRequests;
        return AsyncCommands.RunNow(rescan ? 3 : 1, delegate
        {
            List<IntPtr> list = new List<IntPtr>();
            int rc = disabledAccess[0] && disabledAccess[1] ? Status.NoPortActivity : Device.Scan(list);
            if (rc == Status.OK || rc == Status.NoPortActivity)
            {
                found.Clear();
                found.AddRange(list);
            }
            return rc;
        });
    }

    public static int DeviceManager_DeviceCount(BritetorDeviceManager* m) { return found.Count; }
    public static NativeDevice* DeviceManager_DeviceAt(BritetorDeviceManager* m, int i) { return (NativeDevice*)found[i]; }

    public static NativeDevice* DeviceManager_AddDevice(BritetorDeviceManager* m, BritetorDeviceManager.eChipId chip)
    {
        IntPtr p;
        if (!offline.TryGetValue(chip, out p))
            offline[chip] = p = (IntPtr)Device.CreateOffline((int)chip >> 8).Native;
        return (NativeDevice*)p;
    }

    /// <summary>The memory stays: wrappers handed out earlier may still point at it.</summary>
    public static void DeviceManager_DeleteDevice(BritetorDeviceManager* m, BritetorDeviceManager.eChipId chip) { offline.Remove(chip); }

    public static bool DeviceManager_SupportCombi(BritetorDeviceManager* m) { return supportCombi; }
    public static void DeviceManager_SupportCombi(BritetorDeviceManager* m, bool v) { supportCombi = v; }
    public static void DeviceManager_DisableAccess(BritetorDeviceManager* m, bool udi, bool scsi, bool remote) { disabledAccess = new[] { udi, scsi, remote }; }
    /// <summary>The simulated devices are not filtered by SCSI vendor id, so every one is already allowed.</summary>
    public static void DeviceManager_AllowAllScsiVids(BritetorDeviceManager* m) { }
    /// <summary>A one-off scan: physical devices refresh the device list, virtual CDs their drive letters.</summary>
    public static void DeviceManager_ScanFor(BritetorDeviceManager* m, bool physical, bool vcds)
    {
        List<IntPtr> list = new List<IntPtr>();
        int rc = physical || vcds ? Device.Scan(list) : Status.OK;
        if (physical && (rc == Status.OK || rc == Status.NoPortActivity))
        {
            found.Clear();
            found.AddRange(list);
        }
    }
}
