/*
 * Wraps a native device pointer and passes each password call to the native layer, returning its
 * error code. The last password that worked is kept in memory so that Reauthenticate can unlock
 * the device again.
 */
namespace BeldeFen.Das.DotNetApi
{
    /// <summary>
    /// Password control of an encrypting device. A device with no password set counts as
    /// authenticated; a wrong password gives AuthenticationFailed.
    /// </summary>
    public class Authentication
    {
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;
        /// <summary>
        /// Null until Authenticate or InitialiseEncryption succeeds; ModifyPassword replaces it
        /// when the password being changed is this one.
        /// </summary>
        string lastPassword;

        public unsafe Authentication(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            m_pDevice = pDevice;
        }

        public unsafe bool Authenticated
        {
            get { return Module1.Authentication_Authenticated(m_pDevice); }
        }

        public unsafe int PasswordCount
        {
            get { return Module1.Authentication_PasswordCount(m_pDevice); }
        }

        public unsafe int MaxNumPasswords
        {
            get { return Module1.Authentication_MaxPasswords(m_pDevice); }
        }

        public unsafe BritetorErrorCode Authenticate(string password)
        {
            BritetorErrorCode rc = (BritetorErrorCode)Module1.Authentication_Authenticate(m_pDevice, password);
            if (rc == BritetorErrorCode.Success)
                lastPassword = password;
            return rc;
        }

        public unsafe BritetorErrorCode Deauthenticate()
        {
            return (BritetorErrorCode)Module1.Authentication_Deauthenticate(m_pDevice);
        }

        /// <summary>
        /// Unlocks again with the last password that worked, e.g. after the device restarted.
        /// </summary>
        public BritetorErrorCode Reauthenticate()
        {
            // With no password known, it fails without calling the device.
            if (lastPassword == null)
                return BritetorErrorCode.AuthenticationFailed;
            return Authenticate(lastPassword);
        }

        /// <summary>
        /// Sets the first password; with newKey the device also makes a new encryption key.
        /// </summary>
        public unsafe BritetorErrorCode InitialiseEncryption(string password, bool newKey)
        {
            BritetorErrorCode rc = (BritetorErrorCode)Module1.Authentication_Initialise(m_pDevice, password, newKey);
            if (rc == BritetorErrorCode.Success)
                lastPassword = password;
            return rc;
        }

        public unsafe BritetorErrorCode AddPassword(string existingPassword, string newPassword)
        {
            // Adding, modifying and deleting all use the same native call and differ only in the
            // mode passed: 0, 1 or 2.
            return (BritetorErrorCode)Module1.Authentication_ChangePassword(m_pDevice, 0, existingPassword, newPassword);
        }

        public unsafe BritetorErrorCode ModifyPassword(string existingPassword, string newPassword)
        {
            BritetorErrorCode rc = (BritetorErrorCode)Module1.Authentication_ChangePassword(m_pDevice, 1, existingPassword, newPassword);
            // The remembered password is replaced only when it was the one changed, so
            // Reauthenticate keeps working after the change.
            if (rc == BritetorErrorCode.Success && lastPassword == existingPassword)
                lastPassword = newPassword;
            return rc;
        }

        public unsafe BritetorErrorCode DeletePassword(string existingPassword)
        {
            // Deleting passes no new password.
            return (BritetorErrorCode)Module1.Authentication_ChangePassword(m_pDevice, 2, existingPassword, null);
        }
    }
}
