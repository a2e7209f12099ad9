using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.FlashEditor
{
    /// <summary>
    /// helper class to allow the representation of a manufacturer in a combo.
    /// </summary>
    class ManufacturerListItem
    {
        int manufacturerId;
        FlashManufacturerDetails manufacturer;

        internal ManufacturerListItem(int id, FlashManufacturerDetails manufacturerDetails)
        {
            manufacturerId = id;
            manufacturer = manufacturerDetails;
        }

        public int ManufacturerId
        {
            get { return manufacturerId; }
            set { manufacturerId = value; }
        }

        public FlashManufacturerDetails Manufacturer
        {
            get { return manufacturer; }
        }

        public override string ToString()
        {
            // The id is not masked; X4 pads to at least four hex digits, so 0x1F shows as "001F:
            // name", while larger ids show more digits.
            return string.Format("{0}: {1}", ManufacturerId.ToString("X4"), Manufacturer.ManufacturerName);
        }
    }

    /// <summary>
    /// helper class to allow the representation of a device in a combo.
    /// </summary>
    class FlashDeviceListItem
    {
        int deviceId;
        FlashDeviceInfo deviceDetails;

        internal FlashDeviceListItem(int id, FlashDeviceInfo device)
        {
            deviceId = id;
            deviceDetails = device;
        }

        public int DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        public FlashDeviceInfo DeviceDetails
        {
            get { return deviceDetails; }
        }

        public override string ToString()
        {
            // Only the low 16 bits of the id are shown, so 0x00C22017 displays as "2017: name"; X4
            // pads shorter values, so 0x1F shows as "001F".
            return string.Format("{0}: {1}", (DeviceId & 0xFFFF).ToString("X4"), DeviceDetails.DeviceName);
        }
    }

    /// <summary>
    /// FlashManufacturerCombo combo box used to visually select the Manufacturer by using the device list
    /// </summary>
    public class FlashManufacturerCombo : ComboBox
    {
        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // FlashManufacturerCombo
            //
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FlatStyle = FlatStyle.Popup;
            this.ResumeLayout(false);
        }

        #endregion

        #region Variables

        /// <summary>
        /// Dictionary of the Manufacturers
        /// the Key is the manufacturer id
        /// </summary>
        private Dictionary<int, FlashManufacturerDetails> manufacturers = new Dictionary<int, FlashManufacturerDetails>();

        #endregion

        /// <summary>
        /// Creates a new instance of the combo
        /// </summary>
        public FlashManufacturerCombo()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the list of visible manufacturers.
        /// </summary>
        /// <remarks>
        /// the manufacturers dictionary is a list of all the manufactures contained in the device list.
        /// </remarks>
        [Browsable(false)]
        public Dictionary<int, FlashManufacturerDetails> Manufacturers
        {
            set
            {
                // At design time there is no manufacturer data, so the setter does nothing.
                if (!DesignMode)
                {
                    // remember the manufacturers dictionary
                    manufacturers = value;

                    // now populate the pulldown
                    Items.Clear();

                    // A null dictionary leaves the list cleared and empty.
                    if (manufacturers != null)
                    {
                        foreach (FlashManufacturerDetails p in manufacturers.Values)
                        {
                            // The details objects themselves become the items, which lets the
                            // getter cast SelectedItem straight back. List order follows the
                            // dictionary's enumeration order.
                            Items.Add(p);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Manufacturers.
        /// </summary>
        [Browsable(false)]
        public FlashManufacturerDetails SelectedManufacturer
        {
            get
            {
                if (!DesignMode)
                {
                    // Returns null when nothing is selected.
                    return (FlashManufacturerDetails)SelectedItem;
                }
                else
                    return null;
            }
            set
            {
                if (!DesignMode)
                {
                    // if manufacturer != null and present in the manufacturers dictionary then select the appropriate manufacturer.
                    // otherwise default to top of the list.
                    if ((value != null) && Items.Contains(value))
                    {
                        // Items.Contains matches with Equals, so the value must be equal to an
                        // item from the current dictionary.
                        SelectedItem = value;
                    }
                    else
                    {
                        // The fallback needs at least one item, because setting index 0 on an
                        // empty list throws ArgumentOutOfRangeException.
                        SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Manufacturers identifier value.
        /// </summary>
        [Browsable(false)]
        public int SelectedManufacturerId
        {
            get
            {
                if (!DesignMode && manufacturers != null)
                {
                    // Reverse lookup from the selected details to their key. The first matching
                    // key in dictionary enumeration order wins, and -1 means nothing is selected,
                    // nothing matched, or design mode.
                    foreach (int manufacturerId in manufacturers.Keys)
                    {
                        if (manufacturers[manufacturerId] == SelectedManufacturer)
                            return manufacturerId;
                    }
                }
                return -1;
            }
            set
            {
                if (!DesignMode)
                {
                    // if value >= 0 and present in the manufacturers dictionary then select the manufacturer otherwise top of the list.
                    if ((value >= 0) && manufacturers != null && manufacturers.ContainsKey(value))
                        SelectedManufacturer = manufacturers[value];
                    else
                        SelectedIndex = 0;
                }
            }
        }
    }
}
