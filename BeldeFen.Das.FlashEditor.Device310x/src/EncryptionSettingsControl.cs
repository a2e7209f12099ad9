/*
 * Edits the AES mode and key length in the configuration's encryption settings through a combo box
 * and two radio buttons. Each combo index maps to a mode by position, and modeNames gives the text
 * at the same index. UpdateControlsFromData loads the stored values with initialising set, so the
 * change handlers raised by that load only update which controls are enabled. Later user changes
 * are written straight into ConfigSector.EncryptionSettings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    /// <summary>
    /// Encryption panel: the AES cipher mode and key length stored in the configuration's
    /// encryption block.
    /// </summary>
    public class EncryptionSettingsControl : Base310xControl
    {
        private const int margin = 16;

        private Bitmap headerIcon;
        private bool initialising;
        private IContainer components;
        private ToolTip toolTip;
        private GroupBox groupBoxSettings;
        private PictureBox pictureBoxIcon;
        private Label labelMode;
        private ComboBox comboBoxMode;
        private Label labelKeyLength;
        private RadioButton radioButton128;
        private RadioButton radioButton256;

        /// <summary>
        /// Must stay in the same order as modeNames: combo index i stores modes[i], and index 0 is
        /// treated as encryption off.
        /// </summary>
        private static readonly EncryptionBlock.AesEncryptionMode[] modes =
        {
            EncryptionBlock.AesEncryptionMode.Disabled,
            EncryptionBlock.AesEncryptionMode.ECB,
            EncryptionBlock.AesEncryptionMode.CBC,
            EncryptionBlock.AesEncryptionMode.XTS
        };

        private static readonly string[] modeNames = { "Disabled", "AES ECB", "AES CBC", "AES XTS" };

        public EncryptionSettingsControl()
        {
            InitializeComponent();
            this.Title = "Encryption";
            this.pictureBoxIcon.Image = HeaderIcon;
            this.comboBoxMode.Items.AddRange(modeNames);
            // The group box sits at y 8 and is 88 high, so the panel is 96 + 16 = 112 pixels tall.
            this.Height = groupBoxSettings.Bottom + margin;
        }

        public EncryptionSettingsControl(bool _initiallyExpanded)
            : this()
        {
            this.InitiallyExpanded = _initiallyExpanded;
        }

        public override Bitmap HeaderIcon
        {
            get
            {
                if (headerIcon == null)
                {
                    headerIcon = Properties.Resources.Encryption;
                }
                return headerIcon;
            }
        }

        public override void UpdateControlsFromData()
        {
            base.UpdateControlsFromData();
            try
            {
                // Loading the controls must not write back into the configuration.
                initialising = true;

                int index = Array.IndexOf(modes, ConfigSector.EncryptionSettings.EncryptionMode);
                // A stored mode that is not in modes gives -1 and shows as Disabled; because
                // initialising is set, showing it does not overwrite the stored value.
                comboBoxMode.SelectedIndex = index < 0 ? 0 : index;
                radioButton128.Checked = ConfigSector.EncryptionSettings.EncryptionKeyStrength == EncryptionBlock.EncryptionKeyLength.KeyLength_128;
                // Any stored length other than 128 bit shows as 256 bit.
                radioButton256.Checked = !radioButton128.Checked;
                radioButton128.Enabled = radioButton256.Enabled = comboBoxMode.SelectedIndex != 0;
            }
            finally
            {
                initialising = false;
            }
        }

        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The key length only matters while encryption is on.
            radioButton128.Enabled = radioButton256.Enabled = comboBoxMode.SelectedIndex > 0;
            // initialising stops the load from writing back, and the >= 0 check keeps an
            // unselected combo from indexing modes with -1.
            if (!initialising && comboBoxMode.SelectedIndex >= 0)
            {
                ConfigSector.EncryptionSettings.EncryptionMode = modes[comboBoxMode.SelectedIndex];
            }
        }

        private void radioButtonKeyLength_CheckedChanged(object sender, EventArgs e)
        {
            if (!initialising)
            {
                // Both buttons share this handler, and it reads radioButton256 rather than sender,
                // so the stored length follows whichever button is checked when the handler runs.
                ConfigSector.EncryptionSettings.EncryptionKeyStrength = radioButton256.Checked ?
                    EncryptionBlock.EncryptionKeyLength.KeyLength_256 : EncryptionBlock.EncryptionKeyLength.KeyLength_128;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            toolTip = new ToolTip(components);
            groupBoxSettings = new GroupBox();
            pictureBoxIcon = new PictureBox();
            labelMode = new Label();
            comboBoxMode = new ComboBox();
            labelKeyLength = new Label();
            radioButton128 = new RadioButton();
            radioButton256 = new RadioButton();
            groupBoxSettings.SuspendLayout();
            ((ISupportInitialize)pictureBoxIcon).BeginInit();
            SuspendLayout();
            // 
            // groupBoxSettings
            // 
            groupBoxSettings.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxSettings.Controls.Add(radioButton256);
            groupBoxSettings.Controls.Add(radioButton128);
            groupBoxSettings.Controls.Add(labelKeyLength);
            groupBoxSettings.Controls.Add(comboBoxMode);
            groupBoxSettings.Controls.Add(labelMode);
            groupBoxSettings.Controls.Add(pictureBoxIcon);
            groupBoxSettings.FlatStyle = FlatStyle.System;
            groupBoxSettings.Location = new Point(3, 8);
            groupBoxSettings.Name = "groupBoxSettings";
            groupBoxSettings.Size = new Size(406, 88);
            groupBoxSettings.TabIndex = 5;
            groupBoxSettings.TabStop = false;
            groupBoxSettings.Text = "Encryption Settings";
            // 
            // pictureBoxIcon
            // 
            pictureBoxIcon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBoxIcon.Location = new Point(381, 19);
            pictureBoxIcon.Name = "pictureBoxIcon";
            pictureBoxIcon.Size = new Size(16, 16);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxIcon.TabIndex = 19;
            pictureBoxIcon.TabStop = false;
            // 
            // labelMode
            // 
            labelMode.AutoSize = true;
            labelMode.Location = new Point(13, 27);
            labelMode.Name = "labelMode";
            labelMode.Size = new Size(86, 13);
            labelMode.TabIndex = 20;
            labelMode.Text = "Encryption mode";
            // 
            // comboBoxMode
            // 
            comboBoxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMode.Location = new Point(130, 24);
            comboBoxMode.Name = "comboBoxMode";
            comboBoxMode.Size = new Size(140, 21);
            comboBoxMode.TabIndex = 21;
            toolTip.SetToolTip(comboBoxMode, "AES cipher mode used to encrypt the data written to the disk.");
            comboBoxMode.SelectedIndexChanged += new EventHandler(comboBoxMode_SelectedIndexChanged);
            // 
            // labelKeyLength
            // 
            labelKeyLength.AutoSize = true;
            labelKeyLength.Location = new Point(13, 57);
            labelKeyLength.Name = "labelKeyLength";
            labelKeyLength.Size = new Size(58, 13);
            labelKeyLength.TabIndex = 22;
            labelKeyLength.Text = "Key length";
            // 
            // radioButton128
            // 
            radioButton128.AutoSize = true;
            radioButton128.Checked = true;
            radioButton128.Location = new Point(130, 55);
            radioButton128.Name = "radioButton128";
            radioButton128.Size = new Size(60, 17);
            radioButton128.TabIndex = 23;
            radioButton128.TabStop = true;
            radioButton128.Text = "128 bit";
            radioButton128.UseVisualStyleBackColor = true;
            radioButton128.CheckedChanged += new EventHandler(radioButtonKeyLength_CheckedChanged);
            // 
            // radioButton256
            // 
            radioButton256.AutoSize = true;
            radioButton256.Location = new Point(210, 55);
            radioButton256.Name = "radioButton256";
            radioButton256.Size = new Size(60, 17);
            radioButton256.TabIndex = 24;
            radioButton256.Text = "256 bit";
            radioButton256.UseVisualStyleBackColor = true;
            radioButton256.CheckedChanged += new EventHandler(radioButtonKeyLength_CheckedChanged);
            // 
            // EncryptionSettingsControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBoxSettings);
            Name = "EncryptionSettingsControl";
            Size = new Size(417, 104);
            groupBoxSettings.ResumeLayout(false);
            groupBoxSettings.PerformLayout();
            ((ISupportInitialize)pictureBoxIcon).EndInit();
            ResumeLayout(false);
        }
    }
}
