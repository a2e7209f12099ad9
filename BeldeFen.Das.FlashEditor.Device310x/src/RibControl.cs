/*
 * Shows a single checkbox that mirrors MiscellaneousSettings.EnableConfigOnDisk.
 * UpdateControlsFromData loads it after the base refresh, and the CheckedChanged handler writes
 * each change straight back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    public partial class RibControl : Base310xControl
    {
        public RibControl()
            : base()
        {
            InitializeComponent();

            base.Title = "Disk Configuration";
            pictureBoxIcon.Image = HeaderIcon;
        }


        public RibControl(bool _initiallyExpanded)
            : this()
        {
            InitiallyExpanded = _initiallyExpanded;
        }

        private Bitmap headerIcon;
        /// <summary>
        /// Loaded on first read and cached; the constructor uses it to replace the icon set by the
        /// designer.
        /// </summary>
        public override Bitmap HeaderIcon
        {
            get
            {
                if (headerIcon == null)
                {
                    headerIcon = Properties.Resources.DiskManagement;
                }
                return headerIcon;
            }
        }

        public override void UpdateControlsFromData()
        {
            base.UpdateControlsFromData();
            // If this changes the box, the handler below writes the same value back, which leaves
            // the config unchanged.
            checkBoxEnableDiskConfig.Checked = ConfigSector.MiscellaneousSettings.EnableConfigOnDisk;

            UpdateDescription();
        }

        private void UpdateDescription()
        {

        }

        private void checkBoxEnableDiskConfig_CheckedChanged(object sender, EventArgs e)
        {
            ConfigSector.MiscellaneousSettings.EnableConfigOnDisk = checkBoxEnableDiskConfig.Checked;
        }
    }
}
