/*
 * Edits the device's USB serial number setting: the user picks either the HDD serial or a typed
 * hex serial and, where the device supports it, can ask for a per-interface unique serial.
 * UpdateControlsFromData fills the controls from the config sector while the initialising flag is
 * raised. After that, the change handlers write each edit straight back. Typed text goes into the
 * config through AddUniqueness then ValidateSerial, and comes back to the text box through
 * RemoveUniqueness then ValidateSerial, so a change to one direction needs a matching change to
 * the other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using BeldeFen.Das.FlashEditor.PluginSupport;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    public class UsbSerialNumberControl : Base310xControl
    {
        /// <summary>
        /// Owns the tooltip, so disposing this container in Dispose also releases it.
        /// </summary>
        IContainer components;
        ToolTip toolTip;
        GroupBox groupBox1;
        PictureBox pictureBoxIcon;
        TextBox textBoxUSBSerial;
        RadioButton radioButtonUSBSerial;
        RadioButton radioButtonHDDSerial;
        private Bitmap headerIcon;
        /// <summary>
        /// Raised only inside UpdateControlsFromData. The radio and text handlers check it so that
        /// loading values does not write them back.
        /// </summary>
        private bool initialising = false;
        CheckBox checkBoxUniqueSerial;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip = new ToolTip(components);
            groupBox1 = new GroupBox();
            textBoxUSBSerial = new TextBox();
            radioButtonUSBSerial = new RadioButton();
            radioButtonHDDSerial = new RadioButton();
            pictureBoxIcon = new PictureBox();
            checkBoxUniqueSerial = new CheckBox();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            groupBox1.Controls.Add(checkBoxUniqueSerial);
            groupBox1.Controls.Add(textBoxUSBSerial);
            groupBox1.Controls.Add(radioButtonUSBSerial);
            groupBox1.Controls.Add(radioButtonHDDSerial);
            groupBox1.Controls.Add(pictureBoxIcon);
            groupBox1.Location = new System.Drawing.Point(0, 8);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(390, 114);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            groupBox1.Text = "USB Serial Number";
            // 
            // textBoxUSBSerial
            // 
            textBoxUSBSerial.Enabled = false;
            textBoxUSBSerial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
            textBoxUSBSerial.Location = new System.Drawing.Point(145, 57);
            textBoxUSBSerial.MaxLength = 64;
            textBoxUSBSerial.Name = "textBoxUSBSerial";
            textBoxUSBSerial.Size = new System.Drawing.Size(239, 20);
            textBoxUSBSerial.TabIndex = 22;
            textBoxUSBSerial.TextChanged += new EventHandler(textBoxUSBSerial_TextChanged);
            textBoxUSBSerial.KeyDown += new KeyEventHandler(textBoxUSBSerial_KeyDown);
            textBoxUSBSerial.Leave += new EventHandler(textBoxUSBSerial_Leave);
            // 
            // radioButtonUSBSerial
            // 
            radioButtonUSBSerial.AutoSize = true;
            radioButtonUSBSerial.Location = new System.Drawing.Point(11, 58);
            radioButtonUSBSerial.Name = "radioButtonUSBSerial";
            radioButtonUSBSerial.Size = new System.Drawing.Size(128, 17);
            radioButtonUSBSerial.TabIndex = 21;
            radioButtonUSBSerial.TabStop = true;
            radioButtonUSBSerial.Text = "Use this serial number";
            radioButtonUSBSerial.UseVisualStyleBackColor = true;
            radioButtonUSBSerial.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            // 
            // radioButtonHDDSerial
            // 
            radioButtonHDDSerial.AutoSize = true;
            radioButtonHDDSerial.Checked = true;
            radioButtonHDDSerial.Location = new System.Drawing.Point(11, 24);
            radioButtonHDDSerial.Name = "radioButtonHDDSerial";
            radioButtonHDDSerial.Size = new System.Drawing.Size(136, 17);
            radioButtonHDDSerial.TabIndex = 20;
            radioButtonHDDSerial.TabStop = true;
            radioButtonHDDSerial.Text = "Use HDD serial number";
            radioButtonHDDSerial.UseVisualStyleBackColor = true;
            radioButtonHDDSerial.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            // 
            // pictureBoxIcon
            // 
            pictureBoxIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            pictureBoxIcon.Location = new System.Drawing.Point(368, 19);
            pictureBoxIcon.Name = "pictureBoxIcon";
            pictureBoxIcon.Size = new System.Drawing.Size(16, 16);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxIcon.TabIndex = 19;
            pictureBoxIcon.TabStop = false;
            // 
            // checkBoxUniqueSerial
            // 
            checkBoxUniqueSerial.AutoSize = true;
            checkBoxUniqueSerial.Location = new System.Drawing.Point(11, 87);
            checkBoxUniqueSerial.Name = "checkBoxUniqueSerial";
            checkBoxUniqueSerial.Size = new System.Drawing.Size(268, 17);
            checkBoxUniqueSerial.TabIndex = 23;
            checkBoxUniqueSerial.Text = "Generate unique serial number for USB2 and USB3";
            toolTip.SetToolTip(checkBoxUniqueSerial, "In order to support seamless UAS operation on Windows 8, the device must have different serial numbers when connected via USB2 and USB3.\r\nChecking this option will cause this to happen automatically.");
            checkBoxUniqueSerial.UseVisualStyleBackColor = true;
            checkBoxUniqueSerial.Visible = false;
            checkBoxUniqueSerial.CheckedChanged += new EventHandler(checkBoxUniqueSerial_CheckedChanged);
            // 
            // UsbSerialNumberControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(groupBox1);
            this.Name = "UsbSerialNumberControl";
            this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.Size = new System.Drawing.Size(397, 129);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public UsbSerialNumberControl()
        {
            // Must run first, because the controls this constructor touches are null until
            // InitializeComponent creates them.
            InitializeComponent();
            base.Title = "USB Serial Number";
            pictureBoxIcon.Image = HeaderIcon;
        }

        public UsbSerialNumberControl(bool _initiallyExpanded)
            : this()
        {
            this.InitiallyExpanded = _initiallyExpanded;
        }

        public override Bitmap HeaderIcon
        {
            get
            {
                // Built on first read and cached, so later reads return the same Bitmap.
                if (headerIcon == null)
                    headerIcon = Properties.Resources.Usb.ToBitmap();
                return headerIcon;
            }
        }

        public override void UpdateControlsFromData()
        {
            base.UpdateControlsFromData();
            try
            {
                // Stops the change handlers from writing back to the config while the controls are
                // loaded from it. The finally block clears the flag even if loading throws.
                initialising = true;

                // Both radios are set explicitly, because setting one to false does not check the
                // other. Each assignment fires radioButton_CheckedChanged, which does nothing here
                // because the flag is set.
                radioButtonHDDSerial.Checked = ConfigSector.MiscellaneousSettings.UseHddSerialNumber;
                radioButtonUSBSerial.Checked = !ConfigSector.MiscellaneousSettings.UseHddSerialNumber;
                // The suffix is removed before display so that editing and re-saving does not
                // append a second one.
                textBoxUSBSerial.Text = ValidateSerial(RemoveUniqueness(ConfigSector.UsbDescriptors.UsbSerialNumber));
                textBoxUSBSerial.Enabled = radioButtonUSBSerial.Checked;

                // Setting the check box fires its handler even during loading. It stores the same
                // flag value, and the text handler it calls is blocked by the flag.
                if (Device.Attributes.UniqueInterfaceSerialNumberSupported)
                {
                    checkBoxUniqueSerial.Visible = true;
                    checkBoxUniqueSerial.Checked = Device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UniqueInterfaceSerialNum;
                }
                else
                    checkBoxUniqueSerial.Visible = checkBoxUniqueSerial.Checked = false;

                UpdateDescription();
            }
            finally
            {
                initialising = false;
            }
        }

        /// <summary>
        /// When the device supports it and the per-interface option is set, a trailing '0' is
        /// appended to the stored serial, and RemoveUniqueness strips it again. The result never
        /// exceeds 64 characters, matching the text box MaxLength: a 70-character serial keeps its
        /// first 63 characters plus '0'.
        /// </summary>
        private string AddUniqueness(string serial)
        {
            if (Device.Attributes.UniqueInterfaceSerialNumberSupported && Device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UniqueInterfaceSerialNum)
            {
                // The 64-character limit matches the text box MaxLength.
                if (serial.Length > 63)
                {
                    return serial.Substring(0, 63) + "0";
                }
                else
                {
                    return serial + '0';
                }
            }
            else
            {
                return serial;
            }
        }

        /// <summary>
        /// Inverse of AddUniqueness, so the text box never shows the appended character. An empty
        /// serial is returned unchanged.
        /// </summary>
        private string RemoveUniqueness(string serial)
        {
            if (Device.Attributes.UniqueInterfaceSerialNumberSupported && Device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UniqueInterfaceSerialNum)
            {
                // Drops the last character whatever it is. For example, "00000000AB010" becomes
                // "00000000AB01".
                if (serial.Length > 0)
                {
                    return serial.Substring(0, serial.Length - 1);
                }
                else
                {
                    return serial;
                }
            }
            else
                return serial;
        }

        private void UpdateDescription()
        {
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!initialising)
            {
                textBoxUSBSerial.Enabled = radioButtonUSBSerial.Checked;
                ConfigSector.MiscellaneousSettings.UseHddSerialNumber = radioButtonHDDSerial.Checked;
                // The typed serial is stored only when it is the selected source.
                if (radioButtonUSBSerial.Checked)
                    ConfigSector.UsbDescriptors.UsbSerialNumber = ValidateSerial(AddUniqueness(textBoxUSBSerial.Text));
            }
            UpdateDescription();
        }

        public bool UseHddSerialNumber
        {
            // The setter goes through radioButton_CheckedChanged, so outside loading it also
            // updates the config.
            get { return radioButtonHDDSerial.Checked; }
            set { radioButtonHDDSerial.Checked = value; }
        }

        /// <summary>
        /// Trims and upper-cases the serial, turns every non-hex character into '0', then left-pads
        /// to at least 12 characters. For example, "ab-1" becomes "AB01" and then "00000000AB01".
        /// </summary>
        private string ValidateSerial(string serial)
        {
            StringBuilder sb = new StringBuilder(serial.Trim().ToUpper());
            for (int i = 0; i < sb.Length; i++)
            {
                string allowed = "01234567890ABCDEF";
                if (!allowed.Contains(sb[i].ToString()))
                    sb[i] = '0';
            }
            serial = sb.ToString();

            // Longer values are left as they are, so a 20-character serial passes unchanged. "ABC"
            // becomes "000000000ABC".
            if (serial.Length < 12)
                serial = serial.PadLeft(12, '0');
            return serial;
        }

        /// <summary>
        /// Covers the hex letters, top-row and numpad digits, and the editing and navigation keys.
        /// Shift is not checked, so lowercase a to f are accepted and later upper-cased by
        /// ValidateSerial.
        /// </summary>
        static List<Keys> validKeys = new List<Keys>(new Keys[] { Keys.A, Keys.B, Keys.C, Keys.D, Keys.E, Keys.F, Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9, Keys.NumPad0, Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad4, Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, Keys.NumPad8, Keys.NumPad9, Keys.Back, Keys.Delete, Keys.Left, Keys.Right, Keys.Up, Keys.Down, Keys.Return, Keys.Home, Keys.End, Keys.Insert, Keys.Escape });
        static List<Keys> validControlKeys = new List<Keys>(new Keys[] { Keys.C, Keys.V, Keys.X });
        private void textBoxUSBSerial_KeyDown(object sender, KeyEventArgs e)
        {
            // Without Ctrl, only hex digits, editing keys and navigation keys get through. With
            // Ctrl, only copy, paste and cut do. Pasted text can still hold other characters, so
            // ValidateSerial normalises it on TextChanged.
            if (!e.Control && !validKeys.Contains(e.KeyCode))
                e.SuppressKeyPress = true;
            // Ctrl with Shift still counts as Control, so Ctrl+Shift+letter is blocked unless the
            // letter is C, V or X.
            if (e.Control && !validControlKeys.Contains(e.KeyCode))
                e.SuppressKeyPress = true;
        }

        private void textBoxUSBSerial_TextChanged(object sender, EventArgs e)
        {
            if (!initialising)
            {
                // Runs on every keystroke, so the config always holds the normalised form while
                // the text box may still show lowercase or unpadded input.
                ConfigSector.UsbDescriptors.UsbSerialNumber = ValidateSerial(AddUniqueness(textBoxUSBSerial.Text));
                UpdateDescription();
            }
        }

        private void textBoxUSBSerial_Leave(object sender, EventArgs e)
        {
            // Reloads the normalised stored value, so the box shows exactly what will be written.
            textBoxUSBSerial.Text = ValidateSerial(RemoveUniqueness(ConfigSector.UsbDescriptors.UsbSerialNumber));
        }

        private void checkBoxUniqueSerial_CheckedChanged(object sender, EventArgs e)
        {
            // The flag must be stored before the serial is rewritten, because AddUniqueness reads
            // it to decide whether to add the suffix.
            Device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UniqueInterfaceSerialNum = checkBoxUniqueSerial.Checked;
            // Reuses the text handler to rewrite the stored serial under the new flag. With the
            // text "00000000AB01", checking the box stores "00000000AB010", and unchecking it
            // stores "00000000AB01".
            textBoxUSBSerial_TextChanged(sender, e);
        }
    }
}
