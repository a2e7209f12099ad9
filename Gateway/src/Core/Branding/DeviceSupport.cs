/*
 * Builds two lookup tables once, at construction, from a native device-support branding block:
 * vendor ids mapped to a setup-supported flag, and device ids mapped to BrandingDevice wrappers.
 * Each table is filled by walking its native list by index, resolving each node to its detail
 * record, and keying the entry by the node's id. The properties return these same dictionary
 * instances, so all callers share one mutable table.
 */
using System.Collections.Generic;

namespace BeldeFen.Das.Gateway.Core.Branding
{
    /// <summary>
    /// Device Support Branding Settings
    /// </summary>
    public class DeviceSupport
    {
        private unsafe Gateway.Branding.DeviceSupport* m_pDeviceSupport;
        private Dictionary<int, bool> supportedVendorIds;
        private Dictionary<int, BrandingDevice> supportedDevices;

        public unsafe DeviceSupport(Gateway.Branding.DeviceSupport* deviceSupport)
        {
            m_pDeviceSupport = deviceSupport;
            supportedVendorIds = new Dictionary<int, bool>();
            for (uint i = 0; i < m_pDeviceSupport->VendorIds()->NumberOfAreas(); ++i)
            {
                Gateway.Branding.BrandingNode* pVendorId = m_pDeviceSupport->VendorIds()->Area((int)i);
                Gateway.Branding.BrandingLeaf* pVendorDetails = m_pDeviceSupport->VendorIds()->FindVendorId(pVendorId);
                // Add throws ArgumentException if two areas carry the same id, which aborts
                // construction.
                supportedVendorIds.Add(pVendorId->Id(), pVendorDetails->SetupSupported());
            }

            supportedDevices = new Dictionary<int, BrandingDevice>();
            for (uint i = 0; i < m_pDeviceSupport->Devices()->NumberOfDevices(); ++i)
            {
                Gateway.Branding.BrandingNode* pDevice = m_pDeviceSupport->Devices()->Device((int)i);
                Gateway.Branding.BrandingRecord* pDeviceDetails = m_pDeviceSupport->Devices()->FindDevice(pDevice);
                // A repeated device id throws here too.
                supportedDevices.Add(pDevice->Id(), new BrandingDevice(pDeviceDetails->Details()));
            }
        }

        /// <summary>
        /// List of supported vendor ids
        /// </summary>
        public Dictionary<int, bool> SupportedVendorIds
        {
            get
            {
                return supportedVendorIds;
            }
        }

        /// <summary>
        /// List of supported individual devices
        /// </summary>
        public Dictionary<int, BrandingDevice> SupportedDevices
        {
            get
            {
                return supportedDevices;
            }
        }
    }
}
