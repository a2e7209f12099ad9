using System.Runtime.InteropServices;
using System.Drawing;

namespace BeldeFen.Das.Gateway.Core.Branding
{
    /// <summary>
    /// VirtualCd Branding Settings
    /// </summary>
    public class VirtualCd
    {
        /// <summary>
        /// Borrowed pointer to the native virtual CD settings; each flag is read live.
        /// </summary>
        private unsafe Gateway.Branding.VirtualCD* m_pVirtualCd;

        public unsafe VirtualCd(Gateway.Branding.VirtualCD* virtualCd)
        {
            m_pVirtualCd = virtualCd;
        }

        /// <summary>
        /// Allow the user to hide the virtual CD drive from Windows Explorer
        /// </summary>
        public unsafe bool AllowHide
        {
            // One-byte bool marshalling matches the native flag width.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pVirtualCd->AllowHide();
                return ret;
            }
        }

        /// <summary>
        /// Allow the user to remove the virtual CD drive completely
        /// </summary>
        public unsafe bool AllowRemove
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pVirtualCd->AllowRemove();
                return ret;
            }
        }

        /// <summary>
        /// Disable the Encrypt function for the virtual CD when removing the drive prompts the user to save the contents
        /// </summary>
        public unsafe bool DisableEncryptionOnRemove
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pVirtualCd->DisableEncryptionOnRemove();
                return ret;
            }
        }

        /// <summary>
        /// VirtualCd image
        /// </summary>
        public Image VirtualCdImage
        {
            get
            {
                // Image comes from the shared Settings resources by id, not from this native
                // object.
                return Branding.Settings.Resources.ImageResource(Branding.Settings.VirtualCdImageId);
            }
        }
    }
}
