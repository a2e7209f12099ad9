using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Reflection;
using System.Configuration;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

using BeldeFen.Das.PluginSupport;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.FlashEditor.Properties;
using BeldeFen.Das.AppSupport;

namespace BeldeFen.Das.FlashEditor
{
	public partial class FlashEditor : BeldeFen.Das.PluginSupport.PluginSupport, IDasPlugin
	{
		private void buttonReadConfig_Click(object sender, EventArgs e)
		{
			// When DoesNotRequireFlash returns true, the short-circuit skips both
			// EnsureFlashSpecified and the Yes/No box, so the read starts without asking.
			if (DoesNotRequireFlash() || (EnsureFlashSpecified() &&
				MessageBox.Show
					(this
					, "Are you sure you want to read the current configuration from the device?\n\nNote: The firmware will not be changed"
					, "Read Configuration"
					, MessageBoxButtons.YesNo
					, MessageBoxIcon.Question) == DialogResult.Yes))
			{
				// ReadConfigFromFlashAsync only starts the read; the code from
				// DisplayProgressAndWait is checked as well, and a failure in either one skips the
				// refresh and the success message.
				if (BritetorError.CheckBritetorError(CurrentDevice.ReadConfigFromFlashAsync()) &&
					BritetorError.CheckBritetorError(DisplayProgressAndWait("Reading configuration from device", null)))
				{
					// Passes the same device back through SetCurrentDevice after the read, as the
					// load handlers below do whenever the flash content has changed.
					SetCurrentDevice(CurrentDevice);
					DisplayStatusMessage("Configuration read successfully");
				}
			}
		}

		private void buttonWriteConfig_Click(object sender, EventArgs e)
		{
			// Runs before FlashContentsAcceptable and the write, the same order used by every
			// handler here that checks or saves the current content.
			ForceDataUpdate();
			if (DoesNotRequireFlash() || (EnsureFlashSpecified() && FlashContentsAcceptable(false, true) &&
				MessageBox.Show
					(this
					, "Are you sure you wish to write this configuration to the device?\n\nNote: The firmware will not be changed"
					, "Write Configuration"
					, MessageBoxButtons.YesNo
					, MessageBoxIcon.Question) == DialogResult.Yes))
			{
				// SoakWriteLoops sets the number of passes. With 3, the progress titles read
				// "(pass 1 of 3)" to "(pass 3 of 3)" and no success message is shown. With 1 there
				// is a single pass with a plain title, and with 0 or less the loop body never
				// runs, so nothing is written.
				bool soakTest = Properties.Settings.Default.SoakWriteLoops > 1;
				for (int loop = 0; loop < Properties.Settings.Default.SoakWriteLoops; ++loop)
				{
					// A failed pass only skips its own message; the for loop still goes on to the
					// next pass.
					if (BritetorError.CheckBritetorError(CurrentDevice.WriteConfigToFlashAsync()) &&
						BritetorError.CheckBritetorError(DisplayProgressAndWait("Writing configuration to device" + (soakTest ? String.Format(" (pass {0} of {1})", loop + 1, Properties.Settings.Default.SoakWriteLoops) : String.Empty), CurrentDevice)))
					{
						// Only a single-pass write reports success, so soak runs finish silently.
						if (!soakTest)
							DisplayStatusMessage("Configuration written successfully");
					}
				}
			}
		}

		#region Status display
		/// <summary>
		/// Disabling the timer before setting Interval and enabling it again restarts the 30000 ms
		/// (30 s) countdown, so each new message stays for its full time instead of being cleared
		/// by the rest of an earlier countdown.
		/// </summary>
		private void DisplayStatusMessage(string message)
		{
			statusTimer.Enabled = false;
			labelWarning.Text = message;
			statusTimer.Interval = 30000;
			statusTimer.Enabled = true;
		}

		private void statusTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Turning the timer off here makes each countdown fire only once.
			statusTimer.Enabled = false;
			// Elapsed belongs to a System.Timers timer, so the label is cleared through Invoke to
			// run on the form's thread.
			Invoke(new MethodInvoker(ClearStatusMessage));
		}

		private void ClearStatusMessage()
		{
			labelWarning.Text = string.Empty;
		}
		#endregion Status display

