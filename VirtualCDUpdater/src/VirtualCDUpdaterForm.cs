/*
 * Lets the user pick a virtual CD drive and an ISO image, then writes the image to that drive
 * through the device API while polling its progress. The constructor tries to preload the first
 * file in a per-product data folder, scans the drives and hooks device-change notifications; those
 * notifications arrive on a WMI thread and are marshalled into ScanCdDrives. ScanCdDrives
 * refreshes the shared CDDetails list and rebuilds the combo, and CheckButtons then derives the
 * Start button, hint arrows and labels from the selection and isoImageLength. The updateInProgress
 * flag is shared by the write and the rescan paths, so that a write which pumps messages cannot
 * have the drive list rebuilt beneath it.
 */
using System;
using System.IO;
using System.Management;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Principal;

namespace VirtualCDUpdater {
	public partial class VirtualCDUpdaterForm : System.Windows.Forms.Form
	{
		#region Inherited Components
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxCd;
		private System.Windows.Forms.Button buttonRescan;
		private System.Windows.Forms.Button buttonLoadIso;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label labelIsoImage;
		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBoxBritetor;
		private System.Windows.Forms.PictureBox pictureBoxIsis;
		private System.Windows.Forms.Panel panelIso;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panelDevice;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label labelSize;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Label labelDrive;
		private System.Windows.Forms.PictureBox pictureBoxLeftArrow;
		private System.Windows.Forms.PictureBox pictureBoxUpArrow;
		private System.Windows.Forms.Label labelVersion;
		private System.ComponentModel.IContainer components;
		#endregion
		#region Instance Components

		// Watches for CDROM arrival or removal
		protected ManagementEventWatcher watcherUsb=null;
		// Watches for disk arrival or removal
		protected ManagementEventWatcher watcherDiskAdd=null;
		protected ManagementEventWatcher watcherDiskRemove=null;

		/// <summary>
		/// True only while buttonStart_Click is running a write; ScanCdDrives and buttonStart_Click
		/// both check it to refuse re-entrant work.
		/// </summary>
		private bool updateInProgress;
		/// <summary>
		/// Length of the loaded image; zero or less counts as no image, which keeps Start disabled
		/// and shows the left arrow.
		/// </summary>
		private int isoImageLength;

		#endregion
		#region Constructors/Destructors

