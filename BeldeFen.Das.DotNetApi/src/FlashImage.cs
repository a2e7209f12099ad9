/*
 * Represents the whole flash content of one device as three parts built over the same native
 * device pointer: the firmware image, the configuration sector and the application ROM patch. It
 * subscribes one handler to each part's DataEditedChanged event and keeps its own DataEdited as
 * the OR of the three flags. ConfigSector's own flag already combines the configuration blocks, so
 * this flag covers the whole content. Dispose(true) removes the three subscriptions before
 * disposing the base class.
 */
using System.Runtime.InteropServices;

using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Content;

namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashImage : DataChangedHandler
    {
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;

        FirmwareImage firmware;
        ConfigData configSector;
        AppROMPatchImage appROMPatch;

        //*****************************************************************************
        // FlashImage
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe FlashImage(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            // If any part fails to construct or subscribe, initialized stays false and the finally
            // runs Dispose(true) before the exception leaves the constructor.
            bool initialized = false;
            try
            {
                m_pDevice = pDevice;

                // All three parts must exist before the subscriptions below, because the handler
                // reads the DataEdited of each part.
                firmware = new FirmwareImage(m_pDevice);
                configSector = new ConfigData(m_pDevice);
                appROMPatch = new AppROMPatchImage(m_pDevice);

                this.Firmware.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
                this.ConfigSector.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
                this.AppROMPatch.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);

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
        // ~FlashImage
        //
        // This destructor is a private method so that it cannot be called outside of
        // some other method in this wrapper. Rather, you must call Dispose() to free
        // the object.
        //*****************************************************************************
        private void destructor()
        {
            // Each -= builds a new delegate over the same method and instance, which compares
            // equal to the one added in the constructor, so that subscription is removed.
            this.Firmware.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
            this.ConfigSector.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
            this.AppROMPatch.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
        }

        //*****************************************************************************
        // Firmware
        //
        // Read Firmware
        //*****************************************************************************
        public FirmwareImage Firmware
        {
            get 
            {
                return this.firmware; 
            }
        }

        //*****************************************************************************
        // ConfigSector
        //
        // Read ConfigSector
        //*****************************************************************************
        public ConfigData ConfigSector
        {
            get 
            {
                return this.configSector; 
            }
        }

        //*****************************************************************************
        // AppROMPatch
        //
        // Read AppROMPatch
        //*****************************************************************************
        public AppROMPatchImage AppROMPatch
        {
            get 
            { 
                return this.appROMPatch; 
            }
        }
        //*****************************************************************************
        // settings_DataEditedChanged
        //
        // Event handler for an update
        //*****************************************************************************
        public void settings_DataEditedChanged()
        {
            // The flag is recomputed from all three parts every time, so it drops back to false
            // once all of them report false. Example: Firmware false, ConfigSector true and
            // AppROMPatch false give true.
            this.DataEdited = (this.Firmware.DataEdited || this.ConfigSector.DataEdited || this.AppROMPatch.DataEdited);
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
                    // destructor runs before base.Dispose(true), and the finally still disposes
                    // the base class if unsubscribing throws.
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
} // namespace BeldeFen.Das.DotNetApi
