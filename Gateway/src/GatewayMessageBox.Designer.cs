namespace BeldeFen.Das.Gateway
{
    partial class GatewayMessageBox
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.borderPanelBackground = new BorderPanel();
            this.selectionButtonCancel = new SelectionButton();
            this.selectionButtonOk = new SelectionButton();
            this.pictureBoxWarn = new System.Windows.Forms.PictureBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.borderPanelBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarn)).BeginInit();
            this.SuspendLayout();
            // 
            // borderPanelBackground
            // 
            this.borderPanelBackground.BorderColour = System.Drawing.Color.Transparent;
            this.borderPanelBackground.Controls.Add(this.selectionButtonCancel);
            this.borderPanelBackground.Controls.Add(this.selectionButtonOk);
            this.borderPanelBackground.Controls.Add(this.pictureBoxWarn);
            this.borderPanelBackground.Controls.Add(this.labelMessage);
            this.borderPanelBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.borderPanelBackground.Location = new System.Drawing.Point(0, 0);
            this.borderPanelBackground.Margin = new System.Windows.Forms.Padding(0);
            this.borderPanelBackground.Name = "borderPanelBackground";
            this.borderPanelBackground.ShadeColour = System.Drawing.Color.Transparent;
            this.borderPanelBackground.Size = new System.Drawing.Size(346, 155);
            this.borderPanelBackground.TabIndex = 1;
            this.borderPanelBackground.UseShade = false;
            // 
            // selectionButtonCancel
            // 
            this.selectionButtonCancel.AutoSize = true;
            this.selectionButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.selectionButtonCancel.Location = new System.Drawing.Point(227, 113);
            this.selectionButtonCancel.Name = "selectionButtonCancel";
            this.selectionButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.selectionButtonCancel.TabIndex = 3;
            this.selectionButtonCancel.Text = "C";
            this.selectionButtonCancel.UseVisualStyleBackColor = true;
            // 
            // selectionButtonOk
            // 
            this.selectionButtonOk.AutoSize = true;
            this.selectionButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.selectionButtonOk.Location = new System.Drawing.Point(85, 113);
            this.selectionButtonOk.Name = "selectionButtonOk";
            this.selectionButtonOk.Size = new System.Drawing.Size(75, 23);
            this.selectionButtonOk.TabIndex = 2;
            this.selectionButtonOk.Text = "O";
            this.selectionButtonOk.UseVisualStyleBackColor = true;
            // 
            // pictureBoxWarn
            // 
            this.pictureBoxWarn.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxWarn.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxWarn.Name = "pictureBoxWarn";
            this.pictureBoxWarn.Size = new System.Drawing.Size(61, 50);
            this.pictureBoxWarn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxWarn.TabIndex = 1;
            this.pictureBoxWarn.TabStop = false;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMessage.Location = new System.Drawing.Point(82, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(29, 13);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "Wait";
            // 
            // GatewayMessageBox
            // 
            this.AcceptButton = this.selectionButtonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.selectionButtonCancel;
            this.ClientSize = new System.Drawing.Size(346, 155);
            this.ControlBox = false;
            this.Controls.Add(this.borderPanelBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GatewayMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Message Box";
            this.TopMost = true;
            this.borderPanelBackground.ResumeLayout(false);
            this.borderPanelBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarn)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelMessage;
        private BorderPanel borderPanelBackground;
        private System.Windows.Forms.PictureBox pictureBoxWarn;
        private SelectionButton selectionButtonOk;
        private SelectionButton selectionButtonCancel;
    }
}
