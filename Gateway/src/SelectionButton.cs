/*
 * A Button that takes its look from the Gateway branding appearance once it is laid out outside
 * the designer. The constructor wires the mouse enter and leave handlers. InitLayout then calls
 * BrandButton, which picks the FlatStyle and, for the bitmap style, sets up a stretched background
 * image and a mirrored copy for hover. The hover handlers, the click override and the BackColor
 * setter all check useBitmap, so their behaviour depends on what branding chose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
 
using BeldeFen.Das.Gateway;

namespace BeldeFen.Das.Gateway
{
    public class SelectionButton : Button
    {
        /// <summary>
        /// Set to true only when branding asks for the bitmap style.
        /// </summary>
        private bool useBitmap = false;
        /// <summary>
        /// Copy of the branding bitmap mirrored top to bottom and shown while the mouse is over the
        /// button. It stays null when no bitmap is configured.
        /// </summary>
        private Image alternateImage = null;

        public SelectionButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Branding is skipped in the designer, so the design surface shows a plain button.
        /// </summary>
        protected override void InitLayout()
        {
            if (!DesignMode)
            {
                BrandButton();
            }
            base.InitLayout();
        }

        private void BrandButton()
        {
            if (!DesignMode)
            {
                SuspendLayout();

                // Styles not listed here leave FlatStyle at its current value.
                switch (Gateway.GatewayBranding.Appearance.WindowsButtonStyle)
                {
                    case BrandingWindowAppearance.ButtonStyle.Flat:
                        FlatStyle = FlatStyle.Flat;
                        break;
                    case BrandingWindowAppearance.ButtonStyle.Popup:
                        FlatStyle = FlatStyle.Popup;
                        break;
                    case BrandingWindowAppearance.ButtonStyle.Standard:
                        FlatStyle = FlatStyle.Standard;
                        break;
                    case BrandingWindowAppearance.ButtonStyle.System:
                        FlatStyle = FlatStyle.System;
                        break;
                    case BrandingWindowAppearance.ButtonStyle.Bitmap:
                        // The bitmap style needs Flat so that the FlatAppearance settings below
                        // take effect.
                        FlatStyle = FlatStyle.Flat;
                        useBitmap = true;
                        break;
                }
                if (useBitmap)
                {
                    // This writes to base because the overridden setter ignores values once
                    // useBitmap is true.
                    base.BackColor = Color.Transparent;
                    BackgroundImage = Gateway.GatewayBranding.Appearance.ButtonBitmap;

                    if (BackgroundImage != null)
                    {
                        // The image is copied so that rotating it leaves the shared branding
                        // bitmap untouched.
                        alternateImage = new Bitmap(Gateway.GatewayBranding.Appearance.ButtonBitmap);
                        alternateImage.RotateFlip(RotateFlipType.Rotate180FlipX);
                    }
                    BackgroundImageLayout = ImageLayout.Stretch;
                    FlatAppearance.BorderSize = 0;
                    // Fully transparent hover and press colours stop the flat style from painting
                    // over the bitmap.
                    FlatAppearance.MouseDownBackColor = Color.FromArgb(0,0,0,0);
                    FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 0, 0, 0);
                    this.UseVisualStyleBackColor = false;
                }
                ResumeLayout();
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            ResumeLayout(false);
            this.MouseEnter += new EventHandler(SelectionButton_MouseEnter);
            this.MouseLeave += new EventHandler(SelectionButton_MouseLeave);
        }


        void SelectionButton_MouseLeave(object sender, EventArgs e)
        {
            if (useBitmap)
            {
                BackgroundImage = Gateway.GatewayBranding.Appearance.ButtonBitmap;
            }
        }

        void SelectionButton_MouseEnter(object sender, EventArgs e)
        {
            if (useBitmap)
            {
                BackgroundImage = alternateImage;
            }
        }

        /// <summary>
        /// Puts the normal bitmap back before the click is raised.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            SelectionButton_MouseLeave(null, EventArgs.Empty);
            base.OnClick(e);
        }

        public override Color BackColor
        {
        	get 
        	{ 
        		return base.BackColor;
        	}
        	set 
        	{
                // In bitmap mode any assigned colour is dropped, so the button stays transparent.
                if (!useBitmap)
                {
                    base.BackColor = value;
                }
        	}
        }
    }

}
