/*
 * Wraps a native device pointer and exposes its chip, device, vendor and product numbers. Each
 * property fetches the device's id data through Module1 every time it is read, and nothing is
 * cached. Each instance also takes a sequence number from a static counter. UniqueDisplayName
 * appends that number so that wrappers created later can be told apart from the first one.
 */
using System;
using System.Runtime.InteropServices;
using BeldeFen.Das.DeviceManagement;

namespace BeldeFen.Das.DotNetApi
{
    public partial class DeviceIdentifier : IDisposable
    {
        private unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;
        private int instanceId;
        /// <summary>
        /// The counter is shared by all instances and counts up from 0 for the whole process.
        /// </summary>
        private static int idCount = 0;

        public unsafe DeviceIdentifier(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            m_pDevice = pDevice;
            // Post-increment hands out the current value and then advances the counter. The first
            // instance gets 0 and the second gets 1.
            instanceId = idCount++;
        }

        private void DisposeManaged()
        {
        }

        public unsafe int ChipId
        {
            get
            {
                // The id data is fetched from the device on each read, so the value follows
                // whatever the device reports at that moment. The pointer is used without a null
                // check.
                return Module1.DeviceIdData_ChipIdGet(Module1.BritetorDevice_IdDataGet(m_pDevice));
            }
        }

        public unsafe int DeviceId
        {
            get
            {
                return Module1.DeviceIdData_DeviceIdGet(Module1.BritetorDevice_IdDataGet(m_pDevice));
            }
        }

        public unsafe int VendorId
        {
            get
            {
                return Module1.DeviceIdData_VendorIdGet(Module1.BritetorDevice_IdDataGet(m_pDevice));
            }
        }

        public unsafe int ProductId
        {
            get
            {
                return Module1.DeviceIdData_ProductIdGet(Module1.BritetorDevice_IdDataGet(m_pDevice));
            }
        }

        public string UniqueDisplayName
        {
            get
            {
                string result;
                // Instance 0 keeps the plain name. For example, instanceId 2 with DisplayName "X"
                // gives "X [2]".
                if (instanceId != 0)
                {
                    result = $"{DisplayName} [{instanceId}]";
                }
                else
                {
                    result = DisplayName;
                }
                return result;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
