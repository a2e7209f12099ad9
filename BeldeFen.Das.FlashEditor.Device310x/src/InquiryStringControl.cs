/*
 * Edits the SCSI INQUIRY vendor and product strings held in the configuration's USB descriptors.
 * On each keystroke the box text passes through ValidateInquiry and is stored.
 * UpdateControlsFromData and the Leave handler copy the stored strings back into the boxes with
 * trailing spaces trimmed. The initialising flag keeps the load from writing into the
 * configuration, but the Leave handler does not set it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    /// <summary>
    /// Inquiry string panel: the vendor and product strings the device returns to a SCSI INQUIRY
    /// command (8 and 16 printable ASCII characters).
    /// </summary>
    public class InquiryStringControl : Base310xControl
    {
        private const int margin = 16;

        private Bitmap headerIcon;
        private bool initialising;
        private IContainer components;
        private ToolTip toolTip;
        private GroupBox groupBoxSettings;
        private PictureBox pictureBoxIcon;
        private Label labelVendor;
        private TextBox textBoxVendor;
        private Label labelProduct;
        private TextBox textBoxProduct;

        public InquiryStringControl()
        {
            InitializeComponent();
            this.Title = "Device Inquiry String";
            this.pictureBoxIcon.Image = HeaderIcon;
            this.Height = groupBoxSettings.Bottom + margin;
        }

        public InquiryStringControl(bool _initiallyExpanded)
            : this()
        {
            this.InitiallyExpanded = _initiallyExpanded;
        }

        public override Bitmap HeaderIcon
        {
            get
            {
                if (headerIcon == null)
                {
                    headerIcon = Properties.Resources.DeviceInquiryDetails;
                }
                return headerIcon;
            }
        }

        public override void UpdateControlsFromData()
        {
            base.UpdateControlsFromData();
            try
            {
                // Loading the controls must not write back into the configuration.
                initialising = true;
                // TrimEnd drops any trailing spaces in the stored string, so the box shows only
                // the text itself.
                textBoxVendor.Text = ConfigSector.UsbDescriptors.InquiryVendorId.TrimEnd();
                textBoxProduct.Text = ConfigSector.UsbDescriptors.InquiryProductId.TrimEnd();
            }
            finally
            {
                initialising = false;
            }
        }

        /// <summary>
        /// INQUIRY strings are printable ASCII: any other character becomes a space.
        /// </summary>
        private static string ValidateInquiry(string text)
        {
            StringBuilder sb = new StringBuilder(text);
            // Characters are replaced in place, so the length never changes: "Ab\tC" becomes "Ab
            // C", and "é" becomes a single space.
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i] < ' ' || sb[i] > '~')
                {
                    sb[i] = ' ';
                }
            }
            return sb.ToString();
        }

        private void textBoxVendor_TextChanged(object sender, EventArgs e)
        {
            if (!initialising)
            {
                // Written on every keystroke, with the box's MaxLength of 8 limiting what can be
                // typed.
                ConfigSector.UsbDescriptors.InquiryVendorId = ValidateInquiry(textBoxVendor.Text);
            }
        }

        private void textBoxProduct_TextChanged(object sender, EventArgs e)
        {
            if (!initialising)
            {
                ConfigSector.UsbDescriptors.InquiryProductId = ValidateInquiry(textBoxProduct.Text);
            }
        }

        /// <summary>
        /// initialising is not set here. Any box whose text changes after trimming therefore raises
        /// TextChanged and passes the trimmed, cleaned text to the configuration again, e.g. a
        /// typed "ABC  " becomes "ABC".
        /// </summary>
        private void textBox_Leave(object sender, EventArgs e)
        {
            // Shows exactly what will be stored.
            textBoxVendor.Text = ConfigSector.UsbDescriptors.InquiryVendorId.TrimEnd();
            textBoxProduct.Text = ConfigSector.UsbDescriptors.InquiryProductId.TrimEnd();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            toolTip = new ToolTip(components);
            groupBoxSettings = new GroupBox();
            pictureBoxIcon = new PictureBox();
            labelVendor = new Label();
            textBoxVendor = new TextBox();
            labelProduct = new Label();
            textBoxProduct = new TextBox();
            groupBoxSettings.SuspendLayout();
            ((ISupportInitialize)pictureBoxIcon).BeginInit();
            SuspendLayout();
            // 
            // groupBoxSettings
            // 
            groupBoxSettings.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxSettings.Controls.Add(textBoxProduct);
            groupBoxSettings.Controls.Add(labelProduct);
            groupBoxSettings.Controls.Add(textBoxVendor);
            groupBoxSettings.Controls.Add(labelVendor);
            groupBoxSettings.Controls.Add(pictureBoxIcon);
            groupBoxSettings.FlatStyle = FlatStyle.System;
            groupBoxSettings.Location = new Point(3, 8);
            groupBoxSettings.Name = "groupBoxSettings";
            groupBoxSettings.Size = new Size(406, 84);
            groupBoxSettings.TabIndex = 5;
            groupBoxSettings.TabStop = false;
            groupBoxSettings.Text = "SCSI Inquiry String";
            // 
            // pictureBoxIcon
            // 
            pictureBoxIcon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBoxIcon.Location = new Point(381, 19);
            pictureBoxIcon.Name = "pictureBoxIcon";
            pictureBoxIcon.Size = new Size(16, 16);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxIcon.TabIndex = 19;
            pictureBoxIcon.TabStop = false;
            // 
            // labelVendor
            // 
            labelVendor.AutoSize = true;
            labelVendor.Location = new Point(13, 26);
            labelVendor.Name = "labelVendor";
            labelVendor.Size = new Size(41, 13);
            labelVendor.TabIndex = 20;
            labelVendor.Text = "Vendor";
            // 
            // textBoxVendor
            // 
            textBoxVendor.Location = new Point(110, 23);
            textBoxVendor.MaxLength = 8;
            textBoxVendor.Name = "textBoxVendor";
            textBoxVendor.Size = new Size(90, 20);
            textBoxVendor.TabIndex = 21;
            toolTip.SetToolTip(textBoxVendor, "Vendor identification returned to a SCSI INQUIRY command (up to 8 characters).");
            textBoxVendor.TextChanged += new EventHandler(textBoxVendor_TextChanged);
            textBoxVendor.Leave += new EventHandler(textBox_Leave);
            // 
            // labelProduct
            // 
            labelProduct.AutoSize = true;
            labelProduct.Location = new Point(13, 55);
            labelProduct.Name = "labelProduct";
            labelProduct.Size = new Size(44, 13);
            labelProduct.TabIndex = 22;
            labelProduct.Text = "Product";
            // 
            // textBoxProduct
            // 
            textBoxProduct.Location = new Point(110, 52);
            textBoxProduct.MaxLength = 16;
            textBoxProduct.Name = "textBoxProduct";
            textBoxProduct.Size = new Size(160, 20);
            textBoxProduct.TabIndex = 23;
            toolTip.SetToolTip(textBoxProduct, "Product identification returned to a SCSI INQUIRY command (up to 16 characters).");
            textBoxProduct.TextChanged += new EventHandler(textBoxProduct_TextChanged);
            textBoxProduct.Leave += new EventHandler(textBox_Leave);
            // 
            // InquiryStringControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBoxSettings);
            Name = "InquiryStringControl";
            Size = new Size(417, 100);
            groupBoxSettings.ResumeLayout(false);
            groupBoxSettings.PerformLayout();
            ((ISupportInitialize)pictureBoxIcon).EndInit();
            ResumeLayout(false);
        }
    }
}
