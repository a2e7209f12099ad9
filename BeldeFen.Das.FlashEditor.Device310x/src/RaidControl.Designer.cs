namespace BeldeFen.Das.FlashEditor.Device310x
{
    partial class RaidControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RaidControl));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxEnableDiskConfig = new System.Windows.Forms.CheckBox();
            this.radioButtonRaid1 = new System.Windows.Forms.RadioButton();
            this.radioButtonRaid0 = new System.Windows.Forms.RadioButton();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.checkBoxPlr = new System.Windows.Forms.CheckBox();
            this.panelRebuild = new System.Windows.Forms.Panel();
            this.radioButtonLowPriority = new System.Windows.Forms.RadioButton();
            this.radioButtonHighPriority = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panelBlank = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.groupBoxSettings.SuspendLayout();
            this.panelRebuild.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxEnableDiskConfig
            // 
            this.checkBoxEnableDiskConfig.AutoSize = true;
            this.checkBoxEnableDiskConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxEnableDiskConfig.Location = new System.Drawing.Point(8, 46);
            this.checkBoxEnableDiskConfig.Name = "checkBoxEnableDiskConfig";
            this.checkBoxEnableDiskConfig.Padding = new System.Windows.Forms.Padding(4, 4, 4, 8);
            this.checkBoxEnableDiskConfig.Size = new System.Drawing.Size(390, 29);
            this.checkBoxEnableDiskConfig.TabIndex = 21;
            this.checkBoxEnableDiskConfig.Text = "Enable on disk storage";
            this.toolTip.SetToolTip(this.checkBoxEnableDiskConfig, resources.GetString("checkBoxEnableDiskConfig.ToolTip"));
            this.checkBoxEnableDiskConfig.UseVisualStyleBackColor = true;
            this.checkBoxEnableDiskConfig.CheckedChanged += new System.EventHandler(this.checkBoxEnableDiskConfig_CheckedChanged);
            // 
            // radioButtonRaid1
            // 
            this.radioButtonRaid1.AutoSize = true;
            this.radioButtonRaid1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonRaid1.Enabled = false;
            this.radioButtonRaid1.Location = new System.Drawing.Point(8, 125);
            this.radioButtonRaid1.Name = "radioButtonRaid1";
            this.radioButtonRaid1.Padding = new System.Windows.Forms.Padding(4);
            this.radioButtonRaid1.Size = new System.Drawing.Size(390, 25);
            this.radioButtonRaid1.TabIndex = 24;
            this.radioButtonRaid1.TabStop = true;
            this.radioButtonRaid1.Text = "RAID 1 - duplicate data to 2 disks simultaneously (mirroring)";
            this.radioButtonRaid1.UseVisualStyleBackColor = true;
            this.radioButtonRaid1.CheckedChanged += new System.EventHandler(this.radioButtonRaid_CheckedChanged);
            // 
            // radioButtonRaid0
            // 
            this.radioButtonRaid0.AutoSize = true;
            this.radioButtonRaid0.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonRaid0.Enabled = false;
            this.radioButtonRaid0.Location = new System.Drawing.Point(8, 100);
            this.radioButtonRaid0.Name = "radioButtonRaid0";
            this.radioButtonRaid0.Padding = new System.Windows.Forms.Padding(4);
            this.radioButtonRaid0.Size = new System.Drawing.Size(390, 25);
            this.radioButtonRaid0.TabIndex = 23;
            this.radioButtonRaid0.TabStop = true;
            this.radioButtonRaid0.Text = "RAID 0 - write across 2 disks (striping)";
            this.radioButtonRaid0.UseVisualStyleBackColor = true;
            this.radioButtonRaid0.CheckedChanged += new System.EventHandler(this.radioButtonRaid_CheckedChanged);
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.AutoSize = true;
            this.radioButtonNone.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonNone.Location = new System.Drawing.Point(8, 75);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Padding = new System.Windows.Forms.Padding(4);
            this.radioButtonNone.Size = new System.Drawing.Size(390, 25);
            this.radioButtonNone.TabIndex = 22;
            this.radioButtonNone.TabStop = true;
            this.radioButtonNone.Text = "No RAID - JBOD";
            this.radioButtonNone.UseVisualStyleBackColor = true;
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonRaid_CheckedChanged);
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSettings.Controls.Add(this.panelBottom);
            this.groupBoxSettings.Controls.Add(this.checkBoxPlr);
            this.groupBoxSettings.Controls.Add(this.panelRebuild);
            this.groupBoxSettings.Controls.Add(this.panelBlank);
            this.groupBoxSettings.Controls.Add(this.radioButtonRaid1);
            this.groupBoxSettings.Controls.Add(this.radioButtonRaid0);
            this.groupBoxSettings.Controls.Add(this.radioButtonNone);
            this.groupBoxSettings.Controls.Add(this.checkBoxEnableDiskConfig);
            this.groupBoxSettings.Controls.Add(this.label1);
            this.groupBoxSettings.Controls.Add(this.pictureBoxIcon);
            this.groupBoxSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxSettings.Location = new System.Drawing.Point(3, 8);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxSettings.Size = new System.Drawing.Size(406, 224);
            this.groupBoxSettings.TabIndex = 5;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "RAID Configuration";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBottom.Location = new System.Drawing.Point(8, 216);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(390, 12);
            this.panelBottom.TabIndex = 32;
            // 
            // checkBoxPlr
            // 
            this.checkBoxPlr.AutoSize = true;
            this.checkBoxPlr.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxPlr.Enabled = false;
            this.checkBoxPlr.Location = new System.Drawing.Point(8, 187);
            this.checkBoxPlr.Name = "checkBoxPlr";
            this.checkBoxPlr.Padding = new System.Windows.Forms.Padding(4, 4, 4, 8);
            this.checkBoxPlr.Size = new System.Drawing.Size(390, 29);
            this.checkBoxPlr.TabIndex = 34;
            this.checkBoxPlr.Text = "Enable Power Loss Reconciliation";
            this.checkBoxPlr.UseVisualStyleBackColor = true;
            this.checkBoxPlr.CheckedChanged += new System.EventHandler(this.checkBoxPlr_CheckedChanged);
            // 
            // panelRebuild
            // 
            this.panelRebuild.Controls.Add(this.radioButtonLowPriority);
            this.panelRebuild.Controls.Add(this.radioButtonHighPriority);
            this.panelRebuild.Controls.Add(this.label2);
            this.panelRebuild.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRebuild.Enabled = false;
            this.panelRebuild.Location = new System.Drawing.Point(8, 158);
            this.panelRebuild.Name = "panelRebuild";
            this.panelRebuild.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.panelRebuild.Size = new System.Drawing.Size(390, 29);
            this.panelRebuild.TabIndex = 31;
            // 
            // radioButtonLowPriority
            // 
            this.radioButtonLowPriority.AutoSize = true;
            this.radioButtonLowPriority.Location = new System.Drawing.Point(235, 6);
            this.radioButtonLowPriority.Name = "radioButtonLowPriority";
            this.radioButtonLowPriority.Size = new System.Drawing.Size(61, 17);
            this.radioButtonLowPriority.TabIndex = 2;
            this.radioButtonLowPriority.TabStop = true;
            this.radioButtonLowPriority.Text = "Rebuild";
            this.radioButtonLowPriority.UseVisualStyleBackColor = true;
            this.radioButtonLowPriority.CheckedChanged += new System.EventHandler(this.radioButtonRebuildPriority_CheckedChanged);
            // 
            // radioButtonHighPriority
            // 
            this.radioButtonHighPriority.AutoSize = true;
            this.radioButtonHighPriority.Location = new System.Drawing.Point(141, 6);
            this.radioButtonHighPriority.Name = "radioButtonHighPriority";
            this.radioButtonHighPriority.Size = new System.Drawing.Size(84, 17);
            this.radioButtonHighPriority.TabIndex = 1;
            this.radioButtonHighPriority.TabStop = true;
            this.radioButtonHighPriority.Text = "Host access";
            this.radioButtonHighPriority.UseVisualStyleBackColor = true;
            this.radioButtonHighPriority.CheckedChanged += new System.EventHandler(this.radioButtonRebuildPriority_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "RAID Rebuild Priority";
            // 
            // panelBlank
            // 
            this.panelBlank.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBlank.Location = new System.Drawing.Point(8, 150);
            this.panelBlank.Name = "panelBlank";
            this.panelBlank.Size = new System.Drawing.Size(390, 8);
            this.panelBlank.TabIndex = 33;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 21);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 4, 4, 8);
            this.label1.Size = new System.Drawing.Size(76, 25);
            this.label1.TabIndex = 20;
            this.label1.Text = "RAID Mode";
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
            // RaidControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSettings);
            this.Name = "RaidControl";
            this.Size = new System.Drawing.Size(417, 239);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.panelRebuild.ResumeLayout(false);
            this.panelRebuild.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.CheckBox checkBoxEnableDiskConfig;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.RadioButton radioButtonRaid1;
        private System.Windows.Forms.RadioButton radioButtonRaid0;
        private System.Windows.Forms.Panel panelRebuild;
        private System.Windows.Forms.RadioButton radioButtonLowPriority;
        private System.Windows.Forms.RadioButton radioButtonHighPriority;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelBlank;
        private System.Windows.Forms.CheckBox checkBoxPlr;
    }
}
