using NativeInterop;

namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashDeviceInfo
    {
        /// <summary>
        /// Holds a pointer into native memory that this class neither allocates nor frees, so the
        /// native record must outlive this wrapper.
        /// </summary>
        private unsafe BeldeFen.Das.Flash.FlashDeviceInfo *m_pFlashInfo;

        public unsafe FlashDeviceInfo(BeldeFen.Das.Flash.FlashDeviceInfo *pFlashInfo)
        {
            this.m_pFlashInfo = pFlashInfo;
        }

        /// <summary>
        /// The setter casts to uint, so a negative value is reinterpreted rather than rejected.
        /// </summary>
        public unsafe int OpcodeSetId
        {
            get
            {
                return (int)Module1.ajn(Module1.ajm(this.m_pFlashInfo));
            }
            set
            {
                Module1.ajl(this.m_pFlashInfo, (uint)value);
            }
        }

        public unsafe int ParameterSetId
        {
            get
            {
                return (int)Module1.ajk(Module1.ajj(this.m_pFlashInfo));
            }
            set
            {
                Module1.aji(this.m_pFlashInfo, (uint)value);
            }
        }
        public override string ToString()
        {
            return DeviceName;
        }
    }
}
