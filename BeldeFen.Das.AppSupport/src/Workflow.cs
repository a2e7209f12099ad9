/*
 * Shows a window that guides a user through eight driver-evaluation steps for a chosen target:
 * Windows, Win CE or Linux. The constructor takes the caller's dictionary of PluginLauncher
 * controls and adds any entries that are missing. It then places one launcher per step in the
 * third column of an eight-row table; the first two columns hold a numbered step label and its
 * instructions. Choosing an OS radio button runs SetOperatingSystem, which passes the OS to every
 * launcher, rewrites the shared texts, then calls one of three Describe methods for the
 * OS-specific texts. The form resizes itself whenever the auto-sized table changes size.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.AppSupport
{
    /// <summary>
    /// All of the form's state is held in its own fields; the only outside objects it keeps are the
    /// launcher dictionary and the plugin passed to the constructor.
    /// </summary>
    public class Workflow : Form
    {
        /// <summary>
        /// Kept only so it can be handed to the Setup dialog opened by the Initial Setup button.
        /// </summary>
        private PluginSupport.PluginSupport launcherPlugin;

        /// <summary>
        /// The constructor replaces this with the caller's dictionary, so entries the constructor
        /// adds also appear in the caller's dictionary.
        /// </summary>
        private Dictionary<string, PluginLauncher> workflowLaunchers = new Dictionary<string, PluginLauncher>();
        /// <summary>
        /// Every launcher goes in table column 2. Column 0 holds the step labels and column 1 the
        /// instruction labels, as laid out in InitializeComponent.
        /// </summary>
        private const int toolColumn = 2;
        /// <summary>
        /// These row indexes, 0 to 7, place each step's launcher. They must match the rows where
        /// InitializeComponent puts the matching step and instruction labels.
        /// </summary>
        private const int driversRow = 0;
        private const int prepareRow = 1;
        private const int eepromRow = 2;
        private const int infRow = 3;
        private const int reinstallRow = 4;
        private const int brandingRow = 5;
        private const int releaseRow = 6;
        private const int installerRow = 7;

        /// <summary>
        /// These are the keys into workflowLaunchers; each key selects the launcher for one table
        /// cell.
        /// </summary>
        private const string libraryName = "Library";
        private const string eepromName = "Eeprom";
        private const string infName = "InfEditor";
        /// <summary>
        /// The second-key entries let the same kind of launcher appear in two rows, because a
        /// WinForms control can belong to only one parent at a time.
        /// </summary>
        private const string infName2 = "InfEditor2";
        private const string brandingName = "Branding";
        private const string installingName = "Installer";
        private const string manualName = "<manual>";
        private const string manualName2 = "<manual2>";

        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        private Panel panelButtons;
        private Button buttonSetup;
        private PictureBox pictureBoxLogo;
        private Panel panelOverview;
        private Label labelOverview;
        private Label labelTarget;
        private RadioButton radioButtonCE;
        private RadioButton radioButtonWindows;
        private RadioButton radioButtonLinux;
        private TableLayoutPanel tableLayoutPanelWorkflow;
        private LabelArrow labelStepDrivers;
        private LabelArrow labelStepPreparation;
        private LabelArrow labelStepRelease;
        private LabelArrow labelStepEeprom;
        private LabelArrow labelStepInf;
        private LabelArrow labelStepReinstall;
        private LabelArrow labelStepBrand;
        private LabelHelper linkLabelPreparation;
        private LabelHelper linkLabelInfEditor;
        private LabelHelper linkLabelEeprom;
        private LabelHelper linkLabelReinstall;
        private LabelHelper linkLabelBranding;
        private LabelHelper linkLabelRelease;
        private LabelHelper linkLabelInstaller;
        private Panel panelSelect;
        private Label labelHeading;
        private LabelArrow labelStepInstaller;
        private LabelHelper linkLabelDrivers;

        /// <summary>
        /// Constructor for the class
        /// </summary>
        public Workflow(Dictionary<string, PluginLauncher> launchers, PluginSupport.PluginSupport plugin)
        {
            // Must run first, because it creates the labels, radio buttons and table that every
            // following line uses.
            InitializeComponent();

            launcherPlugin = plugin;

            // The step numbers in these texts follow the table rows in order, from row 0 to row 7.
            this.labelStepDrivers.Text = "1. Identify drivers";
            this.labelStepPreparation.Text = "2. Prepare system";
            this.labelStepEeprom.Text = "3. Edit EEPROM content";
            this.labelStepInf.Text = "4. Update installation details";
            this.labelStepReinstall.Text = "5. Install development driver";
            this.labelStepBrand.Text = "6. Brand and customise driver";
            this.labelStepRelease.Text = "7. Prepare release driver";
            this.labelStepInstaller.Text = "8. Create driver installer";

            // Set the application launchers
            workflowLaunchers = launchers;

            // If any application launcher is missing from the dictionary 
            // then add them in
            if (!workflowLaunchers.ContainsKey(libraryName))
            {
                // Driver Library
                workflowLaunchers.Add(libraryName, new PluginLauncher(null, true));
            }

            if (!workflowLaunchers.ContainsKey(eepromName))
            {
                // EEPROM Editor
                workflowLaunchers.Add(eepromName, new PluginLauncher(null, true));
            }

            if (!workflowLaunchers.ContainsKey(infName))
            {
                // Installation Setup
                workflowLaunchers.Add(infName, new PluginLauncher(null, true));
            }

            if (!workflowLaunchers.ContainsKey(brandingName))
            {
                // Branding Editor
                workflowLaunchers.Add(brandingName, new PluginLauncher(null, true));
            }

            if (!workflowLaunchers.ContainsKey(installingName))
            {
                // Driver Installer
                workflowLaunchers.Add(installingName, new PluginLauncher(null, true));
            }

            if (!workflowLaunchers.ContainsKey(manualName))
            {
                // Windows Device Driver Installation
                workflowLaunchers.Add(manualName, new PluginLauncher(null, false));
            }

            // Must follow the infName check. Clone reads workflowLaunchers[infName], which would
            // throw KeyNotFoundException if the caller had not supplied that entry and it had not
            // yet been added above.
            if (!workflowLaunchers.ContainsKey(infName2))
            {
                // Installation Setup
                workflowLaunchers.Add(infName2, workflowLaunchers[infName].Clone());
            }

            // Like the infName2 entry, this relies on the manualName entry having been ensured
            // just above, since Clone is called on it.
            if (!workflowLaunchers.ContainsKey(manualName2))
            {
                // Windows Device Driver Installation
                workflowLaunchers.Add(manualName2, workflowLaunchers[manualName].Clone());
            }

            // Set the anchor style for each
            workflowLaunchers[manualName].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            // Anchoring on all four sides makes each launcher stretch to fill its table cell
            // rather than keep a fixed size.
            workflowLaunchers[libraryName].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            workflowLaunchers[eepromName].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            workflowLaunchers[infName].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            workflowLaunchers[manualName2].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            workflowLaunchers[brandingName].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            workflowLaunchers[infName2].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            workflowLaunchers[installingName].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;

            // Setup the tool controls
            tableLayoutPanelWorkflow.Controls.Add(workflowLaunchers[libraryName], toolColumn, driversRow);
            // The manual launchers sit in rows 1 and 4, and the two InfEditor launchers in rows 3
            // and 6, so each of these kinds appears twice through its separate dictionary entry.
            tableLayoutPanelWorkflow.Controls.Add(workflowLaunchers[manualName], toolColumn, prepareRow);
            tableLayoutPanelWorkflow.Controls.Add(workflowLaunchers[eepromName], toolColumn, eepromRow);
            tableLayoutPanelWorkflow.Controls.Add(workflowLaunchers[infName], toolColumn, infRow);
            tableLayoutPanelWorkflow.Controls.Add(workflowLaunchers[manualName2], toolColumn, reinstallRow);
            tableLayoutPanelWorkflow.Controls.Add(workflowLaunchers[brandingName], toolColumn, brandingRow);
            tableLayoutPanelWorkflow.Controls.Add(workflowLaunchers[infName2], toolColumn, releaseRow);
            tableLayoutPanelWorkflow.Controls.Add(workflowLaunchers[installingName], toolColumn, installerRow);

            // Update the selected radio button
            this.radioButtonWindows.Checked = true;
        }

        private void buttonSetup_Click(object sender, EventArgs e)
        {
            // The dialog receives the plugin passed to this form's constructor. ShowDialog(this)
            // blocks until the dialog closes, and its result is not used.
            Setup setupForm = new Setup(launcherPlugin);
            setupForm.ShowDialog(this);
        }

        private void ClearHelpers()
        {
        }

        /// <summary>
        /// Fills the instruction column and several launcher helper texts for the Windows target.
        /// The EEPROM text and the shared helper texts are set by SetOperatingSystem, which calls
        /// this method afterwards.
        /// </summary>
        private void DescribeWindowsSteps()
        {
            this.linkLabelDrivers.Text =
                "• Unzip required Windows drivers (both 32 and 64 bit)\n" +
                "   from the Design Base to a local master folder";

            this.linkLabelPreparation.Text =
                "• Insert evaluation card\n" +
                "• Install device driver(s) when prompted";

            this.linkLabelInfEditor.Text =
                "• Open master driver folder\n" +
                "• Update device details to match settings in EEPROM\n" +
                "   (e.g. match your vendor and device id)\n" +
                "• Update other entries for your device and company\n" +
                "• Save updated master driver package";

            this.linkLabelReinstall.Text =
                "• Reboot your PC\n" +
                "• Install your updated master driver when prompted";

            // The branding cell text depends on whether the branding launcher reports support for
            // this OS. When it does, the text returned by OsDetails is appended right after the
            // final bullet, so whatever it returns appears under that heading.
            if (workflowLaunchers[brandingName].OsSupported(PluginSupport.PluginSupport.OperatingSystems.Default))
            {
                this.linkLabelBranding.Text =
                    "• Edit the branding file for the installed driver\n" +
                    "• Make required driver and user interface feature changes\n" +
                    "• Save branding file and preview results in Windows\n" +
                    "• Once complete, save into master driver folder\n" +
                    "• The following drivers can be branded in this way:\n" +
                    workflowLaunchers[brandingName].OsDetails(PluginSupport.PluginSupport.OperatingSystems.Default);
            }
            else
            {
                this.linkLabelBranding.Text =
                    "• No branding or customisation supported by the software\n" +
                    "• Please contact Contoso Devices if you require driver source code";
            }

            this.linkLabelRelease.Text =
                "• Open master driver folder\n" +
                "• Ensure all company and device information is correct\n" +
                "• Create a release driver package\n" +
                "• If required, run DTM and apply for WHQL certification";

            this.linkLabelInstaller.Text =
                "[Only if you require a driver pre-installer]\n" +
                "• Create a driver installer package for either a 32 or 64 bit driver\n" +
                "• Customise the settings and any user interface\n" +
                "• Add the appropriate files from the release driver package\n" +
                "• Save the installer\n" +
                "• If required, repeat the above to create an installer\n" +
                "   for the remaining 32 or 64 bit driver\n\n";

            // Overwrites the manualName2 helper text that SetOperatingSystem set just before this
            // call, using a version that refers to the INF Editor.
            this.workflowLaunchers[manualName2].HelperText =
                "• Failed to install updated driver?\n" +
                "   - Ensure the card details (e.g. vendor and device ids) entered in EEPROM and INF Editor match\n" +
                "   - Did you write your new EEPROM to the evaluation board successfully?\n" +
                "   - Did you browse to the correct updated master driver folder?";

            this.workflowLaunchers[infName].HelperText =
                "• No entries are displayed for the INF files?\n" +
                "   - The driver package version you are using is not supported by the INF Editor\n\n" +
                "• Updates only made to one of the 32 and 64 bit drivers?\n" +
                "   - Ensure you open the root driver folder, and not one of the \"x86\" or \"amd64\" folders\n\n" +
                "• Warnings given when saving package?\n" +
                "   - The software will warn you if you are leaving defult values which must be changed before releasing a driver\n" +
                "   - Unless these are corrected you may have problems co-existing with other devices using Contoso Devices parts\n\n" +
                "• My driver will not install on all operating systems\n" +
                "Later Windows OS (e.g. Vista 64) require that a driver is digitally signed before installation\n\n" +
                "• My driver is not digitally signed\n" +
                "   - Ensure you have included your digital certificate in the Signing Setup. The INF Editor will then automatically sign the driver package";

            // The branding helper text is set only when branding is supported; otherwise the
            // launcher keeps whatever helper text it already had.
            if (workflowLaunchers[brandingName].OsSupported(PluginSupport.PluginSupport.OperatingSystems.Default))
            {
                this.workflowLaunchers[brandingName].HelperText =
                    "• Unable to preview your changes immediately using Windows?\n" +
                    "   - Ensure you opened the correct branding file for editing from the Windows System directory\n" +
                    "   - Check the file name against the branding file in your master driver folder\n\n" +
                    "• Required driver not included on this list?\n" +
                    "   - Contact Contoso Devices to discuss options";
            }

            // The release step uses the infName2 entry, so its help text is separate from the help
            // text of the INF step set above.
            this.workflowLaunchers[infName2].HelperText =
                "• What is the difference between a release driver and the master driver folder?\n" +
                "   - The release driver will have all INF Editor-specific information removed from the INF files to give a professional deliverable product\n" +
                "   - Note: a release driver cannot be post-edited using the INF Editor. Use the master driver folder for this\n\n" +
                "• My driver will not install on all operating systems\n" +
                "Later Windows OS (e.g. Vista 64) require that a driver is digitally signed before installation\n\n" +
                "• My driver is not digitally signed\n" +
                "   - Ensure you have included your digital certificate in the Signing Setup. The INF Editor will then automatically sign the driver package";

            this.workflowLaunchers[installingName].HelperText =
                "• I want to see the user interface in a specific language\n" +
                "   - In the Text setup, highlight the required language and select the \"Test installer\" option\n\n" +
                "• The selected language does not display properly\n" +
                "   - Ensure the language is supported by your Windows system. Arabic and Hebrew will require right-to-left language support\n\n" +
                "• How can I quickly create both 32 and 64 bit installers\n" +
                "   - Having saved a 32 bit installer, simply change the type to 64 bit on the Overview tab, select Yes to clear the files\n" +
                "   - Then import the 64 bit driver files on the Files tab";
        }

        /// <summary>
        /// The Win CE counterpart of DescribeWindowsSteps. It sets only the instruction column,
        /// including the branding check, and changes no launcher helper text.
        /// </summary>
        private void DescribeWinCeSteps()
        {
            this.linkLabelDrivers.Text =
                "• Unzip required Windows CE AND Windows driver(s)\n" +
                "   from the Design Base to a local folder";

            this.linkLabelPreparation.Text =
                "• Include the CE drivers in your CE build environment\n" +
                "• Insert evaluation card into Windows PC\n" +
                "• Install Windows device driver(s) when prompted";

            this.linkLabelInfEditor.Text =
                "• Edit REG/INF files in CE driver to match settings in EEPROM\n" +
                "• Update other entries for your device and company\n";

            this.linkLabelReinstall.Text =
                "• Insert the evaluation card into CE target system\n" +
                "• Build CE system including modified device driver\n" +
                "• Ensure device is detected and working";

            // Uses the same branding test as for Windows but asks about Win_CE, so OsDetails
            // returns the CE-specific list.
            if (workflowLaunchers[brandingName].OsSupported(PluginSupport.PluginSupport.OperatingSystems.Win_CE))
            {
                this.linkLabelBranding.Text =
                    "• Edit the branding file for the installed driver\n" +
                    "• Make required driver and user interface feature changes\n" +
                    "• Save branding file in development driver and rebuild\n" +
                    "   onto target system to test\n" +
                    "• The following drivers can be branded in this way:\n" +
                    workflowLaunchers[brandingName].OsDetails(PluginSupport.PluginSupport.OperatingSystems.Win_CE);
            }
            else
            {
                this.linkLabelBranding.Text =
                    "• No branding or customisation supported by the software\n" +
                    "• Please contact Contoso Devices if you\n" +
                    "   require driver source code";
            }

            this.linkLabelRelease.Text =
                "• Double-check all REG/INF file and user interface information\n" +
                "   are specific to your company and not Contoso Devices\n" +
                "• Release preparation will be specific to your project";

            this.linkLabelInstaller.Text =
                "• Installation will be specific to your project\n";
        }

        /// <summary>
        /// The Linux counterpart of DescribeWindowsSteps. Like the CE version, it sets only the
        /// instruction column and changes no launcher helper text.
        /// </summary>
        private void DescribeLinuxSteps()
        {
            this.linkLabelDrivers.Text =
                "• Unzip required Linux AND Windows driver(s)\n" +
                "   from the Design Base to a local folder";

            this.linkLabelPreparation.Text =
                "• Include the Linux drivers in your Linux build environment\n" +
                "• Insert evaluation card into Windows PC\n" +
                "• Install Windows device driver(s) when prompted";

            this.linkLabelInfEditor.Text =
                "• Edit Linux source to match settings in EEPROM\n" +
                "• Update other entries for your device and company\n";

            this.linkLabelReinstall.Text =
                "• Insert the evaluation card into Linux system\n" +
                "• Build system including modified device driver\n" +
                "• Ensure device is detected and working";

            // The Linux fallback text points to editing the driver source directly, instead of the
            // contact line used for the other two targets.
            if (workflowLaunchers[brandingName].OsSupported(PluginSupport.PluginSupport.OperatingSystems.Linux))
            {
                this.linkLabelBranding.Text =
                    "• Edit the branding file for the installed driver\n" +
                    "• Make required driver and user interface feature changes\n" +
                    "• Save branding file in development driver and rebuild\n" +
                    "   onto Linux system to test\n" +
                    "• The following drivers can be branded in this way:\n" +
                    workflowLaunchers[brandingName].OsDetails(PluginSupport.PluginSupport.OperatingSystems.Linux);
            }
            else
            {
                this.linkLabelBranding.Text =
                    "• No branding or customisation supported by the software\n" +
                    "• Please modify driver source code directly";
            }

            this.linkLabelRelease.Text =
                "• Double-check all driver information is specific to your company\n" +
                "   and not Contoso Devices\n" +
                "• Release preparation will be specific to your project";

            this.linkLabelInstaller.Text =
                "• Installation will be specific to your project\n";
        }

        /// <summary>
        /// Central handler run by the radio buttons. It sets the shared texts first and the
        /// OS-specific ones second, so a Describe method can override a shared text.
        /// </summary>
        private void SetOperatingSystem(PluginSupport.PluginSupport.OperatingSystems os)
        {
            // The table stays hidden while the launchers and texts change and is shown again at
            // the end, so the half-updated table is never displayed.
            tableLayoutPanelWorkflow.Visible = false;

            // Set the operating system on each of the launchers
            foreach (PluginLauncher launcher in workflowLaunchers.Values)
            {
                // Every launcher gets the new OS, including the cloned second entries.
                launcher.SetOperatingSystem(os);
            }

            // The EEPROM instructions are the same for all three targets, so they are set here
            // rather than in the Describe methods.
            this.linkLabelEeprom.Text =
                "• Select correct device and EEPROM type\n" +
                "• Update EEPROM configuration information\n" +
                "   (e.g. enter your vendor and device ids)\n" +
                "• Write content to evaluation card EEPROM\n" +
                "• Save EEPROM content to a file as a master copy";

            this.workflowLaunchers[libraryName].HelperText =
                "• Which Windows driver should I install?\n" +
                "   - Typically if you need a 32 bit driver, use the \"x86\" folder. For 64 bit, use \"amd64\"";

            this.workflowLaunchers[manualName].HelperText =
                "• Not prompted to install a driver?\n" +
                "   - Ensure the card is inserted correctly. Check Device Manager to see if card has been detected.";

            this.workflowLaunchers[eepromName].HelperText =
                "• EEPROM access unavailable?\n" +
                "   - Ensure you have a Contoso Devices Windows driver installed for this device\n\n" +
                "• Why do I need to store the EEPROM image to a file?\n";

            // DescribeWindowsSteps replaces this text; the CE and Linux paths keep it.
            this.workflowLaunchers[manualName2].HelperText =
                "• Failed to install updated driver?\n" +
                "   - Ensure the card details (e.g. vendor and device ids) entered in the EEPROM and driver installation details match\n" +
                "   - Did you write your new EEPROM to the evaluation board successfully?\n";

            // Only the three listed values get OS-specific texts. Any other OperatingSystems value
            // falls through with just the shared texts set above.
            switch (os)
            {
                case PluginSupport.PluginSupport.OperatingSystems.Default:
                    DescribeWindowsSteps();
                    break;
                    
                case PluginSupport.PluginSupport.OperatingSystems.Win_CE:
                    DescribeWinCeSteps();
                    break;

                case PluginSupport.PluginSupport.OperatingSystems.Linux:
                    DescribeLinuxSteps();
                    break;
            }

            tableLayoutPanelWorkflow.Visible = true;
        }

        /// <summary>
        /// The designer leaves every radio button unchecked, so setting Checked on Windows in the
        /// constructor raises this event and fills the table for the first time. The handler does
        /// not test Checked, so it also runs when this button is cleared by a click on another one.
        /// </summary>
        private void radioButtonWindows_CheckedChanged(object sender, EventArgs e)
        {
            SetOperatingSystem(PluginSupport.PluginSupport.OperatingSystems.Default);
        }

        /// <summary>
        /// Follows the same pattern as the Windows handler, passing Win_CE.
        /// </summary>
        private void radioButtonCE_CheckedChanged(object sender, EventArgs e)
        {
            SetOperatingSystem(PluginSupport.PluginSupport.OperatingSystems.Win_CE);
        }

        private void radioButtonLinux_CheckedChanged(object sender, EventArgs e)
        {
            SetOperatingSystem(PluginSupport.PluginSupport.OperatingSystems.Linux);
        }

        /// <summary>
        /// The table is AutoSize, so new texts can change its size and raise this event. For
        /// example, at its designer location (6,124) with size 452x415, Right is 458 and Bottom is
        /// 539, which gives a form 474 wide and 579 high.
        /// </summary>
        private void tableLayoutPanelWorkflow_SizeChanged(object sender, EventArgs e)
        {
            // Resize the form to fit the content
            this.Width = tableLayoutPanelWorkflow.Right + 16;
            this.Height = tableLayoutPanelWorkflow.Bottom + 40;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, meaning the call came from
            // Dispose() rather than a finalizer. base.Dispose then releases the form and its child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. A white 64-pixel top panel holds the heading, logo and Setup
        /// button. Below it, a 54-pixel overview panel holds a bottom strip with the OS radio
        /// buttons. The three-column, eight-row table starts at y 124, just below the 64 + 54 = 118
        /// pixels taken by the two top-docked panels. Column 0 is fixed at 184 pixels, column 1
        /// sizes to its text, and column 2 is fixed at 146 pixels for the launchers. The Setup,
        /// radio and resize handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Workflow));
            this.panelTop = new Panel();
            this.labelHeading = new Label();
            this.panelButtons = new Panel();
            this.buttonSetup = new Button();
            this.pictureBoxLogo = new PictureBox();
            this.panelOverview = new Panel();
            this.panelSelect = new Panel();
            this.labelTarget = new Label();
            this.radioButtonLinux = new RadioButton();
            this.radioButtonWindows = new RadioButton();
            this.radioButtonCE = new RadioButton();
            this.labelOverview = new Label();
            this.tableLayoutPanelWorkflow = new TableLayoutPanel();
            this.labelStepInstaller = new LabelArrow();
            this.labelStepRelease = new LabelArrow();
            this.labelStepDrivers = new LabelArrow();
            this.labelStepPreparation = new LabelArrow();
            this.labelStepEeprom = new LabelArrow();
            this.labelStepInf = new LabelArrow();
            this.labelStepReinstall = new LabelArrow();
            this.labelStepBrand = new LabelArrow();
            this.linkLabelPreparation = new LabelHelper();
            this.linkLabelEeprom = new LabelHelper();
            this.linkLabelInfEditor = new LabelHelper();
            this.linkLabelReinstall = new LabelHelper();
            this.linkLabelBranding = new LabelHelper();
            this.linkLabelRelease = new LabelHelper();
            this.linkLabelInstaller = new LabelHelper();
            this.linkLabelDrivers = new LabelHelper();
            this.panelTop.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.panelOverview.SuspendLayout();
            this.panelSelect.SuspendLayout();
            this.tableLayoutPanelWorkflow.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = Color.White;
            this.panelTop.Controls.Add(this.labelHeading);
            this.panelTop.Controls.Add(this.panelButtons);
            this.panelTop.Controls.Add(this.pictureBoxLogo);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(649, 64);
            this.panelTop.TabIndex = 7;
            // 
            // labelHeading
            // 
            this.labelHeading.AutoSize = true;
            this.labelHeading.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelHeading.ForeColor = Color.FromArgb(29, 89, 142);
            this.labelHeading.Location = new Point(220, 16);
            this.labelHeading.Name = "labelHeading";
            this.labelHeading.Size = new Size(260, 31);
            this.labelHeading.TabIndex = 5;
            this.labelHeading.Text = "Evaluation Workflow";
            // 
            // panelButtons
            // 
            this.panelButtons.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelButtons.Controls.Add(this.buttonSetup);
            this.panelButtons.Location = new Point(544, 6);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(102, 51);
            this.panelButtons.TabIndex = 1;
            // 
            // buttonSetup
            // 
            this.buttonSetup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSetup.ForeColor = Color.FromArgb(29, 89, 142);
            this.buttonSetup.Image = ((Image)(resources.GetObject("buttonSetup.Image")));
            this.buttonSetup.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonSetup.Location = new Point(2, 11);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new Size(100, 28);
            this.buttonSetup.TabIndex = 3;
            this.buttonSetup.Text = "  Initial Setup";
            this.buttonSetup.UseVisualStyleBackColor = true;
            this.buttonSetup.Click += new EventHandler(this.buttonSetup_Click);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Cursor = Cursors.Hand;
            this.pictureBoxLogo.Image = Properties.Resources.ApplicationHeader;
            this.pictureBoxLogo.Location = new Point(3, 7);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size(184, 50);
            this.pictureBoxLogo.TabIndex = 4;
            this.pictureBoxLogo.TabStop = false;
            // 
            // panelOverview
            // 
            this.panelOverview.Controls.Add(this.panelSelect);
            this.panelOverview.Controls.Add(this.labelOverview);
            this.panelOverview.Dock = DockStyle.Top;
            this.panelOverview.Location = new Point(0, 64);
            this.panelOverview.Name = "panelOverview";
            this.panelOverview.Size = new Size(649, 54);
            this.panelOverview.TabIndex = 8;
            // 
            // panelSelect
            // 
            this.panelSelect.BackColor = Color.FromArgb(92, 150, 203);
            this.panelSelect.Controls.Add(this.labelTarget);
            this.panelSelect.Controls.Add(this.radioButtonLinux);
            this.panelSelect.Controls.Add(this.radioButtonWindows);
            this.panelSelect.Controls.Add(this.radioButtonCE);
            this.panelSelect.Dock = DockStyle.Bottom;
            this.panelSelect.ForeColor = Color.White;
            this.panelSelect.Location = new Point(0, 27);
            this.panelSelect.Name = "panelSelect";
            this.panelSelect.Size = new Size(649, 27);
            this.panelSelect.TabIndex = 5;
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new Point(3, 7);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new Size(124, 13);
            this.labelTarget.TabIndex = 1;
            this.labelTarget.Text = "Target Operating System";
            // 
            // radioButtonLinux
            // 
            this.radioButtonLinux.AutoSize = true;
            this.radioButtonLinux.Location = new Point(308, 5);
            this.radioButtonLinux.Name = "radioButtonLinux";
            this.radioButtonLinux.Size = new Size(50, 17);
            this.radioButtonLinux.TabIndex = 4;
            this.radioButtonLinux.TabStop = true;
            this.radioButtonLinux.Text = "Linux";
            this.radioButtonLinux.UseVisualStyleBackColor = true;
            this.radioButtonLinux.CheckedChanged += new EventHandler(this.radioButtonLinux_CheckedChanged);
            // 
            // radioButtonWindows
            // 
            this.radioButtonWindows.AutoSize = true;
            this.radioButtonWindows.Location = new Point(144, 5);
            this.radioButtonWindows.Name = "radioButtonWindows";
            this.radioButtonWindows.Size = new Size(69, 17);
            this.radioButtonWindows.TabIndex = 2;
            this.radioButtonWindows.TabStop = true;
            this.radioButtonWindows.Text = "Windows";
            this.radioButtonWindows.UseVisualStyleBackColor = true;
            this.radioButtonWindows.CheckedChanged += new EventHandler(this.radioButtonWindows_CheckedChanged);
            // 
            // radioButtonCE
            // 
            this.radioButtonCE.AutoSize = true;
            this.radioButtonCE.Location = new Point(230, 5);
            this.radioButtonCE.Name = "radioButtonCE";
            this.radioButtonCE.Size = new Size(61, 17);
            this.radioButtonCE.TabIndex = 3;
            this.radioButtonCE.TabStop = true;
            this.radioButtonCE.Text = "Win CE";
            this.radioButtonCE.UseVisualStyleBackColor = true;
            this.radioButtonCE.CheckedChanged += new EventHandler(this.radioButtonCE_CheckedChanged);
            // 
            // labelOverview
            // 
            this.labelOverview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelOverview.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelOverview.ForeColor = Color.FromArgb(29, 89, 142);
            this.labelOverview.Location = new Point(4, 7);
            this.labelOverview.Name = "labelOverview";
            this.labelOverview.Size = new Size(633, 23);
            this.labelOverview.TabIndex = 0;
            this.labelOverview.Text = "Please ensure you have completed the Initial Setup before following the Evaluation Workflow.";
            // 
            // tableLayoutPanelWorkflow
            // 
            this.tableLayoutPanelWorkflow.AutoSize = true;
            this.tableLayoutPanelWorkflow.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelWorkflow.ColumnCount = 3;
            this.tableLayoutPanelWorkflow.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 184F));
            this.tableLayoutPanelWorkflow.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelWorkflow.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
            this.tableLayoutPanelWorkflow.Controls.Add(this.labelStepInstaller, 0, 7);
            this.tableLayoutPanelWorkflow.Controls.Add(this.labelStepRelease, 0, 6);
            this.tableLayoutPanelWorkflow.Controls.Add(this.labelStepDrivers, 0, 0);
            this.tableLayoutPanelWorkflow.Controls.Add(this.labelStepPreparation, 0, 1);
            this.tableLayoutPanelWorkflow.Controls.Add(this.labelStepEeprom, 0, 2);
            this.tableLayoutPanelWorkflow.Controls.Add(this.labelStepInf, 0, 3);
            this.tableLayoutPanelWorkflow.Controls.Add(this.labelStepReinstall, 0, 4);
            this.tableLayoutPanelWorkflow.Controls.Add(this.labelStepBrand, 0, 5);
            this.tableLayoutPanelWorkflow.Controls.Add(this.linkLabelPreparation, 1, 1);
            this.tableLayoutPanelWorkflow.Controls.Add(this.linkLabelEeprom, 1, 2);
            this.tableLayoutPanelWorkflow.Controls.Add(this.linkLabelInfEditor, 1, 3);
            this.tableLayoutPanelWorkflow.Controls.Add(this.linkLabelReinstall, 1, 4);
            this.tableLayoutPanelWorkflow.Controls.Add(this.linkLabelBranding, 1, 5);
            this.tableLayoutPanelWorkflow.Controls.Add(this.linkLabelRelease, 1, 6);
            this.tableLayoutPanelWorkflow.Controls.Add(this.linkLabelInstaller, 1, 7);
            this.tableLayoutPanelWorkflow.Controls.Add(this.linkLabelDrivers, 1, 0);
            this.tableLayoutPanelWorkflow.Location = new Point(6, 124);
            this.tableLayoutPanelWorkflow.Name = "tableLayoutPanelWorkflow";
            this.tableLayoutPanelWorkflow.RowCount = 8;
            this.tableLayoutPanelWorkflow.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelWorkflow.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelWorkflow.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelWorkflow.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelWorkflow.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelWorkflow.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelWorkflow.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelWorkflow.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelWorkflow.Size = new Size(452, 415);
            this.tableLayoutPanelWorkflow.TabIndex = 9;
            this.tableLayoutPanelWorkflow.SizeChanged += new EventHandler(this.tableLayoutPanelWorkflow_SizeChanged);
            // 
            // labelStepInstaller
            // 
            this.labelStepInstaller.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelStepInstaller.BackColor = Color.White;
            this.labelStepInstaller.Dock = DockStyle.Fill;
            this.labelStepInstaller.Location = new Point(5, 355);
            this.labelStepInstaller.Margin = new Padding(4);
            this.labelStepInstaller.Name = "labelStepInstaller";
            this.labelStepInstaller.Size = new Size(176, 55);
            this.labelStepInstaller.TabIndex = 15;
            this.labelStepInstaller.Tick = true;
            // 
            // labelStepRelease
            // 
            this.labelStepRelease.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelStepRelease.BackColor = Color.White;
            this.labelStepRelease.Dock = DockStyle.Fill;
            this.labelStepRelease.Location = new Point(5, 305);
            this.labelStepRelease.Margin = new Padding(4);
            this.labelStepRelease.Name = "labelStepRelease";
            this.labelStepRelease.Size = new Size(176, 41);
            this.labelStepRelease.TabIndex = 6;
            this.labelStepRelease.Tick = false;
            // 
            // labelStepDrivers
            // 
            this.labelStepDrivers.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelStepDrivers.BackColor = Color.White;
            this.labelStepDrivers.Dock = DockStyle.Fill;
            this.labelStepDrivers.Location = new Point(5, 5);
            this.labelStepDrivers.Margin = new Padding(4);
            this.labelStepDrivers.Name = "labelStepDrivers";
            this.labelStepDrivers.Size = new Size(176, 41);
            this.labelStepDrivers.TabIndex = 3;
            this.labelStepDrivers.Tick = false;
            // 
            // labelStepPreparation
            // 
            this.labelStepPreparation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelStepPreparation.BackColor = Color.White;
            this.labelStepPreparation.Dock = DockStyle.Fill;
            this.labelStepPreparation.Location = new Point(5, 55);
            this.labelStepPreparation.Margin = new Padding(4);
            this.labelStepPreparation.Name = "labelStepPreparation";
            this.labelStepPreparation.Size = new Size(176, 41);
            this.labelStepPreparation.TabIndex = 3;
            this.labelStepPreparation.Tick = false;
            // 
            // labelStepEeprom
            // 
            this.labelStepEeprom.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelStepEeprom.BackColor = Color.White;
            this.labelStepEeprom.Dock = DockStyle.Fill;
            this.labelStepEeprom.Location = new Point(5, 105);
            this.labelStepEeprom.Margin = new Padding(4);
            this.labelStepEeprom.Name = "labelStepEeprom";
            this.labelStepEeprom.Size = new Size(176, 41);
            this.labelStepEeprom.TabIndex = 4;
            this.labelStepEeprom.Tick = false;
            // 
            // labelStepInf
            // 
            this.labelStepInf.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelStepInf.BackColor = Color.White;
            this.labelStepInf.Dock = DockStyle.Fill;
            this.labelStepInf.Location = new Point(5, 155);
            this.labelStepInf.Margin = new Padding(4);
            this.labelStepInf.Name = "labelStepInf";
            this.labelStepInf.Size = new Size(176, 41);
            this.labelStepInf.TabIndex = 5;
            this.labelStepInf.Tick = false;
            // 
            // labelStepReinstall
            // 
            this.labelStepReinstall.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelStepReinstall.BackColor = Color.White;
            this.labelStepReinstall.Dock = DockStyle.Fill;
            this.labelStepReinstall.Location = new Point(5, 205);
            this.labelStepReinstall.Margin = new Padding(4);
            this.labelStepReinstall.Name = "labelStepReinstall";
            this.labelStepReinstall.Size = new Size(176, 41);
            this.labelStepReinstall.TabIndex = 6;
            this.labelStepReinstall.Tick = false;
            // 
            // labelStepBrand
            // 
            this.labelStepBrand.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelStepBrand.BackColor = Color.White;
            this.labelStepBrand.Dock = DockStyle.Fill;
            this.labelStepBrand.Location = new Point(5, 255);
            this.labelStepBrand.Margin = new Padding(4);
            this.labelStepBrand.Name = "labelStepBrand";
            this.labelStepBrand.Size = new Size(176, 41);
            this.labelStepBrand.TabIndex = 7;
            this.labelStepBrand.Tick = false;
            // 
            // linkLabelPreparation
            // 
            this.linkLabelPreparation.AutoSize = true;
            this.linkLabelPreparation.ForeColor = Color.FromArgb(29, 89, 142);
            this.linkLabelPreparation.Location = new Point(186, 51);
            this.linkLabelPreparation.Margin = new Padding(0);
            this.linkLabelPreparation.Name = "linkLabelPreparation";
            this.linkLabelPreparation.Padding = new Padding(4);
            this.linkLabelPreparation.Size = new Size(118, 47);
            this.linkLabelPreparation.TabIndex = 9;
            // 
            // linkLabelEeprom
            // 
            this.linkLabelEeprom.AutoSize = true;
            this.linkLabelEeprom.ForeColor = Color.FromArgb(29, 89, 142);
            this.linkLabelEeprom.Location = new Point(186, 101);
            this.linkLabelEeprom.Margin = new Padding(0);
            this.linkLabelEeprom.Name = "linkLabelEeprom";
            this.linkLabelEeprom.Padding = new Padding(4);
            this.linkLabelEeprom.Size = new Size(118, 47);
            this.linkLabelEeprom.TabIndex = 10;
            // 
            // linkLabelInfEditor
            // 
            this.linkLabelInfEditor.AutoSize = true;
            this.linkLabelInfEditor.ForeColor = Color.FromArgb(29, 89, 142);
            this.linkLabelInfEditor.Location = new Point(186, 151);
            this.linkLabelInfEditor.Margin = new Padding(0);
            this.linkLabelInfEditor.Name = "linkLabelInfEditor";
            this.linkLabelInfEditor.Padding = new Padding(4);
            this.linkLabelInfEditor.Size = new Size(118, 47);
            this.linkLabelInfEditor.TabIndex = 10;
            // 
            // linkLabelReinstall
            // 
            this.linkLabelReinstall.AutoSize = true;
            this.linkLabelReinstall.ForeColor = Color.FromArgb(29, 89, 142);
            this.linkLabelReinstall.Location = new Point(186, 201);
            this.linkLabelReinstall.Margin = new Padding(0);
            this.linkLabelReinstall.Name = "linkLabelReinstall";
            this.linkLabelReinstall.Padding = new Padding(4);
            this.linkLabelReinstall.Size = new Size(118, 47);
            this.linkLabelReinstall.TabIndex = 11;
            // 
            // linkLabelBranding
            // 
            this.linkLabelBranding.AutoSize = true;
            this.linkLabelBranding.ForeColor = Color.FromArgb(29, 89, 142);
            this.linkLabelBranding.Location = new Point(186, 251);
            this.linkLabelBranding.Margin = new Padding(0);
            this.linkLabelBranding.Name = "linkLabelBranding";
            this.linkLabelBranding.Padding = new Padding(4);
            this.linkLabelBranding.Size = new Size(118, 47);
            this.linkLabelBranding.TabIndex = 12;
            // 
            // linkLabelRelease
            // 
            this.linkLabelRelease.AutoSize = true;
            this.linkLabelRelease.ForeColor = Color.FromArgb(29, 89, 142);
            this.linkLabelRelease.Location = new Point(186, 301);
            this.linkLabelRelease.Margin = new Padding(0);
            this.linkLabelRelease.Name = "linkLabelRelease";
            this.linkLabelRelease.Padding = new Padding(4);
            this.linkLabelRelease.Size = new Size(118, 47);
            this.linkLabelRelease.TabIndex = 13;
            // 
            // linkLabelInstaller
            // 
            this.linkLabelInstaller.AutoSize = true;
            this.linkLabelInstaller.ForeColor = Color.FromArgb(29, 89, 142);
            this.linkLabelInstaller.Location = new Point(186, 351);
            this.linkLabelInstaller.Margin = new Padding(0);
            this.linkLabelInstaller.Name = "linkLabelInstaller";
            this.linkLabelInstaller.Padding = new Padding(4);
            this.linkLabelInstaller.Size = new Size(118, 47);
            this.linkLabelInstaller.TabIndex = 14;
            // 
            // linkLabelDrivers
            // 
            this.linkLabelDrivers.AutoSize = true;
            this.linkLabelDrivers.ForeColor = Color.FromArgb(29, 89, 142);
            this.linkLabelDrivers.Location = new Point(186, 1);
            this.linkLabelDrivers.Margin = new Padding(0);
            this.linkLabelDrivers.Name = "linkLabelDrivers";
            this.linkLabelDrivers.Padding = new Padding(4);
            this.linkLabelDrivers.Size = new Size(118, 47);
            this.linkLabelDrivers.TabIndex = 16;
            // 
            // Workflow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(235, 242, 252);
            this.ClientSize = new Size(649, 704);
            this.Controls.Add(this.tableLayoutPanelWorkflow);
            this.Controls.Add(this.panelOverview);
            this.Controls.Add(this.panelTop);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Workflow";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Evaluation Workflow";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.panelOverview.ResumeLayout(false);
            this.panelSelect.ResumeLayout(false);
            this.panelSelect.PerformLayout();
            this.tableLayoutPanelWorkflow.ResumeLayout(false);
            this.tableLayoutPanelWorkflow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
