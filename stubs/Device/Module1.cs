// Stand-in for the native device layer behind BeldeFen.Das.DotNetApi: Module1 (the native entry points the
// wrappers call, short names included) and Britetor (per-device calls by device number). They act on the simulated
// devices of BeldeFen.Das.DeviceManagement.Access.Device.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BeldeFen.Das.Common;
using BeldeFen.Das.Content;
using BeldeFen.Das.DeviceAccess;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.DeviceManagement.Access;
using BeldeFen.Das.Flash;
using BeldeFen.Das.Flash.Chip;
using BeldeFen.Das.Registers;
using BeldeFen.Das.RegisterAccess;
using BeldeFen.Das.xml;
using NativeDevice = BeldeFen.Das.DeviceManagement.BritetorDevice;
using WriteFlags = BeldeFen.Das.Storage.StorageDevice.eWriteFlags;

public static unsafe partial class Module1
{
    static Device D(NativeDevice* p) { return Device.Get(p); }

    // ---- native buffers and handles: plain copies of their storage
    public static void NativeBuffer_Assign(void* e, void* s) { Buffer.MemoryCopy(s, e, 40, 40); }
    public static void NativeBuffer_Release(void* e) { for (int i = 0; i < 40; i++) ((byte*)e)[i] = 0; }
    public static void NativeHandle_Assign(void* e, void* s) { *(byte*)e = *(byte*)s; }

    // ---- device identity
    public static DeviceIdData* BritetorDevice_IdDataGet(NativeDevice* p) { return &p->ids; }
    public static int DeviceIdData_ChipIdGet(DeviceIdData* i) { return i->ChipId; }
    public static int DeviceIdData_DeviceIdGet(DeviceIdData* i) { return i->DeviceId; }
    public static int DeviceIdData_VendorIdGet(DeviceIdData* i) { return i->VendorId; }
    public static int DeviceIdData_ProductIdGet(DeviceIdData* i) { return i->ProductId; }
    public static int BritetorDevice_ChipRevisionGet(NativeDevice* p) { return p->ids.ChipRevision; }
    public static string BritetorDevice_NameGet(NativeDevice* p) { return BeldeFen.Das.DeviceConfiguration.Devices.Device.NameOf(p->ids.ChipId); }
    public static string BritetorDevice_SerialGet(NativeDevice* p) { return D(p).Flash.Get("Serial", ""); }
    public static string BritetorDevice_DiskSerialGet(NativeDevice* p) { return D(p).Flash.Get("DiskSerial", ""); }
    public static ChipAttributes BritetorDevice_AttributesGet(NativeDevice* p) { return D(p).Attributes; }
    public static bool BritetorDevice_Using1394(NativeDevice* p) { return D(p).Flash.Get("Bus", "USB").Equals("1394"); }

    // ---- device state
    public static DeviceMode BritetorDevice_StatusGet(NativeDevice* p) { return D(p).Mode; }
    public static bool BritetorDevice_IsOfflineDevice(NativeDevice* p) { return D(p).Path == null; }

    public static bool BritetorDevice_RunningDualFirmwareA(NativeDevice* p) { return D(p).Flash.Get("FirmwareBank", "A") == "A"; }

    /// <summary>Starts switching the firmware bank the device boots from; the device restarts into it.</summary>
    public static void BritetorDevice_RunningDualFirmwareA(NativeDevice* p, bool a)
    {
        AsyncCommands.Start(20, D(p), d =>
        {
            if (!d.Attributes.HasFlag(ChipAttributes.DualFirmware)) return Status.InvalidParameter;
            d.Flash["FirmwareBank"] = a ? "A" : "B";
            return Finish(d, (uint)WriteFlags.WriteAndReset, Status.OK);
        });
    }

    public static int BritetorDevice_Firmware_ChipIdIsValid(NativeDevice* p)
    {
        Device d = D(p);
        return d.Work.Int("FirmwareChipId", -1) == d.ChipId ? Status.OK : Status.Failed;
    }

