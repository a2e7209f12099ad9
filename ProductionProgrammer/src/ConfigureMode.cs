/*
 * Translates between the flags of a ProductInfo and a choice among five programming-mode radio
 * buttons. InitialiseControls reads the product's flags and checks the one button whose pattern
 * matches. Each button's CheckedChanged handler writes that mode's fixed flag set back to the
 * product and stores the button text as ModeDescription. Every path calls UpdateControls, which
 * rewords the buttons for ROM products and autostart, hides the two modes ROM products cannot use,
 * and falls back to the blank-image mode when nothing is checked.
 */
using System;
using System.Windows.Forms;

namespace BeldeFen.Das.ProductionProgrammer
{
    public partial class ConfigureMode : ConfigureControl
    {
        /// <summary>
        /// Set while InitialiseControls reads the product; handlers then skip writing flags, and a
        /// nested InitialiseControls call does nothing.
        /// </summary>
        bool initialising;

        public ConfigureMode()
        {
            this.InitializeComponent();
        }

        public ConfigureMode(BeldeFen.Das.DotNetApi.BritetorDeviceManager devMan)
            : this()
        {
            deviceManager = devMan;
        }

        protected override void InitialiseControls()
        {
            if (!this.initialising)
            {
                try
                {
                    this.initialising = true;

                    // Runs while initialising is set, but if the value changes
                    // checkBoxAutoProgram_CheckedChanged still fires and calls UpdateControls,
                    // which has no such guard.
                    this.checkBoxAutoProgram.Checked = currentProduct.AutostartUpdate;

                    // The five patterns are mutually exclusive, so at most one is true: serial
                    // modes need single-device support, the others multi-device, and ProgramFlash,
                    // FirmwareOnly and the blank-or-ROM test separate the rest. A ROM product
                    // counts as blank-capable here because the handlers store SupportBlankDevices
                    // as false for it.
                    bool blankImageAndSerial = ((!currentProduct.FirmwareOnly)
                        && (!currentProduct.SupportMultipleDevices)
                        && (currentProduct.UpdateSerialNumber)
                        && (currentProduct.SupportBlankDevices || currentProduct.UsesAppRom)
                        && (currentProduct.ProgramFlash));

                    bool progSerialOnly = ((!currentProduct.UsesAppRom)
                        && (!currentProduct.SupportMultipleDevices)
                        && (currentProduct.UpdateSerialNumber)
                        && (!currentProduct.SupportBlankDevices)
                        && (!currentProduct.ProgramFlash));

                    bool blankImageOnly = ((!currentProduct.FirmwareOnly)
                        && (currentProduct.SupportMultipleDevices)
                        && (!currentProduct.UpdateSerialNumber)
                        && (currentProduct.SupportBlankDevices || currentProduct.UsesAppRom)
                        && (currentProduct.ProgramFlash));

                    bool progFirmwareOnly = ((currentProduct.FirmwareOnly)
                        && (currentProduct.SupportMultipleDevices)
                        && (!currentProduct.UpdateSerialNumber)
                        && (!currentProduct.SupportBlankDevices)
                        && (currentProduct.ProgramFlash));

                    // Example: multiple devices, no serial, ProgramFlash, no blank support and no
                    // ROM gives true here; the same flags with UsesAppRom set make blankImageOnly
                    // true instead.
                    bool progImageOnly = ((!currentProduct.UsesAppRom)
                        && (!currentProduct.FirmwareOnly)
                        && (currentProduct.SupportMultipleDevices)
                        && (!currentProduct.UpdateSerialNumber)
                        && (!currentProduct.SupportBlankDevices)
                        && (currentProduct.ProgramFlash));

                    // Cleared before the buttons are set, so the handler of the button checked
                    // below runs its full branch, rewriting the product's flags to that mode's set
                    // and calling UpdateControls.
                    this.initialising = false;
                    // Unchecks all five first, so flags matching no pattern leave none checked and
                    // UpdateControls then selects the blank-image mode.
                    this.radioButtonImageBlankSerial.Checked = this.radioButtonProgrammedSerial.Checked = this.radioButtonImageBlank.Checked = this.radioButtonFirmwareProgrammed.Checked = this.radioButtonImageProgrammed.Checked = false;
                    this.radioButtonImageBlankSerial.Checked = blankImageAndSerial;
                    this.radioButtonProgrammedSerial.Checked = progSerialOnly;
                    this.radioButtonImageBlank.Checked = blankImageOnly;
                    this.radioButtonFirmwareProgrammed.Checked = progFirmwareOnly;
                    this.radioButtonImageProgrammed.Checked = progImageOnly;

                    UpdateControls();
                }
                finally
                {
                    this.initialising = false;
                }
            }
        }

