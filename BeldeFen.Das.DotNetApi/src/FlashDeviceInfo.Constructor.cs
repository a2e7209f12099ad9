using BeldeFen.Das.Flash;

namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashDeviceInfo
    {
        /// <summary>
        /// Adds a new flash device to the native directory under the manufacturer's id.
        /// </summary>
        public unsafe FlashDeviceInfo(int manufacturerId, int deviceId, string deviceName)
            : this(FlashCatalogue.CreateDevice((uint)(manufacturerId << 16 | (deviceId & 0xFFFF)), deviceName))
        {
        }

        public unsafe string DeviceName
        {
            get
            {
                return FlashCatalogue.Text(this.m_pFlashInfo, 0);
            }
            set
            {
                FlashCatalogue.SetText(this.m_pFlashInfo, 0, value);
            }
        }
    }
}
