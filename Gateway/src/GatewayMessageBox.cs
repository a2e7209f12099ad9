/*
 * Shows a modal OK or OK/Cancel prompt styled from Gateway.GatewayBranding.Appearance. The
 * constructor applies the branded font, colours, watermark, warning image and button captions,
 * then gives both buttons one width. Show builds an instance and shows the picture for any icon
 * except Information and None. It hides Cancel for OK-only, lays everything out in code, runs the
 * dialog, and maps its OK or Cancel result onto Yes or No for YesNo buttons.
 */
using System;
using System.Windows.Forms;

using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
    public partial class GatewayMessageBox : Form
    {
        #region Instance methods

        public GatewayMessageBox()
        {
            InitializeComponent();

            Font = Gateway.GatewayBranding.Appearance.DefaultFont;
            Text = Gateway.GatewayBranding.Appearance.TitleBarText;
            BackColor = Gateway.GatewayBranding.Appearance.MarginColour;
            ForeColor = Gateway.GatewayBranding.Appearance.ForegroundColour;

            Gateway.SetWatermarkShade(borderPanelBackground,
                Gateway.GatewayBranding.Appearance.WatermarkImage as System.Drawing.Bitmap,
                Gateway.GatewayBranding.Appearance.UseWatermark,
                Gateway.GatewayBranding.Appearance.HeaderColour);

            pictureBoxWarn.Image = Gateway.GatewayBranding.Appearance.WarningImage;
            pictureBoxWarn.Width = Gateway.GatewayBranding.Appearance.WarningImage.Width;
            pictureBoxWarn.Height = Gateway.GatewayBranding.Appearance.WarningImage.Height;

            selectionButtonCancel.Text = Gateway.GatewayBranding.Appearance.CancelButtonText;
            selectionButtonOk.Text = Gateway.GatewayBranding.Appearance.OkButtonText;

            // The auto-sized widths already reflect the branded captions, and the wider one wins;
            // AutoSize is then turned off so the shared width holds, e.g. 70 and 90 both become
            // 90.
            int w = Math.Max(selectionButtonCancel.Width, selectionButtonOk.Width);

            selectionButtonOk.AutoSize = selectionButtonCancel.AutoSize = false;
            selectionButtonOk.Width = selectionButtonCancel.Width = w;
        }


        /// <summary>
        /// Show the MessageBox as a modal dialog with the specified owner, text, caption, buttons and icon.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            GatewayMessageBox mb = new GatewayMessageBox();

            // Fixed allowance added to the form height for the title bar, since the layout below
            // works in client coordinates.
            const int CaptionHeight = 32;

            mb.Text = caption;
            mb.labelMessage.Text = text;

            bool showWarning = (icon != MessageBoxIcon.Information) && (icon != MessageBoxIcon.None);
            bool showCancel = (buttons != MessageBoxButtons.OK);

            mb.pictureBoxWarn.Visible = showWarning;
            mb.selectionButtonCancel.Visible = showCancel;

            // Text sits 16 px right of a visible picture, or takes the picture's left edge when
            // the picture is hidden.
            mb.labelMessage.Left = showWarning ? mb.pictureBoxWarn.Right + 16 : mb.pictureBoxWarn.Left;

            mb.Width = mb.labelMessage.Right + 16;

            int buttonTop = Math.Max(mb.pictureBoxWarn.Bottom, mb.labelMessage.Bottom) + 16;

            mb.selectionButtonCancel.Top = mb.selectionButtonOk.Top = buttonTop;

            int buttonWidth = (showCancel ? mb.selectionButtonOk.Width + mb.selectionButtonCancel.Width + 16 : mb.selectionButtonOk.Width);

            // E.g. two 75 px buttons give 75+75+16=166; with a 61 px picture minWidth is
            // 166+32+16+61=275.
            int minWidth = buttonWidth + 32 + (showWarning ? 16 + mb.pictureBoxWarn.Width : 0);

            if (mb.Width < minWidth)
            {
                mb.Width = minWidth;
            }

            // Centres the button group, with Cancel 16 px after OK.
            mb.selectionButtonOk.Left = (mb.ClientSize.Width - buttonWidth) / 2;
            mb.selectionButtonCancel.Left = mb.selectionButtonOk.Right + 16;

            mb.Height = mb.selectionButtonOk.Bottom + 16 + CaptionHeight;

            DialogResult result = mb.ShowDialog(owner);

            // Any other result, including Cancel from Escape through CancelButton, falls through
            // to Cancel or No.
            if (result == DialogResult.OK)
            {
                return (buttons != MessageBoxButtons.YesNo) ? DialogResult.OK : DialogResult.Yes;
            }

            return (buttons != MessageBoxButtons.YesNo) ? DialogResult.Cancel : DialogResult.No;
        }

        #endregion
    }
}
