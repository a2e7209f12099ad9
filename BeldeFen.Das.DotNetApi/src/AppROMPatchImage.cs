using System.Runtime.InteropServices;

using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Content;

namespace BeldeFen.Das.DotNetApi
{
    /// <summary>
    /// Reports whether the device's flash image carries an application ROM patch. Its value is
    /// never cached.
    /// </summary>
    public partial class AppROMPatchImage : DataChangedHandler
    {
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;
        //*****************************************************************************
        // AppROMPatchImage
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe AppROMPatchImage(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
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
        // ~AppROMPatchImage
        //
        // This destructor is a private method so that it cannot be called outside of
        // some other method in this wrapper. Rather, you must call Dispose() to free
        // the object.
        //*****************************************************************************
        private void destructor()
        {
        }

        //*****************************************************************************
        // PatchAvailable
        //
        // Read-only PatchAvailable
        //*****************************************************************************
        public unsafe bool PatchAvailable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Requires a valid image that also has at least one non-zero bound. A valid image
                // whose two bounds are both 0 counts as having no patch.
                return (m_pDevice->flashInfo->flashImage->IsValid && ( m_pDevice->flashInfo->flashImage->AppFrom != 0 || m_pDevice->flashInfo->flashImage->AppTo != 0));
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
