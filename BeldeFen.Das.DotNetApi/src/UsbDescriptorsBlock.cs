/*
 * Exposes the USB descriptor fields of a device's configuration as managed properties that read
 * and write the native structure in place, through a pointer taken when the object is built. Each
 * numeric and flag setter compares the new value with the current one and sets DataEdited only
 * when they differ. The string properties go through the Module1 descriptor string helpers, and
 * SetString decides the edit flag by comparing the text that reads back before and after the
 * write.
 */
using System.Runtime.InteropServices;

using BeldeFen.Das.Content;
using BeldeFen.Das.Config.StoredConfig;

namespace BeldeFen.Das.DotNetApi
{
    /// <summary>
    /// Wraps the USB descriptor block (ids, strings, bus power, UAS) and the SCSI inquiry strings
    /// of the shared device's configuration.
    /// </summary>
    public class UsbDescriptorsBlock : DataChangedHandler
    {
        /// <summary>
        /// Used only by the constructor to reach the configuration block; every property works
        /// through m_pConfigBlock.
        /// </summary>
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;
        /// <summary>
        /// Points directly into the device's configuration structure, so every setter edits that
        /// structure in place.
        /// </summary>
        unsafe UsbDescriptorConfigBlock* m_pConfigBlock;

        public unsafe UsbDescriptorsBlock(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            m_pDevice = pDevice;
            // pDevice and its devConfigInfo must be valid here, because both are dereferenced at
            // once.
            m_pConfigBlock = m_pDevice->devConfigInfo->usbBlock;
        }

        public unsafe int VendorId
        {
            get { return m_pConfigBlock->VendorId; }
            // Setting the current value does nothing, so DataEdited marks only real changes; the
            // int is narrowed to ushort when stored.
            set { if (value != VendorId) { m_pConfigBlock->VendorId = (ushort)value; DataEdited = true; } }
        }

        public unsafe int ProductId
        {
            get { return m_pConfigBlock->ProductId; }
            set { if (value != ProductId) { m_pConfigBlock->ProductId = (ushort)value; DataEdited = true; } }
        }

        public unsafe bool BusPower
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_pConfigBlock->BusPower; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { if (value != BusPower) { m_pConfigBlock->BusPower = value; DataEdited = true; } }
        }

        public unsafe bool UasSupported
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_pConfigBlock->UasSupported; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { if (value != UasSupported) { m_pConfigBlock->UasSupported = value; DataEdited = true; } }
        }

        /// <summary>
        /// Strings hold at most 64 characters; a longer value is cut.
        /// </summary>
        public unsafe string UsbSerialNumber
        {
            get { return Module1.UsbDescriptor_StringGet(m_pConfigBlock->SerialNumber); }
            set { SetString(m_pConfigBlock->SerialNumber, value); }
        }

        public unsafe string ManufacturerName
        {
            get { return Module1.UsbDescriptor_StringGet(m_pConfigBlock->Manufacturer); }
            set { SetString(m_pConfigBlock->Manufacturer, value); }
        }

        public unsafe string ProductName
        {
            get { return Module1.UsbDescriptor_StringGet(m_pConfigBlock->Product); }
            set { SetString(m_pConfigBlock->Product, value); }
        }

        public unsafe string InquiryVendorId
        {
            get { return Module1.UsbDescriptor_StringGet(m_pConfigBlock->InquiryVendor); }
            set { SetString(m_pConfigBlock->InquiryVendor, value); }
        }

        public unsafe string InquiryProductId
        {
            get { return Module1.UsbDescriptor_StringGet(m_pConfigBlock->InquiryProduct); }
            set { SetString(m_pConfigBlock->InquiryProduct, value); }
        }

        /// <summary>
        /// Compares the text read back before and after the write, not the value passed in. A write
        /// that leaves the stored text as it was therefore does not set DataEdited, for example a
        /// 70-character string whose first 64 characters match what is stored.
        /// </summary>
        private unsafe void SetString(char* field, string value)
        {
            string old = Module1.UsbDescriptor_StringGet(field);
            Module1.UsbDescriptor_StringSet(field, value);
            if (Module1.UsbDescriptor_StringGet(field) != old)
                DataEdited = true;
        }
    }
}
