namespace BeldeFen.Das.Gateway
{
	partial class OtherControl
	{
		private System.ComponentModel.IContainer components = null;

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
			this.panelContent = new System.Windows.Forms.Panel();
			this.checkBoxLargeDisks = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoPower = new System.Windows.Forms.CheckBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.checkBoxLargeDisks);
			this.panelContent.Controls.Add(this.checkBoxAutoPower);
			this.panelContent.Controls.Add(this.labelTitle);
			this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContent.Location = new System.Drawing.Point(0, 0);
			this.panelContent.Margin = new System.Windows.Forms.Padding(0);
			this.panelContent.Name = "panelContent";
			this.panelContent.Size = new System.Drawing.Size(431, 149);
			this.panelContent.TabIndex = 4;
			// 
			// checkBoxLargeDisks
			// 
			this.checkBoxLargeDisks.AutoSize = true;
			this.checkBoxLargeDisks.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkBoxLargeDisks.Location = new System.Drawing.Point(0, 62);
			this.checkBoxLargeDisks.Name = "checkBoxLargeDisks";
			this.checkBoxLargeDisks.Padding = new System.Windows.Forms.Padding(8);
			this.checkBoxLargeDisks.Size = new System.Drawing.Size(431, 33);
			this.checkBoxLargeDisks.TabIndex = 14;
			this.checkBoxLargeDisks.Text = "Large Disks";
			this.checkBoxLargeDisks.UseVisualStyleBackColor = true;
			this.checkBoxLargeDisks.CheckedChanged += new System.EventHandler(this.valueChanged);
			// 
			// checkBoxAutoPower
			// 
			this.checkBoxAutoPower.AutoSize = true;
			this.checkBoxAutoPower.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkBoxAutoPower.Location = new System.Drawing.Point(0, 29);
			this.checkBoxAutoPower.Name = "checkBoxAutoPower";
			this.checkBoxAutoPower.Padding = new System.Windows.Forms.Padding(8);
			this.checkBoxAutoPower.Size = new System.Drawing.Size(431, 33);
			this.checkBoxAutoPower.TabIndex = 13;
			this.checkBoxAutoPower.Text = "Auto Power";
			this.checkBoxAutoPower.UseVisualStyleBackColor = true;
			this.checkBoxAutoPower.CheckedChanged += new System.EventHandler(this.valueChanged);
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Padding = new System.Windows.Forms.Padding(4, 0, 0, 12);
			this.labelTitle.Size = new System.Drawing.Size(73, 29);
			this.labelTitle.TabIndex = 1;
			this.labelTitle.Text = "Other";
			// 
			// OtherControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panelContent);
			this.Name = "OtherControl";
			this.Size = new System.Drawing.Size(431, 149);
			this.Load += new System.EventHandler(this.WizardControl_Load);
			this.VisibleChanged += new System.EventHandler(this.WizardControl_VisibleChanged);
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panelContent;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.CheckBox checkBoxAutoPower;
		private System.Windows.Forms.CheckBox checkBoxLargeDisks;
	}
}
