/*
 * Shows an optional image docked left and a label filling the rest. InitialiseControls applies the
 * styling in a single layout pass, and Text is redirected to the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BeldeFen.Das.Gateway
{
	/// <summary>
	/// A warning line for the option and wizard pages: the branded warning image (when shown)
	/// beside the warning text.
	/// </summary>
	public class WarningControl : UserControl
	{
		private PictureBox pictureBoxWarning;
		private Label labelWarning;

		public WarningControl()
		{
			InitializeComponent();
		}

		public void InitialiseControls(bool showImage, Image image, Font font, string text)
		{
			SuspendLayout();

			// The image is hidden when none is given, even if showImage is true.
			pictureBoxWarning.Visible = showImage && (image != null);
			pictureBoxWarning.Image = image;
			if (image != null)
			{
				// Allows 8 pixels beyond the image width, so a 32-pixel image gives a 40-pixel
				// box.
				pictureBoxWarning.Width = image.Width + 8;
			}
			if (font != null)
			{
				labelWarning.Font = font;
			}
			Text = text;

			ResumeLayout();
		}

		public override string Text
		{
			// Falls back to base.Text while labelWarning has not yet been created.
			get { return (labelWarning != null) ? labelWarning.Text : base.Text; }
			set
			{
				if (labelWarning != null)
					labelWarning.Text = value;
				else
					base.Text = value;
			}
		}

		private void InitializeComponent()
		{
			this.pictureBoxWarning = new PictureBox();
			this.labelWarning = new Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxWarning
			// 
			this.pictureBoxWarning.BackColor = Color.Transparent;
			this.pictureBoxWarning.Dock = DockStyle.Left;
			this.pictureBoxWarning.Name = "pictureBoxWarning";
			this.pictureBoxWarning.Size = new Size(40, 48);
			this.pictureBoxWarning.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBoxWarning.TabStop = false;
			// 
			// labelWarning
			// 
			this.labelWarning.BackColor = Color.Transparent;
			this.labelWarning.Dock = DockStyle.Fill;
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Padding = new Padding(4, 0, 0, 0);
			this.labelWarning.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// WarningControl
			// 
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.labelWarning);
			this.Controls.Add(this.pictureBoxWarning);
			this.Name = "WarningControl";
			this.Size = new Size(431, 48);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
