using System;

namespace BeldeFen.Das.Gateway.Core.Branding
{
    public class Branding : IDisposable
    {
        /// <summary>
        /// Pointer to the native branding data. It is only stored here and passed to the Module1
        /// getters, never dereferenced in this class.
        /// </summary>
        unsafe
        private BeldeFen.Das.Gateway.Branding.Branding* m_pBranding;

        /// <summary>
        /// Section wrappers are built once in the constructor from the same pointer. The getters
        /// below always return these same instances.
        /// </summary>
        private Appearance appearance;
        private DeviceSupport deviceSupport;
        private LockUnlock lockUnlock;
        private Passwords passwords;
        private Setup setup;
        private VirtualCd virtualCd;
        private Preferences preferences;
        private InitialSetup initialSetup;
        private ErrorMessages errorMessages;
        private Resources resources;

        /// <summary>
        /// Private, so instances come only through Settings. Every Module1 getter receives the same
        /// pointer, so the ten wrappers each view one section of a single native branding
        /// structure.
        /// </summary>
        unsafe
        private Branding(BeldeFen.Das.Gateway.Branding.Branding* branding)
        {
            m_pBranding = branding;
            this.deviceSupport = new DeviceSupport(Module1.GetBrandingDeviceSupport(m_pBranding));
            this.appearance = new Appearance(Module1.GetBrandingAppearance(m_pBranding));
            this.lockUnlock = new LockUnlock(Module1.GetBrandingLockUnlock(m_pBranding));
            this.passwords = new Passwords(Module1.GetBrandingPasswords(m_pBranding));
            this.setup = new Setup(Module1.GetBrandingSetup(m_pBranding));
            this.virtualCd = new VirtualCd(Module1.GetBrandingVirtualCD(m_pBranding));
            this.preferences = new Preferences(Module1.GetBrandingPreferences(m_pBranding));
            this.initialSetup = new InitialSetup(Module1.GetBrandingInitialSetup(m_pBranding));
            this.errorMessages = new ErrorMessages(Module1.GetBrandingErrorMessages(m_pBranding));
            this.resources = new Resources(Module1.GetBrandingResources(m_pBranding));
        }

        /// <summary>
        /// Module1.ResetBranding takes no argument, so the release does not depend on m_pBranding.
        /// </summary>
        private void releaseHandle()
        {
            Module1.ResetBranding();
        }

        /// <summary>
        /// Cached instance behind Settings. It stays null until Settings is first read.
        /// </summary>
        private static Branding settings = null;

        unsafe
        public static Branding Settings
        {
            get
            {
                // The first read builds the wrapper from Module1.GetBranding(). Each later read
                // returns that same cached object, so all callers share one Branding and its
                // section wrappers.
                if (settings == null)
                {
                    settings = new Branding(Module1.GetBranding());
                }
                return settings;
            }
        }

        public DeviceSupport DeviceSupport
        {
            get { return deviceSupport; }
        }

        public Appearance Appearance
        {
            get { return appearance; }
        }

        public LockUnlock LockUnlock
        {
            get { return lockUnlock; }
        }

        public Passwords Passwords
        {
            get { return passwords; }
        }

        public Setup Setup
        {
            get { return setup; }
        }

        public VirtualCd VirtualCd
        {
            get { return virtualCd; }
        }

        public Preferences Preferences
        {
            get { return preferences; }
        }

        public InitialSetup InitialSetup
        {
            get { return initialSetup; }
        }

        public ErrorMessages ErrorMessages
        {
            get { return errorMessages; }
        }

        public Resources Resources
        {
            get { return resources; }
        }

        protected virtual void Dispose(bool disposeManaged)
        {
            // The release runs only when disposeManaged is true, which is the case from the public
            // Dispose. With false, nothing is done.
            if (disposeManaged)
            {
                releaseHandle();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