		#region File Dialog and Default File Name handlers
		/// <summary>
		/// Sets up the shared openFileDialog; FilterIndex 1 picks the first filter entry. Example:
		/// defaultFile "C:\cfg\a.cfg" gives InitialDirectory "C:\cfg" and FileName "a.cfg", while a
		/// bare "Dev.cfg" has an empty directory part and so opens in the user's Personal folder.
		/// </summary>
		private void PrepareOpenDialog(string title, string filter, string extension, string defaultFile)
		{
			openFileDialog.Title = title;
			openFileDialog.FilterIndex = 1;
			openFileDialog.Filter = filter;
			openFileDialog.DefaultExt = extension;
			// An empty defaultFile is kept away from GetDirectoryName and is treated as having no
			// folder.
			string path = defaultFile.Length > 0 ? Path.GetDirectoryName(defaultFile) : string.Empty;
			if (path.Length > 0)
			{
                openFileDialog.InitialDirectory = path;
			}
			else
			{
				openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			openFileDialog.FileName = Path.GetFileName(defaultFile);
		}

		/// <summary>
		/// Same folder and file-name rule as PrepareOpenDialog, applied to the shared
		/// saveFileDialog.
		/// </summary>
		private void PrepareSaveDialog(string title, string filter, string extension, string defaultFile)
		{
			saveFileDialog.Title = title;
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.Filter = filter;
			saveFileDialog.DefaultExt = extension;
			string path = Path.GetDirectoryName(defaultFile);
			if (path.Length > 0)
			{
				saveFileDialog.InitialDirectory = path;
			}
			else
			{
				saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			saveFileDialog.FileName = Path.GetFileName(defaultFile);
		}
		#endregion

		#region Image functions
		/// <summary>
		/// Returns the remembered image name only if it is non-empty, its folder still exists and
		/// its ending matches the firmware kind (patch image for AppROM devices, plain image
		/// otherwise). Otherwise it builds a name from the device display name. Example:
		/// DisplayName "Dev" and Version "2.10" give "Dev_2_10" plus the extension. Replace runs
		/// before the extension is appended, so the extension keeps its dot, but any dots in
		/// DisplayName also become underscores.
		/// </summary>
		private string DefaultImageFileName
		{
			get
			{
				try
				{
					if (Properties.Settings.Default.LastImageFileName.Length > 0
						&& Directory.Exists(Path.GetDirectoryName(Properties.Settings.Default.LastImageFileName)))
					{
						if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM
							&& Properties.Settings.Default.LastImageFileName.EndsWith(patchImageFileExtension))
							return Properties.Settings.Default.LastImageFileName;

						if (!CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM
							&& Properties.Settings.Default.LastImageFileName.EndsWith(imageFileExtension))
							return Properties.Settings.Default.LastImageFileName;
					}
				}
				catch
				{ }

				// Force the file extension to be .pfi if it isn't already
				if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
				{
					// The version is only put into the name when a patch (AppROM) or firmware
					// (otherwise) is reported as available; otherwise the name is just DisplayName
					// plus the extension.
					if (CurrentDevice.FlashDevice.FlashContent.AppROMPatch.PatchAvailable)
						return String.Format("{0}_{1}", CurrentDevice.Identifier.DisplayName, CurrentDevice.FlashDevice.FlashContent.Firmware.Version).Replace('.', '_') + patchImageFileExtension;
					else
						return String.Format("{0}{1}", CurrentDevice.Identifier.DisplayName, patchImageFileExtension);
				}
				else
				{
					if (CurrentDevice.FlashDevice.FlashContent.Firmware.FirmwareAvailable)
						return String.Format("{0}_{1}", CurrentDevice.Identifier.DisplayName, CurrentDevice.FlashDevice.FlashContent.Firmware.Version).Replace('.', '_') + imageFileExtension;
					else
						return String.Format("{0}{1}", CurrentDevice.Identifier.DisplayName, imageFileExtension);
				}
			}
			set
			{
				// Saved immediately, so the last folder is still remembered after a restart.
				Properties.Settings.Default.LastImageFileName = value;
				Properties.Settings.Default.Save();
			}
		}

		/// <summary>
		/// Sets up the save dialog for the current firmware kind and returns the text to show if
		/// the save succeeds; simpleMode only changes the title.
		/// </summary>
		private string PrepareSaveImageDialog(bool simpleMode)
		{
			if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
			{
				PrepareSaveDialog(simpleMode ? "Save Patch Image from Device" : "Save Patch Image File", patchImageFilterList, "*" + patchImageFileExtension, DefaultImageFileName);
                return "Patch image file saved successfully";
            }
            else
			{
				PrepareSaveDialog(simpleMode ? "Save Flash Image from Device" : "Save Flash Image File", imageFilterList, "*" + imageFileExtension, DefaultImageFileName);
				return "Image file saved successfully";
			}
        }

		/// <summary>
		/// FlashContentsAcceptable(true, true) is checked before any dialog opens; the name is
		/// remembered only after SaveFile succeeds.
		/// </summary>
		private void saveFlashImage_Click(object sender, EventArgs e)
		{
			ForceDataUpdate();
			if (DoesNotRequireFlash() || (EnsureFlashSpecified() && FlashContentsAcceptable(true, true)))
			{
				string statusMessage = PrepareSaveImageDialog(false);
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK &&
					BritetorError.CheckBritetorError(CurrentDevice.FlashDevice.FlashContent.SaveFile(saveFileDialog.FileName)))
				{
					DefaultImageFileName = saveFileDialog.FileName;
					DisplayStatusMessage(statusMessage);
				}
			}
		}

