namespace BeldeFen.Das.PluginSupport
{
    partial class PluginSupport
    {
        private System.ComponentModel.IContainer components = null;
        protected BorderPanel panelTop;
        protected System.Windows.Forms.Panel panelContents;
        protected System.Windows.Forms.Panel panelLogo;
        protected System.Windows.Forms.ToolStrip toolStripDummy;
        private System.Windows.Forms.PictureBox pictureBoxHeader;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelTop (49 high) takes the top edge with the logo panel on its right; the empty
        /// tool strip fills the rest of it as the background behind the plug-in's menu and tool
        /// bar. panelContents fills the remainder.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new BorderPanel();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.pictureBoxHeader = new System.Windows.Forms.PictureBox();
            this.toolStripDummy = new System.Windows.Forms.ToolStrip();
            this.panelContents = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.panelLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.White;
            this.panelTop.BorderColour = System.Drawing.Color.FromArgb(92, 150, 203);
            this.panelTop.ShadeColour = System.Drawing.Color.FromArgb(235, 242, 252);
            this.panelTop.Controls.Add(this.toolStripDummy);
            this.panelTop.Controls.Add(this.panelLogo);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(500, 49);
            this.panelTop.TabIndex = 0;
            // 
            // panelLogo
            // 
            this.panelLogo.BackColor = System.Drawing.Color.Transparent;
            this.panelLogo.Controls.Add(this.pictureBoxHeader);
            this.panelLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLogo.Location = new System.Drawing.Point(348, 0);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(152, 49);
            this.panelLogo.TabIndex = 1;
            // 
            // pictureBoxHeader
            // 
            this.pictureBoxHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxHeader.Image = global::BeldeFen.Das.PluginSupport.Properties.Resources.StandardHeader;
            this.pictureBoxHeader.Name = "pictureBoxHeader";
            this.pictureBoxHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxHeader.TabStop = false;
            // 
            // toolStripDummy
            // 
            this.toolStripDummy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripDummy.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripDummy.Name = "toolStripDummy";
            this.toolStripDummy.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStripDummy.TabIndex = 2;
            this.toolStripDummy.TabStop = false;
            // 
            // panelContents
            // 
            this.panelContents.BackColor = System.Drawing.Color.FromArgb(215, 222, 255);
            this.panelContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContents.Location = new System.Drawing.Point(0, 49);
            this.panelContents.Name = "panelContents";
            this.panelContents.Size = new System.Drawing.Size(500, 351);
            this.panelContents.TabIndex = 1;
            // 
            // PluginSupport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContents);
            this.Controls.Add(this.panelTop);
            this.Name = "PluginSupport";
            this.Size = new System.Drawing.Size(500, 400);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
