/*
 * Shows a fixed wait dialog with no control box, whose message, colours, font and optional icon
 * come from Gateway branding. Each construction increments a shared static count. Hiding a dialog
 * disposes it and decrements the count, so UpdateInProgress reports whether any such dialog is
 * still open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BeldeFen.Das.Gateway
{
	public class ResetWaitDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelUpdating;
		private BorderPanel borderPanelBackground;
		private System.Windows.Forms.PictureBox pictureBoxIcon;

		// Number of wait dialogs currently open
		static int openDialogs;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.borderPanelBackground = new BorderPanel();
			this.labelUpdating = new System.Windows.Forms.Label();
			this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
			this.borderPanelBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// borderPanelBackground
			// 
			this.borderPanelBackground.BorderColour = System.Drawing.Color.Transparent;
			this.borderPanelBackground.Controls.Add(this.labelUpdating);
			this.borderPanelBackground.Controls.Add(this.pictureBoxIcon);
			this.borderPanelBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.borderPanelBackground.Location = new System.Drawing.Point(0, 0);
			this.borderPanelBackground.Margin = new System.Windows.Forms.Padding(0);
			this.borderPanelBackground.Name = "borderPanelBackground";
			this.borderPanelBackground.ShadeColour = System.Drawing.Color.Transparent;
			this.borderPanelBackground.Size = new System.Drawing.Size(341, 85);
			this.borderPanelBackground.TabIndex = 1;
			this.borderPanelBackground.UseShade = false;
			// 
			// labelUpdating
			// 
			this.labelUpdating.BackColor = System.Drawing.Color.Transparent;
			this.labelUpdating.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelUpdating.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelUpdating.Location = new System.Drawing.Point(31, 0);
			this.labelUpdating.Name = "labelMessage";
			this.labelUpdating.Size = new System.Drawing.Size(310, 85);
			this.labelUpdating.TabIndex = 0;
			this.labelUpdating.Text = "Wait";
			this.labelUpdating.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBoxIcon
			// 
			this.pictureBoxIcon.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxIcon.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBoxIcon.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxIcon.Name = "pictureBoxIcon";
			this.pictureBoxIcon.Size = new System.Drawing.Size(31, 85);
			this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxIcon.TabIndex = 1;
			this.pictureBoxIcon.TabStop = false;
			this.pictureBoxIcon.Visible = false;
			// 
			// ResetWaitDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(341, 85);
			this.ControlBox = false;
			this.Controls.Add(this.borderPanelBackground);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ResetWaitDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "WaitDialog";
			this.borderPanelBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public ResetWaitDialog(String waitMessage)
		{
			InitializeComponent();

			Font = Gateway.GatewayBranding.Appearance.DefaultFont;
			Text = Gateway.GatewayBranding.Appearance.TitleBarText;
			BackColor = Gateway.GatewayBranding.Appearance.MarginColour;
			ForeColor = Gateway.GatewayBranding.Appearance.ForegroundColour;

			Gateway.SetWatermarkShade(borderPanelBackground, Gateway.GatewayBranding.Appearance.WatermarkImage as Bitmap, Gateway.GatewayBranding.Appearance.UseWatermark, Gateway.GatewayBranding.Appearance.HeaderColour);

			labelUpdating.Text = waitMessage;

			if (Gateway.GatewayBranding.Setup.WaitImage != null)
			{
				pictureBoxIcon.Visible = true;

				pictureBoxIcon.Image = Gateway.GatewayBranding.Setup.WaitImage;
				pictureBoxIcon.Width = pictureBoxIcon.Image.Width + 24;

				// Treats the font height as the width of one space to estimate how many trailing
				// spaces offset the docked icon; for example, a 40-pixel image makes the width 64,
				// and with FontHeight 16 that pads 4 spaces.
				int chars = (int)Math.Ceiling((((float)pictureBoxIcon.Width) / ((float)FontHeight)));

				labelUpdating.Text = waitMessage.PadRight(waitMessage.Length + chars, ' ');
			}
			else
			{
				pictureBoxIcon.Visible = false;
				labelUpdating.Text = waitMessage;
			}

			openDialogs++;
		}

		public String Message
		{
			get
			{
				return labelUpdating.Text;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (!Visible && !IsDisposed)
			{
				// Hiding is final: the form disposes itself here instead of passing the change to
				// the base handler.
				Dispose();

				// Guarding the decrement keeps the count from dropping below zero.
				if (UpdateInProgress)
				{
					--openDialogs;
				}
			}
			else
			{
				base.OnVisibleChanged(e);
			}
		}

		public static bool UpdateInProgress
		{
			get
			{
				return (ResetWaitDialog.openDialogs > 0);
			}
		}
		
	}
}
