// Stand-in for the native device layer behind BeldeFen.Das.DotNetApi: the simulated devices. Each device is one
// file "*.dev" in the folder named by DAS_DEVICES, in the key=value format of KeyFile (also used for .pfi/.pfw/.pcf/
// .ppi/.pfp files). Reads come from the file, writes change it, deleting the file unplugs the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using BeldeFen.Das.Config.StoredConfig;
using BeldeFen.Das.Common;
using BeldeFen.Das.Content;
using BeldeFen.Das.DeviceAccess;
using BeldeFen.Das.Registers;
using ChipCatalogue = BeldeFen.Das.DeviceConfiguration.Devices.Device;
using NativeDevice = BeldeFen.Das.DeviceManagement.BritetorDevice;

namespace BeldeFen.Das.DeviceManagement.Access
{
    public unsafe class Device
    {
        internal static readonly List<Device> All = new List<Device>();   // index is devNum
        public static readonly object Sync = new object();

        public readonly NativeDevice* Native;
        public readonly string Path;          // null for the offline device
        public KeyFile Flash;                 // what the device holds (the file's content)
        public bool Present, Rebooting;
        public string Password;               // password given by the last Authenticate
        // Working copy of the firmware keys, edited by the programs (the config is in Native->working)
        public KeyFile Work = new KeyFile();
        public static readonly string[] FirmwareKeys = { "Firmware", "FirmwareVersion", "FirmwareChipId", "FirmwareBuildTime", "FirmwareDetails" };

        Device(string path, int chipId)
        {
            Path = path;
            Native = (NativeDevice*)Marshal.AllocHGlobal(sizeof(NativeDevice));
            *Native = new NativeDevice();
            Native->devNum = All.Count;
            Native->vcd.devNum = All.Count;
            Native->flashInfo = &Native->flash;
            Native->flash.flashImage = &Native->image;
            Native->devConfigInfo = &Native->config;
            ConfigSector* w = &Native->working;
            Native->config.miscBlock = &w->Misc;
            Native->config.powerManagementBlock = &w->Power;
            Native->config.RaidBlock = &w->Raid;
            Native->config.cipherBlock = &w->Cipher;
            Native->config.FlashConfigBlock = &w->Flash;
            Native->config.usbBlock = &w->Usb;
            Flash = new KeyFile();
            if (path == null)
            {
                Flash["ChipId"] = "0x" + chipId.ToString("X4");
                Flash["ProductId"] = Flash["ChipId"];
            }
            All.Add(this);
        }

        public static Device Get(NativeDevice* p) { return p == null ? null : All[p->devNum]; }
        public static Device Get(int devNum) { return devNum >= 0 && devNum < All.Count ? All[devNum] : null; }

        public static Device CreateOffline(int chipId)
        {
            lock (Sync)
            {
                Device d = new Device(null, chipId);
                d.Refresh();
                d.ReadWorkingFromFlash();
                return d;
            }
        }

        public static string Folder { get { return Environment.GetEnvironmentVariable("DAS_DEVICES"); } }

        /// <summary>Lists the device files: plugged devices are marked present, the others absent.</summary>
        public static int Scan(List<IntPtr> found)
        {
            string folder = Folder;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return Status.Failed;
            lock (Sync)
            {
                string[] files = KeyFile.DeviceFiles();
                foreach (Device d in All)
                    if (d.Path != null && Array.IndexOf(files, d.Path) < 0) d.Present = false;
                foreach (string f in files)
                {
                    Device d = All.Find(x => x.Path == f);
                    bool isNew = d == null;
                    if (isNew) d = new Device(f, 0);
                    if (!d.Refresh()) continue;
                    if (d.UpdateVcdDrive()) d.Save();
                    if (isNew || !d.Present) d.ReadWorkingFromFlash();
                    d.Present = true;
                    found.Add((IntPtr)d.Native);
                }
                return files.Length == 0 ? Status.NoPortActivity : Status.OK;
            }
        }

