/*
 * Shows SMART health and temperature monitoring switches bound to the configuration's
 * miscellaneous settings. The three-argument constructor can hide either switch, and each call to
 * UpdateControlsFromData then forces the hidden option off in the configuration. No initialising
 * flag is used, so loading the check boxes goes through the same CheckedChanged handlers that
 * store user changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    /// <summary>
    /// SMART monitoring panel: disk health and temperature monitoring. Options the device lacks
    /// are hidden and forced off in the stored settings.
    /// </summary>
    public class SmartMonitoringControl : Base310xControl
    {
        private const int margin = 16;

        private Bitmap headerIcon;
        /// <summary>
        /// True unless the three-argument constructor hides the matching check box;
        /// UpdateControlsFromData reads it to force the option off.
        /// </summary>
        private bool showHealth = true;
        private bool showTemperature = true;
        private IContainer components;
        private ToolTip toolTip;
        private GroupBox groupBoxSettings;
        private PictureBox pictureBoxIcon;
        private CheckBox checkBoxHealth;
        private CheckBox checkBoxTemperature;
        private Panel panelBottom;

        public SmartMonitoringControl()
        {
            InitializeComponent();
            this.Title = "SMART Monitoring";
            this.pictureBoxIcon.Image = HeaderIcon;
            // The height follows panelBottom, the last Top-docked item; in the designer layout it
            // ends at 69 + 10 = 79, which gives 95.
            this.Height = panelBottom.Bottom + margin;
        }

        public SmartMonitoringControl(bool _initiallyExpanded)
            : this()
        {
            this.InitiallyExpanded = _initiallyExpanded;
        }

        public SmartMonitoringControl(bool _initiallyExpanded, bool _showHealth, bool _showTemperature)
            : this(_initiallyExpanded)
        {
            // The requested flag is kept in showHealth for UpdateControlsFromData, as well as
            // being applied to the box.
            showHealth = this.checkBoxHealth.Visible = _showHealth;
            showTemperature = this.checkBoxTemperature.Visible = _showTemperature;

            // Hidden Top-docked boxes give up their space.
            this.Height = panelBottom.Bottom + margin;
        }

        public override Bitmap HeaderIcon
        {
            get
            {
                if (headerIcon == null)
                {
                    headerIcon = Properties.Resources.Monitor;
                }
                return headerIcon;
            }
        }

        public override void UpdateControlsFromData()
        {
            base.UpdateControlsFromData();

            // Forced off before the boxes are loaded, so a hidden option is both stored and shown
            // as off, even if the configuration had it on.
            if (!showHealth)
            {
                ConfigSector.MiscellaneousSettings.SmartHealthMonitoring = false;
            }
            if (!showTemperature)
            {
                ConfigSector.MiscellaneousSettings.SmartTemperatureMonitoring = false;
            }

            // Setting Checked raises the handlers, which write the same value back.
            this.checkBoxHealth.Checked = ConfigSector.MiscellaneousSettings.SmartHealthMonitoring;
            this.checkBoxTemperature.Checked = ConfigSector.MiscellaneousSettings.SmartTemperatureMonitoring;
        }

        private void checkBoxHealth_CheckedChanged(object sender, EventArgs e)
        {
            ConfigSector.MiscellaneousSettings.SmartHealthMonitoring = this.checkBoxHealth.Checked;
        }

        private void checkBoxTemperature_CheckedChanged(object sender, EventArgs e)
        {
            ConfigSector.MiscellaneousSettings.SmartTemperatureMonitoring = this.checkBoxTemperature.Checked;
        }

        protected override void Dispose(bool disposing)
        {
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
            groupBoxSettings = new GroupBox();
            pictureBoxIcon = new PictureBox();
            checkBoxHealth = new CheckBox();
            checkBoxTemperature = new CheckBox();
            panelBottom = new Panel();
            groupBoxSettings.SuspendLayout();
            ((ISupportInitialize)pictureBoxIcon).BeginInit();
            SuspendLayout();
            // 
            // groupBoxSettings
            // 
            groupBoxSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxSettings.Controls.Add(pictureBoxIcon);
            groupBoxSettings.Controls.Add(panelBottom);
            groupBoxSettings.Controls.Add(checkBoxTemperature);
            groupBoxSettings.Controls.Add(checkBoxHealth);
            groupBoxSettings.FlatStyle = FlatStyle.System;
            groupBoxSettings.Location = new Point(3, 8);
            groupBoxSettings.Name = "groupBoxSettings";
            groupBoxSettings.Padding = new Padding(8);
            groupBoxSettings.Size = new Size(406, 79);
            groupBoxSettings.TabIndex = 5;
            groupBoxSettings.TabStop = false;
            groupBoxSettings.Text = "SMART Monitoring";
            // 
            // pictureBoxIcon
            // 
            pictureBoxIcon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBoxIcon.Location = new Point(379, 18);
            pictureBoxIcon.Name = "pictureBoxIcon";
            pictureBoxIcon.Size = new Size(16, 16);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxIcon.TabIndex = 19;
            pictureBoxIcon.TabStop = false;
            // 
            // checkBoxHealth
            // 
            checkBoxHealth.Dock = DockStyle.Top;
            checkBoxHealth.Location = new Point(8, 21);
            checkBoxHealth.Name = "checkBoxHealth";
            checkBoxHealth.Padding = new Padding(4, 0, 0, 0);
            checkBoxHealth.Size = new Size(390, 24);
            checkBoxHealth.TabIndex = 0;
            checkBoxHealth.Text = "Enable SMART health monitoring";
            toolTip.SetToolTip(checkBoxHealth, "Check this for the device to monitor the disk's SMART health status.");
            checkBoxHealth.UseVisualStyleBackColor = true;
            checkBoxHealth.CheckedChanged += new EventHandler(checkBoxHealth_CheckedChanged);
            // 
            // checkBoxTemperature
            // 
            checkBoxTemperature.Dock = DockStyle.Top;
            checkBoxTemperature.Location = new Point(8, 45);
            checkBoxTemperature.Name = "checkBoxTemperature";
            checkBoxTemperature.Padding = new Padding(4, 0, 0, 0);
            checkBoxTemperature.Size = new Size(390, 24);
            checkBoxTemperature.TabIndex = 1;
            checkBoxTemperature.Text = "Enable SMART temperature monitoring";
            toolTip.SetToolTip(checkBoxTemperature, "Check this for the device to monitor the disk's temperature.");
            checkBoxTemperature.UseVisualStyleBackColor = true;
            checkBoxTemperature.CheckedChanged += new EventHandler(checkBoxTemperature_CheckedChanged);
            // 
            // panelBottom
            // 
            panelBottom.BackColor = Color.Transparent;
            panelBottom.Dock = DockStyle.Top;
            panelBottom.Location = new Point(8, 69);
            panelBottom.Name = "panelBottom";
            panelBottom.Size = new Size(390, 10);
            panelBottom.TabIndex = 32;
            // 
            // SmartMonitoringControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBoxSettings);
            Name = "SmartMonitoringControl";
            Size = new Size(417, 95);
            groupBoxSettings.ResumeLayout(false);
            groupBoxSettings.PerformLayout();
            ((ISupportInitialize)pictureBoxIcon).EndInit();
            ResumeLayout(false);
        }
    }
}
