/*
 * Wraps one shared native device pointer to report the flash part detected on it, to set its
 * manufacturer and device codes, and to hand out a FlashImage built once over the same pointer.
 * Manufacturer and device travel as one 32-bit model value, with the manufacturer in the high 16
 * bits and the device in the low 16 bits, both when written and when read back.
 */
using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Content;

namespace BeldeFen.Das.DotNetApi
{
    public partial class AttachedFlashDevice
    {
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;

        FlashImage flashContent;

        //*****************************************************************************
        // AttachedFlashDevice
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe AttachedFlashDevice(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            m_pDevice = pDevice;

            // The FlashImage is created once here, and FlashContent returns this same instance for
            // the life of this object.
            flashContent = new FlashImage(m_pDevice);
        }
        
        public unsafe void SetManufacturerAndDevice(int manufacturer, int device)
        {
            // Example: manufacturer 1 and device 2 pack to 0x00010002. device is OR-ed in without
            // a mask, so only a device value that fits in 16 bits stays clear of the manufacturer
            // half.
            Britetor.SetManufacturerAndDevice(m_pDevice->devNum, (uint)( manufacturer << 16 | device));
        }

        //*****************************************************************************
        // FlashContent
        //
        // Read FlashContent
        //*****************************************************************************
        public FlashImage FlashContent
        {
            get 
            { 
                return this.flashContent; 
            }
        }

        //*****************************************************************************
        // DetectedDeviceManufacturer
        //
        // Read-only DetectedDeviceManufacturer
        //*****************************************************************************
        public unsafe int DetectedDeviceManufacturer
        {
            get
            {
                // A null result means no flash type has been detected, which is reported as -1;
                // the next line calls GetDetectedFlashType again to read the model.
                if (Britetor.GetDetectedFlashType(m_pDevice->devNum) != null)
                {
                    // Example: deviceModel 0x00010002 gives 1 here. The & 0xFFFF clears any sign
                    // bits left by shifting the int, so a model with its top bit set still gives a
                    // value from 0 to 65535.
                    return ((int)Britetor.GetDetectedFlashType(m_pDevice->devNum)->deviceModel >> 16) & 0xFFFF;
                }
                else
                {
                    return -1;
                }
            }
        }

        //*****************************************************************************
        // DetectedDeviceType
        //
        // Read-only DetectedDeviceType
        //*****************************************************************************
        public unsafe int DetectedDeviceType
        {
            get
            {
                if (Britetor.GetDetectedFlashType(m_pDevice->devNum) != null)
                {
                    // Example: deviceModel 0x00010002 gives 2 here, the low half of the same value
                    // that DetectedDeviceManufacturer splits.
                    return (int)Britetor.GetDetectedFlashType(m_pDevice->devNum)->deviceModel & 0xFFFF;
                }
                else
                {
                    return -1;
                }
            }
        }
    }
}