        /// <summary>Re-reads the device file; the offline device keeps its in-memory flash. False (and the
        /// device unplugged) when the file is gone.</summary>
        public bool Refresh()
        {
            if (Path != null)
                try { Flash = KeyFile.Load(Path); }
                catch (IOException e) { Logger.Write("{0}: {1}", Path, e.Message); Present = false; return false; }
            int chip = ChipId;
            Native->dwChipType = (BritetorDeviceManager.eChipId)(chip << 8);
            Native->ids.ChipId = chip;
            Native->ids.DeviceId = chip;
            Native->ids.VendorId = Flash.Int("VendorId", ChipCatalogue.DefaultVendorId);
            Native->ids.ProductId = Flash.Int("ProductId", chip);
            Native->ids.ChipRevision = Flash.Int("Revision", 1);
            Native->detectedFlash.deviceModel = (uint)Flash.Int("FlashModel", ChipCatalogue.DefaultFlashModel);
            return true;
        }

        /// <summary>Writes the flash back to the device file.</summary>
        public void Save()
        {
            if (Path == null || !File.Exists(Path)) return;
            UpdateVcdDrive();
            Flash.Save(Path);
        }

        /// <summary>The virtual CD shows as a drive while the chip has one and the stored config enables and shows
        /// it (EnableVirtualCdSalt is VirtualCdShown); its letter is one no other device file, nor its own disk, uses.</summary>
        public bool UpdateVcdDrive()
        {
            string old = Flash.Get("VcdDrive", "");
            ConfigSector config = DeviceConfig();
            if (Attributes.HasFlag(ChipAttributes.VirtualCd) && config.Misc.EnableVirtualCd && config.Misc.EnableVirtualCdSalt)
            {
                HashSet<string> used = KeyFile.DriveLetters(Path);
                used.Add(Flash.Get("DiskLetter", ""));
                string letter = used.Contains(old) ? "" : old;
                for (char c = 'E'; letter.Length == 0 && c <= 'Z'; c++)
                    if (!used.Contains(c + ":")) letter = c + ":";
                Flash["VcdDrive"] = letter;
            }
            else
                Flash.Remove("VcdDrive");
            return Flash.Get("VcdDrive", "") != old;
        }

        public int ChipId { get { return Flash.Int("ChipId", 0); } }
        public ChipAttributes Attributes { get { return ChipCatalogue.AttributesOf(ChipId); } }
        public bool HasFirmware { get { return Flash.Get("FirmwareVersion", "").Length > 0; } }

        public DeviceMode Mode
        {
            get
            {
                if (Path == null || !Present || Rebooting) return DeviceMode.Offline;
                if (Native->detectedFlash.deviceModel == 0) return DeviceMode.NoDriver;   // flash chip not recognised
                return HasFirmware ? DeviceMode.Normal : DeviceMode.BootLoader;
            }
        }

        /// <summary>The config sector stored on the device, or the defaults when none is stored.</summary>
        public ConfigSector DeviceConfig()
        {
            byte[] b = Flash.Bytes("Config");
            return b.Length == sizeof(ConfigSector) ? FromBytes(b) : DefaultConfig();
        }

        public ConfigSector DefaultConfig()
        {
            ChipAttributes a = Attributes;
            ConfigSector c = new ConfigSector();
            c.Misc.SataPhySpeed = MiscellaneousConfigBlock.eSataSpeed.E_SATA_SPEED_3G;
            c.Misc.LargeHddSupport = true;
            c.Misc.EnableNCQ = !a.HasFlag(ChipAttributes.NcqDisabled);
            c.Misc.EnableSmart = a.HasFlag(ChipAttributes.SmartHealth);
            c.Misc.EnableSmartTemp = a.HasFlag(ChipAttributes.SmartTemperature);
            c.Misc.EnableVirtualCd = c.Misc.EnableVirtualCdSalt = a.HasFlag(ChipAttributes.VirtualCd);
            c.Misc.EnableSwitchUtilOnDisk = a.HasFlag(ChipAttributes.DiskConfiguration);
            c.Misc.UseLocalHddChipSn = !a.HasFlag(ChipAttributes.Raid);
            c.Raid.RaidMode = RaidConfigBlock.eRaidMode.RAID0;
            c.Raid.RebuildPriority = 0x80;
            c.Power.PcieSlotBusPowerEnable = a.HasFlag(ChipAttributes.BusPower);
            c.Usb.VendorId = (ushort)Native->ids.VendorId;
            c.Usb.ProductId = (ushort)Native->ids.ProductId;
            c.Usb.BusPower = a.HasFlag(ChipAttributes.BusPower);
            c.Usb.UasSupported = a.HasFlag(ChipAttributes.Uas);
            c.Flash.ExternalFlashModel = Native->detectedFlash.deviceModel;
            SetString(c.Usb.SerialNumber, Flash.Get("Serial", ""));
            SetString(c.Usb.Manufacturer, "BeldeFen");
            SetString(c.Usb.Product, ChipCatalogue.NameOf(ChipId));
            SetString(c.Usb.InquiryVendor, "BeldeFen");
            SetString(c.Usb.InquiryProduct, ChipCatalogue.NameOf(ChipId));
            return c;
        }