		public VirtualCDUpdaterForm()
		{
			bool constructed=false;
			try {
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Housekeeping
				updateInProgress=false;
				
				// Set the version number in the corner
				labelVersion.Text=String.Format("V{0}",Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
				// Reset before the automatic image load below, so any length set during that load
				// is not overwritten.
				isoImageLength=0;
				
				// See if we can auto load the ISO image
				LoadIsoFile(IsoFilePath,false);

				// Initialise controls
				CheckButtons();
				// The earlier CheckButtons call runs with an empty combo, so it reports no drive;
				// ScanCdDrives calls it again once the combo is filled.
				ScanCdDrives();

				// Add a CD ROM removed/added event notification)
				AddUsbHandler();
				constructed=true;
			}
			finally {
				// If any setup step throws, release the form's handle and components before the
				// exception leaves the constructor, because the caller never receives a reference
				// it could dispose.
				if (!constructed) {
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing) {
				// The watchers are stopped before the components are disposed, and the base call
				// sits in finally so the form is still released if a Stop call throws.
				try {
					if (watcherUsb!=null) {
						watcherUsb.Stop();
					}
					if (watcherDiskAdd!=null) {
						watcherDiskAdd.Stop();
					}
					if (watcherDiskRemove!=null) {
						watcherDiskRemove.Stop();
					}
					if( components != null )
						components.Dispose();
				}
				finally {
					base.Dispose( disposing );
				}
			}
			else {
				// On the finaliser path the watchers and components are left alone, and only the
				// base class is released.
				base.Dispose(false);
			}
		}
		#endregion
		#region Methods

		protected void ScanCdDrives()
		{
			// A write pumps messages through DoEvents, so device events and Rescan clicks can
			// arrive mid-write; rescanning then would rebuild the combo under the running update.
			if (!updateInProgress) {
				// The shared AvailableCds collection must be refreshed first, because
				// UpdateCdCombos reads it and CheckButtons reads the rebuilt combo.
				CDDetails.UpdateCdList();
				UpdateCdCombos();
				CheckButtons();
			}
		}

		protected void UpdateCdCombos()
		{
			CDDetails selected=null;
			string selectedDrive=string.Empty;
			if (comboBoxCd.SelectedItem!=null) {
				// Only the drive letter is kept, since the object itself is discarded when the
				// list is cleared.
				selectedDrive=((CDDetails)comboBoxCd.SelectedItem).DriveLetter;
			}
			comboBoxCd.Items.Clear();
			foreach (CDDetails cdd in CDDetails.AvailableCds.Values) {
				if (cdd.ValidToDisplay) {
					comboBoxCd.Items.Add(cdd);
				}
				// The match is made by drive letter rather than by object, so the user's choice
				// survives the list being rebuilt.
				if (selectedDrive==cdd.DriveLetter) {
					selected=cdd;
				}
			}
			// Ensure combo box is not empty
			if (comboBoxCd.Items.Count<=0) {
				// An empty placeholder keeps the list non-empty, because setting SelectedIndex to
				// 0 on an empty combo throws.
				comboBoxCd.Items.Add(new CDDetails());
			}
			// Reload selected
			if (selected!=null) {
				comboBoxCd.SelectedItem=selected;	
			}
			else {
				// With no earlier choice, or when that drive is gone, the first entry is selected,
				// which may be the placeholder.
				comboBoxCd.SelectedIndex=0;
			}
		}

		protected void CheckButtons()
		{
			// Enable controls as appropriate
			bool cdSelected=(comboBoxCd.SelectedItem!=null && ((CDDetails)comboBoxCd.SelectedItem).DriveLetter.Length>0);
			// Start requires both a drive with a letter and a loaded image of non-zero length.
			buttonStart.Enabled=(cdSelected && isoImageLength>0);
			// Start is hidden whenever it is disabled rather than shown greyed out.
			buttonStart.Visible=buttonStart.Enabled;
			pictureBoxLeftArrow.Visible=(isoImageLength<=0);
			pictureBoxUpArrow.Visible=!cdSelected;
			if (cdSelected) {
				labelDrive.Text=comboBoxCd.SelectedItem.ToString();
				labelStatus.Text=((CDDetails)comboBoxCd.SelectedItem).VolumeName;
				// Blue marks a usable drive; grey is used when there is none.
				panelDevice.BackColor=Color.FromArgb(92,150,203);
			}
			else {
				labelDrive.Text="No Virtual CDROM available";
				labelStatus.Text=String.Empty;
				panelDevice.BackColor=Color.FromArgb(200,200,200);
			}
		}

		protected void USBChanged(object sender, EventArrivedEventArgs e)
		{
			// WMI raises this on its own thread, so the rescan is marshalled to the UI thread;
			// Invoke blocks the watcher thread until the scan completes.
			Invoke(new MethodInvoker(ScanCdDrives));
		}
		#endregion
		#region Auto Generated

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualCDUpdaterForm));
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxCd = new System.Windows.Forms.ComboBox();
			this.buttonRescan = new System.Windows.Forms.Button();
			this.buttonLoadIso = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonStart = new System.Windows.Forms.Button();
			this.pictureBoxLeftArrow = new System.Windows.Forms.PictureBox();
			this.pictureBoxUpArrow = new System.Windows.Forms.PictureBox();
			this.labelIsoImage = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBoxBritetor = new System.Windows.Forms.PictureBox();
			this.pictureBoxIsis = new System.Windows.Forms.PictureBox();
			this.panelIso = new System.Windows.Forms.Panel();
			this.labelSize = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panelDevice = new System.Windows.Forms.Panel();
			this.labelStatus = new System.Windows.Forms.Label();
			this.labelDrive = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftArrow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpArrow)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBritetor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIsis)).BeginInit();
			this.panelIso.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelDevice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(177, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Drives";
			// 
			// comboBoxCd
			// 
			this.comboBoxCd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxCd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCd.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(89)), ((System.Byte)(142)));
			this.comboBoxCd.FormattingEnabled = true;
			this.comboBoxCd.Location = new System.Drawing.Point(220, 16);
			this.comboBoxCd.Name = "comboBoxCd";
			this.comboBoxCd.Size = new System.Drawing.Size(192, 21);
			this.comboBoxCd.TabIndex = 2;
			this.toolTip.SetToolTip(this.comboBoxCd, "Available USB CDROM drives");
			this.comboBoxCd.SelectedIndexChanged += new System.EventHandler(this.comboBoxCd_SelectedIndexChanged);
			// 
			// buttonRescan
			// 
			this.buttonRescan.FlatAppearance.BorderSize = 0;
			this.buttonRescan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRescan.Image = ((System.Drawing.Image)(resources.GetObject("buttonRescan.Image")));
			this.buttonRescan.Location = new System.Drawing.Point(153, 13);
			this.buttonRescan.Name = "buttonRescan";
			this.buttonRescan.Size = new System.Drawing.Size(24, 24);
			this.buttonRescan.TabIndex = 3;
			this.toolTip.SetToolTip(this.buttonRescan, "Check for new CD devices");
			this.buttonRescan.UseVisualStyleBackColor = true;
			this.buttonRescan.Click += new System.EventHandler(this.buttonRescan_Click);
			// 
			// buttonLoadIso
			// 
			this.buttonLoadIso.BackColor = System.Drawing.Color.White;
			this.buttonLoadIso.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(89)), ((System.Byte)(142)));
			this.buttonLoadIso.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonLoadIso.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadIso.Image")));
			this.buttonLoadIso.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonLoadIso.Location = new System.Drawing.Point(22, 145);
			this.buttonLoadIso.Name = "buttonLoadIso";
			this.buttonLoadIso.Size = new System.Drawing.Size(132, 23);
			this.buttonLoadIso.TabIndex = 4;
			this.buttonLoadIso.Text = "Load ISO Image";
			this.toolTip.SetToolTip(this.buttonLoadIso, "Load a CD ISO image file from disk");
			this.buttonLoadIso.UseVisualStyleBackColor = false;
			this.buttonLoadIso.Click += new System.EventHandler(this.buttonLoadIso_Click);
			// 
			// buttonStart
			// 
			this.buttonStart.BackColor = System.Drawing.Color.Transparent;
			this.buttonStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonStart.BackgroundImage")));
			this.buttonStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.buttonStart.Enabled = false;
			this.buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(92)), ((System.Byte)(150)), ((System.Byte)(203)));
			this.buttonStart.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(242)), ((System.Byte)(252)));
			this.buttonStart.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.buttonStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonStart.Location = new System.Drawing.Point(227, 139);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(105, 99);
			this.buttonStart.TabIndex = 6;
			this.toolTip.SetToolTip(this.buttonStart, "Update Virtual CD ISO Image");
			this.buttonStart.UseVisualStyleBackColor = false;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// pictureBoxLeftArrow
			// 
			this.pictureBoxLeftArrow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxLeftArrow.BackgroundImage")));
			this.pictureBoxLeftArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pictureBoxLeftArrow.Location = new System.Drawing.Point(212, 202);
			this.pictureBoxLeftArrow.Name = "pictureBoxLeftArrow";
			this.pictureBoxLeftArrow.Size = new System.Drawing.Size(53, 50);
			this.pictureBoxLeftArrow.TabIndex = 12;
			this.pictureBoxLeftArrow.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBoxLeftArrow, "You must load an ISO image to be written to the Virtual CD");
			this.pictureBoxLeftArrow.Visible = false;
			// 
			// pictureBoxUpArrow
			// 
			this.pictureBoxUpArrow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxUpArrow.BackgroundImage")));
			this.pictureBoxUpArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pictureBoxUpArrow.Location = new System.Drawing.Point(254, 54);
			this.pictureBoxUpArrow.Name = "pictureBoxUpArrow";
			this.pictureBoxUpArrow.Size = new System.Drawing.Size(53, 50);
			this.pictureBoxUpArrow.TabIndex = 13;
			this.pictureBoxUpArrow.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBoxUpArrow, "You must attach a bridge device with Virtual CD support enabled (via ISIS Flash Ed" +
				"itor). \r\n\r\nPress the CD icon if it is not automatically recognised after Windows " +
				"displays the device.");
			this.pictureBoxUpArrow.Visible = false;
			// 
			// labelIsoImage
			// 
			this.labelIsoImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelIsoImage.AutoEllipsis = true;
			this.labelIsoImage.ForeColor = System.Drawing.Color.White;
			this.labelIsoImage.Location = new System.Drawing.Point(4, 173);
			this.labelIsoImage.Name = "labelIsoImage";
			this.labelIsoImage.Size = new System.Drawing.Size(176, 22);
			this.labelIsoImage.TabIndex = 5;
			this.labelIsoImage.Text = "No ISO image loaded";
			this.labelIsoImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 315);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(558, 23);
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar.TabIndex = 7;
			this.progressBar.Visible = false;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "*.iso";
			this.openFileDialog.Filter = "ISO images (*.iso)|*.iso|All files (*.*)|*.*";
			this.openFileDialog.Title = "Load CD ISO Image";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.pictureBoxBritetor);
			this.panel1.Controls.Add(this.pictureBoxIsis);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.buttonRescan);
			this.panel1.Controls.Add(this.comboBoxCd);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(558, 52);
			this.panel1.TabIndex = 9;
			// 
			// pictureBoxBritetor
			// 
			this.pictureBoxBritetor.Dock = System.Windows.Forms.DockStyle.Right;
			this.pictureBoxBritetor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBritetor.Image")));
			this.pictureBoxBritetor.Location = new System.Drawing.Point(418, 0);
			this.pictureBoxBritetor.Name = "pictureBoxBritetor";
			this.pictureBoxBritetor.Size = new System.Drawing.Size(140, 52);
			this.pictureBoxBritetor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxBritetor.TabIndex = 1;
			this.pictureBoxBritetor.TabStop = false;
			// 
			// pictureBoxIsis
			// 
			this.pictureBoxIsis.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBoxIsis.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxIsis.Image")));
			this.pictureBoxIsis.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxIsis.Name = "pictureBoxIsis";
			this.pictureBoxIsis.Size = new System.Drawing.Size(155, 52);
			this.pictureBoxIsis.TabIndex = 0;
			this.pictureBoxIsis.TabStop = false;
			// 
			// panelIso
			// 
			this.panelIso.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(92)), ((System.Byte)(150)), ((System.Byte)(203)));
			this.panelIso.Controls.Add(this.labelSize);
			this.panelIso.Controls.Add(this.pictureBox1);
			this.panelIso.Controls.Add(this.label2);
			this.panelIso.Controls.Add(this.buttonLoadIso);
			this.panelIso.Controls.Add(this.labelIsoImage);
			this.panelIso.Location = new System.Drawing.Point(28, 70);
			this.panelIso.Name = "panelIso";
			this.panelIso.Size = new System.Drawing.Size(183, 222);
			this.panelIso.TabIndex = 10;
			// 
			// labelSize
			// 
			this.labelSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSize.ForeColor = System.Drawing.Color.White;
			this.labelSize.Location = new System.Drawing.Point(0, 195);
			this.labelSize.Name = "labelSize";
			this.labelSize.Size = new System.Drawing.Size(183, 23);
			this.labelSize.TabIndex = 5;
			this.labelSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(22, 32);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(132, 111);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(183, 26);
			this.label2.TabIndex = 0;
			this.label2.Text = "ISO Image";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelDevice
			// 
			this.panelDevice.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(92)), ((System.Byte)(150)), ((System.Byte)(203)));
			this.panelDevice.Controls.Add(this.labelStatus);
			this.panelDevice.Controls.Add(this.labelDrive);
			this.panelDevice.Controls.Add(this.pictureBox2);
			this.panelDevice.Controls.Add(this.label3);
			this.panelDevice.Location = new System.Drawing.Point(348, 70);
			this.panelDevice.Name = "panelDevice";
			this.panelDevice.Size = new System.Drawing.Size(183, 222);
			this.panelDevice.TabIndex = 11;
			// 
			// labelStatus
			// 
			this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStatus.ForeColor = System.Drawing.Color.White;
			this.labelStatus.Location = new System.Drawing.Point(0, 195);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(183, 23);
			this.labelStatus.TabIndex = 7;
			this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelDrive
			// 
			this.labelDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelDrive.AutoEllipsis = true;
			this.labelDrive.ForeColor = System.Drawing.Color.White;
			this.labelDrive.Location = new System.Drawing.Point(4, 173);
			this.labelDrive.Name = "labelDrive";
			this.labelDrive.Size = new System.Drawing.Size(176, 22);
			this.labelDrive.TabIndex = 6;
			this.labelDrive.Text = "No Virtual CDROM available";
			this.labelDrive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.White;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(25, 32);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(132, 111);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 2;
			this.pictureBox2.TabStop = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(183, 26);
			this.label3.TabIndex = 0;
			this.label3.Text = "Virtual CD on Device";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelVersion
			// 
			this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelVersion.Location = new System.Drawing.Point(406, 317);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(125, 21);
			this.labelVersion.TabIndex = 14;
			this.labelVersion.Text = "Version";
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// VirtualCDUpdaterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.ClientSize = new System.Drawing.Size(558, 338);
			this.Controls.Add(this.pictureBoxUpArrow);
			this.Controls.Add(this.pictureBoxLeftArrow);
			this.Controls.Add(this.panelDevice);
			this.Controls.Add(this.panelIso);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.labelVersion);
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(89)), ((System.Byte)(142)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "VirtualCDUpdaterForm";
			this.Text = "Virtual CD ISO Image Updater from Contoso Devices";
			this.VisibleChanged += new System.EventHandler(this.VirtualCDUpdaterForm_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftArrow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpArrow)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBritetor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIsis)).EndInit();
			this.panelIso.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelDevice.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region Event Handling
		private void buttonRescan_Click(object sender, System.EventArgs e)
		{
			// Manual rescans pass through the same updateInProgress guard as device events.
			ScanCdDrives();
		}

		private void buttonStart_Click(object sender, System.EventArgs e)
		{
			BeldeFen.Das.DotNetApi.BritetorErrorCode ret;
			int progress;
			BeldeFen.Das.DotNetApi.VirtualCd vcd=null;
			Cursor prevCursor=null;
			// A second Start click during the write reaches this handler through DoEvents, and the
			// flag check turns it away.
			if (comboBoxCd.SelectedItem!=null && !updateInProgress) {
				// Set before anything that pumps messages so ScanCdDrives ignores re-entrant
				// requests; it is cleared only after the finally block has restored the UI.
				updateInProgress=true;
				// Saved so the finally block can put back whatever cursor was showing.
				prevCursor=Cursor.Current;
				try {
					// Set the cursor to an hour glass during the writing
					Cursor.Current=Cursors.WaitCursor;
					// Lets the wait cursor paint before the device object is created and the write
					// starts, since both may block.
					Application.DoEvents();
					// The drive letter is read once here, so a selection change during the write
					// does not affect the target.
					vcd=new BeldeFen.Das.DotNetApi.VirtualCd(((CDDetails)comboBoxCd.SelectedItem).DriveLetter);
					ret=vcd.UpdateImageAsync(IsoFilePath);
					// Any code at or below Success is treated as "started"; every other code skips
					// the progress loop and goes straight to the message.
					if (ret<=BeldeFen.Das.DotNetApi.BritetorErrorCode.Success) {
						// Async call started
						progressBar.Maximum=100;
						progressBar.Value=0;
						progressBar.Visible=true;
						do {
							// Retrieve the current progress data
							progress=BeldeFen.Das.DotNetApi.AsyncCommandStatus.CurrentProgressPercentage;
							// Set the progress bar value
							progressBar.Value=Math.Max(Math.Min(progress,progressBar.Maximum),progressBar.Minimum);
							// Refresh the UI
							Application.DoEvents();
							// Sleep for 100msec, so as not to flood the GUI with messages
							System.Threading.Thread.Sleep(100);
							// If the EXIT code indicates that the call is still running, then continue looping
						}
						while (BeldeFen.Das.DotNetApi.AsyncCommandStatus.ExitCode==BeldeFen.Das.DotNetApi.BritetorErrorCode.OperationInProgress);
						// The final exit code replaces the start code, so the message reports how
						// the write ended.
						ret=BeldeFen.Das.DotNetApi.AsyncCommandStatus.ExitCode;
					}
					// Reports either the code that stopped the write from starting or the final
					// exit code from the loop.
					DisplayStatusMessage(ret);
				}
				finally {
					// These run even if the device call throws, so the bar, cursor and buttons are
					// restored before the flag is cleared.
					progressBar.Visible=false;
					Cursor.Current=prevCursor;
					CheckButtons();
					updateInProgress=false;
				}
			}
		}
		
		private void comboBoxCd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each selection change, including the one made while UpdateCdCombos rebuilds the
			// list, re-derives the control state.
			CheckButtons();
		}

		#endregion
		#region ISO File Management

		private string IsoFolderPath {
			get {
				Assembly executingAssembly=Assembly.GetExecutingAssembly();
				object[] attrs=executingAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute),false);
				// The assembly must carry Company and Product attributes; if either is missing,
				// indexing [0] throws.
				AssemblyCompanyAttribute companyAttr=(AssemblyCompanyAttribute)attrs[0];
				string company=companyAttr.Company;
				attrs=executingAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute),false);
				AssemblyProductAttribute productAttr=(AssemblyProductAttribute)attrs[0];
				string product=productAttr.Product;
				// For example, a company of "A" and a product of "B" give
				// <CommonApplicationData>\A\B\VcdUpdater.
				string folderPath=Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+"\\"+company+"\\"+product+"\\VcdUpdater";
				// Create this folder if it doesn't already exist
				if (!Directory.Exists(folderPath)) {
					// Creating the folder here means every caller, including IsoFilePath's
					// GetFiles, gets a folder that exists.
					Directory.CreateDirectory(folderPath);
				}
				return folderPath;
			}
		}
		private string IsoFilePath {
			get {
				// Each read of this property rebuilds the folder path and lists the folder again.
				string[] isos=Directory.GetFiles(IsoFolderPath);
				if (isos.Length>0) {
					// Returns whichever file GetFiles lists first, whatever its extension; an
					// empty folder yields an empty string.
					return isos[0];
				}
				else {
					return String.Empty;
				}
			}
		}
		private void buttonLoadIso_Click(object sender, System.EventArgs e)
		{
			// Get the name of the file to open, by default from the ISO folder
			string initPath=IsoFolderPath;
			string[] isos=Directory.GetFiles(initPath);
			// Continue to browse the ISO.
			if (openFileDialog.ShowDialog(this)==DialogResult.OK) {
				LoadIsoFile(openFileDialog.FileName,true);
				// Runs after the load so that Start and the left arrow reflect the newly loaded
				// image.
				CheckButtons();
			}
		}
		#endregion

		private void VirtualCDUpdaterForm_VisibleChanged(object sender, EventArgs e)
		{
			// Check we are admin
			WindowsPrincipal principal=new WindowsPrincipal(WindowsIdentity.GetCurrent());
			// This runs on every visibility change, both when the form is shown and when it is
			// hidden.
			bool isAdmin=principal.IsInRole(WindowsBuiltInRole.Administrator);
			if (!isAdmin) {
				Form mainForm;
				if (Application.OpenForms.Count>0) {
					// The first open form owns the message box; when no form is open the box is
					// shown without an owner.
					mainForm=Application.OpenForms[0];
				}
				else {
					mainForm=null;
				}
				MessageBox.Show(mainForm,"Virtual CD Updater must be run from an account with Administrator privileges","Requires Administrator Privilege",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				// Exit is only reached after the user dismisses the message, because Show blocks
				// until then.
				Application.Exit();
			}
		}
	}
}
