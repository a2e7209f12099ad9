// Stand-in for the native device layer behind BeldeFen.Das.DotNetApi: the native structs and enums that the
// managed wrappers reach through pointers. Every struct lives in unmanaged memory owned by the stand-in.
using BeldeFen.Das.Content;
using BeldeFen.Das.Flash.Chip;
using BeldeFen.Das.Storage.Flash;
using BeldeFen.Das.Config.StoredConfig;
using BeldeFen.Das.RegisterAccess;

namespace BeldeFen.Das.DeviceAccess
{
    /// <summary>What the device is running: 0 means it is not on the bus (offline).</summary>
    public enum DeviceMode { Offline = 0, Normal = 1, BootLoader = 2, NoDriver = 3 }
}

namespace BeldeFen.Das.Storage
{
    public static class StorageDevice
    {
        public enum eWriteFlags : uint { WriteOnly = 0, WriteAndReset = 1 }
    }
}

namespace BeldeFen.Das.Content
{
    public struct MiscellaneousConfigBlock
    {
        public enum eSataSpeed { E_SATA_SPEED_1_5G = 0, E_SATA_SPEED_3G = 1, E_SATA_SPEED_6G = 2 }
        public enum eOrbSplit { E_OB_SPLIT_2COMMANDS = 0, E_OB_SPLIT_4COMMANDS, E_OB_SPLIT_8COMMANDS, E_OB_SPLIT_16COMMANDS }
        public eSataSpeed SataPhySpeed;
        public eOrbSplit ReadOrbSplit, WriteOrbSplit;
        public bool ReadOrbSplitEnable, WriteOrbSplitEnable, LargeHddSupport, EnableNCQ, DisableCacheFlush, DisableLinkIdle,
            EnableMediumSleep, Force4kSupport, EnableSmart, EnableSmartTemp, UseLocalHddChipSn, EnableVirtualCd,
            EnableVirtualCdSalt, EnableSwitchUtilOnDisk, UniqueInterfaceSn;
    }

    public struct PowerManagementConfigBlock
    {
        public enum IPMValue { LSTATE_OFF = 0, LSTATE_METHOD1, LSTATE_METHOD2, LSTATE_METHOD3 }
        public bool PcieSlotBusPowerEnable, AutomaticPowerOnHddEnable;
        public IPMValue InterfacePowerMode;
    }

    public struct RaidConfigBlock
    {
        public enum eRaidMode { RAID0 = 0, RAID1 = 1, JBOD = 0xFF }
        public eRaidMode RaidMode;
        public byte RebuildPriority;
    }

    public struct CipherConfigBlock
    {
        public enum eKeyLength { KEY_128 = 0, KEY_256 = 1 }
        public enum eCipherMode { DISABLED = 0, ECB, CBC, XTS }
        public eKeyLength KeyLength;
        public eCipherMode CipherMode;
    }

    public struct FlashConfigBlock
    {
        /// <summary>Manufacturer id in the upper 16 bits, device type in the lower 16.</summary>
        public uint ExternalFlashModel;
    }

    /// <summary>USB descriptor and SCSI inquiry fields; strings are zero-terminated UTF-16.</summary>
    public unsafe struct UsbDescriptorConfigBlock
    {
        public const int StringLength = 65;   // 64 characters and the terminator
        public ushort VendorId, ProductId;
        public bool BusPower, UasSupported;
        public fixed char SerialNumber[StringLength];
        public fixed char Manufacturer[StringLength];
        public fixed char Product[StringLength];
        public fixed char InquiryVendor[StringLength];
        public fixed char InquiryProduct[StringLength];
    }

    /// <summary>Header of the flash image: the bounds of the application ROM patch within it.</summary>
    public struct FlashImageHeader
    {
        public bool IsValid;
        public uint AppFrom, AppTo;
    }
}

namespace BeldeFen.Das.Config.StoredConfig
{
    /// <summary>The whole configuration sector, stored byte for byte in device, .pcf and .pfi files.</summary>
    public struct ConfigSector
    {
        public MiscellaneousConfigBlock Misc;
        public PowerManagementConfigBlock Power;
        public RaidConfigBlock Raid;
        public CipherConfigBlock Cipher;
        public FlashConfigBlock Flash;
        public UsbDescriptorConfigBlock Usb;
    }

    public unsafe struct DevConfigInfo
    {
        public MiscellaneousConfigBlock* miscBlock;
        public PowerManagementConfigBlock* powerManagementBlock;
        public RaidConfigBlock* RaidBlock;
        public CipherConfigBlock* cipherBlock;
        public FlashConfigBlock* FlashConfigBlock;
        public UsbDescriptorConfigBlock* usbBlock;
    }
}

namespace BeldeFen.Das.Storage.Flash
{
    public unsafe struct FlashInfo
    {
        public FlashImageHeader* flashImage;
    }
}

namespace BeldeFen.Das.Flash.Chip
{
    public struct DetectedFlashType
    {
        public uint deviceModel;
    }
}

namespace BeldeFen.Das.RegisterAccess
{
    public struct DeviceIdData
    {
        public int ChipId, DeviceId, VendorId, ProductId, ChipRevision;
    }
}

namespace BeldeFen.Das.DeviceManagement
{
    public struct BritetorDeviceManager
    {
        /// <summary>Chip type: the chip id shifted left by 8.</summary>
        public enum eChipId : uint { Unknown = 0, OXU3100 = 0x310000, OXU3101 = 0x310100, OXU3102 = 0x310200, OXU3110 = 0x311000, OXU3111 = 0x311100 }
        public int instance;
    }

    public struct VirtualCD
    {
        public int devNum;
    }

    /// <summary>One device as the native layer holds it. The pointers point into the same allocation.</summary>
    public unsafe struct BritetorDevice
    {
        public int devNum;
        public BritetorDeviceManager.eChipId dwChipType;
        public DevConfigInfo* devConfigInfo;
        public FlashInfo* flashInfo;
        public DeviceIdData ids;
        public DetectedFlashType detectedFlash;
        public FlashImageHeader image;
        public VirtualCD vcd;
        public FlashInfo flash;
        public DevConfigInfo config;
        public ConfigSector working;
    }
}
