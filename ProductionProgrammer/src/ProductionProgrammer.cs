/*
 * Programs attached devices on a production line according to a product configuration chosen in a
 * combo box. The first time the tab becomes visible it loads flash plugins from DLLs in the
 * application folder, creates the device manager, reads the product list from XML, fills the
 * combo, scans for devices and validates them. USB change notifications and the rescan button are
 * marshalled to the UI thread, rescan and revalidate, and may start an update when the product is
 * set to autostart. CheckValidToUpdate sorts online devices into blank, ROM and programmed counts,
 * applies the product's rules and enables the start button. UpdateDevices then writes each device
 * in turn, polls the shared AsyncCommandStatus until the write ends, logs each result to a CSV
 * file and advances the USB serial number.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using BeldeFen.Das.FlashEditor;
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.AppSupport;
using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.ProductionProgrammer
{
public partial class ProductionProgrammer : PluginSupport.PluginSupport, IDasPlugin
{


    #region Private members

    /// <summary>
    /// VisibleChanged fires on every show and hide, so this flag limits the expensive setup to the
    /// first time the tab is shown.
    /// </summary>
    private bool firstCall = true; // Cleared the first time this tab is selected in a session

    /// <summary>
    /// UpdateAfterDeviceChangeAutoStart clears it around a single rescan. UpdateDevices sets it
    /// back to true before its own closing rescan.
    /// </summary>
    private bool autoStartSuspended = true; // Cleared only while handling a device change or rescan, to prevent unwanted update

    /// <summary>
    /// Filled by IdentifyPlugins. PrepareCurrentProduct matches entries by DeviceName to choose
    /// currentDevicePlugin.
    /// </summary>
    private List<IDeviceFlashPlugin> pluginDetails = new List<IDeviceFlashPlugin>(); // Details of flash plugins

    private Cursor lastCursor = Cursor.Current;

    /// <summary>
    /// Shared by reference with the configuration wizard, so edits made there apply in place before
    /// SaveProductDetails writes them out.
    /// </summary>
    private List<ProductInfo> availableProducts = new List<ProductInfo>();

    private BritetorDeviceManager deviceManager;
    
    #endregion



    #region Lifetime

	/// <summary>
	/// Creates the data folder up front so later writes of Products.xml and the log file have a
	/// directory to open files in. The version label uses three version fields, for example
	/// "V1.4.2".
	/// </summary>
	public ProductionProgrammer()
	{
        Splash.UpdateText("Starting Production Programmer");
		InitializeComponent();
		toolStripDummy.Visible = false;
        labelSoftwareVersion.Text = "V" + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        if (!Directory.Exists(DataPath)) Directory.CreateDirectory(DataPath);
	}


    /// <summary>
    /// The order of setup matters. Plugins are identified before the combo is filled, because the
    /// combo selection runs PrepareCurrentProduct, which picks currentDevicePlugin from
    /// pluginDetails. The device manager must also exist by then, because that selection also runs
    /// CheckValidToUpdate, which reads DeviceManager.Devices.
    /// </summary>
    private void ProductionProgrammer_VisibleChanged(object sender, EventArgs e)
    {
        // The DesignMode check keeps the designer from scanning hardware or loading plugins.
        if (Visible && firstCall && !this.DesignMode)
        {
            firstCall = false;
            // Set body expanded/collapsed states according to application settings
            if (global::BeldeFen.Das.ProductionProgrammer.Properties.Settings.Default.StartCollapsed)
            {
                // Both panels are built expanded, so switching each once gives the collapsed
                // layout that the setting asks for.
                dropDownPanelDevice.SwitchStatus();
                dropDownPanelAttached.SwitchStatus();
            }
            UpdateBody();
            Splash.UpdateText("Identifying supported devices");
            IdentifyPlugins();

            DeviceManager = new BritetorDeviceManager();
            DeviceManager.DisableAccessMethods(false, false, true);
            LoadProductDetails();
            UpdateProductCombo();
            Splash.UpdateText("Identifying attached devices");
            // The scan runs before CheckValidToUpdate so the counts and error messages reflect the
            // devices actually attached. The earlier validation done during combo filling ran with
            // messages suppressed.
            DeviceManager.ScanForDevices();
            Splash.UpdateText("Preparing current device");
            CheckValidToUpdate();
            ExitIfNotAdministrator();
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            DeviceManager.EnableUsbDeviceChangeNotifications(true);
            // The handler is attached only after setup has finished, so no rescan can run against
            // a half-initialised product or plugin.
            DeviceManager.UsbDeviceChanged += new BritetorDeviceManager.UsbDeviceChangedHandler(deviceManager_UsbDeviceChanged);
        }
    }



    /// <summary>
    /// BeginInvoke queues the rescan on the UI thread without blocking the notifier. It uses the
    /// autostart variant so that plugging in a device can start programming.
    /// </summary>
    void deviceManager_UsbDeviceChanged()
    {
        // Call on main thread
        BeginInvoke(new MethodInvoker(UpdateAfterDeviceChangeAutoStart));
    }

    /// <summary>
    /// Adds 8 px in width for two 4 px borders and 24 px in height. For example, 579x392 becomes
    /// 587x416.
    /// </summary>
    public override Size InitialSize
    {
        get
        {
            // Form size without title bar, borders and status bar
            return new Size(this.Width + 2 * 4, this.Height + 24);
        }
    }

    public override FormBorderStyle FormBorderStyle
    {
        get
        {
            return FormBorderStyle.FixedDialog;
        }
    }

    /// <summary>
    /// Skipped while an update or the wizard is running. UpdateDevices and the modal wizard both
    /// pump messages, so queued device-change callbacks run here and would otherwise rescan the
    /// device list mid-operation.
    /// </summary>
    private void UpdateAfterDeviceChange()
    {
        if (!updateInProgress && !wizardInProgress)
        {
            // This local shadows the field of the same name. The finally block restores it even if
            // the scan throws.
            Cursor lastCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Lets the wait cursor appear before the scan blocks the UI thread.
                Application.DoEvents();
                DeviceManager.ScanForDevices();
                // Validation always runs, which refreshes the labels and button. Programming
                // starts only if the result is valid, the product autostarts, and the caller has
                // lifted the suspension.
                if (CheckValidToUpdate() && currentProduct.AutostartUpdate && !autoStartSuspended)
                {
                    UpdateDevices();
                }
            }
            finally
            {
                Cursor.Current = lastCursor;
            }
        }
    }

    /// <summary>
    /// Stops notifications and detaches the handler at exit, so no BeginInvoke is queued against a
    /// closing control.
    /// </summary>
    void Application_ApplicationExit(object sender, EventArgs e)
    {
        DeviceManager.EnableUsbDeviceChangeNotifications(false);
        DeviceManager.UsbDeviceChanged -= deviceManager_UsbDeviceChanged;
    }

    #endregion

    #region Terminate on second attempted invocation

    private bool AsyncOperationInProgress
    {
        get { return AsyncCommandStatus.ExitCode == BritetorErrorCode.InProgress; }
    }

    public override bool SingleInstanceOnly
    {
        get
        {
            return true;
        }
    }

#endregion



    #region Initialisation and Finalisation

    
    /// <summary>
    /// Tries to get information required from available plugins.
    /// </summary>
    private void IdentifyPlugins()
    {
        // Cleared first so that a repeated call does not add the same plugins twice.
        pluginDetails.Clear();
        // GetEntryAssembly can return null when there is no managed entry point, for example in a
        // designer host. In that case no plugins are loaded.
        if (!DesignMode && Assembly.GetEntryAssembly() != null)
        {
            string applicationFolder = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            DirectoryInfo directory = new DirectoryInfo(applicationFolder);
            foreach (FileInfo file in directory.GetFiles("BeldeFen.Das.FlashEditor.*.dll"))
            {
                // Any failure loading an assembly or creating a type skips the rest of that file.
                // Plugins already added from it stay in the list.
                try
                {
                    // Loads by assembly name rather than by path, so normal probing from the
                    // application folder resolves it.
                    Assembly assembly = Assembly.Load(Path.GetFileNameWithoutExtension(file.Name));
                    if (assembly != null)
                    {
                        foreach (Type type in assembly.GetTypes())
                        {
                            // Matches the interface by its full name. Every matching type is
                            // created through Activator.CreateInstance, which needs a public
                            // parameterless constructor.
                            if (type.GetInterface("BeldeFen.Das.FlashEditor.PluginSupport.IDeviceFlashPlugin") != null)
                            {
                                pluginDetails.Add((IDeviceFlashPlugin)Activator.CreateInstance(type));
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

    /// <summary>
    /// The Device Manager holds the list of attached BRITETOR devices.
    /// </summary>
    public BritetorDeviceManager DeviceManager
    {
        get
        {
            return this.deviceManager;
        }
        set
        {
            // Ignored at design time, so the designer never holds a device manager.
            if (!this.DesignMode)
            {
                this.deviceManager = value;
            }
        }
    }

    private void website_Click(object sender, EventArgs e)
    {
        DisplayBritetorWebsite();
    }

    private void aboutIsis_Click(object sender, EventArgs e)
    {
        DisplayAboutBox();
    }

    #endregion


    public Image Image
    {
        get
        {
            return global::BeldeFen.Das.ProductionProgrammer.Properties.Resources.ProdProg;
        }
    }

    public override string TabName
    {
        get { return "Production Programmer"; }
    }

    public override string Title
    {
        get 
        {
            // The title is the same as the tab name.
            string title = TabName;
            return title;
        }
    }

    public string ExecutableName
    {
        get
        {
            return "ProductionProgrammer";
        }
    }

    public string ToolTip
    {
        get 
        { 
            return "Programs flash contents in a production environment for selected BRITETOR Technology DAS devices"; 
        }
    }

    public float Order
    {
        get
        {
            return 2.0f;
        }
    }

    public void EnableUpdateSupport(bool enabled)
    {
    }

    #region Product configuration

    /// <summary>
    /// Folder holding product information and log
    /// </summary>
    public static string DataPath
    {
        get
        {
            // Static, so the path is available without an instance. It resolves to a
            // ProductionProgrammer subfolder of the common application data folder.
            return BeldeFen.Das.PluginSupport.AboutBox.CommonApplicationData + "\\ProductionProgrammer";
        }
    }

    /// <summary>
    /// XML file holding serialised product details.
    /// </summary>
    private string ProductsFile
    {
        get
        {
            return DataPath + "\\Products.xml";
        }
    }

    /// <summary>
    /// Save product details on disk.
    /// </summary>
    private void SaveProductDetails()
    {
        // Replaces Products.xml with the whole current list each time; it does not merge with what
        // is on disk.
        XmlSerializer serializer = new XmlSerializer(typeof(List<ProductInfo>));
        TextWriter textWriter = new StreamWriter(ProductsFile);
        serializer.Serialize(textWriter, availableProducts);
        textWriter.Close();
    }

    /// <summary>
    /// Load product details from disk.
    /// </summary>
    private void LoadProductDetails()
    {
        // Any read or parse failure, including a missing file on first run, leaves a single
        // default product so the combo still has something to select.
        try
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(List<ProductInfo>));
            using (TextReader textReader = new StreamReader(ProductsFile))
            {
                availableProducts = (List<ProductInfo>)deserializer.Deserialize(textReader);
            }
        }
        catch
        {
            availableProducts = new List<ProductInfo>();
            availableProducts.Add(new ProductInfo());
        }
    }

    /// <summary>
    /// wizardInProgress makes device-change rescans no-ops while the modal wizard pumps messages.
    /// If the wizard removed the current product, the first remaining product becomes current. The
    /// list is then saved and the labels refreshed. A rescan follows with autostart still
    /// suspended, so it revalidates without programming anything.
    /// </summary>
    private void ConfigureProduct()
    {
        // Run the product configuration wizard
        try
        {
            wizardInProgress = true;
            ProductConfigurationWizard wizard = new ProductConfigurationWizard(availableProducts, currentProduct, DeviceManager, pluginDetails);
            wizard.ShowDialog(this);
            if (!availableProducts.Contains(currentProduct))
            {
                currentProduct = availableProducts[0];
            }
        }
        finally
        {
            wizardInProgress = false;
        }
        // Write to file and update combo
        Cursor.Current = Cursors.WaitCursor;
        SaveProductDetails();
        PrepareCurrentProduct();
        UpdateAfterDeviceChange();
        UpdateProductCombo();
        Cursor.Current = Cursors.Default;
    }

    private void buttonConfigure_Click(object sender, EventArgs e)
    {
        ConfigureProduct();
    }

    /// <summary>
    /// Setting SelectedItem raises SelectedIndexChanged, which runs CheckValidToUpdate, so message
    /// boxes are suppressed while the combo is rebuilt. The selection priority is: the current
    /// product if it is still listed (its name is then saved); otherwise the product whose name
    /// matches the saved LastProduct setting (the last one wins if names repeat); otherwise the
    /// first item.
    /// </summary>
    private void UpdateProductCombo()
    {
        try
        {
            suppressValidityMessage = true;
            ProductInfo lastProduct = null;
            comboBoxProducts.Items.Clear();
            foreach (ProductInfo info in availableProducts)
            {
                comboBoxProducts.Items.Add(info);
                if (info.ProductName == global::BeldeFen.Das.ProductionProgrammer.Properties.Settings.Default.LastProduct)
                {
                    lastProduct = info;
                }
            }
            if ((currentProduct != null) && (availableProducts.Contains(currentProduct)))
            {
                comboBoxProducts.SelectedItem = currentProduct;
                global::BeldeFen.Das.ProductionProgrammer.Properties.Settings.Default.LastProduct = currentProduct.ProductName;
                global::BeldeFen.Das.ProductionProgrammer.Properties.Settings.Default.Save();
            }
            else if (lastProduct != null)
            {
                comboBoxProducts.SelectedItem = lastProduct;
            }
            else
            {
                comboBoxProducts.SelectedIndex = 0;
            }
        }
        finally
        {
            suppressValidityMessage = false;
        }
    }

    /// <summary>
    /// PrepareCurrentProduct must run before CheckValidToUpdate, because it sets
    /// currentDevicePlugin, which the device-type check compares against.
    /// </summary>
    private void comboBoxProducts_SelectedIndexChanged(object sender, EventArgs e)
    {
        currentProduct = comboBoxProducts.SelectedItem as ProductInfo;
        global::BeldeFen.Das.ProductionProgrammer.Properties.Settings.Default.LastProduct = currentProduct.ProductName;
        global::BeldeFen.Das.ProductionProgrammer.Properties.Settings.Default.Save();
        PrepareCurrentProduct();
        CheckValidToUpdate();
    }


    /// <summary>
    /// The product being programmed. It is set by combo selection, or by the wizard fallback to the
    /// first product.
    /// </summary>
    ProductInfo currentProduct;

    bool wizardInProgress = false;

    /// <summary>
    /// When true, CheckValidToUpdate still computes its result and updates the labels but shows no
    /// message boxes.
    /// </summary>
    bool suppressValidityMessage = false;

    /// <summary>
    /// Only assigned when a plugin name matches. If no plugin matches, the previous product's
    /// plugin stays in place.
    /// </summary>
    IDeviceFlashPlugin currentDevicePlugin;

    /// <summary>
    /// Fills the labels from the product. Invalidate makes the custom arrow button redraw its new
    /// text. If several plugins share a device name, the last one wins.
    /// </summary>
    private void PrepareCurrentProduct()
    {
        labelMode.Text = currentProduct.ModeDescription;
        labelDevice.Text = currentProduct.DeviceName + " Settings";
        labelVersion.Text = currentProduct.ProgramFlash ? "Firmware: " + currentProduct.FirmwareVersion : "No firmware";
        labelDate.Text = currentProduct.ProgramFlash ? currentProduct.FirmwareDate : string.Empty;
        labelSerial.Text = currentProduct.UpdateSerialNumber ? "Serial: " + currentProduct.NextUsbSerialNumber : "No serial number";
        arrowButtonStart.Text = currentProduct.AutostartUpdate ? "Autostart" : string.Empty;
        arrowButtonStart.Invalidate();
        labelDevices.Text = currentProduct.SupportedDeviceDescription;
        foreach (IDeviceFlashPlugin plugin in pluginDetails)
        {
            if (plugin.DeviceName == currentProduct.DeviceName)
            {
                currentDevicePlugin = plugin;
                pictureBoxDevice.Image = currentDevicePlugin.Image;
            }
        }

    }


    #endregion

    #region Ready to update?

    /// <summary>
    /// Set by CheckValidToUpdate and used by UpdateDevices to size the progress bar, so validation
    /// must have run since the last scan.
    /// </summary>
    int totalOnlineDevices;

    /// <summary>
    /// Each online device falls into one bucket. A device not running firmware counts as blank. A
    /// device running firmware from the app ROM counts as ROM. Any other device counts as
    /// programmed. The local copy of the suppress flag means only the first error of a call shows a
    /// message box. The device-type and flash checks mark the result invalid for the whole batch.
    /// </summary>
    private bool CheckValidToUpdate()
    {
        int cProgrammedDevices = 0;
        int cRomDevices = 0;
        int cBlankDevices = 0;
        totalOnlineDevices = 0;
        bool validToUpdate = true;
        bool suppress = suppressValidityMessage;
        foreach (BritetorDevice device in DeviceManager.Devices)
        {
            if (!device.IsOffline)
            {
                totalOnlineDevices++;
                if (device.IsRunningFirmware)
                {
                    if (device.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
                    {
                        cRomDevices++;
                    }
                    else
                    {
                        cProgrammedDevices++;
                    }
                }
                else
                {
                    cBlankDevices++;
                }
                // A null plugin makes every online device count as the wrong type.
                if (currentDevicePlugin == null || device.Identifier.DeviceId != currentDevicePlugin.DeviceId)
                {
                    if (!suppress)
                    {
                        Splash.HideSplash();
                        MessageBox.Show(this, "Attached device is not a " + (currentDevicePlugin != null ? currentDevicePlugin.DeviceName : currentProduct.DeviceName),
                            "Incorrect device type", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    suppress = true;
                    validToUpdate = false;
                }
                if (!device.IsFlashInitialised)
                {
                    if (!suppress)
                    {
                        Splash.HideSplash();
                        MessageBox.Show(this, "Device flash type is not recognised or supported",
                            "Unknown flash device", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    suppress = true;
                    validToUpdate = false;
                }
            }
        }
        // Exactly one of these three branches applies. Blank-device products need at least one
        // blank device and no others. Products without blank support or app ROM need at least one
        // programmed device and no others. App ROM products need at least one ROM device and no
        // others. With no online devices, every configuration is therefore invalid.
        if (currentProduct.SupportBlankDevices)
        {
            if ((cBlankDevices == 0) || ((cProgrammedDevices > 0) || cRomDevices > 0))
            {
                validToUpdate = false;
            }
        }
        if (!currentProduct.SupportBlankDevices && !currentProduct.UsesAppRom)
        {
            if ((cBlankDevices > 0) || ((cProgrammedDevices == 0) || cRomDevices > 0))
            {
                validToUpdate = false;
            }
        }
        if (!currentProduct.SupportBlankDevices && currentProduct.UsesAppRom)
        {
            if ((cBlankDevices > 0) || (cProgrammedDevices > 0) || (cRomDevices == 0))
            {
                validToUpdate = false;
            }
        }
        // Example: two blank devices with multiple devices allowed pass here, but the same two
        // devices with autostart set fail because the count is not 1.
        if (!currentProduct.SupportMultipleDevices || currentProduct.AutostartUpdate)
        {
            if (totalOnlineDevices != 1)
            {
                validToUpdate = false;
            }
        }
        if (currentProduct.ProgramFlash)
        {
            if (currentProduct.FileName.Length <= 0 || !File.Exists(currentProduct.FilePath))
            {
                if (!suppress)
                {
                    Splash.HideSplash();
                    MessageBox.Show(this, "Flash content file not specified/not found",
                        "No content file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                suppress = true;
                validToUpdate = false;
            }
        }
        // The labels, start button and status image reflect the result even when messages were
        // suppressed.
        labelProgrammed.Text = $"Devices: Programmed {cProgrammedDevices}";
        labelRom.Text = $"ROM {cRomDevices}, Blank {cBlankDevices}";
        labelInvalid.Text = validToUpdate ? "Ready to update" : "Invalid configuration";
        arrowButtonStart.Enabled = validToUpdate;
        pictureBoxStatus.Image = validToUpdate ? global::BeldeFen.Das.ProductionProgrammer.Properties.Resources.Go : global::BeldeFen.Das.ProductionProgrammer.Properties.Resources.Stop;
        return validToUpdate;
    }

    #endregion

    #region Update devices

    /// <summary>
    /// Writes the product's next serial into the device's in-memory configuration, unless the
    /// product does not update serials or the device is set to use its HDD serial. The return value
    /// tells the caller whether to advance the counter. A trailing '0' is added for devices using
    /// unique interface serials. Example: a 64-character serial becomes 65 characters, and
    /// Substring(1, 64) drops its first character.
    /// </summary>
    private bool UpdateFlashSerialNumber(BritetorDevice device)
    {
        if (currentProduct.UpdateSerialNumber && !device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UseHddSerialNumber)
        {
            string serialNumber = currentProduct.NextUsbSerialNumber;
            if (device.Attributes.UniqueInterfaceSerialNumberSupported &&
                device.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UniqueInterfaceSerialNum)
            {
                serialNumber += '0';
                if (serialNumber.Length > 64)
                {
                    MessageBox.Show(this, "Serial number truncated\nIt was too long to allow for a unique serial number for both USB2 and USB3 interfaces",
                            "Serial Number Truncated", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    serialNumber = serialNumber.Substring(1, 64);
                }
            }
            device.FlashDevice.FlashContent.ConfigSector.UsbDescriptors.UsbSerialNumber = serialNumber;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The last 12 characters are treated as a hex counter and any leading text is kept as a
    /// prefix. Example: "SN-0000000000FF" gives the prefix "SN-" and the value 255, which becomes
    /// "SN-000000000100". A non-hex suffix parses as 0, so the next serial ends in "000000000001".
    /// PadLeft never truncates, so a counter above 12 hex digits lengthens the serial. The new
    /// value is saved at once so it survives a restart.
    /// </summary>
    private void IncrementSerialNumber()
    {
        if (currentProduct.UpdateSerialNumber)
        {
            string serialNumber = currentProduct.NextUsbSerialNumber;
            string prefix;
            string suffix;
            if (serialNumber.Length <= 12)
            {
                prefix = string.Empty;
                suffix = serialNumber;
            }
            else
            {
                prefix = serialNumber.Substring(0, serialNumber.Length - 12);
                suffix = serialNumber.Substring(serialNumber.Length - 12, 12);
            }
            long number = 0;
            try
            {
                number = long.Parse(suffix, System.Globalization.NumberStyles.HexNumber); 
            }
            catch
            {
            }
            number++;
            serialNumber = prefix + number.ToString("X").PadLeft(12, '0');
            currentProduct.NextUsbSerialNumber = serialNumber;
            labelSerial.Text = "Serial: " + serialNumber;
            SaveProductDetails();
        }
    }

    /// <summary>
    /// Writes the CSV header only when the file is new, so later appends keep a single header line.
    /// </summary>
    private void CheckLogFileExists()
    {
        if (!File.Exists(currentProduct.LogFilePath))
        {
            using (TextWriter txtWriter = new StreamWriter(currentProduct.LogFilePath, false, Encoding.ASCII))
            {
                txtWriter.WriteLine($"Status,Serial number,Program date,Time,Firmware version,Firmware date,Mode");
            }
        }
    }


    /// <summary>
    /// Makes UpdateAfterDeviceChange a no-op while the polling loop's DoEvents runs queued
    /// device-change callbacks.
    /// </summary>
    bool updateInProgress;

    /// <summary>
    /// Runs on the UI thread and handles one online device at a time. The progress bar gets 100
    /// units per device. For example, with 3 devices the maximum is 300, and the second device at
    /// 50% shows 150. A product that neither programs flash nor updates serials starts no write,
    /// and each device is logged as OK.
    /// </summary>
    private void UpdateDevices()
    {
        // Open the log file
        BritetorErrorCode err = BritetorErrorCode.Success;
        CheckLogFileExists();
        using (TextWriter txtWriter = new StreamWriter(currentProduct.LogFilePath, true, Encoding.ASCII))
        {
            try
            {
                // Update all devices
                bool usbSerialNumberUpdated = false;
                updateInProgress = true;
                arrowButtonStart.Enabled = false;
                buttonConfigure.Enabled = false;
                progressBar.Maximum = totalOnlineDevices * 100;
                labelUpdateStatus.Visible = progressBar.Visible = true;
                int cCompleted = 0;
                foreach (BritetorDevice device in DeviceManager.Devices)
                {
                    if (device.IsOffline)
                    {
                        continue;
                    }
                    // Start asynchronous update
                    string baseStatus = $"Updating device {cCompleted + 1} of {totalOnlineDevices} ";
                    progressBar.Value = cCompleted * 100;
                    labelUpdateStatus.Text = baseStatus;
                    if (currentProduct.ProgramFlash)
                    {
                        labelUpdateStatus.Text = baseStatus + ": Loading content";
                        if (currentProduct.FirmwareOnly)
                        {
                            if (currentProduct.UsesAppRom)
                            {
                                err = device.FlashDevice.FlashContent.AppROMPatch.LoadFile(currentProduct.FilePath);
                            }
                            else
                            {
                                err = device.FlashDevice.FlashContent.Firmware.LoadFile(currentProduct.FilePath);
                            }
                            if (err == BritetorErrorCode.Success)
                            {
                                usbSerialNumberUpdated = UpdateFlashSerialNumber(device);
                                err = device.WriteFirmwareToFlashAsync(false);
                                labelUpdateStatus.Text = baseStatus + ": Writing firmware";
                            }
                        }
                        else
                        {
                            err = device.FlashDevice.FlashContent.LoadFile(currentProduct.FilePath);
                            if (err == BritetorErrorCode.Success)
                            {
                                usbSerialNumberUpdated = UpdateFlashSerialNumber(device);
                                // Full images set the reconfiguration control before writing.
                                // Firmware-only writes leave it unchanged.
                                device.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.ResetPexAndUsb;
                                err = device.WriteAllAsync(false);
                                labelUpdateStatus.Text = baseStatus + ": Writing image";
                            }
                        }
                    }
                    else if (currentProduct.UpdateSerialNumber)
                    {
                        labelUpdateStatus.Text = baseStatus + ": Updating USB serial number";
                        usbSerialNumberUpdated = UpdateFlashSerialNumber(device);
                        err = device.WriteConfigToFlashAsync(false);
                    }
                    // Polling happens only when the start call returned a code not greater than
                    // Success.
                    if (err <= BritetorErrorCode.Success)
                    {
                        // Poll progress until the asynchronous operation completes
                        int progress = 0;
                        // Checks every 100 ms, pumping messages so the UI repaints. Progress is
                        // clamped into the bar's range because the offset plus the percentage can
                        // go past it.
                        do
                        {
                            progress = AsyncCommandStatus.CurrentProgressPercentage + cCompleted * 100;
                            progressBar.Value = Math.Max(Math.Min(progress, progressBar.Maximum), progressBar.Minimum);
                            labelUpdateStatus.Text = baseStatus + AsyncCommandStatus.CurrentStageDescription;
                            Application.DoEvents();
                            Thread.Sleep(100);
                            Application.DoEvents();
                            err = AsyncCommandStatus.ExitCode;
                        } while (err == BritetorErrorCode.InProgress);
                        Application.DoEvents();
                    }
                    // Any failure aborts the remaining devices. The catch logs one FAILED line and
                    // turns a Success code, left when an exception came from elsewhere, into
                    // Failed for the status message.
                    if (err != BritetorErrorCode.Success)
                    {
                        throw new ApplicationException();
                    }
                    // The log line is written before the increment, so it records the serial that
                    // was actually written to this device.
                    LogEntry(txtWriter, true);
                    if (usbSerialNumberUpdated)
                    {
                        IncrementSerialNumber();
                    }
                    cCompleted++;
                }
            }
            catch
            {
                if (err == BritetorErrorCode.Success)
                {
                    err = BritetorErrorCode.Failed;
                }
                LogEntry(txtWriter, false);
            }
            finally
            {
                // The start button was disabled during the run. The final CheckValidToUpdate
                // enables it again only if the rescanned devices are valid.
                progressBar.Value = progressBar.Maximum;
                StatusMessage.DisplayMessage(this, err, DeviceManager);
                // Cleared before the rescan, which is skipped while an update is in progress;
                // the rescan after programming never autostarts.
                updateInProgress = false;
                autoStartSuspended = true;
                UpdateAfterDeviceChange();
                labelUpdateStatus.Visible = progressBar.Visible = false;
                buttonConfigure.Enabled = true;
                CheckValidToUpdate();
            }
        }
    }

    /// <summary>
    /// Log the current attempt to program.
    /// </summary>
    private void LogEntry(TextWriter log, bool success)
    {
        // Columns follow the header order in CheckLogFileExists. Date and time use the current
        // culture's short date and long time formats. The serial column shows "-" when serials are
        // not updated.
        DateTime now = DateTime.Now;
        log.WriteLine("{0},{1},{2},{3},{4},{5},{6}", success ? "OK" : "FAILED", 
            currentProduct.UpdateSerialNumber ? currentProduct.NextUsbSerialNumber : "-", 
            now.ToShortDateString(), now.ToLongTimeString(), 
            currentProduct.FirmwareVersion, currentProduct.FirmwareDate, currentProduct.ModeDescription); 
    }

    #endregion

    /// <summary>
    /// Programming runs synchronously inside the click handler.
    /// </summary>
    private void arrowButtonStart_Click(object sender, EventArgs e)
    {
        UpdateDevices();
    }

    /// <summary>
    /// Behaves like a device-change notification, so it can autostart programming.
    /// </summary>
    private void buttonRescan_Click(object sender, EventArgs e)
    {
        UpdateAfterDeviceChangeAutoStart();
    }

    /// <summary>
    /// The suspension is lifted only for this one rescan, so other rescans, such as those after
    /// configuration, never autostart.
    /// </summary>
    private void UpdateAfterDeviceChangeAutoStart()
    {
        autoStartSuspended = false;
        UpdateAfterDeviceChange();
        autoStartSuspended = true;
    }

    #region Body panel status

    /// <summary>
    /// The body sits 30 px down normally and 60 px down when the collapsed setting is on.
    /// </summary>
    private void UpdateBody()
    {
        if (global::BeldeFen.Das.ProductionProgrammer.Properties.Settings.Default.StartCollapsed)
        {
            panelBody.Top = 30 + 30;
        }
        else
        {
            panelBody.Top = 30;
        }
    }

    /// <summary>
    /// Flips and saves the collapsed setting, then switches the panel passed in. Each header
    /// handler passes the panel that was not clicked.
    /// </summary>
    private void SwitchOtherPanel(DropDownPanel dropDownpanel)
    {
        global::BeldeFen.Das.ProductionProgrammer.Properties.Settings.Default.StartCollapsed = !global::BeldeFen.Das.ProductionProgrammer.Properties.Settings.Default.StartCollapsed;
        global::BeldeFen.Das.ProductionProgrammer.Properties.Settings.Default.Save();
        dropDownpanel.SwitchStatus();
        UpdateBody();

    }

    private void dropDownPanelDevice_HeaderClicked(object sender, EventArgs e)
    {
        SwitchOtherPanel(dropDownPanelAttached);
        UpdateBody();
    }

    private void dropDownPanelAttached_HeaderClicked(object sender, EventArgs e)
    {
        SwitchOtherPanel(dropDownPanelDevice);
        UpdateBody();
    }

    #endregion

    /// <summary>
    /// Process.Start on the file path opens the log with whatever program the system associates
    /// with it. Any failure is shown in a message box.
    /// </summary>
    private void buttonLog_Click(object sender, EventArgs e)
    {
        try
        {
            if (!File.Exists(currentProduct.LogFilePath))
            {
                MessageBox.Show(this, "No log file currently exists", "Failed to open log file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Open the log file
                Process.Start(currentProduct.LogFilePath);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, "Failed to open log file", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

}
}
