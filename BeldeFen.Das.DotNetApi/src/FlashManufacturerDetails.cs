/*
 * Wraps a native manufacturer record and holds a managed dictionary of its devices, keyed by
 * device id. RemoveDevice deletes the device from the global native device list first. It drops
 * the dictionary entry only when that deletion succeeds, which keeps the two in step.
 */
using NativeInterop;
using BeldeFen.Das.Flash;
using System.Collections.Generic;

namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashManufacturerDetails
    {
        private unsafe FlashManufacturer* m_pManufacturer;
        /// <summary>
        /// Starts empty in the constructor.
        /// </summary>
        private Dictionary<int, FlashDeviceInfo> devices;

        public unsafe FlashManufacturerDetails(FlashManufacturer* pManufacturer)
        {
            this.m_pManufacturer = pManufacturer;
            this.devices = new Dictionary<int, FlashDeviceInfo>();

        }
        /// <summary>
        /// Hands out the live dictionary, so callers' changes alter this object's state directly.
        /// </summary>
        public Dictionary<int, FlashDeviceInfo> Devices
        {
            get
            {
                return this.devices;
            }
        }
        public override string ToString()
        {
            return ManufacturerName;
        }

        public unsafe BritetorErrorCode RemoveDevice(int deviceId)
        {
            // << binds tighter than |, so the key is deviceId in the low bits with the
            // manufacturer id shifted into the upper 16. For example, device 0x12 of manufacturer
            // 0x1F gives 0x001F0012.
            BritetorErrorCode errorCode = (BritetorErrorCode)Module1.FlashDevices_Delete(Module1.FlashDirectory_GetDevices(Module1.GetFlashDirectory()), (uint)deviceId | Module1.FlashManufacturer_IdGet(this.m_pManufacturer) << 16);
            // On failure the dictionary is left untouched. Removing an id that is absent from it
            // is a no-op.
            if (errorCode == BritetorErrorCode.Success)
            {
                this.Devices.Remove(deviceId);
            }
            return errorCode;
        }
    }
}
