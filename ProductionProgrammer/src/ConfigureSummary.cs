/*
 * Read-only summary page showing the product name, mode description, starting USB serial number
 * and flash file from the current ProductInfo. UpdateControls runs when a product is assigned,
 * when the page becomes visible and when its parent changes. The serial line shows only with
 * UpdateSerialNumber, the file line only with ProgramFlash.
 */
using System;
using System.Windows.Forms;

namespace BeldeFen.Das.ProductionProgrammer
{
    public partial class ConfigureSummary : ConfigureControl
    {
        public ConfigureSummary()
        {
            this.InitializeComponent();
        }

        public ConfigureSummary(BeldeFen.Das.DotNetApi.BritetorDeviceManager devMan)
            : this()
        {
            deviceManager = devMan;
        }

        protected override void InitialiseControls()
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            this.labelHeader.Text = String.Format("Your product \"{0}\" will be programmed as follows during the production process", currentProduct.ProductName);

            // ModeDescription holds the radio-button text ConfigureMode stored when a mode was
            // checked.
            this.labelMode.Text = currentProduct.ModeDescription;
            this.labelSerial.Visible = this.currentProduct.UpdateSerialNumber;
            this.labelSerial.Text = String.Format("Start USB serial number from {0}", currentProduct.NextUsbSerialNumber);

            this.labelFile.Visible = this.currentProduct.ProgramFlash;
            this.labelFile.Text = String.Format("Using file \"{0}\"", currentProduct.FileName);

        }

		private void ConfigureSummary_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
				this.UpdateControls();
		}

        private void ConfigureSummary_ParentChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }
    }
}
