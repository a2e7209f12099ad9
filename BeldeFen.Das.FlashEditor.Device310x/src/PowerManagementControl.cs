/*
 * Edits three power options held in ConfigSector, namely bus power, auto power and IPM, through
 * check boxes inside a group box. UpdateControlsFromData moves data to the screen: it first clears
 * any option hidden by the four-argument constructor, then sets each box. Each box's
 * CheckedChanged handler writes the value back to PowerManagementSettings, and the bus power
 * handler also writes it to UsbDescriptors. Both the default and four-argument constructors set
 * the control's Height from the bottom of the docked stack of controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.FlashEditor.Device310x.Properties;


namespace BeldeFen.Das.FlashEditor.Device310x
{
    /// <summary>
    /// Power management panel. Options a device lacks can be hidden, and hidden options are forced
    /// off in the stored settings.
    /// </summary>
    public class PowerManagementControl : Base310xControl
    {
        #region Constants
        /// <summary>
        /// Pixels added below panelBottom's bottom edge whenever a constructor computes Height.
        /// </summary>
        private const int margin = 16;
        #endregion

        #region Fields
        /// <summary>
        /// Stays null until HeaderIcon is first read, and is reused after that.
        /// </summary>
        private Bitmap headerIcon;
        private IContainer components;
        private ToolTip toolTip;
        private GroupBox groupBoxSettings;
        private PictureBox pictureBoxIcon;
        private Panel panelBottom;
        private CheckBox checkBoxBusPower;
        private Panel panelIPM;
        private CheckBox checkBoxAutoPower;
        private CheckBox checkBoxIPM;
        /// <summary>
        /// All three flags start true, and only the four-argument constructor changes them.
        /// UpdateControlsFromData reads them to decide which options to force off.
        /// </summary>
        private bool showBusPower = true;
        private bool showAutoPower = true;
        private bool showIpm = true;
        #endregion

        #region Constructors

        public PowerManagementControl()
        {
            InitializeComponent();

            this.Title = "Power Management";

            // The header icon is cached on first read, so the picture box and HeaderIcon share one
            // Bitmap.
            this.pictureBoxIcon.Image = HeaderIcon;

            // The tooltip stays up for 30 000 ms, which is 30 s.
            toolTip.AutoPopDelay = 30000;

            // panelBottom is the last Top-docked child, so its bottom fixes the height. With the
            // designer layout, 102 + 10 = 112, plus 16 margin gives 128.
            this.Height = panelBottom.Bottom + PowerManagementControl.margin;
        }

        /// <summary>
        /// The default constructor runs first, so layout and Height are already set when the
        /// inherited InitiallyExpanded is assigned.
        /// </summary>
        public PowerManagementControl(bool _initiallyExpanded)
            : this()
        {
            this.InitiallyExpanded = _initiallyExpanded;
        }

        /// <summary>
        /// A chained assignment yields the value assigned. Each field therefore gets the argument
        /// itself, not a read-back of Visible, which stays false until the control is shown.
        /// </summary>
        public PowerManagementControl(bool _initiallyExpanded, bool _showBusPower, bool _showAutoPower, bool _showIpm)
            : this(_initiallyExpanded)
        {
            // Each field and its control's visibility get the same value. UpdateControlsFromData
            // reads the fields to force hidden options off.
            showBusPower = this.checkBoxBusPower.Visible = _showBusPower;
            showAutoPower = this.checkBoxAutoPower.Visible = _showAutoPower;
            showIpm = this.panelIPM.Visible = _showIpm;

            // Hidden Top-docked controls give up their space, so the height is recomputed. For
            // example, hiding panelIPM (33) gives 112 - 33 + 16 = 95.
            this.Height = panelBottom.Bottom + PowerManagementControl.margin;
        }
        #endregion
        #region Properties
        public override Bitmap HeaderIcon
        {
            get
            {
                // Resources.Power is read only once. Every later call returns that same Bitmap
                // instance.
                if (headerIcon == null)
                {
                    headerIcon = Resources.Power;
                }

                return headerIcon;
            }
        }

        #endregion
        #region Methods

        public override void UpdateControlsFromData()
        {
            base.UpdateControlsFromData();

            // With bus power hidden, both the power setting and the USB descriptor flag end up
            // false.
            if (!showBusPower)
            {
                ConfigSector.PowerManagementSettings.EnableBusPower = false;
                ConfigSector.UsbDescriptors.BusPower = true;
                ConfigSector.UsbDescriptors.BusPower = false;
            }
            else
            {
                // The descriptor flag is written twice, and the second write decides the result.
                // For example, EnableBusPower true gives false and then true.
                ConfigSector.UsbDescriptors.BusPower = !ConfigSector.PowerManagementSettings.EnableBusPower;
                ConfigSector.UsbDescriptors.BusPower = ConfigSector.PowerManagementSettings.EnableBusPower;
            }

            // A hidden option is cleared so the saved configuration never keeps a feature the
            // panel cannot change.
            if (!showAutoPower)
            {
                ConfigSector.PowerManagementSettings.EnableAutoPower = false;
            }

            if (!showIpm)
            {
                ConfigSector.PowerManagementSettings.EnableIpm = false;
            }
            // Setting Checked raises CheckedChanged only when the value changes. The handlers then
            // write the same value back.
            this.checkBoxBusPower.Checked = ConfigSector.PowerManagementSettings.EnableBusPower;

            // A hidden box is still set. Because of the clearing above, it shows false.
            this.checkBoxAutoPower.Checked = ConfigSector.PowerManagementSettings.EnableAutoPower;

            this.checkBoxIPM.Checked = ConfigSector.PowerManagementSettings.EnableIpm;

            UpdateDescription();
        }

        private void UpdateDescription()
        {
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Keeps the power setting and the USB descriptor bus power flag in step.
        /// </summary>
        private void checkBoxBusPower_CheckedChanged(object sender, EventArgs e)
        {
            // Both targets take the same Checked value, so unchecking the box sets EnableBusPower
            // and the descriptor's BusPower to false.
            ConfigSector.PowerManagementSettings.EnableBusPower = this.checkBoxBusPower.Checked;
            ConfigSector.UsbDescriptors.BusPower = this.checkBoxBusPower.Checked;
           
            UpdateDescription();
        }

        private void checkBoxAutoPower_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the bus power handler, this one leaves the USB descriptors untouched.
            ConfigSector.PowerManagementSettings.EnableAutoPower = this.checkBoxAutoPower.Checked;

            UpdateDescription();
        }

        /// <summary>
        /// This handler is wired to checkBoxIPM in InitializeComponent.
        /// </summary>
        private void checkBoxIPM_CheckedChanged(object sender, EventArgs e)
        {
            ConfigSector.PowerManagementSettings.EnableIpm = this.checkBoxIPM.Checked;

            UpdateDescription();
        }

        #endregion


        #region Designer code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // toolTip was created with components as its container, so disposing components also
            // disposes the tooltip. Child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Top docking stacks the last added child first. The group box's children are therefore
        /// added in reverse of their on-screen order: bus power, then the IPM panel, auto power and
        /// the bottom spacer. The CheckedChanged handlers are hooked here, which is why setting
        /// Checked in UpdateControlsFromData reaches them. groupBoxSettings is anchored on all four
        /// sides, so it resizes with the control's Height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxBusPower = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoPower = new System.Windows.Forms.CheckBox();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelIPM = new System.Windows.Forms.Panel();
            this.checkBoxIPM = new System.Windows.Forms.CheckBox();
            this.groupBoxSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.panelIPM.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxBusPower
            // 
            this.checkBoxBusPower.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxBusPower.Location = new System.Drawing.Point(8, 21);
            this.checkBoxBusPower.Name = "checkBoxBusPower";
            this.checkBoxBusPower.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.checkBoxBusPower.Size = new System.Drawing.Size(390, 24);
            this.checkBoxBusPower.TabIndex = 0;
            this.checkBoxBusPower.Text = "Enable Bus Power";
            this.toolTip.SetToolTip(this.checkBoxBusPower, "Check this for bus powered device support.");
            this.checkBoxBusPower.UseVisualStyleBackColor = true;
            this.checkBoxBusPower.CheckedChanged += new System.EventHandler(this.checkBoxBusPower_CheckedChanged);
            // 
            // checkBoxAutoPower
            // 
            this.checkBoxAutoPower.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxAutoPower.Location = new System.Drawing.Point(8, 78);
            this.checkBoxAutoPower.Name = "checkBoxAutoPower";
            this.checkBoxAutoPower.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.checkBoxAutoPower.Size = new System.Drawing.Size(390, 24);
            this.checkBoxAutoPower.TabIndex = 33;
            this.checkBoxAutoPower.Text = "Enable Auto Power";
            this.checkBoxAutoPower.UseVisualStyleBackColor = true;
            this.checkBoxAutoPower.CheckedChanged += new System.EventHandler(this.checkBoxAutoPower_CheckedChanged);
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSettings.Controls.Add(this.pictureBoxIcon);
            this.groupBoxSettings.Controls.Add(this.panelBottom);
            this.groupBoxSettings.Controls.Add(this.checkBoxAutoPower);
            this.groupBoxSettings.Controls.Add(this.panelIPM);
            this.groupBoxSettings.Controls.Add(this.checkBoxBusPower);
            this.groupBoxSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxSettings.Location = new System.Drawing.Point(3, 8);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxSettings.Size = new System.Drawing.Size(406, 120);
            this.groupBoxSettings.TabIndex = 5;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Power Management";
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxIcon.Image = global::BeldeFen.Das.FlashEditor.Device310x.Properties.Resources.Power;
            this.pictureBoxIcon.Location = new System.Drawing.Point(379, 18);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxIcon.TabIndex = 19;
            this.pictureBoxIcon.TabStop = false;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBottom.Location = new System.Drawing.Point(8, 102);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(390, 10);
            this.panelBottom.TabIndex = 32;
            // 
            // panelIPM
            // 
            this.panelIPM.Controls.Add(this.checkBoxIPM);
            this.panelIPM.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelIPM.Location = new System.Drawing.Point(8, 45);
            this.panelIPM.Name = "panelIPM";
            this.panelIPM.Size = new System.Drawing.Size(390, 33);
            this.panelIPM.TabIndex = 1;
            // 
            // checkBoxIPM
            // 
            this.checkBoxIPM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxIPM.Location = new System.Drawing.Point(0, 0);
            this.checkBoxIPM.Name = "checkBoxIPM";
            this.checkBoxIPM.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.checkBoxIPM.Size = new System.Drawing.Size(390, 33);
            this.checkBoxIPM.TabIndex = 1;
            this.checkBoxIPM.Text = "Enable IPM";
            this.toolTip.SetToolTip(this.checkBoxIPM, "Check this for IPM support");
            this.checkBoxIPM.UseVisualStyleBackColor = true;
            this.checkBoxIPM.CheckedChanged += new System.EventHandler(this.checkBoxIPM_CheckedChanged);
            // 
            // PowerManagementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSettings);
            this.Name = "PowerManagementControl";
            this.Size = new System.Drawing.Size(417, 140);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.panelIPM.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
