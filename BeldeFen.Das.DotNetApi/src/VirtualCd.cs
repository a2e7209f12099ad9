/*
 * Gives access to the virtual CD of a native device. The CD pointer is looked up on the device
 * each time it is needed, and the stored pointer is used when no device was given. Dispose(true)
 * calls ReleaseVirtualCd.
 */
using System;
using System.Runtime.InteropServices;
using BeldeFen.Das.DeviceManagement;

namespace BeldeFen.Das.DotNetApi
{
    public partial class VirtualCd : IDisposable
    {
        private unsafe VirtualCD* m_pVirtualCd;
        private unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;
        public unsafe VirtualCd(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            m_pDevice = pDevice;
            // Starts null, so without a device GetVirtualCd returns null.
            m_pVirtualCd = (VirtualCD*)0;
        }

        private unsafe VirtualCD* GetVirtualCd()
        {
            VirtualCD* result;
            // A device, when present, takes precedence and is queried on each call instead of
            // being cached.
            if (m_pDevice != null)
            {
                result = Module1.BritetorDevice_VirtualCdGet(m_pDevice);
            }
            else
            {
                result = m_pVirtualCd;
            }
            return result;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // ReleaseVirtualCd runs only on the disposing path, reached through Dispose().
                ReleaseVirtualCd();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
