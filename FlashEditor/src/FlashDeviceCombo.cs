/*
 * A drop-down-only combo box listing FlashDeviceInfo objects keyed by integer device id. Assigning
 * Devices replaces the items with the dictionary's values, then selects id 0 or else the first
 * item. SelectedDeviceId maps the current selection back to its key by scanning the same
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor
{
    public class FlashDeviceCombo : ComboBox
    {
        private IContainer components;

        private Dictionary<int, FlashDeviceInfo> devices = new Dictionary<int, FlashDeviceInfo>();

        public FlashDeviceCombo()
            : base()
        {
            // Any exception from InitializeComponent is swallowed, so construction never fails and
            // the default styles may remain.
            try
            {
                InitializeComponent();

            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            DropDownStyle = ComboBoxStyle.DropDownList;
            FlatStyle = FlatStyle.Popup;
            this.ResumeLayout(false);
        }

        [Browsable(false)]
        public Dictionary<int, FlashDeviceInfo> Devices
        {
            set
            {
                // In the designer the assignment is ignored, so no items are loaded there.
                if (!this.DesignMode)
                {
                    devices = value;

                    Items.Clear();
                    if (devices != null)
                    {
                        foreach (FlashDeviceInfo fdi in devices.Values)
                            Items.Add(fdi);
                    }
                    // If key 0 is missing, the setter falls back to index 0; with a null or empty
                    // dictionary nothing gets selected.
                    SelectedDeviceId = 0;
                }
            }
        }

        [Browsable(false)]
        public FlashDeviceInfo SelectedDevice
        {
            get { return (FlashDeviceInfo)SelectedItem; }
            set
            {
                // A null value, or one not among the items, selects the first item instead.
                if ((value != null) && Items.Contains(value))
                    SelectedItem = value;
                else if (Items.Count > 0)
                    SelectedIndex = 0;
            }
        }

        [Browsable(false)]
        public int SelectedDeviceId
        {
            get
            {
                if (devices != null)
                {
                    // Linear scan comparing each value to the selection with ==; returns the first
                    // matching key, or -1 when none matches.
                    foreach (int deviceId in devices.Keys)
                        if (devices[deviceId] == SelectedDevice)
                            return deviceId;
                }
                return -1;
            }
            set
            {
                if ((value >= 0) && (devices != null) && devices.ContainsKey(value))
                    SelectedDevice = devices[value];
                else if (Items.Count > 0)
                    SelectedIndex = 0;
            }
        }
    }
}