    public static int BritetorSataDevice_PhyTestMode_Enter(NativeDevice* p, int port, int speedLimit, int pattern)
    {
        Device d = D(p);
        int ports = d.Attributes.HasFlag(ChipAttributes.Raid) ? 2 : 1;
        if (!d.Attributes.HasFlag(ChipAttributes.SataPhyTest) || port < 0 || port >= ports || speedLimit < 0 || pattern < 0)
            return Status.InvalidParameter;
        lock (Device.Sync)
        {
            if (d.Path != null && !d.Refresh()) return Status.NoDevice;
            d.Flash["SataPhyTest"] = string.Format("{0},{1},{2}", port, speedLimit, pattern);
            d.Save();
        }
        return Status.OK;
    }

    // ---- flash content: working copy <-> device
    public static DetectedFlashType* FlashDevice_Get(NativeDevice* p) { return &p->detectedFlash; }

    public static int AttachedFlashDevice_SetDeviceId(DetectedFlashType* f, uint model)
    {
        foreach (Device d in Device.All)
            if (&d.Native->detectedFlash == f)
                lock (Device.Sync) { if (d.Path != null && !d.Refresh()) return Status.NoDevice; d.Flash["FlashModel"] = "0x" + model.ToString("X8"); d.Save(); }
        f->deviceModel = model;
        return Status.OK;
    }

    public static int ConfigurationFlash_CopyDeviceToWorking(NativeDevice* p)
    {
        Device d = D(p);
        lock (Device.Sync) { if (d.Path != null && !d.Refresh()) return Status.NoDevice; d.Native->working = d.DeviceConfig(); }
        return Status.OK;
    }

    public static int ConfigurationFlash_ReadAsync(NativeDevice* p)
    {
        return AsyncCommands.Start(12, D(p), d => { d.Native->working = d.DeviceConfig(); return Status.OK; });
    }

    public static int DeviceFlash_ReadAsync(NativeDevice* p)
    {
        return AsyncCommands.Start(11, D(p), d => { d.ReadFirmwareFromFlash(); return Status.OK; });
    }

    public static int DeviceFlash_AllReadAsync(NativeDevice* p)
    {
        return AsyncCommands.Start(14, D(p), d => { d.ReadWorkingFromFlash(); return Status.OK; });
    }

    /// <summary>Flags: 1 resets the device after the write; 2 automatic, 4 no, 8 forced reconfiguration.</summary>
    public static int ConfigurationFlash_WriteAsync(NativeDevice* p, uint flags)
    {
        return AsyncCommands.Start(17, D(p), d => Finish(d, flags, WriteConfig(d, flags)));
    }

    public static int DeviceFlash_WriteAsync(NativeDevice* p, uint flags)
    {
        return AsyncCommands.Start(16, D(p), d => WriteFirmware(d, flags));
    }

    public static int DeviceFlash_AllWriteAsync(NativeDevice* p, uint flags)
    {
        return AsyncCommands.Start(19, D(p), d =>
        {
            int rc = WriteFirmware(d, flags & ~(uint)WriteFlags.WriteAndReset);
            return rc > 0 ? rc : Finish(d, flags, WriteConfig(d, flags));
        });
    }

    public static int DeviceFlash_EraseAsync(NativeDevice* p, bool configOnly)
    {
        return AsyncCommands.Start(22, D(p), d =>
        {
            if (configOnly) d.Flash.Remove("Config"); else d.Erase();
            d.Save();
            return Status.OK;
        });
    }

    static int WriteFirmware(Device d, uint flags)
    {
        if (BritetorDevice_Firmware_ChipIdIsValid(d.Native) != Status.OK || !d.Work.ContainsKey("FirmwareVersion"))
            return Status.NoValidFirmware;
        d.WriteFirmwareToFlash();
        return Finish(d, flags, Status.OK);
    }

