namespace BeldeFen.Das.ProductionProgrammer
{
    partial class ConfigureMode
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
            this.checkBoxAutoProgram = new System.Windows.Forms.CheckBox();
            this.labelSingle = new System.Windows.Forms.Label();
            this.labelSingleOrMultiple = new System.Windows.Forms.Label();
            this.radioButtonImageProgrammed = new System.Windows.Forms.RadioButton();
            this.radioButtonImageBlank = new System.Windows.Forms.RadioButton();
            this.radioButtonFirmwareProgrammed = new System.Windows.Forms.RadioButton();
            this.radioButtonImageBlankSerial = new System.Windows.Forms.RadioButton();
            this.radioButtonProgrammedSerial = new System.Windows.Forms.RadioButton();
            this.labelHeader = new System.Windows.Forms.Label();
            this.groupBoxModes = new System.Windows.Forms.GroupBox();
            this.labelROMConfig = new System.Windows.Forms.Label();
            this.groupBoxModes.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxAutoProgram
            // 
            this.checkBoxAutoProgram.AutoSize = true;
            this.checkBoxAutoProgram.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxAutoProgram.Location = new System.Drawing.Point(2, 44);
            this.checkBoxAutoProgram.Name = "checkBoxAutoProgram";
            this.checkBoxAutoProgram.Padding = new System.Windows.Forms.Padding(12, 12, 0, 8);
            this.checkBoxAutoProgram.Size = new System.Drawing.Size(461, 37);
            this.checkBoxAutoProgram.TabIndex = 5;
            this.checkBoxAutoProgram.Text = "Automatically program the device when attached to PC";
            this.checkBoxAutoProgram.UseVisualStyleBackColor = true;
            this.checkBoxAutoProgram.CheckedChanged += new System.EventHandler(this.checkBoxAutoProgram_CheckedChanged);
            // 
            // labelSingle
            // 
            this.labelSingle.AutoSize = true;
            this.labelSingle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSingle.Location = new System.Drawing.Point(3, 16);
            this.labelSingle.Name = "labelSingle";
            this.labelSingle.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.labelSingle.Size = new System.Drawing.Size(123, 13);
            this.labelSingle.TabIndex = 12;
            this.labelSingle.Text = "Single device only";
            // 
            // labelSingleOrMultiple
            // 
            this.labelSingleOrMultiple.AutoSize = true;
            this.labelSingleOrMultiple.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSingleOrMultiple.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSingleOrMultiple.Location = new System.Drawing.Point(3, 79);
            this.labelSingleOrMultiple.Name = "labelSingleOrMultiple";
            this.labelSingleOrMultiple.Padding = new System.Windows.Forms.Padding(12, 12, 0, 0);
            this.labelSingleOrMultiple.Size = new System.Drawing.Size(224, 25);
            this.labelSingleOrMultiple.TabIndex = 13;
            this.labelSingleOrMultiple.Text = "Single or multiple devices supported";
            // 
            // radioButtonImageProgrammed
            // 
            this.radioButtonImageProgrammed.AutoSize = true;
            this.radioButtonImageProgrammed.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonImageProgrammed.Location = new System.Drawing.Point(3, 129);
            this.radioButtonImageProgrammed.Name = "radioButtonImageProgrammed";
            this.radioButtonImageProgrammed.Padding = new System.Windows.Forms.Padding(48, 8, 0, 0);
            this.radioButtonImageProgrammed.Size = new System.Drawing.Size(455, 25);
            this.radioButtonImageProgrammed.TabIndex = 11;
            this.radioButtonImageProgrammed.TabStop = true;
            this.radioButtonImageProgrammed.Text = "Update flash image on pre-programmed devices";
            this.radioButtonImageProgrammed.UseVisualStyleBackColor = true;
            this.radioButtonImageProgrammed.CheckedChanged += new System.EventHandler(this.radioButtonImageProgrammed_CheckedChanged);
            // 
            // radioButtonImageBlank
            // 
            this.radioButtonImageBlank.AutoSize = true;
            this.radioButtonImageBlank.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonImageBlank.Location = new System.Drawing.Point(3, 104);
            this.radioButtonImageBlank.Name = "radioButtonImageBlank";
            this.radioButtonImageBlank.Padding = new System.Windows.Forms.Padding(48, 8, 0, 0);
            this.radioButtonImageBlank.Size = new System.Drawing.Size(455, 25);
            this.radioButtonImageBlank.TabIndex = 9;
            this.radioButtonImageBlank.TabStop = true;
            this.radioButtonImageBlank.Text = "Program flash image on blank devices";
            this.radioButtonImageBlank.UseVisualStyleBackColor = true;
            this.radioButtonImageBlank.CheckedChanged += new System.EventHandler(this.radioButtonImageBlank_CheckedChanged);
            // 
            // radioButtonFirmwareProgrammed
            // 
            this.radioButtonFirmwareProgrammed.AutoSize = true;
            this.radioButtonFirmwareProgrammed.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonFirmwareProgrammed.Location = new System.Drawing.Point(3, 154);
            this.radioButtonFirmwareProgrammed.Name = "radioButtonFirmwareProgrammed";
            this.radioButtonFirmwareProgrammed.Padding = new System.Windows.Forms.Padding(48, 8, 0, 0);
            this.radioButtonFirmwareProgrammed.Size = new System.Drawing.Size(455, 25);
            this.radioButtonFirmwareProgrammed.TabIndex = 10;
            this.radioButtonFirmwareProgrammed.TabStop = true;
            this.radioButtonFirmwareProgrammed.Text = "Update firmware only on pre-programmed devices";
            this.radioButtonFirmwareProgrammed.UseVisualStyleBackColor = true;
            this.radioButtonFirmwareProgrammed.CheckedChanged += new System.EventHandler(this.radioButtonFirmwareProgrammed_CheckedChanged);
            // 
            // radioButtonImageBlankSerial
            // 
            this.radioButtonImageBlankSerial.AutoSize = true;
            this.radioButtonImageBlankSerial.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonImageBlankSerial.Location = new System.Drawing.Point(3, 29);
            this.radioButtonImageBlankSerial.Name = "radioButtonImageBlankSerial";
            this.radioButtonImageBlankSerial.Padding = new System.Windows.Forms.Padding(48, 8, 0, 0);
            this.radioButtonImageBlankSerial.Size = new System.Drawing.Size(455, 25);
            this.radioButtonImageBlankSerial.TabIndex = 7;
            this.radioButtonImageBlankSerial.TabStop = true;
            this.radioButtonImageBlankSerial.Text = "Program flash image on blank device and update USB serial number";
            this.radioButtonImageBlankSerial.UseVisualStyleBackColor = true;
            this.radioButtonImageBlankSerial.CheckedChanged += new System.EventHandler(this.radioButtonImageBlankSerial_CheckedChanged);
            // 
            // radioButtonProgrammedSerial
            // 
            this.radioButtonProgrammedSerial.AutoSize = true;
            this.radioButtonProgrammedSerial.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonProgrammedSerial.Location = new System.Drawing.Point(3, 54);
            this.radioButtonProgrammedSerial.Name = "radioButtonProgrammedSerial";
            this.radioButtonProgrammedSerial.Padding = new System.Windows.Forms.Padding(48, 8, 0, 0);
            this.radioButtonProgrammedSerial.Size = new System.Drawing.Size(455, 25);
            this.radioButtonProgrammedSerial.TabIndex = 8;
            this.radioButtonProgrammedSerial.TabStop = true;
            this.radioButtonProgrammedSerial.Text = "Update USB serial number only on pre-programmed device";
            this.radioButtonProgrammedSerial.UseVisualStyleBackColor = true;
            this.radioButtonProgrammedSerial.CheckedChanged += new System.EventHandler(this.radioButtonProgrammedSerial_CheckedChanged);
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.White;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Location = new System.Drawing.Point(2, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new System.Windows.Forms.Padding(8);
            this.labelHeader.Size = new System.Drawing.Size(461, 44);
            this.labelHeader.TabIndex = 14;
            this.labelHeader.Text = "Configure the information to be written to the device when it is programmed\r\nSome" +
                " modes will allow multiple devices to be attached and programmed together";
            // 
            // groupBoxModes
            // 
            this.groupBoxModes.Controls.Add(this.labelROMConfig);
            this.groupBoxModes.Controls.Add(this.radioButtonFirmwareProgrammed);
            this.groupBoxModes.Controls.Add(this.radioButtonImageProgrammed);
            this.groupBoxModes.Controls.Add(this.radioButtonImageBlank);
            this.groupBoxModes.Controls.Add(this.labelSingleOrMultiple);
            this.groupBoxModes.Controls.Add(this.radioButtonProgrammedSerial);
            this.groupBoxModes.Controls.Add(this.radioButtonImageBlankSerial);
            this.groupBoxModes.Controls.Add(this.labelSingle);
            this.groupBoxModes.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxModes.Location = new System.Drawing.Point(2, 81);
            this.groupBoxModes.Name = "groupBoxModes";
            this.groupBoxModes.Size = new System.Drawing.Size(461, 194);
            this.groupBoxModes.TabIndex = 15;
            this.groupBoxModes.TabStop = false;
            // 
            // labelROMConfig
            // 
            this.labelROMConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelROMConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelROMConfig.Location = new System.Drawing.Point(3, 179);
            this.labelROMConfig.Name = "labelROMConfig";
            this.labelROMConfig.Padding = new System.Windows.Forms.Padding(12, 12, 0, 0);
            this.labelROMConfig.Size = new System.Drawing.Size(455, 44);
            this.labelROMConfig.TabIndex = 14;
            this.labelROMConfig.Text = "Note: if you wish to  program device configuration without a patch, simply creat" +
                "e a patch image containing only configuration information in Flash Editor";
            this.labelROMConfig.Visible = false;
            // 
            // ConfigureMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxModes);
            this.Controls.Add(this.checkBoxAutoProgram);
            this.Controls.Add(this.labelHeader);
            this.Name = "ConfigureMode";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Size = new System.Drawing.Size(465, 282);
            this.VisibleChanged += new System.EventHandler(this.ConfigureMode_VisibleChanged);
            this.groupBoxModes.ResumeLayout(false);
            this.groupBoxModes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxAutoProgram;
        private System.Windows.Forms.Label labelSingle;
        private System.Windows.Forms.Label labelSingleOrMultiple;
        private System.Windows.Forms.RadioButton radioButtonImageProgrammed;
        private System.Windows.Forms.RadioButton radioButtonImageBlank;
        private System.Windows.Forms.RadioButton radioButtonFirmwareProgrammed;
        private System.Windows.Forms.RadioButton radioButtonImageBlankSerial;
        private System.Windows.Forms.RadioButton radioButtonProgrammedSerial;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.GroupBox groupBoxModes;
        private System.Windows.Forms.Label labelROMConfig;
    }
}
