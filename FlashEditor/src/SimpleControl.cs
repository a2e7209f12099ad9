/*
 * A WinForms user control that draws three columns: PC files, image in memory and attached device.
 * Arrow buttons between the columns turn clicks into public events for the host to handle, and
 * nothing here loads, reads or writes data itself. In the persisted simplest mode the memory
 * column is hidden, and the load and read arrows raise combined events (load-and-write,
 * read-and-save) instead of the plain ones. ChangeSimpleMode moves and resizes panels and arrows
 * by relative amounts, so its calls must alternate modes. Offline disables arrows that touch the
 * device and grays its column, and UsingAppROM swaps box labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.AppSupport;
using BeldeFen.Das.FlashEditor.Properties;
using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.FlashEditor
{
	public class SimpleControl : UserControl
	{
		/// <summary>
		/// Backing delegates for the explicit event accessors below. Each action that differs by
		/// mode has a pair: the plain one is raised in full mode and the Write/Save one in simplest
		/// mode. A null field means no subscriber, and a click then does nothing.
		/// </summary>
		private EventHandler m_loadImage;
		private EventHandler m_loadImageWrite;

		private EventHandler m_loadFirmware;
		private EventHandler m_loadFirmwareWrite;

		private EventHandler m_loadConfig;
		private EventHandler m_loadConfigWrite;

		private EventHandler m_saveImage;
		private EventHandler m_saveFirmware;
		private EventHandler m_saveConfig;

		private EventHandler m_writeImage;
		private EventHandler m_writeFirmware;
		private EventHandler m_writeConfig;

		private EventHandler m_readImage;
		private EventHandler m_readImageSave;

		private EventHandler m_readFirmware;
		private EventHandler m_readFirmwareSave;
		
		private EventHandler m_readConfig;
		private EventHandler m_readConfigSave;

		/// <summary>
		/// Device column colour from the designer, captured in the constructor before any offline
		/// graying so it can be restored when going back online.
		/// </summary>
		private Color defaultFlashColor;

		/// <summary>
		/// Backing for Offline; read by UpdateOfflineControls, which ChangeSimpleMode also calls so
		/// a mode switch keeps the offline state applied.
		/// </summary>
		private bool offline;
		/// <summary>
		/// Horizontal shift applied to panelDisk and panelFlash when the memory column is hidden. A
		/// value of 0 means it is not yet computed, and ChangeSimpleMode uses that to run its
		/// one-time setup on the first call.
		/// </summary>
		private int panelOffset;
		/// <summary>
		/// Unscaled pixels by which the disk and device panels widen and the load/read arrows grow
		/// in simplest mode; it is multiplied by Isis.DpiScale where used.
		/// </summary>
		private int arrowGrow = 24;
		/// <summary>
		/// Designer tooltips of the load and read arrows, saved on the first ChangeSimpleMode call
		/// so full mode can restore them after simplest mode overwrites them.
		/// </summary>
		private string defaultLoadImageTooltop;
		private string defaultLoadFirmwareTooltop;
		private string defaultLoadConfigTooltop;
		private string defaultReadImageTooltop;
		private string defaultReadFirmwareTooltop;
		private string defaultReadConfigTooltop;

		private IContainer components = null;
		private Label labelDiskFirmwareName;
		private Label labelFlashImageName;
		private Label labelFlashImageHeader;
		private BorderPanel panelDiskFirmware;
		private BorderPanel panelDiskImage;
		private Label labelDiskImageName;
		private Label labelDiskImageHeader;
		private Label labelDiskConfigHeader;
		private Label labelDiskConfigName;
		private BorderPanel panelDiskConfig;
		private BorderPanel panelFlashImage;
		private BorderPanel panelMemoryImage;
		private Label labelMemoryImageHeader;
		private Label labelMemoryImageName;
		private ArrowButton arrowButtonLoadFirmware;
		private ArrowButton arrowButtonSaveFirmware;
		private ArrowButton arrowButtonLoadConfig;
		private ArrowButton arrowButtonSaveConfig;
		private ArrowButton arrowButtonWriteConfig;
		private ArrowButton arrowButtonReadConfig;
		private ArrowButton arrowButtonWriteFirmware;
		private ArrowButton arrowButtonReadFirmware;
		private Panel panelMemory;
		private ArrowButton arrowButtonSaveImage;
		private Label labelMemoryHeader;
		private PictureBox pictureBoxMemory;
		private PictureBox pictureBoxDisk;
		private PictureBox pictureBoxFlash;
		private ArrowButton arrowButtonWriteImage;
		private ArrowButton arrowButtonReadImage;
		private ArrowButton arrowButtonLoadImage;
		private BorderPanel panelMemoryConfig;
		private Label labelMemoryConfigName;
		private Label labelMemoryConfigHeader;
		private BorderPanel panelMemoryFirmware;
		private Label labelMemoryFirmwareName;
		private Label labelMemoryFirmwareVersion;
		private BorderPanel panelFlashConfig;
		private Label labelFlashConfigName;
		private Label labelFlashConfigHeader;
		private BorderPanel panelFlashFirmware;
		private Label labelFlashFirmwareHeader;
		private Label labelFlashFirmwareVersion;
		private Panel panelDisk;
		private Panel panelFlash;
		private Label labelDiskHeader;
		private Label labelFlashHeader;
		private ToolTip toolTip;
		private Button buttonHide;

		#region Constructor

		/// <summary>
		/// Order matters here. The designer layout must exist before defaultFlashColor is read, and
		/// ChangeSimpleMode(true) runs once to shift the designer's full-mode layout by relative
		/// amounts into the simplest layout. It also forces the saved SimplestMode setting to true
		/// on every construction.
		/// </summary>
		public SimpleControl()
		{
			InitializeComponent();

			defaultFlashColor = panelFlash.BackColor;
			UsingAppROM(false);
			ChangeSimpleMode(true);
		}

		#endregion
		#region Load Image

		/// <summary>
		/// Raised by the load-image arrow in full mode only; LoadImageAndWrite replaces it in
		/// simplest mode. The firmware, config and read event pairs follow the same split.
		/// </summary>
		public event EventHandler LoadImage
		{
			add { m_loadImage += value; }
			remove { m_loadImage -= value; }
		}

		public event EventHandler LoadImageAndWrite
		{
			add { m_loadImageWrite += value; }
			remove { m_loadImageWrite -= value; }
		}

		/// <summary>
		/// The persisted setting is read at click time, so the same button raises a different event
		/// after a mode toggle. Only one of the two events fires per click.
		/// </summary>
		private void arrowButtonLoadImage_Click(object sender, EventArgs e)
		{
			if (Settings.Default.SimplestMode)
			{
				if (m_loadImageWrite != null)
					m_loadImageWrite(this, EventArgs.Empty);
			}
			else if (m_loadImage != null)
				m_loadImage(this, EventArgs.Empty);
		}

		#endregion
		#region Load Firmware

		public event EventHandler LoadFirmware
		{
			add { m_loadFirmware += value; }
			remove { m_loadFirmware -= value; }
		}

		public event EventHandler LoadFirmwareAndWrite
		{
			add { m_loadFirmwareWrite += value; }
			remove { m_loadFirmwareWrite -= value; }
		}

		private void arrowButtonLoadFirmware_Click(object sender, EventArgs e)
		{
			if (Settings.Default.SimplestMode)
			{
				if (m_loadFirmwareWrite != null)
					m_loadFirmwareWrite(this, EventArgs.Empty);
			}
			else if (m_loadFirmware != null)
				m_loadFirmware(this, EventArgs.Empty);
		}

		#endregion
		#region Load Config

		public event EventHandler LoadConfig
		{
			add { m_loadConfig += value; }
			remove { m_loadConfig -= value; }
		}

		public event EventHandler LoadConfigAndWrite
		{
			add { m_loadConfigWrite += value; }
			remove { m_loadConfigWrite -= value; }
		}

		private void arrowButtonLoadConfig_Click(object sender, EventArgs e)
		{
			if (Settings.Default.SimplestMode)
			{
				if (m_loadConfigWrite != null)
					m_loadConfigWrite(this, EventArgs.Empty);
			}
			else if (m_loadConfig != null)
				m_loadConfig(this, EventArgs.Empty);
		}

		#endregion
		#region Save Image

		/// <summary>
		/// Event raised when the user wants to save the image.
		/// </summary>
		public event EventHandler SaveImage
		{
			add { m_saveImage += value; }
			remove { m_saveImage -= value; }
		}

		/// <summary>
		/// Save and write arrows have no simplest-mode variant. They sit on panelMemory, which is
		/// hidden in simplest mode.
		/// </summary>
		private void arrowButtonSaveImage_Click(object sender, EventArgs e)
		{
			if (m_saveImage != null)
				m_saveImage(this, EventArgs.Empty);
		}

		#endregion
		#region Save Firmware

		/// <summary>
		/// Event raised when the user wants to save the firmware.
		/// </summary>
		public event EventHandler SaveFirmware
		{
			add { m_saveFirmware += value; }
			remove { m_saveFirmware -= value; }
		}

		private void arrowButtonSaveFirmware_Click(object sender, EventArgs e)
		{
			if (m_saveFirmware != null)
				m_saveFirmware(this, EventArgs.Empty);
		}

		#endregion
		#region Save Config

		/// <summary>
		/// Event raised when the user wants to save the configuration.
		/// </summary>
		public event EventHandler SaveConfig
		{
			add { m_saveConfig += value; }
			remove { m_saveConfig -= value; }
		}

		private void arrowButtonSaveConfig_Click(object sender, EventArgs e)
		{
			if (m_saveConfig != null)
				m_saveConfig(this, EventArgs.Empty);
		}

		#endregion
		#region Write Image

		/// <summary>
		/// Event raised when the user wants to write the image.
		/// </summary>
		public event EventHandler WriteImage
		{
			add { m_writeImage += value; }
			remove { m_writeImage -= value; }
		}

		private void arrowButtonWriteImage_Click(object sender, EventArgs e)
		{
			if (m_writeImage != null)
				m_writeImage(this, EventArgs.Empty);
		}

		#endregion
		#region Write Firmware

		/// <summary>
		/// Event raised when the user wants to write the firmware.
		/// </summary>
		public event EventHandler WriteFirmware
		{
			add { m_writeFirmware += value; }
			remove { m_writeFirmware -= value; }
		}

		private void arrowButtonWriteFirmware_Click(object sender, EventArgs e)
		{
			if (m_writeFirmware != null)
				m_writeFirmware(this, EventArgs.Empty);
		}

		#endregion
		#region Write Config

		/// <summary>
		/// Event raised when the user wants to write the configuration.
		/// </summary>
		public event EventHandler WriteConfig
		{
			add { m_writeConfig += value; }
			remove { m_writeConfig -= value; }
		}

		private void arrowButtonWriteConfig_Click(object sender, EventArgs e)
		{
			if (m_writeConfig != null)
				m_writeConfig(this, EventArgs.Empty);
		}

		#endregion
		#region Read Image

		public event EventHandler ReadImage
		{
			add { m_readImage += value; }
			remove { m_readImage -= value; }
		}

		public event EventHandler ReadImageAndSave
		{
			add { m_readImageSave += value; }
			remove { m_readImageSave -= value; }
		}

		private void arrowButtonReadImage_Click(object sender, EventArgs e)
		{
			if (Settings.Default.SimplestMode)
			{
				if (m_readImageSave != null)
					m_readImageSave(this, EventArgs.Empty);
			}
			else if (m_readImage != null)
				m_readImage(this, EventArgs.Empty);
		}

		#endregion
		#region Read Firmware

		public event EventHandler ReadFirmware
		{
			add { m_readFirmware += value; }
			remove { m_readFirmware -= value; }
		}

		public event EventHandler ReadFirmwareAndSave
		{
			add { m_readFirmwareSave += value; }
			remove { m_readFirmwareSave -= value; }
		}

		private void arrowButtonReadFirmware_Click(object sender, EventArgs e)
		{
			if (Settings.Default.SimplestMode)
			{
				if (m_readFirmwareSave != null)
					m_readFirmwareSave(this, EventArgs.Empty);
			}
			else if (m_readFirmware != null)
				m_readFirmware(this, EventArgs.Empty);
		}

		#endregion
		#region Read Config

		public event EventHandler ReadConfig
		{
			add { m_readConfig += value; }
			remove { m_readConfig -= value; }
		}

		public event EventHandler ReadConfigAndSave
		{
			add { m_readConfigSave += value; }
			remove { m_readConfigSave -= value; }
		}

		private void arrowButtonReadConfig_Click(object sender, EventArgs e)
		{
			if (Settings.Default.SimplestMode)
			{
				if (m_readConfigSave != null)
					m_readConfigSave(this, EventArgs.Empty);
			}
			else if (m_readConfig != null)
				m_readConfig(this, EventArgs.Empty);
		}

		#endregion
		#region Offline/Online

		/// <summary>
		/// The setter reapplies button states and colours every time, even when the value is
		/// unchanged.
		/// </summary>
		public bool Offline
		{
			get
			{
				return offline;
			}
			set
			{
				offline = value;
				UpdateOfflineControls();
			}
		}

		private void UpdateOfflineControls()
		{
			// Reading and writing need the device, so all six of these arrows are off while
			// offline.
			arrowButtonReadConfig.Enabled = arrowButtonReadFirmware.Enabled = arrowButtonReadImage.Enabled = arrowButtonWriteConfig.Enabled = arrowButtonWriteFirmware.Enabled = arrowButtonWriteImage.Enabled = !offline;
			// Load arrows stay usable offline in full mode. In simplest mode their click raises
			// the load-and-write events, so they are disabled offline.
			arrowButtonLoadImage.Enabled = arrowButtonLoadFirmware.Enabled = arrowButtonLoadConfig.Enabled = !offline || !Settings.Default.SimplestMode;

			if (offline)
			{
				// Grays the device column using the HSL lightness of the designer colour. For (92,
				// 150, 203), GetBrightness gives (203 + 92) / 2 / 255 ≈ 0.578; times 255 that is
				// 147.5, truncated to 147, so the panel becomes (147, 147, 147).
				int flashColor = (int)(255f * defaultFlashColor.GetBrightness());
				panelFlash.BackColor = Color.FromArgb(flashColor, flashColor, flashColor);
			}
			else
				panelFlash.BackColor = defaultFlashColor;
		}

		#endregion
		#region Simple Mode

		/// <summary>
		/// Every adjustment below is relative (+= and -=), so the layout is only right if calls
		/// alternate between true and false. The constructor and buttonToggle_Click keep that
		/// order. Layout is suspended so all the moves apply in one pass.
		/// </summary>
		private void ChangeSimpleMode(bool simplest)
		{
			SuspendLayout();

            // Saves the setting only when it changes. The click handlers read this setting, so
            // they follow the new mode.
            if (Settings.Default.SimplestMode != simplest)
            {
                Settings.Default.SimplestMode = simplest;
                Settings.Default.Save();
            }

            // The first call still sees the designer's full-mode layout and tooltips. The offset
            // and default tooltips are captured here, before SetToolTip below overwrites them.
            if (panelOffset == 0)
			{
				// With the designer width of 280 and a DpiScale of 1: (280 - 2 × 24) / 3 = 77.33,
				// truncated to 77.
				panelOffset = (int)(Isis.DpiScale * (panelMemory.Width - 2 * arrowGrow) / 3f);

				defaultLoadImageTooltop = toolTip.GetToolTip(arrowButtonLoadImage);
				defaultLoadFirmwareTooltop = toolTip.GetToolTip(arrowButtonLoadFirmware);
				defaultLoadConfigTooltop = toolTip.GetToolTip(arrowButtonLoadConfig);

				defaultReadImageTooltop = toolTip.GetToolTip(arrowButtonReadImage);
				defaultReadFirmwareTooltop = toolTip.GetToolTip(arrowButtonReadFirmware);
				defaultReadConfigTooltop = toolTip.GetToolTip(arrowButtonReadConfig);
			}

			panelMemory.Visible = !simplest;
			// The signs flip between modes, so a simplest call followed by a full call cancel each
			// other out.
			int panelAdjust = simplest ? panelOffset : -panelOffset;
			int arrowAdjust = (int)(Isis.DpiScale * (simplest ? arrowGrow : -arrowGrow));

			// Worked example with designer values and scale 1, entering simplest mode: panelDisk
			// goes from left 1, width 236 to left 78, width 260. panelFlash goes from width 236 to
			// width 260 and from left 516 to left 516 - (24 + 77) = 415, so it widens leftwards
			// into the freed space.
			panelDisk.Width += arrowAdjust;
			panelFlash.Width += arrowAdjust;
			panelDisk.Left += panelAdjust;
			panelFlash.Left -= arrowAdjust + panelAdjust;

			// Load arrows sit on the right of panelDisk and grow rightwards; read arrows sit on
			// the left of panelFlash and are passed rightAligned.
			GrowArrow(arrowButtonLoadImage, arrowAdjust, false);
			GrowArrow(arrowButtonLoadFirmware, arrowAdjust, false);
			GrowArrow(arrowButtonLoadConfig, arrowAdjust, false);
			GrowArrow(arrowButtonReadImage, arrowAdjust, true);
			GrowArrow(arrowButtonReadFirmware, arrowAdjust, true);
			GrowArrow(arrowButtonReadConfig, arrowAdjust, true);

			toolTip.SetToolTip(arrowButtonLoadImage, simplest ? "Load an image from disk and write to the device" : defaultLoadImageTooltop);
			toolTip.SetToolTip(arrowButtonLoadFirmware, simplest ? "Load firmware from disk and write to the device\r\nConfiguration is unchanged" : defaultLoadFirmwareTooltop);
			toolTip.SetToolTip(arrowButtonLoadConfig, simplest ? "Load configuration from disk and write to the device\r\nFirmware is unchanged" : defaultLoadConfigTooltop);
			toolTip.SetToolTip(arrowButtonReadImage, simplest ? "Read image from device and save to disk" : defaultReadImageTooltop);
			toolTip.SetToolTip(arrowButtonReadFirmware, simplest ? "Read firmware from device and save to disk" : defaultReadFirmwareTooltop);
			toolTip.SetToolTip(arrowButtonReadConfig, simplest ? "Read configuration from device and save to disk" : defaultReadConfigTooltop);

			buttonHide.Image = simplest ? Resources.ShowMemory : Resources.HideMemory;
			buttonHide.FlatAppearance.MouseOverBackColor = simplest ? labelMemoryHeader.BackColor : Color.White;
			buttonHide.BackColor = simplest ? BackColor : labelMemoryHeader.BackColor;

			if (simplest)
			{
				// In simplest mode buttonHide fills the gap between the two panels. With the
				// numbers above it starts at 339 and is 415 - 338 = 77 wide.
				buttonHide.Location = new Point(panelDisk.Right + 1, panelDisk.Top);
				buttonHide.Size = new Size(panelFlash.Left - panelDisk.Right, panelDisk.Height);
			}
			else
			{
				// In full mode it goes back to a 24 x 24 square just left of panelFlash's top
				// edge.
				buttonHide.Size = new Size(24, 24);
				buttonHide.Location = new Point(panelFlash.Left - buttonHide.Width, panelFlash.Top);
			}

			toolTip.SetToolTip(buttonHide, simplest ? "Show image in memory" : "Hide image in memory");

			// Recentres the pictures because the panel widths may have changed. For example, the
			// disk picture in simplest mode sits at (260 - 151) / 2 = 54.
			pictureBoxDisk.Left = (panelDisk.Width - pictureBoxDisk.Width) / 2;
			pictureBoxMemory.Left = (panelMemory.Width - pictureBoxMemory.Width) / 2;
			pictureBoxFlash.Left = (panelFlash.Width - pictureBoxFlash.Width) / 2;

			// Reapplied because the mode decides whether load arrows stay enabled while offline.
			UpdateOfflineControls();
			ResumeLayout();
		}

		#endregion
		#region Image/Patch

        /// <summary>
        /// Relabels the firmware and image boxes in all three columns and leaves the configuration
        /// labels unchanged. In the device column the firmware text lives on
        /// labelFlashFirmwareHeader rather than a name label.
        /// </summary>
        public void UsingAppROM(bool appROM)
        {
            if (appROM)
            {
                labelMemoryFirmwareName.Text = "Firmware Patch";
                labelMemoryImageName.Text = "Patch Image";
                labelDiskFirmwareName.Text = "Firmware Patch";
                labelDiskImageName.Text = "Patch Image";
                labelFlashFirmwareHeader.Text = "Firmware Patch";
                labelFlashImageName.Text = "Patch Image";
            }
            else
            {
                labelMemoryFirmwareName.Text = "Firmware";
                labelMemoryImageName.Text = "Flash Image";
                labelDiskFirmwareName.Text = "Firmware";
                labelDiskImageName.Text = "Flash Image";
                labelFlashFirmwareHeader.Text = "Firmware";
                labelFlashImageName.Text = "Flash Image";
            }
        }

		/// <summary>
		/// Grows the button by growSize in both directions and moves it up by half that, keeping
		/// its vertical centre. For example, a 64 x 64 arrow with growSize 24 becomes 88 x 88 and
		/// moves up 12. A negative growSize shrinks it and moves it down by the same half, undoing
		/// an earlier call.
		/// </summary>
		private void GrowArrow(ArrowButton arrowButton, int growSize, bool rightAligned)
		{
			arrowButton.Size = new Size(arrowButton.Width + growSize, arrowButton.Height + growSize);
			arrowButton.Top -= growSize / 2;

			// Right-aligned arrows also move left by growSize so their right edge stays where it
			// was.
			if (rightAligned)
				arrowButton.Left -= growSize;
		}

		/// <summary>
		/// Switches to the opposite of the saved mode, which keeps ChangeSimpleMode's relative
		/// moves in step.
		/// </summary>
		private void buttonToggle_Click(object sender, EventArgs e)
		{
			ChangeSimpleMode(!Settings.Default.SimplestMode);
		}

		#endregion
		#region Component Designer generated code

		/// <summary>
		/// Disposes the designer component container, which owns the tooltip, before the base
		/// control is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds three columns from left to right: panelDisk, panelMemory and panelFlash. Each has
		/// image, firmware and configuration boxes, plus arrow buttons whose Click events are wired
		/// to the handlers above. The tooltips set here are the full-mode defaults that
		/// ChangeSimpleMode saves.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			panelMemory = new Panel();
			arrowButtonWriteImage = new ArrowButton();
			pictureBoxMemory = new PictureBox();
			labelMemoryHeader = new Label();
			panelMemoryImage = new BorderPanel();
			panelMemoryConfig = new BorderPanel();
			labelMemoryConfigName = new Label();
			labelMemoryConfigHeader = new Label();
			panelMemoryFirmware = new BorderPanel();
			labelMemoryFirmwareVersion = new Label();
			labelMemoryFirmwareName = new Label();
			labelMemoryImageName = new Label();
			labelMemoryImageHeader = new Label();
			arrowButtonSaveImage = new ArrowButton();
			arrowButtonWriteConfig = new ArrowButton();
			arrowButtonWriteFirmware = new ArrowButton();
			arrowButtonSaveFirmware = new ArrowButton();
			arrowButtonSaveConfig = new ArrowButton();
			buttonHide = new Button();
			panelDisk = new Panel();
			labelDiskHeader = new Label();
			arrowButtonLoadImage = new ArrowButton();
			pictureBoxDisk = new PictureBox();
			panelDiskFirmware = new BorderPanel();
			labelDiskFirmwareName = new Label();
			panelDiskImage = new BorderPanel();
			labelDiskImageName = new Label();
			labelDiskImageHeader = new Label();
			panelDiskConfig = new BorderPanel();
			labelDiskConfigName = new Label();
			labelDiskConfigHeader = new Label();
			arrowButtonLoadFirmware = new ArrowButton();
			arrowButtonLoadConfig = new ArrowButton();
			panelFlash = new Panel();
			labelFlashHeader = new Label();
			arrowButtonReadImage = new ArrowButton();
			panelFlashImage = new BorderPanel();
			panelFlashConfig = new BorderPanel();
			labelFlashConfigName = new Label();
			labelFlashConfigHeader = new Label();
			panelFlashFirmware = new BorderPanel();
			labelFlashFirmwareVersion = new Label();
			labelFlashFirmwareHeader = new Label();
			labelFlashImageName = new Label();
			labelFlashImageHeader = new Label();
			pictureBoxFlash = new PictureBox();
			arrowButtonReadFirmware = new ArrowButton();
			arrowButtonReadConfig = new ArrowButton();
			toolTip = new ToolTip(components);
			panelMemory.SuspendLayout();
			((ISupportInitialize)(pictureBoxMemory)).BeginInit();
			panelMemoryImage.SuspendLayout();
			panelMemoryConfig.SuspendLayout();
			panelMemoryFirmware.SuspendLayout();
			panelDisk.SuspendLayout();
			((ISupportInitialize)(pictureBoxDisk)).BeginInit();
			panelDiskFirmware.SuspendLayout();
			panelDiskImage.SuspendLayout();
			panelDiskConfig.SuspendLayout();
			panelFlash.SuspendLayout();
			panelFlashImage.SuspendLayout();
			panelFlashConfig.SuspendLayout();
			panelFlashFirmware.SuspendLayout();
			((ISupportInitialize)(pictureBoxFlash)).BeginInit();
			SuspendLayout();
			// 
			// panelMemory
			// 
			panelMemory.BackColor = Color.White;
			panelMemory.Controls.Add(arrowButtonWriteImage);
			panelMemory.Controls.Add(pictureBoxMemory);
			panelMemory.Controls.Add(labelMemoryHeader);
			panelMemory.Controls.Add(panelMemoryImage);
			panelMemory.Controls.Add(arrowButtonSaveImage);
			panelMemory.Controls.Add(arrowButtonWriteConfig);
			panelMemory.Controls.Add(arrowButtonWriteFirmware);
			panelMemory.Controls.Add(arrowButtonSaveFirmware);
			panelMemory.Controls.Add(arrowButtonSaveConfig);
			panelMemory.Location = new Point(237, 13);
			panelMemory.Name = "panelMemory";
			panelMemory.Size = new Size(280, 490);
			panelMemory.TabIndex = 47;
			// 
			// arrowButtonWriteImage
			// 
			arrowButtonWriteImage.ArrowEnabled = true;
			arrowButtonWriteImage.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonWriteImage.HoverEndColor = Color.White;
			arrowButtonWriteImage.HoverStartColor = Color.Green;
			arrowButtonWriteImage.Location = new Point(214, 190);
			arrowButtonWriteImage.Name = "arrowButtonWriteImage";
			arrowButtonWriteImage.NormalEndColor = Color.Green;
			arrowButtonWriteImage.NormalStartColor = Color.White;
			arrowButtonWriteImage.Rotation = 90;
			arrowButtonWriteImage.Size = new Size(64, 64);
			arrowButtonWriteImage.TabIndex = 54;
			toolTip.SetToolTip(arrowButtonWriteImage, "Write an image from memory to a device");
			arrowButtonWriteImage.Click += new EventHandler(arrowButtonWriteImage_Click);
			// 
			// pictureBoxMemory
			// 
			pictureBoxMemory.BackColor = Color.White;
			pictureBoxMemory.BackgroundImage = Resources.Memory;
			pictureBoxMemory.BackgroundImageLayout = ImageLayout.Zoom;
			pictureBoxMemory.Location = new Point(63, 42);
			pictureBoxMemory.Name = "pictureBoxMemory";
			pictureBoxMemory.Size = new Size(151, 125);
			pictureBoxMemory.TabIndex = 50;
			pictureBoxMemory.TabStop = false;
			toolTip.SetToolTip(pictureBoxMemory, "Content is loaded into memory for editing or programming onto a device");
			// 
			// labelMemoryHeader
			// 
			labelMemoryHeader.BackColor = Color.FromArgb(235, 242, 252);
			labelMemoryHeader.Dock = DockStyle.Top;
			labelMemoryHeader.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelMemoryHeader.ForeColor = Color.FromArgb(29, 89, 142);
			labelMemoryHeader.Location = new Point(0, 0);
			labelMemoryHeader.Name = "labelMemoryHeader";
			labelMemoryHeader.Padding = new Padding(0, 4, 0, 0);
			labelMemoryHeader.Size = new Size(280, 26);
			labelMemoryHeader.TabIndex = 49;
			labelMemoryHeader.Text = "Image in Memory";
			labelMemoryHeader.TextAlign = ContentAlignment.TopCenter;
			toolTip.SetToolTip(labelMemoryHeader, "Content is loaded into memory for editing or programming onto a device");
			// 
			// panelMemoryImage
			// 
			panelMemoryImage.BackColor = Color.FromArgb(29, 89, 142);
			panelMemoryImage.BorderColour = Color.FromArgb(29, 89, 142);
			panelMemoryImage.Controls.Add(panelMemoryConfig);
			panelMemoryImage.Controls.Add(panelMemoryFirmware);
			panelMemoryImage.Controls.Add(labelMemoryImageName);
			panelMemoryImage.Controls.Add(labelMemoryImageHeader);
			panelMemoryImage.ForeColor = Color.White;
			panelMemoryImage.Location = new Point(63, 188);
			panelMemoryImage.Name = "panelMemoryImage";
			panelMemoryImage.ShadeColour = Color.FromArgb(235, 242, 252);
			panelMemoryImage.Size = new Size(151, 292);
			panelMemoryImage.TabIndex = 35;
			toolTip.SetToolTip(panelMemoryImage, "Entire image loaded into memory");
			// 
			// panelMemoryConfig
			// 
			panelMemoryConfig.BackColor = Color.Moccasin;
			panelMemoryConfig.BorderColour = Color.Moccasin;
			panelMemoryConfig.Controls.Add(labelMemoryConfigName);
			panelMemoryConfig.Controls.Add(labelMemoryConfigHeader);
			panelMemoryConfig.ForeColor = Color.Maroon;
			panelMemoryConfig.Location = new Point(10, 197);
			panelMemoryConfig.Name = "panelMemoryConfig";
			panelMemoryConfig.Padding = new Padding(4);
			panelMemoryConfig.ShadeColour = Color.White;
			panelMemoryConfig.Size = new Size(132, 77);
			panelMemoryConfig.TabIndex = 25;
			toolTip.SetToolTip(panelMemoryConfig, "Device configuration loaded into memory");
			// 
			// labelMemoryConfigName
			// 
			labelMemoryConfigName.BackColor = Color.Transparent;
			labelMemoryConfigName.Dock = DockStyle.Fill;
			labelMemoryConfigName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelMemoryConfigName.ForeColor = Color.SaddleBrown;
			labelMemoryConfigName.ImageAlign = ContentAlignment.TopLeft;
			labelMemoryConfigName.Location = new Point(4, 26);
			labelMemoryConfigName.Name = "labelMemoryConfigName";
			labelMemoryConfigName.Size = new Size(124, 47);
			labelMemoryConfigName.TabIndex = 1;
			labelMemoryConfigName.Text = " Configuration";
			labelMemoryConfigName.TextAlign = ContentAlignment.TopCenter;
			toolTip.SetToolTip(labelMemoryConfigName, "Device configuration loaded into memory");
			// 
			// labelMemoryConfigHeader
			// 
			labelMemoryConfigHeader.BackColor = Color.Transparent;
			labelMemoryConfigHeader.Dock = DockStyle.Top;
			labelMemoryConfigHeader.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			labelMemoryConfigHeader.ImageAlign = ContentAlignment.TopRight;
			labelMemoryConfigHeader.Location = new Point(4, 4);
			labelMemoryConfigHeader.Name = "labelMemoryConfigHeader";
			labelMemoryConfigHeader.Size = new Size(124, 22);
			labelMemoryConfigHeader.TabIndex = 13;
			labelMemoryConfigHeader.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelMemoryConfigHeader, "Device configuration loaded into memory");
			// 
			// panelMemoryFirmware
			// 
			panelMemoryFirmware.BackColor = Color.FromArgb(215, 222, 255);
			panelMemoryFirmware.BorderColour = Color.FromArgb(215, 222, 255);
			panelMemoryFirmware.Controls.Add(labelMemoryFirmwareVersion);
			panelMemoryFirmware.Controls.Add(labelMemoryFirmwareName);
			panelMemoryFirmware.ForeColor = Color.FromArgb(29, 89, 142);
			panelMemoryFirmware.Location = new Point(10, 99);
			panelMemoryFirmware.Name = "panelMemoryFirmware";
			panelMemoryFirmware.Padding = new Padding(4);
			panelMemoryFirmware.ShadeColour = Color.White;
			panelMemoryFirmware.Size = new Size(132, 77);
			panelMemoryFirmware.TabIndex = 24;
			toolTip.SetToolTip(panelMemoryFirmware, "Device firmware loaded into memory");
			// 
			// labelMemoryFirmwareVersion
			// 
			labelMemoryFirmwareVersion.BackColor = Color.Transparent;
			labelMemoryFirmwareVersion.Dock = DockStyle.Fill;
			labelMemoryFirmwareVersion.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			labelMemoryFirmwareVersion.ImageAlign = ContentAlignment.MiddleRight;
			labelMemoryFirmwareVersion.Location = new Point(4, 73);
			labelMemoryFirmwareVersion.Name = "labelMemoryFirmwareVersion";
			labelMemoryFirmwareVersion.Size = new Size(124, 0);
			labelMemoryFirmwareVersion.TabIndex = 13;
			labelMemoryFirmwareVersion.Text = "  ";
			labelMemoryFirmwareVersion.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelMemoryFirmwareVersion, "Device firmware loaded into memory");
			// 
			// labelMemoryFirmwareName
			// 
			labelMemoryFirmwareName.BackColor = Color.Transparent;
			labelMemoryFirmwareName.Dock = DockStyle.Top;
			labelMemoryFirmwareName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelMemoryFirmwareName.ImageAlign = ContentAlignment.TopRight;
			labelMemoryFirmwareName.Location = new Point(4, 4);
			labelMemoryFirmwareName.Name = "labelMemoryFirmwareName";
			labelMemoryFirmwareName.Size = new Size(124, 69);
			labelMemoryFirmwareName.TabIndex = 1;
			labelMemoryFirmwareName.Text = "Firmware";
			labelMemoryFirmwareName.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelMemoryFirmwareName, "Device firmware loaded into memory");
			// 
			// labelMemoryImageName
			// 
			labelMemoryImageName.BackColor = Color.Transparent;
			labelMemoryImageName.Dock = DockStyle.Top;
			labelMemoryImageName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelMemoryImageName.ForeColor = Color.White;
			labelMemoryImageName.ImageAlign = ContentAlignment.TopLeft;
			labelMemoryImageName.Location = new Point(0, 26);
			labelMemoryImageName.Name = "labelMemoryImageName";
			labelMemoryImageName.Padding = new Padding(4, 8, 0, 0);
			labelMemoryImageName.Size = new Size(151, 35);
			labelMemoryImageName.TabIndex = 17;
			labelMemoryImageName.Text = "Flash Image";
			labelMemoryImageName.TextAlign = ContentAlignment.TopCenter;
			toolTip.SetToolTip(labelMemoryImageName, "Entire image loaded into memory");
			// 
			// labelMemoryImageHeader
			// 
			labelMemoryImageHeader.BackColor = Color.Transparent;
			labelMemoryImageHeader.Dock = DockStyle.Top;
			labelMemoryImageHeader.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			labelMemoryImageHeader.ForeColor = Color.White;
			labelMemoryImageHeader.ImageAlign = ContentAlignment.MiddleRight;
			labelMemoryImageHeader.Location = new Point(0, 0);
			labelMemoryImageHeader.Name = "labelMemoryImageHeader";
			labelMemoryImageHeader.Padding = new Padding(0, 4, 4, 0);
			labelMemoryImageHeader.Size = new Size(151, 26);
			labelMemoryImageHeader.TabIndex = 18;
			labelMemoryImageHeader.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelMemoryImageHeader, "Entire image loaded into memory");
			// 
			// arrowButtonSaveImage
			// 
			arrowButtonSaveImage.ArrowEnabled = true;
			arrowButtonSaveImage.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonSaveImage.HoverEndColor = Color.Green;
			arrowButtonSaveImage.HoverStartColor = Color.White;
			arrowButtonSaveImage.Location = new Point(0, 190);
			arrowButtonSaveImage.Name = "arrowButtonSaveImage";
			arrowButtonSaveImage.NormalEndColor = Color.White;
			arrowButtonSaveImage.NormalStartColor = Color.Green;
			arrowButtonSaveImage.Rotation = -90;
			arrowButtonSaveImage.Size = new Size(64, 64);
			arrowButtonSaveImage.TabIndex = 48;
			toolTip.SetToolTip(arrowButtonSaveImage, "Save an image from memory to a file");
			arrowButtonSaveImage.Click += new EventHandler(arrowButtonSaveImage_Click);
			// 
			// arrowButtonWriteConfig
			// 
			arrowButtonWriteConfig.ArrowEnabled = true;
			arrowButtonWriteConfig.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonWriteConfig.HoverEndColor = Color.White;
			arrowButtonWriteConfig.HoverStartColor = Color.SaddleBrown;
			arrowButtonWriteConfig.Location = new Point(214, 400);
			arrowButtonWriteConfig.Name = "arrowButtonWriteConfig";
			arrowButtonWriteConfig.NormalEndColor = Color.SaddleBrown;
			arrowButtonWriteConfig.NormalStartColor = Color.White;
			arrowButtonWriteConfig.Rotation = 90;
			arrowButtonWriteConfig.Size = new Size(48, 48);
			arrowButtonWriteConfig.TabIndex = 46;
			toolTip.SetToolTip(arrowButtonWriteConfig, "Write configuration from memory to a device\r\nFirmware is unchanged");
			arrowButtonWriteConfig.Click += new EventHandler(arrowButtonWriteConfig_Click);
			// 
			// arrowButtonWriteFirmware
			// 
			arrowButtonWriteFirmware.ArrowEnabled = true;
			arrowButtonWriteFirmware.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonWriteFirmware.HoverEndColor = Color.White;
			arrowButtonWriteFirmware.HoverStartColor = Color.FromArgb(29, 89, 142);
			arrowButtonWriteFirmware.Location = new Point(214, 301);
			arrowButtonWriteFirmware.Name = "arrowButtonWriteFirmware";
			arrowButtonWriteFirmware.NormalEndColor = Color.FromArgb(29, 89, 142);
			arrowButtonWriteFirmware.NormalStartColor = Color.White;
			arrowButtonWriteFirmware.Rotation = 90;
			arrowButtonWriteFirmware.Size = new Size(48, 48);
			arrowButtonWriteFirmware.TabIndex = 44;
			toolTip.SetToolTip(arrowButtonWriteFirmware, "Write firmware from memory to a device\r\nConfiguration is unchanged");
			arrowButtonWriteFirmware.Click += new EventHandler(arrowButtonWriteFirmware_Click);
			// 
			// arrowButtonSaveFirmware
			// 
			arrowButtonSaveFirmware.ArrowEnabled = true;
			arrowButtonSaveFirmware.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonSaveFirmware.HoverEndColor = Color.FromArgb(29, 89, 142);
			arrowButtonSaveFirmware.HoverStartColor = Color.White;
			arrowButtonSaveFirmware.Location = new Point(15, 301);
			arrowButtonSaveFirmware.Name = "arrowButtonSaveFirmware";
			arrowButtonSaveFirmware.NormalEndColor = Color.White;
			arrowButtonSaveFirmware.NormalStartColor = Color.FromArgb(29, 89, 142);
			arrowButtonSaveFirmware.Rotation = -90;
			arrowButtonSaveFirmware.Size = new Size(48, 48);
			arrowButtonSaveFirmware.TabIndex = 37;
			toolTip.SetToolTip(arrowButtonSaveFirmware, "Save firmware from memory to a file");
			arrowButtonSaveFirmware.Click += new EventHandler(arrowButtonSaveFirmware_Click);
			// 
			// arrowButtonSaveConfig
			// 
			arrowButtonSaveConfig.ArrowEnabled = true;
			arrowButtonSaveConfig.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonSaveConfig.HoverEndColor = Color.SaddleBrown;
			arrowButtonSaveConfig.HoverStartColor = Color.White;
			arrowButtonSaveConfig.Location = new Point(15, 400);
			arrowButtonSaveConfig.Name = "arrowButtonSaveConfig";
			arrowButtonSaveConfig.NormalEndColor = Color.White;
			arrowButtonSaveConfig.NormalStartColor = Color.SaddleBrown;
			arrowButtonSaveConfig.Rotation = -90;
			arrowButtonSaveConfig.Size = new Size(48, 48);
			arrowButtonSaveConfig.TabIndex = 39;
			toolTip.SetToolTip(arrowButtonSaveConfig, "Save device configuration from memory to a file");
			arrowButtonSaveConfig.Click += new EventHandler(arrowButtonSaveConfig_Click);
			// 
			// buttonHide
			// 
			buttonHide.FlatAppearance.BorderSize = 0;
			buttonHide.FlatAppearance.MouseDownBackColor = Color.FromArgb(235, 242, 252);
			buttonHide.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
			buttonHide.FlatStyle = FlatStyle.Flat;
			buttonHide.ForeColor = Color.FromArgb(29, 89, 142);
			buttonHide.Location = new Point(479, 3);
			buttonHide.Name = "buttonHide";
			buttonHide.Size = new Size(24, 24);
			buttonHide.TabIndex = 55;
			buttonHide.UseVisualStyleBackColor = false;
			buttonHide.Click += new EventHandler(buttonToggle_Click);
			// 
			// panelDisk
			// 
			panelDisk.BackColor = Color.FromArgb(92, 150, 203);
			panelDisk.Controls.Add(labelDiskHeader);
			panelDisk.Controls.Add(arrowButtonLoadImage);
			panelDisk.Controls.Add(pictureBoxDisk);
			panelDisk.Controls.Add(panelDiskFirmware);
			panelDisk.Controls.Add(panelDiskImage);
			panelDisk.Controls.Add(panelDiskConfig);
			panelDisk.Controls.Add(arrowButtonLoadFirmware);
			panelDisk.Controls.Add(arrowButtonLoadConfig);
			panelDisk.Location = new Point(1, 13);
			panelDisk.Margin = new Padding(0);
			panelDisk.Name = "panelDisk";
			panelDisk.Size = new Size(236, 490);
			panelDisk.TabIndex = 56;
			// 
			// labelDiskHeader
			// 
			labelDiskHeader.BackColor = Color.White;
			labelDiskHeader.Dock = DockStyle.Top;
			labelDiskHeader.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelDiskHeader.ForeColor = Color.FromArgb(29, 89, 142);
			labelDiskHeader.Location = new Point(0, 0);
			labelDiskHeader.Name = "labelDiskHeader";
			labelDiskHeader.Padding = new Padding(0, 4, 0, 0);
			labelDiskHeader.Size = new Size(236, 26);
			labelDiskHeader.TabIndex = 56;
			labelDiskHeader.Text = "PC Files";
			labelDiskHeader.TextAlign = ContentAlignment.TopCenter;
			toolTip.SetToolTip(labelDiskHeader, "Content can be stored as files on the PC");
			// 
			// arrowButtonLoadImage
			// 
			arrowButtonLoadImage.ArrowEnabled = true;
			arrowButtonLoadImage.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonLoadImage.HoverEndColor = Color.White;
			arrowButtonLoadImage.HoverStartColor = Color.Green;
			arrowButtonLoadImage.Location = new Point(171, 190);
			arrowButtonLoadImage.Name = "arrowButtonLoadImage";
			arrowButtonLoadImage.NormalEndColor = Color.Green;
			arrowButtonLoadImage.NormalStartColor = Color.White;
			arrowButtonLoadImage.Rotation = 90;
			arrowButtonLoadImage.Size = new Size(64, 64);
			arrowButtonLoadImage.TabIndex = 55;
			toolTip.SetToolTip(arrowButtonLoadImage, "Load an image from file into memory");
			arrowButtonLoadImage.Click += new EventHandler(arrowButtonLoadImage_Click);
			// 
			// pictureBoxDisk
			// 
			pictureBoxDisk.BackColor = Color.White;
			pictureBoxDisk.BackgroundImage = Resources.Computer;
			pictureBoxDisk.BackgroundImageLayout = ImageLayout.Zoom;
			pictureBoxDisk.Location = new Point(41, 42);
			pictureBoxDisk.Name = "pictureBoxDisk";
			pictureBoxDisk.Size = new Size(151, 125);
			pictureBoxDisk.TabIndex = 51;
			pictureBoxDisk.TabStop = false;
			toolTip.SetToolTip(pictureBoxDisk, "Content can be stored in files on the PC");
			// 
			// panelDiskFirmware
			// 
			panelDiskFirmware.BackColor = Color.FromArgb(215, 222, 255);
			panelDiskFirmware.BorderColour = Color.FromArgb(215, 222, 255);
			panelDiskFirmware.Controls.Add(labelDiskFirmwareName);
			panelDiskFirmware.ForeColor = Color.FromArgb(29, 89, 142);
			panelDiskFirmware.Location = new Point(39, 287);
			panelDiskFirmware.Name = "panelDiskFirmware";
			panelDiskFirmware.Padding = new Padding(4);
			panelDiskFirmware.ShadeColour = Color.White;
			panelDiskFirmware.Size = new Size(132, 77);
			panelDiskFirmware.TabIndex = 19;
			toolTip.SetToolTip(panelDiskFirmware, "Device firmware stored as a file on the PC");
			// 
			// labelDiskFirmwareName
			// 
			labelDiskFirmwareName.BackColor = Color.Transparent;
			labelDiskFirmwareName.Dock = DockStyle.Top;
			labelDiskFirmwareName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelDiskFirmwareName.ImageAlign = ContentAlignment.TopLeft;
			labelDiskFirmwareName.Location = new Point(4, 4);
			labelDiskFirmwareName.Name = "labelDiskFirmwareName";
			labelDiskFirmwareName.Size = new Size(124, 69);
			labelDiskFirmwareName.TabIndex = 1;
			labelDiskFirmwareName.Text = "Firmware";
			labelDiskFirmwareName.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelDiskFirmwareName, "Device firmware stored as a file on the PC");
			// 
			// panelDiskImage
			// 
			panelDiskImage.BackColor = Color.FromArgb(29, 89, 142);
			panelDiskImage.BorderColour = Color.FromArgb(29, 89, 142);
			panelDiskImage.Controls.Add(labelDiskImageName);
			panelDiskImage.Controls.Add(labelDiskImageHeader);
			panelDiskImage.ForeColor = Color.White;
			panelDiskImage.Location = new Point(39, 187);
			panelDiskImage.Name = "panelDiskImage";
			panelDiskImage.Padding = new Padding(4);
			panelDiskImage.ShadeColour = Color.FromArgb(235, 242, 252);
			panelDiskImage.Size = new Size(132, 80);
			panelDiskImage.TabIndex = 20;
			toolTip.SetToolTip(panelDiskImage, "Image stored as a file on the PC");
			// 
			// labelDiskImageName
			// 
			labelDiskImageName.BackColor = Color.Transparent;
			labelDiskImageName.Dock = DockStyle.Fill;
			labelDiskImageName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelDiskImageName.ImageAlign = ContentAlignment.TopLeft;
			labelDiskImageName.Location = new Point(4, 26);
			labelDiskImageName.Name = "labelDiskImageName";
			labelDiskImageName.Padding = new Padding(0, 4, 0, 0);
			labelDiskImageName.Size = new Size(124, 50);
			labelDiskImageName.TabIndex = 1;
			labelDiskImageName.Text = "Flash Image";
			labelDiskImageName.TextAlign = ContentAlignment.TopCenter;
			toolTip.SetToolTip(labelDiskImageName, "Image stored as a file on the PC");
			// 
			// labelDiskImageHeader
			// 
			labelDiskImageHeader.BackColor = Color.Transparent;
			labelDiskImageHeader.Dock = DockStyle.Top;
			labelDiskImageHeader.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			labelDiskImageHeader.ImageAlign = ContentAlignment.MiddleRight;
			labelDiskImageHeader.Location = new Point(4, 4);
			labelDiskImageHeader.Name = "labelDiskImageHeader";
			labelDiskImageHeader.Size = new Size(124, 22);
			labelDiskImageHeader.TabIndex = 13;
			labelDiskImageHeader.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelDiskImageHeader, "Image stored as a file on the PC");
			// 
			// panelDiskConfig
			// 
			panelDiskConfig.BackColor = Color.Moccasin;
			panelDiskConfig.BorderColour = Color.Moccasin;
			panelDiskConfig.Controls.Add(labelDiskConfigName);
			panelDiskConfig.Controls.Add(labelDiskConfigHeader);
			panelDiskConfig.ForeColor = Color.Maroon;
			panelDiskConfig.Location = new Point(39, 385);
			panelDiskConfig.Name = "panelDiskConfig";
			panelDiskConfig.Padding = new Padding(4);
			panelDiskConfig.ShadeColour = Color.White;
			panelDiskConfig.Size = new Size(132, 77);
			panelDiskConfig.TabIndex = 21;
			toolTip.SetToolTip(panelDiskConfig, "Device configuration stored as a file on the PC");
			// 
			// labelDiskConfigName
			// 
			labelDiskConfigName.BackColor = Color.Transparent;
			labelDiskConfigName.Dock = DockStyle.Fill;
			labelDiskConfigName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelDiskConfigName.ForeColor = Color.SaddleBrown;
			labelDiskConfigName.ImageAlign = ContentAlignment.TopLeft;
			labelDiskConfigName.Location = new Point(4, 26);
			labelDiskConfigName.Name = "labelDiskConfigName";
			labelDiskConfigName.Size = new Size(124, 47);
			labelDiskConfigName.TabIndex = 1;
			labelDiskConfigName.Text = " Configuration";
			labelDiskConfigName.TextAlign = ContentAlignment.TopCenter;
			toolTip.SetToolTip(labelDiskConfigName, "Device configuration stored as a file on the PC");
			// 
			// labelDiskConfigHeader
			// 
			labelDiskConfigHeader.BackColor = Color.Transparent;
			labelDiskConfigHeader.Dock = DockStyle.Top;
			labelDiskConfigHeader.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			labelDiskConfigHeader.ImageAlign = ContentAlignment.MiddleRight;
			labelDiskConfigHeader.Location = new Point(4, 4);
			labelDiskConfigHeader.Name = "labelDiskConfigHeader";
			labelDiskConfigHeader.Size = new Size(124, 22);
			labelDiskConfigHeader.TabIndex = 13;
			labelDiskConfigHeader.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelDiskConfigHeader, "Device configuration stored as a file on the PC");
			// 
			// arrowButtonLoadFirmware
			// 
			arrowButtonLoadFirmware.ArrowEnabled = true;
			arrowButtonLoadFirmware.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonLoadFirmware.HoverEndColor = Color.White;
			arrowButtonLoadFirmware.HoverStartColor = Color.FromArgb(29, 89, 142);
			arrowButtonLoadFirmware.Location = new Point(171, 301);
			arrowButtonLoadFirmware.Name = "arrowButtonLoadFirmware";
			arrowButtonLoadFirmware.NormalEndColor = Color.FromArgb(29, 89, 142);
			arrowButtonLoadFirmware.NormalStartColor = Color.White;
			arrowButtonLoadFirmware.Rotation = 90;
			arrowButtonLoadFirmware.Size = new Size(48, 48);
			arrowButtonLoadFirmware.TabIndex = 38;
			toolTip.SetToolTip(arrowButtonLoadFirmware, "Load firmware from a file into memory\r\nDevice configuration is unchanged");
			arrowButtonLoadFirmware.Click += new EventHandler(arrowButtonLoadFirmware_Click);
			// 
			// arrowButtonLoadConfig
			// 
			arrowButtonLoadConfig.ArrowEnabled = true;
			arrowButtonLoadConfig.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonLoadConfig.HoverEndColor = Color.White;
			arrowButtonLoadConfig.HoverStartColor = Color.SaddleBrown;
			arrowButtonLoadConfig.Location = new Point(171, 400);
			arrowButtonLoadConfig.Name = "arrowButtonLoadConfig";
			arrowButtonLoadConfig.NormalEndColor = Color.SaddleBrown;
			arrowButtonLoadConfig.NormalStartColor = Color.White;
			arrowButtonLoadConfig.Rotation = 90;
			arrowButtonLoadConfig.Size = new Size(48, 48);
			arrowButtonLoadConfig.TabIndex = 40;
			toolTip.SetToolTip(arrowButtonLoadConfig, "Load device configuration from a file into memory\r\nDevice firmware is unchanged");
			arrowButtonLoadConfig.Click += new EventHandler(arrowButtonLoadConfig_Click);
			// 
			// panelFlash
			// 
			panelFlash.BackColor = Color.FromArgb(92, 150, 203);
			panelFlash.Controls.Add(labelFlashHeader);
			panelFlash.Controls.Add(arrowButtonReadImage);
			panelFlash.Controls.Add(panelFlashImage);
			panelFlash.Controls.Add(pictureBoxFlash);
			panelFlash.Controls.Add(arrowButtonReadFirmware);
			panelFlash.Controls.Add(arrowButtonReadConfig);
			panelFlash.Location = new Point(516, 13);
			panelFlash.Name = "panelFlash";
			panelFlash.Size = new Size(236, 490);
			panelFlash.TabIndex = 57;
			// 
			// labelFlashHeader
			// 
			labelFlashHeader.BackColor = Color.White;
			labelFlashHeader.Dock = DockStyle.Top;
			labelFlashHeader.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelFlashHeader.ForeColor = Color.FromArgb(29, 89, 142);
			labelFlashHeader.Location = new Point(0, 0);
			labelFlashHeader.Name = "labelFlashHeader";
			labelFlashHeader.Padding = new Padding(0, 4, 0, 0);
			labelFlashHeader.Size = new Size(236, 26);
			labelFlashHeader.TabIndex = 57;
			labelFlashHeader.Text = "Attached Device";
			labelFlashHeader.TextAlign = ContentAlignment.TopCenter;
			toolTip.SetToolTip(labelFlashHeader, "The BRITETOR bridge device can access firmware and configuration information");
			// 
			// arrowButtonReadImage
			// 
			arrowButtonReadImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			arrowButtonReadImage.ArrowEnabled = true;
			arrowButtonReadImage.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonReadImage.HoverEndColor = Color.Green;
			arrowButtonReadImage.HoverStartColor = Color.White;
			arrowButtonReadImage.Location = new Point(2, 190);
			arrowButtonReadImage.Name = "arrowButtonReadImage";
			arrowButtonReadImage.NormalEndColor = Color.White;
			arrowButtonReadImage.NormalStartColor = Color.Green;
			arrowButtonReadImage.Rotation = -90;
			arrowButtonReadImage.Size = new Size(64, 64);
			arrowButtonReadImage.TabIndex = 53;
			toolTip.SetToolTip(arrowButtonReadImage, "Reads image content from a device into memory");
			arrowButtonReadImage.Click += new EventHandler(arrowButtonReadImage_Click);
			// 
			// panelFlashImage
			// 
			panelFlashImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			panelFlashImage.BackColor = Color.FromArgb(29, 89, 142);
			panelFlashImage.BorderColour = Color.FromArgb(29, 89, 142);
			panelFlashImage.Controls.Add(panelFlashConfig);
			panelFlashImage.Controls.Add(panelFlashFirmware);
			panelFlashImage.Controls.Add(labelFlashImageName);
			panelFlashImage.Controls.Add(labelFlashImageHeader);
			panelFlashImage.ForeColor = Color.White;
			panelFlashImage.Location = new Point(66, 188);
			panelFlashImage.Name = "panelFlashImage";
			panelFlashImage.ShadeColour = Color.FromArgb(235, 242, 252);
			panelFlashImage.Size = new Size(151, 292);
			panelFlashImage.TabIndex = 34;
			toolTip.SetToolTip(panelFlashImage, "Image stored on device");
			// 
			// panelFlashConfig
			// 
			panelFlashConfig.BackColor = Color.Moccasin;
			panelFlashConfig.BorderColour = Color.Moccasin;
			panelFlashConfig.Controls.Add(labelFlashConfigName);
			panelFlashConfig.Controls.Add(labelFlashConfigHeader);
			panelFlashConfig.ForeColor = Color.Maroon;
			panelFlashConfig.Location = new Point(9, 197);
			panelFlashConfig.Name = "panelFlashConfig";
			panelFlashConfig.Padding = new Padding(4);
			panelFlashConfig.ShadeColour = Color.White;
			panelFlashConfig.Size = new Size(132, 77);
			panelFlashConfig.TabIndex = 26;
			toolTip.SetToolTip(panelFlashConfig, "Configuration stored on device");
			// 
			// labelFlashConfigName
			// 
			labelFlashConfigName.BackColor = Color.Transparent;
			labelFlashConfigName.Dock = DockStyle.Fill;
			labelFlashConfigName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelFlashConfigName.ForeColor = Color.SaddleBrown;
			labelFlashConfigName.ImageAlign = ContentAlignment.TopLeft;
			labelFlashConfigName.Location = new Point(4, 26);
			labelFlashConfigName.Name = "labelFlashConfigName";
			labelFlashConfigName.Size = new Size(124, 47);
			labelFlashConfigName.TabIndex = 1;
			labelFlashConfigName.Text = " Configuration";
			labelFlashConfigName.TextAlign = ContentAlignment.TopCenter;
			toolTip.SetToolTip(labelFlashConfigName, "Configuration stored on device");
			// 
			// labelFlashConfigHeader
			// 
			labelFlashConfigHeader.BackColor = Color.Transparent;
			labelFlashConfigHeader.Dock = DockStyle.Top;
			labelFlashConfigHeader.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			labelFlashConfigHeader.ImageAlign = ContentAlignment.TopRight;
			labelFlashConfigHeader.Location = new Point(4, 4);
			labelFlashConfigHeader.Name = "labelFlashConfigHeader";
			labelFlashConfigHeader.Size = new Size(124, 22);
			labelFlashConfigHeader.TabIndex = 13;
			labelFlashConfigHeader.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelFlashConfigHeader, "Configuration stored on device");
			// 
			// panelFlashFirmware
			// 
			panelFlashFirmware.BackColor = Color.FromArgb(215, 222, 255);
			panelFlashFirmware.BorderColour = Color.FromArgb(215, 222, 255);
			panelFlashFirmware.Controls.Add(labelFlashFirmwareVersion);
			panelFlashFirmware.Controls.Add(labelFlashFirmwareHeader);
			panelFlashFirmware.ForeColor = Color.FromArgb(29, 89, 142);
			panelFlashFirmware.Location = new Point(9, 99);
			panelFlashFirmware.Name = "panelFlashFirmware";
			panelFlashFirmware.Padding = new Padding(4);
			panelFlashFirmware.ShadeColour = Color.White;
			panelFlashFirmware.Size = new Size(132, 77);
			panelFlashFirmware.TabIndex = 25;
			toolTip.SetToolTip(panelFlashFirmware, "Firmware stored on device");
			// 
			// labelFlashFirmwareVersion
			// 
			labelFlashFirmwareVersion.BackColor = Color.Transparent;
			labelFlashFirmwareVersion.Dock = DockStyle.Fill;
			labelFlashFirmwareVersion.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			labelFlashFirmwareVersion.ImageAlign = ContentAlignment.MiddleLeft;
			labelFlashFirmwareVersion.Location = new Point(4, 73);
			labelFlashFirmwareVersion.Name = "labelFlashFirmwareVersion";
			labelFlashFirmwareVersion.Size = new Size(124, 0);
			labelFlashFirmwareVersion.TabIndex = 13;
			labelFlashFirmwareVersion.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelFlashFirmwareVersion, "Firmware stored on device");
			// 
			// labelFlashFirmwareHeader
			// 
			labelFlashFirmwareHeader.BackColor = Color.Transparent;
			labelFlashFirmwareHeader.Dock = DockStyle.Top;
			labelFlashFirmwareHeader.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelFlashFirmwareHeader.ImageAlign = ContentAlignment.TopRight;
			labelFlashFirmwareHeader.Location = new Point(4, 4);
			labelFlashFirmwareHeader.Name = "labelFlashFirmwareHeader";
			labelFlashFirmwareHeader.Size = new Size(124, 69);
			labelFlashFirmwareHeader.TabIndex = 1;
			labelFlashFirmwareHeader.Text = "Firmware";
			labelFlashFirmwareHeader.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelFlashFirmwareHeader, "Firmware stored on device");
			// 
			// labelFlashImageName
			// 
			labelFlashImageName.BackColor = Color.Transparent;
			labelFlashImageName.Dock = DockStyle.Top;
			labelFlashImageName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelFlashImageName.ForeColor = Color.White;
			labelFlashImageName.ImageAlign = ContentAlignment.TopLeft;
			labelFlashImageName.Location = new Point(0, 26);
			labelFlashImageName.Name = "labelFlashImageName";
			labelFlashImageName.Padding = new Padding(4, 8, 0, 0);
			labelFlashImageName.Size = new Size(151, 35);
			labelFlashImageName.TabIndex = 17;
			labelFlashImageName.Text = "Flash Image";
			labelFlashImageName.TextAlign = ContentAlignment.TopCenter;
			toolTip.SetToolTip(labelFlashImageName, "Image stored on device");
			// 
			// labelFlashImageHeader
			// 
			labelFlashImageHeader.BackColor = Color.Transparent;
			labelFlashImageHeader.Dock = DockStyle.Top;
			labelFlashImageHeader.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			labelFlashImageHeader.ForeColor = Color.White;
			labelFlashImageHeader.ImageAlign = ContentAlignment.MiddleRight;
			labelFlashImageHeader.Location = new Point(0, 0);
			labelFlashImageHeader.Name = "labelFlashImageHeader";
			labelFlashImageHeader.Padding = new Padding(4, 4, 0, 0);
			labelFlashImageHeader.Size = new Size(151, 26);
			labelFlashImageHeader.TabIndex = 18;
			labelFlashImageHeader.TextAlign = ContentAlignment.MiddleCenter;
			toolTip.SetToolTip(labelFlashImageHeader, "Image stored on device");
			// 
			// pictureBoxFlash
			// 
			pictureBoxFlash.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			pictureBoxFlash.BackColor = Color.White;
			pictureBoxFlash.BackgroundImage = Resources.AttachedDevice;
			pictureBoxFlash.BackgroundImageLayout = ImageLayout.Zoom;
			pictureBoxFlash.Location = new Point(44, 42);
			pictureBoxFlash.Name = "pictureBoxFlash";
			pictureBoxFlash.Size = new Size(151, 125);
			pictureBoxFlash.TabIndex = 52;
			pictureBoxFlash.TabStop = false;
			toolTip.SetToolTip(pictureBoxFlash, "A BRITETOR bridge device can access firmware and configuration information");
			// 
			// arrowButtonReadFirmware
			// 
			arrowButtonReadFirmware.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			arrowButtonReadFirmware.ArrowEnabled = true;
			arrowButtonReadFirmware.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonReadFirmware.HoverEndColor = Color.FromArgb(29, 89, 142);
			arrowButtonReadFirmware.HoverStartColor = Color.White;
			arrowButtonReadFirmware.Location = new Point(18, 301);
			arrowButtonReadFirmware.Name = "arrowButtonReadFirmware";
			arrowButtonReadFirmware.NormalEndColor = Color.White;
			arrowButtonReadFirmware.NormalStartColor = Color.FromArgb(29, 89, 142);
			arrowButtonReadFirmware.Rotation = -90;
			arrowButtonReadFirmware.Size = new Size(48, 48);
			arrowButtonReadFirmware.TabIndex = 43;
			toolTip.SetToolTip(arrowButtonReadFirmware, "Read firmware from a device into memory\r\nConfiguration is unchanged");
			arrowButtonReadFirmware.Click += new EventHandler(arrowButtonReadFirmware_Click);
			// 
			// arrowButtonReadConfig
			// 
			arrowButtonReadConfig.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			arrowButtonReadConfig.ArrowEnabled = true;
			arrowButtonReadConfig.ForeColor = Color.FromArgb(29, 89, 142);
			arrowButtonReadConfig.HoverEndColor = Color.SaddleBrown;
			arrowButtonReadConfig.HoverStartColor = Color.White;
			arrowButtonReadConfig.Location = new Point(18, 400);
			arrowButtonReadConfig.Name = "arrowButtonReadConfig";
			arrowButtonReadConfig.NormalEndColor = Color.White;
			arrowButtonReadConfig.NormalStartColor = Color.SaddleBrown;
			arrowButtonReadConfig.Rotation = -90;
			arrowButtonReadConfig.Size = new Size(48, 48);
			arrowButtonReadConfig.TabIndex = 45;
			toolTip.SetToolTip(arrowButtonReadConfig, "Read configuration from a device into memory\r\nFirmware is unchanged");
			arrowButtonReadConfig.Click += new EventHandler(arrowButtonReadConfig_Click);
			// 
			// SimpleControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(215, 222, 255);
			Controls.Add(buttonHide);
			Controls.Add(panelFlash);
			Controls.Add(panelMemory);
			Controls.Add(panelDisk);
			Margin = new Padding(0);
			Name = "SimpleControl";
			Size = new Size(754, 503);
			panelMemory.ResumeLayout(false);
			((ISupportInitialize)(pictureBoxMemory)).EndInit();
			panelMemoryImage.ResumeLayout(false);
			panelMemoryConfig.ResumeLayout(false);
			panelMemoryFirmware.ResumeLayout(false);
			panelDisk.ResumeLayout(false);
			((ISupportInitialize)(pictureBoxDisk)).EndInit();
			panelDiskFirmware.ResumeLayout(false);
			panelDiskImage.ResumeLayout(false);
			panelDiskConfig.ResumeLayout(false);
			panelFlash.ResumeLayout(false);
			panelFlashImage.ResumeLayout(false);
			panelFlashConfig.ResumeLayout(false);
			panelFlashFirmware.ResumeLayout(false);
			((ISupportInitialize)(pictureBoxFlash)).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
