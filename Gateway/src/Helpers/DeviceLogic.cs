using System;
using System.Runtime.InteropServices;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway.Helpers
{
    /// <summary>
    /// The rule object behind Core.Helpers.DeviceLogic: which option pages the application shows
    /// and enables for a device, decided from the device's branding entry (keyed by product id)
    /// and the device's attributes, configuration and authentication state. It holds no state;
    /// each query looks at the device the native pointer names.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct DeviceLogic
    {
        private byte unused;

        private static Branding GatewayBranding
        {
            get { return Branding.Settings; }
        }

        private static BritetorDevice Managed(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return (device == null) ? null : new BritetorDevice(device);
        }

        /// <summary>
        /// The device's own branding entry, or a default entry for a device without one.
        /// </summary>
        private static BrandingDevice DeviceBranding(BritetorDevice device)
        {
            int productId = device.Identifier.ProductId;
            return GatewayBranding.DeviceSupport.SupportedDevices.ContainsKey(productId)
                ? GatewayBranding.DeviceSupport.SupportedDevices[productId] : new BrandingDevice();
        }

        private static bool Encrypted(BritetorDevice device)
        {
            return device.Attributes.EncryptionSupported && device.Attributes.AuthenticationSupported
                && device.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode
                    != EncryptionBlock.AesEncryptionMode.EncryptionDisabled;
        }

        /// <summary>
        /// Encrypted, protected by a password and not unlocked.
        /// </summary>
        private static bool Locked(BritetorDevice device)
        {
            return Encrypted(device) && (device.AuthenticationControl.PasswordCount > 0)
                && !device.AuthenticationControl.Authenticated;
        }

        private static bool Available(BritetorDevice device)
        {
            return (device != null)
                && (GatewayBranding.DeviceSupport.SupportedDevices.ContainsKey(device.Identifier.ProductId)
                    || GatewayBranding.DeviceSupport.DisplayUnsupportedDevices);
        }

        private static bool LockUnlockShown(BritetorDevice device)
        {
            return Available(device) && DeviceBranding(device).AllowLockUnlockControl
                && device.Attributes.AuthenticationSupported && device.Attributes.EncryptionSupported;
        }

        private static bool PasswordsShown(BritetorDevice device)
        {
            return Available(device) && DeviceBranding(device).AllowPasswordControl
                && device.Attributes.AuthenticationSupported && device.Attributes.EncryptionSupported;
        }

        private static bool VirtualCdShown(BritetorDevice device)
        {
            return Available(device) && DeviceBranding(device).AllowVirtualCdControl
                && device.Attributes.VirtualCdSupported
                && device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdEnabled;
        }

        private static bool RaidShown(BritetorDevice device)
        {
            return Available(device) && DeviceBranding(device).AllowRaidControl && device.Attributes.RaidSupported;
        }

        private static bool EncryptionShown(BritetorDevice device)
        {
            return Available(device) && DeviceBranding(device).AllowEncryptionControl
                && device.Attributes.EncryptionSupported && device.Attributes.AuthenticationSupported;
        }

        private static bool MiscellaneousShown(BritetorDevice device)
        {
            return Available(device) && DeviceBranding(device).AllowMiscellaneousControl;
        }

        /// <summary>
        /// The configuration page needs the wizard and at least one wizard page to show.
        /// </summary>
        private static bool SetupShown(BritetorDevice device)
        {
            return Available(device) && DeviceBranding(device).AllowSetupControl && DeviceBranding(device).AllowSetupWizard
                && (RaidShown(device) || EncryptionShown(device) || MiscellaneousShown(device));
        }

        private static bool ResetShown(BritetorDevice device)
        {
            return Available(device) && DeviceBranding(device).AllowSetupControl && GatewayBranding.Setup.ShowReset;
        }

        private static bool RequireInitialisation(BritetorDevice device)
        {
            return (device != null) && Encrypted(device) && (device.AuthenticationControl.PasswordCount <= 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DeviceAvailable(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return Available(Managed(device));
        }

        /// <summary>
        /// Encryption is on but no password has been set, so one must be given before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool PasswordsRequireInitialisation(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return RequireInitialisation(Managed(device));
        }

        /// <summary>
        /// The initial set-up page is for a device still as it left the factory: encrypted, with no
        /// password yet.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShowInitialSetup(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            BritetorDevice managed = Managed(device);
            return GatewayBranding.InitialSetup.ShowInitialSetup && Available(managed)
                && LockUnlockShown(managed) && RequireInitialisation(managed);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShowLockUnlock(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return LockUnlockShown(Managed(device));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShowPasswords(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return PasswordsShown(Managed(device));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShowVirtualCD(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return VirtualCdShown(Managed(device));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShowSetup(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return SetupShown(Managed(device));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShowReset(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return ResetShown(Managed(device));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShowRaid(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return RaidShown(Managed(device));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShowEncryption(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return EncryptionShown(Managed(device));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShowMiscellaneous(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return MiscellaneousShown(Managed(device));
        }

        /// <summary>
        /// Locking needs a password to unlock with.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool LockUnlockEnabled(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            BritetorDevice managed = Managed(device);
            return LockUnlockShown(managed) && Encrypted(managed) && (managed.AuthenticationControl.PasswordCount > 0);
        }

        /// <summary>
        /// Passwords can be managed once the device is unlocked, or set while it has none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool PasswordsEnabled(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            BritetorDevice managed = Managed(device);
            return PasswordsShown(managed) && !Locked(managed);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool VirtualCDEnabled(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            BritetorDevice managed = Managed(device);
            return VirtualCdShown(managed) && !Locked(managed);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetupEnabled(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            BritetorDevice managed = Managed(device);
            return SetupShown(managed) && (!Locked(managed) || GatewayBranding.Setup.AllowConfigurationWhenLocked);
        }

        /// <summary>
        /// Reset stays available on a locked device: it is the way back from a lost password.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ResetEnabled(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            return ResetShown(Managed(device));
        }

        /// <summary>
        /// Header lines: the branded device name, the branded company name, and a line naming
        /// this very device (short name and serial number). A device without a branding entry
        /// shows its own display name.
        /// </summary>
        public string HeaderTextFirstLine(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            BritetorDevice managed = Managed(device);
            if (managed == null)
                return string.Empty;
            return GatewayBranding.DeviceSupport.SupportedDevices.ContainsKey(managed.Identifier.ProductId)
                ? DeviceBranding(managed).PrimaryDetails : managed.Identifier.DisplayName;
        }

        public string HeaderTextSecondLine(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            BritetorDevice managed = Managed(device);
            if (managed == null)
                return string.Empty;
            return GatewayBranding.DeviceSupport.SupportedDevices.ContainsKey(managed.Identifier.ProductId)
                ? DeviceBranding(managed).SecondaryDetails : string.Empty;
        }

        public string HeaderTextThirdLine(BeldeFen.Das.DeviceManagement.BritetorDevice* device)
        {
            BritetorDevice managed = Managed(device);
            if (managed == null)
                return string.Empty;
            string name = GatewayBranding.DeviceSupport.SupportedDevices.ContainsKey(managed.Identifier.ProductId)
                ? DeviceBranding(managed).ShortName : managed.Identifier.DisplayName;
            string serial = managed.Identifier.SerialNumber;
            return string.IsNullOrEmpty(serial) ? name : string.Format("{0} ({1})", name, serial);
        }
    }
}

namespace BeldeFen.Das.Gateway.Core.Helpers
{
    /// <summary>
    /// Holds the one rule object the managed DeviceLogic wraps, in unmanaged memory so it can be
    /// handed over as a pointer.
    /// </summary>
    internal static class Module1
    {
        private static unsafe BeldeFen.Das.Gateway.Helpers.DeviceLogic* deviceLogic = null;

        public static unsafe BeldeFen.Das.Gateway.Helpers.DeviceLogic* GetDeviceLogic()
        {
            if (deviceLogic == null)
            {
                deviceLogic = (BeldeFen.Das.Gateway.Helpers.DeviceLogic*)Marshal.AllocHGlobal(sizeof(BeldeFen.Das.Gateway.Helpers.DeviceLogic));
            }
            return deviceLogic;
        }
    }
}
