namespace BeldeFen.Das.FlashEditor.Device310x
{
    partial class RibControl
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
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelBlank = new System.Windows.Forms.Panel();
            this.checkBoxEnableDiskConfig = new System.Windows.Forms.CheckBox();
            this.groupBoxSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSettings.Controls.Add(this.pictureBoxIcon);
            this.groupBoxSettings.Controls.Add(this.panelBottom);
            this.groupBoxSettings.Controls.Add(this.checkBoxEnableDiskConfig);
            this.groupBoxSettings.Controls.Add(this.panelBlank);
            this.groupBoxSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxSettings.Location = new System.Drawing.Point(3, 8);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxSettings.Size = new System.Drawing.Size(406, 89);
            this.groupBoxSettings.TabIndex = 5;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Store Configuration on Disk";
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxIcon.Image = global::BeldeFen.Das.FlashEditor.Device310x.Properties.Resources.DiskManagement;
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
            this.panelBottom.Location = new System.Drawing.Point(8, 58);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(390, 12);
            this.panelBottom.TabIndex = 32;
            // 
            // panelBlank
            // 
            this.panelBlank.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBlank.Location = new System.Drawing.Point(8, 21);
            this.panelBlank.Name = "panelBlank";
            this.panelBlank.Size = new System.Drawing.Size(390, 8);
            this.panelBlank.TabIndex = 33;
            // 
            // checkBoxEnableDiskConfig
            // 
            this.checkBoxEnableDiskConfig.AutoSize = true;
            this.checkBoxEnableDiskConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxEnableDiskConfig.Location = new System.Drawing.Point(8, 29);
            this.checkBoxEnableDiskConfig.Name = "checkBoxEnableDiskConfig";
            this.checkBoxEnableDiskConfig.Padding = new System.Windows.Forms.Padding(4, 4, 4, 8);
            this.checkBoxEnableDiskConfig.Size = new System.Drawing.Size(390, 29);
            this.checkBoxEnableDiskConfig.TabIndex = 34;
            this.checkBoxEnableDiskConfig.Text = "Enable on disk storage";
            this.toolTip.SetToolTip(this.checkBoxEnableDiskConfig, "Options such as storing configuration backup on disk, or virtual CD support, requ" +
                    "ire on disk storage to be enabled.");
            this.checkBoxEnableDiskConfig.UseVisualStyleBackColor = true;
            this.checkBoxEnableDiskConfig.CheckedChanged += new System.EventHandler(this.checkBoxEnableDiskConfig_CheckedChanged);
            // 
            // RibControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSettings);
            this.Name = "RibControl";
            this.Size = new System.Drawing.Size(417, 104);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelBlank;
        private System.Windows.Forms.CheckBox checkBoxEnableDiskConfig;
    }
}
