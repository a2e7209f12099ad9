/*
 * Groups the seven configuration blocks of one device, each a wrapper over the same native device
 * pointer, and rolls their edit flags into a single DataEdited flag. The constructor builds every
 * block and then subscribes one handler to each block's DataEditedChanged event. Whenever any
 * block raises that event, the handler recomputes this object's flag as the OR of all seven.
 * Dispose(true) removes those subscriptions again. The class also passes through device-level
 * queries: whether the detected configuration is valid, whether UAS is supported, and a reset of
 * the configuration data to its defaults.
 */
using System.Runtime.InteropServices;

using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Content;

namespace BeldeFen.Das.DotNetApi
{
    public partial class ConfigData : DataChangedHandler
    {
        /// <summary>
        /// This pointer is shared with every block created below, and nothing in this class frees
        /// it.
        /// </summary>
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;

        MiscellaneousBlock miscellaneousSettings;
        PowerManagementBlock powerManagementSettings;
        RaidBlock raidSettings;
        PasswordBlock passwordSettings;
        EncryptionBlock encryptionSettings;
        FlashBlock flashSettings;
        UsbDescriptorsBlock usbDescriptors;

        //*****************************************************************************
        // ConfigData
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe ConfigData(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            // initialized stays false until every block is built and subscribed. If anything above
            // that assignment throws, the finally runs Dispose(true) before the exception leaves
            // the constructor.
            bool initialized = false;
            try
            {
                m_pDevice = pDevice;

                // All seven blocks must exist before any subscription is made, because the handler
                // reads the DataEdited of every one of them.
                miscellaneousSettings = new MiscellaneousBlock(m_pDevice);
                powerManagementSettings = new PowerManagementBlock(m_pDevice);
                raidSettings = new RaidBlock(m_pDevice);
                passwordSettings = new PasswordBlock(m_pDevice);
                encryptionSettings = new EncryptionBlock(m_pDevice);
                flashSettings = new FlashBlock(m_pDevice);
                usbDescriptors = new UsbDescriptorsBlock(m_pDevice);

                // Every block feeds the same handler, so a change in any one of them recomputes
                // the combined flag. The subscriptions go through the properties, including the
                // private PasswordSettings.
                this.MiscellaneousSettings.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
                this.PowerManagementSettings.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
                this.RaidSettings.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
                this.PasswordSettings.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
                this.EncryptionSettings.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
                this.FlashSettings.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
                this.UsbDescriptors.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);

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
        // ~ConfigData
        //
        // This destructor is a private method so that it cannot be called outside of
        // some other method in this wrapper. Rather, you must call Dispose() to free
        // the object.
        //*****************************************************************************
        private void destructor()
        {
            // A new delegate built from the same instance method compares equal to the one added
            // in the constructor, so each -= removes that subscription. Afterwards the blocks hold
            // no reference back to this object through the event.
            this.MiscellaneousSettings.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
            this.PowerManagementSettings.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
            this.RaidSettings.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
            this.PasswordSettings.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
            this.EncryptionSettings.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
            this.FlashSettings.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
            this.UsbDescriptors.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(settings_DataEditedChanged);
        }
        
        //*****************************************************************************
        // settings_DataEditedChanged
        //
        // Event handler for an update
        //*****************************************************************************
        public void settings_DataEditedChanged()
        {
            // The flag is recomputed from all seven blocks instead of just being set to true, so
            // it is false only when every block reports false. Example: if only
            // FlashSettings.DataEdited was true and it later becomes false, the next event makes
            // this flag false as well.
            this.DataEdited = (this.UsbDescriptors.DataEdited || this.MiscellaneousSettings.DataEdited
                               || this.PowerManagementSettings.DataEdited || this.RaidSettings.DataEdited
                               || this.PasswordSettings.DataEdited || this.EncryptionSettings.DataEdited
                               || this.FlashSettings.DataEdited);
        }

        //*****************************************************************************
        // MiscellaneousSettings
        //
        // Read MiscellaneousSettings
        //*****************************************************************************
        public MiscellaneousBlock MiscellaneousSettings
        {
            get 
            {
                return this.miscellaneousSettings; 
            }
        }

        //*****************************************************************************
        // PowerManagementSettings
        //
        // Read PowerManagementSettings
        //*****************************************************************************
        public PowerManagementBlock PowerManagementSettings
        {
            get 
            {
                return this.powerManagementSettings; 
            }
        }

        //*****************************************************************************
        // RaidSettings
        //
        // Read RaidSettings
        //*****************************************************************************
        public RaidBlock RaidSettings
        {
            get 
            { 
                return this.raidSettings; 
            }
        }

        //*****************************************************************************
        // EncryptionSettings
        //
        // Read EncryptionSettings
        //*****************************************************************************
        public EncryptionBlock EncryptionSettings
        {
            get 
            {
                return this.encryptionSettings; 
            }
        }
        
        //*****************************************************************************
        // UsbDescriptors
        //
        // Read UsbDescriptors
        //*****************************************************************************
        public UsbDescriptorsBlock UsbDescriptors
        {
            get 
            { 
                return this.usbDescriptors; 
            }
        }

        //*****************************************************************************
        // FlashSettings
        //
        // Read FlashSettings
        //*****************************************************************************
        public FlashBlock FlashSettings
        {
            get 
            {
                return this.flashSettings; 
            }
        }

        //*****************************************************************************
        // DeviceConfigIsValid
        //
        // Read-only DeviceConfigIsValid
        //*****************************************************************************
        public unsafe bool DeviceConfigIsValid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Only a status of 0 from DetectDeviceConfiguration counts as valid; every other
                // value gives false.
                return (Britetor.DetectDeviceConfiguration(m_pDevice->devNum) == 0);
            }
        }        
        
        //*****************************************************************************
        // DeviceConfigSupportsUas
        //
        // Read-only DeviceConfigSupportsUas
        //*****************************************************************************
        public unsafe bool DeviceConfigSupportsUas
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The native layer is queried on every read, and no result is cached here.
                return (Britetor.IsUasSupported(m_pDevice->devNum));
            }
        }

        //*****************************************************************************
        // ResetDefaults
        //
        // Reset the configuration data to its defaults. Always returns success.
        //*****************************************************************************
        public unsafe BritetorErrorCode ResetDefaults()
        {
            // The result of InitConfigData7240 is not checked, and DataEdited is not changed here.
            Britetor.InitConfigData7240(m_pDevice->devNum);

            return BritetorErrorCode.BritetorStatusSuccess;
        }

        //*****************************************************************************
        // PasswordSettings
        //
        // Read PasswordSettings
        //*****************************************************************************
        private PasswordBlock PasswordSettings
        {
            // PasswordSettings is private, so callers cannot reach the password block through this
            // class. The block is still built, subscribed and counted in the combined flag.
            get 
            { 
                return this.passwordSettings; 
            }
        }

        //*****************************************************************************
        // Dispose
        //
        // Dispose of resources
        //*****************************************************************************
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, the subscriptions are removed before the base class is
            // disposed, and the finally makes sure base disposal still runs if unsubscribing
            // throws.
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
