namespace BeldeFen.Das.Gateway
{
    partial class InitialiseAuthenticationControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.buttonOption = new SelectionButton();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelInitialisePrompt = new System.Windows.Forms.Label();
            this.panelContent = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxReenter = new System.Windows.Forms.TextBox();
            this.labelReenter = new System.Windows.Forms.Label();
            this.warningControl = new WarningControl();
            this.panelTop = new System.Windows.Forms.Panel();
            this.pictureBoxLock = new System.Windows.Forms.PictureBox();
            this.panelContent.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLock)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOption
            // 
            this.buttonOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOption.AutoSize = true;
            this.buttonOption.Location = new System.Drawing.Point(383, 180);
            this.buttonOption.Name = "buttonOption";
            this.buttonOption.Size = new System.Drawing.Size(82, 23);
            this.buttonOption.TabIndex = 2;
            this.buttonOption.Text = "Go";
            this.buttonOption.Click += new System.EventHandler(this.buttonOption_Click);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(117, 4);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(361, 20);
            this.textBoxPassword.TabIndex = 0;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPassword_KeyPress);
            // 
            // labelInitialisePrompt
            // 
            this.labelInitialisePrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInitialisePrompt.Location = new System.Drawing.Point(62, 3);
            this.labelInitialisePrompt.Name = "labelInitialisePrompt";
            this.labelInitialisePrompt.Size = new System.Drawing.Size(424, 44);
            this.labelInitialisePrompt.TabIndex = 0;
            this.labelInitialisePrompt.Text = "No passwords.";
            this.labelInitialisePrompt.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.buttonOption);
            this.panelContent.Controls.Add(this.panelMain);
            this.panelContent.Controls.Add(this.panelTop);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Margin = new System.Windows.Forms.Padding(0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(486, 207);
            this.panelContent.TabIndex = 4;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.textBoxPassword);
            this.panelMain.Controls.Add(this.labelPassword);
            this.panelMain.Controls.Add(this.textBoxReenter);
            this.panelMain.Controls.Add(this.labelReenter);
            this.panelMain.Controls.Add(this.warningControl);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMain.Location = new System.Drawing.Point(0, 60);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(486, 118);
            this.panelMain.TabIndex = 0;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(5, 7);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(53, 13);
            this.labelPassword.TabIndex = 3;
            this.labelPassword.Text = "Password";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxReenter
            // 
            this.textBoxReenter.Location = new System.Drawing.Point(117, 37);
            this.textBoxReenter.Name = "textBoxReenter";
            this.textBoxReenter.PasswordChar = '*';
            this.textBoxReenter.Size = new System.Drawing.Size(361, 20);
            this.textBoxReenter.TabIndex = 1;
            this.textBoxReenter.UseSystemPasswordChar = true;
            this.textBoxReenter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPassword_KeyPress);
            // 
            // labelReenter
            // 
            this.labelReenter.AutoSize = true;
            this.labelReenter.Location = new System.Drawing.Point(5, 40);
            this.labelReenter.Name = "labelReenter";
            this.labelReenter.Size = new System.Drawing.Size(48, 13);
            this.labelReenter.TabIndex = 4;
            this.labelReenter.Text = "Re-enter";
            this.labelReenter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // warningControl
            // 
            this.warningControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.warningControl.BackColor = System.Drawing.Color.Transparent;
            this.warningControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.warningControl.Location = new System.Drawing.Point(3, 68);
            this.warningControl.Name = "warningControl";
            this.warningControl.Size = new System.Drawing.Size(475, 48);
            this.warningControl.TabIndex = 2;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.pictureBoxLock);
            this.panelTop.Controls.Add(this.labelInitialisePrompt);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(486, 60);
            this.panelTop.TabIndex = 14;
            // 
            // pictureBoxLock
            // 
            this.pictureBoxLock.BackgroundImage = global::BeldeFen.Das.Gateway.Properties.Resources.Unlocked;
            this.pictureBoxLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxLock.Location = new System.Drawing.Point(2, 1);
            this.pictureBoxLock.Name = "pictureBoxLock";
            this.pictureBoxLock.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxLock.TabIndex = 3;
            this.pictureBoxLock.TabStop = false;
            // 
            // InitialiseAuthenticationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelContent);
            this.Name = "InitialiseAuthenticationControl";
            this.Size = new System.Drawing.Size(486, 207);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLock)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelInitialisePrompt;
        private SelectionButton buttonOption;
        private System.Windows.Forms.PictureBox pictureBoxLock;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.TextBox textBoxReenter;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelReenter;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelTop;
        private WarningControl warningControl;
    }
}
