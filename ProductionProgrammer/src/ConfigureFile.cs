using System;
using System.IO;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.ProductionProgrammer
{
    /// <summary>
    /// Wizard page choosing the content file of a product that programs flash. The chosen file is
    /// checked by loading it into the offline device, copied into the product folder, and its
    /// firmware version and date are kept with the product.
    /// </summary>
    public partial class ConfigureFile : ConfigureControl
    {
        public ConfigureFile()
        {
            this.InitializeComponent();
        }

        public ConfigureFile(BritetorDeviceManager devMan)
            : this()
        {
            deviceManager = devMan;
        }

        protected override void InitialiseControls()
        {
            UpdateControls();
        }

        /// <summary>
        /// The mode page may change the file type, so the texts are refreshed whenever the page
        /// is shown, and when it is added to the wizard (Mono raises no VisibleChanged then).
        /// </summary>
        private void UpdateControls()
        {
            labelHeader.Text = string.Format("Select the {0} file ({1}) to program into each device", currentProduct.FileTypeDescription, currentProduct.ExpectedFileExtension);
            bool fileValid = FileValid;
            textBoxFile.Text = fileValid ? currentProduct.FileName : string.Empty;
            labelVersion.Text = "Firmware version: " + (fileValid ? currentProduct.FirmwareVersion : string.Empty);
            labelDate.Text = "Firmware date: " + (fileValid ? currentProduct.FirmwareDate : string.Empty);
        }

        private bool FileValid
        {
            get
            {
                return currentProduct.FileName.EndsWith(currentProduct.ExpectedFileExtension, StringComparison.OrdinalIgnoreCase)
                    && File.Exists(currentProduct.FilePath);
            }
        }

        public override bool IsRequired
        {
            get { return currentProduct.ProgramFlash; }
        }

        public override bool IsValid
        {
            get { return FileValid; }
        }

        public override string ErrorMessage
        {
            get
            {
                return FileValid ? string.Empty : string.Format("Please select the {0} file ({1}) to program", currentProduct.FileTypeDescription, currentProduct.ExpectedFileExtension);
            }
        }

        /// <summary>
        /// Loads the file into the offline device (of the product's device type) the way the
        /// update loads it, then takes it into the product.
        /// </summary>
        private bool SelectFile(string fileName)
        {
            BritetorErrorCode err = BritetorErrorCode.NoDevice;
            FlashImage content = null;
            if (deviceManager.OfflineDevice != null)
            {
                content = deviceManager.OfflineDevice.FlashDevice.FlashContent;
                if (!currentProduct.FirmwareOnly)
                    err = content.LoadFile(fileName);
                else if (currentProduct.UsesAppRom)
                    err = content.AppROMPatch.LoadFile(fileName);
                else
                    err = content.Firmware.LoadFile(fileName);
            }
            if (err != BritetorErrorCode.Success)
            {
                MessageBox.Show(this, string.Format("\"{0}\" could not be loaded as a {1} file for a {2} (error {3})", Path.GetFileName(fileName), currentProduct.FileTypeDescription, currentProduct.DeviceName, err),
                    "Invalid content file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            currentProduct.FileName = Path.GetFileName(fileName);
            if (!string.Equals(Path.GetFullPath(fileName), Path.GetFullPath(currentProduct.FilePath), StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(fileName, currentProduct.FilePath, true);
            }
            currentProduct.FirmwareVersion = content.Firmware.Version;
            currentProduct.FirmwareDate = content.Firmware.BuildTime;
            UpdateControls();
            return true;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Select " + currentProduct.FileTypeDescription + " file";
                dialog.Filter = string.Format("{0} files (*{1})|*{1}|All files (*.*)|*.*", currentProduct.FileTypeDescription, currentProduct.ExpectedFileExtension);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SelectFile(dialog.FileName);
                }
            }
        }

        private void ConfigureFile_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && currentProduct != null)
                this.UpdateControls();
        }

        private void ConfigureFile_ParentChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }
    }
}
