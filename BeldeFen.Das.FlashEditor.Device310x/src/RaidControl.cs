/*
 * Edits the RAID settings held in the config sector. UpdateControlsFromData copies the stored
 * values into the controls, and each CheckedChanged handler writes the user's choice straight
 * back. Setting Checked from code also raises those handlers, so loading data can itself rewrite
 * config fields. RAID 0 and RAID 1 are enabled only while on-disk storage is on, and PLR and
 * rebuild priority only while RAID 1 is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    public partial class RaidControl : Base310xControl
    {
        /// <summary>
        /// Pixels left below panelBottom. With the designer layout, panelBottom.Bottom is 216 + 12
        /// = 228, so the control height becomes 244.
        /// </summary>
        const int margin = 16;

        public RaidControl() : base()
        {
            InitializeComponent();

            base.Title = "RAID Configuration";
            pictureBoxIcon.Image = HeaderIcon;
            base.Height = panelBottom.Bottom + margin;
        }



        public RaidControl(bool _initiallyExpanded, bool showPlr) : this()
        {
            InitiallyExpanded = _initiallyExpanded;
            checkBoxPlr.Visible = showPlr;
            // Height is taken again after showPlr is applied, because hiding the docked PLR
            // checkbox can move panelBottom up.
            base.Height = panelBottom.Bottom + margin;
        }

        private Bitmap headerIcon;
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
            // Rebuild priority -- if no bit set, high priority.
            radioButtonHighPriority.Checked = (ConfigSector.RaidSettings.RebuildPriority & 0x80) == 0;
            // Exactly one priority button ends up checked. Only bit 0x80 decides, so a stored 0x7F
            // shows as high priority and 0x80 or 0xFF as low.
            radioButtonLowPriority.Checked = !radioButtonHighPriority.Checked;

            // disk config enable is set if flash is from App ROM, regardless of stored setting.
            if (Device.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
            {
                // If this changes the box, its CheckedChanged handler also saves true to
                // EnableConfigOnDisk and enables the RAID 0/1 buttons.
                checkBoxEnableDiskConfig.Checked = true;
                checkBoxEnableDiskConfig.Enabled = false;
            }
            else
            {
                checkBoxEnableDiskConfig.Checked = ConfigSector.MiscellaneousSettings.EnableConfigOnDisk;
            }

            // RAID mode -- are RAID controls enabled?
            radioButtonRaid0.Checked = ConfigSector.RaidSettings.RaidMode == (int)RaidBlock.RaidModes.RAID_0;
            radioButtonRaid1.Checked = ConfigSector.RaidSettings.RaidMode == (int)RaidBlock.RaidModes.RAID_1;
            // None wins when on-disk storage is off. Checking it unchecks a RAID 0/1 button set
            // just above, and the raid handler then stores Jbod.
            radioButtonNone.Checked = ConfigSector.RaidSettings.RaidMode == (int)RaidBlock.RaidModes.Jbod || !checkBoxEnableDiskConfig.Checked;
            checkBoxPlr.Checked = ConfigSector.RaidSettings.EnablePlr;

            UpdateDescription();
        }

        private void UpdateDescription()
        {

        }

        /// <summary>
        /// Runs for the button being unchecked as well as the one being checked, so it reads the
        /// current button states rather than the sender.
        /// </summary>
        private void radioButtonRaid_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNone.Checked)
            {
                ConfigSector.RaidSettings.RaidMode = (int)RaidBlock.RaidModes.Jbod;
            }
            else if (radioButtonRaid0.Checked)
            {
                ConfigSector.RaidSettings.RaidMode = (int)RaidBlock.RaidModes.RAID_0;
            }
            else if (radioButtonRaid1.Checked)
            {
                ConfigSector.RaidSettings.RaidMode = (int)RaidBlock.RaidModes.RAID_1;
            }

            checkBoxPlr.Enabled =
            panelRebuild.Enabled = radioButtonRaid1.Checked;

        }

        private void radioButtonRebuildPriority_CheckedChanged(object sender, EventArgs e)
        {
            ConfigSector.RaidSettings.RebuildPriority = radioButtonHighPriority.Checked ? (byte)0x00 : (byte)0xFF;
        }

        private void checkBoxEnableDiskConfig_CheckedChanged(object sender, EventArgs e)
        {
            radioButtonRaid0.Enabled =
            radioButtonRaid1.Enabled = ConfigSector.MiscellaneousSettings.EnableConfigOnDisk = checkBoxEnableDiskConfig.Checked;

            // Forcing None makes the raid handler store Jbod and disable PLR and rebuild priority.
            if (!checkBoxEnableDiskConfig.Checked)
            {
                radioButtonNone.Checked = true;
            }
        }

        private void checkBoxPlr_CheckedChanged(object sender, EventArgs e)
        {
            ConfigSector.RaidSettings.EnablePlr = checkBoxPlr.Checked;
        }
    }
}
