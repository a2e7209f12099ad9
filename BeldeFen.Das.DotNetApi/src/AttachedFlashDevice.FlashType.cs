/*
 * Reads the flash chip's manufacturer and device codes from the flash settings of the
 * configuration sector in the device's working flash content; both properties only pass the stored
 * numbers through.
 */
namespace BeldeFen.Das.DotNetApi
{
    public partial class AttachedFlashDevice
    {
        //*****************************************************************************
        // DeviceManufacturer / DeviceType
        //
        // The flash chip the working configuration names (see SetManufacturerAndDevice)
        //*****************************************************************************
        public int DeviceManufacturer
        {
            get
            {
                return this.flashContent.ConfigSector.FlashSettings.DeviceManufacturer;
            }
        }

        public int DeviceType
        {
            get
            {
                return this.flashContent.ConfigSector.FlashSettings.DeviceType;
            }
        }
    }
}
