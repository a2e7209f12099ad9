/*
 * Exposes the cipher settings of one device's native configuration as a key length property and an
 * AES mode property. Both read and write directly through a pointer to the cipher block, which is
 * taken from the device at construction. Values are converted between these enums and the native
 * ones by numeric value. Each setter writes the field and sets DataEdited only when the new value
 * differs from the current one.
 */
using System.Runtime.InteropServices;

using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Content;

namespace BeldeFen.Das.DotNetApi
{
    public class EncryptionBlock : DataChangedHandler
    {
        public enum EncryptionKeyLength
        {
            /// <summary>
            /// These values are cast by number to and from CipherConfigBlock.eKeyLength, so 0 and 1
            /// here must keep matching that type's values.
            /// </summary>
            KeyLength_128 = 0,
            KeyLength_256 = 1
        };
        public enum AesEncryptionMode
        {
            /// <summary>
            /// ECB, CBC and XTS take 1, 2 and 3 by implicit increment. The names after them are
            /// aliases of 0, so Enum.ToString on 0 may return any of those names.
            /// </summary>
            Disabled =  0,
            ECB,
            CBC,
            XTS,
            None = Disabled,
            NoEncryption = Disabled,
            EncryptionDisabled = Disabled,
            EncryptionNone = Disabled,
            NotEncrypted = Disabled
        };

        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;
        unsafe CipherConfigBlock* m_pConfigBlock;

        //*****************************************************************************
        // EncryptionBlock
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe EncryptionBlock(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            bool initialized = false;
            try
            {
                m_pDevice = pDevice;
                // The cipher block pointer is read once here. Later reads and writes go straight
                // to this native block and do not go through devConfigInfo again.
                m_pConfigBlock = m_pDevice->devConfigInfo->cipherBlock;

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
        // ~EncryptionBlock
        //
        // This destructor is a private method so that it cannot be called outside of
        // some other method in this wrapper. Rather, you must call Dispose() to free
        // the object.
        //*****************************************************************************
        private void destructor()
        {
        }

        //*****************************************************************************
        // EncryptionKeyStrength
        //
        // Read/Write EncryptionKeyStrength
        //*****************************************************************************
        public unsafe EncryptionKeyLength EncryptionKeyStrength
        {
            get
            {
                return (EncryptionBlock.EncryptionKeyLength)m_pConfigBlock->KeyLength;
            }
            set
            {
                // The new value is compared with the getter, so assigning the current value leaves
                // DataEdited untouched. DataEdited is only ever set to true here and is never
                // cleared.
                if (value != EncryptionKeyStrength)
                {
                    m_pConfigBlock->KeyLength = (CipherConfigBlock.eKeyLength)value;
                    DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // EncryptionMode
        //
        // Read/Write EncryptionMode
        //*****************************************************************************
        public unsafe AesEncryptionMode EncryptionMode
        {
            get
            {
                return (AesEncryptionMode)m_pConfigBlock->CipherMode;
            }
            set
            {
                // A value outside the enum, such as (AesEncryptionMode)7, is not rejected and is
                // written to the native field as 7.
                if (value != EncryptionMode)
                {
                    m_pConfigBlock->CipherMode = (CipherConfigBlock.eCipherMode)value;
                    DataEdited = true;
                }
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
