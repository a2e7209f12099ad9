/*
 * Shows the configuration sector's virtual CD setting as a check box, and offers an Update button
 * that starts an external updater program from the plugin assembly's folder.
 * UpdateControlsFromData copies the stored flag into the check box, and the check box's
 * CheckedChanged handler writes it back by setting both the enabled and shown flags. Both paths
 * keep the Update button's enabled state equal to the check box. The constructor hides the panel
 * holding the Update button and shrinks the control to match, so the button stays out of view
 * unless that panel is made visible again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using BeldeFen.Das.FlashEditor.Device310x.Properties;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    /// <summary>
    /// Virtual CD panel. It toggles virtual CD support and can launch an external image updater.
    /// </summary>
    public class VirtualCdControl : Base310xControl
    {
        #region Fields
        /// <summary>
        /// Owns the tool tip created in InitializeComponent, so disposing it in Dispose releases
        /// the tool tip as well.
        /// </summary>
        private IContainer components;
        private ToolTip toolTip;
        private GroupBox groupBoxSettings;
        private PictureBox pictureBox1;
        private Label label1;
        private Button buttonUpdate;
        private CheckBox checkBoxEnable;
        private OpenFileDialog openFileDialog;
        private Panel panelUpdate;
        /// <summary>
        /// Set on the first HeaderIcon read, and the same Bitmap is returned on every later read.
        /// </summary>
        private Bitmap headerIcon;

        #endregion

        #region Designer code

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelUpdate = new System.Windows.Forms.Panel();
            this.groupBoxSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "iso";
            this.openFileDialog.Filter = "ISO CD Image (*.iso)|*.iso|All files|*.*";
            this.openFileDialog.Title = "Select ISO CD Image to use for Virtual CD";
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSettings.Controls.Add(this.panelUpdate);
            this.groupBoxSettings.Controls.Add(this.checkBoxEnable);
            this.groupBoxSettings.Controls.Add(this.pictureBox1);
            this.groupBoxSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxSettings.Location = new System.Drawing.Point(3, 8);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(406, 107);
            this.groupBoxSettings.TabIndex = 5;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Virtual CD Support";
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Location = new System.Drawing.Point(17, 33);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(378, 17);
            this.checkBoxEnable.TabIndex = 23;
            this.checkBoxEnable.Text = "Enable Virtual CD Support (please ensure On Disk Storage is also enabled)";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(94, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Updates the virtual CD contents from an ISO image";
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonUpdate.ForeColor = System.Drawing.Color.FromArgb(29,89,142);
            this.buttonUpdate.Location = new System.Drawing.Point(10, 12);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 21;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpdate.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(29, 89, 142);
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::BeldeFen.Das.FlashEditor.Device310x.Properties.Resources.VirtualCD;
            this.pictureBox1.Location = new System.Drawing.Point(381, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // panelUpdate
            // 
            this.panelUpdate.Controls.Add(this.buttonUpdate);
            this.panelUpdate.Controls.Add(this.label1);
            this.panelUpdate.Location = new System.Drawing.Point(7, 57);
            this.panelUpdate.Name = "panelUpdate";
            this.panelUpdate.Size = new System.Drawing.Size(388, 44);
            this.panelUpdate.TabIndex = 24;
            // 
            // VirtualCdControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSettings);
            this.Name = "VirtualCdControl";
            this.Size = new System.Drawing.Size(417, 118);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelUpdate.ResumeLayout(false);
            this.panelUpdate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructors
        public VirtualCdControl()
        {
            InitializeComponent();

            this.Title = "Virtual CD";

            // panelUpdate is not docked, so hiding it frees no space by itself. The control
            // shrinks by the panel's height: 118 - 44 = 74.
            this.Height -= panelUpdate.Height;
            panelUpdate.Visible = false;
        }

        /// <summary>
        /// The chained default constructor builds, titles and sizes the controls first, so only the
        /// expanded flag is set here.
        /// </summary>
        public VirtualCdControl(bool _initiallyExpanded)
            : this()
        {
            this.InitiallyExpanded = _initiallyExpanded;
        }
        #endregion

        #region Properties
        private string VCdUpdaterPath
        {
            get
            {
                // The updater is expected in the same folder as this plugin's assembly.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\VirtualCDUpdater.exe";
            }
        }

        /// <summary>
        /// Header bitmap for the panel, the same resource image that the picture box inside the
        /// group box shows.
        /// </summary>
        public override Bitmap HeaderIcon
        {
            get
            {
                if (headerIcon == null)
                {
                    headerIcon = Resources.VirtualCD;
                }

                return headerIcon;
            }
        }
        #endregion
        #region Methods

        public override void UpdateControlsFromData()
        {
            base.UpdateControlsFromData();

            // Setting Checked to a different value raises checkBoxEnable_CheckedChanged, which
            // also writes VirtualCdShown back to the configuration sector.
            this.checkBoxEnable.Checked = ConfigSector.MiscellaneousSettings.VirtualCdEnabled;

            // The Update button is enabled only while virtual CD support is enabled.
            this.buttonUpdate.Enabled = this.checkBoxEnable.Checked;
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // The updater needs a connected device running firmware. Otherwise the click stops
            // here with a message.
            if (Device.IsOffline || !Device.IsRunningFirmware)
            {
                MessageBox.Show(this, "Device must be available and running firmware in order to update the Virtual CD image", "Update Virtual CD Image", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The wait cursor covers only the launch, because Process.Start does not wait for the
            // updater to exit.
            Cursor origCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                Process.Start(this.VCdUpdaterPath);
            }
            finally
            {
                // The cursor is restored even if Process.Start throws, and the exception still
                // propagates.
                Cursor.Current = origCursor;
            }
        }

        #endregion

        /// <summary>
        /// Runs for user clicks and also when UpdateControlsFromData changes Checked from the
        /// stored data.
        /// </summary>
        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            // The enabled and shown flags are always set to the same value.
            this.ConfigSector.MiscellaneousSettings.VirtualCdEnabled = this.ConfigSector.MiscellaneousSettings.VirtualCdShown = this.checkBoxEnable.Checked;

            this.buttonUpdate.Enabled = this.checkBoxEnable.Checked;
        }

    }
}
