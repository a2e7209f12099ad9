/*
 * Presents the chip's capability flags as boolean properties over the native device pointer given
 * at construction. Each property passes one ChipAttributes flag to Has. Has takes the attribute
 * word from the native device and tests it against that flag with a bitwise AND, so a flag value
 * made of several bits counts as present when any one of them is set.
 */
using System.Runtime.InteropServices;

using BeldeFen.Das.Registers;

namespace BeldeFen.Das.DotNetApi
{
    /// <summary>
    /// What the chip supports, read from its attribute bits on every access.
    /// </summary>
    public class DeviceAttributes
    {
        /// <summary>
        /// Only kept, never freed, by this class; the native device must stay alive as long as this
        /// object is used.
        /// </summary>
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;

        public unsafe DeviceAttributes(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            m_pDevice = pDevice;
        }

        /// <summary>
        /// For example, if the attribute word has the Encryption bit set, EncryptionSupported reads
        /// true. If the Raid bit is clear, RaidSupported reads false.
        /// </summary>
        private unsafe bool Has(ChipAttributes attribute)
        {
            return (Module1.BritetorDevice_AttributesGet(m_pDevice) & attribute) != 0;
        }

        /// <summary>
        /// Each property is a single flag test. A new capability needs a ChipAttributes member and
        /// one more line of this form.
        /// </summary>
        public bool AuthenticationSupported { get { return Has(ChipAttributes.Authentication); } }
        public bool EncryptionSupported { get { return Has(ChipAttributes.Encryption); } }
        public bool RaidSupported { get { return Has(ChipAttributes.Raid); } }
        public bool PlrSupported { get { return Has(ChipAttributes.Plr); } }
        public bool VirtualCdSupported { get { return Has(ChipAttributes.VirtualCd); } }
        public bool BusPower { get { return Has(ChipAttributes.BusPower); } }
        public bool AutopowerSupported { get { return Has(ChipAttributes.Autopower); } }
        public bool IpmSupported { get { return Has(ChipAttributes.Ipm); } }
        public bool SmartMonitoringHealthSupported { get { return Has(ChipAttributes.SmartHealth); } }
        public bool SmartMonitoringTemperatureSupported { get { return Has(ChipAttributes.SmartTemperature); } }
        public bool DiskConfigurationSupported { get { return Has(ChipAttributes.DiskConfiguration); } }
        public bool UasSupported { get { return Has(ChipAttributes.Uas); } }
        public bool UniqueInterfaceSerialNumberSupported { get { return Has(ChipAttributes.UniqueInterfaceSerial); } }
        public bool SupportsInquiryString { get { return Has(ChipAttributes.InquiryString); } }
        public bool SupportsSataPhyTestModes { get { return Has(ChipAttributes.SataPhyTest); } }
        public bool SyncCacheOverrideSupported { get { return Has(ChipAttributes.SyncCacheOverride); } }
        public bool NcqDisabled { get { return Has(ChipAttributes.NcqDisabled); } }
        public bool CanChangeU1 { get { return Has(ChipAttributes.CanChangeU1); } }
    }
}