		/// <summary>
		/// Unlike the save variant, simpleMode here changes both the title and the returned text
		/// ("written" instead of "loaded").
		/// </summary>
		private string PrepareOpenImageDialog(bool simpleMode)
		{
			if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
			{
				PrepareOpenDialog(simpleMode ? "Write Patch Image File to Device" : "Load Patch Image File", patchImageFilterList, "*" + patchImageFileExtension, DefaultImageFileName);
				return simpleMode ? "Patch image file written successfully" : "Patch image file loaded successfully";
			}
			else
			{
				PrepareOpenDialog(simpleMode ? "Write Flash Image File to Device" : "Load Flash Image File", imageFilterList, "*" + imageFileExtension, DefaultImageFileName);
				return simpleMode ? "Image file written successfully" : "Image file loaded successfully";
			}
        }

		/// <summary>
		/// Loading needs no flash checks. After a successful load the display is refreshed, the
		/// flash device settings are aligned with the loaded image's configuration, and any
		/// firmware mismatch is only reported, because askToContinue is false and nothing is
		/// written.
		/// </summary>
		private void openFlashImage_Click(object sender, EventArgs e)
		{
			string statusMessage = PrepareOpenImageDialog(false);
			if (openFileDialog.ShowDialog(this) == DialogResult.OK &&
				BritetorError.CheckBritetorError(CurrentDevice.FlashDevice.FlashContent.LoadFile(openFileDialog.FileName)))
			{
				DefaultImageFileName = openFileDialog.FileName;
				SetCurrentDevice(CurrentDevice);
				UpdateFlashDeviceIfNeeded();
				DisplayStatusMessage(statusMessage);
				CheckValidFirmwareForDevice(false);
			}
		}
		#endregion Image functions

