/*
 * Hosts a plug-in control in a window with a menu above it and a status bar below it. The
 * constructor connects the plug-in to the host's status bar, its per-program settings, title
 * changes and update requests. It also takes a named mutex for single-instance programs, then
 * sizes and places the window from the saved settings. Load closes a second instance; FormClosing
 * offers to save unsaved changes and stores the window placement; FormClosed releases the mutex.
 * The workflow menu loads the other executables in the plug-in's folder, builds a launcher for
 * each plug-in found, keyed by workflow step, and disposes those plug-ins after the Workflow
 * dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.AppSupport
{
    /// <summary>
    /// Host window of a plug-in program: shows the plug-in control with a menu above it and the
    /// status bar it writes to below, follows its title, and runs its update checks
    /// (CheckForUpdates, in Isis.Updates.cs).
    /// </summary>
    public partial class Isis : Form
    {
        /// <summary>
        /// The plug-in layouts are designed at this DPI; see DpiScale.
        /// </summary>
        private const int expectedDpi = 96;
        /// <summary>
        /// Shared by every window in the process and filled on the first read of CurrentDpi.
        /// </summary>
        private static int currentDpi = 0;

        /// <summary>
        /// Workflow step carried out by a plug-in program of this product whose executable name
        /// differs from the step's name. Other programs fill the step named like their executable.
        /// </summary>
        private static readonly Dictionary<string, string> workflowSteps = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "FlashEditor", "Eeprom" }
        };

        /// <summary>
        /// Kept as the caller's list object and handed back unchanged by Arguments.
        /// </summary>
        private List<string> arguments;
        private IDasPlugin plugin;
        /// <summary>
        /// The same object as plugin, cast to the control class so it can be docked, sized and
        /// asked for the menu actions; the cast throws if the plug-in is not that class.
        /// </summary>
        private PluginSupport.PluginSupport pluginControl;
        /// <summary>
        /// Stays null unless the plug-in is single-instance; otherwise it is held from construction
        /// until FormClosed.
        /// </summary>
        private Mutex instanceMutex = null;
        /// <summary>
        /// Set when the named mutex already existed; Load then closes the form, FormClosing skips
        /// its prompt and settings save, and FormClosed skips the release.
        /// </summary>
        private bool otherInstanceRunning = false;

        private MenuStrip menuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem workflowToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorFile;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem driversFolderToolStripMenuItem;
        private ToolStripMenuItem systemFolderToolStripMenuItem;
        private ToolStripMenuItem infFolderToolStripMenuItem;
        private ToolStripMenuItem deviceManagerToolStripMenuItem;
        private ToolStripMenuItem diskManagementToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem helpFileToolStripMenuItem;
        private ToolStripMenuItem websiteToolStripMenuItem;
        private ToolStripMenuItem contactUsToolStripMenuItem;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorHelp;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStripProgressBar toolStripProgressBar;

        public Isis(List<string> arguments, bool minimise, IDasPlugin plugin)
        {
            this.arguments = arguments;
            this.plugin = plugin;
            this.pluginControl = (PluginSupport.PluginSupport)plugin;

            InitializeComponent();

            // A second start of a single-instance program is refused; Isis_Load closes it.
            if (plugin.SingleInstanceOnly)
            {
                bool createdNew;
                // With initiallyOwned true, this thread gets ownership only when the call creates
                // the mutex; when createdNew is false it owns nothing, which is why FormClosed
                // must not release it.
                instanceMutex = new Mutex(true, "BeldeFen.Das." + plugin.ExecutableName, out createdNew);
                otherInstanceRunning = !createdNew;
            }

            // The plug-in writes to the host's status bar and keeps its settings in the host.
            plugin.StatusBarLabel = toolStripStatusLabel;
            plugin.StatusProgressBar = toolStripProgressBar;
            // The settings are loaded by executable name, so each plug-in program keeps its own
            // window placement.
            plugin.Settings = ApplicationSettings.Load(plugin.ExecutableName);
            plugin.TitleChanged += new EventHandler(plugin_TitleChanged);
            // Update checks are offered as the updater's EnableUpdateSupport setting says.
            bool updateSupport = BeldeFen.Das.Updater.Properties.Settings.Default.EnableUpdateSupport;
            // When support is off, the plug-in is told so, the menu item is disabled and no
            // handler is attached, so CheckForUpdates never runs.
            plugin.EnableUpdateSupport(updateSupport);
            checkForUpdatesToolStripMenuItem.Enabled = updateSupport;
            if (updateSupport)
                plugin.UpdateCheckRequest += CheckForUpdates;

            // Docked last, so the plug-in fills the space the menu and status bar leave.
            SuspendLayout();
            // The plug-in control is added after InitializeComponent has added the strips;
            // BringToFront makes it dock last, so the strips keep their edges.
            pluginControl.Dock = DockStyle.Fill;
            Controls.Add(pluginControl);
            pluginControl.BringToFront();

            FormBorderStyle = pluginControl.FormBorderStyle;
            // Only a sizable border gets a maximise box; this also decides later whether a saved
            // size or maximised state is applied.
            MaximizeBox = FormBorderStyle == FormBorderStyle.Sizable;
            Size initialSize = pluginControl.InitialSize;
            // InitialSize is taken as the client area, and the caption and menu heights are added
            // on top, e.g. 800x600 with a caption of 23 and a menu of 24 gives a window of
            // 800x647.
            Size = new Size(initialSize.Width, initialSize.Height + SystemInformation.CaptionHeight + menuStrip.Height);
            Text = plugin.Title;
            helpFileToolStripMenuItem.Visible = pluginControl.HelpFileAvailable;
            aboutToolStripMenuItem.Text = "About " + plugin.TabName + "...";

            // Size.Empty means no size was saved; a saved size is ignored for a fixed-size border.
            if (plugin.Settings.WindowSize != Size.Empty && FormBorderStyle == FormBorderStyle.Sizable)
                Size = plugin.Settings.WindowSize;
            // Point.Empty means no location was saved, so the window stays at CenterScreen; a
            // window saved exactly at 0,0 is also centred.
            if (plugin.Settings.WindowLocation != Point.Empty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = plugin.Settings.WindowLocation;
            }
            // A minimised start wins over a saved maximised state.
            if (minimise)
                WindowState = FormWindowState.Minimized;
            else if (plugin.Settings.WindowMaximised && MaximizeBox)
                WindowState = FormWindowState.Maximized;
            // Passing true performs the layout held back since SuspendLayout, so the docking above
            // takes effect now.
            ResumeLayout(true);
        }

        /// <summary>
        /// The command line arguments left after the switches were taken out.
        /// </summary>
        public List<string> Arguments
        {
            get { return arguments; }
        }

        public IDasPlugin Plugin
        {
            get { return plugin; }
        }

        #region DPI
        /// <summary>
        /// Reads the vertical DPI of the screen through a Graphics for the desktop handle; if that
        /// fails, it uses 96, so DpiScale becomes 1.
        /// </summary>
        private static int CurrentDpi
        {
            get
            {
                if (currentDpi == 0)
                {
                    // Read once and cached for the life of the process; 0 means not read yet.
                    try
                    {
                        using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                        {
                            currentDpi = (int)Math.Round(graphics.DpiY);
                        }
                    }
                    catch (Exception)
                    {
                        currentDpi = expectedDpi;
                    }
                }
                return currentDpi;
            }
        }

        /// <summary>
        /// The designed DPI divided by the screen DPI, e.g. 96 / 120 = 0.8 and 96 / 144 ≈ 0.667, so
        /// the value falls as the screen DPI rises.
        /// </summary>
        public static float DpiScale
        {
            get { return ((float)expectedDpi) / CurrentDpi; }
        }

        /// <summary>
        /// The layouts that move controls by fixed pixel offsets (simple mode) work only at the
        /// DPI they were designed for.
        /// </summary>
        public static bool SupportedDpi
        {
            get { return CurrentDpi == expectedDpi; }
        }
        #endregion

        #region Form events
        private void Isis_Load(object sender, EventArgs e)
        {
            // Closing here runs FormClosing and FormClosed, and both return early for a second
            // instance, so no save prompt appears and the running instance's settings are left
            // alone.
            if (otherInstanceRunning)
            {
                // The splash is hidden before the message box is shown.
                Splash.HideSplash();
                MessageBox.Show(plugin.TabName + " is already running.", plugin.TabName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        /// <summary>
        /// The plug-in has done its start-up work while the form was being shown.
        /// </summary>
        private void Isis_Shown(object sender, EventArgs e)
        {
            Splash.HideSplash();
            Activate();
        }

        /// <summary>
        /// Unsaved changes are offered for saving; Cancel keeps the program open.
        /// </summary>
        private void Isis_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A second instance leaves the settings file to the instance already running.
            if (otherInstanceRunning)
                return;
            if (plugin.IsDirty)
            {
                // Yes saves and goes on to store the placement, No goes on without saving, and
                // Cancel stops the close before any settings are written.
                switch (MessageBox.Show(this, "Do you wish to save your changes before exiting?", plugin.TabName,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        plugin.SaveChanges();
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        return;
                }
            }

            ApplicationSettings settings = plugin.Settings;
            settings.WindowMaximised = WindowState == FormWindowState.Maximized;
            // Location and size are taken only in the Normal state, so minimised or maximised
            // bounds never replace the restored placement; the maximised flag is stored in every
            // state.
            if (WindowState == FormWindowState.Normal)
            {
                settings.WindowLocation = Location;
                settings.WindowSize = Size;
            }
            try
            {
                settings.Save();
            }
            catch (Exception)
            {
                // Window placement is not worth stopping the exit for.
            }
        }

        private void Isis_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the instance that created the mutex owns it; releasing a mutex the thread does
            // not own throws.
            if (instanceMutex != null && !otherInstanceRunning)
                instanceMutex.ReleaseMutex();
        }

        private void plugin_TitleChanged(object sender, EventArgs e)
        {
            Text = plugin.Title;
        }
        #endregion

        #region Menu
        private void workflowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowWorkflow();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void driversFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pluginControl.DisplayDriversFolder();
        }

        private void systemFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pluginControl.DisplaySystemFolder();
        }

        private void infFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pluginControl.DisplayInfFolder();
        }

        private void deviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pluginControl.DisplayDeviceManager();
        }

        private void diskManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pluginControl.DisplayDiskManagement();
        }

        private void helpFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pluginControl.DisplayHelpFile();
        }

        private void websiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pluginControl.DisplayBritetorWebsite();
        }

        private void contactUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pluginControl.ContactUs();
        }

        /// <summary>
        /// The item is enabled only when update support is on, and the request goes through the
        /// plug-in control.
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pluginControl.ConfigureUpdates(e);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pluginControl.DisplayAboutBox();
        }
        #endregion

        #region Workflow
        /// <summary>
        /// Launchers for the plug-in programs found beside the running one, keyed by the workflow
        /// step each carries out. The running plug-in is used as it is; the others are created
        /// only to describe themselves and are handed back for disposal.
        /// </summary>
        public Dictionary<string, PluginLauncher> FindLaunchers(List<IDasPlugin> created)
        {
            Dictionary<string, PluginLauncher> launchers = new Dictionary<string, PluginLauncher>();
            // The running plug-in is added first, so it keeps its step even when another program
            // maps to the same one.
            AddLauncher(launchers, plugin);

            string folder = Path.GetDirectoryName(plugin.GetType().Assembly.Location);
            foreach (string file in Directory.GetFiles(folder, "*.exe"))
            {
                Type[] types;
                try
                {
                    // Every .exe in the folder is loaded, and the running plug-in's own assembly
                    // is skipped so that it is not created a second time.
                    Assembly assembly = Assembly.LoadFrom(file);
                    if (assembly == plugin.GetType().Assembly)
                        continue;
                    types = assembly.GetTypes();
                }
                catch (Exception)
                {
                    // Not a program of this product, or one that cannot be loaded here.
                    continue;
                }
                foreach (Type type in types)
                {
                    // Only concrete classes that implement IDasPlugin are created; a type that
                    // fails to construct is passed over.
                    if (type.IsClass && !type.IsAbstract && typeof(IDasPlugin).IsAssignableFrom(type))
                    {
                        try
                        {
                            IDasPlugin found = (IDasPlugin)Activator.CreateInstance(type);
                            // Each plug-in goes into created before AddLauncher, so it is disposed
                            // even when its step is already taken and no launcher is made for it.
                            created.Add(found);
                            AddLauncher(launchers, found);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return launchers;
        }

        /// <summary>
        /// The step comes from workflowSteps (case-insensitive) or is the executable name itself;
        /// e.g. FlashEditor maps to "Eeprom". The first plug-in for a step wins, and later ones are
        /// dropped.
        /// </summary>
        private static void AddLauncher(Dictionary<string, PluginLauncher> launchers, IDasPlugin found)
        {
            string step;
            if (!workflowSteps.TryGetValue(found.ExecutableName, out step))
                step = found.ExecutableName;
            if (!launchers.ContainsKey(step))
                launchers.Add(step, new PluginLauncher(found, true));
        }

        /// <summary>
        /// The wait cursor covers the folder scan and plug-in creation; the finally block restores
        /// the cursor and disposes only the plug-ins created for the dialog, never the running one.
        /// </summary>
        private void ShowWorkflow()
        {
            List<IDasPlugin> created = new List<IDasPlugin>();
            Cursor previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (Workflow workflow = new Workflow(FindLaunchers(created), pluginControl))
                {
                    // The cursor is restored before the modal dialog opens, so the wait cursor is
                    // not shown while the dialog is in use.
                    Cursor.Current = previous;
                    workflow.ShowDialog(this);
                }
            }
            finally
            {
                Cursor.Current = previous;
                foreach (IDasPlugin other in created)
                {
                    IDisposable disposable = other as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds the File, Tools and Help menus and the status strip and hooks their handlers; the
        /// status label springs to fill the strip, leaving 150 pixels for the progress bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.workflowToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparatorFile = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.toolsToolStripMenuItem = new ToolStripMenuItem();
            this.driversFolderToolStripMenuItem = new ToolStripMenuItem();
            this.systemFolderToolStripMenuItem = new ToolStripMenuItem();
            this.infFolderToolStripMenuItem = new ToolStripMenuItem();
            this.deviceManagerToolStripMenuItem = new ToolStripMenuItem();
            this.diskManagementToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.helpFileToolStripMenuItem = new ToolStripMenuItem();
            this.websiteToolStripMenuItem = new ToolStripMenuItem();
            this.contactUsToolStripMenuItem = new ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparatorHelp = new ToolStripSeparator();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip = new StatusStrip();
            this.toolStripStatusLabel = new ToolStripStatusLabel();
            this.toolStripProgressBar = new ToolStripProgressBar();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.workflowToolStripMenuItem,
            this.toolStripSeparatorFile,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            this.workflowToolStripMenuItem.Name = "workflowToolStripMenuItem";
            this.workflowToolStripMenuItem.Text = "Evaluation &Workflow...";
            this.workflowToolStripMenuItem.Click += new EventHandler(this.workflowToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.driversFolderToolStripMenuItem,
            this.systemFolderToolStripMenuItem,
            this.infFolderToolStripMenuItem,
            this.deviceManagerToolStripMenuItem,
            this.diskManagementToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            this.driversFolderToolStripMenuItem.Text = "Drivers Folder";
            this.driversFolderToolStripMenuItem.Click += new EventHandler(this.driversFolderToolStripMenuItem_Click);
            this.systemFolderToolStripMenuItem.Text = "System Folder";
            this.systemFolderToolStripMenuItem.Click += new EventHandler(this.systemFolderToolStripMenuItem_Click);
            this.infFolderToolStripMenuItem.Text = "INF Folder";
            this.infFolderToolStripMenuItem.Click += new EventHandler(this.infFolderToolStripMenuItem_Click);
            this.deviceManagerToolStripMenuItem.Text = "Device Manager";
            this.deviceManagerToolStripMenuItem.Click += new EventHandler(this.deviceManagerToolStripMenuItem_Click);
            this.diskManagementToolStripMenuItem.Text = "Disk Management";
            this.diskManagementToolStripMenuItem.Click += new EventHandler(this.diskManagementToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.helpFileToolStripMenuItem,
            this.websiteToolStripMenuItem,
            this.contactUsToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.toolStripSeparatorHelp,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpFileToolStripMenuItem.Text = "Help";
            this.helpFileToolStripMenuItem.Click += new EventHandler(this.helpFileToolStripMenuItem_Click);
            this.websiteToolStripMenuItem.Text = "BRITETOR Website";
            this.websiteToolStripMenuItem.Click += new EventHandler(this.websiteToolStripMenuItem_Click);
            this.contactUsToolStripMenuItem.Text = "Contact Us";
            this.contactUsToolStripMenuItem.Click += new EventHandler(this.contactUsToolStripMenuItem_Click);
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Text = "Check for Updates...";
            this.checkForUpdatesToolStripMenuItem.Click += new EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripProgressBar});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.TabIndex = 1;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new Size(150, 16);
            // 
            // Isis
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Isis";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.Isis_Load);
            this.Shown += new EventHandler(this.Isis_Shown);
            this.FormClosing += new FormClosingEventHandler(this.Isis_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Isis_FormClosed);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
