/*
 * Paints a form's background as a vertical gradient when branding enables an option watermark
 * image. The two gradient colours are derived from that watermark once, in the constructor, and
 * reused on every paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BeldeFen.Das.Gateway
{
	public class ShadedForm : Form
	{
		private System.ComponentModel.IContainer components;
		private bool useShade;
		private Color topColour;
		private Color bottomColour;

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
		}

		public ShadedForm()
		{
			InitializeComponent();

			Bitmap watermark = Gateway.GatewayBranding.Appearance.OptionWatermarkImage as Bitmap;
			// Shading needs both the branding flag and a watermark that is a Bitmap, so any other
			// image type turns it off.
			useShade = Gateway.GatewayBranding.Appearance.UseOptionWatermark && (null != watermark);
			if (useShade)
			{
				topColour = Gateway.TopShadeColour(watermark);
				bottomColour = Gateway.BottomShadeColour(watermark);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// When shading, base.OnPaint is skipped, so handlers attached to the Paint event are
			// not raised.
			if (useShade)
			{
				using (LinearGradientBrush gradient = new LinearGradientBrush(new Point(0, 0), new Point(0, Height - 1), topColour, bottomColour))
				{
					e.Graphics.FillRectangle(gradient, 0, 0, Width - 1, Height - 1);
				}
			}
			else
			{
				base.OnPaint(e);
			}
		}
	}
}