		#region Firmware functions
		/// <summary>
		/// Same naming scheme as DefaultImageFileName but with the patch and firmware extensions:
		/// the remembered name is kept when its folder exists and its ending matches, and otherwise
		/// a DisplayName-and-Version name is built.
		/// </summary>
		private string DefaultFirmwareFileName
		{
			get
			{
				try
				{
					if (Properties.Settings.Default.LastFirmwareFileName.Length > 0
						&& Directory.Exists(Path.GetDirectoryName(Properties.Settings.Default.LastFirmwareFileName)))
					{
						if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM
							&& Properties.Settings.Default.LastFirmwareFileName.EndsWith(patchFileExtension))
							return Properties.Settings.Default.LastFirmwareFileName;

						if (!CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM
							&& Properties.Settings.Default.LastFirmwareFileName.EndsWith(firmwareFileExtension))
							return Properties.Settings.Default.LastFirmwareFileName;
					}
				}
				catch
				{ }

				// Force the file extension to be .pfp or .pfw if it isn't already
				if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
				{
					if (CurrentDevice.FlashDevice.FlashContent.AppROMPatch.PatchAvailable)
						return String.Format("{0}_{1}", CurrentDevice.Identifier.DisplayName, CurrentDevice.FlashDevice.FlashContent.Firmware.Version).Replace('.', '_') + patchFileExtension;
					else
						return String.Format("{0}{1}", CurrentDevice.Identifier.DisplayName, patchFileExtension);
				}
				else
				{
					if (CurrentDevice.FlashDevice.FlashContent.Firmware.FirmwareAvailable)
						return String.Format("{0}_{1}", CurrentDevice.Identifier.DisplayName, CurrentDevice.FlashDevice.FlashContent.Firmware.Version).Replace('.', '_') + firmwareFileExtension;
					else
						return String.Format("{0}{1}", CurrentDevice.Identifier.DisplayName, firmwareFileExtension);
				}
			}
			set
			{
				// Saved immediately, so the choice persists across sessions.
				Properties.Settings.Default.LastFirmwareFileName = value;
				Properties.Settings.Default.Save();
			}
		}

		/// <summary>
		/// Runs two checks in order: chip id against the loaded firmware, then UAS. The second
		/// check runs only if the first passed or the user accepted it. Example: a chip mismatch
		/// answered with No sets ok to false, skips the UAS check and returns false. With
		/// askToContinue false, both warnings are OK-only and the method always returns true.
		/// </summary>
		private bool CheckValidFirmwareForDevice(bool askToContinue)
		{
			bool ok = true;

			// Only ask if the firmware is WRONG for the Device
			if (!CurrentDevice.CheckFirmwareChipId())
			{
				string message = "WARNING: This firmware is not intended for this device type";
				message += "\n\nThe device may not function if you write this firmware";
				if (askToContinue)
				{
					message += "\n\nAre you sure you wish to continue?";
					ok = MessageBox.Show(this, message, "Incorrect firmware for device", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes;
				}
				else
				{
					MessageBox.Show(this, message, "Incorrect firmware for device", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

			// And if the device doesn't support UAS, only ask if the firmware is WRONG
			// for the Configuration
			if (ok && !CurrentDevice.Attributes.UasSupported &&
				CurrentDevice.FlashDevice.FlashContent.ConfigSector.DeviceConfigSupportsUas)
			{
				string message = "WARNING: The current device configuration supports UAS, but the loaded firmware does not";
				message += "\n\nThe device may not function if you write this firmware without writing configuration with it";
				if (askToContinue)
				{
					message += "\n\nAre you sure you wish to continue?";
					ok = MessageBox.Show(this, message, "Incorrect configuration for firmware", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes;
				}
				else
				{
					MessageBox.Show(this, message, "Incorrect configuration for firmware", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

			return ok;
		}

		/// <summary>
		/// Sets up the open dialog for a firmware or patch file, depending on whether
		/// IsDeviceAppROM is set on the firmware currently loaded.
		/// </summary>
		private string PrepareOpenFirmwareDialog(bool simpleMode)
		{
			if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
			{
				PrepareOpenDialog(simpleMode ? "Write Firmware Patch File to Device" : "Load Firmware Patch File", patchFilterList, "*" + patchFileExtension, DefaultFirmwareFileName);
				return (simpleMode ? "Patch file written successfully" : "Patch file loaded successfully");
			}
			else
			{
				PrepareOpenDialog(simpleMode ? "Write Firmware File to Device" : "Load Firmware File", firmwareFilterList, "*" + firmwareFileExtension, DefaultFirmwareFileName);
				return (simpleMode ? "Firmware file written successfully" : "Firmware file loaded successfully");
			}
        }

		/// <summary>
		/// The target is picked from IsDeviceAppROM before the new file is read, so the currently
		/// loaded firmware decides whether the file goes into AppROMPatch or into Firmware.
		/// </summary>
		private BritetorErrorCode LoadFirmwareFile(string fileName)
		{
			if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
			{
				return CurrentDevice.FlashDevice.FlashContent.AppROMPatch.LoadFile(fileName);
			}
			else
			{
				return CurrentDevice.FlashDevice.FlashContent.Firmware.LoadFile(fileName);
			}
		}

		/// <summary>
		/// Loads firmware without writing it. Unlike the image and configuration loads, it does not
		/// call UpdateFlashDeviceIfNeeded. A mismatch is only reported.
		/// </summary>
		private void buttonLoadFirmware_Click(object sender, EventArgs e)
		{
			string statusMessage = PrepareOpenFirmwareDialog(false);
			if (openFileDialog.ShowDialog(this) == DialogResult.OK &&
				BritetorError.CheckBritetorError(LoadFirmwareFile(openFileDialog.FileName)))
			{
				DefaultFirmwareFileName = openFileDialog.FileName;
				SetCurrentDevice(CurrentDevice);
				DisplayStatusMessage(statusMessage);
				CheckValidFirmwareForDevice(false);
			}
		}

		/// <summary>
		/// Same choice as PrepareOpenFirmwareDialog for the save dialog; the returned text does not
		/// depend on simpleMode.
		/// </summary>
		private string PrepareSaveFirmwareDialog(bool simpleMode)
		{
			if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
			{
				PrepareSaveDialog(simpleMode ? "Save Firmware Patch File from Device" : "Save Firmware Patch File", patchFilterList, "*" + patchFileExtension, DefaultFirmwareFileName);
				return "Patch file saved successfully";
			}
			else
			{
				PrepareSaveDialog(simpleMode ? "Save Firmware File from Device" : "Save Firmware File", firmwareFilterList, "*" + firmwareFileExtension, DefaultFirmwareFileName);
				return "Firmware file saved successfully";
			}
        }

		/// <summary>
		/// Mirrors LoadFirmwareFile: AppROM devices save the patch, and all others save the
		/// firmware.
		/// </summary>
		private BritetorErrorCode SaveFirmwareFile(string fileName)
		{
			if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
			{
				return CurrentDevice.FlashDevice.FlashContent.AppROMPatch.SaveFile(fileName);
			}
			else
			{
				return CurrentDevice.FlashDevice.FlashContent.Firmware.SaveFile(fileName);
			}
		}

		private void buttonSaveFirmware_Click(object sender, EventArgs e)
		{
			 // Runs before the dialog so that the content saved is in its updated state; unlike
			 // the image and configuration saves, there is no FlashContentsAcceptable check.
			 ForceDataUpdate();
			 string statusMessage = PrepareSaveFirmwareDialog(false);
			 if (saveFileDialog.ShowDialog(this) == DialogResult.OK &&
				BritetorError.CheckBritetorError(SaveFirmwareFile(saveFileDialog.FileName)))
			 {
				 DefaultFirmwareFileName = saveFileDialog.FileName;
				 DisplayStatusMessage(statusMessage);
			 }
		}
		#endregion

		#region Configuration handling
		/// <summary>
		/// Unlike the image and firmware names, the remembered name is kept whatever its extension.
		/// The fallback is DisplayName plus configFileExtension, with no version.
		/// </summary>
		private string DefaultConfigFileName
		{
			get
			{
				try
				{
					if (Properties.Settings.Default.LastConfigFileName.Length > 0
						&& Directory.Exists(Path.GetDirectoryName(Properties.Settings.Default.LastConfigFileName)))
						return Properties.Settings.Default.LastConfigFileName;
				}
				catch
				{ }

				return string.Format("{0}{1}", CurrentDevice.Identifier.DisplayName, configFileExtension);
			}
			set
			{
				Properties.Settings.Default.LastConfigFileName = value;
				Properties.Settings.Default.Save();
			}
		}

		/// <summary>
		/// Builds a path under the entry assembly's folder. Example: an exe in "C:\App", device
		/// "Dev" and plugin file "d.cfg" give "C:\App\Configurations\Dev\d.cfg". It reads the
		/// currentDevice and currentPlugin fields directly.
		/// </summary>
		private string DefaultConfigFile
		{
			get
			{
				return 
					Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) +
				@"\Configurations\" +
					currentDevice.Identifier.DisplayName +
				@"\" +
					currentPlugin.DefaultConfigFile;
			}
		}

		/// <summary>
		/// For the offline device, settings take the flash manufacturer and type from the loaded
		/// configuration sector. Any device then applies settings to its FlashDevice, so settings
		/// must be updated first. SetFlashCombos then refreshes the selection controls.
		/// </summary>
		private void UpdateFlashDeviceIfNeeded()
		{
			if (currentDevice == DasTools.DeviceManager.OfflineDevice)
			{
				// Set flash manufacturer, flash type to known
				// compatible-with-configuration values
				settings.FlashManufacturer = CurrentDevice.FlashDevice.FlashContent.ConfigSector.FlashSettings.DeviceManufacturer;
				settings.FlashType = CurrentDevice.FlashDevice.FlashContent.ConfigSector.FlashSettings.DeviceType;
			}
			// (Re)set flash device to be as needed
			CurrentDevice.FlashDevice.SetManufacturerAndDevice(settings.FlashManufacturer, settings.FlashType);
			SetFlashCombos();
		}

		private void buttonLoadConfig_Click(object sender, EventArgs e)
		{
			// Loading a configuration file needs no flash checks.
			PrepareOpenDialog("Load Configuration File", configurationFilterList, "*" + configFileExtension, DefaultConfigFileName);
			if (openFileDialog.ShowDialog(this) == DialogResult.OK &&
				BritetorError.CheckBritetorError(CurrentDevice.FlashDevice.FlashContent.ConfigSector.LoadFile(openFileDialog.FileName)))
			{
				DefaultConfigFileName = openFileDialog.FileName;
				SetCurrentDevice(CurrentDevice);
				UpdateFlashDeviceIfNeeded();
				DisplayStatusMessage("Configuration file loaded successfully");
			}
		}

		private void buttonSaveConfig_Click(object sender, EventArgs e)
		{
			ForceDataUpdate();
			// Saving is refused unless the flash checks pass; FlashContentsAcceptable(false, true)
			// is the same check used before a configuration write.
			if (DoesNotRequireFlash() || (EnsureFlashSpecified() && FlashContentsAcceptable(false, true)))
			{
				PrepareSaveDialog("Save Configuration File", configurationFilterList, "*" + configFileExtension, DefaultConfigFileName);
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK &&
					BritetorError.CheckBritetorError(CurrentDevice.FlashDevice.FlashContent.ConfigSector.SaveFile(saveFileDialog.FileName)))
				{
					DefaultConfigFileName = saveFileDialog.FileName;
					DisplayStatusMessage("Configuration file saved successfully");
				}
			}
		}

		/// <summary>
		/// Order: configuration sector defaults first, then the plugin's own reset for this device,
		/// then ReconfigurationControl is set to RECONFIG_ONLY. All of this changes memory only and
		/// is not written to flash.
		/// </summary>
		private void ResetDefaultConfiguration()
		{
			CurrentDevice.FlashDevice.FlashContent.ConfigSector.ResetDefaults();
			currentPlugin.ResetConfiguration(CurrentDevice);
			CurrentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.RECONFIG_ONLY;
		}

		private void buttonResetConfiguration_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show
				(this
				, "Reset to the default flash configuration settings for this device?\n\nNote: This does not update the flash content until this configuration is explicitly written to flash."
				, "Reset Configuration Settings"
				, MessageBoxButtons.YesNo
				, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				ResetDefaultConfiguration();
				// Refreshes the display so it shows the reset values.
				SetCurrentDevice(CurrentDevice);
			}
		}
		#endregion

		#region Simple/Advanced Mode Handling
		/// <summary>
		/// Does nothing if the mode is unchanged. The single comboBoxDevice is removed from one
		/// panel before being added to the other, since a control has only one parent, and it gets
		/// a tinted background in simple mode and white in advanced mode.
		/// </summary>
		private void SetSimpleMode(bool simple)
		{
			if (simple != simpleMode)
			{
				simpleMode = simple;

				if (simpleMode)
				{
					panelAdvancedDevice.Controls.Remove(comboBoxDevice);
					panelSimpleDevice.Controls.Add(comboBoxDevice);
					comboBoxDevice.BackColor = Color.FromArgb(235, 242, 252);
				}
				else
				{
					panelSimpleDevice.Controls.Remove(comboBoxDevice);
					panelAdvancedDevice.Controls.Add(comboBoxDevice);
					comboBoxDevice.BackColor = Color.White;
				}

				// Simple mode shows its own panel and control and hides the split view, warning
				// label, tool strip and menu; advanced mode does the opposite.
				panelSimple.Visible = simpleControl.Visible = simple;
				splitContainer.Visible = labelWarning.Visible = toolStrip.Visible = menuStrip.Visible = !simple;
				panelLogo.Dock = simple ? DockStyle.Left : DockStyle.Right;
				toolStripDummy.Visible = !simple;
			}
		}

		/// <summary>
		/// Polls every 100 ms while AsyncOperationInProgress is true, calling Application.DoEvents
		/// so the form keeps handling messages and shows the wait cursor, then restores the earlier
		/// cursor.
		/// </summary>
		private void WaitForAsyncOperationToComplete()
		{
			Cursor oldCursor = Cursor.Current;
			// Wait for any firmware write operation to complete
			while (AsyncOperationInProgress)
			{
				Cursor.Current = Cursors.WaitCursor;
				Application.DoEvents();
				System.Threading.Thread.Sleep(100);
			}
			Cursor.Current = oldCursor;
		}

		private void buttonAdvanced_Click(object sender, EventArgs e)
		{
			// The layout is only switched after any running device operation has finished.
			WaitForAsyncOperationToComplete();
			SetSimpleMode(false);
		}

		private void toolStripButtonSimpleMode_Click(object sender, EventArgs e)
		{
			WaitForAsyncOperationToComplete();
			SetSimpleMode(true);
		}

		private void startInSimpleModeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only flips the saved start-up preference and its check mark; the current mode is not
			// changed.
			Properties.Settings.Default.StartInSimpleMode = !Properties.Settings.Default.StartInSimpleMode;
			startInSimpleModeToolStripMenuItem.Checked = Properties.Settings.Default.StartInSimpleMode;
			Properties.Settings.Default.Save();
		}
		#endregion Simple/Advanced Mode Handling

		#region Flash Configuration dialog handling
		/// <summary>
		/// Refuses to run if any device in DeviceManager.Devices is not offline; the first such
		/// device shows the message and ends the handler.
		/// </summary>
		private void configureFlashTypesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Check for attached devices -- if we have them, give up
			foreach (BritetorDevice device in DasTools.DeviceManager.Devices)
			{
				if (!device.IsOffline)
				{
					MessageBox.Show(this, "Flash types can only be configured when no devices are attached.\nPlease remove all supported BRITETOR devices and try again.", "Configure Flash Types", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
			}

			FlashConfiguration configDialog = new FlashConfiguration(DasTools.FlashDevices);
			if (configDialog.ShowDialog(this) == DialogResult.OK)
			{
				// After OK, the manufacturer list is reloaded and the flash combos are reset, so
				// they show any edited flash types.
				comboBoxFlashManufacturer.Manufacturers = dasTools.FlashDevices.Manufacturers;
				SetFlashCombos();
				MessageBox.Show(this, "If you made any changes to any flash device, it is strongly recommended that you restart the ISIS Flash Editor before using any devices.", "Configure Flash Types", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion Flash Configuration dialog handling

        #region Public members
        /// <summary>
        /// Always reports FixedDialog, whatever value the base class would give.
        /// </summary>
        public override FormBorderStyle FormBorderStyle
        {
            get { return FormBorderStyle.FixedDialog; }
        }
        #endregion

		#region Simple Control Handling
		/// <summary>
		/// Chains a configuration load with a write, without the Yes/No box used by
		/// buttonWriteConfig. After loading, the flash device is aligned, ForceDataUpdate runs, and
		/// then the write starts.
		/// </summary>
		private void simpleControl_LoadConfigAndWrite(object sender, EventArgs e)
		{
			if (DoesNotRequireFlash() || (EnsureFlashSpecified() && FlashContentsAcceptable(false, true)))
			{
				PrepareOpenDialog("Write Configuration File to Device", configurationFilterList, "*" + configFileExtension, DefaultConfigFileName);
				if (openFileDialog.ShowDialog(this) == DialogResult.OK &&
					BritetorError.CheckBritetorError(CurrentDevice.FlashDevice.FlashContent.ConfigSector.LoadFile(openFileDialog.FileName)))
				{
					DefaultConfigFileName = openFileDialog.FileName;
					SetCurrentDevice(CurrentDevice);
					UpdateFlashDeviceIfNeeded();
					ForceDataUpdate();
					if (BritetorError.CheckBritetorError(CurrentDevice.WriteConfigToFlashAsync()) &&
						BritetorError.CheckBritetorError(DisplayProgressAndWait("Writing configuration to device", CurrentDevice)))
					{
						DisplayStatusMessage("Configuration written successfully");
					}
				}
			}
		}

		/// <summary>
		/// FlashContentsAcceptable is called with (false, false) here. After loading,
		/// CheckValidFirmwareForDevice(true) can cancel the write. DisplayFirmwareInformation runs
		/// after a successful load whether the write succeeded, failed or was cancelled.
		/// </summary>
		private void simpleControl_LoadFirmwareAndWrite(object sender, EventArgs e)
		{
			if (DoesNotRequireFlash() || (EnsureFlashSpecified() && FlashContentsAcceptable(false, false)))
			{
				string statusMessage = PrepareOpenFirmwareDialog(true);
				if (openFileDialog.ShowDialog(this) == DialogResult.OK &&
					BritetorError.CheckBritetorError(LoadFirmwareFile(openFileDialog.FileName)))
				{
					DefaultFirmwareFileName = openFileDialog.FileName;
					SetCurrentDevice(CurrentDevice);
					ForceDataUpdate();
					if (CheckValidFirmwareForDevice(true) && // Ask user if currently displayed firmware image is acceptable
						BritetorError.CheckBritetorError(CurrentDevice.WriteFirmwareToFlashAsync()) &&
						BritetorError.CheckBritetorError(DisplayProgressAndWait("Writing firmware to device", CurrentDevice)))
					{
						DisplayStatusMessage(statusMessage);
					}
					DisplayFirmwareInformation();
				}
			}
		}

		/// <summary>
		/// Like the firmware shortcut, but the whole image is written with WriteAllAsync after the
		/// flash device has been aligned to the loaded configuration.
		/// </summary>
		private void simpleControl_LoadImageAndWrite(object sender, EventArgs e)
		{
			if (DoesNotRequireFlash() || (EnsureFlashSpecified() && FlashContentsAcceptable(false, true)))
			{
				string statusMessage = PrepareOpenImageDialog(true);
				if (openFileDialog.ShowDialog(this) == DialogResult.OK &&
					BritetorError.CheckBritetorError(CurrentDevice.FlashDevice.FlashContent.LoadFile(openFileDialog.FileName)))
				{
					DefaultImageFileName = openFileDialog.FileName;
					SetCurrentDevice(CurrentDevice);
					UpdateFlashDeviceIfNeeded();

					ForceDataUpdate();
					if (CheckValidFirmwareForDevice(true) && // Ask user if currently displayed firmware image is acceptable
						BritetorError.CheckBritetorError(CurrentDevice.WriteAllAsync()) &&
						BritetorError.CheckBritetorError(DisplayProgressAndWait("Writing image", CurrentDevice)))
					{
						DisplayStatusMessage(statusMessage);
					}
					DisplayFirmwareInformation();
				}
			}
		}

		/// <summary>
		/// The file is chosen before the device is read, so cancelling the dialog leaves the device
		/// untouched. The read data is checked with FlashContentsAcceptable before it is saved, and
		/// the name is remembered only after SaveFile succeeds.
		/// </summary>
		private void simpleControl_ReadConfigAndSave(object sender, EventArgs e)
		{
			if (DoesNotRequireFlash() || EnsureFlashSpecified())
			{
				PrepareSaveDialog("Save Configuration File from Device", configurationFilterList, "*" + configFileExtension, DefaultConfigFileName);
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK &&
					BritetorError.CheckBritetorError(CurrentDevice.ReadConfigFromFlashAsync()) &&
					BritetorError.CheckBritetorError(DisplayProgressAndWait("Reading configuration from flash", null)))
				{
					SetCurrentDevice(CurrentDevice);
					ForceDataUpdate();
					if (DoesNotRequireFlash() || FlashContentsAcceptable(false, true))
					{
						if (BritetorError.CheckBritetorError(CurrentDevice.FlashDevice.FlashContent.ConfigSector.SaveFile(saveFileDialog.FileName)))
						{
							DefaultConfigFileName = saveFileDialog.FileName;
							DisplayStatusMessage("Configuration file saved successfully");
						}
					}
				}
			}
		}

		/// <summary>
		/// Same order as the configuration shortcut: choose the file, read the firmware, refresh,
		/// check FlashContentsAcceptable(true, false), then save through SaveFirmwareFile, which
		/// picks patch or firmware.
		/// </summary>
		private void simpleControl_ReadFirmwareAndSave(object sender, EventArgs e)
		{
			if (DoesNotRequireFlash() || EnsureFlashSpecified())
			{
				string statusMessage = PrepareSaveFirmwareDialog(true);
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK &&
					BritetorError.CheckBritetorError(CurrentDevice.ReadFirmwareFromFlashAsync()) &&
					BritetorError.CheckBritetorError(DisplayProgressAndWait("Reading firmware from device", null)))
				{
					SetCurrentDevice(CurrentDevice);
					ForceDataUpdate();
					if (DoesNotRequireFlash() || FlashContentsAcceptable(true, false))
					{
						if (BritetorError.CheckBritetorError(SaveFirmwareFile(saveFileDialog.FileName)))
						{
							DefaultFirmwareFileName = saveFileDialog.FileName;
							DisplayStatusMessage(statusMessage);
						}
					}
				}
			}
		}
		#endregion
	}
}
