using System.Runtime.InteropServices;

using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Content;

namespace BeldeFen.Das.DotNetApi
{
    /// <summary>
    /// Keeps only the device pointer and touches no native password data. Its members return fixed
    /// values or do nothing.
    /// </summary>
    public class PasswordBlock : DataChangedHandler
    {
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;

        //*****************************************************************************
        // PasswordBlock
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe PasswordBlock(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            bool initialized = false;
            try
            {
                m_pDevice = pDevice;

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
        // ~PasswordBlock
        //
        // This destructor is a private method so that it cannot be called outside of
        // some other method in this wrapper. Rather, you must call Dispose() to free
        // the object.
        //*****************************************************************************
        private void destructor()
        {
        }

        //*****************************************************************************
        // PasswordCount
        //
        // Read/Write PasswordCount
        //*****************************************************************************
        public int PasswordCount
        {
            get
            {
                // Always 1. The setter discards its value and never sets DataEdited.
                return 1;
            }
            set
            {
            }
        }
  
        public void ClearPasswords()
        {
            // Does nothing, so no password state changes.
            return;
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
