namespace BeldeFen.Das.ProductionProgrammer
{
    partial class ProductionProgrammer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductionProgrammer));
            this.panelIso = new System.Windows.Forms.Panel();
            this.pictureBoxDevice = new System.Windows.Forms.PictureBox();
            this.labelDevice = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonConfigure = new System.Windows.Forms.Button();
            this.panelDevice = new System.Windows.Forms.Panel();
            this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
            this.buttonRescan = new System.Windows.Forms.Button();
            this.labelDevices = new System.Windows.Forms.Label();
            this.labelInvalid = new System.Windows.Forms.Label();
            this.labelProgrammed = new System.Windows.Forms.Label();
            this.labelRom = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelUpdateStatus = new System.Windows.Forms.Label();
            this.labelProduct = new System.Windows.Forms.Label();
            this.comboBoxProducts = new System.Windows.Forms.ComboBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonLog = new System.Windows.Forms.Button();
            this.labelMode = new System.Windows.Forms.Label();
            this.labelSoftwareVersion = new System.Windows.Forms.Label();
            this.dropDownPanelDevice = new BeldeFen.Das.FlashEditor.PluginSupport.DropDownPanel();
            this.dropDownPanelAttached = new BeldeFen.Das.FlashEditor.PluginSupport.DropDownPanel();
            this.panelBody = new System.Windows.Forms.Panel();
            this.arrowButtonStart = new BeldeFen.Das.FlashEditor.ArrowButton();
            this.panelTop.SuspendLayout();
            this.panelContents.SuspendLayout();
            this.panelIso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).BeginInit();
            this.panelDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
            this.dropDownPanelDevice.SuspendLayout();
            this.dropDownPanelAttached.SuspendLayout();
            this.panelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.buttonLog);
            this.panelTop.Controls.Add(this.comboBoxProducts);
            this.panelTop.Controls.Add(this.labelProduct);
            this.panelTop.Controls.Add(this.buttonConfigure);
            this.panelTop.Size = new System.Drawing.Size(579, 49);
            this.panelTop.Controls.SetChildIndex(this.buttonConfigure, 0);
            this.panelTop.Controls.SetChildIndex(this.labelProduct, 0);
            this.panelTop.Controls.SetChildIndex(this.comboBoxProducts, 0);
            this.panelTop.Controls.SetChildIndex(this.panelLogo, 0);
            this.panelTop.Controls.SetChildIndex(this.buttonLog, 0);
            // 
            // panelContents
            // 
            this.panelContents.Controls.Add(this.labelMode);
            this.panelContents.Controls.Add(this.labelUpdateStatus);
            this.panelContents.Controls.Add(this.progressBar);
            this.panelContents.Controls.Add(this.labelSoftwareVersion);
            this.panelContents.Controls.Add(this.panelBody);
            this.panelContents.Size = new System.Drawing.Size(579, 343);
            // 
            // panelLogo
            // 
            this.panelLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLogo.Location = new System.Drawing.Point(0, 0);
            // 
            // panelIso
            // 
            this.panelIso.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
            this.panelIso.Controls.Add(this.pictureBoxDevice);
            this.panelIso.Controls.Add(this.labelDevice);
            this.panelIso.Location = new System.Drawing.Point(16, 3);
            this.panelIso.Name = "panelIso";
            this.panelIso.Size = new System.Drawing.Size(200, 166);
            this.panelIso.TabIndex = 11;
            // 
            // pictureBoxDevice
            // 
            this.pictureBoxDevice.BackColor = System.Drawing.Color.White;
            this.pictureBoxDevice.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDevice.Image")));
            this.pictureBoxDevice.Location = new System.Drawing.Point(33, 36);
            this.pictureBoxDevice.Name = "pictureBoxDevice";
            this.pictureBoxDevice.Size = new System.Drawing.Size(132, 111);
            this.pictureBoxDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDevice.TabIndex = 1;
            this.pictureBoxDevice.TabStop = false;
            // 
            // labelDevice
            // 
            this.labelDevice.BackColor = System.Drawing.Color.White;
            this.labelDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevice.Location = new System.Drawing.Point(0, 0);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(200, 26);
            this.labelDevice.TabIndex = 0;
            this.labelDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDate
            // 
            this.labelDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDate.AutoEllipsis = true;
            this.labelDate.ForeColor = System.Drawing.Color.White;
            this.labelDate.Location = new System.Drawing.Point(4, 43);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(193, 22);
            this.labelDate.TabIndex = 6;
            this.labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.labelDate, "Firmware to be written");
            // 
            // labelSerial
            // 
            this.labelSerial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSerial.ForeColor = System.Drawing.Color.White;
            this.labelSerial.Location = new System.Drawing.Point(0, 70);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(200, 26);
            this.labelSerial.TabIndex = 5;
            this.labelSerial.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip.SetToolTip(this.labelSerial, "USB serial number for next device");
            // 
            // labelVersion
            // 
            this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVersion.AutoEllipsis = true;
            this.labelVersion.ForeColor = System.Drawing.Color.White;
            this.labelVersion.Location = new System.Drawing.Point(3, 21);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(193, 22);
            this.labelVersion.TabIndex = 5;
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.labelVersion, "Firmware to be written");
            // 
            // buttonConfigure
            // 
            this.buttonConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfigure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
            this.buttonConfigure.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.buttonConfigure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConfigure.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonConfigure.Location = new System.Drawing.Point(481, 13);
            this.buttonConfigure.Name = "buttonConfigure";
            this.buttonConfigure.Size = new System.Drawing.Size(88, 23);
            this.buttonConfigure.TabIndex = 4;
            this.buttonConfigure.Text = "Configure";
            this.toolTip.SetToolTip(this.buttonConfigure, "Configure product information");
            this.buttonConfigure.UseVisualStyleBackColor = false;
            this.buttonConfigure.Click += new System.EventHandler(this.buttonConfigure_Click);
            // 
            // panelDevice
            // 
            this.panelDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
            this.panelDevice.Controls.Add(this.pictureBoxStatus);
            this.panelDevice.Controls.Add(this.buttonRescan);
            this.panelDevice.Controls.Add(this.labelDevices);
            this.panelDevice.Location = new System.Drawing.Point(357, 3);
            this.panelDevice.Name = "panelDevice";
            this.panelDevice.Size = new System.Drawing.Size(200, 166);
            this.panelDevice.TabIndex = 12;
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxStatus.Image = global::BeldeFen.Das.ProductionProgrammer.Properties.Resources.Stop;
            this.pictureBoxStatus.Location = new System.Drawing.Point(36, 36);
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new System.Drawing.Size(132, 111);
            this.pictureBoxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxStatus.TabIndex = 2;
            this.pictureBoxStatus.TabStop = false;
            // 
            // buttonRescan
            // 
            this.buttonRescan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRescan.BackColor = System.Drawing.Color.White;
            this.buttonRescan.FlatAppearance.BorderSize = 0;
            this.buttonRescan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRescan.Image = global::BeldeFen.Das.ProductionProgrammer.Properties.Resources.Rescan;
            this.buttonRescan.Location = new System.Drawing.Point(175, 1);
            this.buttonRescan.Name = "buttonRescan";
            this.buttonRescan.Size = new System.Drawing.Size(24, 24);
            this.buttonRescan.TabIndex = 7;
            this.toolTip.SetToolTip(this.buttonRescan, "Check for new devices");
            this.buttonRescan.UseVisualStyleBackColor = false;
            this.buttonRescan.Click += new System.EventHandler(this.buttonRescan_Click);
            // 
            // labelDevices
            // 
            this.labelDevices.BackColor = System.Drawing.Color.White;
            this.labelDevices.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevices.Location = new System.Drawing.Point(0, 0);
            this.labelDevices.Name = "labelDevices";
            this.labelDevices.Padding = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.labelDevices.Size = new System.Drawing.Size(200, 26);
            this.labelDevices.TabIndex = 0;
            this.labelDevices.Text = "Attached Device";
            this.labelDevices.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelInvalid
            // 
            this.labelInvalid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInvalid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInvalid.ForeColor = System.Drawing.Color.White;
            this.labelInvalid.Location = new System.Drawing.Point(0, 69);
            this.labelInvalid.Name = "labelInvalid";
            this.labelInvalid.Size = new System.Drawing.Size(200, 27);
            this.labelInvalid.TabIndex = 9;
            this.labelInvalid.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip.SetToolTip(this.labelInvalid, "Are attached devices valid for this product configuration?");
            // 
            // labelProgrammed
            // 
            this.labelProgrammed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProgrammed.AutoEllipsis = true;
            this.labelProgrammed.ForeColor = System.Drawing.Color.White;
            this.labelProgrammed.Location = new System.Drawing.Point(3, 21);
            this.labelProgrammed.Name = "labelProgrammed";
            this.labelProgrammed.Size = new System.Drawing.Size(193, 22);
            this.labelProgrammed.TabIndex = 8;
            this.labelProgrammed.Text = "Programmed devices";
            this.labelProgrammed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.labelProgrammed, "Number of attached devices of this type running firmware in flash");
            // 
            // labelRom
            // 
            this.labelRom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRom.AutoEllipsis = true;
            this.labelRom.ForeColor = System.Drawing.Color.White;
            this.labelRom.Location = new System.Drawing.Point(4, 43);
            this.labelRom.Name = "labelRom";
            this.labelRom.Size = new System.Drawing.Size(193, 22);
            this.labelRom.TabIndex = 6;
            this.labelRom.Text = "Blank devices ";
            this.labelRom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.labelRom, "Number of attached devices of this type running firmware in ROM\r\nor not running " +
        "firmware");
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 320);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(579, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 13;
            this.progressBar.Visible = false;
            // 
            // labelUpdateStatus
            // 
            this.labelUpdateStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelUpdateStatus.Location = new System.Drawing.Point(0, 297);
            this.labelUpdateStatus.Name = "labelUpdateStatus";
            this.labelUpdateStatus.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.labelUpdateStatus.Size = new System.Drawing.Size(579, 23);
            this.labelUpdateStatus.TabIndex = 14;
            this.labelUpdateStatus.Text = "Status";
            this.labelUpdateStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelUpdateStatus.Visible = false;
            // 
            // labelProduct
            // 
            this.labelProduct.AutoSize = true;
            this.labelProduct.Location = new System.Drawing.Point(181, 18);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(44, 13);
            this.labelProduct.TabIndex = 5;
            this.labelProduct.Text = "Product";
            // 
            // comboBoxProducts
            // 
            this.comboBoxProducts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
            this.comboBoxProducts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProducts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxProducts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
            this.comboBoxProducts.FormattingEnabled = true;
            this.comboBoxProducts.Location = new System.Drawing.Point(229, 14);
            this.comboBoxProducts.Name = "comboBoxProducts";
            this.comboBoxProducts.Size = new System.Drawing.Size(244, 21);
            this.comboBoxProducts.TabIndex = 6;
            this.toolTip.SetToolTip(this.comboBoxProducts, "Current product being programmed by Production Programmer");
            this.comboBoxProducts.SelectedIndexChanged += new System.EventHandler(this.comboBoxProducts_SelectedIndexChanged);
            // 
            // buttonLog
            // 
            this.buttonLog.AutoSize = true;
            this.buttonLog.BackColor = System.Drawing.Color.White;
            this.buttonLog.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLog.Image = global::BeldeFen.Das.ProductionProgrammer.Properties.Resources.Firmware;
            this.buttonLog.Location = new System.Drawing.Point(158, 11);
            this.buttonLog.Name = "buttonLog";
            this.buttonLog.Size = new System.Drawing.Size(24, 24);
            this.buttonLog.TabIndex = 8;
            this.toolTip.SetToolTip(this.buttonLog, "View the log of programmed devices for this product");
            this.buttonLog.UseVisualStyleBackColor = false;
            this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
            // 
            // labelMode
            // 
            this.labelMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMode.Location = new System.Drawing.Point(0, 0);
            this.labelMode.Name = "labelMode";
            this.labelMode.Padding = new System.Windows.Forms.Padding(20, 4, 0, 0);
            this.labelMode.Size = new System.Drawing.Size(579, 28);
            this.labelMode.TabIndex = 16;
            this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSoftwareVersion
            // 
            this.labelSoftwareVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSoftwareVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoftwareVersion.Location = new System.Drawing.Point(421, 319);
            this.labelSoftwareVersion.Name = "labelSoftwareVersion";
            this.labelSoftwareVersion.Size = new System.Drawing.Size(125, 21);
            this.labelSoftwareVersion.TabIndex = 15;
            this.labelSoftwareVersion.Text = "Version";
            this.labelSoftwareVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dropDownPanelDevice
            // 
            this.dropDownPanelDevice.AutoCollapseDelay = -1;
            this.dropDownPanelDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
            this.dropDownPanelDevice.Checked = false;
            this.dropDownPanelDevice.Controls.Add(this.labelDate);
            this.dropDownPanelDevice.Controls.Add(this.labelSerial);
            this.dropDownPanelDevice.Controls.Add(this.labelVersion);
            this.dropDownPanelDevice.DisableCollapse = false;
            this.dropDownPanelDevice.DisplayHeaderAsDisabled = false;
            this.dropDownPanelDevice.DisplayHeaderBitmap = true;
            this.dropDownPanelDevice.EnableHeaderMenu = false;
            this.dropDownPanelDevice.ExpandAnimationSpeed = BeldeFen.Das.FlashEditor.PluginSupport.AnimationSpeed.Normal;
            this.dropDownPanelDevice.Expanded = true;
            this.dropDownPanelDevice.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dropDownPanelDevice.HeaderHeight = 20;
            this.dropDownPanelDevice.HeaderIconNormal = null;
            this.dropDownPanelDevice.HeaderIconOver = null;
            this.dropDownPanelDevice.HeaderText = "";
            this.dropDownPanelDevice.HomeLocation = new System.Drawing.Point(16, 150);
            this.dropDownPanelDevice.HotTrackStyle = BeldeFen.Das.FlashEditor.PluginSupport.HotTrackStyle.None;
            this.dropDownPanelDevice.Location = new System.Drawing.Point(16, 150);
            this.dropDownPanelDevice.ManageControls = false;
            this.dropDownPanelDevice.Moveable = false;
            this.dropDownPanelDevice.Name = "dropDownPanelDevice";
            this.dropDownPanelDevice.RoundedCorners = false;
            this.dropDownPanelDevice.ShowCheckBox = false;
            this.dropDownPanelDevice.ShowHeaderBorder = false;
            this.dropDownPanelDevice.Size = new System.Drawing.Size(200, 96);
            this.dropDownPanelDevice.TabIndex = 17;
            this.dropDownPanelDevice.HeaderClicked += new System.EventHandler(this.dropDownPanelDevice_HeaderClicked);
            // 
            // dropDownPanelAttached
            // 
            this.dropDownPanelAttached.AutoCollapseDelay = -1;
            this.dropDownPanelAttached.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(150)))), ((int)(((byte)(203)))));
            this.dropDownPanelAttached.Checked = false;
            this.dropDownPanelAttached.Controls.Add(this.labelProgrammed);
            this.dropDownPanelAttached.Controls.Add(this.labelInvalid);
            this.dropDownPanelAttached.Controls.Add(this.labelRom);
            this.dropDownPanelAttached.DisableCollapse = false;
            this.dropDownPanelAttached.DisplayHeaderAsDisabled = false;
            this.dropDownPanelAttached.DisplayHeaderBitmap = true;
            this.dropDownPanelAttached.EnableHeaderMenu = false;
            this.dropDownPanelAttached.ExpandAnimationSpeed = BeldeFen.Das.FlashEditor.PluginSupport.AnimationSpeed.Normal;
            this.dropDownPanelAttached.Expanded = true;
            this.dropDownPanelAttached.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dropDownPanelAttached.HeaderHeight = 20;
            this.dropDownPanelAttached.HeaderIconNormal = null;
            this.dropDownPanelAttached.HeaderIconOver = null;
            this.dropDownPanelAttached.HeaderText = "";
            this.dropDownPanelAttached.HomeLocation = new System.Drawing.Point(357, 150);
            this.dropDownPanelAttached.HotTrackStyle = BeldeFen.Das.FlashEditor.PluginSupport.HotTrackStyle.None;
            this.dropDownPanelAttached.Location = new System.Drawing.Point(357, 150);
            this.dropDownPanelAttached.ManageControls = false;
            this.dropDownPanelAttached.Moveable = false;
            this.dropDownPanelAttached.Name = "dropDownPanelAttached";
            this.dropDownPanelAttached.RoundedCorners = false;
            this.dropDownPanelAttached.ShowCheckBox = false;
            this.dropDownPanelAttached.ShowHeaderBorder = false;
            this.dropDownPanelAttached.Size = new System.Drawing.Size(200, 96);
            this.dropDownPanelAttached.TabIndex = 18;
            this.dropDownPanelAttached.HeaderClicked += new System.EventHandler(this.dropDownPanelAttached_HeaderClicked);
            // 
            // panelBody
            // 
            this.panelBody.Controls.Add(this.dropDownPanelDevice);
            this.panelBody.Controls.Add(this.dropDownPanelAttached);
            this.panelBody.Controls.Add(this.panelIso);
            this.panelBody.Controls.Add(this.panelDevice);
            this.panelBody.Controls.Add(this.arrowButtonStart);
            this.panelBody.Location = new System.Drawing.Point(0, 31);
            this.panelBody.Name = "panelBody";
            this.panelBody.Size = new System.Drawing.Size(576, 258);
            this.panelBody.TabIndex = 19;
            // 
            // arrowButtonStart
            // 
            this.arrowButtonStart.ArrowEnabled = true;
            this.arrowButtonStart.ForeColor = System.Drawing.Color.White;
            this.arrowButtonStart.HoverEndColor = System.Drawing.Color.Green;
            this.arrowButtonStart.HoverStartColor = System.Drawing.Color.White;
            this.arrowButtonStart.Location = new System.Drawing.Point(225, 30);
            this.arrowButtonStart.Name = "arrowButtonStart";
            this.arrowButtonStart.NormalEndColor = System.Drawing.Color.White;
            this.arrowButtonStart.NormalStartColor = System.Drawing.Color.Green;
            this.arrowButtonStart.Rotation = 90;
            this.arrowButtonStart.Size = new System.Drawing.Size(124, 124);
            this.arrowButtonStart.TabIndex = 15;
            this.toolTip.SetToolTip(this.arrowButtonStart, "Update device");
            this.arrowButtonStart.Click += new System.EventHandler(this.arrowButtonStart_Click);
            // 
            // ProductionProgrammer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
            this.Name = "ProductionProgrammer";
            this.Size = new System.Drawing.Size(579, 392);
            this.VisibleChanged += new System.EventHandler(this.ProductionProgrammer_VisibleChanged);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelContents.ResumeLayout(false);
            this.panelIso.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).EndInit();
            this.panelDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
            this.dropDownPanelDevice.ResumeLayout(false);
            this.dropDownPanelAttached.ResumeLayout(false);
            this.panelBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelIso;
        private System.Windows.Forms.Label labelSerial;
        private System.Windows.Forms.PictureBox pictureBoxDevice;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.Button buttonConfigure;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Panel panelDevice;
        private System.Windows.Forms.Label labelRom;
        private System.Windows.Forms.PictureBox pictureBoxStatus;
        private System.Windows.Forms.Label labelDevices;
        private FlashEditor.ArrowButton arrowButtonStart;
        private System.Windows.Forms.Label labelUpdateStatus;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelProduct;
        private System.Windows.Forms.ComboBox comboBoxProducts;
        private System.Windows.Forms.Button buttonRescan;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label labelProgrammed;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label labelInvalid;
        private System.Windows.Forms.Label labelSoftwareVersion;
        private FlashEditor.PluginSupport.DropDownPanel dropDownPanelDevice;
        private FlashEditor.PluginSupport.DropDownPanel dropDownPanelAttached;
        private System.Windows.Forms.Panel panelBody;
        private System.Windows.Forms.Button buttonLog;
    }
}
