/*
 * Draws a filled arrow pointing right, with the control's text inside it and, when Tick is set, a
 * tick image at the right end of the text area. The control paints all of itself in OnPaint, and
 * changing Text or Tick invalidates it so it is redrawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BeldeFen.Das.PluginSupport
{
    /// <summary>
    /// Title of a workflow step drawn on an arrow pointing to the step's instructions, with a tick
    /// when Tick is set.
    /// </summary>
    public class LabelArrow : UserControl
    {
        /// <summary>
        /// Horizontal length in pixels of the arrow's point, which is also kept free of text.
        /// </summary>
        private const int arrowDepth = 12;
        private bool tick = false;
        private Color arrowColour = Color.FromArgb(92, 150, 203);

        public LabelArrow()
            : base()
        {
            // Full custom painting with double buffering; ResizeRedraw redraws the whole arrow
            // when the size changes, not just the newly exposed part.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            ForeColor = Color.White;
        }

        [DefaultValue(false)]
        public bool Tick
        {
            get { return tick; }
            set { tick = value; Invalidate(); }
        }

        /// <summary>
        /// Shows Text in the designer and serialises it, which UserControl does not do by default.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // One is subtracted so the right and bottom points fall inside the client area.
            int w = Width - 1, h = Height - 1;
            // With Width 101 and Height 41, w is 100 and h is 40. The points are then (0,0),
            // (88,0), (100,20), (88,40) and (0,40).
            Point[] arrow = new Point[] {
                new Point(0, 0), new Point(w - arrowDepth, 0), new Point(w, h / 2),
                new Point(w - arrowDepth, h), new Point(0, h) };
            using (SolidBrush brush = new SolidBrush(arrowColour))
            {
                e.Graphics.FillPolygon(brush, arrow);
            }

            // The text area stops where the point starts. With w 100 it runs from x 6 with width
            // 82.
            Rectangle textArea = new Rectangle(6, 0, w - arrowDepth - 6, h);
            if (tick)
            {
                Image tickImage = Properties.Resources.Tick;
                e.Graphics.DrawImage(tickImage, textArea.Right - tickImage.Width, (h - tickImage.Height) / 2, tickImage.Width, tickImage.Height);
                // The text area is narrowed by the tick's width plus a 2 px gap, so the text does
                // not run under the tick. A 16 px tick takes the width from 82 to 64.
                textArea.Width -= tickImage.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, textArea, ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.WordBreak);
        }
    }
}
