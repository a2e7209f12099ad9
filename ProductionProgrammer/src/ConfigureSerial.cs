using System;
using System.Windows.Forms;

namespace BeldeFen.Das.ProductionProgrammer
{
    /// <summary>
    /// Wizard page for the USB serial number given to the next programmed device; each device
    /// programmed afterwards gets the following number.
    /// </summary>
    public partial class ConfigureSerial : ConfigureControl
    {
        private bool initialising;

        public ConfigureSerial()
        {
            this.InitializeComponent();
        }

        public ConfigureSerial(BeldeFen.Das.DotNetApi.BritetorDeviceManager devMan)
            : this()
        {
            deviceManager = devMan;
        }

        protected override void InitialiseControls()
        {
            try
            {
                initialising = true;
                textBoxSerial.Text = currentProduct.NextUsbSerialNumber;
            }
            finally
            {
                initialising = false;
            }
        }

        public override bool IsRequired
        {
            get { return currentProduct.UpdateSerialNumber; }
        }

        public override bool IsValid
        {
            get { return ErrorMessage.Length == 0; }
        }

        /// <summary>
        /// The device takes at most 64 characters; the number counts up in hexadecimal, so only
        /// hexadecimal digits are accepted.
        /// </summary>
        public override string ErrorMessage
        {
            get
            {
                string serial = textBoxSerial.Text.Trim();
                if (serial.Length == 0 || serial.Length > 64)
                {
                    return "Please enter a USB serial number of 1 to 64 characters";
                }
                foreach (char c in serial)
                {
                    if (!Uri.IsHexDigit(c))
                    {
                        return "The USB serial number may only hold hexadecimal digits (0-9, A-F)";
                    }
                }
                return string.Empty;
            }
        }

        private void textBoxSerial_TextChanged(object sender, EventArgs e)
        {
            if (!initialising && IsValid)
            {
                currentProduct.NextUsbSerialNumber = textBoxSerial.Text;
            }
        }
    }
}
