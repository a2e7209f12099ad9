/*
 * A Windows Forms panel that shows and edits a device's reconfiguration setting through three
 * radio buttons. UpdateControlsFromData shows only the notes for features the device's attributes
 * report as supported, sizes the control to fit, and sets the radio buttons from the device's
 * current setting. A user's choice goes back through Reconfigure_CheckChanged, which writes the
 * new setting to the device. The updateInProgress flag stops the refresh from writing values back
 * to the device.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;
using System.Drawing;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    /// <summary>
    /// Allows editing the reconfigure control options on a DAS device.
    /// </summary>
    /// <remarks>
    /// Provides three options:
    /// - Automatic
    /// - Disable
    /// - Force
    /// </remarks>
    public class ReconfigureControl : Base310xControl
    {
        Bitmap headerIcon;
        /// <summary>
        /// True only while UpdateControlsFromData sets the radio buttons, so the change handler
        /// ignores those changes.
        /// </summary>
        bool updateInProgress;

        private IContainer components;
        private ToolTip toolTip;
        private GroupBox groupBoxSettings;
        private PictureBox pictureBox1;
        private OpenFileDialog openFileDialog;
        private Label labelHeader;
        private Label labelEncryption;
        private Label labelDiskStorage;
        private Label labelRaid;
        private Panel panelOptions;
        private RadioButton radioButtonForce;
        private RadioButton radioButtonDisable;
        private RadioButton radioButtonAuto;
        private Label labelVcd;
        private Label labelLargeDisk;
        private Label label1;
        private Label labelResetPasswords;

        /// <summary>
        /// The ReconfigureControl for editing Reconfigure Control Settings.
        /// </summary>
        public ReconfigureControl()
        {
            InitializeComponent();
            Title = "Device Reconfigure Control";
        }

        public ReconfigureControl(bool _initiallyExpanded)
            : this()
        {
            InitiallyExpanded = _initiallyExpanded;
        }

        public override Bitmap HeaderIcon
        {
            get
            {
                // Loads the resource on first use and returns the cached bitmap on later calls.
                if (headerIcon == null)
                {
                    headerIcon = BeldeFen.Das.FlashEditor.Device310x.Properties.Resources.Reconfigure;
                }
                return headerIcon;
            }
        }

        public override void UpdateControlsFromData()
        {
            base.UpdateControlsFromData();

            labelDiskStorage.Visible = Device.Attributes.DiskConfigurationSupported;
            labelEncryption.Visible = Device.Attributes.EncryptionSupported;
            labelRaid.Visible = Device.Attributes.RaidSupported;
            labelVcd.Visible = Device.Attributes.VirtualCdSupported;
            labelResetPasswords.Visible = Device.Attributes.AuthenticationSupported;

            // The labels are docked to the top, so the bottom of the last shown element marks the
            // end of the content, plus a 16-pixel margin. With the designer layout, the password
            // note ends at 259, giving 275, and the options panel ends at 222, giving 238.
            Height = (Device.Attributes.AuthenticationSupported ? labelResetPasswords.Bottom : panelOptions.Bottom) + 16;

            try
            {
                // Setting Checked raises CheckedChanged, so the flag keeps the handler from
                // writing to the device during the refresh.
                updateInProgress = true;
                radioButtonAuto.Checked = Device.ReconfigurationControl == BritetorDevice.ReconfigurationControlSettings.Automatic;
                radioButtonDisable.Checked = Device.ReconfigurationControl == BritetorDevice.ReconfigurationControlSettings.Disable;
                radioButtonForce.Checked = Device.ReconfigurationControl == BritetorDevice.ReconfigurationControlSettings.Force;
            }
            finally
            {
                // Clears the flag even if reading the device throws, so user edits still reach the
                // device.
                updateInProgress = false;
            }
        }

        private void Reconfigure_CheckChanged(object sender, EventArgs e)
        {
            if (!updateInProgress)
            {
                // Runs for each button whose state changes, so one click can call it twice. The
                // value depends only on the checked states: Force wins, then Disable, and
                // otherwise Automatic.
                Device.ReconfigurationControl = radioButtonForce.Checked ? BritetorDevice.ReconfigurationControlSettings.Force :
                                                radioButtonDisable.Checked ? BritetorDevice.ReconfigurationControlSettings.Disable : 
                                                BritetorDevice.ReconfigurationControlSettings.Automatic;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip and is released only on an explicit Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            toolTip = new ToolTip(components);
            openFileDialog = new OpenFileDialog();
            groupBoxSettings = new GroupBox();
            labelResetPasswords = new Label();
            panelOptions = new Panel();
            radioButtonForce = new RadioButton();
            radioButtonDisable = new RadioButton();
            radioButtonAuto = new RadioButton();
            label1 = new Label();
            labelVcd = new Label();
            labelLargeDisk = new Label();
            labelDiskStorage = new Label();
            labelRaid = new Label();
            labelEncryption = new Label();
            pictureBox1 = new PictureBox();
            labelHeader = new Label();
            groupBoxSettings.SuspendLayout();
            panelOptions.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // openFileDialog
            // 
            openFileDialog.DefaultExt = "iso";
            openFileDialog.Filter = "ISO CD Image (*.iso)|*.iso|All files|*.*";
            openFileDialog.Title = "Select ISO CD Image to use for Virtual CD";
            // 
            // groupBoxSettings
            // 
            groupBoxSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxSettings.Controls.Add(labelResetPasswords);
            groupBoxSettings.Controls.Add(panelOptions);
            groupBoxSettings.Controls.Add(label1);
            groupBoxSettings.Controls.Add(labelVcd);
            groupBoxSettings.Controls.Add(labelLargeDisk);
            groupBoxSettings.Controls.Add(labelDiskStorage);
            groupBoxSettings.Controls.Add(labelRaid);
            groupBoxSettings.Controls.Add(labelEncryption);
            groupBoxSettings.Controls.Add(pictureBox1);
            groupBoxSettings.Controls.Add(labelHeader);
            groupBoxSettings.FlatStyle = FlatStyle.System;
            groupBoxSettings.Location = new Point(3, 8);
            groupBoxSettings.Name = "groupBoxSettings";
            groupBoxSettings.Size = new Size(406, 259);
            groupBoxSettings.TabIndex = 5;
            groupBoxSettings.TabStop = false;
            groupBoxSettings.Text = "Reconfigure Control";
            // 
            // labelResetPasswords
            // 
            labelResetPasswords.Dock = DockStyle.Top;
            labelResetPasswords.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Italic, GraphicsUnit.Point, 0);
            labelResetPasswords.Location = new Point(3, 222);
            labelResetPasswords.Name = "labelResetPasswords";
            labelResetPasswords.Size = new Size(400, 37);
            labelResetPasswords.TabIndex = 28;
            labelResetPasswords.Text = "NOTE: When a reconfiguration occurs, all passwords are lost.\r\nIf you wish to ensure all passwords are cleared on the device, select Force above.";
            // 
            // panelOptions
            // 
            panelOptions.Controls.Add(radioButtonForce);
            panelOptions.Controls.Add(radioButtonDisable);
            panelOptions.Controls.Add(radioButtonAuto);
            panelOptions.Dock = DockStyle.Top;
            panelOptions.Location = new Point(3, 181);
            panelOptions.Name = "panelOptions";
            panelOptions.Size = new Size(400, 41);
            panelOptions.TabIndex = 26;
            // 
            // radioButtonForce
            // 
            radioButtonForce.AutoSize = true;
            radioButtonForce.Location = new Point(201, 13);
            radioButtonForce.Name = "radioButtonForce";
            radioButtonForce.Size = new Size(52, 17);
            radioButtonForce.TabIndex = 2;
            radioButtonForce.Text = "Force";
            radioButtonForce.UseVisualStyleBackColor = true;
            radioButtonForce.CheckedChanged += new EventHandler(Reconfigure_CheckChanged);
            // 
            // radioButtonDisable
            // 
            radioButtonDisable.AutoSize = true;
            radioButtonDisable.Location = new Point(109, 13);
            radioButtonDisable.Name = "radioButtonDisable";
            radioButtonDisable.Size = new Size(60, 17);
            radioButtonDisable.TabIndex = 1;
            radioButtonDisable.Text = "Disable";
            radioButtonDisable.UseVisualStyleBackColor = true;
            radioButtonDisable.CheckedChanged += new EventHandler(Reconfigure_CheckChanged);
            // 
            // radioButtonAuto
            // 
            radioButtonAuto.AutoSize = true;
            radioButtonAuto.Checked = true;
            radioButtonAuto.Location = new Point(7, 13);
            radioButtonAuto.Name = "radioButtonAuto";
            radioButtonAuto.Size = new Size(72, 17);
            radioButtonAuto.TabIndex = 0;
            radioButtonAuto.TabStop = true;
            radioButtonAuto.Text = "Automatic";
            radioButtonAuto.UseVisualStyleBackColor = true;
            radioButtonAuto.CheckedChanged += new EventHandler(Reconfigure_CheckChanged);
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Location = new Point(3, 138);
            label1.Name = "label1";
            label1.Padding = new Padding(4, 12, 4, 0);
            label1.Size = new Size(400, 43);
            label1.TabIndex = 27;
            label1.Text = "You can disable this automatic reconfiguration, or force that this reconfiguration occurs even if the settings are unchanged.";
            // 
            // labelVcd
            // 
            labelVcd.AutoSize = true;
            labelVcd.Dock = DockStyle.Top;
            labelVcd.Location = new Point(3, 121);
            labelVcd.Name = "labelVcd";
            labelVcd.Padding = new Padding(32, 4, 0, 0);
            labelVcd.Size = new Size(130, 17);
            labelVcd.TabIndex = 25;
            labelVcd.Text = "∙ Virtual CD support";
            // 
            // labelLargeDisk
            // 
            labelLargeDisk.AutoSize = true;
            labelLargeDisk.Dock = DockStyle.Top;
            labelLargeDisk.Location = new Point(3, 104);
            labelLargeDisk.Name = "labelLargeDisk";
            labelLargeDisk.Padding = new Padding(32, 4, 0, 0);
            labelLargeDisk.Size = new Size(214, 17);
            labelLargeDisk.TabIndex = 24;
            labelLargeDisk.Text = "∙ Limit large disks or Force 4K sectors";
            // 
            // labelDiskStorage
            // 
            labelDiskStorage.AutoSize = true;
            labelDiskStorage.Dock = DockStyle.Top;
            labelDiskStorage.Location = new Point(3, 87);
            labelDiskStorage.Name = "labelDiskStorage";
            labelDiskStorage.Padding = new Padding(32, 4, 0, 0);
            labelDiskStorage.Size = new Size(119, 17);
            labelDiskStorage.TabIndex = 23;
            labelDiskStorage.Text = "∙ On disk storage";
            // 
            // labelRaid
            // 
            labelRaid.AutoSize = true;
            labelRaid.Dock = DockStyle.Top;
            labelRaid.Location = new Point(3, 70);
            labelRaid.Name = "labelRaid";
            labelRaid.Padding = new Padding(32, 4, 0, 0);
            labelRaid.Size = new Size(96, 17);
            labelRaid.TabIndex = 22;
            labelRaid.Text = "∙ Raid mode";
            // 
            // labelEncryption
            // 
            labelEncryption.AutoSize = true;
            labelEncryption.Dock = DockStyle.Top;
            labelEncryption.Location = new Point(3, 53);
            labelEncryption.Name = "labelEncryption";
            labelEncryption.Padding = new Padding(32, 4, 0, 0);
            labelEncryption.Size = new Size(134, 17);
            labelEncryption.TabIndex = 21;
            labelEncryption.Text = "∙ Encryption settings";
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox1.Image = BeldeFen.Das.FlashEditor.Device310x.Properties.Resources.Reconfigure;
            pictureBox1.Location = new Point(381, 19);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(16, 16);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 19;
            pictureBox1.TabStop = false;
            // 
            // labelHeader
            // 
            labelHeader.BackColor = Color.White;
            labelHeader.Dock = DockStyle.Top;
            labelHeader.Location = new Point(3, 16);
            labelHeader.Name = "labelHeader";
            labelHeader.Padding = new Padding(4, 4, 24, 0);
            labelHeader.Size = new Size(400, 37);
            labelHeader.TabIndex = 20;
            labelHeader.Text = "Changing one of the following options will require the device to be reconfigured and the existing disk contents to be lost.";
            // 
            // ReconfigureControl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBoxSettings);
            Name = "ReconfigureControl";
            Size = new Size(417, 270);
            groupBoxSettings.ResumeLayout(false);
            groupBoxSettings.PerformLayout();
            panelOptions.ResumeLayout(false);
            panelOptions.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }
}
