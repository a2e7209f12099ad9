/*
 * Holds the gateway's branding as nested objects under a root Branding. The branding covers
 * display texts, feature switches, image ids, error messages and device tables, and it is read
 * from an XML file with XmlSerializer. Branding.Settings loads that object on its first read,
 * trying a culture-specific file before the generic one. If loading fails it substitutes built-in
 * defaults and then returns the same cached instance on later reads. Field initializers give the
 * values that members keep when the file leaves their elements out. Image properties are not
 * stored: each resolves its id through Branding.Settings.Resources when read, and Branding.Save
 * writes the cached instance back out.
 */
namespace BeldeFen.Das.Gateway
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.IO;
    using System.Reflection;
    using System.Drawing;

    /// <summary>
    /// Texts, length bounds and visibility switches for the password pages. Unlike most classes
    /// here, its texts start empty. Under the fallback settings they therefore stay empty, and only
    /// the length bounds (6 and 32), the five switches (all true) and UpdateSuccessfulMessage have
    /// built-in values.
    /// </summary>
    public class BrandingPassword
    {
        private string passwordDescription = string.Empty;
        private string passwordButtonText = string.Empty;
        private string initialiseButtonText = string.Empty;
        private string uninitialisedPrompt = string.Empty;
        private string uninitialisedWarning = string.Empty;
        /// <summary>
        /// The two bounds are plain stored values. This class applies neither of them and does not
        /// relate one to the other.
        /// </summary>
        private int minimumPasswordLength = 6;
        private int maximumPasswordLength = 32;
        private string invalidLengthError = string.Empty;
        private string enterNewPassword = string.Empty;
        private string reenterPassword = string.Empty;
        private string enterExistingPassword = string.Empty;
        private string passwordsNotMatch = string.Empty;
        /// <summary>
        /// Only this id is serialized; PasswordImage turns it into an image each time it is read.
        /// </summary>
        private string passwordImageId = string.Empty;
        private bool showAddPassword = true;
        private bool showModifyPassword = true;
        private bool showDeletePassword = true;
        private bool showPasswordCount = true;
        /// <summary>
        /// A text, separate from the ShowPasswordCount switch that sits beside it.
        /// </summary>
        private string passwordCount = string.Empty;
        private string passwordFooter = string.Empty;
        private string addPasswordButton = string.Empty;
        private string addPasswordLabel = string.Empty;
        private string modifyPasswordButton = string.Empty;
        private string modifyPasswordLabel = string.Empty;
        private string deletePasswordButton = string.Empty;
        private string deletePasswordLabel = string.Empty;
        private bool disableCancelOnPasswordInitialise = true;

        public string PasswordDescription { get => this.passwordDescription; set => this.passwordDescription = value; }
        public string PasswordButtonText { get => this.passwordButtonText; set => this.passwordButtonText = value; }
        public string InitialiseButtonText { get => this.initialiseButtonText; set => this.initialiseButtonText = value; }
        public string UninitialisedPrompt { get => this.uninitialisedPrompt; set => this.uninitialisedPrompt = value; }
        public string UninitialisedWarning { get => this.uninitialisedWarning; set => this.uninitialisedWarning = value; }
        public int MinimumPasswordLength { get => this.minimumPasswordLength; set => this.minimumPasswordLength = value; }
        public int MaximumPasswordLength { get => this.maximumPasswordLength; set => this.maximumPasswordLength = value; }
        public string InvalidLengthError { get => this.invalidLengthError; set => this.invalidLengthError = value; }
        public string EnterNewPassword { get => this.enterNewPassword; set => this.enterNewPassword = value; }
        public string ReenterPassword { get => this.reenterPassword; set => this.reenterPassword = value; }
        public string EnterExistingPassword { get => this.enterExistingPassword; set => this.enterExistingPassword = value; }
        public string PasswordsNotMatch { get => this.passwordsNotMatch; set => this.passwordsNotMatch = value; }
        public string PasswordImageId { get => this.passwordImageId; set => this.passwordImageId = value; }
        /// <summary>
        /// Get-only, so XmlSerializer skips it. The lookup goes through the global
        /// Branding.Settings, not through whatever Branding holds this object, and the first such
        /// call triggers the settings load.
        /// </summary>
        public Image PasswordImage { get => Branding.Settings.Resources.ImageResource(this.passwordImageId); }
        public bool ShowAddPassword { get => this.showAddPassword; set => this.showAddPassword = value; }
        public bool ShowModifyPassword { get => this.showModifyPassword; set => this.showModifyPassword = value; }
        public bool ShowDeletePassword { get => this.showDeletePassword; set => this.showDeletePassword = value; }
        public bool ShowPasswordCount { get => this.showPasswordCount; set => this.showPasswordCount = value; }
        public string PasswordCount { get => this.passwordCount; set => this.passwordCount = value; }
        public string PasswordFooter { get => this.passwordFooter; set => this.passwordFooter = value; }
        public string AddPasswordButton { get => this.addPasswordButton; set => this.addPasswordButton = value; }
        public string AddPasswordLabel { get => this.addPasswordLabel; set => this.addPasswordLabel = value; }
        public string ModifyPasswordButton { get => this.modifyPasswordButton; set => this.modifyPasswordButton = value; }
        public string ModifyPasswordLabel { get => this.modifyPasswordLabel; set => this.modifyPasswordLabel = value; }
        public string DeletePasswordButton { get => this.deletePasswordButton; set => this.deletePasswordButton = value; }
        public string DeletePasswordLabel { get => this.deletePasswordLabel; set => this.deletePasswordLabel = value; }
        public bool DisableCancelOnPasswordInitialise { get => this.disableCancelOnPasswordInitialise; set => this.disableCancelOnPasswordInitialise = value; }
        /// <summary>
        /// Has literal wording, so this message is non-empty even under the fallback settings,
        /// where the other texts of this class are empty.
        /// </summary>
        private string updateSuccessfulMessage = "Password updated";
        public string UpdateSuccessfulMessage { get => this.updateSuccessfulMessage; set => this.updateSuccessfulMessage = value; }
    }

    /// <summary>
    /// Device-support tables keyed by integer ids, plus the DisplayUnsupportedDevices switch, which
    /// is true by default. Each collection starts as a fresh instance rather than null.
    /// </summary>
    public class BrandingDeviceSupport
    {
        private SerializableDictionary<int, bool> supportedVendorIds = new SerializableDictionary<int, bool>();
        /// <summary>
        /// A List, so entries keep the order they have in the branding file.
        /// </summary>
        private List<InquiryString> scsiDeviceDetails = new List<InquiryString>();
        private bool displayUnsupportedDevices = true;
        /// <summary>
        /// Maps an integer id to the BrandingDevice entry holding that device's page switches,
        /// names, image ids and format options.
        /// </summary>
        private SerializableDictionary<int, BrandingDevice> supportedDevices = new SerializableDictionary<int, BrandingDevice>();

        public SerializableDictionary<int, bool> SupportedVendorIds { get => this.supportedVendorIds; set => this.supportedVendorIds = value; }
        public List<InquiryString> ScsiDeviceDetails { get => this.scsiDeviceDetails; set => this.scsiDeviceDetails = value; }
        public bool DisplayUnsupportedDevices { get => this.displayUnsupportedDevices; set => this.displayUnsupportedDevices = value; }
        public SerializableDictionary<int, BrandingDevice> SupportedDevices { get => this.supportedDevices; set => this.supportedDevices = value; }
    }

    /// <summary>
    /// Maps integer error codes to display text. The constructor fills in built-in entries.
    /// ErrorMessage returns the table entry, or for any other code the unknown-error text with the
    /// code in hex. KnownError tells a caller which of the two cases applies.
    /// </summary>
    public class BrandingMessages
    {
        private SerializableDictionary<int, string> errorLookup = new SerializableDictionary<int, string>();
        /// <summary>
        /// Also used as the prefix of the message built for codes missing from ErrorLookup.
        /// </summary>
        private string unknownErrorMessage = "Operation failed";

        /// <summary>
        /// These entries exist on every new instance, including the default Branding that Settings
        /// builds when loading fails.
        /// </summary>
        public BrandingMessages()
        {
            // Keys 4 and 5 are added out of order. Lookups go by key, so that order has no effect
            // on ErrorMessage.
            this.errorLookup.Add(1, "Operation failed");
            this.errorLookup.Add(2, "Feature not available");
            this.errorLookup.Add(3, "Operation not supported");
            this.errorLookup.Add(5, "Application error - invalid parameter");
            this.errorLookup.Add(4, "Application error - a previous operation has not completed");
            this.errorLookup.Add(6, "Failed to open file");
            this.errorLookup.Add(7, "No valid firmware available");
            this.errorLookup.Add(470, "Password not found");
            this.errorLookup.Add(471, "Cannot add any more passwords");
        }

        public SerializableDictionary<int, string> ErrorLookup { get => this.errorLookup; set => this.errorLookup = value; }
        public string UnknownErrorMessage { get => this.unknownErrorMessage; set => this.unknownErrorMessage = value; }

        /// <summary>
        /// Needed because ErrorMessage yields text for unknown codes too, so its result alone does
        /// not show whether the code was in the table.
        /// </summary>
        public bool KnownError(int error)
        {
            return this.errorLookup.ContainsKey(error);
        }

        /// <summary>
        /// Returns the table text for a known code. Otherwise it returns UnknownErrorMessage
        /// followed by the code in upper-case hex in parentheses. With the default text, code 472
        /// gives "Operation failed (1D8)".
        /// </summary>
        public string ErrorMessage(int error)
        {
            if (this.errorLookup.ContainsKey(error))
            {
                return this.errorLookup[error];
            }

            // The code is printed in hex, not in the decimal of the table keys: code 10 prints as
            // A. A negative code such as -1 shows as its 32-bit two's-complement form, FFFFFFFF.
            return string.Format("{0} ({1:X})", this.UnknownErrorMessage, error);
        }
    }

    /// <summary>
    /// Format options for one device, held as BrandingDevice.AutoFormat. By default device format
    /// is off, quick format is on and GPT is not disabled, while the file system, partition type
    /// and volume name are empty.
    /// </summary>
    public class BrandingFormat
    {
        private bool supportDeviceFormat;
        private bool quickFormat = true;
        private string fileSystem = string.Empty;
        private string partitionType = string.Empty;
        private bool disableGPT;
        private string volumeName = string.Empty;

        public bool SupportDeviceFormat { get => this.supportDeviceFormat; set => this.supportDeviceFormat = value; }
        public bool QuickFormat { get => this.quickFormat; set => this.quickFormat = value; }
        public string FileSystem { get => this.fileSystem; set => this.fileSystem = value; }
        public string PartitionType { get => this.partitionType; set => this.partitionType = value; }
        public bool DisableGPT { get => this.disableGPT; set => this.disableGPT = value; }
        public string VolumeName { get => this.volumeName; set => this.volumeName = value; }
    }

    /// <summary>
    /// Texts, switches and image ids for the configuration and reset pages, with the wizard texts
    /// nested in Wizard. Every text here has literal wording, so these pages have content even
    /// under the fallback settings.
    /// </summary>
    public class BrandingConfigure
    {
        private string buttonText = "Configuration";
        private string headerDescription = "Configuration settings";
        private bool allowConfigurationWhenLocked = true;
        private string configurationButton = "Reconfigure";
        private string configurationDetails = "This device may be reconfigured to suit your own requirements";
        private string configurationWarning = "Changing any of these configuration options will lose any existing contents of your device. You will be warned before this will happen.";
        /// <summary>
        /// A fresh object per instance, so Wizard is not null by default.
        /// </summary>
        private BrandingWizard wizard = new BrandingWizard();
        private bool showReset = true;
        private string resetDetails = "Reset";
        private string resetButton = "Reset";
        private string resetWarning = "Warning?";
        private string resetWait = "Wait...";
        /// <summary>
        /// Ids are resolved by Branding.Settings.Resources.ImageResource each time the matching
        /// Image property is read. Only the ids go into the XML.
        /// </summary>
        private string waitImageId = "wait";

        public string ButtonText { get => this.buttonText; set => this.buttonText = value; }
        public string HeaderDescription { get => this.headerDescription; set => this.headerDescription = value; }
        public bool AllowConfigurationWhenLocked { get => this.allowConfigurationWhenLocked; set => this.allowConfigurationWhenLocked = value; }
        public string ConfigurationButton { get => this.configurationButton; set => this.configurationButton = value; }
        public string ConfigurationDetails { get => this.configurationDetails; set => this.configurationDetails = value; }
        public string ConfigurationWarning { get => this.configurationWarning; set => this.configurationWarning = value; }
        public BrandingWizard Wizard { get => this.wizard; set => this.wizard = value; }
        public bool ShowReset { get => this.showReset; set => this.showReset = value; }
        public string ResetDetails { get => this.resetDetails; set => this.resetDetails = value; }
        public string ResetButton { get => this.resetButton; set => this.resetButton = value; }
        public string ResetWarning { get => this.resetWarning; set => this.resetWarning = value; }
        public string ResetWait { get => this.resetWait; set => this.resetWait = value; }
        public string WaitImageId { get => this.waitImageId; set => this.waitImageId = value; }
        public Image WaitImage { get => Branding.Settings.Resources.ImageResource(this.waitImageId); }
        private string resetHeaderDescription = "Reset the device to its factory settings";
        private string resetImageId = "reset";
        /// <summary>
        /// The same default id as BrandingMiscellaneous.SetupImageId, so both SetupImage properties
        /// return the same resource unless the file changes one of them.
        /// </summary>
        private string setupImageId = "setup";
        public string ResetHeaderDescription { get => this.resetHeaderDescription; set => this.resetHeaderDescription = value; }
        public string ResetImageId { get => this.resetImageId; set => this.resetImageId = value; }
        public Image ResetImage { get => Branding.Settings.Resources.ImageResource(this.resetImageId); }
        public string SetupImageId { get => this.setupImageId; set => this.setupImageId = value; }
        public Image SetupImage { get => Branding.Settings.Resources.ImageResource(this.setupImageId); }
    }

    /// <summary>
    /// Texts for the completion step. All of them start empty except InitialisePasswordOnNext,
    /// which has built-in wording.
    /// </summary>
    public class BrandingCompletion
    {
        private string completionHeader = string.Empty;
        private string changesMade = string.Empty;
        private string changesMadeWarning = string.Empty;
        private string minorChangesMade = string.Empty;
        private string noChangesMade = string.Empty;
        private string initialisePasswordOnNext = "Press Next to specify initial encryption password";
        private string reconfigureWarning = string.Empty;
        private string reconfigureWait = string.Empty;

        public string CompletionHeader { get => this.completionHeader; set => this.completionHeader = value; }
        public string ChangesMade { get => this.changesMade; set => this.changesMade = value; }
        public string ChangesMadeWarning { get => this.changesMadeWarning; set => this.changesMadeWarning = value; }
        public string MinorChangesMade { get => this.minorChangesMade; set => this.minorChangesMade = value; }
        public string NoChangesMade { get => this.noChangesMade; set => this.noChangesMade = value; }
        public string InitialisePasswordOnNext { get => this.initialisePasswordOnNext; set => this.initialisePasswordOnNext = value; }
        public string ReconfigureWarning { get => this.reconfigureWarning; set => this.reconfigureWarning = value; }
        public string ReconfigureWait { get => this.reconfigureWait; set => this.reconfigureWait = value; }
    }

    /// <summary>
    /// Root of the branding file, holding one object per area. XML element names follow the
    /// property names, and some differ from their fields: LockUnlock stores authentication, Setup
    /// stores configuration and Preferences stores appSettings. Renaming a property therefore
    /// changes the file format that existing branding files must match.
    /// </summary>
    public class Branding
    {
        /// <summary>
        /// Each section is created here. Under the fallback, accessors such as Settings.Passwords
        /// therefore return an object, not null.
        /// </summary>
        private BrandingDeviceSupport support = new BrandingDeviceSupport();
        private BrandingWindowAppearance appearance = new BrandingWindowAppearance();
        private BrandingAuthentication authentication = new BrandingAuthentication();
        private BrandingPassword passwords = new BrandingPassword();
        private BrandingVirtualCd virtualCD = new BrandingVirtualCd();
        private BrandingConfigure configuration = new BrandingConfigure();
        private BrandingSettings appSettings = new BrandingSettings();
        /// <summary>
        /// Every Image property in this file calls ImageResource on this object, always reaching it
        /// through Branding.Settings rather than through its own owner.
        /// </summary>
        private BrandingResources resources = new BrandingResources();
        private BrandingMessages errorMessages = new BrandingMessages();
        private BrandingInitialSetup initialSetup = new BrandingInitialSetup();

        /// <summary>
        /// Cached instance behind Settings. It is only assigned while still null, so once set it is
        /// kept for the life of the process, and later edits to a branding file on disk are not
        /// picked up.
        /// </summary>
        private static Branding settings;

        /// <summary>
        /// Loads on first read and caches the result. Any exception while opening or parsing,
        /// including a missing generic file, leaves a default-constructed Branding in its place, so
        /// a failed load still yields an object.
        /// </summary>
        public static Branding Settings
        {
            get
            {
                if (settings == null)
                {
                    try
                    {
                        // CurrentCulture, the formatting culture, picks the file, not
                        // CurrentUICulture.
                        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
                        // With culture en-GB this is SupportFileFolder followed by
                        // Branding_en-GB.xml. The name is joined without Path.Combine, so it
                        // relies on the trailing separator of SupportFileFolder.
                        string fileName = string.Format("{0}Branding_{1}.xml", SupportFileFolder, culture.Name);

                        if (!File.Exists(fileName))
                        {
                            // Parent is formatted through CultureInfo.ToString, which gives the
                            // parent culture's name, so en-GB falls back to Branding_en.xml.
                            fileName = string.Format("{0}Branding_{1}.xml", SupportFileFolder, culture.Parent);
                        }

                        if (!File.Exists(fileName))
                        {
                            fileName = SupportFileFolder + "Branding.xml";
                        }

                        // A deserialization failure, such as malformed XML or an element whose
                        // text does not parse as the property's type, reaches the catch below and
                        // discards the whole file, not just the bad element.
                        XmlSerializer x = new XmlSerializer(typeof(Branding));
                        // Existence has been checked only for the two culture-specific names. If
                        // Branding.xml is absent as well, opening it throws and the catch supplies
                        // the defaults.
                        TextReader Reader = new StreamReader(fileName);
                        settings = (Branding)x.Deserialize(Reader);
                        Reader.Close();
                    }
                    catch
                    {
                        // Built-in defaults only. This object is cached just like a loaded file,
                        // so later reads do not retry loading.
                        settings = new Branding();
                    }
                }

                return settings;
            }
        }

        /// <summary>
        /// Folder holding the branding XML files, below the directory of the executing assembly. It
        /// ends with a separator because callers append file names directly.
        /// </summary>
        public static string SupportFileFolder
        {
            // For an assembly loaded from folder D, this yields D, then GatewaySupport, then the
            // platform separator; Settings appends Branding.xml or a culture-specific name to it.
            get
            {
                // Joined with the platform's separator: images are opened by the native image
                // loader, which does not translate backslashes outside Windows.
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "GatewaySupport") + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Writes Branding.Settings to fileName, not a passed-in object, and replaces any existing
        /// file. If nothing has loaded yet, this first runs the load. Under the fallback, the
        /// output lists every serializable setting at its built-in value. Errors opening or writing
        /// the file propagate to the caller, unlike in Settings.
        /// </summary>
        public static void Save(string fileName)
        {
            XmlSerializer x = new XmlSerializer(typeof(Branding));
            TextWriter Writer = new StreamWriter(fileName);
            x.Serialize(Writer, Branding.Settings);
            Writer.Close();
        }

        /// <summary>
        /// Public and parameterless because XmlSerializer needs one to create the root. Settings
        /// also uses it to build the fallback object.
        /// </summary>
        public Branding()
        {
        }

        public BrandingDeviceSupport DeviceSupport { get => this.support; set => this.support = value; }
        public BrandingWindowAppearance Appearance { get => this.appearance; set => this.appearance = value; }
        public BrandingAuthentication LockUnlock { get => this.authentication; set => this.authentication = value; }
        public BrandingPassword Passwords { get => this.passwords; set => this.passwords = value; }
        public BrandingVirtualCd VirtualCd { get => this.virtualCD; set => this.virtualCD = value; }
        public BrandingConfigure Setup { get => this.configuration; set => this.configuration = value; }
        public BrandingSettings Preferences { get => this.appSettings; set => this.appSettings = value; }
        public BrandingResources Resources { get => this.resources; set => this.resources = value; }
        public BrandingMessages ErrorMessages { get => this.errorMessages; set => this.errorMessages = value; }
        public BrandingInitialSetup InitialSetup { get => this.initialSetup; set => this.initialSetup = value; }
    }

    /// <summary>
    /// Texts, per-option visibility switches and an image id for choosing between no RAID, RAID 0
    /// and RAID 1. All three options are shown by default, and the header text is serialized under
    /// the name RaidHeader.
    /// </summary>
    public class BrandingRaid
    {
        private string header = "RAID";
        private string noRaid = "No RAID - show disks independently";
        private string raid0 = "RAID 0 - stripe data across disks (performance option)";
        private string raid1 = "RAID 1 - mirror data across disks (reliability option)";
        private bool showNoRaid = true;
        private bool showRaid0 = true;
        private bool showRaid1 = true;
        private string raidImageId = "raid";
        private string raidWarning = "Warning: Changing RAID mode will require these disks to be reformatted, resulting in loss of any current data";
        private string raidDescription = "Set the RAID disk configuration";

        public string RaidHeader { get => this.header; set => this.header = value; }
        public string NoRaid { get => this.noRaid; set => this.noRaid = value; }
        public string Raid0 { get => this.raid0; set => this.raid0 = value; }
        public string Raid1 { get => this.raid1; set => this.raid1 = value; }
        public bool ShowNoRaid { get => this.showNoRaid; set => this.showNoRaid = value; }
        public bool ShowRaid0 { get => this.showRaid0; set => this.showRaid0 = value; }
        public bool ShowRaid1 { get => this.showRaid1; set => this.showRaid1 = value; }
        public string RaidImageId { get => this.raidImageId; set => this.raidImageId = value; }
        public Image RaidImage { get => Branding.Settings.Resources.ImageResource(this.raidImageId); }
        public string RaidWarning { get => this.raidWarning; set => this.raidWarning = value; }
        public string RaidDescription { get => this.raidDescription; set => this.raidDescription = value; }
    }

    /// <summary>
    /// Texts and switches for the format step after reconfiguration. Several property names differ
    /// from their fields, and the property names are the ones used in the XML. ShowFormatPage
    /// stores showDiskManager (true by default) and AutoRunDiskOperation stores autoRunDiskManager
    /// (false by default). FormatButtonText and DiskImageId store the format button text and the
    /// image id.
    /// </summary>
    public class BrandingDiskManager
    {
        private string diskManagerImageId = "diskManager";
        private string diskManagerButtonText = "Disk Management";
        private string diskManagerButtonFormatText = "Format";
        private bool showDiskManager = true;
        private bool autoRunDiskManager;
        private string diskManagerHeader = "Reconfiguration Complete";
        private string diskManagerDescription = "The device has been reconfigured. You will need to reformat it before you can use it.\nDisk Manager provides advanced disk management capabilities.";
        private string formatWait = "Format in progress, please wait...";
        private string formatSucceeded = "Disk formatted successfully";
        private string formatFailed = "Failed to format disk";

        public string DiskImageId { get => this.diskManagerImageId; set => this.diskManagerImageId = value; }
        public Image DiskManagerImage { get => Branding.Settings.Resources.ImageResource(this.diskManagerImageId); }
        public string DiskManagerButtonText { get => this.diskManagerButtonText; set => this.diskManagerButtonText = value; }
        public string FormatButtonText { get => this.diskManagerButtonFormatText; set => this.diskManagerButtonFormatText = value; }
        public bool ShowFormatPage { get => this.showDiskManager; set => this.showDiskManager = value; }
        public string Header { get => this.diskManagerHeader; set => this.diskManagerHeader = value; }
        public string Description { get => this.diskManagerDescription; set => this.diskManagerDescription = value; }
        public bool AutoRunDiskOperation { get => this.autoRunDiskManager; set => this.autoRunDiskManager = value; }
        public string FormatWait { get => this.formatWait; set => this.formatWait = value; }
        public string FormatSucceeded { get => this.formatSucceeded; set => this.formatSucceeded = value; }
        public string FormatFailed { get => this.formatFailed; set => this.formatFailed = value; }
    }

    /// <summary>
    /// Settings page for the application as a whole: whether it is offered, its texts, and which
    /// options are shown, all on by default. In the XML, Header stores settingsTitle.
    /// ShowLockOnExit and LockOnExit store the deauthenticate-on-exit switch and its text.
    /// </summary>
    public class BrandingSettings
    {
        private bool allowSettingsControl = true;
        private string buttonText = "Settings";
        private string headerDescription = "Application settings";
        private string settingsTitle = "Application Settings";
        private string description = "These settings apply to the Gateway application, and are not specific to the current device.";
        private bool showRunAtStartup = true;
        private bool showMinimiseOnClose = true;
        private bool showMinimiseAtStartup = true;
        private bool showDeauthenticateOnExit = true;
        private string runAtStartupText = "Run Gateway automatically at startup";
        private string minimiseOnClose = "Minimise and keep Gateway running when close is clicked";
        private string minimiseOnStartup = "Start Gateway minimised to system tray";
        private string deauthenticateOnExit = "Deauthenticate when exiting";
        private string settingsImageId = "settings";
        /// <summary>
        /// The only text in this class with no built-in wording.
        /// </summary>
        private string copyrightVersion = "";

        public bool AllowSettingsControl { get => this.allowSettingsControl; set => this.allowSettingsControl = value; }
        public string ButtonText { get => this.buttonText; set => this.buttonText = value; }
        public string HeaderDescription { get => this.headerDescription; set => this.headerDescription = value; }
        public string Header { get => this.settingsTitle; set => this.settingsTitle = value; }
        public string Description { get => this.description; set => this.description = value; }
        public bool ShowRunAtStartup { get => this.showRunAtStartup; set => this.showRunAtStartup = value; }
        public bool ShowMinimiseOnClose { get => this.showMinimiseOnClose; set => this.showMinimiseOnClose = value; }
        public bool ShowMinimiseAtStartup { get => this.showMinimiseAtStartup; set => this.showMinimiseAtStartup = value; }
        public bool ShowLockOnExit { get => this.showDeauthenticateOnExit; set => this.showDeauthenticateOnExit = value; }
        public string RunAtStartupText { get => this.runAtStartupText; set => this.runAtStartupText = value; }
        public string MinimiseOnClose { get => this.minimiseOnClose; set => this.minimiseOnClose = value; }
        public string MinimiseOnStartup { get => this.minimiseOnStartup; set => this.minimiseOnStartup = value; }
        public string LockOnExit { get => this.deauthenticateOnExit; set => this.deauthenticateOnExit = value; }
        public string SettingsImageId { get => this.settingsImageId; set => this.settingsImageId = value; }
        public Image SettingsImage { get => Branding.Settings.Resources.ImageResource(this.settingsImageId); }
        public string CopyrightVersion { get => this.copyrightVersion; set => this.copyrightVersion = value; }
    }

    /// <summary>
    /// Texts and switches for the options group headed Other: auto power and large-disk support,
    /// both shown by default.
    /// </summary>
    public class BrandingMiscellaneous
    {
        private string header = "Other";
        private bool showAutoPower = true;
        private string autoPower = "Enable Auto Power for this device";
        private bool showLargeDisks = true;
        private string largeDisks = "Enable support for large disks (reduces available capacity to overcome host limitations)";
        /// <summary>
        /// Shares its default id with BrandingConfigure.SetupImageId.
        /// </summary>
        private string setupImageId = "setup";

        public string Header { get => this.header; set => this.header = value; }
        public bool ShowAutoPower { get => this.showAutoPower; set => this.showAutoPower = value; }
        public string AutoPower { get => this.autoPower; set => this.autoPower = value; }
        public bool ShowLargeDisks { get => this.showLargeDisks; set => this.showLargeDisks = value; }
        public string LargeDisks { get => this.largeDisks; set => this.largeDisks = value; }
        public string SetupImageId { get => this.setupImageId; set => this.setupImageId = value; }
        public Image SetupImage { get => Branding.Settings.Resources.ImageResource(this.setupImageId); }
    }

    /// <summary>
    /// Per-device entry in BrandingDeviceSupport.SupportedDevices: which control pages are allowed
    /// (all by default), display names, three image ids and format options. XML names follow the
    /// properties. AllowLockUnlockControl, AllowMiscellaneousControl and AllowSetupControl store
    /// the authentication, other and configure switches. PrimaryDetails and SecondaryDetails store
    /// deviceName and companyName.
    /// </summary>
    public class BrandingDevice
    {
        private bool allowAuthenticationControl = true;
        private bool allowPasswordControl = true;
        private bool allowEncryptionControl = true;
        private bool allowRaidControl = true;
        private bool allowVirtualCdControl = true;
        private bool allowOtherControl = true;
        private bool allowConfigureControl = true;
        private bool allowConfigurationWizard = true;
        private string deviceName = "USB3 External RAID Device";
        private string shortName = "BRITETOR Device";
        private string companyName = "BRITETOR Technology";
        private string deviceDetails = "Based on the BRITETOR OXU3102";
        private string smallImageId = "smallImage3102";
        private string largeImageId = "largeImage3102";
        private string headerImageId = "headerImage3102";
        /// <summary>
        /// Each device gets its own BrandingFormat instance, so changing one device's format
        /// options leaves the others untouched.
        /// </summary>
        private BrandingFormat format = new BrandingFormat();
        private bool is1394;

        public bool Is1394 { get => this.is1394; set => this.is1394 = value; }
        public bool AllowLockUnlockControl { get => this.allowAuthenticationControl; set => this.allowAuthenticationControl = value; }
        public bool AllowPasswordControl { get => this.allowPasswordControl; set => this.allowPasswordControl = value; }
        public bool AllowEncryptionControl { get => this.allowEncryptionControl; set => this.allowEncryptionControl = value; }
        public bool AllowRaidControl { get => this.allowRaidControl; set => this.allowRaidControl = value; }
        public bool AllowVirtualCdControl { get => this.allowVirtualCdControl; set => this.allowVirtualCdControl = value; }
        public bool AllowMiscellaneousControl { get => this.allowOtherControl; set => this.allowOtherControl = value; }
        public bool AllowSetupControl { get => this.allowConfigureControl; set => this.allowConfigureControl = value; }
        public bool AllowSetupWizard { get => this.allowConfigurationWizard; set => this.allowConfigurationWizard = value; }
        public string PrimaryDetails { get => this.deviceName; set => this.deviceName = value; }
        public string ShortName { get => this.shortName; set => this.shortName = value; }
        public string SecondaryDetails { get => this.companyName; set => this.companyName = value; }
        public string DeviceDetails { get => this.deviceDetails; set => this.deviceDetails = value; }
        public string SmallImageId { get => this.smallImageId; set => this.smallImageId = value; }
        public Image SmallImage { get => Branding.Settings.Resources.ImageResource(this.smallImageId); }
        public string LargeImageId { get => this.largeImageId; set => this.largeImageId = value; }
        public Image LargeImage { get => Branding.Settings.Resources.ImageResource(this.largeImageId); }
        public string HeaderImageId { get => this.headerImageId; set => this.headerImageId = value; }
        public Image HeaderImage { get => Branding.Settings.Resources.ImageResource(this.headerImageId); }
        public BrandingFormat AutoFormat { get => this.format; set => this.format = value; }
    }

    /// <summary>
    /// Texts and image ids for locking and unlocking, plus the settings used when lock/unlock is a
    /// separate screen. All its texts and the three lock-state image ids start empty; lockExit and
    /// lockEnter are the only ids with built-in values. In the XML, LockOptionText and
    /// UnlockOptionText store the radio-button texts, and LockUnlockImageId stores
    /// authenticateImageId.
    /// </summary>
    public class BrandingAuthentication
    {
        private string lockButtonText = string.Empty;
        private string unlockButtonText = string.Empty;
        private string lockedDescription = string.Empty;
        private string unlockedDescription = string.Empty;
        private string lockRadioButtonText = string.Empty;
        private string unlockRadioButtonText = string.Empty;
        private string unlockPrompt = string.Empty;
        private string lockPrompt = string.Empty;
        private string authenticateImageId = string.Empty;
        private string unlockedImageId = string.Empty;
        private string lockedImageId = string.Empty;
        private bool showLockStateImage = true;

        public string LockButtonText { get => this.lockButtonText; set => this.lockButtonText = value; }
        public string UnlockButtonText { get => this.unlockButtonText; set => this.unlockButtonText = value; }
        public string LockedDescription { get => this.lockedDescription; set => this.lockedDescription = value; }
        public string UnlockedDescription { get => this.unlockedDescription; set => this.unlockedDescription = value; }
        public string LockOptionText { get => this.lockRadioButtonText; set => this.lockRadioButtonText = value; }
        public string UnlockOptionText { get => this.unlockRadioButtonText; set => this.unlockRadioButtonText = value; }
        public string UnlockPrompt { get => this.unlockPrompt; set => this.unlockPrompt = value; }
        public string LockPrompt { get => this.lockPrompt; set => this.lockPrompt = value; }
        public string LockUnlockImageId { get => this.authenticateImageId; set => this.authenticateImageId = value; }
        public Image LockUnlockImage { get => Branding.Settings.Resources.ImageResource(this.authenticateImageId); }
        public string UnlockedImageId { get => this.unlockedImageId; set => this.unlockedImageId = value; }
        public Image UnlockedImage { get => Branding.Settings.Resources.ImageResource(this.unlockedImageId); }
        public string LockedImageId { get => this.lockedImageId; set => this.lockedImageId = value; }
        public Image LockedImage { get => Branding.Settings.Resources.ImageResource(this.lockedImageId); }
        public bool ShowLockStateImage { get => this.showLockStateImage; set => this.showLockStateImage = value; }

        /// <summary>
        /// With SeparateLockUnlock the lock/unlock page is a screen of its own, of LockUnlockSize,
        /// reached from the mode select image (LockEnterImage) and left by LockExitImage.
        /// </summary>
        private bool separateLockUnlock;
        private string separateLockUnlockPrompt = string.Empty;
        /// <summary>
        /// These two flags default to false, as SeparateLockUnlock does.
        /// </summary>
        private bool separateLockUnlockPromptShown;
        private bool separateLockUnlockStateShown;
        /// <summary>
        /// Size is a struct, so each instance holds its own 480 by 320 copy. XmlSerializer writes
        /// it as its Width and Height.
        /// </summary>
        private Size lockUnlockSize = new Size(480, 320);
        private string lockExitImageId = "lockExit";
        private string lockEnterImageId = "lockEnter";
        private string lockUnlockModeTooltip = string.Empty;
        private string settingsModeTooltip = string.Empty;

        public bool SeparateLockUnlock { get => this.separateLockUnlock; set => this.separateLockUnlock = value; }
        public string SeparateLockUnlockPrompt { get => this.separateLockUnlockPrompt; set => this.separateLockUnlockPrompt = value; }
        public bool SeparateLockUnlockPromptShown { get => this.separateLockUnlockPromptShown; set => this.separateLockUnlockPromptShown = value; }
        public bool SeparateLockUnlockStateShown { get => this.separateLockUnlockStateShown; set => this.separateLockUnlockStateShown = value; }
        public Size LockUnlockSize { get => this.lockUnlockSize; set => this.lockUnlockSize = value; }
        public string LockExitImageId { get => this.lockExitImageId; set => this.lockExitImageId = value; }
        public Image LockExitImage { get => Branding.Settings.Resources.ImageResource(this.lockExitImageId); }
        public string LockEnterImageId { get => this.lockEnterImageId; set => this.lockEnterImageId = value; }
        public Image LockEnterImage { get => Branding.Settings.Resources.ImageResource(this.lockEnterImageId); }
        public string LockUnlockModeTooltip { get => this.lockUnlockModeTooltip; set => this.lockUnlockModeTooltip = value; }
        public string SettingsModeTooltip { get => this.settingsModeTooltip; set => this.settingsModeTooltip = value; }
    }

    /// <summary>
    /// Texts of the initial set-up page, offered for a device seen for the first time: protect it
    /// with a password, decide later (showing or hiding the virtual CD), or remove the virtual CD.
    /// </summary>
    public class BrandingInitialSetup
    {
        /// <summary>
        /// On by default, and every text below also has built-in wording, so the page has content
        /// even under the fallback settings.
        /// </summary>
        private bool showInitialSetup = true;
        private string headerDescription = "Initial setup";
        private string passwordProtectText = "Protect this device with a password";
        private string passwordWarning = "Setting a password encrypts the device: any existing data on it will be lost";
        private string enterNewPassword = "Enter the password";
        private string notNowText = "Not now";
        private string notNowDescription = "Leave the device unprotected for now. You can set a password later.";
        private string showVcdDescription = "Show the virtual CD holding the software";
        private string hideVcdDescription = "Hide the virtual CD";
        private string removeText = "Remove the virtual CD";
        private string removeVcdDescription = "Remove the virtual CD permanently and use the whole device for data";
        private string removeVcdWarning = "The device will be reformatted and any existing data on it will be lost";

        /// <summary>
        /// Show the initial set-up page when a device is seen for the first time.
        /// </summary>
        public bool ShowInitialSetup { get => this.showInitialSetup; set => this.showInitialSetup = value; }
        public string HeaderDescription { get => this.headerDescription; set => this.headerDescription = value; }
        public string PasswordProtectText { get => this.passwordProtectText; set => this.passwordProtectText = value; }
        public string PasswordWarning { get => this.passwordWarning; set => this.passwordWarning = value; }
        public string EnterNewPassword { get => this.enterNewPassword; set => this.enterNewPassword = value; }
        public string NotNowText { get => this.notNowText; set => this.notNowText = value; }
        public string NotNowDescription { get => this.notNowDescription; set => this.notNowDescription = value; }
        public string ShowVcdDescription { get => this.showVcdDescription; set => this.showVcdDescription = value; }
        public string HideVcdDescription { get => this.hideVcdDescription; set => this.hideVcdDescription = value; }
        public string RemoveText { get => this.removeText; set => this.removeText = value; }
        public string RemoveVcdDescription { get => this.removeVcdDescription; set => this.removeVcdDescription = value; }
        public string RemoveVcdWarning { get => this.removeVcdWarning; set => this.removeVcdWarning = value; }
    }

    /// <summary>
    /// A font named in the branding file's Fonts table.
    /// </summary>
    public class FontDetails
    {
        /// <summary>
        /// The defaults give a regular, non-bold, non-italic 8.25-point font in the default face.
        /// </summary>
        private string name = "Microsoft Sans Serif";
        private float size = 8.25F;
        private bool bold;
        private bool italic;

        /// <summary>
        /// Declaring the four-argument constructor means C# provides no implicit parameterless one,
        /// and XmlSerializer needs one to create FontDetails.
        /// </summary>
        public FontDetails()
        {
        }

        /// <summary>
        /// Sets all four values at once, where the parameterless constructor keeps the defaults.
        /// </summary>
        public FontDetails(string name, float size, bool bold, bool italic)
        {
            this.name = name;
            this.size = size;
            this.bold = bold;
            this.italic = italic;
        }

        public string Name { get => this.name; set => this.name = value; }
        public float Size { get => this.size; set => this.size = value; }
        public bool Bold { get => this.bold; set => this.bold = value; }
        public bool Italic { get => this.italic; set => this.italic = value; }
    }
}
