namespace BeldeFen.Das.FlashEditor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class FlashConfiguration : Form
    {
        private System.ComponentModel.IContainer components;
        private Button buttonOk;
        private Label label1;
        private Label label2;
        private ListBox listBoxManufacturers;
        private ListBox listBoxDevices;
        private FlowLayoutPanel flowLayoutPanelManufacturer;
        private Button buttonAddManufacturer;
        private Button buttonEditManufacturer;
        private Button buttonDeleteManufacturer;
        private FlowLayoutPanel flowLayoutPanelDevices;
        private Button buttonAddDevice;
        private Button buttonEditDevice;
        private Button buttonDeleteDevice;
        private ToolTip toolTip;
        private Label label3;
        private ComboBox comboBoxOpcodes;
        private FlowLayoutPanel flowLayoutPanelOpcodes;
        private Button buttonAddOpcodes;
        private Button buttonEditOpcodes;
        private Button buttonDeleteOpcodes;
        private FlowLayoutPanel flowLayoutPanelParameters;
        private Button buttonAddParameters;
        private Button buttonEditParameters;
        private Button buttonDeleteParameters;
        private ComboBox comboBoxParameters;
        private Label label4;
        private Label label5;
        private Button buttonImport;
        private Button buttonExport;

        private BeldeFen.Das.DotNetApi.SupportedFlashDevices flashDevices;
        private Label label6;
        private Label labelChipErase;
        private Label labelSectorErase;
        private Label label8;
        private Label labelWriteStatus;
        private Label label9;
        private Label labelWriteStatusEnable;
        private Label label10;
        private Label labelWriteEnable;
        private Label label11;
        private Label labelWriteDisable;
        private Label label13;
        private Label labelReadStatus;
        private Label label12;
        private Label labelPageProgram;
        private Label label15;
        private Panel panelOpcodes;
        private Panel panelParameters;
        private Label label7;
        private Label labelPageSize;
        private Label labelSectorSize;
        private Label label17;
        private Label label18;
        private Label labelFrequency;
        private Label labelSectorCount;
        private Label label21;
        private Button buttonCancel;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;
        private Label labelRead;
        private Label label16;
        private Label labelFastRead;
        private Label label20;
        private Label label19;
        private Label labelDualOutRead;
        private Label label24;
        private Label label23;
        private Label labelCompletionMask;
        private Label labelBusyBitMask;

        public FlashConfiguration(BeldeFen.Das.DotNetApi.SupportedFlashDevices devices)
        {
            InitializeComponent();
            this.flashDevices = devices;
            PopulateUI();
        }

        private void PopulateUI()
        {
            this.comboBoxOpcodes.Items.Clear();
            this.comboBoxParameters.Items.Clear();
            this.listBoxDevices.Items.Clear();
            this.listBoxManufacturers.Items.Clear();

            foreach (BeldeFen.Das.DotNetApi.FlashOpcodes op in this.flashDevices.OpcodeSets.Values)
            {
                this.comboBoxOpcodes.Items.Add(op);
            }
            foreach (BeldeFen.Das.DotNetApi.FlashParameters param in this.flashDevices.ParameterSets.Values)
            {
                this.comboBoxParameters.Items.Add(param);
            }
            foreach (int mid in this.flashDevices.Manufacturers.Keys)
            {
                this.listBoxManufacturers.Items.Add(new ManufacturerListItem(mid, this.flashDevices.Manufacturers[mid]));
            }
            if (this.listBoxManufacturers.Items.Count > 0)
            {
                this.listBoxManufacturers.SelectedIndex = 0;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.flashDevices.Save();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Do you wish to discard any changes made to the flash device configurations?", "Configure Flash Types", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                this.flashDevices.Load();
                this.Close();
            }
        }

        private void listBoxManufacturers_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.listBoxDevices.Items.Clear();
            ManufacturerListItem man = this.listBoxManufacturers.SelectedItem as ManufacturerListItem;
            if (man != null)
            {
                foreach (int did in man.Manufacturer.Devices.Keys)
                {
                    this.listBoxDevices.Items.Add(new FlashDeviceListItem(did, man.Manufacturer.Devices[did]));
                }
                if (this.listBoxDevices.Items.Count > 0)
                {
                    this.listBoxDevices.SelectedIndex = 0;
                }
            }
            this.buttonAddDevice.Enabled = this.buttonEditManufacturer.Enabled = (man != null);
            this.buttonDeleteManufacturer.Enabled = (man != null) && (man.ManufacturerId != FlashManufacturerId.None);
        }

        private void listBoxDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            ManufacturerListItem man = this.listBoxManufacturers.SelectedItem as ManufacturerListItem;
            FlashDeviceListItem dev = this.listBoxDevices.SelectedItem as FlashDeviceListItem;
            if (dev != null)
            {
                this.comboBoxParameters.SelectedItem = this.flashDevices.ParameterSets.ContainsKey(dev.DeviceDetails.ParameterSetId)
                    ? this.flashDevices.ParameterSets[dev.DeviceDetails.ParameterSetId]
                    : null;
                this.comboBoxOpcodes.SelectedItem = this.flashDevices.OpcodeSets.ContainsKey(dev.DeviceDetails.OpcodeSetId)
                    ? this.flashDevices.OpcodeSets[dev.DeviceDetails.OpcodeSetId]
                    : null;
            }
            this.buttonEditDevice.Enabled = dev != null;
            this.buttonDeleteDevice.Enabled = (dev != null) && (man != null) && ((man.ManufacturerId != FlashManufacturerId.None) || (dev.DeviceId != FlashDeviceId.None));
        }

        private void SetSelectedOpcode(FlashDeviceListItem device)
        {
            BeldeFen.Das.DotNetApi.FlashOpcodes op = this.comboBoxOpcodes.SelectedItem as BeldeFen.Das.DotNetApi.FlashOpcodes;
            if (op != null && device != null)
            {
                foreach (int oid in this.flashDevices.OpcodeSets.Keys)
                {
                    if (op == this.flashDevices.OpcodeSets[oid])
                    {
                        device.DeviceDetails.OpcodeSetId = oid;
                        break;
                    }
                }
            }
        }

        private void comboBoxOpcodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            BeldeFen.Das.DotNetApi.FlashOpcodes op = this.comboBoxOpcodes.SelectedItem as BeldeFen.Das.DotNetApi.FlashOpcodes;
            this.panelOpcodes.Visible = this.buttonEditOpcodes.Enabled = (op != null);
            if (op != null)
            {
                this.labelRead.Text = op.Read.ToString("X2");
                this.labelReadStatus.Text = op.ReadStatus.ToString("X2");
                this.labelWriteDisable.Text = op.WriteDisable.ToString("X2");
                this.labelWriteEnable.Text = op.WriteEnable.ToString("X2");
                this.labelWriteStatusEnable.Text = op.WriteStatusEnable.ToString("X2");
                this.labelSectorErase.Text = op.SectorErase.ToString("X2");
                this.labelPageProgram.Text = op.PageProgram.ToString("X2");
                this.labelChipErase.Text = op.ChipErase.ToString("X2");
                this.labelWriteStatus.Text = op.WriteStatus.ToString("X2");
                this.labelDualOutRead.Text = op.DualOutputRead.ToString("X2");
                this.labelFastRead.Text = op.FastRead.ToString("X2");
                SetSelectedOpcode(this.listBoxDevices.SelectedItem as FlashDeviceListItem);
            }
        }

        private void SetSelectedParameterSet(FlashDeviceListItem device)
        {
            BeldeFen.Das.DotNetApi.FlashParameters param = this.comboBoxParameters.SelectedItem as BeldeFen.Das.DotNetApi.FlashParameters;
            if (param != null && device != null)
            {
                foreach (int pid in this.flashDevices.ParameterSets.Keys)
                {
                    if (param == this.flashDevices.ParameterSets[pid])
                    {
                        device.DeviceDetails.ParameterSetId = pid;
                        break;
                    }
                }
            }
        }

        private void comboBoxParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            BeldeFen.Das.DotNetApi.FlashParameters param = this.comboBoxParameters.SelectedItem as BeldeFen.Das.DotNetApi.FlashParameters;
            this.panelParameters.Visible = this.buttonEditParameters.Enabled = (param != null);
            if (param != null)
            {
                this.labelSectorSize.Text = param.SectorSize.ToString();
                this.labelSectorCount.Text = param.SectorCount.ToString();
                this.labelPageSize.Text = param.PageSize.ToString();
                this.labelFrequency.Text = param.Frequency.ToString();
                this.labelBusyBitMask.Text = param.BusyBitMask.ToString();
                this.labelCompletionMask.Text = param.CompletionMask.ToString();
                SetSelectedParameterSet(this.listBoxDevices.SelectedItem as FlashDeviceListItem);
            }
        }

        private string ShortName(string name)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool t = true;
            foreach (char c in name)
            {
                if (Char.IsUpper(c) || t)
                {
                    sb.Append(Char.ToUpper(c));
                }
                t = Char.IsWhiteSpace(c);
            }
            return (sb.Length > 1) ? sb.ToString() : ((name.Length > 2) ? name.Substring(0, 2) : name);
        }

        private void buttonAddManufacturer_Click(object sender, EventArgs e)
        {
            AddEditManufacturerFlash dlg = new AddEditManufacturerFlash(false);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                if (this.flashDevices.Manufacturers.ContainsKey(dlg.Id))
                {
                    MessageBox.Show(this, "A manufacturer with this ID already exists", "Manufacturer already exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                foreach (BeldeFen.Das.DotNetApi.FlashManufacturerDetails info in this.flashDevices.Manufacturers.Values)
                {
                    if (String.Compare(info.ManufacturerName, dlg.DisplayName, true) == 0)
                    {
                        MessageBox.Show(this, "A manufacturer with this name already exists", "Manufacturer already exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                BeldeFen.Das.DotNetApi.FlashManufacturerDetails d = new BeldeFen.Das.DotNetApi.FlashManufacturerDetails(dlg.Id, dlg.DisplayName, ShortName(dlg.DisplayName));
                this.flashDevices.Manufacturers.Add(dlg.Id, d);
                ManufacturerListItem man = new ManufacturerListItem(dlg.Id, d);
                this.listBoxManufacturers.Items.Add(man);
                this.listBoxManufacturers.SelectedItem = man;
            }
        }

        private void buttonEditManufacturer_Click(object sender, EventArgs e)
        {
            ManufacturerListItem man = this.listBoxManufacturers.SelectedItem as ManufacturerListItem;
            if (man != null)
            {
                AddEditManufacturerFlash dlg = new AddEditManufacturerFlash(true);
                dlg.DisplayName = man.Manufacturer.ManufacturerName;
                dlg.Id = man.ManufacturerId;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    if ((dlg.Id != man.ManufacturerId) || (dlg.DisplayName != man.Manufacturer.ManufacturerName))
                    {
                        if ((dlg.Id != man.ManufacturerId) && this.flashDevices.Manufacturers.ContainsKey(dlg.Id))
                        {
                            MessageBox.Show(this, "A manufacturer with this ID already exists", "Manufacturer already exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (dlg.DisplayName != man.Manufacturer.ManufacturerName)
                        {
                            foreach (BeldeFen.Das.DotNetApi.FlashManufacturerDetails info in this.flashDevices.Manufacturers.Values)
                            {
                                if (String.Compare(info.ManufacturerName, dlg.DisplayName, true) == 0)
                                {
                                    MessageBox.Show(this, "A manufacturer with this name already exists", "Manufacturer already exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }

                        man.Manufacturer.ManufacturerName = dlg.DisplayName;
                        man.Manufacturer.ManufacturerShortName = ShortName(dlg.DisplayName);
                        if (dlg.Id != man.ManufacturerId)
                        {
                            this.flashDevices.Manufacturers.Remove(man.ManufacturerId);
                            this.flashDevices.Manufacturers.Add(dlg.Id, man.Manufacturer);
                        }
                        man.ManufacturerId = dlg.Id;
                        this.listBoxManufacturers.Items.Remove(man);
                        this.listBoxManufacturers.Items.Add(man);
                        this.listBoxManufacturers.SelectedItem = man;
                    }
                }
            }
        }

        private void buttonDeleteManufacturer_Click(object sender, EventArgs e)
        {
            ManufacturerListItem man = this.listBoxManufacturers.SelectedItem as ManufacturerListItem;
            if (man != null)
            {
                if (MessageBox.Show(this, String.Format("Do you wish to delete the manufacturer \"{0}\" (ID {1})", man.Manufacturer.ManufacturerName, man.ManufacturerId.ToString("X4")),
                    "Delete Manufacturer", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (this.flashDevices.RemoveManufacturer(man.ManufacturerId) == BeldeFen.Das.DotNetApi.BritetorErrorCode.Ok)
                    {
                        this.listBoxManufacturers.Items.Remove(man);
                        if (this.listBoxManufacturers.Items.Count > 0)
                        {
                            this.listBoxManufacturers.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, String.Format("Cannot delete the manufacturer \"{0}\" (ID {1}) as it has flash devices defined.\nPlease delete its devices and try again.",
                            man.Manufacturer.ManufacturerName, man.ManufacturerId.ToString("X4")), "Delete Manufacturer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void buttonAddDevice_Click(object sender, EventArgs e)
        {
            ManufacturerListItem man = this.listBoxManufacturers.SelectedItem as ManufacturerListItem;
            if (man != null)
            {
                AddEditManufacturerFlash dlg = new AddEditManufacturerFlash(false, man.ManufacturerId);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (man.Manufacturer.Devices.ContainsKey(dlg.Id))
                    {
                        MessageBox.Show(this, "A flash device with this ID already exists", "Flash device already exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    foreach (BeldeFen.Das.DotNetApi.FlashDeviceInfo info in man.Manufacturer.Devices.Values)
                    {
                        if (String.Compare(info.DeviceName, dlg.DisplayName, true) == 0)
                        {
                            MessageBox.Show(this, "A flash device with this name already exists", "Flash device already exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    BeldeFen.Das.DotNetApi.FlashDeviceInfo d = new BeldeFen.Das.DotNetApi.FlashDeviceInfo(man.ManufacturerId, dlg.Id, dlg.DisplayName);
                    man.Manufacturer.Devices.Add(dlg.Id, d);
                    FlashDeviceListItem dev = new FlashDeviceListItem(dlg.Id, d);
                    this.listBoxDevices.Items.Add(dev);
                    SetSelectedOpcode(dev);
                    SetSelectedParameterSet(dev);
                    this.listBoxDevices.SelectedItem = dev;
                }
            }
        }

        private void buttonEditDevice_Click(object sender, EventArgs e)
        {
            ManufacturerListItem man = this.listBoxManufacturers.SelectedItem as ManufacturerListItem;
            if (man != null)
            {
                FlashDeviceListItem dev = this.listBoxDevices.SelectedItem as FlashDeviceListItem;
                if (dev != null)
                {
                    AddEditManufacturerFlash dlg = new AddEditManufacturerFlash(true, man.ManufacturerId);
                    dlg.DisplayName = dev.DeviceDetails.DeviceName;
                    dlg.Id = dev.DeviceId;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        if ((dlg.Id != dev.DeviceId) || (dlg.DisplayName != dev.DeviceDetails.DeviceName))
                        {
                            if ((dlg.Id != dev.DeviceId) && man.Manufacturer.Devices.ContainsKey(dlg.Id))
                            {
                                MessageBox.Show(this, "A flash device with this ID already exists", "Flash device already exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            if (dlg.DisplayName != dev.DeviceDetails.DeviceName)
                            {
                                foreach (BeldeFen.Das.DotNetApi.FlashDeviceInfo info in man.Manufacturer.Devices.Values)
                                {
                                    if (String.Compare(info.DeviceName, dlg.DisplayName, true) == 0)
                                    {
                                        MessageBox.Show(this, "A flash device with this name already exists", "Flash device already exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                }
                            }

                            dev.DeviceDetails.DeviceName = dlg.DisplayName;
                            if (dlg.Id != dev.DeviceId)
                            {
                                man.Manufacturer.Devices.Remove(dev.DeviceId);
                                man.Manufacturer.Devices.Add(dlg.Id, dev.DeviceDetails);
                            }
                            dev.DeviceId = dlg.Id;
                            this.listBoxDevices.Items.Remove(dev);
                            this.listBoxDevices.Items.Add(dev);
                            this.listBoxDevices.SelectedItem = dev;
                        }
                    }
                }
            }
        }

        private void buttonDeleteDevice_Click(object sender, EventArgs e)
        {
            ManufacturerListItem man = this.listBoxManufacturers.SelectedItem as ManufacturerListItem;
            if (man != null)
            {
                FlashDeviceListItem dev = this.listBoxDevices.SelectedItem as FlashDeviceListItem;
                if (dev != null)
                {
                    if (MessageBox.Show(this, String.Format("Do you wish to delete the flash device \"{0}\" (ID {1})", dev.DeviceDetails.DeviceName, (dev.DeviceId & 0xffff).ToString("X4")),
                        "Delete Flash Device", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (man.Manufacturer.RemoveDevice(dev.DeviceId) == BeldeFen.Das.DotNetApi.BritetorErrorCode.Ok)
                        {
                            this.listBoxDevices.Items.Remove(dev);
                            if (this.listBoxDevices.Items.Count > 0)
                            {
                                this.listBoxDevices.SelectedIndex = 0;
                            }
                        }
                    }
                }
            }
        }

        private void buttonAddOpcodes_Click(object sender, EventArgs e)
        {
            AddEditOpcodes dlg = new AddEditOpcodes();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                int oid = 0;
                while (this.flashDevices.OpcodeSets.ContainsKey(oid))
                {
                    oid++;
                }
                this.flashDevices.OpcodeSets.Add(oid, dlg.Opcodes);
                this.comboBoxOpcodes.Items.Add(dlg.Opcodes);
            }
        }

        private void buttonEditOpcodes_Click(object sender, EventArgs e)
        {
            BeldeFen.Das.DotNetApi.FlashOpcodes op = this.comboBoxOpcodes.SelectedItem as BeldeFen.Das.DotNetApi.FlashOpcodes;
            if (op != null)
            {
                string desc = op.Description;
                AddEditOpcodes dlg = new AddEditOpcodes(op);
                if ((dlg.ShowDialog(this) == DialogResult.OK) && (op.Description != desc))
                {
                    this.comboBoxOpcodes.Items.Remove(op);
                    this.comboBoxOpcodes.Items.Add(op);
                    this.comboBoxOpcodes.SelectedItem = op;
                }
            }
        }

        private void buttonDeleteOpcodes_Click(object sender, EventArgs e)
        {
            List<int> usedOps = new List<int>();
            usedOps.Add(0);
            foreach (BeldeFen.Das.DotNetApi.FlashManufacturerDetails man in this.flashDevices.Manufacturers.Values)
            {
                foreach (BeldeFen.Das.DotNetApi.FlashDeviceInfo dev in man.Devices.Values)
                {
                    if (!usedOps.Contains(dev.OpcodeSetId))
                    {
                        usedOps.Add(dev.OpcodeSetId);
                    }
                }
            }
            List<int> unOps = new List<int>();
            foreach (int oid in this.flashDevices.OpcodeSets.Keys)
            {
                if (!usedOps.Contains(oid))
                {
                    unOps.Add(oid);
                }
            }
            if (unOps.Count <= 0)
            {
                MessageBox.Show(this, "There are no unused sets of opcodes", "Delete unused opcodes", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string msg = (unOps.Count > 1) ? String.Format("There are {0} unused opcode sets.\nDo you wish to delete them?", unOps.Count) : "There is 1 unused opcode set.\nDo you wish to delete this?";
                if (MessageBox.Show(this, msg, "Delete unused opcodes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    foreach (int oid in unOps)
                    {
                        BeldeFen.Das.DotNetApi.FlashOpcodes op = this.flashDevices.OpcodeSets[oid];
                        if (this.flashDevices.RemoveOpcode(oid) == BeldeFen.Das.DotNetApi.BritetorErrorCode.Ok)
                        {
                            this.comboBoxOpcodes.Items.Remove(op);
                        }
                    }
                }
            }
        }

        private void buttonAddParameters_Click(object sender, EventArgs e)
        {
            AddEditParameters dlg = new AddEditParameters();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                int pid = 0;
                while (this.flashDevices.ParameterSets.ContainsKey(pid))
                {
                    pid++;
                }
                this.flashDevices.ParameterSets.Add(pid, dlg.Parameters);
                this.comboBoxParameters.Items.Add(dlg.Parameters);
            }
        }

        private void buttonEditParameters_Click(object sender, EventArgs e)
        {
            BeldeFen.Das.DotNetApi.FlashParameters param = this.comboBoxParameters.SelectedItem as BeldeFen.Das.DotNetApi.FlashParameters;
            if (param != null)
            {
                AddEditParameters dlg = new AddEditParameters(param);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.comboBoxParameters.Items.Remove(param);
                    this.comboBoxParameters.Items.Add(param);
                    this.comboBoxParameters.SelectedItem = param;
                }
            }
        }

        private void buttonDeleteParameters_Click(object sender, EventArgs e)
        {
            List<int> usedParams = new List<int>();
            usedParams.Add(0);
            foreach (BeldeFen.Das.DotNetApi.FlashManufacturerDetails man in this.flashDevices.Manufacturers.Values)
            {
                foreach (BeldeFen.Das.DotNetApi.FlashDeviceInfo dev in man.Devices.Values)
                {
                    if (!usedParams.Contains(dev.ParameterSetId))
                    {
                        usedParams.Add(dev.ParameterSetId);
                    }
                }
            }
            List<int> unParams = new List<int>();
            foreach (int pid in this.flashDevices.ParameterSets.Keys)
            {
                if (!usedParams.Contains(pid))
                {
                    unParams.Add(pid);
                }
            }
            if (unParams.Count <= 0)
            {
                MessageBox.Show(this, "There are no unused sets of parameters", "Delete unused parameters", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string msg = (unParams.Count > 1) ? String.Format("There are {0} unused parameter sets.\nDo you wish to delete them?", unParams.Count) : "There is 1 unused parameter set.\nDo you wish to delete this?";
                if (MessageBox.Show(this, msg, "Delete unused parameters", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    foreach (int pid in unParams)
                    {
                        BeldeFen.Das.DotNetApi.FlashParameters param = this.flashDevices.ParameterSets[pid];
                        if (this.flashDevices.RemoveParameterSet(pid) == BeldeFen.Das.DotNetApi.BritetorErrorCode.Ok)
                        {
                            this.comboBoxParameters.Items.Remove(param);
                        }
                    }
                }
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                if (MessageBox.Show(this, "This will replace your existing flash device information with the information contained in the selected file.\nAre you sure you wish to continue?",
                    "Import Flash Device Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(this.openFileDialog.FileName);
                        if (doc.DocumentElement.NamespaceURI.ToLower() != "http://www.beldefen.com/isis/flashdirectory")
                        {
                            throw new ApplicationException("Not flashes.xml");
                        }
                        try
                        {
                            if (String.Compare(this.openFileDialog.FileName, this.FlashesFilePath, true) == 0)
                            {
                                MessageBox.Show(this, "You cannot import the flash information file over itself.", "Import Flash Device Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                System.IO.File.Copy(this.openFileDialog.FileName, this.FlashesFilePath, true);
                                MessageBox.Show(this, "The imported flashes file will not be available until ISIS is restarted.\nPlease do not make further edits to the flash types until you have done so.", "Import Flash Device Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        catch
                        {
                            MessageBox.Show(this, "Unable to import flash data file. Please restart Flash Editor and try again.", "Import Flash Device Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch
                    {
                        MessageBox.Show(this, "This does not appear to be a valid flash information file.", "Import Flash Device Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.Close();
                }
            }
        }

        private string FlashesFilePath
        {
            get
            {
                return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\flashes.xml";
            }
        }
        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.flashDevices.Save();
                System.IO.File.Copy(this.FlashesFilePath, this.saveFileDialog.FileName, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashConfiguration));
            this.buttonOk = new System.Windows.Forms.Button();
            this.listBoxManufacturers = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listBoxDevices = new System.Windows.Forms.ListBox();
            this.flowLayoutPanelManufacturer = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonAddManufacturer = new System.Windows.Forms.Button();
            this.buttonEditManufacturer = new System.Windows.Forms.Button();
            this.buttonDeleteManufacturer = new System.Windows.Forms.Button();
            this.flowLayoutPanelDevices = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonAddDevice = new System.Windows.Forms.Button();
            this.buttonEditDevice = new System.Windows.Forms.Button();
            this.buttonDeleteDevice = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxOpcodes = new System.Windows.Forms.ComboBox();
            this.comboBoxParameters = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonAddParameters = new System.Windows.Forms.Button();
            this.buttonEditParameters = new System.Windows.Forms.Button();
            this.buttonDeleteParameters = new System.Windows.Forms.Button();
            this.buttonAddOpcodes = new System.Windows.Forms.Button();
            this.buttonEditOpcodes = new System.Windows.Forms.Button();
            this.buttonDeleteOpcodes = new System.Windows.Forms.Button();
            this.flowLayoutPanelOpcodes = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelParameters = new System.Windows.Forms.FlowLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelChipErase = new System.Windows.Forms.Label();
            this.labelSectorErase = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelWriteStatus = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelWriteStatusEnable = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelWriteEnable = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.labelWriteDisable = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.labelReadStatus = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.labelPageProgram = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panelOpcodes = new System.Windows.Forms.Panel();
            this.labelFastRead = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.labelDualOutRead = new System.Windows.Forms.Label();
            this.labelRead = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.panelParameters = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.labelCompletionMask = new System.Windows.Forms.Label();
            this.labelBusyBitMask = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelPageSize = new System.Windows.Forms.Label();
            this.labelSectorSize = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.labelSectorCount = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.flowLayoutPanelManufacturer.SuspendLayout();
            this.flowLayoutPanelDevices.SuspendLayout();
            this.flowLayoutPanelOpcodes.SuspendLayout();
            this.flowLayoutPanelParameters.SuspendLayout();
            this.panelOpcodes.SuspendLayout();
            this.panelParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(602, 382);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // listBoxManufacturers
            // 
            this.listBoxManufacturers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxManufacturers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
            this.listBoxManufacturers.FormattingEnabled = true;
            this.listBoxManufacturers.Location = new System.Drawing.Point(12, 103);
            this.listBoxManufacturers.Name = "listBoxManufacturers";
            this.listBoxManufacturers.Size = new System.Drawing.Size(193, 299);
            this.listBoxManufacturers.Sorted = true;
            this.listBoxManufacturers.TabIndex = 1;
            this.toolTip.SetToolTip(this.listBoxManufacturers, "Currently supported flash manufacturers with their id");
            this.listBoxManufacturers.SelectedIndexChanged += new System.EventHandler(this.listBoxManufacturers_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Flash Manufacturers";
            this.toolTip.SetToolTip(this.label1, "Currently supported flash manufacturers with their id");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(225, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Flash Devices";
            this.toolTip.SetToolTip(this.label2, "The supported flash devices for the selected manufacturer listed by device id.");
            // 
            // listBoxDevices
            // 
            this.listBoxDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxDevices.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
            this.listBoxDevices.FormattingEnabled = true;
            this.listBoxDevices.Location = new System.Drawing.Point(228, 103);
            this.listBoxDevices.Name = "listBoxDevices";
            this.listBoxDevices.Size = new System.Drawing.Size(193, 299);
            this.listBoxDevices.Sorted = true;
            this.listBoxDevices.TabIndex = 3;
            this.toolTip.SetToolTip(this.listBoxDevices, "The supported flash devices for the selected manufacturer listed by device id.");
            this.listBoxDevices.SelectedIndexChanged += new System.EventHandler(this.listBoxDevices_SelectedIndexChanged);
            // 
            // flowLayoutPanelManufacturer
            // 
            this.flowLayoutPanelManufacturer.AutoSize = true;
            this.flowLayoutPanelManufacturer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelManufacturer.Controls.Add(this.buttonAddManufacturer);
            this.flowLayoutPanelManufacturer.Controls.Add(this.buttonEditManufacturer);
            this.flowLayoutPanelManufacturer.Controls.Add(this.buttonDeleteManufacturer);
            this.flowLayoutPanelManufacturer.Location = new System.Drawing.Point(145, 82);
            this.flowLayoutPanelManufacturer.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelManufacturer.Name = "flowLayoutPanelManufacturer";
            this.flowLayoutPanelManufacturer.Size = new System.Drawing.Size(60, 20);
            this.flowLayoutPanelManufacturer.TabIndex = 8;
            // 
            // buttonAddManufacturer
            // 
            this.buttonAddManufacturer.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.Add;
            this.buttonAddManufacturer.BackgroundImageLayout = ImageLayout.Center;
            this.buttonAddManufacturer.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonAddManufacturer.FlatAppearance.BorderSize = 0;
            this.buttonAddManufacturer.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonAddManufacturer.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonAddManufacturer.FlatStyle = FlatStyle.Flat;
            this.buttonAddManufacturer.Location = new System.Drawing.Point(0, 0);
            this.buttonAddManufacturer.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAddManufacturer.Name = "buttonAddManufacturer";
            this.buttonAddManufacturer.Size = new System.Drawing.Size(20, 20);
            this.buttonAddManufacturer.TabIndex = 5;
            this.toolTip.SetToolTip(this.buttonAddManufacturer, "Add a new manufacturer");
            this.buttonAddManufacturer.UseVisualStyleBackColor = true;
            this.buttonAddManufacturer.Click += new System.EventHandler(this.buttonAddManufacturer_Click);
            // 
            // buttonEditManufacturer
            // 
            this.buttonEditManufacturer.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.EditOption;
            this.buttonEditManufacturer.BackgroundImageLayout = ImageLayout.Center;
            this.buttonEditManufacturer.Enabled = false;
            this.buttonEditManufacturer.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonEditManufacturer.FlatAppearance.BorderSize = 0;
            this.buttonEditManufacturer.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonEditManufacturer.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonEditManufacturer.FlatStyle = FlatStyle.Flat;
            this.buttonEditManufacturer.Location = new System.Drawing.Point(20, 0);
            this.buttonEditManufacturer.Margin = new System.Windows.Forms.Padding(0);
            this.buttonEditManufacturer.Name = "buttonEditManufacturer";
            this.buttonEditManufacturer.Size = new System.Drawing.Size(20, 20);
            this.buttonEditManufacturer.TabIndex = 6;
            this.toolTip.SetToolTip(this.buttonEditManufacturer, "Edit the selected manufacturer");
            this.buttonEditManufacturer.UseVisualStyleBackColor = true;
            this.buttonEditManufacturer.Click += new System.EventHandler(this.buttonEditManufacturer_Click);
            // 
            // buttonDeleteManufacturer
            // 
            this.buttonDeleteManufacturer.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.Delete;
            this.buttonDeleteManufacturer.BackgroundImageLayout = ImageLayout.Center;
            this.buttonDeleteManufacturer.Enabled = false;
            this.buttonDeleteManufacturer.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonDeleteManufacturer.FlatAppearance.BorderSize = 0;
            this.buttonDeleteManufacturer.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonDeleteManufacturer.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonDeleteManufacturer.FlatStyle = FlatStyle.Flat;
            this.buttonDeleteManufacturer.Location = new System.Drawing.Point(40, 0);
            this.buttonDeleteManufacturer.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDeleteManufacturer.Name = "buttonDeleteManufacturer";
            this.buttonDeleteManufacturer.Size = new System.Drawing.Size(20, 20);
            this.buttonDeleteManufacturer.TabIndex = 7;
            this.toolTip.SetToolTip(this.buttonDeleteManufacturer, "Delete the selected manufacturer");
            this.buttonDeleteManufacturer.UseVisualStyleBackColor = true;
            this.buttonDeleteManufacturer.Click += new System.EventHandler(this.buttonDeleteManufacturer_Click);
            // 
            // flowLayoutPanelDevices
            // 
            this.flowLayoutPanelDevices.AutoSize = true;
            this.flowLayoutPanelDevices.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelDevices.Controls.Add(this.buttonAddDevice);
            this.flowLayoutPanelDevices.Controls.Add(this.buttonEditDevice);
            this.flowLayoutPanelDevices.Controls.Add(this.buttonDeleteDevice);
            this.flowLayoutPanelDevices.Location = new System.Drawing.Point(361, 82);
            this.flowLayoutPanelDevices.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelDevices.Name = "flowLayoutPanelDevices";
            this.flowLayoutPanelDevices.Size = new System.Drawing.Size(60, 20);
            this.flowLayoutPanelDevices.TabIndex = 9;
            // 
            // buttonAddDevice
            // 
            this.buttonAddDevice.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.Add;
            this.buttonAddDevice.BackgroundImageLayout = ImageLayout.Center;
            this.buttonAddDevice.Enabled = false;
            this.buttonAddDevice.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonAddDevice.FlatAppearance.BorderSize = 0;
            this.buttonAddDevice.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonAddDevice.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonAddDevice.FlatStyle = FlatStyle.Flat;
            this.buttonAddDevice.Location = new System.Drawing.Point(0, 0);
            this.buttonAddDevice.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAddDevice.Name = "buttonAddDevice";
            this.buttonAddDevice.Size = new System.Drawing.Size(20, 20);
            this.buttonAddDevice.TabIndex = 5;
            this.toolTip.SetToolTip(this.buttonAddDevice, "Add a new flash device for the selected manufacturer");
            this.buttonAddDevice.UseVisualStyleBackColor = true;
            this.buttonAddDevice.Click += new System.EventHandler(this.buttonAddDevice_Click);
            // 
            // buttonEditDevice
            // 
            this.buttonEditDevice.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.EditOption;
            this.buttonEditDevice.BackgroundImageLayout = ImageLayout.Center;
            this.buttonEditDevice.Enabled = false;
            this.buttonEditDevice.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonEditDevice.FlatAppearance.BorderSize = 0;
            this.buttonEditDevice.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonEditDevice.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonEditDevice.FlatStyle = FlatStyle.Flat;
            this.buttonEditDevice.Location = new System.Drawing.Point(20, 0);
            this.buttonEditDevice.Margin = new System.Windows.Forms.Padding(0);
            this.buttonEditDevice.Name = "buttonEditDevice";
            this.buttonEditDevice.Size = new System.Drawing.Size(20, 20);
            this.buttonEditDevice.TabIndex = 6;
            this.toolTip.SetToolTip(this.buttonEditDevice, "Edit the selected flash device");
            this.buttonEditDevice.UseVisualStyleBackColor = true;
            this.buttonEditDevice.Click += new System.EventHandler(this.buttonEditDevice_Click);
            // 
            // buttonDeleteDevice
            // 
            this.buttonDeleteDevice.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.Delete;
            this.buttonDeleteDevice.BackgroundImageLayout = ImageLayout.Center;
            this.buttonDeleteDevice.Enabled = false;
            this.buttonDeleteDevice.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonDeleteDevice.FlatAppearance.BorderSize = 0;
            this.buttonDeleteDevice.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonDeleteDevice.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonDeleteDevice.FlatStyle = FlatStyle.Flat;
            this.buttonDeleteDevice.Location = new System.Drawing.Point(40, 0);
            this.buttonDeleteDevice.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDeleteDevice.Name = "buttonDeleteDevice";
            this.buttonDeleteDevice.Size = new System.Drawing.Size(20, 20);
            this.buttonDeleteDevice.TabIndex = 7;
            this.toolTip.SetToolTip(this.buttonDeleteDevice, "Delete the selected flash device from the selected manufacturer");
            this.buttonDeleteDevice.UseVisualStyleBackColor = true;
            this.buttonDeleteDevice.Click += new System.EventHandler(this.buttonDeleteDevice_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(439, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Device Opcodes";
            this.toolTip.SetToolTip(this.label3, "Programming Opcodes used for each operation by the selected device");
            // 
            // comboBoxOpcodes
            // 
            this.comboBoxOpcodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOpcodes.FlatStyle = FlatStyle.Flat;
            this.comboBoxOpcodes.ForeColor = Color.FromArgb(29, 89, 142);
            this.comboBoxOpcodes.FormattingEnabled = true;
            this.comboBoxOpcodes.Location = new System.Drawing.Point(442, 103);
            this.comboBoxOpcodes.Name = "comboBoxOpcodes";
            this.comboBoxOpcodes.Size = new System.Drawing.Size(235, 21);
            this.comboBoxOpcodes.Sorted = true;
            this.comboBoxOpcodes.TabIndex = 11;
            this.toolTip.SetToolTip(this.comboBoxOpcodes, "Programming Opcodes used for each operation by the selected device");
            this.comboBoxOpcodes.SelectedIndexChanged += new System.EventHandler(this.comboBoxOpcodes_SelectedIndexChanged);
            // 
            // comboBoxParameters
            // 
            this.comboBoxParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParameters.FlatStyle = FlatStyle.Flat;
            this.comboBoxParameters.ForeColor = Color.FromArgb(29, 89, 142);
            this.comboBoxParameters.FormattingEnabled = true;
            this.comboBoxParameters.Location = new System.Drawing.Point(442, 285);
            this.comboBoxParameters.Name = "comboBoxParameters";
            this.comboBoxParameters.Size = new System.Drawing.Size(235, 21);
            this.comboBoxParameters.Sorted = true;
            this.comboBoxParameters.TabIndex = 14;
            this.toolTip.SetToolTip(this.comboBoxParameters, "Flash device parameters for the selected device");
            this.comboBoxParameters.SelectedIndexChanged += new System.EventHandler(this.comboBoxParameters_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(439, 266);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Device Parameters";
            this.toolTip.SetToolTip(this.label4, "Flash device parameters for the selected device");
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(602, 12);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(75, 23);
            this.buttonImport.TabIndex = 17;
            this.buttonImport.Text = "Import";
            this.toolTip.SetToolTip(this.buttonImport, "Import flash information using a file exported from another copy of Isis");
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(602, 41);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(75, 23);
            this.buttonExport.TabIndex = 18;
            this.buttonExport.Text = "Export";
            this.toolTip.SetToolTip(this.buttonExport, "Export flash information to a file so that it can be imported by another copy of ISIS");
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonAddParameters
            // 
            this.buttonAddParameters.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.Add;
            this.buttonAddParameters.BackgroundImageLayout = ImageLayout.Center;
            this.buttonAddParameters.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonAddParameters.FlatAppearance.BorderSize = 0;
            this.buttonAddParameters.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonAddParameters.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonAddParameters.FlatStyle = FlatStyle.Flat;
            this.buttonAddParameters.Location = new System.Drawing.Point(0, 0);
            this.buttonAddParameters.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAddParameters.Name = "buttonAddParameters";
            this.buttonAddParameters.Size = new System.Drawing.Size(20, 20);
            this.buttonAddParameters.TabIndex = 5;
            this.toolTip.SetToolTip(this.buttonAddParameters, "Add a new set of device parameters");
            this.buttonAddParameters.UseVisualStyleBackColor = true;
            this.buttonAddParameters.Click += new System.EventHandler(this.buttonAddParameters_Click);
            // 
            // buttonEditParameters
            // 
            this.buttonEditParameters.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.EditOption;
            this.buttonEditParameters.BackgroundImageLayout = ImageLayout.Center;
            this.buttonEditParameters.Enabled = false;
            this.buttonEditParameters.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonEditParameters.FlatAppearance.BorderSize = 0;
            this.buttonEditParameters.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonEditParameters.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonEditParameters.FlatStyle = FlatStyle.Flat;
            this.buttonEditParameters.Location = new System.Drawing.Point(20, 0);
            this.buttonEditParameters.Margin = new System.Windows.Forms.Padding(0);
            this.buttonEditParameters.Name = "buttonEditParameters";
            this.buttonEditParameters.Size = new System.Drawing.Size(20, 20);
            this.buttonEditParameters.TabIndex = 6;
            this.toolTip.SetToolTip(this.buttonEditParameters, "Edit the selected device parameters");
            this.buttonEditParameters.UseVisualStyleBackColor = true;
            this.buttonEditParameters.Click += new System.EventHandler(this.buttonEditParameters_Click);
            // 
            // buttonDeleteParameters
            // 
            this.buttonDeleteParameters.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.Delete;
            this.buttonDeleteParameters.BackgroundImageLayout = ImageLayout.Center;
            this.buttonDeleteParameters.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonDeleteParameters.FlatAppearance.BorderSize = 0;
            this.buttonDeleteParameters.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonDeleteParameters.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonDeleteParameters.FlatStyle = FlatStyle.Flat;
            this.buttonDeleteParameters.Location = new System.Drawing.Point(40, 0);
            this.buttonDeleteParameters.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDeleteParameters.Name = "buttonDeleteParameters";
            this.buttonDeleteParameters.Size = new System.Drawing.Size(20, 20);
            this.buttonDeleteParameters.TabIndex = 7;
            this.toolTip.SetToolTip(this.buttonDeleteParameters, "Delete all parameter sets that are not used by any device");
            this.buttonDeleteParameters.UseVisualStyleBackColor = true;
            this.buttonDeleteParameters.Click += new System.EventHandler(this.buttonDeleteParameters_Click);
            // 
            // buttonAddOpcodes
            // 
            this.buttonAddOpcodes.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.Add;
            this.buttonAddOpcodes.BackgroundImageLayout = ImageLayout.Center;
            this.buttonAddOpcodes.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonAddOpcodes.FlatAppearance.BorderSize = 0;
            this.buttonAddOpcodes.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonAddOpcodes.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonAddOpcodes.FlatStyle = FlatStyle.Flat;
            this.buttonAddOpcodes.Location = new System.Drawing.Point(0, 0);
            this.buttonAddOpcodes.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAddOpcodes.Name = "buttonAddOpcodes";
            this.buttonAddOpcodes.Size = new System.Drawing.Size(20, 20);
            this.buttonAddOpcodes.TabIndex = 5;
            this.toolTip.SetToolTip(this.buttonAddOpcodes, "Add a new set of opcodes");
            this.buttonAddOpcodes.UseVisualStyleBackColor = true;
            this.buttonAddOpcodes.Click += new System.EventHandler(this.buttonAddOpcodes_Click);
            // 
            // buttonEditOpcodes
            // 
            this.buttonEditOpcodes.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.EditOption;
            this.buttonEditOpcodes.BackgroundImageLayout = ImageLayout.Center;
            this.buttonEditOpcodes.Enabled = false;
            this.buttonEditOpcodes.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonEditOpcodes.FlatAppearance.BorderSize = 0;
            this.buttonEditOpcodes.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonEditOpcodes.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonEditOpcodes.FlatStyle = FlatStyle.Flat;
            this.buttonEditOpcodes.Location = new System.Drawing.Point(20, 0);
            this.buttonEditOpcodes.Margin = new System.Windows.Forms.Padding(0);
            this.buttonEditOpcodes.Name = "buttonEditOpcodes";
            this.buttonEditOpcodes.Size = new System.Drawing.Size(20, 20);
            this.buttonEditOpcodes.TabIndex = 6;
            this.toolTip.SetToolTip(this.buttonEditOpcodes, "Edit the selected set of opcodes");
            this.buttonEditOpcodes.UseVisualStyleBackColor = true;
            this.buttonEditOpcodes.Click += new System.EventHandler(this.buttonEditOpcodes_Click);
            // 
            // buttonDeleteOpcodes
            // 
            this.buttonDeleteOpcodes.BackgroundImage = global::BeldeFen.Das.FlashEditor.Properties.Resources.Delete;
            this.buttonDeleteOpcodes.BackgroundImageLayout = ImageLayout.Center;
            this.buttonDeleteOpcodes.FlatAppearance.BorderColor = Color.FromArgb(235, 242, 252);
            this.buttonDeleteOpcodes.FlatAppearance.BorderSize = 0;
            this.buttonDeleteOpcodes.FlatAppearance.MouseDownBackColor = Color.FromArgb(215, 222, 255);
            this.buttonDeleteOpcodes.FlatAppearance.MouseOverBackColor = Color.FromArgb(235, 242, 252);
            this.buttonDeleteOpcodes.FlatStyle = FlatStyle.Flat;
            this.buttonDeleteOpcodes.Location = new System.Drawing.Point(40, 0);
            this.buttonDeleteOpcodes.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDeleteOpcodes.Name = "buttonDeleteOpcodes";
            this.buttonDeleteOpcodes.Size = new System.Drawing.Size(20, 20);
            this.buttonDeleteOpcodes.TabIndex = 7;
            this.toolTip.SetToolTip(this.buttonDeleteOpcodes, "Delete all opcodes sets that are not used by any device");
            this.buttonDeleteOpcodes.UseVisualStyleBackColor = true;
            this.buttonDeleteOpcodes.Click += new System.EventHandler(this.buttonDeleteOpcodes_Click);
            // 
            // flowLayoutPanelOpcodes
            // 
            this.flowLayoutPanelOpcodes.AutoSize = true;
            this.flowLayoutPanelOpcodes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelOpcodes.Controls.Add(this.buttonAddOpcodes);
            this.flowLayoutPanelOpcodes.Controls.Add(this.buttonEditOpcodes);
            this.flowLayoutPanelOpcodes.Controls.Add(this.buttonDeleteOpcodes);
            this.flowLayoutPanelOpcodes.Location = new System.Drawing.Point(615, 82);
            this.flowLayoutPanelOpcodes.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelOpcodes.Name = "flowLayoutPanelOpcodes";
            this.flowLayoutPanelOpcodes.Size = new System.Drawing.Size(60, 20);
            this.flowLayoutPanelOpcodes.TabIndex = 12;
            // 
            // flowLayoutPanelParameters
            // 
            this.flowLayoutPanelParameters.AutoSize = true;
            this.flowLayoutPanelParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelParameters.Controls.Add(this.buttonAddParameters);
            this.flowLayoutPanelParameters.Controls.Add(this.buttonEditParameters);
            this.flowLayoutPanelParameters.Controls.Add(this.buttonDeleteParameters);
            this.flowLayoutPanelParameters.Location = new System.Drawing.Point(617, 264);
            this.flowLayoutPanelParameters.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelParameters.Name = "flowLayoutPanelParameters";
            this.flowLayoutPanelParameters.Size = new System.Drawing.Size(60, 20);
            this.flowLayoutPanelParameters.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(13, 1);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(583, 69);
            this.label5.TabIndex = 16;
            this.label5.Text = resources.GetString("label5.Text");
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Chip Erase";
            // 
            // labelChipErase
            // 
            this.labelChipErase.AutoSize = true;
            this.labelChipErase.Location = new System.Drawing.Point(79, 0);
            this.labelChipErase.Name = "labelChipErase";
            this.labelChipErase.Size = new System.Drawing.Size(19, 13);
            this.labelChipErase.TabIndex = 1;
            this.labelChipErase.Text = "00";
            // 
            // labelSectorErase
            // 
            this.labelSectorErase.AutoSize = true;
            this.labelSectorErase.Location = new System.Drawing.Point(211, 0);
            this.labelSectorErase.Name = "labelSectorErase";
            this.labelSectorErase.Size = new System.Drawing.Size(19, 13);
            this.labelSectorErase.TabIndex = 2;
            this.labelSectorErase.Text = "00";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(105, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Sector Erase";
            // 
            // labelWriteStatus
            // 
            this.labelWriteStatus.AutoSize = true;
            this.labelWriteStatus.Location = new System.Drawing.Point(79, 22);
            this.labelWriteStatus.Name = "labelWriteStatus";
            this.labelWriteStatus.Size = new System.Drawing.Size(19, 13);
            this.labelWriteStatus.TabIndex = 4;
            this.labelWriteStatus.Text = "00";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Write Status";
            // 
            // labelWriteStatusEnable
            // 
            this.labelWriteStatusEnable.AutoSize = true;
            this.labelWriteStatusEnable.Location = new System.Drawing.Point(211, 22);
            this.labelWriteStatusEnable.Name = "labelWriteStatusEnable";
            this.labelWriteStatusEnable.Size = new System.Drawing.Size(19, 13);
            this.labelWriteStatusEnable.TabIndex = 5;
            this.labelWriteStatusEnable.Text = "00";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(105, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 13);
            this.label10.TabIndex = 25;
            this.label10.Text = "Write Status Enable";
            // 
            // labelWriteEnable
            // 
            this.labelWriteEnable.AutoSize = true;
            this.labelWriteEnable.Location = new System.Drawing.Point(211, 44);
            this.labelWriteEnable.Name = "labelWriteEnable";
            this.labelWriteEnable.Size = new System.Drawing.Size(19, 13);
            this.labelWriteEnable.TabIndex = 7;
            this.labelWriteEnable.Text = "00";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(105, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 13);
            this.label11.TabIndex = 29;
            this.label11.Text = "Write Enable";
            // 
            // labelWriteDisable
            // 
            this.labelWriteDisable.AutoSize = true;
            this.labelWriteDisable.Location = new System.Drawing.Point(79, 44);
            this.labelWriteDisable.Name = "labelWriteDisable";
            this.labelWriteDisable.Size = new System.Drawing.Size(19, 13);
            this.labelWriteDisable.TabIndex = 6;
            this.labelWriteDisable.Text = "00";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(0, 44);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 13);
            this.label13.TabIndex = 27;
            this.label13.Text = "Write Disable";
            // 
            // labelReadStatus
            // 
            this.labelReadStatus.AutoSize = true;
            this.labelReadStatus.Location = new System.Drawing.Point(79, 66);
            this.labelReadStatus.Name = "labelReadStatus";
            this.labelReadStatus.Size = new System.Drawing.Size(19, 13);
            this.labelReadStatus.TabIndex = 8;
            this.labelReadStatus.Text = "00";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(0, 66);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(66, 13);
            this.label12.TabIndex = 33;
            this.label12.Text = "Read Status";
            // 
            // labelPageProgram
            // 
            this.labelPageProgram.AutoSize = true;
            this.labelPageProgram.Location = new System.Drawing.Point(211, 66);
            this.labelPageProgram.Name = "labelPageProgram";
            this.labelPageProgram.Size = new System.Drawing.Size(19, 13);
            this.labelPageProgram.TabIndex = 9;
            this.labelPageProgram.Text = "00";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(105, 66);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(74, 13);
            this.label15.TabIndex = 31;
            this.label15.Text = "Page Program";
            // 
            // panelOpcodes
            // 
            this.panelOpcodes.Controls.Add(this.labelFastRead);
            this.panelOpcodes.Controls.Add(this.label20);
            this.panelOpcodes.Controls.Add(this.label19);
            this.panelOpcodes.Controls.Add(this.labelDualOutRead);
            this.panelOpcodes.Controls.Add(this.labelRead);
            this.panelOpcodes.Controls.Add(this.label16);
            this.panelOpcodes.Controls.Add(this.label6);
            this.panelOpcodes.Controls.Add(this.labelReadStatus);
            this.panelOpcodes.Controls.Add(this.labelChipErase);
            this.panelOpcodes.Controls.Add(this.label12);
            this.panelOpcodes.Controls.Add(this.label8);
            this.panelOpcodes.Controls.Add(this.labelPageProgram);
            this.panelOpcodes.Controls.Add(this.labelSectorErase);
            this.panelOpcodes.Controls.Add(this.label15);
            this.panelOpcodes.Controls.Add(this.label9);
            this.panelOpcodes.Controls.Add(this.labelWriteEnable);
            this.panelOpcodes.Controls.Add(this.labelWriteStatus);
            this.panelOpcodes.Controls.Add(this.label11);
            this.panelOpcodes.Controls.Add(this.label10);
            this.panelOpcodes.Controls.Add(this.labelWriteDisable);
            this.panelOpcodes.Controls.Add(this.labelWriteStatusEnable);
            this.panelOpcodes.Controls.Add(this.label13);
            this.panelOpcodes.Location = new System.Drawing.Point(442, 132);
            this.panelOpcodes.Name = "panelOpcodes";
            this.panelOpcodes.Size = new System.Drawing.Size(233, 131);
            this.panelOpcodes.TabIndex = 35;
            this.panelOpcodes.Visible = false;
            // 
            // labelFastRead
            // 
            this.labelFastRead.AutoSize = true;
            this.labelFastRead.Location = new System.Drawing.Point(210, 88);
            this.labelFastRead.Name = "labelFastRead";
            this.labelFastRead.Size = new System.Drawing.Size(19, 13);
            this.labelFastRead.TabIndex = 11;
            this.labelFastRead.Text = "00";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(105, 88);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(56, 13);
            this.label20.TabIndex = 39;
            this.label20.Text = "Fast Read";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(0, 110);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(78, 13);
            this.label19.TabIndex = 38;
            this.label19.Text = "Dual Out Read";
            // 
            // labelDualOutRead
            // 
            this.labelDualOutRead.AutoSize = true;
            this.labelDualOutRead.Location = new System.Drawing.Point(79, 110);
            this.labelDualOutRead.Name = "labelDualOutRead";
            this.labelDualOutRead.Size = new System.Drawing.Size(19, 13);
            this.labelDualOutRead.TabIndex = 12;
            this.labelDualOutRead.Text = "00";
            // 
            // labelRead
            // 
            this.labelRead.AutoSize = true;
            this.labelRead.Location = new System.Drawing.Point(79, 88);
            this.labelRead.Name = "labelRead";
            this.labelRead.Size = new System.Drawing.Size(19, 13);
            this.labelRead.TabIndex = 10;
            this.labelRead.Text = "00";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(0, 88);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(33, 13);
            this.label16.TabIndex = 35;
            this.label16.Text = "Read";
            // 
            // panelParameters
            // 
            this.panelParameters.Controls.Add(this.label24);
            this.panelParameters.Controls.Add(this.label23);
            this.panelParameters.Controls.Add(this.labelCompletionMask);
            this.panelParameters.Controls.Add(this.labelBusyBitMask);
            this.panelParameters.Controls.Add(this.label7);
            this.panelParameters.Controls.Add(this.labelPageSize);
            this.panelParameters.Controls.Add(this.labelSectorSize);
            this.panelParameters.Controls.Add(this.label17);
            this.panelParameters.Controls.Add(this.label18);
            this.panelParameters.Controls.Add(this.labelFrequency);
            this.panelParameters.Controls.Add(this.labelSectorCount);
            this.panelParameters.Controls.Add(this.label21);
            this.panelParameters.Location = new System.Drawing.Point(442, 313);
            this.panelParameters.Name = "panelParameters";
            this.panelParameters.Size = new System.Drawing.Size(233, 63);
            this.panelParameters.TabIndex = 36;
            this.panelParameters.Visible = false;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(122, 20);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(88, 13);
            this.label24.TabIndex = 46;
            this.label24.Text = "Completion Mask";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(0, 40);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(74, 13);
            this.label23.TabIndex = 45;
            this.label23.Text = "Busy Bit Mask";
            // 
            // labelCompletionMask
            // 
            this.labelCompletionMask.Location = new System.Drawing.Point(189, 20);
            this.labelCompletionMask.Name = "labelCompletionMask";
            this.labelCompletionMask.Size = new System.Drawing.Size(40, 13);
            this.labelCompletionMask.TabIndex = 3;
            this.labelCompletionMask.Text = "00";
            this.labelCompletionMask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBusyBitMask
            // 
            this.labelBusyBitMask.Location = new System.Drawing.Point(62, 40);
            this.labelBusyBitMask.Name = "labelBusyBitMask";
            this.labelBusyBitMask.Size = new System.Drawing.Size(40, 13);
            this.labelBusyBitMask.TabIndex = 4;
            this.labelBusyBitMask.Text = "00";
            this.labelBusyBitMask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Sector Size";
            // 
            // labelPageSize
            // 
            this.labelPageSize.Location = new System.Drawing.Point(62, 20);
            this.labelPageSize.Name = "labelPageSize";
            this.labelPageSize.Size = new System.Drawing.Size(40, 13);
            this.labelPageSize.TabIndex = 2;
            this.labelPageSize.Text = "0000";
            this.labelPageSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSectorSize
            // 
            this.labelSectorSize.Location = new System.Drawing.Point(62, 0);
            this.labelSectorSize.Name = "labelSectorSize";
            this.labelSectorSize.Size = new System.Drawing.Size(40, 13);
            this.labelSectorSize.TabIndex = 0;
            this.labelSectorSize.Text = "0000";
            this.labelSectorSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(0, 20);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(55, 13);
            this.label17.TabIndex = 41;
            this.label17.Text = "Page Size";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(122, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(69, 13);
            this.label18.TabIndex = 37;
            this.label18.Text = "Sector Count";
            // 
            // labelFrequency
            // 
            this.labelFrequency.Location = new System.Drawing.Point(189, 40);
            this.labelFrequency.Name = "labelFrequency";
            this.labelFrequency.Size = new System.Drawing.Size(40, 13);
            this.labelFrequency.TabIndex = 5;
            this.labelFrequency.Text = "0000";
            this.labelFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelFrequency.Visible = false;
            // 
            // labelSectorCount
            // 
            this.labelSectorCount.Location = new System.Drawing.Point(191, 0);
            this.labelSectorCount.Name = "labelSectorCount";
            this.labelSectorCount.Size = new System.Drawing.Size(40, 13);
            this.labelSectorCount.TabIndex = 1;
            this.labelSectorCount.Text = "0000";
            this.labelSectorCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(122, 40);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(57, 13);
            this.label21.TabIndex = 39;
            this.label21.Text = "Frequency";
            this.label21.Visible = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(439, 382);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 37;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "*.xml";
            this.openFileDialog.Filter = "Flash Data File (*.xml)|*.xml|All Files (*.*)|*.*";
            this.openFileDialog.Title = "Import Flash Data File";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "*.xml";
            this.saveFileDialog.Filter = "Flash Data File (*.xml)|*.xml|All Files (*.*)|*.*";
            this.saveFileDialog.Title = "Export Flash Data File";
            // 
            // FlashConfiguration
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(689, 422);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.panelParameters);
            this.Controls.Add(this.panelOpcodes);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.flowLayoutPanelParameters);
            this.Controls.Add(this.comboBoxParameters);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.flowLayoutPanelOpcodes);
            this.Controls.Add(this.comboBoxOpcodes);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.flowLayoutPanelDevices);
            this.Controls.Add(this.flowLayoutPanelManufacturer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listBoxDevices);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBoxManufacturers);
            this.Controls.Add(this.buttonOk);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlashConfiguration";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Supported Flash Types";
            this.flowLayoutPanelManufacturer.ResumeLayout(false);
            this.flowLayoutPanelDevices.ResumeLayout(false);
            this.flowLayoutPanelOpcodes.ResumeLayout(false);
            this.flowLayoutPanelParameters.ResumeLayout(false);
            this.panelOpcodes.ResumeLayout(false);
            this.panelOpcodes.PerformLayout();
            this.panelParameters.ResumeLayout(false);
            this.panelParameters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
