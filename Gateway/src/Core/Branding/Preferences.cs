using System.Runtime.InteropServices;
using System.Drawing;

namespace BeldeFen.Das.Gateway.Core.Branding
{
    /// <summary>
    /// Preferences Branding Settings
    /// </summary>
    public class Preferences
    {
        /// <summary>
        /// Borrowed pointer; every preference flag is read from native memory on each access.
        /// </summary>
        private unsafe Gateway.Branding.Preferences* m_pPreferences;

        public unsafe Preferences(Gateway.Branding.Preferences* preferences)
        {
            m_pPreferences = preferences;
        }

        /// <summary>
        /// Allow the control panel settings to be changed
        /// </summary>
        public unsafe bool AllowSettingsControl
        {
            // One-byte bool marshalling matches the native bool, as for each flag in this class.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pPreferences->AllowSettingsControl();
                return ret;
            }
        }

        /// <summary>
        /// Show the 'Run At Program Startup' preference
        /// </summary>
        public unsafe bool ShowRunAtStartup
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pPreferences->ShowRunAtStartup();
                return ret;
            }
        }

        /// <summary>
        /// Show the 'Minimise At Program Startup' preference
        /// </summary>
        public unsafe bool ShowMinimiseAtStartup
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pPreferences->ShowMinimiseAtStartup();
                return ret;
            }
        }

        /// <summary>
        /// Show the 'Minimise On Program Close' preference
        /// </summary>
        public unsafe bool ShowMinimiseOnClose
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pPreferences->ShowMinimiseOnClose();
                return ret;
            }
        }

        /// <summary>
        /// Show the 'Lock Devices On Exit of Program' preference
        /// </summary>
        public unsafe bool ShowLockOnExit
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pPreferences->ShowLockOnExit();
                return ret;
            }
        }

        /// <summary>
        /// Settings image
        /// </summary>
        public Image SettingsImage
        {
            get
            {
                // Image is resolved from the shared Settings resources by id.
                return Branding.Settings.Resources.ImageResource(Branding.Settings.SettingsImageId);
            }
        }
    }
}