        public void ReadWorkingFromFlash()
        {
            Native->working = DeviceConfig();
            ReadFirmwareFromFlash();
        }

        public void ReadFirmwareFromFlash()
        {
            Copy(Flash, Work, FirmwareKeys, "Patch");
            if (HasFirmware && !Work.ContainsKey("FirmwareChipId")) Work["FirmwareChipId"] = Flash.Get("ChipId", "");
            SetPatchBounds();
        }

        public static void Copy(KeyFile from, KeyFile to, params object[] keys)
        {
            foreach (object o in keys)
                foreach (string k in o as string[] ?? new[] { (string)o })
                    if (from.ContainsKey(k)) to[k] = from[k]; else to.Remove(k);
        }

        /// <summary>Copies a firmware file's keys; a file without FirmwareChipId is for the chip its ChipId names.</summary>
        public static void CopyFirmwareFile(KeyFile file, KeyFile to)
        {
            Copy(file, to, FirmwareKeys);
            if (!file.ContainsKey("FirmwareChipId")) to["FirmwareChipId"] = file.Get("ChipId", "");
        }

        public void SetPatchBounds()
        {
            int fw = Work.Bytes("Firmware").Length, patch = Work.Bytes("Patch").Length;
            Native->image.IsValid = Work.Get("FirmwareVersion", "").Length > 0 || patch > 0;
            Native->image.AppFrom = patch > 0 ? (uint)fw : 0;
            Native->image.AppTo = patch > 0 ? (uint)(fw + patch) : 0;
        }

        public void WriteConfigToFlash()
        {
            ConfigSector c = Native->working;
            Flash.SetBytes("Config", ToBytes(c));
            // The device enumerates with what its descriptors now say.
            if (c.Usb.VendorId != 0) Flash["VendorId"] = "0x" + c.Usb.VendorId.ToString("X4");
            if (c.Usb.ProductId != 0) Flash["ProductId"] = "0x" + c.Usb.ProductId.ToString("X4");
            string sn = GetString(c.Usb.SerialNumber);
            if (sn.Length > 0) Flash["Serial"] = sn;
        }

        public void WriteFirmwareToFlash() { Copy(Work, Flash, FirmwareKeys, "Patch"); }

        /// <summary>A ROM chip keeps its ROM firmware: erasing removes its patch, configuration and virtual CD.</summary>
        public void Erase()
        {
            if (!Attributes.HasFlag(ChipAttributes.AppRom)) foreach (string k in FirmwareKeys) Flash.Remove(k);
            foreach (string k in new[] { "Config", "Patch", "Vcd", "VcdName" }) Flash.Remove(k);
        }

        /// <summary>Simulated re-enumeration after a reset: the device is off the bus for a moment.</summary>
        public void Reboot()
        {
            Rebooting = true;
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(1000);
                lock (Sync)
                {
                    Rebooting = false;
                    try { if (Refresh()) { Flash.Save(Path + ".tmp"); File.Delete(Path); File.Move(Path + ".tmp", Path); } }
                    catch (Exception e) { Logger.Write("{0}: {1}", Path, e.Message); }
                }
            });
        }

        public static byte[] ToBytes(ConfigSector c)
        {
            byte[] b = new byte[sizeof(ConfigSector)];
            fixed (byte* p = b) *(ConfigSector*)p = c;
            return b;
        }

        public static ConfigSector FromBytes(byte[] b)
        {
            fixed (byte* p = b) return *(ConfigSector*)p;
        }

        public static string GetString(char* s)
        {
            int n = 0;
            while (n < UsbDescriptorConfigBlock.StringLength && s[n] != 0) n++;
            return new string(s, 0, n);
        }

        public static void SetString(char* s, string v)
        {
            for (int i = 0; i < UsbDescriptorConfigBlock.StringLength; i++)
                s[i] = i < v.Length && i < UsbDescriptorConfigBlock.StringLength - 1 ? v[i] : '\0';
        }
    }
}
