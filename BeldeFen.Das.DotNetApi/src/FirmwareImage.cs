using System.Runtime.InteropServices;

using BeldeFen.Das.DeviceManagement;

namespace BeldeFen.Das.DotNetApi
{
    /// <summary>
    /// The firmware part of the working flash image: what a firmware file loaded or the last read
    /// from the device put there, and what WriteFirmwareToFlashAsync writes. The Device* members
    /// describe the firmware the device itself holds.
    /// </summary>
    public class FirmwareImage : DataChangedHandler
    {
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;

        //*****************************************************************************
        // FirmwareImage
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe FirmwareImage(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            m_pDevice = pDevice;
        }

        // The working image holds a firmware
        public unsafe bool FirmwareAvailable { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.Firmware_Available(m_pDevice); } }

        // The chip runs from ROM and takes an application ROM patch
        public unsafe bool IsDeviceAppROM { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.Firmware_IsAppRom(m_pDevice); } }

        // The device holds an application ROM patch
        public unsafe bool IsDeviceAppROMPatched { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.Firmware_DevicePatched(m_pDevice); } }

        // The chip keeps two firmware banks
        public unsafe bool IsDeviceDualFirmware { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.Firmware_IsDual(m_pDevice); } }

        // Version, build date and description; empty when there is no firmware
        public unsafe string Version { get { return Module1.Firmware_InfoGet(m_pDevice, "Version", false); } }
        public unsafe string BuildTime { get { return Module1.Firmware_InfoGet(m_pDevice, "BuildTime", false); } }
        public unsafe string Details { get { return Module1.Firmware_InfoGet(m_pDevice, "Details", false); } }
        public unsafe string DeviceVersion { get { return Module1.Firmware_InfoGet(m_pDevice, "Version", true); } }
        public unsafe string DeviceBuildTime { get { return Module1.Firmware_InfoGet(m_pDevice, "BuildTime", true); } }
        public unsafe string DeviceDetails { get { return Module1.Firmware_InfoGet(m_pDevice, "Details", true); } }

        //*****************************************************************************
        // LoadFile / SaveFile
        //
        // Firmware file (.pfw) to and from the working image
        //*****************************************************************************
        public unsafe BritetorErrorCode LoadFile(string fileName)
        {
            BritetorErrorCode rc = (BritetorErrorCode)Module1.FlashImage_LoadFile(m_pDevice, fileName, true, false, false);
            if (rc == BritetorErrorCode.Success)
                DataEdited = true;
            return rc;
        }

        public unsafe BritetorErrorCode SaveFile(string fileName)
        {
            return (BritetorErrorCode)Module1.FlashImage_SaveFile(m_pDevice, fileName, true, false, false);
        }
    }
}
