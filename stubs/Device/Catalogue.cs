// Stand-in for the native device layer behind BeldeFen.Das.DotNetApi: the chip catalogue (what each chip id
// supports), the status codes the native calls return, and the layer's log.
using System;
using System.IO;
using BeldeFen.Das.Registers;

namespace BeldeFen.Das.Registers
{
    /// <summary>Feature bits of a chip, as its attribute register reports them.</summary>
    [Flags]
    public enum ChipAttributes
    {
        None = 0, Authentication = 1, Encryption = 2, Raid = 4, Plr = 8, VirtualCd = 0x10, BusPower = 0x20,
        Autopower = 0x40, Ipm = 0x80, SmartHealth = 0x100, SmartTemperature = 0x200, DiskConfiguration = 0x400,
        Uas = 0x800, UniqueInterfaceSerial = 0x1000, InquiryString = 0x2000, SataPhyTest = 0x4000,
        SyncCacheOverride = 0x8000, NcqDisabled = 0x10000, CanChangeU1 = 0x20000, AppRom = 0x40000, DualFirmware = 0x80000
    }
}

namespace BeldeFen.Das.DeviceConfiguration.Devices
{
    public static class Device
    {
        public const int DefaultVendorId = 0x2C5B;
        /// <summary>Flash chip a device file names no other (FlashModel): "SPI 8 Mbit" of bin/flashes.xml.</summary>
        public const int DefaultFlashModel = 0x00010014;
        const ChipAttributes Common = ChipAttributes.BusPower | ChipAttributes.Autopower | ChipAttributes.Ipm |
            ChipAttributes.SmartHealth | ChipAttributes.SmartTemperature | ChipAttributes.DiskConfiguration |
            ChipAttributes.Uas | ChipAttributes.UniqueInterfaceSerial | ChipAttributes.SataPhyTest |
            ChipAttributes.SyncCacheOverride | ChipAttributes.VirtualCd;
        const ChipAttributes Secure = ChipAttributes.Encryption | ChipAttributes.Authentication;

        public static ChipAttributes AttributesOf(int chipId)
        {
            switch (chipId)
            {
                case 0x3100: return Common | ChipAttributes.DualFirmware;
                case 0x3101: return Common | ChipAttributes.DualFirmware | Secure;
                case 0x3102: return Common | ChipAttributes.DualFirmware | Secure | ChipAttributes.Raid | ChipAttributes.Plr;
                case 0x3110: return Common | ChipAttributes.AppRom | ChipAttributes.InquiryString | ChipAttributes.CanChangeU1;
                case 0x3111: return Common | ChipAttributes.AppRom | ChipAttributes.InquiryString | ChipAttributes.CanChangeU1 | Secure;
                default: return ChipAttributes.None;
            }
        }

        public static string NameOf(int chipId) { return "OXU" + chipId.ToString("X4"); }
    }
}

namespace BeldeFen.Das.Common
{
    /// <summary>Return codes of the native calls (the values of BeldeFen.Das.DotNetApi.BritetorErrorCode).</summary>
    public static class Status
    {
        public const int OK = 0, Failed = 1, TooManyRequests = 4, TooManyThreads = 4, InvalidParameter = 5,
            FileError = 6, NoValidFirmware = 7, DeauthenticateFailed = 8, NoDevice = 10, NoPortActivity = 11,
            PasswordNotFound = 470, TooManyPasswords = 471, InProgress = 259, ReconfigurationRequired = -1;
    }
}

namespace BeldeFen.Das.DeviceManagement
{
    /// <summary>The layer's log: lines go to the file named by DAS_LOG, when it is set.</summary>
    public static class Logger
    {
        public static void Write(string format, params object[] args)
        {
            string path = Environment.GetEnvironmentVariable("DAS_LOG");
            if (!string.IsNullOrEmpty(path))
                try { File.AppendAllText(path, DateTime.Now.ToString("HH:mm:ss.fff ") + string.Format(format, args) + "\n"); }
                catch (IOException) { }
        }
    }
}
