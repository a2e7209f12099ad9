using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.Gateway.Core;

namespace BeldeFen.Das.Gateway
{
	/// <summary>
	/// Control containing an embedded disk manager button.  Used as a wizard page when starting manager automatically.
	/// </summary>
    public class DiskManagerControl : WizardControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Panel containing main decription panel.
        /// </summary>
        private System.Windows.Forms.Panel panelContent;
        /// <summary>
        /// Instance of a disk manager enabled button.
        /// </summary>
        private DiskManagerButton diskManagerButton;
        /// <summary>
        /// Label to indicate subject of the control
        /// </summary>
        private System.Windows.Forms.Label labelTitle;
        /// <summary>
        /// Label on the format page giving an overview of the process.
        /// </summary>
        private System.Windows.Forms.Label labelOverview;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent = new System.Windows.Forms.Panel();
            this.diskManagerButton = new DiskManagerButton();
            this.labelOverview = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.diskManagerButton);
            this.panelContent.Controls.Add(this.labelOverview);
            this.panelContent.Controls.Add(this.labelTitle);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Margin = new System.Windows.Forms.Padding(0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(431, 155);
            this.panelContent.TabIndex = 4;
            // 
            // diskManagerButton
            // 
            this.diskManagerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.diskManagerButton.AutoSize = true;
            this.diskManagerButton.BackColor = System.Drawing.Color.Transparent;
            this.diskManagerButton.Location = new System.Drawing.Point(208, 32);
            this.diskManagerButton.Name = "diskManagerButton";
            this.diskManagerButton.Size = new System.Drawing.Size(80, 23);
            this.diskManagerButton.TabIndex = 7;
            this.diskManagerButton.Text = "Format";
            this.diskManagerButton.UseVisualStyleBackColor = true;
            // 
            // labelOverview
            // 
            this.labelOverview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOverview.Location = new System.Drawing.Point(4, 33);
            this.labelOverview.Name = "labelOverview";
            this.labelOverview.Size = new System.Drawing.Size(276, 105);
            this.labelOverview.TabIndex = 2;
            this.labelOverview.Text = "Overview";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(3, 0, 0, 12);
            this.labelTitle.Size = new System.Drawing.Size(95, 29);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Complete";
            // 
            // DiskManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelContent);
            this.Name = "DiskManagerControl";
            this.Size = new System.Drawing.Size(431, 155);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);

        }

		#region Constructors

        /// <summary>
		/// Private constructor used for design support only.
		/// </summary>
		private DiskManagerControl()
		{
			InitializeComponent();

            SuspendLayout();

            this.Font = Gateway.GatewayBranding.Appearance.DefaultFont;

            labelTitle.Font = Gateway.GatewayBranding.Appearance.TitleFont;
            labelTitle.Text = Gateway.GatewayBranding.Setup.Wizard.Format.Header;
            labelOverview.Text = Gateway.GatewayBranding.Setup.Wizard.Format.Description;

            diskManagerButton.ProcessComplete += new EventHandler(diskManagerButton_ProcessComplete);

            // When the disk operation runs automatically, the button is hidden and DoAutoProcess
            // starts it instead.
            diskManagerButton.Visible = !Gateway.GatewayBranding.Setup.Wizard.Format.AutoRunDiskOperation;

            // Widths are only final after docking, so sizes are recomputed on load and again
            // whenever the page is shown.
            VisibleChanged += new EventHandler(DiskManagerControl_VisibleChanged);
            Load += new EventHandler(DiskManagerControl_Load);

            ResumeLayout();
		}

        /// <summary>
        /// Sets button position and label width to see the entire label and button.
        /// </summary>
        private void ResizeControls()
        {
            // This needs the button to have a parent, which is panelContent from
            // InitializeComponent. With width 431 and button width 80, Left = 343.
            diskManagerButton.Left = diskManagerButton.Parent.Width - diskManagerButton.Width - 8;
            // With label Left 4, the width is 343 - 4 - 8 = 331 when the button is visible. It
            // stretches to 431 - 4 - 8 = 419 when the button is hidden.
            labelOverview.Width = diskManagerButton.Visible ? diskManagerButton.Left - labelOverview.Left - 8 : diskManagerButton.Parent.Width - labelOverview.Left - 8;
        }

        /// <summary>
        /// void control load event.  Calls ResizeControls when control items have aligned.
        /// </summary>
        private void DiskManagerControl_Load(object sender, EventArgs e)
        {
            ResizeControls();
        }

        /// <summary>
        /// Stars the disk manager when the control is visible in the wizard.  Called from the configuration wizard when this control becomes the active control.
        /// </summary>
        public override void DoAutoProcess()
        {
            if (Gateway.GatewayBranding.Setup.Wizard.Format.AutoRunDiskOperation)
            {
                // Pending window messages are processed first so the page is drawn before the disk
                // manager starts.
                Application.DoEvents();
                diskManagerButton.StartDiskManager();
            }
        }

        /// <summary>
        /// Calls ResizeControls if the control visibility has been changed - happens when activated in the configuration wizard.
        /// </summary>
        private void DiskManagerControl_VisibleChanged(object sender, EventArgs e)
        {
            ResizeControls();
        }

        /// <summary>
        /// Occurs when an attached DiskManagerButton completes the disk manager process.
        /// This can only happen if either the 'Format' button is clicked or the disk management process is running automatically.  In either case the
        /// wizard can then proceed to the next stage.
        /// </summary>
        public event EventHandler ProcessComplete;

        /// <summary>
        /// ProcessComplete event handler.  Passed through from the associated diskManagerButton element.
        /// </summary>
        private void diskManagerButton_ProcessComplete(object sender, EventArgs e)
        {
            // With no subscribers, completion is silently dropped.
            if (ProcessComplete != null)
            {
                ProcessComplete(this, EventArgs.Empty);
            }
        }

		/// <summary>
		/// Disk manager enabled constructor.  Associates passed device with embedded diskmanagerbutton.
		/// </summary>
		/// <param name="device">Device for use with embedded diskmanagerbutton.</param>
		public DiskManagerControl(BritetorDevice device) : this()
		{
			diskManagerButton.Device = device;
		}
		#endregion

        /// <summary>
        /// Disables the cancel button on the configuration wizard if the disk manager will run automatically.
        /// </summary>
        public override bool HideCancel
        {
            // Cancel is hidden while formatting runs automatically, because nothing on the page
            // lets the user stop it.
            get { return Gateway.GatewayBranding.Setup.Wizard.Format.AutoRunDiskOperation; }
        }
    }
}
