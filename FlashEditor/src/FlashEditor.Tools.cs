/*
 * Handlers behind the FlashEditor plugin's screen controls and menus. They read the whole flash
 * into an image file, rescan devices, open the SATA PHY test window, build a ROM patch from two
 * chosen images and swap the running firmware of a dual-firmware device. Most act on CurrentDevice
 * and pass each device result through BritetorError.CheckBritetorError, stopping a chain of steps
 * at the first result it rejects.
 */
using System;
using System.Windows.Forms;
using BeldeFen.Das.AppSupport;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.FlashEditor
{
    public partial class FlashEditor : BeldeFen.Das.PluginSupport.PluginSupport, IDasPlugin
    {
        //
        // Methods below here are used to process data on the screen.
        //

        private void simpleControl_ReadImageAndSave(object sender, EventArgs e)
        {
            // Goes on only when flash is not needed or a flash part has been specified; otherwise
            // the click does nothing.
            if (DoesNotRequireFlash() || EnsureFlashSpecified())
            {
                // The returned status text is kept so it can be shown again once the image file
                // has been saved.
                string originalStatus = PrepareSaveImageDialog(true);

                // Because of the && chain, the read starts only after a file is chosen, and the
                // progress wait runs only when that start was accepted.
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK &&
                    BritetorError.CheckBritetorError(CurrentDevice.ReadAllFlashAsync()) &&
                    BritetorError.CheckBritetorError(DisplayProgressAndWait("Reading image", null)))
                {
                    // Setting the same device again refreshes the editor with the freshly read
                    // contents before they are checked and saved.
                    SetCurrentDevice(CurrentDevice);
                    ForceDataUpdate();

                    if (DoesNotRequireFlash() || FlashContentsAcceptable(true, true))
                    {
                        if (BritetorError.CheckBritetorError(CurrentDevice.FlashDevice.FlashContent.SaveFile(saveFileDialog.FileName)))
                        {
                            DefaultImageFileName = saveFileDialog.FileName;

                            DisplayStatusMessage(originalStatus);
                        }
                    }
                }
            }
        }
        #region Menu event handlers

        private void toolStripButtonRescan_Click(object sender, EventArgs e)
        {
            UpdateAfterDeviceChange();
        }

        private void sATAPHYTestModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SataPhyTestMode phyTestMode = new SataPhyTestMode(CurrentDevice);

            phyTestMode.Show(this);
        }

        private void createPatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
            {
                // A patch needs an original and a patched image, so two dialogs are shown in turn;
                // the second is prepared with the first file name.
                PrepareOpenDialog("Open original ROM image", firmwareFilterList, "*.pfw", string.Empty);

                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string originalFileName = openFileDialog.FileName;

                    PrepareOpenDialog("Open patched ROM image", firmwareFilterList, "*.pfw", originalFileName);

                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        string patchedFileName = openFileDialog.FileName;

                        if (BritetorError.CheckBritetorError(CurrentDevice.FlashDevice.FlashContent.AppROMPatch.CreatePatch(originalFileName, patchedFileName)))
                        {
                            // Setting the device again refreshes the view once the patch has been
                            // created.
                            SetCurrentDevice(CurrentDevice);
                        }
                    }
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        private void buttonSwapFirmware_Click(object sender, EventArgs e)
        {
            if (CurrentDevice != null && CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceDualFirmware)
            {
                // The old value is kept so the state after the wait can be compared; writing its
                // inverse asks for the swap.
                bool originalValue = CurrentDevice.RunningDualFirmwareA;

                CurrentDevice.RunningDualFirmwareA = !originalValue;

                if (BritetorError.CheckBritetorError(DisplayProgressAndWait("Swapping running firmware version", CurrentDevice)))
                {
                    // If the flag still equals the old value after the progress wait, the swap is
                    // reported as failed.
                    if (CurrentDevice.RunningDualFirmwareA == originalValue)
                    {
                        MessageBox.Show(this,
                                        "Failed to swap running firmware version",
                                        "Operation failed",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                }

                // This runs whether or not the swap succeeded, so the shown firmware details
                // follow the device's current state.
                DisplayFirmwareInformation();
            }
        }
    }
}
