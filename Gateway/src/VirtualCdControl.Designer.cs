namespace BeldeFen.Das.Gateway
{
	partial class VirtualCdControl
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
			this.panelButton = new System.Windows.Forms.Panel();
			this.buttonSave = new SelectionButton();
			this.panelWarnOuter = new System.Windows.Forms.Panel();
			this.warningControl = new WarningControl();
			this.panelOptions = new System.Windows.Forms.Panel();
			this.labelRemoveDescription = new System.Windows.Forms.Label();
			this.labelHideDescription = new System.Windows.Forms.Label();
			this.labelShowDescription = new System.Windows.Forms.Label();
			this.radioButtonHide = new System.Windows.Forms.RadioButton();
			this.radioButtonRemove = new System.Windows.Forms.RadioButton();
			this.radioButtonShow = new System.Windows.Forms.RadioButton();
			this.panelHeader = new System.Windows.Forms.Panel();
			this.labelDescription = new System.Windows.Forms.Label();
			this.panelContent.SuspendLayout();
			this.panelButton.SuspendLayout();
			this.panelWarnOuter.SuspendLayout();
			this.panelOptions.SuspendLayout();
			this.panelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.panelButton);
			this.panelContent.Controls.Add(this.panelWarnOuter);
			this.panelContent.Controls.Add(this.panelOptions);
			this.panelContent.Controls.Add(this.panelHeader);
			this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContent.Location = new System.Drawing.Point(0, 0);
			this.panelContent.Margin = new System.Windows.Forms.Padding(0);
			this.panelContent.Name = "panelContent";
			this.panelContent.Size = new System.Drawing.Size(431, 237);
			this.panelContent.TabIndex = 4;
			// 
			// panelButton
			// 
			this.panelButton.Controls.Add(this.buttonSave);
			this.panelButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButton.Location = new System.Drawing.Point(0, 172);
			this.panelButton.Name = "panelButton";
			this.panelButton.Size = new System.Drawing.Size(431, 33);
			this.panelButton.TabIndex = 16;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.AutoSize = true;
			this.buttonSave.Location = new System.Drawing.Point(328, 0);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(82, 23);
			this.buttonSave.TabIndex = 3;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// panelWarnOuter
			// 
			this.panelWarnOuter.Controls.Add(this.warningControl);
			this.panelWarnOuter.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelWarnOuter.Location = new System.Drawing.Point(0, 124);
			this.panelWarnOuter.Name = "panelWarnOuter";
			this.panelWarnOuter.Size = new System.Drawing.Size(431, 48);
			this.panelWarnOuter.TabIndex = 14;
			// 
			// warningControl
			// 
			this.warningControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.warningControl.Location = new System.Drawing.Point(0, 0);
			this.warningControl.Name = "warningControl";
			this.warningControl.Size = new System.Drawing.Size(431, 48);
			this.warningControl.TabIndex = 14;
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.labelRemoveDescription);
			this.panelOptions.Controls.Add(this.labelHideDescription);
			this.panelOptions.Controls.Add(this.labelShowDescription);
			this.panelOptions.Controls.Add(this.radioButtonHide);
			this.panelOptions.Controls.Add(this.radioButtonRemove);
			this.panelOptions.Controls.Add(this.radioButtonShow);
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptions.Location = new System.Drawing.Point(0, 21);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(431, 103);
			this.panelOptions.TabIndex = 16;
			// 
			// labelRemoveDescription
			// 
			this.labelRemoveDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelRemoveDescription.AutoSize = true;
			this.labelRemoveDescription.BackColor = System.Drawing.Color.Transparent;
			this.labelRemoveDescription.Location = new System.Drawing.Point(126, 69);
			this.labelRemoveDescription.Name = "labelRemoveDescription";
			this.labelRemoveDescription.Size = new System.Drawing.Size(101, 13);
			this.labelRemoveDescription.TabIndex = 3;
			this.labelRemoveDescription.Text = "Remove description";
			// 
			// labelHideDescription
			// 
			this.labelHideDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelHideDescription.AutoSize = true;
			this.labelHideDescription.BackColor = System.Drawing.Color.Transparent;
			this.labelHideDescription.Location = new System.Drawing.Point(126, 35);
			this.labelHideDescription.Name = "labelHideDescription";
			this.labelHideDescription.Size = new System.Drawing.Size(83, 13);
			this.labelHideDescription.TabIndex = 2;
			this.labelHideDescription.Text = "Hide description";
			// 
			// labelShowDescription
			// 
			this.labelShowDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelShowDescription.AutoSize = true;
			this.labelShowDescription.BackColor = System.Drawing.Color.Transparent;
			this.labelShowDescription.Location = new System.Drawing.Point(126, 3);
			this.labelShowDescription.Name = "labelShowDescription";
			this.labelShowDescription.Size = new System.Drawing.Size(88, 13);
			this.labelShowDescription.TabIndex = 1;
			this.labelShowDescription.Text = "Show description";
			// 
			// radioButtonHide
			// 
			this.radioButtonHide.AutoSize = true;
			this.radioButtonHide.Location = new System.Drawing.Point(3, 35);
			this.radioButtonHide.Name = "radioButtonHide";
			this.radioButtonHide.Size = new System.Drawing.Size(47, 17);
			this.radioButtonHide.TabIndex = 1;
			this.radioButtonHide.TabStop = true;
			this.radioButtonHide.Text = "Hide";
			this.radioButtonHide.UseVisualStyleBackColor = true;
			this.radioButtonHide.CheckedChanged += new System.EventHandler(this.changeMade);
			// 
			// radioButtonRemove
			// 
			this.radioButtonRemove.AutoSize = true;
			this.radioButtonRemove.Location = new System.Drawing.Point(3, 69);
			this.radioButtonRemove.Name = "radioButtonRemove";
			this.radioButtonRemove.Size = new System.Drawing.Size(65, 17);
			this.radioButtonRemove.TabIndex = 2;
			this.radioButtonRemove.TabStop = true;
			this.radioButtonRemove.Text = "Remove";
			this.radioButtonRemove.UseVisualStyleBackColor = true;
			this.radioButtonRemove.CheckedChanged += new System.EventHandler(this.changeMade);
			// 
			// radioButtonShow
			// 
			this.radioButtonShow.AutoSize = true;
			this.radioButtonShow.Location = new System.Drawing.Point(3, 3);
			this.radioButtonShow.Name = "radioButtonShow";
			this.radioButtonShow.Size = new System.Drawing.Size(52, 17);
			this.radioButtonShow.TabIndex = 0;
			this.radioButtonShow.TabStop = true;
			this.radioButtonShow.Text = "Show";
			this.radioButtonShow.UseVisualStyleBackColor = true;
			this.radioButtonShow.CheckedChanged += new System.EventHandler(this.changeMade);
			// 
			// panelHeader
			// 
			this.panelHeader.AutoSize = true;
			this.panelHeader.Controls.Add(this.labelDescription);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(431, 21);
			this.panelHeader.TabIndex = 17;
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.BackColor = System.Drawing.Color.Transparent;
			this.labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDescription.Location = new System.Drawing.Point(0, 0);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Padding = new System.Windows.Forms.Padding(4, 0, 0, 8);
			this.labelDescription.Size = new System.Drawing.Size(45, 21);
			this.labelDescription.TabIndex = 12;
			this.labelDescription.Text = "Explain";
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// VirtualCdControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panelContent);
			this.Name = "VirtualCdControl";
			this.Size = new System.Drawing.Size(431, 237);
			this.Load += new System.EventHandler(this.VirtualCdControl_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.VirtualCdControl_Layout);
			this.SizeChanged += new System.EventHandler(this.VirtualCdControl_SizeChanged);
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			this.panelButton.ResumeLayout(false);
			this.panelButton.PerformLayout();
			this.panelWarnOuter.ResumeLayout(false);
			this.panelOptions.ResumeLayout(false);
			this.panelOptions.PerformLayout();
			this.panelHeader.ResumeLayout(false);
			this.panelHeader.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panelContent;
		private SelectionButton buttonSave;
		private System.Windows.Forms.Label labelDescription;
		private WarningControl warningControl;
		private System.Windows.Forms.RadioButton radioButtonShow;
		private System.Windows.Forms.Panel panelButton;
		private System.Windows.Forms.Panel panelWarnOuter;
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.RadioButton radioButtonRemove;
		private System.Windows.Forms.RadioButton radioButtonHide;
		private System.Windows.Forms.Label labelRemoveDescription;
		private System.Windows.Forms.Label labelHideDescription;
		private System.Windows.Forms.Label labelShowDescription;
		private System.Windows.Forms.Panel panelHeader;
	}
}
