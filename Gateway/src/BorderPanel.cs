using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BeldeFen.Das.Gateway
{
	/// <summary>
	/// Extension to Panel to support a border.
	/// </summary>
	public class BorderPanel : Panel
	{
		/// <summary>
		/// Transparent has zero alpha, so by default no border is drawn until BorderColour is set
		/// to a visible colour.
		/// </summary>
		private Color borderColour = Color.Transparent;
		private Color shadeColour = Color.Transparent;
		private bool useShade;

		public BorderPanel ()
		{
		}

		#region Properties

		public Color BorderColour
		{
			get { return borderColour; }
			set { borderColour = value; }
		}

		public Color ShadeColour
		{
			get { return shadeColour; }
			set { shadeColour = value; }
		}

		public bool UseShade
		{
			get { return useShade; }
			set { useShade = value; }
		}

		#endregion Properties

		/// <summary>
		/// Overriden OnPaint event for border drawing
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint (PaintEventArgs e)
		{
			// Do we use a shade?
			if (useShade)
			{
				// Gradient start/end points
				Point locationStart = new Point (0, 0);
				// The gradient runs top to bottom, from BackColor on the first row to ShadeColour
				// on the last. The fill stops one pixel short on the right and bottom, where the
				// border line sits.
				Point locationEnd = new Point (0, Height-1);

				// Create gradient brush
				using (LinearGradientBrush brush = new LinearGradientBrush (locationStart, locationEnd, BackColor, ShadeColour))
				{
					// Fill rect
					e.Graphics.FillRectangle (brush, 0, 0, Width-1, Height-1);
				}
			}

			// Just draw the border
			if (BorderColour.A > 0)
			{
				// Create pen and draw rectangle
				using (Pen pen = new Pen (BorderColour))
					e.Graphics.DrawRectangle (pen, 0, 0, Width-1, Height-1);
			}

			// Call base
			base.OnPaint (e);
		}
	}
}
