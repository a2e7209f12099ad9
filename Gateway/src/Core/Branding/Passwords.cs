using System.Runtime.InteropServices;
using System.Drawing;

namespace BeldeFen.Das.Gateway.Core.Branding
{
    /// <summary>
    /// Passwords Branding Settings
    /// </summary>
    public class Passwords
    {
        /// <summary>
        /// Borrowed pointer; the native Passwords object must stay alive while this wrapper is in
        /// use.
        /// </summary>
        private unsafe Gateway.Branding.Passwords* m_pPasswords;

        public unsafe Passwords(Gateway.Branding.Passwords* passwords)
        {
            m_pPasswords = passwords;
        }

        /// <summary>
        /// Show the password count
        /// </summary>
        public unsafe bool ShowPasswordCount
        {
            // Flags use one-byte bool marshalling to match the native return type.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pPasswords->ShowPasswordCount();
                return ret;
            }
        }

        /// <summary>
        /// Show the Add Password button
        /// </summary>
        public unsafe bool ShowAddPassword
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pPasswords->ShowAddPassword();
                return ret;
            }
        }

        /// <summary>
        /// Show the Modify Password button
        /// </summary>
        public unsafe bool ShowModifyPassword
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pPasswords->ShowModifyPassword();
                return ret;
            }
        }

        /// <summary>
        /// Show the Delete Password button
        /// </summary>
        public unsafe bool ShowDeletePassword
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pPasswords->ShowDeletePassword();
                return ret;
            }
        }

        /// <summary>
        /// Disable the Cancel button on the Initialise page
        /// </summary>
        public unsafe bool DisableCancelOnPasswordInitialise
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pPasswords->DisableCancelOnPasswordInitialise();
                return ret;
            }
        }

        /// <summary>
        /// Minimum password length
        /// </summary>
        public unsafe int MinimumPasswordLength
        {
            get
            {
                // Native length is cast to int without a range check; the code does not enforce
                // minimum not exceeding maximum.
                int ret = (int)m_pPasswords->MinimumPasswordLength();
                return ret;
            }
        }

        /// <summary>
        /// Maximum password length
        /// </summary>
        public unsafe int MaximumPasswordLength
        {
            get
            {
                // Same unchecked cast as the minimum; callers validating input should treat both
                // limits as given.
                int ret = (int)m_pPasswords->MaximumPasswordLength();
                return ret;
            }
        }

        /// <summary>
        /// Password image
        /// </summary>
        public Image PasswordImage
        {
            get
            {
                // Image is fetched by id from the shared Settings resources on each access.
                return Branding.Settings.Resources.ImageResource(Branding.Settings.PasswordImageId);
            }
        }
    }
}