    /// <summary>A change of RAID or encryption mode needs the disks reconfigured, as does a forced reconfiguration
    /// (flag 8, a reset); with reconfiguration disabled the config is still written and the result is the warning.</summary>
    static int WriteConfig(Device d, uint flags)
    {
        BeldeFen.Das.Config.StoredConfig.ConfigSector old = d.DeviceConfig();
        bool change = (flags & 8) != 0 || old.Raid.RaidMode != d.Native->working.Raid.RaidMode || old.Cipher.CipherMode != d.Native->working.Cipher.CipherMode;
        d.WriteConfigToFlash();
        if (change && (flags & 4) != 0) return Status.ReconfigurationRequired;
        if (change)
        {
            // Reconfigured disks start blank (partitions as the diskpart stand-in keeps them: Disk* keys).
            foreach (string k in new System.Collections.Generic.List<string>(d.Flash.Keys))
                if (k.StartsWith("Disk") && k != "DiskSerial" && k != "DiskSize") d.Flash.Remove(k);
            if (d.Native->working.Cipher.CipherMode != old.Cipher.CipherMode)
                d.Flash.Remove("Passwords");   // a new key: the old passwords no longer open the disk
        }
        return Status.OK;
    }

    static int Finish(Device d, uint flags, int rc)
    {
        d.Save();
        if ((flags & (uint)WriteFlags.WriteAndReset) != 0 && d.Path != null) d.Reboot();
        return rc;
    }

    // ---- asynchronous command status
    public static AsyncCommand* AsyncCommand_CurrentGet() { return AsyncCommands.Current; }
    public static int* AsyncCommand_StagePointerGet(AsyncCommand* c) { return &c->stage; }
    public static int* AsyncCommand_ExitCodePointerGet(AsyncCommand* c) { return &c->exitCode; }
    public static int AsyncCommand_ExitCodeGet(AsyncCommand* c) { return c->exitCode; }
    public static bool AsyncCommand_IsComplete(AsyncCommand* c) { return c->complete; }
    public static int AsyncCommand_ProgressGet() { return AsyncCommands.Current == null ? 0 : AsyncCommands.Current->progress; }

