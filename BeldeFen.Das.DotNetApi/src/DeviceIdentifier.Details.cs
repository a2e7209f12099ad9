namespace BeldeFen.Das.DotNetApi
{
    public partial class DeviceIdentifier
    {
        /// <summary>
        /// The chip's name, e.g. "OXU3101" for chip id 0x3101.
        /// </summary>
        public unsafe string DisplayName
        {
            get
            {
                return Module1.BritetorDevice_NameGet(m_pDevice);
            }
        }

        /// <summary>
        /// The serial number the device reports on the bus.
        /// </summary>
        public unsafe string SerialNumber
        {
            get
            {
                return Module1.BritetorDevice_SerialGet(m_pDevice);
            }
        }

        /// <summary>
        /// The serial number of the disk behind the bridge; empty when no disk is attached.
        /// </summary>
        public unsafe string DiskSerialNumber
        {
            get
            {
                return Module1.BritetorDevice_DiskSerialGet(m_pDevice);
            }
        }

        public unsafe int ChipRevision
        {
            get
            {
                return Module1.BritetorDevice_ChipRevisionGet(m_pDevice);
            }
        }
    }
}
