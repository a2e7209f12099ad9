/*
 * Paints a panel with a diagonal gradient and a one-pixel border.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BeldeFen.Das.PluginSupport
{
    public class BorderPanel : Panel
    {
        private Color borderColour = SystemColors.ActiveBorder;
        /// <summary>
        /// Setters don't repaint; new colours show on the next paint.
        /// </summary>
        public Color BorderColour
        {
            get { return borderColour; }
            set { borderColour = value; }
        }

        private Color shadeColour = SystemColors.ControlLightLight;
        public Color ShadeColour
        {
            get { return shadeColour; }
            set { shadeColour = value; }
        }

        public BorderPanel()
            : base()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Gradient runs from BackColor top-left to ShadeColour bottom-right.
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(Width - 1, Height - 1), BackColor, ShadeColour))
            {
                e.Graphics.FillRectangle(brush, 0, 0, Width - 1, Height - 1);
            }
            using (Pen pen = new Pen(BorderColour))
            {
                // Width - 1 and Height - 1 keep the right and bottom border edges visible.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            // Called last, so Paint handlers draw over the gradient and border.
            base.OnPaint(e);
        }
    }
}
