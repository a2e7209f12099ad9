namespace BeldeFen.Das.Gateway
{
    partial class GatewayForm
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "GatewayForm";
        }

        /// <summary>
        /// Gives the form the application's branded title, icon, font and colours.
        /// </summary>
        private void BrandForm()
        {
            this.Text = Gateway.GatewayBranding.Appearance.TitleBarText;
            this.Icon = Gateway.GatewayBranding.Appearance.GatewayIcon;
            this.Font = Gateway.GatewayBranding.Appearance.DefaultFont;
            this.ForeColor = Gateway.GatewayBranding.Appearance.ForegroundColour;
        }
    }
}
