namespace BeldeFen.Das.FlashEditor {
	public partial class FlashEditor {
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashEditor));
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadFlashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFlashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemLoadFirmware = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSaveFirmware = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemLoadConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSaveConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.readImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.writeImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemReadFirmware = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemWriteFirmwareTo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemReadConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemWriteConfiguration = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.eraseFlashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorFlash = new System.Windows.Forms.ToolStripSeparator();
			this.sATAPHYTestModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rescanForDevicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.simpleOperationModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startInSimpleModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.diskManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.systemFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.infFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.driversFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorVendorId2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemEditCompanyDetails = new System.Windows.Forms.ToolStripMenuItem();
			this.useCompanyDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.changeDeviceTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.createPatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configureFlashTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.britetorWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configureUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutIsisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonLoadFlashImage = new System.Windows.Forms.ToolStripButton();
			this.toolStripSplitButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSplitButtonReadFlash = new System.Windows.Forms.ToolStripButton();
			this.toolStripSplitButtonWriteFlash = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonErase = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonSystem = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonInfFolder = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDriversFolder = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonCompanyDetails = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDeviceManager = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDiskManagement = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonWebsite = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonSimpleMode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonRescan = new System.Windows.Forms.ToolStripButton();
			this.loadFlashImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadFirmwareFromDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.panelFeedback = new System.Windows.Forms.Panel();
			this.dropDownPanelFlash = new BeldeFen.Das.FlashEditor.PluginSupport.DropDownPanel();
			this.panelFlash = new System.Windows.Forms.Panel();
			this.labelFlashOverview = new System.Windows.Forms.Label();
			this.comboBoxFlashManufacturer = new BeldeFen.Das.FlashEditor.FlashManufacturerCombo();
			this.comboBoxFlashDevices = new BeldeFen.Das.FlashEditor.FlashDeviceCombo();
			this.labelGap = new System.Windows.Forms.Label();
			this.dropDownPanelDevice = new BeldeFen.Das.FlashEditor.PluginSupport.DropDownPanel();
			this.panelPad = new System.Windows.Forms.Panel();
			this.panelLabel = new System.Windows.Forms.Panel();
			this.panelAdvancedDevice = new System.Windows.Forms.Panel();
			this.comboBoxDevice = new System.Windows.Forms.ComboBox();
			this.labelDeviceMode = new System.Windows.Forms.Label();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.labelDeviceStatus = new System.Windows.Forms.Label();
			this.labelDivider = new System.Windows.Forms.Label();
			this.panelFirmware = new System.Windows.Forms.Panel();
			this.groupBoxMemory = new System.Windows.Forms.GroupBox();
			this.labelFirmwareDateMemory = new System.Windows.Forms.Label();
			this.labelFirmwareVersionMemory = new System.Windows.Forms.Label();
			this.labelFirmwareDetailsMemory = new System.Windows.Forms.Label();
			this.groupBoxDevice = new System.Windows.Forms.GroupBox();
			this.labelFirmwareDetailsDevice = new System.Windows.Forms.Label();
			this.labelFirmwareDateDevice = new System.Windows.Forms.Label();
			this.labelFirmwareVersionDevice = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonWriteFirmware = new System.Windows.Forms.Button();
			this.buttonLoadFirmware = new System.Windows.Forms.Button();
			this.buttonSaveFirmware = new System.Windows.Forms.Button();
			this.buttonReadFirmware = new System.Windows.Forms.Button();
			this.labelFirmware = new System.Windows.Forms.Label();
			this.deviceControlPanel = new System.Windows.Forms.Panel();
			this.panelConfigHeader = new System.Windows.Forms.Panel();
			this.buttonResetConfiguration = new System.Windows.Forms.Button();
			this.labelConfig = new System.Windows.Forms.Label();
			this.buttonWriteConfig = new System.Windows.Forms.Button();
			this.buttonReadConfig = new System.Windows.Forms.Button();
			this.buttonSaveConfig = new System.Windows.Forms.Button();
			this.buttonLoadConfig = new System.Windows.Forms.Button();
			this.panelDivider = new System.Windows.Forms.Panel();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonAdvanced = new System.Windows.Forms.Button();
			this.buttonRescan = new System.Windows.Forms.Button();
			this.labelWarning = new System.Windows.Forms.Label();
			this.panelSimple = new System.Windows.Forms.Panel();
			this.panelSimpleDevice = new System.Windows.Forms.Panel();
			this.labelDevice = new System.Windows.Forms.Label();
			this.simpleControl = new BeldeFen.Das.FlashEditor.SimpleControl();
			this.buttonSwapFirmware = new System.Windows.Forms.Button();
			this.panelTop.SuspendLayout();
			this.panelContents.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.panelFeedback.SuspendLayout();
			this.dropDownPanelFlash.SuspendLayout();
			this.panelFlash.SuspendLayout();
			this.dropDownPanelDevice.SuspendLayout();
			this.panelLabel.SuspendLayout();
			this.panelAdvancedDevice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
			this.panelFirmware.SuspendLayout();
			this.groupBoxMemory.SuspendLayout();
			this.groupBoxDevice.SuspendLayout();
			this.panelConfigHeader.SuspendLayout();
			this.panelSimple.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.toolStrip);
			this.panelTop.Controls.Add(this.menuStrip);
			this.panelTop.Controls.Add(this.panelSimple);
			this.panelTop.Size = new System.Drawing.Size(796, 49);
			this.panelTop.Controls.SetChildIndex(this.panelLogo, 0);
			this.panelTop.Controls.SetChildIndex(this.panelSimple, 0);
			this.panelTop.Controls.SetChildIndex(this.menuStrip, 0);
			this.panelTop.Controls.SetChildIndex(this.toolStrip, 0);
			// 
			// panelContents
			// 
			this.panelContents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.panelContents.Controls.Add(this.splitContainer);
			this.panelContents.Controls.Add(this.labelWarning);
			this.panelContents.Controls.Add(this.simpleControl);
			this.panelContents.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
			this.panelContents.Size = new System.Drawing.Size(796, 601);
			// 
			// panelLogo
			// 
			this.panelLogo.Location = new System.Drawing.Point(644, 0);
			// 
			// menuStrip
			// 
			this.menuStrip.AllowItemReorder = true;
			this.menuStrip.BackColor = System.Drawing.Color.White;
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(252, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Padding = new System.Windows.Forms.Padding(0);
			this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.menuStrip.ShowItemToolTips = true;
			this.menuStrip.Size = new System.Drawing.Size(392, 24);
			this.menuStrip.TabIndex = 0;
			this.menuStrip.Text = "Menu";
			this.menuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadFlashToolStripMenuItem,
            this.saveFlashToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItemLoadFirmware,
            this.toolStripMenuItemSaveFirmware,
            this.toolStripSeparator2,
            this.toolStripMenuItemLoadConfig,
            this.toolStripMenuItemSaveConfig,
            this.toolStripSeparator6,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 24);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// loadFlashToolStripMenuItem
			// 
			this.loadFlashToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.OpenFlash;
			this.loadFlashToolStripMenuItem.Name = "loadFlashToolStripMenuItem";
			this.loadFlashToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.loadFlashToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.loadFlashToolStripMenuItem.Text = "&Load Flash Image";
			this.loadFlashToolStripMenuItem.Click += new System.EventHandler(this.openFlashImage_Click);
			// 
			// saveFlashToolStripMenuItem
			// 
			this.saveFlashToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Save;
			this.saveFlashToolStripMenuItem.Name = "saveFlashToolStripMenuItem";
			this.saveFlashToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveFlashToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.saveFlashToolStripMenuItem.Text = "&Save Flash Image";
			this.saveFlashToolStripMenuItem.Click += new System.EventHandler(this.saveFlashImage_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(206, 6);
			// 
			// toolStripMenuItemLoadFirmware
			// 
			this.toolStripMenuItemLoadFirmware.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.OpenFirmware;
			this.toolStripMenuItemLoadFirmware.Name = "toolStripMenuItemLoadFirmware";
			this.toolStripMenuItemLoadFirmware.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemLoadFirmware.Text = "Load Firmware";
			this.toolStripMenuItemLoadFirmware.Click += new System.EventHandler(this.buttonLoadFirmware_Click);
			// 
			// toolStripMenuItemSaveFirmware
			// 
			this.toolStripMenuItemSaveFirmware.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.FirmwareSave;
			this.toolStripMenuItemSaveFirmware.Name = "toolStripMenuItemSaveFirmware";
			this.toolStripMenuItemSaveFirmware.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemSaveFirmware.Text = "Save Firmware";
			this.toolStripMenuItemSaveFirmware.Click += new System.EventHandler(this.buttonSaveFirmware_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(206, 6);
			// 
			// toolStripMenuItemLoadConfig
			// 
			this.toolStripMenuItemLoadConfig.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.OpenConfig;
			this.toolStripMenuItemLoadConfig.Name = "toolStripMenuItemLoadConfig";
			this.toolStripMenuItemLoadConfig.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemLoadConfig.Text = "Load Configuration";
			this.toolStripMenuItemLoadConfig.Click += new System.EventHandler(this.buttonLoadConfig_Click);
			// 
			// toolStripMenuItemSaveConfig
			// 
			this.toolStripMenuItemSaveConfig.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.ConfigSave;
			this.toolStripMenuItemSaveConfig.Name = "toolStripMenuItemSaveConfig";
			this.toolStripMenuItemSaveConfig.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemSaveConfig.Text = "Save Configuration";
			this.toolStripMenuItemSaveConfig.Click += new System.EventHandler(this.buttonSaveConfig_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(206, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readImageToolStripMenuItem,
            this.writeImageToolStripMenuItem,
            this.toolStripSeparator5,
            this.toolStripMenuItemReadFirmware,
            this.toolStripMenuItemWriteFirmwareTo,
            this.toolStripSeparator3,
            this.toolStripMenuItemReadConfig,
            this.toolStripMenuItemWriteConfiguration,
            this.toolStripSeparator8,
            this.eraseFlashToolStripMenuItem,
            this.toolStripSeparatorFlash,
            this.sATAPHYTestModeToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(51, 24);
			this.toolsToolStripMenuItem.Text = "&Device";
			// 
			// readImageToolStripMenuItem
			// 
			this.readImageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("readImageToolStripMenuItem.Image")));
			this.readImageToolStripMenuItem.Name = "readImageToolStripMenuItem";
			this.readImageToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.readImageToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.readImageToolStripMenuItem.Text = "&Read Entire Flash";
			this.readImageToolStripMenuItem.Click += new System.EventHandler(this.readImageToolStripMenuItem_Click);
			// 
			// writeImageToolStripMenuItem
			// 
			this.writeImageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("writeImageToolStripMenuItem.Image")));
			this.writeImageToolStripMenuItem.Name = "writeImageToolStripMenuItem";
			this.writeImageToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
			this.writeImageToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.writeImageToolStripMenuItem.Text = "&Write Entire Flash";
			this.writeImageToolStripMenuItem.Click += new System.EventHandler(this.writeImage_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(209, 6);
			// 
			// toolStripMenuItemReadFirmware
			// 
			this.toolStripMenuItemReadFirmware.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.FirmwareRead;
			this.toolStripMenuItemReadFirmware.Name = "toolStripMenuItemReadFirmware";
			this.toolStripMenuItemReadFirmware.Size = new System.Drawing.Size(212, 22);
			this.toolStripMenuItemReadFirmware.Text = "&Read Firmware";
			this.toolStripMenuItemReadFirmware.Click += new System.EventHandler(this.buttonReadFirmware_Click);
			// 
			// toolStripMenuItemWriteFirmwareTo
			// 
			this.toolStripMenuItemWriteFirmwareTo.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.FirmwareWrite;
			this.toolStripMenuItemWriteFirmwareTo.Name = "toolStripMenuItemWriteFirmwareTo";
			this.toolStripMenuItemWriteFirmwareTo.Size = new System.Drawing.Size(212, 22);
			this.toolStripMenuItemWriteFirmwareTo.Text = "&Write Firmware";
			this.toolStripMenuItemWriteFirmwareTo.Click += new System.EventHandler(this.buttonWriteFirmware_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(209, 6);
			// 
			// toolStripMenuItemReadConfig
			// 
			this.toolStripMenuItemReadConfig.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.ConfigRead;
			this.toolStripMenuItemReadConfig.Name = "toolStripMenuItemReadConfig";
			this.toolStripMenuItemReadConfig.Size = new System.Drawing.Size(212, 22);
			this.toolStripMenuItemReadConfig.Text = "&Read Configuration";
			this.toolStripMenuItemReadConfig.Click += new System.EventHandler(this.buttonReadConfig_Click);
			// 
			// toolStripMenuItemWriteConfiguration
			// 
			this.toolStripMenuItemWriteConfiguration.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.ConfigWrite;
			this.toolStripMenuItemWriteConfiguration.Name = "toolStripMenuItemWriteConfiguration";
			this.toolStripMenuItemWriteConfiguration.Size = new System.Drawing.Size(212, 22);
			this.toolStripMenuItemWriteConfiguration.Text = "&Write Configuration";
			this.toolStripMenuItemWriteConfiguration.Click += new System.EventHandler(this.buttonWriteConfig_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(209, 6);
			// 
			// eraseFlashToolStripMenuItem
			// 
			this.eraseFlashToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("eraseFlashToolStripMenuItem.Image")));
			this.eraseFlashToolStripMenuItem.Name = "eraseFlashToolStripMenuItem";
			this.eraseFlashToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.eraseFlashToolStripMenuItem.Text = "&Erase Entire Flash";
			this.eraseFlashToolStripMenuItem.Click += new System.EventHandler(this.eraseFlash_Click);
			// 
			// toolStripSeparatorFlash
			// 
			this.toolStripSeparatorFlash.Name = "toolStripSeparatorFlash";
			this.toolStripSeparatorFlash.Size = new System.Drawing.Size(209, 6);
			// 
			// sATAPHYTestModeToolStripMenuItem
			// 
			this.sATAPHYTestModeToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.eye;
			this.sATAPHYTestModeToolStripMenuItem.Name = "sATAPHYTestModeToolStripMenuItem";
			this.sATAPHYTestModeToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.sATAPHYTestModeToolStripMenuItem.Text = "SATA PHY Test Mode";
			this.sATAPHYTestModeToolStripMenuItem.Click += new System.EventHandler(this.sATAPHYTestModeToolStripMenuItem_Click);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rescanForDevicesToolStripMenuItem,
            this.toolStripSeparator13,
            this.simpleOperationModeToolStripMenuItem,
            this.startInSimpleModeToolStripMenuItem,
            this.toolStripSeparator15,
            this.diskManagementToolStripMenuItem,
            this.deviceManagerToolStripMenuItem,
            this.toolStripSeparator11,
            this.systemFolderToolStripMenuItem,
            this.infFolderToolStripMenuItem,
            this.driversFolderToolStripMenuItem,
            this.toolStripSeparatorVendorId2,
            this.toolStripMenuItemEditCompanyDetails,
            this.useCompanyDetailsToolStripMenuItem,
            this.toolStripSeparator16,
            this.changeDeviceTypeToolStripMenuItem,
            this.createPatchToolStripMenuItem,
            this.configureFlashTypesToolStripMenuItem});
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(56, 24);
			this.optionsToolStripMenuItem.Text = "&Options";
			// 
			// rescanForDevicesToolStripMenuItem
			// 
			this.rescanForDevicesToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Rescan;
			this.rescanForDevicesToolStripMenuItem.Name = "rescanForDevicesToolStripMenuItem";
			this.rescanForDevicesToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.rescanForDevicesToolStripMenuItem.Text = "Rescan For Devices";
			this.rescanForDevicesToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonRescan_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new System.Drawing.Size(192, 6);
			// 
			// simpleOperationModeToolStripMenuItem
			// 
			this.simpleOperationModeToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Simple;
			this.simpleOperationModeToolStripMenuItem.Name = "simpleOperationModeToolStripMenuItem";
			this.simpleOperationModeToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.simpleOperationModeToolStripMenuItem.Text = "Simple Operation Mode";
			this.simpleOperationModeToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonSimpleMode_Click);
			// 
			// startInSimpleModeToolStripMenuItem
			// 
			this.startInSimpleModeToolStripMenuItem.Name = "startInSimpleModeToolStripMenuItem";
			this.startInSimpleModeToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.startInSimpleModeToolStripMenuItem.Text = "Start in Simple Mode";
			this.startInSimpleModeToolStripMenuItem.Click += new System.EventHandler(this.startInSimpleModeToolStripMenuItem_Click);
			// 
			// toolStripSeparator15
			// 
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.toolStripSeparator15.Size = new System.Drawing.Size(192, 6);
			// 
			// diskManagementToolStripMenuItem
			// 
			this.diskManagementToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.DiskManagement;
			this.diskManagementToolStripMenuItem.Name = "diskManagementToolStripMenuItem";
			this.diskManagementToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.diskManagementToolStripMenuItem.Text = "Dis&k Management";
			this.diskManagementToolStripMenuItem.Click += new System.EventHandler(this.diskManagementToolStripMenuItem_Click);
			// 
			// deviceManagerToolStripMenuItem
			// 
			this.deviceManagerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deviceManagerToolStripMenuItem.Image")));
			this.deviceManagerToolStripMenuItem.Name = "deviceManagerToolStripMenuItem";
			this.deviceManagerToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.deviceManagerToolStripMenuItem.Text = "Device &Manager";
			this.deviceManagerToolStripMenuItem.Click += new System.EventHandler(this.deviceManager_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(192, 6);
			this.toolStripSeparator11.Visible = false;
			// 
			// systemFolderToolStripMenuItem
			// 
			this.systemFolderToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("systemFolderToolStripMenuItem.Image")));
			this.systemFolderToolStripMenuItem.Name = "systemFolderToolStripMenuItem";
			this.systemFolderToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.systemFolderToolStripMenuItem.Text = "&System Folder";
			this.systemFolderToolStripMenuItem.Visible = false;
			this.systemFolderToolStripMenuItem.Click += new System.EventHandler(this.systemFolderToolStripMenuItem_Click);
			// 
			// infFolderToolStripMenuItem
			// 
			this.infFolderToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("infFolderToolStripMenuItem.Image")));
			this.infFolderToolStripMenuItem.Name = "infFolderToolStripMenuItem";
			this.infFolderToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.infFolderToolStripMenuItem.Text = "&Inf Folder";
			this.infFolderToolStripMenuItem.Visible = false;
			this.infFolderToolStripMenuItem.Click += new System.EventHandler(this.infFolderToolStripMenuItem_Click);
			// 
			// driversFolderToolStripMenuItem
			// 
			this.driversFolderToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("driversFolderToolStripMenuItem.Image")));
			this.driversFolderToolStripMenuItem.Name = "driversFolderToolStripMenuItem";
			this.driversFolderToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.driversFolderToolStripMenuItem.Text = "Drivers &Folder";
			this.driversFolderToolStripMenuItem.Visible = false;
			this.driversFolderToolStripMenuItem.Click += new System.EventHandler(this.driversFolder_Click);
			// 
			// toolStripSeparatorVendorId2
			// 
			this.toolStripSeparatorVendorId2.Name = "toolStripSeparatorVendorId2";
			this.toolStripSeparatorVendorId2.Size = new System.Drawing.Size(192, 6);
			// 
			// toolStripMenuItemEditCompanyDetails
			// 
			this.toolStripMenuItemEditCompanyDetails.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Company;
			this.toolStripMenuItemEditCompanyDetails.Name = "toolStripMenuItemEditCompanyDetails";
			this.toolStripMenuItemEditCompanyDetails.Size = new System.Drawing.Size(195, 22);
			this.toolStripMenuItemEditCompanyDetails.Text = "Edit Company Details";
			this.toolStripMenuItemEditCompanyDetails.Click += new System.EventHandler(this.toolStripMenuItemEditCompanyDetails_Click);
			// 
			// useCompanyDetailsToolStripMenuItem
			// 
			this.useCompanyDetailsToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.EnterCompanyDetails;
			this.useCompanyDetailsToolStripMenuItem.Name = "useCompanyDetailsToolStripMenuItem";
			this.useCompanyDetailsToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.useCompanyDetailsToolStripMenuItem.Text = "Use Company Details";
			this.useCompanyDetailsToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonCompanyDetails_Click);
			// 
			// toolStripSeparator16
			// 
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.toolStripSeparator16.Size = new System.Drawing.Size(192, 6);
			// 
			// changeDeviceTypeToolStripMenuItem
			// 
			this.changeDeviceTypeToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Image;
			this.changeDeviceTypeToolStripMenuItem.Name = "changeDeviceTypeToolStripMenuItem";
			this.changeDeviceTypeToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.changeDeviceTypeToolStripMenuItem.Text = "Change Device Type";
			this.changeDeviceTypeToolStripMenuItem.Click += new System.EventHandler(this.buttonSelectDevice_Click);
			// 
			// createPatchToolStripMenuItem
			// 
			this.createPatchToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.CreatePatch;
			this.createPatchToolStripMenuItem.Name = "createPatchToolStripMenuItem";
			this.createPatchToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.createPatchToolStripMenuItem.Text = "Create ROM Patch";
			this.createPatchToolStripMenuItem.Click += new System.EventHandler(this.createPatchToolStripMenuItem_Click);
			// 
			// configureFlashTypesToolStripMenuItem
			// 
			this.configureFlashTypesToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Flash;
			this.configureFlashTypesToolStripMenuItem.Name = "configureFlashTypesToolStripMenuItem";
			this.configureFlashTypesToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.configureFlashTypesToolStripMenuItem.Text = "Configure Flash Types";
			this.configureFlashTypesToolStripMenuItem.Click += new System.EventHandler(this.configureFlashTypesToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.britetorWebsiteToolStripMenuItem,
            this.configureUpdatesToolStripMenuItem,
            this.toolStripSeparator7,
            this.helpToolStripMenuItem1,
            this.aboutIsisToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 24);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// britetorWebsiteToolStripMenuItem
			// 
			this.britetorWebsiteToolStripMenuItem.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.WebsiteSmall;
			this.britetorWebsiteToolStripMenuItem.Name = "britetorWebsiteToolStripMenuItem";
			this.britetorWebsiteToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.britetorWebsiteToolStripMenuItem.Text = "BRITETOR Technology &Website";
			this.britetorWebsiteToolStripMenuItem.Click += new System.EventHandler(this.website_Click);
			// 
			// configureUpdatesToolStripMenuItem
			// 
			this.configureUpdatesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("configureUpdatesToolStripMenuItem.Image")));
			this.configureUpdatesToolStripMenuItem.Name = "configureUpdatesToolStripMenuItem";
			this.configureUpdatesToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.configureUpdatesToolStripMenuItem.Text = "Configure Updates...";
			this.configureUpdatesToolStripMenuItem.Click += new System.EventHandler(this.configureUpdatesToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(199, 6);
			// 
			// helpToolStripMenuItem1
			// 
			this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
			this.helpToolStripMenuItem1.Size = new System.Drawing.Size(202, 22);
			this.helpToolStripMenuItem1.Text = "&Help";
			this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
			// 
			// aboutIsisToolStripMenuItem
			// 
			this.aboutIsisToolStripMenuItem.Name = "aboutIsisToolStripMenuItem";
			this.aboutIsisToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.aboutIsisToolStripMenuItem.Text = "&About Flash Editor...";
			this.aboutIsisToolStripMenuItem.Click += new System.EventHandler(this.aboutIsis_Click);
			// 
			// toolStrip
			// 
			this.toolStrip.AllowItemReorder = true;
			this.toolStrip.BackColor = System.Drawing.Color.White;
			this.toolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStrip.GripMargin = new System.Windows.Forms.Padding(0);
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonLoadFlashImage,
            this.toolStripSplitButtonSave,
            this.toolStripSeparator4,
            this.toolStripSplitButtonReadFlash,
            this.toolStripSplitButtonWriteFlash,
            this.toolStripButtonErase,
            this.toolStripSeparator10,
            this.toolStripButtonSystem,
            this.toolStripButtonInfFolder,
            this.toolStripButtonDriversFolder,
            this.toolStripSeparator12,
            this.toolStripButtonCompanyDetails,
            this.toolStripButtonDeviceManager,
            this.toolStripButtonDiskManagement,
            this.toolStripButtonWebsite,
            this.toolStripSeparator14,
            this.toolStripButtonSimpleMode,
            this.toolStripButtonRescan});
			this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.toolStrip.Location = new System.Drawing.Point(252, 24);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip.Size = new System.Drawing.Size(392, 25);
			this.toolStrip.TabIndex = 1;
			this.toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
			// 
			// toolStripButtonLoadFlashImage
			// 
			this.toolStripButtonLoadFlashImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLoadFlashImage.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.OpenFlash;
			this.toolStripButtonLoadFlashImage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLoadFlashImage.Name = "toolStripButtonLoadFlashImage";
			this.toolStripButtonLoadFlashImage.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonLoadFlashImage.Text = "Load Flash Contents from Disk";
			this.toolStripButtonLoadFlashImage.Click += new System.EventHandler(this.openFlashImage_Click);
			// 
			// toolStripSplitButtonSave
			// 
			this.toolStripSplitButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitButtonSave.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Save;
			this.toolStripSplitButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitButtonSave.Name = "toolStripSplitButtonSave";
			this.toolStripSplitButtonSave.Size = new System.Drawing.Size(23, 22);
			this.toolStripSplitButtonSave.Text = "Save Flash Contents to Disk";
			this.toolStripSplitButtonSave.Click += new System.EventHandler(this.saveFlashImage_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripSplitButtonReadFlash
			// 
			this.toolStripSplitButtonReadFlash.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitButtonReadFlash.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Read;
			this.toolStripSplitButtonReadFlash.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitButtonReadFlash.Name = "toolStripSplitButtonReadFlash";
			this.toolStripSplitButtonReadFlash.Size = new System.Drawing.Size(23, 22);
			this.toolStripSplitButtonReadFlash.Text = "Read";
			this.toolStripSplitButtonReadFlash.ToolTipText = "Read Entire Flash Contents";
			this.toolStripSplitButtonReadFlash.Click += new System.EventHandler(this.readImageToolStripMenuItem_Click);
			// 
			// toolStripSplitButtonWriteFlash
			// 
			this.toolStripSplitButtonWriteFlash.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Write;
			this.toolStripSplitButtonWriteFlash.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitButtonWriteFlash.Name = "toolStripSplitButtonWriteFlash";
			this.toolStripSplitButtonWriteFlash.Size = new System.Drawing.Size(53, 22);
			this.toolStripSplitButtonWriteFlash.Text = "Write";
			this.toolStripSplitButtonWriteFlash.ToolTipText = "Write Entire Flash Contents";
			this.toolStripSplitButtonWriteFlash.Click += new System.EventHandler(this.writeImage_Click);
			// 
			// toolStripButtonErase
			// 
			this.toolStripButtonErase.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonErase.Image")));
			this.toolStripButtonErase.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonErase.Name = "toolStripButtonErase";
			this.toolStripButtonErase.Size = new System.Drawing.Size(54, 22);
			this.toolStripButtonErase.Text = "Erase";
			this.toolStripButtonErase.ToolTipText = "Erase Flash Contents";
			this.toolStripButtonErase.Click += new System.EventHandler(this.eraseFlash_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonSystem
			// 
			this.toolStripButtonSystem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSystem.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSystem.Image")));
			this.toolStripButtonSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSystem.Name = "toolStripButtonSystem";
			this.toolStripButtonSystem.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSystem.Text = "System Folder";
			this.toolStripButtonSystem.Visible = false;
			this.toolStripButtonSystem.Click += new System.EventHandler(this.systemFolderToolStripMenuItem_Click);
			// 
			// toolStripButtonInfFolder
			// 
			this.toolStripButtonInfFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonInfFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInfFolder.Image")));
			this.toolStripButtonInfFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonInfFolder.Name = "toolStripButtonInfFolder";
			this.toolStripButtonInfFolder.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonInfFolder.Text = "Inf Folder";
			this.toolStripButtonInfFolder.Visible = false;
			this.toolStripButtonInfFolder.Click += new System.EventHandler(this.infFolderToolStripMenuItem_Click);
			// 
			// toolStripButtonDriversFolder
			// 
			this.toolStripButtonDriversFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDriversFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDriversFolder.Image")));
			this.toolStripButtonDriversFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDriversFolder.Name = "toolStripButtonDriversFolder";
			this.toolStripButtonDriversFolder.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDriversFolder.Text = "Drivers Folder";
			this.toolStripButtonDriversFolder.Visible = false;
			this.toolStripButtonDriversFolder.Click += new System.EventHandler(this.driversFolder_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
			this.toolStripSeparator12.Visible = false;
			// 
			// toolStripButtonCompanyDetails
			// 
			this.toolStripButtonCompanyDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCompanyDetails.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.EnterCompanyDetails;
			this.toolStripButtonCompanyDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonCompanyDetails.Name = "toolStripButtonCompanyDetails";
			this.toolStripButtonCompanyDetails.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonCompanyDetails.Text = "Use Company Details";
			this.toolStripButtonCompanyDetails.Click += new System.EventHandler(this.toolStripButtonCompanyDetails_Click);
			// 
			// toolStripButtonDeviceManager
			// 
			this.toolStripButtonDeviceManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDeviceManager.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDeviceManager.Image")));
			this.toolStripButtonDeviceManager.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDeviceManager.Name = "toolStripButtonDeviceManager";
			this.toolStripButtonDeviceManager.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDeviceManager.Text = "Device Manager";
			this.toolStripButtonDeviceManager.Click += new System.EventHandler(this.deviceManager_Click);
			// 
			// toolStripButtonDiskManagement
			// 
			this.toolStripButtonDiskManagement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDiskManagement.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.DiskManagement;
			this.toolStripButtonDiskManagement.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDiskManagement.Name = "toolStripButtonDiskManagement";
			this.toolStripButtonDiskManagement.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDiskManagement.Text = "Disk Management";
			this.toolStripButtonDiskManagement.Click += new System.EventHandler(this.diskManagementToolStripMenuItem_Click);
			// 
			// toolStripButtonWebsite
			// 
			this.toolStripButtonWebsite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonWebsite.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.WebsiteSmall;
			this.toolStripButtonWebsite.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonWebsite.Name = "toolStripButtonWebsite";
			this.toolStripButtonWebsite.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonWebsite.Text = "BRITETOR Technology Website";
			this.toolStripButtonWebsite.Click += new System.EventHandler(this.website_Click);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonSimpleMode
			// 
			this.toolStripButtonSimpleMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSimpleMode.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Simple;
			this.toolStripButtonSimpleMode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSimpleMode.Name = "toolStripButtonSimpleMode";
			this.toolStripButtonSimpleMode.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSimpleMode.Text = "Simple Operation Mode";
			this.toolStripButtonSimpleMode.Click += new System.EventHandler(this.toolStripButtonSimpleMode_Click);
			// 
			// toolStripButtonRescan
			// 
			this.toolStripButtonRescan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRescan.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Rescan;
			this.toolStripButtonRescan.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRescan.Name = "toolStripButtonRescan";
			this.toolStripButtonRescan.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonRescan.Text = "Rescan For Devices";
			this.toolStripButtonRescan.Click += new System.EventHandler(this.toolStripButtonRescan_Click);
			// 
			// loadFlashImageToolStripMenuItem
			// 
			this.loadFlashImageToolStripMenuItem.Name = "loadFlashImageToolStripMenuItem";
			this.loadFlashImageToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// loadFirmwareFromDiskToolStripMenuItem
			// 
			this.loadFirmwareFromDiskToolStripMenuItem.Name = "loadFirmwareFromDiskToolStripMenuItem";
			this.loadFirmwareFromDiskToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// loadConfigToolStripMenuItem
			// 
			this.loadConfigToolStripMenuItem.Name = "loadConfigToolStripMenuItem";
			this.loadConfigToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// splitContainer
			// 
			this.splitContainer.BackColor = System.Drawing.SystemColors.ControlLight;
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.IsSplitterFixed = true;
			this.splitContainer.Location = new System.Drawing.Point(12, 12);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.splitContainer.Panel1.Controls.Add(this.panelFeedback);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.splitContainer.Panel2.Controls.Add(this.deviceControlPanel);
			this.splitContainer.Panel2.Controls.Add(this.panelConfigHeader);
			this.splitContainer.Panel2.Controls.Add(this.panelDivider);
			this.splitContainer.Size = new System.Drawing.Size(772, 565);
			this.splitContainer.SplitterDistance = 250;
			this.splitContainer.SplitterWidth = 1;
			this.splitContainer.TabIndex = 3;
			// 
			// panelFeedback
			// 
			this.panelFeedback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.panelFeedback.Controls.Add(this.dropDownPanelFlash);
			this.panelFeedback.Controls.Add(this.dropDownPanelDevice);
			this.panelFeedback.Controls.Add(this.panelFirmware);
			this.panelFeedback.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFeedback.Location = new System.Drawing.Point(0, 0);
			this.panelFeedback.Name = "panelFeedback";
			this.panelFeedback.Size = new System.Drawing.Size(250, 565);
			this.panelFeedback.TabIndex = 1;
			// 
			// dropDownPanelFlash
			// 
			this.dropDownPanelFlash.AutoCollapseDelay = -1;
			this.dropDownPanelFlash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.dropDownPanelFlash.Checked = false;
			this.dropDownPanelFlash.Controls.Add(this.panelFlash);
			this.dropDownPanelFlash.DisableCollapse = true;
			this.dropDownPanelFlash.DisplayHeaderAsDisabled = false;
			this.dropDownPanelFlash.DisplayHeaderBitmap = false;
			this.dropDownPanelFlash.Dock = System.Windows.Forms.DockStyle.Top;
			this.dropDownPanelFlash.EnableHeaderMenu = false;
			this.dropDownPanelFlash.ExpandAnimationSpeed = BeldeFen.Das.FlashEditor.PluginSupport.AnimationSpeed.Fast;
			this.dropDownPanelFlash.Expanded = true;
			this.dropDownPanelFlash.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dropDownPanelFlash.HeaderHeight = 20;
			this.dropDownPanelFlash.HeaderIconNormal = global::BeldeFen.Das.FlashEditor.Properties.Resources.Flash;
			this.dropDownPanelFlash.HeaderIconOver = global::BeldeFen.Das.FlashEditor.Properties.Resources.Flash;
			this.dropDownPanelFlash.HeaderText = "Flash Manufacturer & Type";
			this.dropDownPanelFlash.HomeLocation = new System.Drawing.Point(0, 387);
			this.dropDownPanelFlash.HotTrackStyle = BeldeFen.Das.FlashEditor.PluginSupport.HotTrackStyle.HeaderArea;
			this.dropDownPanelFlash.Location = new System.Drawing.Point(0, 387);
			this.dropDownPanelFlash.ManageControls = false;
			this.dropDownPanelFlash.Moveable = false;
			this.dropDownPanelFlash.Name = "dropDownPanelFlash";
			this.dropDownPanelFlash.RoundedCorners = false;
			this.dropDownPanelFlash.ShowCheckBox = false;
			this.dropDownPanelFlash.ShowHeaderBorder = true;
			this.dropDownPanelFlash.Size = new System.Drawing.Size(250, 159);
			this.dropDownPanelFlash.TabIndex = 7;
			// 
			// panelFlash
			// 
			this.panelFlash.Controls.Add(this.labelFlashOverview);
			this.panelFlash.Controls.Add(this.comboBoxFlashManufacturer);
			this.panelFlash.Controls.Add(this.comboBoxFlashDevices);
			this.panelFlash.Controls.Add(this.labelGap);
			this.panelFlash.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFlash.Location = new System.Drawing.Point(0, 0);
			this.panelFlash.Name = "panelFlash";
			this.panelFlash.Size = new System.Drawing.Size(250, 159);
			this.panelFlash.TabIndex = 19;
			// 
			// labelFlashOverview
			// 
			this.labelFlashOverview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelFlashOverview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.labelFlashOverview.Location = new System.Drawing.Point(9, 24);
			this.labelFlashOverview.Name = "labelFlashOverview";
			this.labelFlashOverview.Size = new System.Drawing.Size(232, 44);
			this.labelFlashOverview.TabIndex = 19;
			this.labelFlashOverview.Text = "Flash autodetected";
			this.labelFlashOverview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxFlashManufacturer
			// 
			this.comboBoxFlashManufacturer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBoxFlashManufacturer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFlashManufacturer.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxFlashManufacturer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.comboBoxFlashManufacturer.FormattingEnabled = true;
			this.comboBoxFlashManufacturer.Location = new System.Drawing.Point(9, 71);
			this.comboBoxFlashManufacturer.Name = "comboBoxFlashManufacturer";
			this.comboBoxFlashManufacturer.Size = new System.Drawing.Size(232, 21);
			this.comboBoxFlashManufacturer.TabIndex = 16;
			this.toolTip.SetToolTip(this.comboBoxFlashManufacturer, "Flash manufacturer");
			this.comboBoxFlashManufacturer.SelectedIndexChanged += new System.EventHandler(this.comboBoxFlashManufacturer_SelectedIndexChanged);
			// 
			// comboBoxFlashDevices
			// 
			this.comboBoxFlashDevices.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBoxFlashDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFlashDevices.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxFlashDevices.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.comboBoxFlashDevices.FormattingEnabled = true;
			this.comboBoxFlashDevices.Location = new System.Drawing.Point(9, 98);
			this.comboBoxFlashDevices.Name = "comboBoxFlashDevices";
			this.comboBoxFlashDevices.Size = new System.Drawing.Size(232, 21);
			this.comboBoxFlashDevices.TabIndex = 17;
			this.toolTip.SetToolTip(this.comboBoxFlashDevices, "Flash type");
			this.comboBoxFlashDevices.SelectedIndexChanged += new System.EventHandler(this.comboBoxFlashDevices_SelectedIndexChanged);
			// 
			// labelGap
			// 
			this.labelGap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.labelGap.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelGap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelGap.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.labelGap.Location = new System.Drawing.Point(0, 136);
			this.labelGap.Name = "labelGap";
			this.labelGap.Size = new System.Drawing.Size(250, 23);
			this.labelGap.TabIndex = 18;
			this.labelGap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dropDownPanelDevice
			// 
			this.dropDownPanelDevice.AutoCollapseDelay = -1;
			this.dropDownPanelDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.dropDownPanelDevice.Checked = false;
			this.dropDownPanelDevice.Controls.Add(this.panelPad);
			this.dropDownPanelDevice.Controls.Add(this.panelLabel);
			this.dropDownPanelDevice.Controls.Add(this.pictureBoxLogo);
			this.dropDownPanelDevice.Controls.Add(this.labelDeviceStatus);
			this.dropDownPanelDevice.Controls.Add(this.labelDivider);
			this.dropDownPanelDevice.DisableCollapse = true;
			this.dropDownPanelDevice.DisplayHeaderAsDisabled = false;
			this.dropDownPanelDevice.DisplayHeaderBitmap = false;
			this.dropDownPanelDevice.Dock = System.Windows.Forms.DockStyle.Top;
			this.dropDownPanelDevice.EnableHeaderMenu = false;
			this.dropDownPanelDevice.ExpandAnimationSpeed = BeldeFen.Das.FlashEditor.PluginSupport.AnimationSpeed.Fast;
			this.dropDownPanelDevice.Expanded = true;
			this.dropDownPanelDevice.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dropDownPanelDevice.HeaderHeight = 20;
			this.dropDownPanelDevice.HeaderIconNormal = global::BeldeFen.Das.FlashEditor.Properties.Resources.Image;
			this.dropDownPanelDevice.HeaderIconOver = global::BeldeFen.Das.FlashEditor.Properties.Resources.Image;
			this.dropDownPanelDevice.HeaderText = "Device";
			this.dropDownPanelDevice.HomeLocation = new System.Drawing.Point(0, 152);
			this.dropDownPanelDevice.HotTrackStyle = BeldeFen.Das.FlashEditor.PluginSupport.HotTrackStyle.HeaderArea;
			this.dropDownPanelDevice.Location = new System.Drawing.Point(0, 152);
			this.dropDownPanelDevice.ManageControls = false;
			this.dropDownPanelDevice.Moveable = false;
			this.dropDownPanelDevice.Name = "dropDownPanelDevice";
			this.dropDownPanelDevice.RoundedCorners = false;
			this.dropDownPanelDevice.ShowCheckBox = false;
			this.dropDownPanelDevice.ShowHeaderBorder = true;
			this.dropDownPanelDevice.Size = new System.Drawing.Size(250, 235);
			this.dropDownPanelDevice.TabIndex = 7;
			// 
			// panelPad
			// 
			this.panelPad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.panelPad.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelPad.Location = new System.Drawing.Point(0, 5);
			this.panelPad.Name = "panelPad";
			this.panelPad.Size = new System.Drawing.Size(250, 24);
			this.panelPad.TabIndex = 3;
			// 
			// panelLabel
			// 
			this.panelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.panelLabel.Controls.Add(this.panelAdvancedDevice);
			this.panelLabel.Controls.Add(this.labelDeviceMode);
			this.panelLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelLabel.Location = new System.Drawing.Point(0, 29);
			this.panelLabel.Name = "panelLabel";
			this.panelLabel.Size = new System.Drawing.Size(250, 51);
			this.panelLabel.TabIndex = 2;
			// 
			// panelAdvancedDevice
			// 
			this.panelAdvancedDevice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelAdvancedDevice.Controls.Add(this.comboBoxDevice);
			this.panelAdvancedDevice.Location = new System.Drawing.Point(9, 3);
			this.panelAdvancedDevice.Margin = new System.Windows.Forms.Padding(0);
			this.panelAdvancedDevice.Name = "panelAdvancedDevice";
			this.panelAdvancedDevice.Size = new System.Drawing.Size(232, 21);
			this.panelAdvancedDevice.TabIndex = 16;
			// 
			// comboBoxDevice
			// 
			this.comboBoxDevice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxDevice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.comboBoxDevice.FormattingEnabled = true;
			this.comboBoxDevice.Location = new System.Drawing.Point(0, 0);
			this.comboBoxDevice.Margin = new System.Windows.Forms.Padding(0);
			this.comboBoxDevice.Name = "comboBoxDevice";
			this.comboBoxDevice.Size = new System.Drawing.Size(232, 21);
			this.comboBoxDevice.TabIndex = 14;
			this.toolTip.SetToolTip(this.comboBoxDevice, "Available BRITETOR Devices, including offline option");
			this.comboBoxDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxDevice_SelectedIndexChanged);
			// 
			// labelDeviceMode
			// 
			this.labelDeviceMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelDeviceMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.labelDeviceMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDeviceMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.labelDeviceMode.Location = new System.Drawing.Point(9, 25);
			this.labelDeviceMode.Name = "labelDeviceMode";
			this.labelDeviceMode.Size = new System.Drawing.Size(235, 23);
			this.labelDeviceMode.TabIndex = 15;
			this.labelDeviceMode.Text = "Device is offline";
			this.labelDeviceMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.SydaLinLogo;
			this.pictureBoxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pictureBoxLogo.Location = new System.Drawing.Point(0, 80);
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new System.Drawing.Size(250, 120);
			this.pictureBoxLogo.TabIndex = 0;
			this.pictureBoxLogo.TabStop = false;
			this.pictureBoxLogo.Click += new System.EventHandler(this.buttonSelectDevice_Click);
			// 
			// labelDeviceStatus
			// 
			this.labelDeviceStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.labelDeviceStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelDeviceStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.labelDeviceStatus.Location = new System.Drawing.Point(0, 200);
			this.labelDeviceStatus.Name = "labelDeviceStatus";
			this.labelDeviceStatus.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.labelDeviceStatus.Size = new System.Drawing.Size(250, 23);
			this.labelDeviceStatus.TabIndex = 1;
			this.labelDeviceStatus.Text = "No device attached";
			this.labelDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDivider
			// 
			this.labelDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.labelDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelDivider.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDivider.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.labelDivider.Location = new System.Drawing.Point(0, 223);
			this.labelDivider.Name = "labelDivider";
			this.labelDivider.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.labelDivider.Size = new System.Drawing.Size(250, 12);
			this.labelDivider.TabIndex = 4;
			this.labelDivider.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelFirmware
			// 
			this.panelFirmware.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.panelFirmware.Controls.Add(this.buttonSwapFirmware);
			this.panelFirmware.Controls.Add(this.groupBoxMemory);
			this.panelFirmware.Controls.Add(this.groupBoxDevice);
			this.panelFirmware.Controls.Add(this.label1);
			this.panelFirmware.Controls.Add(this.buttonWriteFirmware);
			this.panelFirmware.Controls.Add(this.buttonLoadFirmware);
			this.panelFirmware.Controls.Add(this.buttonSaveFirmware);
			this.panelFirmware.Controls.Add(this.buttonReadFirmware);
			this.panelFirmware.Controls.Add(this.labelFirmware);
			this.panelFirmware.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFirmware.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.panelFirmware.Location = new System.Drawing.Point(0, 0);
			this.panelFirmware.Name = "panelFirmware";
			this.panelFirmware.Size = new System.Drawing.Size(250, 152);
			this.panelFirmware.TabIndex = 19;
			// 
			// groupBoxMemory
			// 
			this.groupBoxMemory.Controls.Add(this.labelFirmwareDateMemory);
			this.groupBoxMemory.Controls.Add(this.labelFirmwareVersionMemory);
			this.groupBoxMemory.Controls.Add(this.labelFirmwareDetailsMemory);
			this.groupBoxMemory.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBoxMemory.Location = new System.Drawing.Point(0, 32);
			this.groupBoxMemory.Name = "groupBoxMemory";
			this.groupBoxMemory.Size = new System.Drawing.Size(250, 54);
			this.groupBoxMemory.TabIndex = 22;
			this.groupBoxMemory.TabStop = false;
			this.groupBoxMemory.Text = "In Memory";
			// 
			// labelFirmwareDateMemory
			// 
			this.labelFirmwareDateMemory.Location = new System.Drawing.Point(125, 18);
			this.labelFirmwareDateMemory.Name = "labelFirmwareDateMemory";
			this.labelFirmwareDateMemory.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.labelFirmwareDateMemory.Size = new System.Drawing.Size(120, 16);
			this.labelFirmwareDateMemory.TabIndex = 20;
			this.labelFirmwareDateMemory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelFirmwareVersionMemory
			// 
			this.labelFirmwareVersionMemory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.labelFirmwareVersionMemory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFirmwareVersionMemory.Location = new System.Drawing.Point(4, 18);
			this.labelFirmwareVersionMemory.Name = "labelFirmwareVersionMemory";
			this.labelFirmwareVersionMemory.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.labelFirmwareVersionMemory.Size = new System.Drawing.Size(120, 16);
			this.labelFirmwareVersionMemory.TabIndex = 19;
			this.labelFirmwareVersionMemory.Text = "No firmware available";
			this.labelFirmwareVersionMemory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelFirmwareDetailsMemory
			// 
			this.labelFirmwareDetailsMemory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.labelFirmwareDetailsMemory.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelFirmwareDetailsMemory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFirmwareDetailsMemory.Location = new System.Drawing.Point(3, 35);
			this.labelFirmwareDetailsMemory.Name = "labelFirmwareDetailsMemory";
			this.labelFirmwareDetailsMemory.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.labelFirmwareDetailsMemory.Size = new System.Drawing.Size(244, 16);
			this.labelFirmwareDetailsMemory.TabIndex = 6;
			// 
			// groupBoxDevice
			// 
			this.groupBoxDevice.Controls.Add(this.labelFirmwareDetailsDevice);
			this.groupBoxDevice.Controls.Add(this.labelFirmwareDateDevice);
			this.groupBoxDevice.Controls.Add(this.labelFirmwareVersionDevice);
			this.groupBoxDevice.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBoxDevice.Location = new System.Drawing.Point(0, 86);
			this.groupBoxDevice.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.groupBoxDevice.Name = "groupBoxDevice";
			this.groupBoxDevice.Size = new System.Drawing.Size(250, 54);
			this.groupBoxDevice.TabIndex = 23;
			this.groupBoxDevice.TabStop = false;
			this.groupBoxDevice.Text = "On Device";
			// 
			// labelFirmwareDetailsDevice
			// 
			this.labelFirmwareDetailsDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.labelFirmwareDetailsDevice.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelFirmwareDetailsDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFirmwareDetailsDevice.Location = new System.Drawing.Point(3, 35);
			this.labelFirmwareDetailsDevice.Name = "labelFirmwareDetailsDevice";
			this.labelFirmwareDetailsDevice.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.labelFirmwareDetailsDevice.Size = new System.Drawing.Size(244, 16);
			this.labelFirmwareDetailsDevice.TabIndex = 21;
			// 
			// labelFirmwareDateDevice
			// 
			this.labelFirmwareDateDevice.Location = new System.Drawing.Point(125, 16);
			this.labelFirmwareDateDevice.Name = "labelFirmwareDateDevice";
			this.labelFirmwareDateDevice.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.labelFirmwareDateDevice.Size = new System.Drawing.Size(120, 16);
			this.labelFirmwareDateDevice.TabIndex = 20;
			this.labelFirmwareDateDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelFirmwareVersionDevice
			// 
			this.labelFirmwareVersionDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.labelFirmwareVersionDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFirmwareVersionDevice.Location = new System.Drawing.Point(4, 16);
			this.labelFirmwareVersionDevice.Name = "labelFirmwareVersionDevice";
			this.labelFirmwareVersionDevice.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.labelFirmwareVersionDevice.Size = new System.Drawing.Size(120, 16);
			this.labelFirmwareVersionDevice.TabIndex = 19;
			this.labelFirmwareVersionDevice.Text = "No firmware";
			this.labelFirmwareVersionDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, 140);
			this.label1.Name = "label1";
			this.label1.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.label1.Size = new System.Drawing.Size(250, 12);
			this.label1.TabIndex = 21;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonWriteFirmware
			// 
			this.buttonWriteFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonWriteFirmware.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.buttonWriteFirmware.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonWriteFirmware.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
			this.buttonWriteFirmware.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonWriteFirmware.ForeColor = System.Drawing.Color.White;
			this.buttonWriteFirmware.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.FirmwareWrite;
			this.buttonWriteFirmware.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonWriteFirmware.Location = new System.Drawing.Point(187, 3);
			this.buttonWriteFirmware.Margin = new System.Windows.Forms.Padding(0);
			this.buttonWriteFirmware.Name = "buttonWriteFirmware";
			this.buttonWriteFirmware.Size = new System.Drawing.Size(60, 24);
			this.buttonWriteFirmware.TabIndex = 18;
			this.buttonWriteFirmware.Text = "Write";
			this.buttonWriteFirmware.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTip(this.buttonWriteFirmware, "Write Firmware to Flash");
			this.buttonWriteFirmware.UseVisualStyleBackColor = false;
			this.buttonWriteFirmware.Click += new System.EventHandler(this.buttonWriteFirmware_Click);
			// 
			// buttonLoadFirmware
			// 
			this.buttonLoadFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonLoadFirmware.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.buttonLoadFirmware.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonLoadFirmware.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
			this.buttonLoadFirmware.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLoadFirmware.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonLoadFirmware.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.OpenFirmware;
			this.buttonLoadFirmware.Location = new System.Drawing.Point(115, 3);
			this.buttonLoadFirmware.Margin = new System.Windows.Forms.Padding(0);
			this.buttonLoadFirmware.Name = "buttonLoadFirmware";
			this.buttonLoadFirmware.Size = new System.Drawing.Size(24, 24);
			this.buttonLoadFirmware.TabIndex = 16;
			this.toolTip.SetToolTip(this.buttonLoadFirmware, "Load Firmware from Disk");
			this.buttonLoadFirmware.UseVisualStyleBackColor = false;
			this.buttonLoadFirmware.Click += new System.EventHandler(this.buttonLoadFirmware_Click);
			// 
			// buttonSaveFirmware
			// 
			this.buttonSaveFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSaveFirmware.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.buttonSaveFirmware.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonSaveFirmware.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
			this.buttonSaveFirmware.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSaveFirmware.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonSaveFirmware.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.FirmwareSave;
			this.buttonSaveFirmware.Location = new System.Drawing.Point(139, 3);
			this.buttonSaveFirmware.Margin = new System.Windows.Forms.Padding(0);
			this.buttonSaveFirmware.Name = "buttonSaveFirmware";
			this.buttonSaveFirmware.Size = new System.Drawing.Size(24, 24);
			this.buttonSaveFirmware.TabIndex = 17;
			this.toolTip.SetToolTip(this.buttonSaveFirmware, "Save Firmware to Disk");
			this.buttonSaveFirmware.UseVisualStyleBackColor = false;
			this.buttonSaveFirmware.Click += new System.EventHandler(this.buttonSaveFirmware_Click);
			// 
			// buttonReadFirmware
			// 
			this.buttonReadFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonReadFirmware.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.buttonReadFirmware.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonReadFirmware.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
			this.buttonReadFirmware.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonReadFirmware.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonReadFirmware.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.FirmwareRead;
			this.buttonReadFirmware.Location = new System.Drawing.Point(163, 3);
			this.buttonReadFirmware.Margin = new System.Windows.Forms.Padding(0);
			this.buttonReadFirmware.Name = "buttonReadFirmware";
			this.buttonReadFirmware.Size = new System.Drawing.Size(24, 24);
			this.buttonReadFirmware.TabIndex = 15;
			this.toolTip.SetToolTip(this.buttonReadFirmware, "Read Firmware from Flash");
			this.buttonReadFirmware.UseVisualStyleBackColor = false;
			this.buttonReadFirmware.Click += new System.EventHandler(this.buttonReadFirmware_Click);
			// 
			// labelFirmware
			// 
			this.labelFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelFirmware.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.labelFirmware.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFirmware.ForeColor = System.Drawing.Color.White;
			this.labelFirmware.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Firmware;
			this.labelFirmware.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelFirmware.Location = new System.Drawing.Point(1, 0);
			this.labelFirmware.Name = "labelFirmware";
			this.labelFirmware.Size = new System.Drawing.Size(249, 32);
			this.labelFirmware.TabIndex = 7;
			this.labelFirmware.Text = "      Firmware";
			this.labelFirmware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.labelFirmware, resources.GetString("labelFirmware.ToolTip"));
			// 
			// deviceControlPanel
			// 
			this.deviceControlPanel.AutoScroll = true;
			this.deviceControlPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.deviceControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceControlPanel.Location = new System.Drawing.Point(24, 32);
			this.deviceControlPanel.Name = "deviceControlPanel";
			this.deviceControlPanel.Size = new System.Drawing.Size(497, 533);
			this.deviceControlPanel.TabIndex = 0;
			// 
			// panelConfigHeader
			// 
			this.panelConfigHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.panelConfigHeader.Controls.Add(this.buttonResetConfiguration);
			this.panelConfigHeader.Controls.Add(this.labelConfig);
			this.panelConfigHeader.Controls.Add(this.buttonWriteConfig);
			this.panelConfigHeader.Controls.Add(this.buttonReadConfig);
			this.panelConfigHeader.Controls.Add(this.buttonSaveConfig);
			this.panelConfigHeader.Controls.Add(this.buttonLoadConfig);
			this.panelConfigHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelConfigHeader.Location = new System.Drawing.Point(24, 0);
			this.panelConfigHeader.Name = "panelConfigHeader";
			this.panelConfigHeader.Size = new System.Drawing.Size(497, 32);
			this.panelConfigHeader.TabIndex = 15;
			// 
			// buttonResetConfiguration
			// 
			this.buttonResetConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonResetConfiguration.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonResetConfiguration.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
			this.buttonResetConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonResetConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonResetConfiguration.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.ResetConfiguration;
			this.buttonResetConfiguration.Location = new System.Drawing.Point(336, 3);
			this.buttonResetConfiguration.Margin = new System.Windows.Forms.Padding(0);
			this.buttonResetConfiguration.Name = "buttonResetConfiguration";
			this.buttonResetConfiguration.Size = new System.Drawing.Size(24, 24);
			this.buttonResetConfiguration.TabIndex = 15;
			this.toolTip.SetToolTip(this.buttonResetConfiguration, "Reset Configuration to default settings for this device");
			this.buttonResetConfiguration.UseVisualStyleBackColor = false;
			this.buttonResetConfiguration.Click += new System.EventHandler(this.buttonResetConfiguration_Click);
			// 
			// labelConfig
			// 
			this.labelConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelConfig.ForeColor = System.Drawing.Color.White;
			this.labelConfig.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Config;
			this.labelConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelConfig.Location = new System.Drawing.Point(3, 5);
			this.labelConfig.Name = "labelConfig";
			this.labelConfig.Size = new System.Drawing.Size(155, 23);
			this.labelConfig.TabIndex = 8;
			this.labelConfig.Text = "Device Configuration";
			this.labelConfig.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTip(this.labelConfig, resources.GetString("labelConfig.ToolTip"));
			// 
			// buttonWriteConfig
			// 
			this.buttonWriteConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonWriteConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonWriteConfig.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
			this.buttonWriteConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonWriteConfig.ForeColor = System.Drawing.Color.White;
			this.buttonWriteConfig.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.ConfigWrite;
			this.buttonWriteConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonWriteConfig.Location = new System.Drawing.Point(432, 3);
			this.buttonWriteConfig.Margin = new System.Windows.Forms.Padding(0);
			this.buttonWriteConfig.Name = "buttonWriteConfig";
			this.buttonWriteConfig.Size = new System.Drawing.Size(60, 24);
			this.buttonWriteConfig.TabIndex = 14;
			this.buttonWriteConfig.Text = "Write";
			this.buttonWriteConfig.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTip(this.buttonWriteConfig, "Write Configuration to Flash");
			this.buttonWriteConfig.UseVisualStyleBackColor = false;
			this.buttonWriteConfig.Click += new System.EventHandler(this.buttonWriteConfig_Click);
			// 
			// buttonReadConfig
			// 
			this.buttonReadConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonReadConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonReadConfig.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
			this.buttonReadConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonReadConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonReadConfig.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.ConfigRead;
			this.buttonReadConfig.Location = new System.Drawing.Point(408, 3);
			this.buttonReadConfig.Margin = new System.Windows.Forms.Padding(0);
			this.buttonReadConfig.Name = "buttonReadConfig";
			this.buttonReadConfig.Size = new System.Drawing.Size(24, 24);
			this.buttonReadConfig.TabIndex = 11;
			this.toolTip.SetToolTip(this.buttonReadConfig, "Read Configuration from Flash");
			this.buttonReadConfig.UseVisualStyleBackColor = false;
			this.buttonReadConfig.Click += new System.EventHandler(this.buttonReadConfig_Click);
			// 
			// buttonSaveConfig
			// 
			this.buttonSaveConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSaveConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonSaveConfig.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
			this.buttonSaveConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSaveConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonSaveConfig.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.ConfigSave;
			this.buttonSaveConfig.Location = new System.Drawing.Point(384, 3);
			this.buttonSaveConfig.Margin = new System.Windows.Forms.Padding(0);
			this.buttonSaveConfig.Name = "buttonSaveConfig";
			this.buttonSaveConfig.Size = new System.Drawing.Size(24, 24);
			this.buttonSaveConfig.TabIndex = 13;
			this.toolTip.SetToolTip(this.buttonSaveConfig, "Save Configuration to Disk");
			this.buttonSaveConfig.UseVisualStyleBackColor = false;
			this.buttonSaveConfig.Click += new System.EventHandler(this.buttonSaveConfig_Click);
			// 
			// buttonLoadConfig
			// 
			this.buttonLoadConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonLoadConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonLoadConfig.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
			this.buttonLoadConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLoadConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonLoadConfig.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.OpenConfig;
			this.buttonLoadConfig.Location = new System.Drawing.Point(360, 3);
			this.buttonLoadConfig.Margin = new System.Windows.Forms.Padding(0);
			this.buttonLoadConfig.Name = "buttonLoadConfig";
			this.buttonLoadConfig.Size = new System.Drawing.Size(24, 24);
			this.buttonLoadConfig.TabIndex = 12;
			this.toolTip.SetToolTip(this.buttonLoadConfig, "Load Configuration from Disk");
			this.buttonLoadConfig.UseVisualStyleBackColor = false;
			this.buttonLoadConfig.Click += new System.EventHandler(this.buttonLoadConfig_Click);
			// 
			// panelDivider
			// 
			this.panelDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.panelDivider.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelDivider.Location = new System.Drawing.Point(0, 0);
			this.panelDivider.Name = "panelDivider";
			this.panelDivider.Size = new System.Drawing.Size(24, 565);
			this.panelDivider.TabIndex = 21;
			// 
			// openFileDialog
			// 
			this.openFileDialog.SupportMultiDottedExtensions = true;
			this.openFileDialog.Title = "Open File";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "*.oxi";
			this.saveFileDialog.Filter = "SydaLin Binary Image (*.oxi)|*.oxi|SydaLin Hex Image (*.oxx)|*.oxx|Motorola S-Record" +
				"s (*.sre)|*.sre|Intel Hex (*.hex)|*.hex";
			this.saveFileDialog.Title = "Save Image File";
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 30000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			// 
			// buttonAdvanced
			// 
			this.buttonAdvanced.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
			this.buttonAdvanced.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonAdvanced.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonAdvanced.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.buttonAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonAdvanced.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Advanced;
			this.buttonAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAdvanced.Location = new System.Drawing.Point(478, 7);
			this.buttonAdvanced.Name = "buttonAdvanced";
			this.buttonAdvanced.Size = new System.Drawing.Size(134, 33);
			this.buttonAdvanced.TabIndex = 0;
			this.buttonAdvanced.Text = "  Advanced";
			this.toolTip.SetToolTip(this.buttonAdvanced, "Advanced operation mode allowing configuration settings to be modified directly");
			this.buttonAdvanced.UseVisualStyleBackColor = false;
			this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
			// 
			// buttonRescan
			// 
			this.buttonRescan.FlatAppearance.BorderSize = 0;
			this.buttonRescan.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonRescan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRescan.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.Rescan;
			this.buttonRescan.Location = new System.Drawing.Point(328, 12);
			this.buttonRescan.Name = "buttonRescan";
			this.buttonRescan.Size = new System.Drawing.Size(23, 23);
			this.buttonRescan.TabIndex = 18;
			this.toolTip.SetToolTip(this.buttonRescan, "Rescan for Devices");
			this.buttonRescan.UseVisualStyleBackColor = true;
			this.buttonRescan.Click += new System.EventHandler(this.toolStripButtonRescan_Click);
			// 
			// labelWarning
			// 
			this.labelWarning.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.labelWarning.Location = new System.Drawing.Point(12, 577);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Size = new System.Drawing.Size(772, 24);
			this.labelWarning.TabIndex = 0;
			this.labelWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSimple
			// 
			this.panelSimple.Controls.Add(this.buttonRescan);
			this.panelSimple.Controls.Add(this.buttonAdvanced);
			this.panelSimple.Controls.Add(this.panelSimpleDevice);
			this.panelSimple.Controls.Add(this.labelDevice);
			this.panelSimple.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelSimple.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.panelSimple.Location = new System.Drawing.Point(0, 0);
			this.panelSimple.Name = "panelSimple";
			this.panelSimple.Size = new System.Drawing.Size(252, 49);
			this.panelSimple.TabIndex = 4;
			this.panelSimple.Visible = false;
			// 
			// panelSimpleDevice
			// 
			this.panelSimpleDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelSimpleDevice.Location = new System.Drawing.Point(95, 13);
			this.panelSimpleDevice.Margin = new System.Windows.Forms.Padding(0);
			this.panelSimpleDevice.Name = "panelSimpleDevice";
			this.panelSimpleDevice.Size = new System.Drawing.Size(232, 21);
			this.panelSimpleDevice.TabIndex = 17;
			// 
			// labelDevice
			// 
			this.labelDevice.Location = new System.Drawing.Point(47, 12);
			this.labelDevice.Name = "labelDevice";
			this.labelDevice.Size = new System.Drawing.Size(58, 22);
			this.labelDevice.TabIndex = 16;
			this.labelDevice.Text = "Device";
			this.labelDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// simpleControl
			// 
			this.simpleControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.simpleControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simpleControl.Location = new System.Drawing.Point(12, 12);
			this.simpleControl.Margin = new System.Windows.Forms.Padding(0);
			this.simpleControl.Name = "simpleControl";
			this.simpleControl.Offline = false;
			this.simpleControl.Size = new System.Drawing.Size(772, 589);
			this.simpleControl.TabIndex = 4;
			this.simpleControl.Visible = false;
			this.simpleControl.SaveImage += new System.EventHandler(this.saveFlashImage_Click);
			this.simpleControl.ReadConfigAndSave += new System.EventHandler(this.simpleControl_ReadConfigAndSave);
			this.simpleControl.LoadFirmwareAndWrite += new System.EventHandler(this.simpleControl_LoadFirmwareAndWrite);
			this.simpleControl.ReadFirmwareAndSave += new System.EventHandler(this.simpleControl_ReadFirmwareAndSave);
			this.simpleControl.WriteFirmware += new System.EventHandler(this.buttonWriteFirmware_Click);
			this.simpleControl.ReadImage += new System.EventHandler(this.readImageToolStripMenuItem_Click);
			this.simpleControl.LoadConfig += new System.EventHandler(this.buttonLoadConfig_Click);
			this.simpleControl.ReadFirmware += new System.EventHandler(this.buttonReadFirmware_Click);
			this.simpleControl.WriteConfig += new System.EventHandler(this.buttonWriteConfig_Click);
			this.simpleControl.LoadImage += new System.EventHandler(this.openFlashImage_Click);
			this.simpleControl.SaveFirmware += new System.EventHandler(this.buttonSaveFirmware_Click);
			this.simpleControl.LoadImageAndWrite += new System.EventHandler(this.simpleControl_LoadImageAndWrite);
			this.simpleControl.SaveConfig += new System.EventHandler(this.buttonSaveConfig_Click);
			this.simpleControl.LoadFirmware += new System.EventHandler(this.buttonLoadFirmware_Click);
			this.simpleControl.LoadConfigAndWrite += new System.EventHandler(this.simpleControl_LoadConfigAndWrite);
			this.simpleControl.WriteImage += new System.EventHandler(this.writeImage_Click);
			this.simpleControl.ReadImageAndSave += new System.EventHandler(this.simpleControl_ReadImageAndSave);
			this.simpleControl.ReadConfig += new System.EventHandler(this.buttonReadConfig_Click);
			// 
			// buttonSwapFirmware
			// 
			this.buttonSwapFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSwapFirmware.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.buttonSwapFirmware.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonSwapFirmware.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
			this.buttonSwapFirmware.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSwapFirmware.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.buttonSwapFirmware.Image = global::BeldeFen.Das.FlashEditor.Properties.Resources.FirmwareSwap;
			this.buttonSwapFirmware.Location = new System.Drawing.Point(91, 3);
			this.buttonSwapFirmware.Margin = new System.Windows.Forms.Padding(0);
			this.buttonSwapFirmware.Name = "buttonSwapFirmware";
			this.buttonSwapFirmware.Size = new System.Drawing.Size(24, 24);
			this.buttonSwapFirmware.TabIndex = 24;
			this.toolTip.SetToolTip(this.buttonSwapFirmware, "Swap which firmware is running on a dual firmware device");
			this.buttonSwapFirmware.UseVisualStyleBackColor = false;
			this.buttonSwapFirmware.Visible = false;
			this.buttonSwapFirmware.Click += new System.EventHandler(this.buttonSwapFirmware_Click);
			// 
			// FlashEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(500, 100);
			this.Name = "FlashEditor";
			this.Size = new System.Drawing.Size(796, 650);
			this.VisibleChanged += new System.EventHandler(this.FlashEditor_VisibleChanged);
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			this.panelContents.ResumeLayout(false);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.panelFeedback.ResumeLayout(false);
			this.dropDownPanelFlash.ResumeLayout(false);
			this.panelFlash.ResumeLayout(false);
			this.dropDownPanelDevice.ResumeLayout(false);
			this.panelLabel.ResumeLayout(false);
			this.panelAdvancedDevice.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
			this.panelFirmware.ResumeLayout(false);
			this.groupBoxMemory.ResumeLayout(false);
			this.groupBoxDevice.ResumeLayout(false);
			this.panelConfigHeader.ResumeLayout(false);
			this.panelSimple.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
