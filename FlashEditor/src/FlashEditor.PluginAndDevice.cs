/*
 * Adapts the flash editor form to the chosen device and plugin, and runs device operations from
 * the menus, toolbar and buttons. IdentifyPlugins collects plugin types from assemblies next to
 * the executable. SelectDeviceType lets the user pick one of them, and InitialisePlugin makes it
 * currentPlugin, then rebuilds the collapsible control panels from its DeviceControls. Read, write
 * and erase handlers first check flash type and content, then start an async device call and block
 * in a progress display until it returns. State is shared through currentPlugin, CurrentDevice,
 * settings and flashContent, and a device change must run SetOfflineDeviceType, InitialisePlugin,
 * ResetConfiguration and SetCurrentDevice in that order.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor.Properties;
using BeldeFen.Das.PluginSupport;

#endregion

namespace BeldeFen.Das.FlashEditor
{
    public partial class FlashEditor : BeldeFen.Das.PluginSupport.PluginSupport, IDasPlugin
    {
        #region Private Members

        /// <summary>
        /// Rewrites menu, toolbar and tooltip wording according to whether the current firmware is
        /// flagged IsDeviceAppROM: "Patch Image" and "device's disk" wording for that case, "Flash
        /// Image" and "flash" wording otherwise. Both branches set the same controls, so each call
        /// fully replaces the wording of the previous device. It reads
        /// CurrentDevice.FlashDevice.FlashContent.Firmware without null checks, so a current device
        /// must already be set.
        /// </summary>
        void UpdateTerminologyForAppRom()
        {
            if (CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
            {
                // Menu item options
                this.loadFlashToolStripMenuItem.Text = "&Load Patch Image";
                this.saveFlashToolStripMenuItem.Text = "&Save Patch Image";
                this.toolStripMenuItemLoadFirmware.Text = "Load Firmware Patch";
                this.toolStripMenuItemSaveFirmware.Text = "Save Firmware Patch";
                // The Device menu caption is the same in both branches but is still set in each,
                // so that the branches stay symmetric.
                this.toolsToolStripMenuItem.Text = "&Device";
                this.readImageToolStripMenuItem.Text = "&Read Patch Image";
                this.writeImageToolStripMenuItem.Text = "&Write Patch Image";
                this.toolStripMenuItemReadFirmware.Text = "&Read Firmware Patch";
                this.toolStripMenuItemWriteFirmwareTo.Text = "&Write Firmware Patch";
                this.eraseFlashToolStripMenuItem.Text = "&Erase Patch Image";

                // Toolbar options
                this.toolStripButtonLoadFlashImage.Text = "Load Patch Image from File";
                this.toolStripSplitButtonSave.Text = "Save Patch Image to File";
                // The "\n" splits each tooltip onto two lines, with the scope in brackets on the
                // second.
                this.toolStripSplitButtonReadFlash.ToolTipText = "Read Patch Image\n(Firmware Patch and Configuration)";
                this.toolStripSplitButtonWriteFlash.ToolTipText = "Write Patch Image\n(Firmware Patch and Configuration)";
                this.toolStripButtonErase.ToolTipText = "Erase Patch Image\n(Firmware Patch and Configuration)";

                // Main page buttons
                this.toolTip.SetToolTip(buttonWriteFirmware, "Write Firmware to Device");
                this.toolTip.SetToolTip(buttonLoadFirmware, "Load Firmware from File");
                this.toolTip.SetToolTip(buttonSaveFirmware, "Save Firmware to File");
                this.toolTip.SetToolTip(buttonReadFirmware, "Read Firmware from Device");
                this.toolTip.SetToolTip(buttonWriteConfig, "Write Configuration to Device");
                this.toolTip.SetToolTip(buttonReadConfig, "Read Configuration from Device");
                this.toolTip.SetToolTip(buttonSaveConfig, "Save Configuration to File");
                this.toolTip.SetToolTip(buttonLoadConfig, "Load Configuration from File");

                // Labels
                this.toolTip.SetToolTip(labelConfig, "This device is running from ROM\n" +
                    "Default configuration settings can be manipulated independently of other device contents\n" +
                    " - The initial configuration is read from a device's disk into memory\n" +
                    " - The controls below modify the current configuration held in memory\n" +
                    " - This configuration can be saved to a file, or written direct to the device's disk\n" +
                    " - A configuration can also be loaded from a file, or re-read from the device");
                // The firmware label tooltip tells the user that firmware changes leave
                // configuration untouched and points to the combined image options.
                this.toolTip.SetToolTip(labelFirmware, "This device is running from ROM\n" +
                    "Firmware patching can be manipulated independently of other device contents\n\n" +
                    " - Any device patch firmware information is read from a device's disk\n" +
                    " - Firmware patch content can be loaded into memory from a file, or read from the device's disk\n" +
                    " - Firmware patch content in memory can be written to the disk or saved to a file\n\n" +
                    "This does not affect configuration settings or any other device content.\n" +
                    "NOTE: To read/write both firmware patch and configuration settings together, use the Read/Write Patch Image options");
            }
            else
            {
                // Menu item options
                this.loadFlashToolStripMenuItem.Text = "&Load Flash Image";
                this.saveFlashToolStripMenuItem.Text = "&Save Flash Image";
                this.toolStripMenuItemLoadFirmware.Text = "Load Firmware";
                this.toolStripMenuItemSaveFirmware.Text = "Save Firmware";
                this.toolsToolStripMenuItem.Text = "&Device";
                this.readImageToolStripMenuItem.Text = "&Read Flash Image";
                this.writeImageToolStripMenuItem.Text = "&Write Flash Image";
                this.toolStripMenuItemReadFirmware.Text = "&Read Firmware";
                this.toolStripMenuItemWriteFirmwareTo.Text = "&Write Firmware";
                this.eraseFlashToolStripMenuItem.Text = "&Erase Flash Image";

                // Toolbar options
                this.toolStripButtonLoadFlashImage.Text = "Load Flash Image from File";
                this.toolStripSplitButtonSave.Text = "Save Flash Image to File";
                this.toolStripSplitButtonReadFlash.ToolTipText = "Read Flash Image\n(Firmware and Configuration)";
                this.toolStripSplitButtonWriteFlash.ToolTipText = "Write Flash Image\n(Firmware and Configuration)";
                this.toolStripButtonErase.ToolTipText = "Erase Flash Image\n(Firmware and Configuration)";


                // Main page buttons 
                this.toolTip.SetToolTip(buttonWriteFirmware, "Write Firmware to Flash");
                this.toolTip.SetToolTip(buttonLoadFirmware, "Load Firmware from File");
                this.toolTip.SetToolTip(buttonSaveFirmware, "Save Firmware to File");
                this.toolTip.SetToolTip(buttonReadFirmware, "Read Firmware from Flash");
                this.toolTip.SetToolTip(buttonWriteConfig, "Write Configuration to Flash");
                this.toolTip.SetToolTip(buttonReadConfig, "Read Configuration from Flash");
                this.toolTip.SetToolTip(buttonSaveConfig, "Save Configuration to File");
                this.toolTip.SetToolTip(buttonLoadConfig, "Load Configuration from File");

                // Labels
                this.toolTip.SetToolTip(labelConfig, "This device is running from flash\n" +
                    "Default configuration settings can be manipulated independently of other flash contents\n" +
                    " - The initial configuration is read from a device's flash into memory\n" +
                    " - The controls below modify the current configuration held in memory\n" +
                    " - This configuration can be saved to a file, or written direct to flash\n" +
                    " - A configuration can also be loaded from a file, or re-read from flash");
                this.toolTip.SetToolTip(labelFirmware, "This device is running from flash\n" +
                    "Firmware can be manipulated independently of other flash contents\n\n" +
                    " - Any device firmware information is read from a device's flash\n" +
                    " - Firmware content can be loaded into memory from a file, or read from the flash\n" +
                    " - Firmware content in memory can be written to flash or saved to a file\n\n" +
                    "This does not affect configuration settings or any other flash contents.\n" +
                    "NOTE: To read/write both firmware and configuration settings together, use the Read/Write Flash Image options");
            }
        }

        /// <summary>
        /// Reports offline when the device is offline or no plugin has been chosen yet, so an
        /// attached device with no device type selected also counts as offline.
        /// </summary>
        private bool WorkingOffline
        {
            get
            {
                return CurrentDevice.IsOffline || !DeviceTypeInitialised;
            }
        }

        /// <summary>
        /// A device type counts as initialised once currentPlugin is set, which in this code
        /// happens in InitialisePlugin.
        /// </summary>
        private bool DeviceTypeInitialised
        {
            get
            {
                return currentPlugin != null;
            }
        }

        /// <summary>
        /// Lets the host switch the configure-updates menu entry on or off.
        /// </summary>
        public void EnableUpdateSupport(bool enabled)
        {
            this.configureUpdatesToolStripMenuItem.Enabled = enabled;
        }
        /// <summary>
        /// Always reports true, so the host treats the editor as single-instance.
        /// </summary>
        public override bool SingleInstanceOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Shows the device-type dialog with the discovered plugin types and preselects the current
        /// plugin's type when there is one. Only an OK result stores the chosen DeviceId and saves
        /// settings. PluginInstance is returned whatever the dialog result, so callers compare
        /// settings.DeviceId with its previous value to tell whether a new choice was made.
        /// </summary>
        private  IDeviceFlashPlugin SelectDeviceType()
        {
            SelectDevice flash = new SelectDevice();
            flash.Plugins = pluginDetails;
            flash.PluginType = DeviceTypeInitialised ? currentPlugin.GetType() : null;
            if (flash.ShowDialog(this) == DialogResult.OK)
            {
                settings.DeviceId = flash.PluginInstance.DeviceId;
                settings.SaveSettings();
            }
            return flash.PluginInstance;
        }

        /// <summary>
        /// Rebuilds pluginDetails from scratch, and leaves it empty in design mode. It scans the
        /// entry assembly's folder for files matching the editor's plugin DLL pattern and loads
        /// each one by its simple name. It then records every type in it that implements
        /// IDeviceFlashPlugin.
        /// </summary>
        void IdentifyPlugins()
        {
            pluginDetails.Clear();

            if (!DesignMode)
            {
                // Identify all device plugin assemblies
                if (Assembly.GetEntryAssembly() != null)
                {
                    // GetEntryAssembly can return null when the code is hosted without a managed
                    // entry point, and then no plugins are found.
                    string directory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                    DirectoryInfo directoryInfo = new DirectoryInfo(directory);
                    foreach (FileInfo file in directoryInfo.GetFiles("BeldeFen.Das.FlashEditor.*.dll"))
                    {
                        try
                        {
                            // The name without extension is used as the assembly name, e.g. a file
                            // "X.Y.dll" is loaded as "X.Y" through normal assembly probing, not
                            // from the file path.
                            Assembly assembly = Assembly.Load(Path.GetFileNameWithoutExtension(file.Name));
                            if (assembly != null)
                            {
                                foreach (Type type in assembly.GetTypes())
                                {
                                    // The interface is matched by its full name string. A type
                                    // that implements it is listed even if it is abstract, and
                                    // SelectDevice is left to create an instance.
                                    if (type.GetInterface("BeldeFen.Das.FlashEditor.PluginSupport.IDeviceFlashPlugin") != null)
                                    {
                                        pluginDetails.Add(type);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes plugin the current plugin and rebuilds the UI around it. The order matters:
        /// SetConfigData runs before the plugin fills its controls, so they show the current
        /// device's data. Panels are rebuilt before UpdatePanelExpansion applies their initial
        /// states, and DataEdited is cleared last so that filling the controls is not counted as a
        /// user edit. UpdateUserSelections runs at the start and again once the new panels exist.
        /// </summary>
        private bool InitialisePlugin(IDeviceFlashPlugin plugin, string initialFile)
        {
            bool issueMessage = false;
            if (!DesignMode)
            {
                // Describe configuration as used by below controls
                currentPlugin = plugin;

                UpdateUserSelections();

                // Allow data transfer to controls - controls are created on main thread, so safe to update now.
                plugin.SetConfigData(CurrentDevice);

                // Remove from existing controls
                foreach (DropDownPanel panel in deviceControlPanel.Controls)
                {
                    panel.HeaderClicked -= new EventHandler(dropDownPanel_HeaderClicked);
                }
                deviceControlPanel.Controls.Clear();                

                // Add panels
                int count = 0;
                foreach (PlugInControl control in plugin.DeviceControls)
                {
                    DropDownPanel dropDownPanel = new DropDownPanel();
                    dropDownPanel.EnableHeaderMenu = false;
                    dropDownPanel.ExpandAnimationSpeed = AnimationSpeed.NoAnimation;
                    dropDownPanel.Expanded = true;
                    dropDownPanel.HeaderText = control.Title;
                    dropDownPanel.Moveable = false;
                    dropDownPanel.Name = "dropDownPanel" + (count++);
                    dropDownPanel.RoundedCorners = false;
                    // The panel is made tall enough to show its header plus the whole control when
                    // expanded, e.g. a 24-pixel header and a 150-pixel control give 174.
                    dropDownPanel.Height = dropDownPanel.HeaderHeight + control.Height;
                    // A control without its own HeaderIcon gets the Information resource, used for
                    // both the normal and the hover icon.
                    dropDownPanel.HeaderIconNormal = dropDownPanel.HeaderIconOver = control.HeaderIcon == null ? Resources.Information : control.HeaderIcon;
                    dropDownPanel.Dock = DockStyle.Top;
                    dropDownPanel.BackColor = Color.FromArgb(235, 242, 252);

                    // Set up extra control size
                    control.Location = new Point(0, dropDownPanel.HeaderHeight);
                    control.Width = dropDownPanel.Width;
                    control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                    dropDownPanel.Controls.Add(control);
                    dropDownPanel.HeaderClicked += new EventHandler(dropDownPanel_HeaderClicked);
                    deviceControlPanel.Controls.Add(dropDownPanel);
                    // Docked controls are laid out from the back of the z-order. Moving each new
                    // panel to the front makes it dock after the earlier ones, so the panels stack
                    // top to bottom in DeviceControls order.
                    dropDownPanel.BringToFront();
                }

                plugin.UpdateControlsFromData();

                UpdateDescription(plugin);

                // From here on, description changes raised by the plugin are routed to
                // UpdateDescription.
                plugin.DescriptionChanged += new EventHandler(plugin_DescriptionChanged);

                // The device panel header is built from the current device's DisplayName and
                // ChipRevision, e.g. "Device: <name> <revision>".
                dropDownPanelDevice.HeaderText = "Device: " + currentDevice.Identifier.DisplayName + " " + currentDevice.Identifier.ChipRevision;

                // A plugin without its own Image gets a built-in logo resource.
                this.pictureBoxLogo.BackgroundImage = plugin.Image != null ? plugin.Image : global::BeldeFen.Das.FlashEditor.Properties.Resources.SydaLinLogo;

                UpdatePanelExpansion();

                UpdateUserSelections();

                FlashContent.DataEdited = false;
            }

            return issueMessage;
        }

        /// <summary>
        /// Refreshes the current plugin's controls from device data and clears DataEdited so the
        /// refresh does not mark the image as edited. It does nothing in design mode or before a
        /// plugin is chosen.
        /// </summary>
        private void UpdateControlsFromData()
        {
            if (!DesignMode && DeviceTypeInitialised)
            {
                currentPlugin.UpdateControlsFromData();
                FlashContent.DataEdited = false;
            }
        }

        private void plugin_DescriptionChanged(object sender, EventArgs e)
        {
            UpdateDescription((IDeviceFlashPlugin)sender);
        }

        private void UpdateDescription(IDeviceFlashPlugin plugin)
        {
        }
        /// <summary>
        /// The setter is ignored at design time. Otherwise it stores the tools object and fills the
        /// manufacturer combo from its FlashDevices.Manufacturers, so value must not be null.
        /// </summary>
        public DasTools DasTools
        {
            get
            {
                return dasTools;
            }
            set
            {
                if (!DesignMode)
                {
                    dasTools = value;
                    this.comboBoxFlashManufacturer.Manufacturers = dasTools.FlashDevices.Manufacturers;
                }
            }
        }

        /// <summary>
        /// The setter moves the DataEditedChanged subscription from the old image to the new one,
        /// so only the current image drives flashContent_DataEditedChanged. Null is accepted and
        /// simply leaves no image subscribed. Design-time assignments are ignored.
        /// </summary>
        public FlashImage FlashContent
        {
            get
            {
                return flashContent;
            }
            set
            {
                if (!DesignMode)
                {
                    if (flashContent != null)
                    {
                        flashContent.DataEditedChanged -= new DataChangedHandler.DataEditedChangedHandler(flashContent_DataEditedChanged);
                    }
                    flashContent = value;
                    if (flashContent != null)
                    {
                        flashContent.DataEditedChanged += new DataChangedHandler.DataEditedChangedHandler(flashContent_DataEditedChanged);
                    }
                }
            }
        }

        private void website_Click(object sender, EventArgs e)
        {
            DisplayBritetorWebsite();
        }

        private void driversFolder_Click(object sender, EventArgs e)
        {
            DisplayDriversFolder();
        }

        private void deviceManager_Click(object sender, EventArgs e)
        {
            DisplayDeviceManager();
        }

        /// <summary>
        /// Decides whether an operation may go ahead. With no plugin chosen it returns true without
        /// any checks. When requireFirmware is set and no firmware is available, it shows an error
        /// and returns false. Otherwise it runs the plugin's ValidateContent. When checkVid is set,
        /// the plugin reports the vendor id flag and the suppress setting is off, the user's Yes/No
        /// answer becomes the result. Whole-image writes pass (true, true); firmware-only writes
        /// pass (true, false).
        /// </summary>
        private bool FlashContentsAcceptable(bool requireFirmware, bool checkVid)
        {
            bool accept = true;

            if (DeviceTypeInitialised)
            {
                if (requireFirmware)
                {
                    if (!CurrentDevice.FlashDevice.FlashContent.Firmware.FirmwareAvailable)
                    {
                        MessageBox.Show(this, "No firmware available.\nPlease load valid " +
                             "firmware for this device and try again",
                             "No Firmware", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                currentPlugin.ValidateContent();

                if (checkVid)
                {
                    // Check VID/DID
                    if (!Properties.Settings.Default.SuppressBritetorVidMessage && currentPlugin.UsesBritetorVendorId)
                    {
                        // The vendor id warning text comes from the shared PluginSupport class and
                        // has a continue question appended to it.
                        accept = MessageBox.Show(this, PluginSupport.PluginSupport.UsesBritetorVendorIdWarning +
                                    " Do you wish to continue with this operation?",
                                    "BRITETOR Technology Vendor Id", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning) == DialogResult.Yes;
                    }
                }
            }
            return accept;
        }

        private void contactUs_Click(object sender, EventArgs e)
        {
            ContactUs();
        }

        private void aboutIsis_Click(object sender, EventArgs e)
        {
            DisplayAboutBox();
        }

        /// <summary>
        /// In one-panel-open mode, collapses every other expanded panel after a header click.
        /// DoEvents first lets the clicked panel finish its own toggle. Nothing happens with fewer
        /// than two panels. If sender is not a DropDownPanel, source is null and every expanded
        /// panel collapses.
        /// </summary>
        private void dropDownPanel_HeaderClicked(object sender, EventArgs e)
        {
            // If one panel expanded, shrink the others
            if (keepOnePanelOnlyOpen)
            {
                Application.DoEvents();

                if(deviceControlPanel.Controls.Count > 1)
                {
                    DropDownPanel source = sender as DropDownPanel;
                    foreach (DropDownPanel panel in deviceControlPanel.Controls)
                    {
                        if (panel != source && panel.Expanded) panel.SwitchStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Sets each plugin panel's expanded state to its control's InitiallyExpanded. Only panels
        /// without a checkbox, with exactly two children and a PlugInControl at index 1, are
        /// considered. It then replays a header click on the last expanded panel found, so in
        /// one-panel-open mode only that one stays open. For example, with InitiallyExpanded true,
        /// false, true in Controls order, the first panel ends collapsed and the third stays open.
        /// Any exception is swallowed.
        /// </summary>
        private void UpdatePanelExpansion()
        {
            try
            {
                Application.DoEvents();
                DropDownPanel expandedPanel = null;
                foreach (DropDownPanel panel in deviceControlPanel.Controls)
                {
                    if (!panel.ShowCheckBox &&
                        panel.Controls.Count == 2 && panel.Controls[1] is PlugInControl)
                    {
                        if (panel.Expanded != ((PlugInControl)panel.Controls[1]).InitiallyExpanded)
                        {
                            panel.SwitchStatus();
                        }
                        if (panel.Expanded)
                        {
                            expandedPanel = panel;
                        }
                    }
                }
                if (expandedPanel != null)
                {
                    dropDownPanel_HeaderClicked(expandedPanel, EventArgs.Empty);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets the user pick a device type and rebuilds the editor only when a plugin is returned
        /// and the stored DeviceId actually changed, so cancelling or picking the same type changes
        /// nothing. It shows the wait cursor and suspends panel layout while InitialisePlugin
        /// rebuilds the panels. It then resets the plugin's configuration on the offline device and
        /// makes that device current. The offline device type has to be set first, because
        /// CurrentDevice must point at the updated offline device before the plugin is initialised.
        /// </summary>
        void SelectAndChangeDevice()
        {
            int previousId = settings.DeviceId;
            IDeviceFlashPlugin plugin = SelectDeviceType();
            if (plugin != null && settings.DeviceId != previousId)
            {
                Cursor prevCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                deviceControlPanel.SuspendLayout();
                DasTools.DeviceManager.SetOfflineDeviceType(settings.DeviceId);
                CurrentDevice = DasTools.DeviceManager.OfflineDevice;
                UpdateDescription(plugin);
                InitialisePlugin(plugin, string.Empty);
                deviceControlPanel.ResumeLayout();
                currentPlugin.ResetConfiguration(CurrentDevice);
                SetCurrentDevice(CurrentDevice);
                Cursor.Current = prevCursor;
            }
        }
        /// <summary>
        /// The menu entry and the logo click both open the same device-type change.
        /// </summary>
        private void setDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectAndChangeDevice();
        }
        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
            SelectAndChangeDevice();
        }

        #endregion

        #region IDasPlugin Members

        /// <summary>
        /// The host plugin interface members: tab image, tab name, title, executable name, tooltip
        /// and sort Order.
        /// </summary>
        public Image Image
        {
            get { return global::BeldeFen.Das.FlashEditor.Properties.Resources.Isis; }
        }

        public override string TabName
        {
            get { return "Flash Editor"; }
        }

        /// <summary>
        /// The title is the tab name plus the device's DisplayName once a plugin is chosen, e.g.
        /// "Flash Editor: &lt;name&gt;", with " *" appended whenever IsDirty reports true.
        /// </summary>
        public override string Title
        {
            get
            {
                string first;
                if (DeviceTypeInitialised)
                {
                    first = string.Format("{0}: {1}", TabName, currentDevice.Identifier.DisplayName);
                }
                else
                {
                    first = TabName;
                }
                return IsDirty ? first + " *" : first;
            }
        }

        public string ExecutableName
        {
            get { return "FlashEditor"; }
        }

        public string ToolTip
        {
            get { return "Updates flash contents for selected BRITETOR Technology DAS devices"; }
        }

        public float Order
        {
            get { return 1.0f; }
        }

        #endregion

        /// <summary>
        /// IsDirty returns false here. It controls the title marker, SaveChanges and the
        /// unsaved-changes prompt when the device combo changes.
        /// </summary>
        public override bool IsDirty
        {
            get 
            {
                 return false;
            }
        }

        /// <summary>
        /// Saves through the save-image click handler, but only when IsDirty reports true.
        /// </summary>
        public override void SaveChanges()
        {
            if (IsDirty)
                this.saveFlashImage_Click(this, EventArgs.Empty);
        }

        void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Applies stored company details to matching fields in the device panels. A null result
        /// from GetValidatedDetails ends the action silently. Otherwise the count of updated fields
        /// chooses the message, e.g. 0 gives "No fields found containing Company Details".
        /// </summary>
        private void toolStripButtonCompanyDetails_Click(object sender, EventArgs e)
        {
            CompanyDetails cd = CompanyDetails.GetValidatedDetails();
            if (cd != null)
            {
                int updates = cd.UpdateControlsWithDetails(deviceControlPanel);
                MessageBox.Show(this, updates > 0 ? "Entries updated with specified Company Details" :
                    "No fields found containing Company Details",
                    "Company Details",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void configureUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureUpdates(null);
        }

        /// <summary>
        /// Moving focus to the toolstrip takes it away from whichever editing control holds it, so
        /// pending edits go through that control's focus-loss handling before the data is used.
        /// </summary>
        void ForceDataUpdate()
        {
            toolStrip.Focus();
        }

        /// <summary>
        /// Any toolstrip click first commits pending control edits in this way.
        /// </summary>
        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Forces status changes
            ForceDataUpdate();
        }

        private void systemFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisplaySystemFolder();
        }

        private void infFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisplayInfFolder();
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DisplayHelpFile();
        }

        private void diskManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisplayDiskManagement();
        }

        private void toolStripMenuItemEditCompanyDetails_Click(object sender, EventArgs e)
        {
            EnterCompanyDetails details = new EnterCompanyDetails();
            details.ShowDialog(this);
        }

        /// <summary>
        /// Switches the editor to the device picked in the combo. automaticChangeInProcess blocks
        /// re-entry, because putting SelectedItem back raises this event again. The finally block
        /// clears the flag even on the early return. When the user declines to leave a dirty
        /// device, the previous device is reselected and nothing else happens.
        /// </summary>
        private void comboBoxDevice_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!DesignMode && !automaticChangeInProcess)
            {
                try
                {
                    automaticChangeInProcess = true;
                    if (IsDirty)
                    {
                        if (MessageBox.Show(this, "There are unsaved modifications for the current device.\n" +
                             "Do you wish to change the device while there are unsaved changes?\n" +
                             "Note: these changes will still be available if you revert back to this device.",
                            "Unsaved changes", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            comboBoxDevice.SelectedItem = CurrentDevice;
                            return;
                        }
                    }
                    // Before switching to the offline device, any missing flash type is filled in
                    // from settings. Failures there are ignored and the switch still happens.
                    if ((BritetorDevice)comboBoxDevice.SelectedItem == DasTools.DeviceManager.OfflineDevice)
                    {
                        try
                        {
                            CheckOfflineFlashType();
                        }
                        catch
                        {
                        }
                    }
                    SetCurrentDevice((BritetorDevice)comboBoxDevice.SelectedItem);
                }
                finally
                {
                    automaticChangeInProcess = false;
                }
            }
        }

        /// <summary>
        /// Fills in the offline device's flash manufacturer and type from the saved settings, but
        /// only when one of them is still None. A type the user set earlier is kept.
        /// </summary>
        void CheckOfflineFlashType()
        {
            if (DasTools.DeviceManager.OfflineDevice.FlashDevice.DeviceManufacturer == FlashManufacturerId.None ||
                DasTools.DeviceManager.OfflineDevice.FlashDevice.DeviceType == FlashDeviceId.None)
            {
                DasTools.DeviceManager.OfflineDevice.FlashDevice.SetManufacturerAndDevice(settings.FlashManufacturer, settings.FlashType);
            }

        }

        /// <summary>
        /// Device type selection applies only to the offline device. With an attached device the
        /// button does nothing.
        /// </summary>
        private void buttonSelectDevice_Click(object sender, EventArgs e)
        {
            if (CurrentDevice == DasTools.DeviceManager.OfflineDevice)
                SelectAndChangeDevice();
        }

        /// <summary>
        /// Reloads the device list for the newly selected manufacturer, then refreshes the flash
        /// status. The list is left as it was when no manufacturer is selected.
        /// </summary>
        private void comboBoxFlashManufacturer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!DesignMode)
            {
                if (comboBoxFlashManufacturer.SelectedManufacturer != null)
                {
                    comboBoxFlashDevices.Devices = comboBoxFlashManufacturer.SelectedManufacturer.Devices;
                }
                SetFlashStatus();
            }
        }

        /// <summary>
        /// Applies a manual flash type change after a warning. initialisingFlashCombos suppresses
        /// this handler while code is filling the combos. Answering No restores the combos from the
        /// device's current values. Answering Yes applies the manufacturer and device ids and
        /// redisplays firmware information; failures there are ignored. The flash status is
        /// refreshed either way.
        /// </summary>
        private void comboBoxFlashDevices_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!DesignMode && !initialisingFlashCombos)
            {
                if (MessageBox.Show(this, "Ensure the correct Flash Manufacturer and Device are selected.\n" +
                     "Device operation is not guaranteed if this is incorrect.\n" +
                     "Note: this is normally auto-detected correctly for an attached device.\n\n" +
                     "Do you wish to continue with this change?",
                     "Changing Flash Type", MessageBoxButtons.YesNo,
                     MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    SetFlashCombos(); // Reset to offline values
                    return;
                }

                try
                {
                    CurrentDevice.FlashDevice.SetManufacturerAndDevice(comboBoxFlashManufacturer.SelectedManufacturerId,
                        comboBoxFlashDevices.SelectedDeviceId);
                    DisplayFirmwareInformation();
                }
                catch
                {
                }
                SetFlashStatus();
            }
        }

        /// <summary>
        /// Treats an id of zero or below in either combo as unspecified. In that case it shows an
        /// error, refreshes the status, leaves simple mode, focuses the first missing combo and
        /// returns false. For example, a valid manufacturer with device id 0 puts focus on the
        /// device combo.
        /// </summary>
        private bool EnsureFlashSpecified()
        {
            if (comboBoxFlashManufacturer.SelectedManufacturerId <= 0 ||
                comboBoxFlashDevices.SelectedDeviceId <= 0)
            {
                MessageBox.Show(this, "Please ensure the Flash Manufacturer and Type are specified.",
                    "Flash type not specified", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetFlashStatus();

                if(simpleMode)
                    SetSimpleMode(false);

                if (comboBoxFlashManufacturer.SelectedManufacturerId <= 0)
                    comboBoxFlashManufacturer.Focus();
                else
                    comboBoxFlashDevices.Focus();

                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// ROM-running devices need no flash type. The operation handlers short-circuit on this
        /// check, which also skips their flash-type check, confirmation prompt and content checks
        /// for such devices.
        /// </summary>
        private bool DoesNotRequireFlash()
        {
            return CurrentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM;
        }
        /// <summary>
        /// Blocks in the async progress display until the started operation ends, and returns its
        /// error code. UpdateUserSelections runs both before and after the wait, so the UI
        /// selections are refreshed at both points.
        /// </summary>
        BritetorErrorCode DisplayProgressAndWait(string title, BritetorDevice currentDevice)
        {
            UpdateUserSelections();
            BritetorErrorCode retVal =  AsyncProgressDisplay.DisplayProgressAndWait(title, currentDevice, DasTools.DeviceManager);
            UpdateUserSelections();
            return retVal;
        }

        /// <summary>
        /// Write selected device contents to flash
        /// </summary>
        private void writeImage_Click(object sender, System.EventArgs e)
        {
            // Commits pending control edits before the content is validated and written.
            ForceDataUpdate();
            if (DoesNotRequireFlash() || (EnsureFlashSpecified() && FlashContentsAcceptable(true, true) &&
                MessageBox.Show(this, "Are you sure you wish to overwrite the entire flash contents with this firmware and configuration?",
                "Write Flash", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                // Repeats the write SoakWriteLoops times. With more than one pass, each progress
                // title carries its pass, e.g. " (pass 2 of 3)", and per-pass success messages are
                // suppressed. A failed pass does not stop later passes. With a value of 0 or less
                // no write runs, but firmware information is still redisplayed.
                bool keepStatus = Properties.Settings.Default.SoakWriteLoops > 1;
                for (int i = 0; i < Properties.Settings.Default.SoakWriteLoops; i++)
                {
                    // Each pass starts the async write and waits only if the start is accepted by
                    // CheckBritetorError. The success message is shown only if the wait result is
                    // accepted too.
                    if (BritetorError.CheckBritetorError(CurrentDevice.WriteAllAsync()))
                    {
                        if (BritetorError.CheckBritetorError(DisplayProgressAndWait("Writing image content" + 
                            (keepStatus ? string.Format(" (pass {0} of {1})", i + 1, Properties.Settings.Default.SoakWriteLoops) : string.Empty),
                            CurrentDevice)))
                        {
                            if (!keepStatus)
                            {
                                DisplayStatusMessage("Image written successfully");
                            }
                        }
                    }
                }

                DisplayFirmwareInformation();
            }
        }

        /// <summary>
        /// Erase device flash
        /// </summary>
        private void eraseFlash_Click(object sender, System.EventArgs e)
        {
            // The erase is followed by a reset of the default configuration and a refresh of the
            // current device, so the UI no longer shows the erased contents.
            if (DoesNotRequireFlash() || (EnsureFlashSpecified() &&
                MessageBox.Show(this, "Are you sure you want to erase the entire image?",
                 "Erase Flash", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                if (BritetorError.CheckBritetorError(CurrentDevice.EraseFlashAsync()) &&
                    BritetorError.CheckBritetorError(DisplayProgressAndWait("Erasing image content", CurrentDevice)))
                {
                    ResetDefaultConfiguration();
                    SetCurrentDevice(CurrentDevice);
                    DisplayStatusMessage("Image erased successfully");
                }
            }
        }

        /// <summary>
        /// Read selected device flash contents (including custom data)
        /// </summary>
        private void readImageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Because && binds tighter than ||, ROM devices skip both the flash check and the
            // confirmation, which gives the same grouping as the bracketed conditions in the write
            // handlers.
            if (DoesNotRequireFlash() || EnsureFlashSpecified() &&
                MessageBox.Show(this, "Are you sure you want to read the image content?\n\nNote: any currently loaded firmware or configuration information will be lost",
                "Read Image", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The read passes null as the device to the progress display. On success, the
                // current device is reapplied so the editor shows the data that was read.
                if (BritetorError.CheckBritetorError(CurrentDevice.ReadAllFlashAsync()) &&
                    BritetorError.CheckBritetorError(DisplayProgressAndWait("Reading image content", null)))
                {
                    SetCurrentDevice(CurrentDevice);
                    DisplayStatusMessage("Image read successfully");
                }
            }
        }

        /// <summary>
        /// Reads only the firmware from the device, under the same ROM short-circuit and
        /// confirmation as the image read. The configuration settings are left unchanged.
        /// </summary>
        private void buttonReadFirmware_Click(object sender, System.EventArgs e)
        {
            if (DoesNotRequireFlash() || EnsureFlashSpecified() &&
                MessageBox.Show(this, "Are you sure you want to read the firmware from the device?\n\n" +
                "Note: The configuration settings will not be changed",
                "Read Firmware", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (BritetorError.CheckBritetorError(CurrentDevice.ReadFirmwareFromFlashAsync()) &&
                    BritetorError.CheckBritetorError(DisplayProgressAndWait("Reading firmware from device", null)))
                {
                    SetCurrentDevice(CurrentDevice);
                    DisplayStatusMessage("Firmware read successfully");
                }
            }
        }

        /// <summary>
        /// Writes only the firmware, using the same soak-pass loop as writeImage_Click. It requires
        /// firmware to be available but skips the vendor id question.
        /// </summary>
        private void buttonWriteFirmware_Click(object sender, System.EventArgs e)
        {
            ForceDataUpdate();

            if (DoesNotRequireFlash() || (EnsureFlashSpecified() && FlashContentsAcceptable(true, false) &&
                MessageBox.Show(this, "Are you sure you wish to write this firmware to the device?\n\n" +
                "Note: The configuration settings will not be changed",
                "Write Firmware", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                bool keepStatus = Properties.Settings.Default.SoakWriteLoops > 1;
                for (int i = 0; i < Properties.Settings.Default.SoakWriteLoops; i++)
                {
                    if (BritetorError.CheckBritetorError(CurrentDevice.WriteFirmwareToFlashAsync()))
                    {
                        if (BritetorError.CheckBritetorError(DisplayProgressAndWait("Writing firmware to device" +
                            (keepStatus ? string.Format(" (pass {0} of {1})", i + 1, Properties.Settings.Default.SoakWriteLoops) : string.Empty),
                            CurrentDevice)))
                        {
                            if (!keepStatus)
                            {
                                DisplayStatusMessage("Firmware written successfully");
                            }
                        }
                    }
                }

                DisplayFirmwareInformation();
            }
        }
    }
}
