/*
 * Hosts a flash-editing panel that finds attached devices, picks one and builds a device-specific
 * plugin to edit its flash content. The first time the form becomes visible, it finds plugins,
 * loads settings, scans devices through DasTools.DeviceManager, fills the device combo and selects
 * a device through SetCurrentDevice. SetCurrentDevice stores the device's type and flash ids in
 * settings, then refreshes the flash combos and firmware labels and creates the matching plugin.
 * USB change notifications are posted to the UI thread, which rescans and refreshes.
 * UpdateUserSelections recalculates which commands are enabled from whether the device type is
 * initialised, whether the device is offline and whether an asynchronous command is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.AppSupport;
using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.FlashEditor
{
	public partial class FlashEditor : BeldeFen.Das.PluginSupport.PluginSupport, BeldeFen.Das.PluginSupport.IDasPlugin
	{
		/// <summary>
		/// Each extension pairs with a filter string in file dialog format: alternating description
		/// and pattern entries, ending with an "All files" entry. The firmware filter also accepts
		/// *.bin.
		/// </summary>
		private const string imageFileExtension = ".pfi";
		private const string imageFilterList = "Flash Image File (*.pfi)|*.pfi|All files|*.*";
		private const string patchImageFileExtension = ".ppi";
		private const string patchImageFilterList = "Patch Image File (*.ppi)|*.ppi|All files|*.*";
		private const string firmwareFileExtension = ".pfw";
		private const string firmwareFilterList = "Firmware File (*.pfw)|*.pfw;*.bin|All files|*.*";
		private const string patchFileExtension = ".pfp";
		private const string patchFilterList = "Firmware Patch File (*.pfp)|*.pfp|All files|*.*";
		private const string configFileExtension = ".pcf";
		private const string configurationFilterList = "Configuration File (*.pcf)|*.pcf|All files|*.*";

		// Exit code reported while an asynchronous command is still running
		private const int asyncStillActiveExitCode = 259;

		// Device type used when no device type has been stored
		private const int defaultDeviceId = 12546;

		/// <summary>
		/// Set for the whole of SetCurrentDevice. A nested call made while it is true returns
		/// without doing anything, so the device switch cannot restart itself.
		/// </summary>
		private bool deviceChangeInProgress = false;
        
		/// <summary>
		/// Written only through the CurrentDevice property, so FlashContent always follows the
		/// current device.
		/// </summary>
		private BritetorDevice currentDevice = null;

		/// <summary>
		/// Null until the form is first visible. Holds the device type and flash manufacturer and
		/// type of the last selected device, and CreateAndInitialisePlugin reads the device type
		/// from here.
		/// </summary>
		private FlashEditorSettings settings = null;
		/// <summary>
		/// Used to reset the configuration of a device. It can be null when no plugin has been set
		/// up.
		/// </summary>
		private IDeviceFlashPlugin currentPlugin = null;
		private DasTools dasTools = null;

		/// <summary>
		/// Mirrors the current device's flash content. The CurrentDevice setter assigns it through
		/// FlashContent, and it is null when there is no device.
		/// </summary>
		private FlashImage flashContent = null;

		/// <summary>
		/// True while the code itself sets the device selection: the initial choice in
		/// VisibleChanged and re-selecting the current device after the combo is refilled. This
		/// lets a selection made by code be told apart from one made by the user.
		/// </summary>
		private bool automaticChangeInProcess = false;
		/// <summary>
		/// True only while SetFlashCombos writes the device's ids into the manufacturer and device
		/// combos, including its error path.
		/// </summary>
		private bool initialisingFlashCombos = false;
		/// <summary>
		/// Created disabled in the constructor and disabled again on application exit. A
		/// System.Timers.Timer raises Elapsed on a thread-pool thread unless a SynchronizingObject
		/// is set.
		/// </summary>
		private System.Timers.Timer statusTimer;
		private bool simpleMode = false;

		/// <summary>
		/// Designer-managed controls created by InitializeComponent. The constructor must call it
		/// before touching any of them.
		/// </summary>
		private IContainer components;
		private MenuStrip menuStrip;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem saveFlashToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private ToolStripMenuItem readImageToolStripMenuItem;
		private ToolStripMenuItem writeImageToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem eraseFlashToolStripMenuItem;
		private ToolStripMenuItem aboutIsisToolStripMenuItem;
		private ToolStrip toolStrip;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem deviceManagerToolStripMenuItem;
		private ToolStripMenuItem driversFolderToolStripMenuItem;
		private ToolStripMenuItem britetorWebsiteToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton toolStripButtonDeviceManager;
		private ToolStripButton toolStripButtonDriversFolder;
		private ToolStripButton toolStripButtonWebsite;
		private SplitContainer splitContainer;
		private PictureBox pictureBoxLogo;
		private Panel panelFeedback;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;
		private Label labelDeviceStatus;
		private ToolStripButton toolStripButtonErase;
		private DropDownPanel dropDownPanelDevice;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripSeparator toolStripSeparatorVendorId2;
		private ToolTip toolTip;
		private Panel panelLabel;
		private ToolStripMenuItem loadFlashToolStripMenuItem;
		private Panel panelPad;
		private Panel deviceControlPanel;
		private ToolStripButton toolStripButtonCompanyDetails;
		private ToolStripMenuItem useCompanyDetailsToolStripMenuItem;
		private ToolStripMenuItem configureUpdatesToolStripMenuItem;
		private ToolStripButton toolStripButtonSystem;
		private ToolStripButton toolStripButtonInfFolder;
		private ToolStripMenuItem systemFolderToolStripMenuItem;
		private ToolStripMenuItem infFolderToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem1;
		private DropDownPanel dropDownPanelFlash;
		private Label labelFirmwareDetailsMemory;
		private ToolStripMenuItem diskManagementToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator12;
		private ToolStripButton toolStripButtonDiskManagement;
		private ToolStripSeparator toolStripSeparator11;
		private Label labelFirmware;
		private Label labelConfig;
		private ToolStripButton toolStripSplitButtonReadFlash;
		private ToolStripButton toolStripSplitButtonWriteFlash;
		private ToolStripMenuItem toolStripMenuItemReadFirmware;
		private ToolStripMenuItem toolStripMenuItemWriteFirmwareTo;
		private ToolStripMenuItem toolStripMenuItemSaveFirmware;
		private ToolStripMenuItem toolStripMenuItemLoadFirmware;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem toolStripMenuItemReadConfig;
		private ToolStripMenuItem toolStripMenuItemWriteConfiguration;
		private ToolStripMenuItem toolStripMenuItemLoadConfig;
		private ToolStripMenuItem toolStripMenuItemSaveConfig;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripButton toolStripButtonLoadFlashImage;
		private ToolStripMenuItem loadFirmwareFromDiskToolStripMenuItem;
		private ToolStripMenuItem loadFlashImageToolStripMenuItem;
		private ToolStripMenuItem loadConfigToolStripMenuItem;
		private ToolStripButton toolStripSplitButtonSave;
		private Button buttonReadConfig;
		private Button buttonWriteConfig;
		private Button buttonSaveConfig;
		private Button buttonLoadConfig;
		private Button buttonWriteFirmware;
		private Button buttonSaveFirmware;
		private Button buttonLoadFirmware;
		private Button buttonReadFirmware;
		private ToolStripMenuItem toolStripMenuItemEditCompanyDetails;
		private ToolStripSeparator toolStripSeparator8;
		private ComboBox comboBoxDevice;
		private Label labelDeviceMode;
		private FlashManufacturerCombo comboBoxFlashManufacturer;
		private FlashDeviceCombo comboBoxFlashDevices;
		private Panel panelConfigHeader;
		private Panel panelFirmware;
		private ToolStripSeparator toolStripSeparatorFlash;
		private ToolStripMenuItem changeDeviceTypeToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator13;
		private Label labelFirmwareVersionMemory;
		private Label labelFirmwareDateMemory;
		private Panel panelDivider;
		private Label labelGap;
		private Label labelDivider;
		private Label label1;
		private Panel panelFlash;
		private Label labelWarning;
		private Button buttonResetConfiguration;
		private SimpleControl simpleControl;
		private Panel panelSimple;
		private Button buttonAdvanced;
		private Label labelDevice;
		private Panel panelSimpleDevice;
		private Panel panelAdvancedDevice;
		private ToolStripButton toolStripButtonSimpleMode;
		private ToolStripMenuItem simpleOperationModeToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator14;
		private ToolStripMenuItem startInSimpleModeToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator15;
		private ToolStripButton toolStripButtonRescan;
		private ToolStripMenuItem rescanForDevicesToolStripMenuItem;
		private Button buttonRescan;
		private Label labelFlashOverview;
		private GroupBox groupBoxMemory;
		private GroupBox groupBoxDevice;
		private Label labelFirmwareDateDevice;
		private Label labelFirmwareVersionDevice;
		private Label labelFirmwareDetailsDevice;
		private ToolStripSeparator toolStripSeparator16;
		private ToolStripMenuItem createPatchToolStripMenuItem;
		private ToolStripMenuItem sATAPHYTestModeToolStripMenuItem;
		private ToolStripMenuItem configureFlashTypesToolStripMenuItem;
		private Button buttonSwapFirmware;

        public FlashEditor()
		{
			Splash.UpdateText("Starting Flash Editor");
			// Must run before the next lines, which read and size controls that
			// InitializeComponent creates.
			InitializeComponent();
            
            // Sizes the simple panel to end 16 pixels past the Advanced button. For example, a
            // button whose right edge is at 120 gives a width of 136.
            panelSimple.Width = buttonAdvanced.Right + 16;
            // Simple mode starts only if the saved preference asks for it and the DPI is
            // supported. The same condition later drives the check mark on the "start in simple
            // mode" menu item.
            SetSimpleMode(Properties.Settings.Default.StartInSimpleMode && Isis.SupportedDpi);

            // 30000 ms, so tooltips stay up for 30 seconds before hiding.
            this.toolTip.AutoPopDelay = 30000;

            // No interval is set here; the timer stays stopped until something enables it.
            statusTimer = new System.Timers.Timer();
            statusTimer.Enabled = false;
            statusTimer.Elapsed += new System.Timers.ElapsedEventHandler(statusTimer_Elapsed);
		}

        /// <summary>
        /// The menu item and its separator share one visibility flag. They are shown only when the
        /// setting does not disable them, a device exists, work is not offline, the device runs
        /// firmware and its attributes support the test modes. Because &amp;&amp; short-circuits,
        /// the null check comes before any CurrentDevice member is read. Whether the item is
        /// enabled depends only on whether an asynchronous command is running.
        /// </summary>
        private void UpdateSataPhyTestMode()
        {
            bool visible = ((Properties.Settings.Default.DisableSataPhyTestMode == false) &&
                            (this.CurrentDevice != null) && !WorkingOffline && this.CurrentDevice.IsRunningFirmware &&
                            this.CurrentDevice.Attributes.SupportsSataPhyTestModes);
            toolStripSeparatorFlash.Visible = sATAPHYTestModeToolStripMenuItem.Visible = visible;
            sATAPHYTestModeToolStripMenuItem.Enabled = !AsyncOperationInProgress;
        }

		// We can only initialise the plugin when we are visible
		private bool firstCall = true;

		private void FlashEditor_VisibleChanged(object sender, EventArgs e)
		{
			// The one-time setup runs only on the first time the form becomes visible outside the
			// designer. firstCall is cleared first, so hiding and showing the form again does not
			// repeat it.
			if (Visible && firstCall && !base.DesignMode)
			{
				firstCall = false;
				UpdateAboutMenu(aboutIsisToolStripMenuItem, Assembly.GetExecutingAssembly());
				labelWarning.Text = string.Empty;

				Splash.UpdateText("Identifying supported devices");
				// Must come before any plugin creation, because CreatePluginForDevice searches the
				// types gathered here.
				IdentifyPlugins();

				settings = FlashEditorSettings.LoadSettings();

				// Fall back to the default device type when none has been stored
				if (settings.DeviceId == 0)
					settings.DeviceId = defaultDeviceId;

				// Every device-manager call below goes through this instance, so it must exist
				// before scanning.
				DasTools = new DasTools();

				Splash.UpdateText("Identifying attached devices");

				DasTools.DeviceManager.DisableAccessMethods(false, false, true);
				DasTools.DeviceManager.AllowAllSCSIVids();
				// Fills DeviceManager.Devices, which InitialiseDeviceCombo and the device choice
				// below read.
				DasTools.DeviceManager.ScanForDevices();

				// Gives the offline device the stored type (or the default from above), so offline
				// editing resumes with the last used type.
				DasTools.DeviceManager.SetOfflineDeviceType(settings.DeviceId);

				InitialiseDeviceCombo();
                 
				Splash.UpdateText("Preparing current device");

				automaticChangeInProcess = true;
                // Uses the first scanned device only when the list is not empty and a plugin
                // object exists; otherwise it uses the offline device. For example, two attached
                // devices with currentPlugin set select Devices[0], while zero devices select the
                // offline device. The surrounding flag marks this as a selection made by code.
                SetCurrentDevice((DasTools.DeviceManager.Devices.Count > 0) && (currentPlugin != null) ? DasTools.DeviceManager.Devices[0] : DasTools.DeviceManager.OfflineDevice);
				automaticChangeInProcess = false;

                // When the offline device was chosen, its configuration is reset to the plugin's
                // default. SetCurrentDevice is then called again so the combos, labels and plugin
                // are rebuilt from the reset data.
                if (CurrentDevice == DasTools.DeviceManager.OfflineDevice)
                {
                    // When in offline mode always use the default configuration
                    currentPlugin.ResetConfiguration(CurrentDevice);
                    SetCurrentDevice(CurrentDevice);
                }

				ExitIfNotAdministrator();

				Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

				// Notifications are switched on only after the first device is set. The handler's
				// refresh reads CurrentDevice and expects it to be set.
				DasTools.DeviceManager.EnableUsbDeviceChangeNotifications(true);
				DasTools.DeviceManager.UsbDeviceChanged += new BritetorDeviceManager.UsbDeviceChangedHandler(deviceManager_UsbDeviceChanged);
			}
		}

		/// <summary>
		/// BeginInvoke posts the refresh to the form's UI thread and returns at once, so the device
		/// manager's callback does not wait for the rescan.
		/// </summary>
		private void deviceManager_UsbDeviceChanged()
		{
			BeginInvoke(new MethodInvoker(UpdateAfterDeviceChange));

		}

        /// <summary>
        /// Rescans the devices and refreshes every device-dependent display. It then moves off the
        /// offline device to the first attached one, but only if nothing is edited. If the same
        /// device object went from offline to online, it is set up again through SetCurrentDevice.
        /// </summary>
        private void UpdateAfterDeviceChange()
        {
            Cursor prevCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Lets the wait cursor show before the rescan, which runs on the UI thread.
                Application.DoEvents();

                BritetorDevice lastDevice = CurrentDevice;
                // Captured before the rescan because the rescan may change IsOffline on this same
                // device object. The check below needs the old value.
                bool lastDeviceOffline = lastDevice.IsOffline;

                DasTools.DeviceManager.RescanForDevices();

                // Rebuilding the combo re-selects CurrentDevice if it is still listed.
                InitialiseDeviceCombo();
                UpdateDeviceMode();
                SetFlashCombos();
                UpdateUserSelections();
                UpdateDescription(currentPlugin);

                // Switching only when IsDirty is false keeps unsaved offline edits from being
                // replaced by an attached device's content.
                if (CurrentDevice.IsOffline && !IsDirty)
                {
                    foreach (BritetorDevice device in DasTools.DeviceManager.Devices)
                    {
                        if (device.IsOffline == false)
                        {
                            // Assign selected item directlt, as the SelectedIndex triggers an unnecessary
                            // device change.
                            comboBoxDevice.SelectedItem = device;
                            break;
                        }
                    }
                }

                // Runs only when the selection did not move to another device. A move to another
                // device is handled by the combo selection set above.
                if (CurrentDevice == lastDevice)
                {
                    // Runs only on an offline-to-online change of the same object. A device that
                    // stays online or stays offline is not set up again.
                    if (lastDeviceOffline && !CurrentDevice.IsOffline)
                    {
                        // Device has come online when it wasnt before, so do any one of the 
                        // following to initialise of refresh the device.
                        SetCurrentDevice(CurrentDevice);
                    }
                }
            }
            finally
            {
                // In the finally block, so the cursor is restored even if the rescan or refresh
                // throws.
                Cursor.Current = prevCursor;
            }
        }
        /// <summary>
        /// Lists the offline device first (index 0 when it exists), then every scanned device, and
        /// counts those that are not offline. It then re-selects CurrentDevice under the
        /// automatic-change flag, or selects index 0 when there is none yet. The status text reads
        /// "1 device available", "3 devices available" or "No devices available". Any exception,
        /// such as setting SelectedIndex 0 on an empty list, is caught and ignored, and the status
        /// label keeps its old text.
        /// </summary>
        private void InitialiseDeviceCombo()
        {
            try
            {
                if (base.DesignMode == false)
                {
                    comboBoxDevice.Items.Clear();

                    if (DasTools.DeviceManager.OfflineDevice != null)
                        comboBoxDevice.Items.Add(DasTools.DeviceManager.OfflineDevice);

                    int physicalDevicesFound = 0;

                    foreach (BritetorDevice device in DasTools.DeviceManager.Devices)
                    {
                        comboBoxDevice.Items.Add(device);

                        if (device.IsOffline == false)
                            physicalDevicesFound += 1;
                    }

                    if (CurrentDevice != null)
                    {
                        automaticChangeInProcess = true;
                        comboBoxDevice.SelectedItem = CurrentDevice;
                        automaticChangeInProcess = false;
                    }
                    else
                    {
                        comboBoxDevice.SelectedIndex = 0;
                    }

                    if (physicalDevicesFound == 0)
                    {
                        labelDeviceStatus.Text = "No devices available";
                    }
                    else
                    {
                        labelDeviceStatus.Text = String.Format("{0} device{1} available", physicalDevicesFound, physicalDevicesFound > 1 ? "s" : "");
                    }                                  
                }
            }
            catch
            {
            }
        }

		// This is used to set the current device and then initialise to edit its content
		private void SetCurrentDevice(BritetorDevice britetorDevice)
		{
			// The deviceChangeInProgress guard makes a call that arrives during an ongoing switch
			// do nothing.
			if (base.DesignMode == false && deviceChangeInProgress == false)
			{
				deviceChangeInProgress = true;

				try
				{
					// Offline branch: only the device type is stored, and checking the offline
					// flash type is best effort. Any exception there is ignored.
					if (britetorDevice == DasTools.DeviceManager.OfflineDevice)
					{
						CurrentDevice = DasTools.DeviceManager.OfflineDevice;
						
                        try
                        {
                            if (CurrentDevice != null)
                            {
                                settings.DeviceId = CurrentDevice.Identifier.DeviceId;
                                CheckOfflineFlashType();
                            }
                        }
                        catch
                        {
                        }
					}
					else
					{
						// For an attached device, the settings take the device type and the flash
						// manufacturer and type the device reports.
						CurrentDevice = britetorDevice;

						if (CurrentDevice != null)
						{
							settings.DeviceId = CurrentDevice.Identifier.DeviceId;
							settings.FlashManufacturer = CurrentDevice.FlashDevice.DeviceManufacturer;
							settings.FlashType = CurrentDevice.FlashDevice.DeviceType;
						}
					}

					// Keeps the combo in step when the switch was started by code rather than by
					// the user.
					comboBoxDevice.SelectedItem = CurrentDevice;

					// Order matters: the combos and labels are refreshed from the new device, then
					// the plugin is created from settings.DeviceId, which was just updated above.
					SetFlashCombos();
					DisplayFirmwareInformation();

					CreateAndInitialisePlugin(String.Empty);							

					// Runs once per device object, because the flag is cleared at once. An
					// attached device whose config sector is not valid gets the plugin's default
					// configuration, and the plugin's controls are refreshed from that data.
					if (CurrentDevice.NewDevice)
					{
						CurrentDevice.NewDevice = false;

                        if ((CurrentDevice != DasTools.DeviceManager.OfflineDevice) &&
                            (CurrentDevice.FlashDevice.FlashContent.ConfigSector.DeviceConfigIsValid == false))
                        {
                            currentPlugin.ResetConfiguration(CurrentDevice);
                            currentPlugin.UpdateControlsFromData();
                        }
					}

					UpdateDeviceMode();
					UpdateUserSelections();

                    // Tells the simple control whether the device runs application ROM rather than
                    // flash firmware.
                    this.simpleControl.UsingAppROM(this.CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM);
					
					// Allows main form to title itself
					OnTitleChanged();	
				}
				finally
				{
					// In the finally block, so an exception during the switch cannot leave the
					// guard set and block every later switch.
					deviceChangeInProgress = false;
				}
			}
		}

        private void DisplayFirmwareInformation()
        {
            // The "Memory" labels show the image held in memory, and the "Device" labels show what
            // the device reports. The group caption tells apart ROM, patched ROM and flash
            // firmware.
            FirmwareImage fwi = CurrentDevice.FlashDevice.FlashContent.Firmware;

            this.labelFirmwareDateMemory.Text = fwi.BuildTime;
            this.labelFirmwareVersionMemory.Text = fwi.Version;
            this.labelFirmwareDetailsMemory.Text = fwi.Details;

            this.labelFirmwareDateDevice.Text = fwi.DeviceBuildTime;
            this.labelFirmwareVersionDevice.Text = fwi.DeviceVersion;
            this.labelFirmwareDetailsDevice.Text = fwi.DeviceDetails;

            if (fwi.IsDeviceAppROM)
            {
                if (fwi.IsDeviceAppROMPatched)
                    this.groupBoxDevice.Text = "On Device - Patched ROM";
                else
                    this.groupBoxDevice.Text = "On Device - ROM";
            }
            else
            {
                this.groupBoxDevice.Text = "On Device - Firmware";
            }
        }

		// enables or disables the flash combo boxes
		// also updates the text and tooltip
		private void SetFlashStatus()
		{
            // With application ROM there is no flash to choose, so both combos are disabled.
            // Otherwise the text depends on the ids: if both manufacturer and type are set, they
            // are compared with the detected ids. If they are not set but a manufacturer was
            // detected, that manufacturer is unsupported. Otherwise nothing was detected. Ids are
            // shown in hex; a detected manufacturer of 44 shows as "2C".
            if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
            {
                this.comboBoxFlashManufacturer.Enabled = false;
                this.comboBoxFlashDevices.Enabled = false;

                this.labelFlashOverview.Text = "No flash device available";
                toolTip.SetToolTip(labelFlashOverview, "Device is running firmware in ROM");

            }
            else
            {
                this.comboBoxFlashManufacturer.Enabled = true;
                this.comboBoxFlashDevices.Enabled = true;

                if (CurrentDevice.FlashDevice.DeviceManufacturer > 0 && CurrentDevice.FlashDevice.DeviceType > 0)
                {
                    if (CurrentDevice.FlashDevice.DeviceManufacturer != CurrentDevice.FlashDevice.DetectedDeviceManufacturer ||
                        CurrentDevice.FlashDevice.DeviceType != CurrentDevice.FlashDevice.DetectedDeviceType)
                    {
                        this.labelFlashOverview.Text = "Flash manufacturer and type has been changed to:";

                        // The tooltip names the detected ids only when detection found a
                        // manufacturer. If not, it just asks the user to check the selection.
                        if (CurrentDevice.FlashDevice.DetectedDeviceManufacturer <= 0)
                        {
                            toolTip.SetToolTip(labelFlashOverview, "Please ensure you have selected the correct flash for your device");
                        }
                        else
                        {
                            toolTip.SetToolTip(labelFlashOverview, String.Format(
                                                                    "You have changed the flash type from the detected type (Manufacturer {0:X}, Device {1:X}).\nPlease ensure that you have selected the correct type.",
                                                                            CurrentDevice.FlashDevice.DetectedDeviceManufacturer,
                                                                            CurrentDevice.FlashDevice.DetectedDeviceType));
                        }
                    }
                    else
                    {
                        this.labelFlashOverview.Text = "The flash manufacturer and type is:";
                        toolTip.SetToolTip(labelFlashOverview, String.Empty);
                    }
                }
                else if (CurrentDevice.FlashDevice.DetectedDeviceManufacturer > 0)
                {
                    this.labelFlashOverview.Text = String.Format("The detected flash type (Manufacturer {0:X}, Device {1:X}) is not supported.",
                                                                            CurrentDevice.FlashDevice.DetectedDeviceManufacturer,
                                                                            CurrentDevice.FlashDevice.DetectedDeviceType);
                    toolTip.SetToolTip(labelFlashOverview, "Using the data from the flash device data sheet,\nyou may be able to add support for this device\nusing Configure Flash Types in the Options menu.");
                }
                else
                {
                    this.labelFlashOverview.Text = "The flash type could not be detected. Please select the flash type.";
                    toolTip.SetToolTip(labelFlashOverview, "If the flash type is not supported, you may be able to add support\nfor this device using Configure Flash Types in the Options menu,\nusing the data from the flash device data sheet."); 
                }
            }
		}

		private void SetFlashCombos()
		{
			if (base.DesignMode == false)
			{
				// Any exception, including one from SetFlashStatus, clears both combos to None,
				// device first and then manufacturer. The flag is cleared in finally on both
				// paths.
				try
				{
					initialisingFlashCombos = true;

					comboBoxFlashManufacturer.SelectedManufacturerId = CurrentDevice.FlashDevice.DeviceManufacturer;
					comboBoxFlashDevices.SelectedDeviceId = CurrentDevice.FlashDevice.DeviceType;

					SetFlashStatus();
				}
				catch
				{
					comboBoxFlashDevices.SelectedDeviceId = FlashDeviceId.None;
					comboBoxFlashManufacturer.SelectedManufacturerId = FlashManufacturerId.None;
				}
				finally
				{
					initialisingFlashCombos = false;
				}
			}
		}

		// This contains the most recently seleccted device, and is always the one which
		// gets initialised
		public BritetorDevice CurrentDevice
		{
			get
			{
				return currentDevice;
			}
			
			set
			{
				// Any assignment, including null, points FlashContent at the new device's flash
				// content, or at null.
				currentDevice = value;

				// Set here because CurrentDevice.FlashDevice.FlashContent.ConfigSector.DeviceConfigIsValid
				// is not yet correct when the BritetorDeviceManager gets the notification that the device has been removed
				FlashContent = (CurrentDevice != null ? CurrentDevice.FlashDevice.FlashContent : null);
			}
		}

		// Shows whether the device is offline, running firmware (in ROM or in flash) or not running firmware
		private void UpdateDeviceMode()
		{
			// Offline is checked first, so IsRunningFirmware and the ROM flag are read only for
			// attached devices.
			if (CurrentDevice.IsOffline)
			{
				labelDeviceMode.Text = "Device is offline";
			}
			else
			{
				if (CurrentDevice.IsRunningFirmware)
				{
                    if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
                    {
                        labelDeviceMode.Text = "Device is running firmware in ROM";
                    }
                    else
                    {
                        labelDeviceMode.Text = "Device is running firmware in flash";
                    }
				}
				else
				{
					labelDeviceMode.Text = "Device is NOT running firmware";
				}
			}
		}

        /// <summary>
        /// Returns false in the designer, when no device type is stored, when no plugin matches or
        /// when creation throws. Otherwise it returns InitialisePlugin's result.
        /// UpdateUserSelections runs even when no plugin was created. Layout of both panels is
        /// suspended while the plugin builds its controls and resumed afterwards.
        /// </summary>
        private bool CreateAndInitialisePlugin(string initialFile)
		{
			bool result = false;
            
			if (DesignMode == false)
			{
                splitContainer.SuspendLayout();
	            deviceControlPanel.SuspendLayout();  
          
				Cursor prevCursor = Cursor.Current;

				try
				{
					Cursor.Current = Cursors.WaitCursor;
					IDeviceFlashPlugin device = null;

					if (settings.DeviceId != 0)
					{
						try
						{
							// A plugin that fails to construct counts the same as no match: device
							// stays null and no plugin is set up.
							device = CreatePluginForDevice(settings.DeviceId);
						}
						catch
						{
						}
					}

					if (device != null)
						result = InitialisePlugin(device, initialFile);

					UpdateUserSelections();
				}
				finally
				{
					Cursor.Current = prevCursor;
				}

				deviceControlPanel.ResumeLayout();
				splitContainer.ResumeLayout();  
			}

			return result;
		}

		/// <summary>
		/// Candidate plugin types, searched in list order. Activator.CreateInstance needs each one
		/// to have a public parameterless constructor, and each must implement IDeviceFlashPlugin.
		/// </summary>
		private List<Type> pluginDetails = new List<Type>();

		// Creates the specific device plugin
		private IDeviceFlashPlugin CreatePluginForDevice(int deviceId)
		{
			// Each type is built to read its DeviceId, and the first match is returned; instances
			// that do not match are discarded. A type that fails to construct or cast is skipped.
			// If two types share a DeviceId, the earlier one in the list wins. Returns null when
			// nothing matches.
			foreach (Type type in this.pluginDetails)
			{
				try
				{
					IDeviceFlashPlugin thisPlugin = (IDeviceFlashPlugin)Activator.CreateInstance(type);

					if (thisPlugin.DeviceId == deviceId)
						return thisPlugin;
				}
				catch
				{
				}
			}

			return null;
		}

		private void Application_ApplicationExit(object sender, EventArgs e)
		{
			// Stops the timer and the USB notifications before exit. Removing a new delegate
			// instance works because delegate equality compares the target and the method.
			statusTimer.Enabled = false;
			DasTools.DeviceManager.EnableUsbDeviceChangeNotifications(false);
			DasTools.DeviceManager.UsbDeviceChanged -= new BritetorDeviceManager.UsbDeviceChangedHandler(deviceManager_UsbDeviceChanged);
		}

        // Keeps track of subpanels so only one can be open at any time
        #region Panel controls

        private bool keepOnePanelOnlyOpen = true;

        #endregion

        private void flashContent_DataEditedChanged()
        {
            // Raised when the edited state of the data changes, so the main form can refresh its
            // title.
            OnTitleChanged();
        }

        private bool AsyncOperationInProgress
        {
            // An exit code equal to the still-active value means an asynchronous command has not
            // finished.
            get { return ((int)AsyncCommandStatus.ExitCode == asyncStillActiveExitCode); }
        }

        /// <summary>
        /// Chained assignments give one value to each control in a group. File-based commands need
        /// an initialised device type and no running asynchronous command. Commands that read,
        /// write or erase the device need an online device and no running command.
        /// </summary>
        private void UpdateUserSelections()
        {
            if (base.DesignMode == false)
            {
                helpToolStripMenuItem1.Visible = HelpFileAvailable;

				saveFlashToolStripMenuItem.Enabled =
				loadFlashToolStripMenuItem.Enabled =
				useCompanyDetailsToolStripMenuItem.Enabled =

                toolStripMenuItemSaveFirmware.Enabled = 
                toolStripMenuItemLoadFirmware.Enabled =               
                toolStripMenuItemLoadConfig.Enabled =
                toolStripMenuItemSaveConfig.Enabled =

                loadFirmwareFromDiskToolStripMenuItem.Enabled =
                loadFlashImageToolStripMenuItem.Enabled =
                loadConfigToolStripMenuItem.Enabled =

                toolStripButtonLoadFlashImage.Enabled =

                toolStripSplitButtonSave.Enabled =
		        toolStripButtonCompanyDetails.Enabled = 

                buttonSaveConfig.Enabled =
                buttonLoadConfig.Enabled =
                buttonSaveFirmware.Enabled =
                buttonLoadFirmware.Enabled =
                DeviceTypeInitialised && !AsyncOperationInProgress;

                readImageToolStripMenuItem.Enabled = 
                writeImageToolStripMenuItem.Enabled = 
                eraseFlashToolStripMenuItem.Enabled =

                toolStripMenuItemReadFirmware.Enabled =
                toolStripMenuItemWriteFirmwareTo.Enabled =
                toolStripMenuItemReadConfig.Enabled =
                toolStripMenuItemWriteConfiguration.Enabled =

                toolStripSplitButtonReadFlash.Enabled =
                toolStripSplitButtonWriteFlash.Enabled = 
                toolStripButtonErase.Enabled =

                this.buttonReadConfig.Enabled = 
                this.buttonWriteConfig.Enabled =
                this.buttonWriteFirmware.Enabled = 
                this.buttonReadFirmware.Enabled =
                !WorkingOffline && !AsyncOperationInProgress;

                UpdateSataPhyTestMode();
                
                // The swap button is shown and enabled together, and only for an online, running
                // device with dual firmware when nothing asynchronous is running.
                this.buttonSwapFirmware.Visible = this.buttonSwapFirmware.Enabled =
                   !WorkingOffline && ! AsyncOperationInProgress &&
                   CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceDualFirmware &&
                   CurrentDevice.IsRunningFirmware;

                // Patch creation is available only when the device runs application ROM.
                createPatchToolStripMenuItem.Enabled =
                    CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM;

                this.simpleControl.Offline = (this.WorkingOffline || this.AsyncOperationInProgress);

                this.startInSimpleModeToolStripMenuItem.Checked =
                    Properties.Settings.Default.StartInSimpleMode && Isis.SupportedDpi;

                this.startInSimpleModeToolStripMenuItem.Enabled =
                    this.toolStripButtonSimpleMode.Enabled =
                    this.simpleOperationModeToolStripMenuItem.Enabled =
                    Isis.SupportedDpi;

                // The device type can be changed only while the offline device is selected. The
                // logo's hand cursor and its tooltip follow the same condition.
                changeDeviceTypeToolStripMenuItem.Enabled =
                    (CurrentDevice == DasTools.DeviceManager.OfflineDevice);

                this.pictureBoxLogo.Cursor =
                    changeDeviceTypeToolStripMenuItem.Enabled ? Cursors.Hand : Cursors.Default;

                this.toolTip.SetToolTip(this.pictureBoxLogo,
                    changeDeviceTypeToolStripMenuItem.Enabled ? "Click on image to change device type" : string.Empty);

                UpdateTerminologyForAppRom();
            }
        }        

		/// <summary>
		/// Holds the cursor that was current when the form was constructed.
		/// </summary>
		private System.Windows.Forms.Cursor lastCursor = Cursor.Current;

	}
}
