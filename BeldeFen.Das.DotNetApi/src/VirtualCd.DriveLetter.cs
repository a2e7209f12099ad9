using BeldeFen.Das.DeviceManagement;

namespace BeldeFen.Das.DotNetApi
{
    public partial class VirtualCd
    {
        /// <summary>
        /// Opens the virtual CD that shows as the given drive letter, e.g. "E:". No device pointer
        /// is kept, so GetVirtualCd returns the CD found here (null when no device has that drive).
        /// </summary>
        public unsafe VirtualCd(string driveLetter)
        {
            m_pDevice = null;
            m_pVirtualCd = Module1.VirtualCd_Find(driveLetter);
        }

        public unsafe bool IsAvailable
        {
            get
            {
                return Module1.VirtualCd_IsAvailable(GetVirtualCd());
            }
        }

        public unsafe string DriveLetter
        {
            get
            {
                return Module1.VirtualCd_DriveLetter(GetVirtualCd());
            }
        }

        /// <summary>
        /// Starts writing the ISO image to the virtual CD; AsyncCommandStatus reports progress and
        /// the exit code.
        /// </summary>
        public unsafe BritetorErrorCode UpdateImageAsync(string isoFile)
        {
            return (BritetorErrorCode)Module1.VirtualCd_UpdateAsync(GetVirtualCd(), isoFile);
        }

        private unsafe void ReleaseVirtualCd()
        {
            Module1.VirtualCd_Release(m_pVirtualCd);
            m_pVirtualCd = null;
        }
    }
}