    // ---- image files (.pfi whole image, .pfw firmware, .pcf config, .ppi/.pfp ROM patch)
    public static int FlashImage_LoadFile(NativeDevice* p, string path, bool firmware, bool config, bool patch)
    {
        Device d = D(p);
        KeyFile k;
        try { k = KeyFile.Load(path); }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return Status.FileError; }
        if ((firmware && !k.ContainsKey("FirmwareVersion")) || (config && !k.ContainsKey("Config")) || (patch && !k.ContainsKey("Patch")))
            return Status.InvalidParameter;
        if (config)
        {
            byte[] c = k.Bytes("Config");
            if (c.Length != sizeof(BeldeFen.Das.Config.StoredConfig.ConfigSector)) return Status.InvalidParameter;
            p->working = Device.FromBytes(c);
        }
        if (firmware) Device.CopyFirmwareFile(k, d.Work);
        if (patch) Device.Copy(k, d.Work, "Patch");
        d.SetPatchBounds();
        return Status.OK;
    }

    public static int FlashImage_SaveFile(NativeDevice* p, string path, bool firmware, bool config, bool patch)
    {
        Device d = D(p);
        KeyFile k = new KeyFile();
        k["ChipId"] = "0x" + d.ChipId.ToString("X4");
        if (firmware) Device.Copy(d.Work, k, Device.FirmwareKeys);
        if (config) k.SetBytes("Config", Device.ToBytes(p->working));
        if (patch) Device.Copy(d.Work, k, "Patch");
        try { k.Save(path); }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return Status.FileError; }
        return Status.OK;
    }

    /// <summary>The patch is the difference between the application firmware and the device's ROM firmware.</summary>
    public static int AppRomPatch_Create(NativeDevice* p, string romFile, string appFile)
    {
        Device d = D(p);
        try
        {
            KeyFile rom = KeyFile.Load(romFile), app = KeyFile.Load(appFile);
            byte[] r = rom.Bytes("Firmware"), a = app.Bytes("Firmware"), patch = new byte[a.Length];
            for (int i = 0; i < a.Length; i++) patch[i] = (byte)(a[i] ^ (i < r.Length ? r[i] : 0));
            if (patch.Length == 0) return Status.InvalidParameter;
            Device.CopyFirmwareFile(rom, d.Work);
            Device.Copy(app, d.Work, "FirmwareVersion", "FirmwareBuildTime", "FirmwareDetails");
            d.Work.SetBytes("Patch", patch);
            d.SetPatchBounds();
            return Status.OK;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return Status.FileError; }
    }

    public static bool Firmware_IsAppRom(NativeDevice* p) { return D(p).Attributes.HasFlag(ChipAttributes.AppRom); }
    public static bool Firmware_IsDual(NativeDevice* p) { return D(p).Attributes.HasFlag(ChipAttributes.DualFirmware); }
    public static bool Firmware_Available(NativeDevice* p) { return D(p).Work.Get("FirmwareVersion", "").Length > 0; }
    public static bool Firmware_DevicePatched(NativeDevice* p) { return D(p).Flash.ContainsKey("Patch"); }

    /// <summary>key: Version, BuildTime or Details; of the working image, or of what the device holds.</summary>
    public static string Firmware_InfoGet(NativeDevice* p, string key, bool onDevice)
    {
        Device d = D(p);
        return (onDevice ? d.Flash : d.Work).Get("Firmware" + key, "");
    }

    // ---- USB descriptor strings of the working config
    public static string UsbDescriptor_StringGet(char* s) { return Device.GetString(s); }
    public static void UsbDescriptor_StringSet(char* s, string v) { Device.SetString(s, v ?? ""); }

    // ---- authentication: passwords are kept on the device as SHA-256 hashes
    static string Hash(string pw)
    {
        using (SHA256 sha = SHA256.Create())
            return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(pw ?? ""))).Replace("-", "");
    }

    static System.Collections.Generic.List<string> Passwords(Device d)
    {
        return new System.Collections.Generic.List<string>(d.Flash.Get("Passwords", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
    }

    static int SavePasswords(Device d, System.Collections.Generic.List<string> list)
    {
        if (list.Count == 0) d.Flash.Remove("Passwords"); else d.Flash["Passwords"] = string.Join(",", list.ToArray());
        d.Save();
        return Status.OK;
    }

    static Device AuthDevice(NativeDevice* p)
    {
        Device d = D(p);
        if (d.Path != null && d.Present) d.Refresh();
        return d.Attributes.HasFlag(ChipAttributes.Authentication) ? d : null;
    }

    public static int Authentication_MaxPasswords(NativeDevice* p) { return D(p).Attributes.HasFlag(ChipAttributes.Authentication) ? 4 : 0; }
    public static int Authentication_PasswordCount(NativeDevice* p) { lock (Device.Sync) { Device d = AuthDevice(p); return d == null ? 0 : Passwords(d).Count; } }

    public static bool Authentication_Authenticated(NativeDevice* p)
    {
        lock (Device.Sync)
        {
            Device d = AuthDevice(p);
            return d == null || Passwords(d).Count == 0 || (d.Password != null && Passwords(d).Contains(Hash(d.Password)));
        }
    }

    public static int Authentication_Authenticate(NativeDevice* p, string pw)
    {
        lock (Device.Sync)
        {
            Device d = AuthDevice(p);
            if (d == null) return Status.InvalidParameter;
            if (!Passwords(d).Contains(Hash(pw))) return Status.PasswordNotFound;
            d.Password = pw;
            return Status.OK;
        }
    }

    public static int Authentication_Deauthenticate(NativeDevice* p)
    {
        lock (Device.Sync)
        {
            Device d = AuthDevice(p);
            if (d == null || d.Password == null) return Status.DeauthenticateFailed;
            d.Password = null;
            return Status.OK;
        }
    }

    /// <summary>Sets the first password and a new encryption key; any earlier password is dropped.</summary>
    public static int Authentication_Initialise(NativeDevice* p, string pw, bool newKey)
    {
        lock (Device.Sync)
        {
            Device d = AuthDevice(p);
            if (d == null || string.IsNullOrEmpty(pw)) return Status.InvalidParameter;
            if (newKey || !d.Flash.ContainsKey("EncryptionKey"))
                d.Flash["EncryptionKey"] = Guid.NewGuid().ToString("N");
            d.Password = pw;
            return SavePasswords(d, new System.Collections.Generic.List<string> { Hash(pw) });
        }
    }

    /// <summary>op: 0 add, 1 modify, 2 delete; the existing password must be one the device holds.</summary>
    public static int Authentication_ChangePassword(NativeDevice* p, int op, string existing, string newPw)
    {
        lock (Device.Sync)
        {
            Device d = AuthDevice(p);
            if (d == null) return Status.InvalidParameter;
            System.Collections.Generic.List<string> list = Passwords(d);
            int i = list.IndexOf(Hash(existing));
            if (i < 0) return Status.PasswordNotFound;
            if (op != 2 && string.IsNullOrEmpty(newPw)) return Status.InvalidParameter;
            if (op == 0)
            {
                if (list.Count >= Authentication_MaxPasswords(p)) return Status.TooManyPasswords;
                if (list.Contains(Hash(newPw))) return Status.InvalidParameter;
                list.Add(Hash(newPw));
            }
            else if (op == 1) list[i] = Hash(newPw);
            else list.RemoveAt(i);
            if (op == 1 && d.Password == existing) d.Password = newPw;
            return SavePasswords(d, list);
        }
    }

    // ---- virtual CD
    public static VirtualCD* BritetorDevice_VirtualCdGet(NativeDevice* p) { return &p->vcd; }

    /// <summary>Reads the device files again, then looks for the device showing that drive letter.</summary>
    public static VirtualCD* VirtualCd_Find(string driveLetter)
    {
        string letter = (driveLetter ?? "").TrimEnd('\\', '/').ToUpperInvariant();
        Device.Scan(new System.Collections.Generic.List<IntPtr>());
        lock (Device.Sync)
            foreach (Device d in Device.All)
                if (d.Present && letter.Length > 0 && d.Flash.Get("VcdDrive", "").ToUpperInvariant() == letter)
                    return &d.Native->vcd;
        return null;
    }

    public static string VirtualCd_DriveLetter(VirtualCD* v) { return v == null ? "" : Device.Get(v->devNum).Flash.Get("VcdDrive", ""); }
    public static bool VirtualCd_IsAvailable(VirtualCD* v) { return v != null && VirtualCd_DriveLetter(v).Length > 0 && Device.Get(v->devNum).Present; }
    /// <summary>A virtual CD holds no handle of its own: it is part of its device.</summary>
    public static void VirtualCd_Release(VirtualCD* v) { }

    public static int VirtualCd_UpdateAsync(VirtualCD* v, string isoFile)
    {
        if (v == null) return Status.NoDevice;
        byte[] iso;
        try { iso = File.ReadAllBytes(isoFile); }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return Status.FileError; }
        Device dev = Device.Get(v->devNum);
        if (!dev.Attributes.HasFlag(ChipAttributes.VirtualCd)) return Status.InvalidParameter;
        return AsyncCommands.Start(8, dev, d =>
        {
            d.Flash.SetBytes("Vcd", iso);
            d.Flash["VcdName"] = Path.GetFileName(isoFile);
            d.Save();
            return Status.OK;
        });
    }

    // ---- flash catalogue
    public static FlashDirectory* GetFlashDirectory() { return FlashCatalogue.Directory; }
    public static FlashList* FlashDirectory_GetManufacturers(FlashDirectory* d) { return FlashCatalogue.List(0); }
    public static FlashList* FlashDirectory_GetOpcodes(FlashDirectory* d) { return FlashCatalogue.List(1); }
    public static FlashList* FlashDirectory_GetParameters(FlashDirectory* d) { return FlashCatalogue.List(2); }
    public static FlashList* FlashDirectory_GetDevices(FlashDirectory* d) { return FlashCatalogue.List(3); }
    public static int FlashManufacturers_Delete(FlashList* l, uint id) { return FlashCatalogue.Delete(l, id); }
    public static int FlashOpcodes_Delete(FlashList* l, uint id) { return FlashCatalogue.Delete(l, id); }
    public static int FlashParameters_Delete(FlashList* l, uint id) { return FlashCatalogue.Delete(l, id); }
    public static int FlashDevices_Delete(FlashList* l, uint key) { return FlashCatalogue.Delete(l, key); }
    public static uint FlashManufacturer_IdGet(FlashManufacturer* m) { return m->id; }
    public static void DestroyXmlParser(xmlParser* p, uint free) { if (free != 0) System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)p); }

    public static uint* FlashDeviceInfo_OpcodeSetIdPointerGet(FlashDeviceInfo* f) { return &f->opcodeSetId; }
    public static uint FlashDeviceInfo_OpcodeSetIdRead(uint* r) { return *r; }
    public static void FlashDeviceInfo_OpcodeSetIdSet(FlashDeviceInfo* f, uint v) { f->opcodeSetId = v; }
    public static uint* FlashDeviceInfo_ParameterSetIdPointerGet(FlashDeviceInfo* f) { return &f->parameterSetId; }
    public static uint FlashDeviceInfo_ParameterSetIdRead(uint* r) { return *r; }
    public static void FlashDeviceInfo_ParameterSetIdSet(FlashDeviceInfo* f, uint v) { f->parameterSetId = v; }

    public static byte FlashOpCode_OpCodeGet(FlashOpCode* o, FlashOpCode.OpCodeIndex i) { return o->codes[(int)i]; }
    public static void FlashOpCode_OpCodeSet(FlashOpCode* o, FlashOpCode.OpCodeIndex i, byte v) { o->codes[(int)i] = v; }

    public static uint FlashParameter_SectorSize(FlashParameter* p) { return p->SectorSize; }
    public static void FlashParameter_SectorSize(FlashParameter* p, uint v) { p->SectorSize = v; }
    public static uint FlashParameter_SectorCount(FlashParameter* p) { return p->SectorCount; }
    public static void FlashParameter_SectorCount(FlashParameter* p, uint v) { p->SectorCount = v; }
    public static uint FlashParameter_PageSize(FlashParameter* p) { return p->PageSize; }
    public static void FlashParameter_PageSize(FlashParameter* p, uint v) { p->PageSize = v; }
    public static uint FlashParameter_Frequency(FlashParameter* p) { return p->Frequency; }
    public static void FlashParameter_Frequency(FlashParameter* p, uint v) { p->Frequency = v; }
    public static byte FlashParameter_SpiMode(FlashParameter* p) { return p->SpiMode; }
    public static void FlashParameter_SpiMode(FlashParameter* p, byte v) { p->SpiMode = v; }
    public static byte FlashParameter_BusyBitMask(FlashParameter* p) { return p->BusyBitMask; }
    public static void FlashParameter_BusyBitMask(FlashParameter* p, byte v) { p->BusyBitMask = v; }
    public static byte FlashParameter_CompletionMask(FlashParameter* p) { return p->CompletionMask; }
    public static void FlashParameter_CompletionMask(FlashParameter* p, byte v) { p->CompletionMask = v; }
}

namespace BeldeFen.Das.DeviceManagement
{
    /// <summary>Per-device calls by device number.</summary>
    public static unsafe class Britetor
    {
        /// <summary>0 when the device holds a configuration sector.</summary>
        public static int DetectDeviceConfiguration(int devNum)
        {
            Device d = Device.Get(devNum);
            return d != null && (d.Path == null || d.Flash.ContainsKey("Config")) ? Status.OK : Status.Failed;
        }

        public static DetectedFlashType* GetDetectedFlashType(int devNum)
        {
            Device d = Device.Get(devNum);
            return d == null || d.Native->detectedFlash.deviceModel == 0 ? null : &d.Native->detectedFlash;
        }

        public static int InitConfigData7240(int devNum)
        {
            Device d = Device.Get(devNum);
            d.Native->working = d.DefaultConfig();
            return Status.OK;
        }

        public static bool IsUasSupported(int devNum)
        {
            Device d = Device.Get(devNum);
            return d.Attributes.HasFlag(ChipAttributes.Uas) && d.Native->working.Usb.UasSupported;
        }

        public static void SetManufacturerAndDevice(int devNum, uint model)
        {
            Device.Get(devNum).Native->working.Flash.ExternalFlashModel = model;
        }
    }
}
