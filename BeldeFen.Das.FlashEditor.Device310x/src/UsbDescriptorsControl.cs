/*
 * Edits the USB vendor and product ids, the manufacturer and product strings, and the UAS flag in
 * the configuration's USB descriptors. Ids are shown as four hex digits, and ParseId reads them
 * back on every keystroke; only values that parse are stored. Leaving either id box rewrites both
 * boxes from the stored ids. UpdateControlsFromData fills every field with initialising set, so
 * the change events it raises store nothing. The UAS box is shown only when the device's
 * attributes report UAS support.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    /// <summary>
    /// USB descriptor panel: vendor and product ids, the manufacturer and product strings the
    /// device reports, and UAS support where the device has it.
    /// </summary>
    public class UsbDescriptorsControl : Base310xControl
    {
        private const int margin = 16;

        private Bitmap headerIcon;
        private bool initialising;
        private IContainer components;
        private ToolTip toolTip;
        private GroupBox groupBoxSettings;
        private PictureBox pictureBoxIcon;
        private Label labelVendorId;
        private TextBox textBoxVendorId;
        private Label labelProductId;
        private TextBox textBoxProductId;
        private Label labelManufacturer;
        private TextBox textBoxManufacturer;
        private Label labelProduct;
        private TextBox textBoxProduct;
        private CheckBox checkBoxUas;

        public UsbDescriptorsControl()
        {
            InitializeComponent();
            this.Title = "USB Descriptors";
            this.pictureBoxIcon.Image = HeaderIcon;
            this.Height = groupBoxSettings.Bottom + margin;
        }

        public UsbDescriptorsControl(bool _initiallyExpanded)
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
                    headerIcon = Properties.Resources.UsbId.ToBitmap();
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

                // X4 pads to four upper-case hex digits, so 0x4B1 shows as "04B1".
                textBoxVendorId.Text = ConfigSector.UsbDescriptors.VendorId.ToString("X4");
                textBoxProductId.Text = ConfigSector.UsbDescriptors.ProductId.ToString("X4");
                textBoxManufacturer.Text = ConfigSector.UsbDescriptors.ManufacturerName;
                textBoxProduct.Text = ConfigSector.UsbDescriptors.ProductName;

                // UAS can only be offered by a device that supports it.
                checkBoxUas.Visible = Device.Attributes.UasSupported;
                // On a device without UAS the box is hidden and unchecked, while the stored flag
                // keeps its value because initialising blocks the write.
                checkBoxUas.Checked = Device.Attributes.UasSupported && ConfigSector.UsbDescriptors.UasSupported;
            }
            finally
            {
                initialising = false;
            }
        }

        /// <summary>
        /// Reads a 16-bit id typed in hex; an invalid entry gives -1.
        /// </summary>
        private static int ParseId(string text)
        {
            int value;
            // AllowHexSpecifier accepts bare digits only. "1a2B" gives 6699, while "0x1A", "" or
            // "12G4" give -1. Eight digits above 7FFFFFFF parse to negative ints, which the
            // callers' value >= 0 check rejects.
            if (int.TryParse(text.Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value) && value <= 0xFFFF)
            {
                return value;
            }
            return -1;
        }

        private void textBoxVendorId_TextChanged(object sender, EventArgs e)
        {
            int value = ParseId(textBoxVendorId.Text);
            // Each prefix that parses is stored as it is typed, so typing 04B1 stores 0, 4, 75 and
            // then 1201; an entry that does not parse leaves the stored id unchanged.
            if (!initialising && value >= 0)
            {
                ConfigSector.UsbDescriptors.VendorId = value;
            }
        }

        private void textBoxProductId_TextChanged(object sender, EventArgs e)
        {
            int value = ParseId(textBoxProductId.Text);
            if (!initialising && value >= 0)
            {
                ConfigSector.UsbDescriptors.ProductId = value;
            }
        }

        /// <summary>
        /// initialising is not set here, so the rewritten text raises TextChanged and stores the
        /// value it parses to, which is the stored id again.
        /// </summary>
        private void textBoxId_Leave(object sender, EventArgs e)
        {
            // Shows the stored value again, so an invalid entry is not left on screen.
            textBoxVendorId.Text = ConfigSector.UsbDescriptors.VendorId.ToString("X4");
            textBoxProductId.Text = ConfigSector.UsbDescriptors.ProductId.ToString("X4");
        }

        private void textBoxManufacturer_TextChanged(object sender, EventArgs e)
        {
            if (!initialising)
            {
                ConfigSector.UsbDescriptors.ManufacturerName = textBoxManufacturer.Text;
            }
        }

        private void textBoxProduct_TextChanged(object sender, EventArgs e)
        {
            if (!initialising)
            {
                ConfigSector.UsbDescriptors.ProductName = textBoxProduct.Text;
            }
        }

        private void checkBoxUas_CheckedChanged(object sender, EventArgs e)
        {
            if (!initialising)
            {
                // The user can only reach this while the box is visible, that is, on devices that
                // report UAS support.
                ConfigSector.UsbDescriptors.UasSupported = checkBoxUas.Checked;
            }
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
            labelVendorId = new Label();
            textBoxVendorId = new TextBox();
            labelProductId = new Label();
            textBoxProductId = new TextBox();
            labelManufacturer = new Label();
            textBoxManufacturer = new TextBox();
            labelProduct = new Label();
            textBoxProduct = new TextBox();
            checkBoxUas = new CheckBox();
            groupBoxSettings.SuspendLayout();
            ((ISupportInitialize)pictureBoxIcon).BeginInit();
            SuspendLayout();
            // 
            // groupBoxSettings
            // 
            groupBoxSettings.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxSettings.Controls.Add(checkBoxUas);
            groupBoxSettings.Controls.Add(textBoxProduct);
            groupBoxSettings.Controls.Add(labelProduct);
            groupBoxSettings.Controls.Add(textBoxManufacturer);
            groupBoxSettings.Controls.Add(labelManufacturer);
            groupBoxSettings.Controls.Add(textBoxProductId);
            groupBoxSettings.Controls.Add(labelProductId);
            groupBoxSettings.Controls.Add(textBoxVendorId);
            groupBoxSettings.Controls.Add(labelVendorId);
            groupBoxSettings.Controls.Add(pictureBoxIcon);
            groupBoxSettings.FlatStyle = FlatStyle.System;
            groupBoxSettings.Location = new Point(3, 8);
            groupBoxSettings.Name = "groupBoxSettings";
            groupBoxSettings.Size = new Size(406, 137);
            groupBoxSettings.TabIndex = 5;
            groupBoxSettings.TabStop = false;
            groupBoxSettings.Text = "USB Descriptors";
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
            // labelVendorId
            // 
            labelVendorId.AutoSize = true;
            labelVendorId.Location = new Point(13, 25);
            labelVendorId.Name = "labelVendorId";
            labelVendorId.Size = new Size(84, 13);
            labelVendorId.TabIndex = 20;
            labelVendorId.Text = "Vendor ID (hex)";
            // 
            // textBoxVendorId
            // 
            textBoxVendorId.CharacterCasing = CharacterCasing.Upper;
            textBoxVendorId.Location = new Point(110, 22);
            textBoxVendorId.MaxLength = 4;
            textBoxVendorId.Name = "textBoxVendorId";
            textBoxVendorId.Size = new Size(50, 20);
            textBoxVendorId.TabIndex = 21;
            toolTip.SetToolTip(textBoxVendorId, "USB vendor id reported by the device.\r\nA shipping product must use its own vendor id.");
            textBoxVendorId.TextChanged += new EventHandler(textBoxVendorId_TextChanged);
            textBoxVendorId.Leave += new EventHandler(textBoxId_Leave);
            // 
            // labelProductId
            // 
            labelProductId.AutoSize = true;
            labelProductId.Location = new Point(190, 25);
            labelProductId.Name = "labelProductId";
            labelProductId.Size = new Size(85, 13);
            labelProductId.TabIndex = 22;
            labelProductId.Text = "Product ID (hex)";
            // 
            // textBoxProductId
            // 
            textBoxProductId.CharacterCasing = CharacterCasing.Upper;
            textBoxProductId.Location = new Point(290, 22);
            textBoxProductId.MaxLength = 4;
            textBoxProductId.Name = "textBoxProductId";
            textBoxProductId.Size = new Size(50, 20);
            textBoxProductId.TabIndex = 23;
            toolTip.SetToolTip(textBoxProductId, "USB product id reported by the device.");
            textBoxProductId.TextChanged += new EventHandler(textBoxProductId_TextChanged);
            textBoxProductId.Leave += new EventHandler(textBoxId_Leave);
            // 
            // labelManufacturer
            // 
            labelManufacturer.AutoSize = true;
            labelManufacturer.Location = new Point(13, 54);
            labelManufacturer.Name = "labelManufacturer";
            labelManufacturer.Size = new Size(70, 13);
            labelManufacturer.TabIndex = 24;
            labelManufacturer.Text = "Manufacturer";
            // 
            // textBoxManufacturer
            // 
            textBoxManufacturer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxManufacturer.Location = new Point(110, 51);
            textBoxManufacturer.MaxLength = 32;
            textBoxManufacturer.Name = "textBoxManufacturer";
            textBoxManufacturer.Size = new Size(284, 20);
            textBoxManufacturer.TabIndex = 25;
            textBoxManufacturer.TextChanged += new EventHandler(textBoxManufacturer_TextChanged);
            // 
            // labelProduct
            // 
            labelProduct.AutoSize = true;
            labelProduct.Location = new Point(13, 82);
            labelProduct.Name = "labelProduct";
            labelProduct.Size = new Size(44, 13);
            labelProduct.TabIndex = 26;
            labelProduct.Text = "Product";
            // 
            // textBoxProduct
            // 
            textBoxProduct.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxProduct.Location = new Point(110, 79);
            textBoxProduct.MaxLength = 32;
            textBoxProduct.Name = "textBoxProduct";
            textBoxProduct.Size = new Size(284, 20);
            textBoxProduct.TabIndex = 27;
            textBoxProduct.TextChanged += new EventHandler(textBoxProduct_TextChanged);
            // 
            // checkBoxUas
            // 
            checkBoxUas.AutoSize = true;
            checkBoxUas.Location = new Point(16, 109);
            checkBoxUas.Name = "checkBoxUas";
            checkBoxUas.Size = new Size(160, 17);
            checkBoxUas.TabIndex = 28;
            checkBoxUas.Text = "Enable UAS (USB Attached SCSI)";
            toolTip.SetToolTip(checkBoxUas, "Report UAS support to the host in addition to bulk-only transport.");
            checkBoxUas.UseVisualStyleBackColor = true;
            checkBoxUas.CheckedChanged += new EventHandler(checkBoxUas_CheckedChanged);
            // 
            // UsbDescriptorsControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBoxSettings);
            Name = "UsbDescriptorsControl";
            Size = new Size(417, 153);
            groupBoxSettings.ResumeLayout(false);
            groupBoxSettings.PerformLayout();
            ((ISupportInitialize)pictureBoxIcon).EndInit();
            ResumeLayout(false);
        }
    }
}
