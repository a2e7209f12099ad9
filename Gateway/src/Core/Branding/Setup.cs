using System.Runtime.InteropServices;
using System.Drawing;

namespace BeldeFen.Das.Gateway.Core.Branding
{
    /// <summary>
    /// Start Branding Settings
    /// </summary>
    public class Start
    {
        /// <summary>
        /// Borrowed pointer into the native wizard tree; its lifetime is tied to the owning native
        /// Wizard.
        /// </summary>
        private unsafe Gateway.Branding.Start* m_pStart;

        public unsafe Start(Gateway.Branding.Start* start)
        {
            m_pStart = start;
        }

        /// <summary>
        /// Show the Wizard introduction
        /// </summary>
        public unsafe bool ShowIntroduction
        {
            // One-byte bool marshalling matches the native flag type, as in every flag below.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pStart->ShowIntroduction();
                return ret;
            }
        }
    }

    /// <summary>
    /// Raid Branding Settings
    /// </summary>
    public class Raid
    {
        /// <summary>
        /// Each Raid flag is read live from native memory on every access.
        /// </summary>
        private unsafe Gateway.Branding.Raid* m_pRaid;

        public unsafe Raid(Gateway.Branding.Raid* raid)
        {
            m_pRaid = raid;
        }

        /// <summary>
        /// Show the non-Raid page
        /// </summary>
        public unsafe bool ShowNoRaid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pRaid->ShowNoRaid();
                return ret;
            }
        }

        /// <summary>
        /// Show the Raid-0 page
        /// </summary>
        public unsafe bool ShowRaid0
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pRaid->ShowRaid0();
                return ret;
            }
        }

        /// <summary>
        /// Show the Raid-1 page
        /// </summary>
        public unsafe bool ShowRaid1
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pRaid->ShowRaid1();
                return ret;
            }
        }
    }

    /// <summary>
    /// Encryption Branding Settings
    /// </summary>
    public class Encryption
    {
        /// <summary>
        /// Encryption page flags are read live; nothing is cached in this wrapper.
        /// </summary>
        private unsafe Gateway.Branding.Encryption* m_pEncryption;

        public unsafe Encryption(Gateway.Branding.Encryption* encryption)
        {
            m_pEncryption = encryption;
        }

        /// <summary>
        /// Show the 'Enable Encryption' option
        /// </summary>
        public unsafe bool ShowEnableEncryption
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pEncryption->ShowEnableEncryption();
                return ret;
            }
        }

        /// <summary>
        /// Show the Encryption Mode page
        /// </summary>
        public unsafe bool ShowEncryptionMode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pEncryption->ShowEncryptionMode();
                return ret;
            }
        }

        /// <summary>
        /// Show the Crypto Key Strength page
        /// </summary>
        public unsafe bool ShowKeyStrength
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pEncryption->ShowKeyStrength();
                return ret;
            }
        }

        /// <summary>
        /// Show the Password Initialise page
        /// </summary>
        public unsafe bool ShowPasswordInitialise
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pEncryption->ShowPasswordInitialise();
                return ret;
            }
        }
    }

    /// <summary>
    /// Miscellaneous Branding Settings
    /// </summary>
    public class Miscellaneous
    {
        /// <summary>
        /// Borrowed pointer; read on each property access.
        /// </summary>
        private unsafe Gateway.Branding.Miscellaneous* m_pMiscellaneous;

        public unsafe Miscellaneous(Gateway.Branding.Miscellaneous* miscellaneous)
        {
            m_pMiscellaneous = miscellaneous;
        }

        /// <summary>
        /// Show the Auto-Power-On/Off options
        /// </summary>
        public unsafe bool ShowAutoPower
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pMiscellaneous->ShowAutoPower();
                return ret;
            }
        }

        /// <summary>
        /// Show the Large Disks option
        /// </summary>
        public unsafe bool ShowLargeDisks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pMiscellaneous->ShowLargeDisks();
                return ret;
            }
        }
    }

    /// <summary>
    /// Completion Branding Settings
    /// </summary>
    public class Completion
    {
        /// <summary>
        /// Holds the pointer only; no Completion settings are exposed.
        /// </summary>
        private unsafe Gateway.Branding.Completion* m_pCompletion;

        public unsafe Completion(Gateway.Branding.Completion* completion)
        {
            m_pCompletion = completion;
        }
    }

    /// <summary>
    /// Format Branding Settings
    /// </summary>
    public class Format
    {
        /// <summary>
        /// Format flags are read live from native memory.
        /// </summary>
        private unsafe Gateway.Branding.Format* m_pFormat;

        public unsafe Format(Gateway.Branding.Format* format)
        {
            m_pFormat = format;
        }

        /// <summary>
        /// Show the Format Wizard page
        /// </summary>
        public unsafe bool ShowFormatPage
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pFormat->ShowFormatPage();
                return ret;
            }
        }

        /// <summary>
        /// Automatically run the disk operation after the Format Completion page comes up
        /// </summary>
        public unsafe bool AutoRunDiskOperation
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pFormat->AutoRunDiskOperation();
                return ret;
            }
        }

        /// <summary>
        /// Disk image
        /// </summary>
        public Image DiskImage
        {
            get
            {
                // Image comes from the shared Settings resources, independent of m_pFormat.
                return Branding.Settings.Resources.ImageResource(Branding.Settings.DiskImageId);
            }
        }
    }

    /// <summary>
    /// Wizard Branding Settings
    /// </summary>
    public class Wizard
    {
        /// <summary>
        /// Child wrappers are built once in the constructor and reused, so each getter returns the
        /// same instance every time.
        /// </summary>
        private unsafe Gateway.Branding.Wizard* m_pWizard;
        /// <summary>
        /// Start Branding Settings
        /// </summary>
        private Start start;
        /// <summary>
        /// Raid Branding Settings
        /// </summary>
        private Raid raid;
        /// <summary>
        /// Encryption Branding Settings
        /// </summary>
        private Encryption encryption;
        /// <summary>
        /// Miscellaneous Branding Settings
        /// </summary>
        private Miscellaneous miscellaneous;
        /// <summary>
        /// Completion Branding Settings
        /// </summary>
        private Completion completion;
        /// <summary>
        /// Format Branding Settings
        /// </summary>
        private Format format;

        /// <summary>
        /// Constructor eagerly builds all six section wrappers from the native wizard.
        /// </summary>
        public unsafe Wizard(Gateway.Branding.Wizard* wizard)
        {
            m_pWizard = wizard;

            // Each child wraps a pointer handed out by the native Wizard; they stay valid only as
            // long as that native object does.
            start = new Start(m_pWizard->Start());
            raid = new Raid(m_pWizard->Raid());
            encryption = new Encryption(m_pWizard->Encryption());
            miscellaneous = new Miscellaneous(m_pWizard->Miscellaneous());
            completion = new Completion(m_pWizard->Completion());
            format = new Format(m_pWizard->Format());
        }

        /// <summary>
        /// Start Branding Settings
        /// </summary>
        public Start Start
        {
            get
            {
                return start;
            }
        }

        /// <summary>
        /// Raid Branding Settings
        /// </summary>
        public Raid Raid
        {
            get
            {
                return raid;
            }
        }

        /// <summary>
        /// Encryption Branding Settings
        /// </summary>
        public Encryption Encryption
        {
            get
            {
                return encryption;
            }
        }

        /// <summary>
        /// Miscellaneous Branding Settings
        /// </summary>
        public Miscellaneous Miscellaneous
        {
            get
            {
                return miscellaneous;
            }
        }

        /// <summary>
        /// Completion Branding Settings
        /// </summary>
        public Completion Completion
        {
            get
            {
                return completion;
            }
        }

        /// <summary>
        /// Format Branding Settings
        /// </summary>
        public Format Format
        {
            get
            {
                return format;
            }
        }
    }

    /// <summary>
    /// Setup Branding Settings
    /// </summary>
    public class Setup
    {
        /// <summary>
        /// Borrowed pointer; the nested Wizard wrapper is built from it at construction.
        /// </summary>
        private unsafe Gateway.Branding.Setup* m_pSetup;
        /// <summary>
        /// Wizard Branding Settings
        /// </summary>
        private Wizard wizard;

        public unsafe Setup(Gateway.Branding.Setup* setup)
        {
            m_pSetup = setup;

            // Wizard is created once here, so the Wizard property always returns this same object.
            wizard = new Wizard(m_pSetup->Wizard());
        }

        /// <summary>
        /// Allow the Setup page to be viewed when the device is locked
        /// </summary>
        public unsafe bool AllowConfigurationWhenLocked
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Flags below are read live with one-byte bool marshalling.
                bool ret = m_pSetup->AllowConfigurationWhenLocked();
                return ret;
            }
        }

        /// <summary>
        /// Show the Factory Reset option
        /// </summary>
        public unsafe bool ShowReset
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = m_pSetup->ShowReset();
                return ret;
            }
        }

        /// <summary>
        /// Wait Image
        /// </summary>
        public Image WaitImage
        {
            get
            {
                // Setup images are resolved by id from the shared Settings resources on each
                // access.
                return Branding.Settings.Resources.ImageResource(Branding.Settings.WaitImageId);
            }
        }

        /// <summary>
        /// Reset Image
        /// </summary>
        public Image ResetImage
        {
            get
            {
                return Branding.Settings.Resources.ImageResource(Branding.Settings.ResetImageId);
            }
        }

        /// <summary>
        /// Setup Image
        /// </summary>
        public Image SetupImage
        {
            get
            {
                return Branding.Settings.Resources.ImageResource(Branding.Settings.SetupImageId);
            }
        }

        /// <summary>
        /// Wizard Branding Settings
        /// </summary>
        public Wizard Wizard
        {
            get
            {
                return wizard;
            }
        }
    }
}
