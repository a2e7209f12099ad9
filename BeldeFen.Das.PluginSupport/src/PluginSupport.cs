using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

namespace BeldeFen.Das.PluginSupport
{
    /// <summary>
    /// Base control of every plug-in program. The plug-in lays its controls into panelTop (menu,
    /// tool bar, logo) and panelContents; the Isis host form shows the whole control and supplies
    /// the status bar, settings and update check.
    /// </summary>
    public partial class PluginSupport : UserControl
    {
        /// <summary>
        /// Target operating systems of the evaluation workflow.
        /// </summary>
        public enum OperatingSystems
        {
            Default,
            Win_CE,
            Linux
        }

        public const string UsesBritetorVendorIdWarning =
            "The configuration uses the BRITETOR Technology vendor id, which is reserved for evaluation and must not be used in a released product.";

        private const string websiteAddress = "http://www.vendor.example/";
        private const string contactAddress = "http://www.vendor.example/contact/";

        private Assembly aboutAssembly = null;
        private FormBorderStyle formBorderStyle = FormBorderStyle.Sizable;
        private ToolStripLabel statusBarLabel = null;
        private ToolStripProgressBar statusProgressBar = null;
        private ApplicationSettings settings = null;

        public event EventHandler TitleChanged;
        public event EventHandler UpdateCheckRequest;

        public PluginSupport()
        {
            InitializeComponent();
        }

        #region Members the plug-ins override
        public virtual string TabName
        {
            get { return Name; }
        }

        public virtual string Title
        {
            get { return TabName; }
        }

        public virtual bool IsDirty
        {
            get { return false; }
        }

        public virtual void SaveChanges()
        {
        }

        public virtual bool SingleInstanceOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Border style the host form takes.
        /// </summary>
        public virtual FormBorderStyle FormBorderStyle
        {
            get { return formBorderStyle; }
            set { formBorderStyle = value; }
        }

        /// <summary>
        /// Size of the host form without its title bar: the control plus the form borders and
        /// the status bar.
        /// </summary>
        public virtual Size InitialSize
        {
            get { return new Size(this.Width + 2 * 4, this.Height + 24); }
        }
        #endregion

        #region Members shared with the host
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripLabel StatusBarLabel
        {
            get { return statusBarLabel; }
            set { statusBarLabel = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripProgressBar StatusProgressBar
        {
            get { return statusProgressBar; }
            set { statusProgressBar = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ApplicationSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        protected void OnTitleChanged()
        {
            if (TitleChanged != null)
                TitleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asks the host to check for updates.
        /// </summary>
        public void ConfigureUpdates(EventArgs e)
        {
            if (UpdateCheckRequest != null)
                UpdateCheckRequest(this, e ?? EventArgs.Empty);
        }
        #endregion

        #region About box and help
        /// <summary>
        /// Names the about menu item after the product of the given assembly, which the about box
        /// then describes.
        /// </summary>
        protected void UpdateAboutMenu(ToolStripMenuItem aboutMenuItem, Assembly assembly)
        {
            aboutAssembly = assembly;
            aboutMenuItem.Text = "About " + AboutBox.Product(assembly) + "...";
        }

        public void DisplayAboutBox()
        {
            using (AboutBox about = new AboutBox(aboutAssembly ?? Assembly.GetEntryAssembly() ?? GetType().Assembly))
            {
                about.ShowDialog(this);
            }
        }

        /// <summary>
        /// The help file sits beside the program with the program's name and the .chm extension.
        /// </summary>
        private static string HelpFile
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly();
                return entry == null ? string.Empty : Path.ChangeExtension(entry.Location, ".chm");
            }
        }

        public bool HelpFileAvailable
        {
            get { return HelpFile.Length > 0 && File.Exists(HelpFile); }
        }

        public void DisplayHelpFile()
        {
            if (HelpFileAvailable)
                Start(HelpFile, string.Empty);
        }
        #endregion

        #region Web site and system tools
        public void DisplayBritetorWebsite()
        {
            Start(websiteAddress, string.Empty);
        }

        public void ContactUs()
        {
            Start(contactAddress, string.Empty);
        }

        public void DisplayDriversFolder()
        {
            Start(Path.Combine(Environment.SystemDirectory, "drivers"), string.Empty);
        }

        public void DisplaySystemFolder()
        {
            Start(Environment.SystemDirectory, string.Empty);
        }

        public void DisplayInfFolder()
        {
            Start(Path.Combine(Environment.GetEnvironmentVariable("windir") ?? string.Empty, "inf"), string.Empty);
        }

        public void DisplayDeviceManager()
        {
            Start("devmgmt.msc", string.Empty);
        }

        public void DisplayDiskManagement()
        {
            Start("diskmgmt.msc", string.Empty);
        }

        /// <summary>
        /// Opens a file, folder or address with the program the system associates with it, and
        /// reports a failure to the user.
        /// </summary>
        private void Start(string fileName, string arguments)
        {
            try
            {
                Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Unable to open \"{0}\".\n{1}", fileName, ex.Message),
                    Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Administrator check
        public static bool IsAdministrator
        {
            get
            {
                try
                {
                    WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                    return principal.IsInRole(WindowsBuiltInRole.Administrator);
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The device access the plug-ins need requires administrator rights: without them the
        /// user is told and the application exits.
        /// </summary>
        public void ExitIfNotAdministrator()
        {
            if (!IsAdministrator)
            {
                Splash.HideSplash();
                MessageBox.Show(this, "Administrator rights are required to access the devices.\n" +
                    "Please run " + TabName + " as an administrator.",
                    Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Application.Exit();
            }
        }
        #endregion

        /// <summary>
        /// Folder, relative to a library root, holding the content files of the library item with
        /// the given id.
        /// </summary>
        public static string RelativeLibraryContentPath(string guid)
        {
            return string.Format(@"Content\{0}", guid);
        }
    }
}
