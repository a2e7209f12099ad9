using System.Runtime.InteropServices;

using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Content;

namespace BeldeFen.Das.DotNetApi
{
    /// <summary>
    /// Read-only view of the flash configuration block. ExternalFlashModel packs the manufacturer
    /// into its upper 16 bits and the device type into its lower 16 bits.
    /// </summary>
    public class FlashBlock : DataChangedHandler
    {
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;
        unsafe FlashConfigBlock* m_pConfigBlock;

        //*****************************************************************************
        // FlashBlock
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe FlashBlock(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            bool initialized = false;
            try
            {
                m_pDevice = pDevice;
                m_pConfigBlock = m_pDevice->devConfigInfo->FlashConfigBlock;

                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    this.Dispose(true);
                }
            }
        }
        //*****************************************************************************
        // ~FlashBlock
        //
        // This destructor is a private method so that it cannot be called outside of
        // some other method in this wrapper. Rather, you must call Dispose() to free
        // the object.
        //*****************************************************************************
        private void destructor()
        {
        }

        //*****************************************************************************
        // DeviceManufacturer
        //
        // Read only DeviceManufacturer
        //*****************************************************************************
        public unsafe int DeviceManufacturer
        {
            get
            {
                // The unsigned shift keeps the result from going negative when bit 31 is set. For
                // example, 0xABCD1234 gives 0xABCD.
                return((int)((uint)m_pConfigBlock->ExternalFlashModel >> 16));
            }
        }

        //*****************************************************************************
        // DeviceType
        //
        // Read only DeviceType
        //*****************************************************************************
        public unsafe int DeviceType
        {
            get
            {
                // For example, 0xABCD1234 gives 0x1234.
                return((int)m_pConfigBlock->ExternalFlashModel & 0xFFFF);
            }
        }

        //*****************************************************************************
        // Dispose
        //
        // Dispose of resources
        //*****************************************************************************
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Clean up resources
                try
                {
                    destructor();
                }
                finally
                {
                    // Call Dispose of base class
                    base.Dispose(true);
                }
            }
            else
            {
                // Call Dispose of base class
                base.Dispose(false);
            }
        }
    }
}
