namespace BeldeFen.Das.ProductionProgrammer
{
    partial class ConfigureSummary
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
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelMode = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.labelFile = new System.Windows.Forms.Label();
            this.labelInstruction = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            this.labelHeader.Text = "Your product will be programmed as follows during the production process";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMode
            // 
            this.labelMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMode.Location = new System.Drawing.Point(2, 44);
            this.labelMode.Name = "labelMode";
            this.labelMode.Padding = new System.Windows.Forms.Padding(16, 32, 0, 0);
            this.labelMode.Size = new System.Drawing.Size(461, 53);
            this.labelMode.TabIndex = 15;
            this.labelMode.Text = "Mode of operation";
            // 
            // labelSerial
            // 
            this.labelSerial.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSerial.Location = new System.Drawing.Point(2, 97);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Padding = new System.Windows.Forms.Padding(16, 8, 0, 0);
            this.labelSerial.Size = new System.Drawing.Size(461, 36);
            this.labelSerial.TabIndex = 16;
            this.labelSerial.Text = "Serial";
            // 
            // labelFile
            // 
            this.labelFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFile.Location = new System.Drawing.Point(2, 133);
            this.labelFile.Name = "labelFile";
            this.labelFile.Padding = new System.Windows.Forms.Padding(16, 8, 0, 0);
            this.labelFile.Size = new System.Drawing.Size(461, 39);
            this.labelFile.TabIndex = 17;
            this.labelFile.Text = "File";
            // 
            // labelInstruction
            // 
            this.labelInstruction.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInstruction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInstruction.Location = new System.Drawing.Point(2, 172);
            this.labelInstruction.Name = "labelInstruction";
            this.labelInstruction.Padding = new System.Windows.Forms.Padding(16, 16, 0, 0);
            this.labelInstruction.Size = new System.Drawing.Size(461, 44);
            this.labelInstruction.TabIndex = 18;
            this.labelInstruction.Text = "Press Finish to save your changes, Cancel to abort or Back to modify your product" +
                " configuration";
            // 
            // ConfigureSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelInstruction);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.labelSerial);
            this.Controls.Add(this.labelMode);
            this.Controls.Add(this.labelHeader);
            this.Name = "ConfigureSummary";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Size = new System.Drawing.Size(465, 282);
            this.VisibleChanged += new System.EventHandler(this.ConfigureSummary_VisibleChanged);
            this.ParentChanged += new System.EventHandler(this.ConfigureSummary_ParentChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.Label labelSerial;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.Label labelInstruction;
    }
}
