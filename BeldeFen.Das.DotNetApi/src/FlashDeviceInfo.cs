/*
 * Wraps a pointer to a native flash device record and exposes its opcode-set and parameter-set ids
 * as ints through Module1 accessors. ToString returns DeviceName.
 */
using NativeInterop;

namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashDeviceInfo
    {
        private unsafe BeldeFen.Das.Flash.FlashDeviceInfo *m_pFlashInfo;

        /// <summary>
        /// The pointer is stored as given, with no null check, and every accessor dereferences it.
        /// </summary>
        public unsafe FlashDeviceInfo(BeldeFen.Das.Flash.FlashDeviceInfo *pFlashInfo)
        {
            this.m_pFlashInfo = pFlashInfo;
        }

        public unsafe int OpcodeSetId
        {
            get
            {
                // Reads through a field pointer but writes through a direct setter. The uint
                // result is cast to int, so values above int.MaxValue come back negative.
                return (int)Module1.FlashDeviceInfo_OpcodeSetIdRead(Module1.FlashDeviceInfo_OpcodeSetIdPointerGet(this.m_pFlashInfo));
            }
            set
            {
                // A negative value wraps on the cast, for example -1 becomes 4294967295.
                Module1.FlashDeviceInfo_OpcodeSetIdSet(this.m_pFlashInfo, (uint)value);
            }
        }

        public unsafe int ParameterSetId
        {
            get
            {
                return (int)Module1.FlashDeviceInfo_ParameterSetIdRead(Module1.FlashDeviceInfo_ParameterSetIdPointerGet(this.m_pFlashInfo));
            }
            set
            {
                Module1.FlashDeviceInfo_ParameterSetIdSet(this.m_pFlashInfo, (uint)value);
            }
        }
        public override string ToString()
        {
            return DeviceName;
        }
    }
}
