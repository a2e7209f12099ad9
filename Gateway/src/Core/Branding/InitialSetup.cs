using System.Runtime.InteropServices;

namespace BeldeFen.Das.Gateway.Core.Branding
{
    /// <summary>
    /// InitialSetup Branding Settings
    /// </summary>
    public class InitialSetup
    {
        /// <summary>
        /// Borrowed pointer; the flag is read live on each access.
        /// </summary>
        private unsafe Gateway.Branding.InitialSetup* m_pInitialSetup;

        public unsafe InitialSetup(Gateway.Branding.InitialSetup* initialSetup)
        {
            m_pInitialSetup = initialSetup;
        }

        /// <summary>
        /// Show the Initial Setup wizard when running the DasDashboard for the first time
        /// </summary>
        public unsafe bool ShowInitialSetup
        {
            // One-byte bool marshalling matches the native bool return type.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pInitialSetup->ShowInitialSetup();
                return ret;
            }
        }
    }
}
