using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BeldeFen.Das.FlashEditor
{
    /// <summary>
    /// A button drawn as a shaded arrow. Rotation turns it clockwise from pointing up
    /// (90 points right, -90 left); its Text is drawn across the arrow.
    /// </summary>
    public class ArrowButton : Control
    {
        private int rotation;
        private bool arrowEnabled = true;
        private bool mouseOver;
        private bool pressed;
        private Color normalStartColor = Color.White;
        private Color normalEndColor = Color.Green;
        private Color hoverStartColor = Color.Green;
        private Color hoverEndColor = Color.White;

        public ArrowButton()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
            Size = new Size(64, 64);
        }

        /// <summary>Degrees clockwise from pointing up.</summary>
        [DefaultValue(0)]
        public int Rotation
        {
            get { return rotation; }
            set { rotation = value; Invalidate(); }
        }

        /// <summary>Draws the arrow; when false only the text shows.</summary>
        [DefaultValue(true)]
        public bool ArrowEnabled
        {
            get { return arrowEnabled; }
            set { arrowEnabled = value; Invalidate(); }
        }

        public Color NormalStartColor
        {
            get { return normalStartColor; }
            set { normalStartColor = value; Invalidate(); }
        }

        public Color NormalEndColor
        {
            get { return normalEndColor; }
            set { normalEndColor = value; Invalidate(); }
        }

        public Color HoverStartColor
        {
            get { return hoverStartColor; }
            set { hoverStartColor = value; Invalidate(); }
        }

        public Color HoverEndColor
        {
            get { return hoverEndColor; }
            set { hoverEndColor = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            mouseOver = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseOver = false;
            pressed = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressed = e.Button == MouseButtons.Left;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        /// <summary>The arrow outline, pointing up, scaled to the control and then rotated.</summary>
        private GraphicsPath ArrowPath()
        {
            float w = Width - 1, h = Height - 1;
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(new PointF[]
            {
                new PointF(w * 0.5f, 0),
                new PointF(w, h * 0.45f),
                new PointF(w * 0.72f, h * 0.45f),
                new PointF(w * 0.72f, h),
                new PointF(w * 0.28f, h),
                new PointF(w * 0.28f, h * 0.45f),
                new PointF(0, h * 0.45f)
            });
            using (Matrix m = new Matrix())
            {
                m.RotateAt(rotation, new PointF(w / 2f, h / 2f));
                path.Transform(m);
            }
            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width < 4 || Height < 4)
            {
                return;
            }
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            if (arrowEnabled)
            {
                Color start = mouseOver && Enabled ? hoverStartColor : normalStartColor;
                Color end = mouseOver && Enabled ? hoverEndColor : normalEndColor;
                if (!Enabled)
                {
                    start = ControlPaint.Light(SystemColors.ControlDark);
                    end = SystemColors.ControlDark;
                }
                using (GraphicsPath path = ArrowPath())
                {
                    if (pressed)
                    {
                        g.TranslateTransform(1, 1);
                    }
                    // The shading runs along the arrow, from its tail to its tip.
                    using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), end, start, rotation - 90f))
                    {
                        g.FillPath(brush, path);
                    }
                    using (Pen pen = new Pen(Enabled ? ControlPaint.Dark(normalEndColor == Color.White ? normalStartColor : normalEndColor) : SystemColors.ControlDark))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }

            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(g, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }
}
