using System.Runtime.InteropServices;
using System.Drawing;

namespace BeldeFen.Das.Gateway.Core.Branding
{
    /// <summary>
    /// Lock/Unlock Branding Settings
    /// </summary>
    public class LockUnlock
    {
        /// <summary>
        /// Every getter dereferences this pointer on each call, so values reflect the native object
        /// at read time, not at construction.
        /// </summary>
        private unsafe Gateway.Branding.LockUnlock* m_pLockUnlock;

        public unsafe LockUnlock(Gateway.Branding.LockUnlock* lockUnlock)
        {
            m_pLockUnlock = lockUnlock;
        }

        /// <summary>
        /// Show the Separate Lock/Unlock password prompt on drive attach
        /// </summary>
        public unsafe bool SeparateLockUnlockPromptShown
        {
            // U1 marshals the bool as a single byte to match the native one-byte bool; the default
            // four-byte BOOL would read the wrong width.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pLockUnlock->SeparateLockUnlockPromptShown();
                return ret;
            }
        }

        /// <summary>
        /// Show 'Separate Lock/Unlock' text at the bottom of the lock page
        /// </summary>
        public unsafe bool SeparateLockUnlockStateShown
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pLockUnlock->SeparateLockUnlockStateShown();
                return ret;
            }
        }

        /// <summary>
        /// Show the Lock State image
        /// </summary>
        public unsafe bool ShowLockStateImage
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pLockUnlock->ShowLockStateImage();
                return ret;
            }
        }

        /// <summary>
        /// Lock/Unlock image
        /// </summary>
        public Image LockUnlockImage
        {
            get
            {
                // Images come from the shared Settings resources by id, not from the native
                // LockUnlock object, so they do not depend on m_pLockUnlock.
                return Branding.Settings.Resources.ImageResource(Branding.Settings.LockUnlockImageId);
            }
        }

        /// <summary>
        /// Locked image
        /// </summary>
        public Image LockedImage
        {
            get
            {
                return Branding.Settings.Resources.ImageResource(Branding.Settings.LockedImageId);
            }
        }

        /// <summary>
        /// Unlocked image
        /// </summary>
        public Image UnlockedImage
        {
            get
            {
                return Branding.Settings.Resources.ImageResource(Branding.Settings.UnlockedImageId);
            }
        }

        /// <summary>
        /// Size of the Lock/Unlock image
        /// </summary>
        public unsafe System.Drawing.Size LockUnlockSize
        {
            get
            {
                // Width and height are each cast to int; the native size is read twice, once per
                // dimension.
                System.Drawing.Size ret = new Size((int)m_pLockUnlock->LockUnlockSize().Width(),
                    (int)m_pLockUnlock->LockUnlockSize().Height());
                return ret;
            }
        }

        /// <summary>
        /// Having a 'Separate Lock/Unlock' screen instead of a composite screen
        /// </summary>
        public unsafe bool SeparateLockUnlock
        {
            // Same one-byte bool marshalling as the other flags in this class.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pLockUnlock->SeparateLockUnlock();
                return ret;
            }
        }

        /// <summary>
        /// LockExit image
        /// </summary>
        public Image LockExitImage
        {
            get
            {
                return Branding.Settings.Resources.ImageResource(Branding.Settings.LockExitImageId);
            }
        }

        /// <summary>
        /// LockEnter Image
        /// </summary>
        public Image LockEnterImage
        {
            get
            {
                return Branding.Settings.Resources.ImageResource(Branding.Settings.LockEnterImageId);
            }
        }
    }
}