        private void UpdateControls()
        {
                string imageText = (currentProduct.UsesAppRom ? "firmware patch" : "firmware");
                string flashText = (currentProduct.UsesAppRom ? "patch image" : "flash image");

                // Empty under autostart, giving "device"; otherwise "s" gives "devices".
                string devPluralSuffix = (currentProduct.AutostartUpdate) ? String.Empty : "s";
                string preProgrammedText = (currentProduct.UsesAppRom) ? "ROM" : "pre-programmed";

                string blankText = (currentProduct.UsesAppRom) ? "ROM" : "blank";

                this.labelSingleOrMultiple.Visible = !currentProduct.AutostartUpdate;

                this.radioButtonProgrammedSerial.Visible = this.radioButtonImageProgrammed.Visible = !currentProduct.UsesAppRom;      // on ROM devices we'd a) have nothing 'on the device', b) have no configuration area and c) have no standard bridge
                this.labelROMConfig.Visible = currentProduct.UsesAppRom;
                // Clears the two hidden modes for ROM products so neither stays selected; the
                // fallback below then picks the blank-image button.
                if (currentProduct.UsesAppRom) this.radioButtonProgrammedSerial.Checked = this.radioButtonImageProgrammed.Checked = false;

                radioButtonImageBlankSerial.Text = String.Format("Program {0} on {1} device and update USB serial number", flashText, blankText);
                radioButtonProgrammedSerial.Text = String.Format("Update USB serial number only on {0} device", preProgrammedText);
                // Arguments are placed out of order; e.g. UsesAppRom with autostart off yields
                // "Program patch image on ROM devices".
                radioButtonImageBlank.Text = String.Format("Program {0} on {2} device{1}", flashText, devPluralSuffix, blankText);
                radioButtonImageProgrammed.Text = String.Format("Update {0} on {2} device{1}", flashText, devPluralSuffix, preProgrammedText);
                radioButtonFirmwareProgrammed.Text = String.Format("Update {0} only on {2} device{1}", imageText, devPluralSuffix, preProgrammedText);

                // Outside initialising this fires radioButtonImageBlank_CheckedChanged, whose own
                // UpdateControls call finds a checked button and stops.
                if (!radioButtonImageBlankSerial.Checked && !radioButtonProgrammedSerial.Checked && !radioButtonImageBlank.Checked && !radioButtonFirmwareProgrammed.Checked && !radioButtonImageProgrammed.Checked)
                    radioButtonImageBlank.Checked = true;
        }

        /// <summary>
        /// Writes the checkbox straight to the product with no initialising check, then rewords the
        /// buttons for singular or plural.
        /// </summary>
        private void checkBoxAutoProgram_CheckedChanged(object sender, EventArgs e)
        {
            currentProduct.AutostartUpdate = this.checkBoxAutoProgram.Checked;
            UpdateControls();
        }

        

        /// <summary>
        /// Acts only when the button becomes checked, since unchecking the previous radio button
        /// also raises CheckedChanged.
        /// </summary>
        private void radioButtonImageBlankSerial_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonImageBlankSerial.Checked)
            {
                if (!initialising)
                {
                    currentProduct.FirmwareOnly = false;
                    currentProduct.SupportMultipleDevices = false;
                    currentProduct.UpdateSerialNumber = true;
                    // ROM products are stored without blank-device support; InitialiseControls
                    // still recognises this mode through UsesAppRom.
                    currentProduct.SupportBlankDevices = !currentProduct.UsesAppRom;
                    currentProduct.ProgramFlash = true;

                    UpdateControls();
                }
                // Set after UpdateControls so the description records the freshly reworded text.
                currentProduct.ModeDescription = radioButtonImageBlankSerial.Text;
            }
        }
        
        private void radioButtonProgrammedSerial_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonProgrammedSerial.Checked)
            {
                if (!initialising)
                {
                    currentProduct.FirmwareOnly = false;
                    currentProduct.SupportMultipleDevices = false;
                    currentProduct.UpdateSerialNumber = true;
                    currentProduct.SupportBlankDevices = false;
                    currentProduct.ProgramFlash = false;

                    UpdateControls();
                }
                currentProduct.ModeDescription = radioButtonProgrammedSerial.Text;
            }
        }

        private void radioButtonImageBlank_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonImageBlank.Checked)
            {
                if (!initialising)
                {
                    currentProduct.FirmwareOnly = false;
                    currentProduct.SupportMultipleDevices = true;
                    currentProduct.UpdateSerialNumber = false;
                    currentProduct.SupportBlankDevices = !currentProduct.UsesAppRom;
                    currentProduct.ProgramFlash = true;

                    UpdateControls();
                }
                currentProduct.ModeDescription = radioButtonImageBlank.Text;
            }
        }

        private void radioButtonFirmwareProgrammed_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonFirmwareProgrammed.Checked)
            {
                if (!initialising)
                {
                    // Differs from the image-update mode only in FirmwareOnly, which is how
                    // InitialiseControls tells them apart.
                    currentProduct.FirmwareOnly = true;
                    currentProduct.SupportMultipleDevices = true;
                    currentProduct.UpdateSerialNumber = false;
                    currentProduct.SupportBlankDevices = false;
                    currentProduct.ProgramFlash = true;

                    UpdateControls();
                }
                currentProduct.ModeDescription = radioButtonFirmwareProgrammed.Text;
            }
        }

        private void radioButtonImageProgrammed_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonImageProgrammed.Checked)
            {
                if (!initialising)
                {
                    currentProduct.FirmwareOnly = false;
                    currentProduct.SupportMultipleDevices = true;
                    currentProduct.UpdateSerialNumber = false;
                    currentProduct.SupportBlankDevices = false;
                    currentProduct.ProgramFlash = true;

                    UpdateControls();
                }
                currentProduct.ModeDescription = radioButtonImageProgrammed.Text;
            }
        }

        /// <summary>
        /// Rewords the buttons from the product's current flags each time the page is shown;
        /// currentProduct must be set by then.
        /// </summary>
        private void ConfigureMode_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                this.UpdateControls();
        }
    }
}
