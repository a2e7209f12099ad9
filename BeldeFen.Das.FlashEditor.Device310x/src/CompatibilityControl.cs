/*
 * Runs a settings panel whose controls and ConfigSector.MiscellaneousSettings are kept in step
 * both ways. UpdateControlsFromData copies stored values into the check boxes and ORB combos, and
 * each control's change handler writes its new value back, so a refresh can also re-run the
 * handlers. The constructors chain from the parameterless one, which builds the designer layout,
 * to the seven-argument one, which hides optional groups, resizes the panel and is the only place
 * the ORB combos get items. InitialiseControls adjusts the layout for devices with NCQ disabled
 * before handing over to the base class. OrbSplitValue is the combo item: the combo shows its size
 * in KB while the settings keep its index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BeldeFen.Das.FlashEditor.PluginSupport;

namespace BeldeFen.Das.FlashEditor.Device310x
{
	#region CompatibilityControl

	/// <summary>
	/// Panel for link, capacity, ORB splitting, NCQ, cache flush and USB power settings. Each
	/// control writes straight into ConfigSector.MiscellaneousSettings when it changes.
	/// </summary>
	public class CompatibilityControl : Base310xControl
	{
		/// <summary>
		/// Gap in pixels added below panelBottom to get the control's height; InitializeComponent
		/// also uses it as the icon's width and height.
		/// </summary>
		private const int margin = 16;

        #region Private fields
        /// <summary>
        /// Backing field for HeaderIcon, null until the first read.
        /// </summary>
        private Bitmap headerIcon = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Every other constructor chains here, so the designer controls exist before anything else
        /// touches them; on this path the ORB combos stay empty.
        /// </summary>
        public CompatibilityControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Defaults
            this.Title = "Compatibility";
            // Reading HeaderIcon here loads and caches the resource, replacing the image
            // InitializeComponent assigned.
            this.pictureBoxIcon.Image = this.HeaderIcon;
			// Keeps the long tooltips on screen for 30 seconds.
			this.toolTip.AutoPopDelay = 30000;

			// Resize control using margins
			this.Height = panelBottom.Bottom + CompatibilityControl.margin;
		}

		/// <summary>
		/// Sets the base InitiallyExpanded only after the full designer setup has run.
		/// </summary>
		public CompatibilityControl(bool _initiallyExpanded)
			: this()
		{
			this.InitiallyExpanded = _initiallyExpanded;
		}

		public CompatibilityControl(
			bool _initiallyExpanded,
			bool showInterface,
			bool showCapacity,
			bool showOrb,
			bool showCacheFlush,
			int orbBase,
			bool enableUxState)
			:this(_initiallyExpanded)
		{
			// Hiding a docked group box lets the ones below it move up, so the height is
			// recomputed from panelBottom afterwards.
			this.groupBoxSpeed.Visible = showInterface;
			// In the designer layout panelBottom ends at 267, giving a height of 283; hiding the
			// 72-pixel Capacity box moves it up to 195 and the height to 211. Hiding the cache
			// flush box alone changes no height.
			this.groupBoxCapacity.Visible = showCapacity;
			this.groupBoxOrbSplitting.Visible = showOrb;
			this.checkBoxCacheFlush.Visible = showCacheFlush;

			// Resize control using margins
			this.Height = panelBottom.Bottom + CompatibilityControl.margin;

			// Both combos get the same list, and ToString shows the sector count as KB. With
			// orbBase 32 the list is Disabled, 16, 32, 64 and 128 KB. With orbBase 64 it is
			// Disabled, 32, 64, 128 and 256 KB.
			this.comboBoxReadORB.Items.Add(new OrbSplitValue(0, 0));
			this.comboBoxWriteORB.Items.Add(new OrbSplitValue(0, 0));

			// Index 1 stands for 32 sectors when orbBase is below 64 and for 512 sectors when it
			// is above 32, so the same stored index means a different size depending on orbBase.
			if(orbBase < 64)
			{
				this.comboBoxReadORB.Items.Add(new OrbSplitValue(1, 32));
				this.comboBoxWriteORB.Items.Add(new OrbSplitValue(1, 32));
			}

			this.comboBoxReadORB.Items.Add(new OrbSplitValue(2, 64));
			this.comboBoxWriteORB.Items.Add(new OrbSplitValue(2, 64));

			this.comboBoxReadORB.Items.Add(new OrbSplitValue(3, 128));
			this.comboBoxWriteORB.Items.Add(new OrbSplitValue(3, 128));

			this.comboBoxReadORB.Items.Add(new OrbSplitValue(4, 256));
			this.comboBoxWriteORB.Items.Add(new OrbSplitValue(4, 256));

			// For orbBase from 33 to 63 both index-1 items are added, and SetSelectedOrb picks the
			// earlier 32-sector one.
			if(orbBase > 32)
			{
				this.comboBoxReadORB.Items.Add(new OrbSplitValue(1, 512));
				this.comboBoxWriteORB.Items.Add(new OrbSplitValue(1, 512));
			}

			// Only the enabled state is set; the box stays visible and UpdateControlsFromData
			// still shows the stored DisableU2 value in it.
			this.checkBoxU1U2.Enabled = enableUxState;
		}

		#endregion


        #region Overide properties and methods
        [Browsable(false)]
        public override Bitmap HeaderIcon
        {
            get
            {
                // Loaded on first read and cached, so every later read returns the same Bitmap.
                if (this.headerIcon == null)
                {
                    this.headerIcon = Properties.Resources.Settings;
                }
                return this.headerIcon;
            }
        }

		/// <summary>
		/// The NCQ check comes before the base call, so the box's visibility and the shifted
		/// positions are already in place when the base logic runs.
		/// </summary>
		protected override void InitialiseControls()
		{
			// Runs only once and never in the designer. The base call below always runs.
			if (this.DesignMode == false && this.controlsInitialised == false)
			{
				// Hide NCQ where the device has it disabled.
				this.checkBoxDisableNCQ.Visible = !this.Device.Attributes.NcqDisabled;

				// Shifts the neighbouring boxes by 8 pixels to even out the gap left by the hidden
				// NCQ box.
				if (this.Device.Attributes.NcqDisabled)
				{
					// Compensate for NCQ check box not visible.
					this.checkBox3G.Top += 8;
					// With NCQ hidden, 3G moves from 20 to 28 and the U1U2 and cache flush boxes
					// from 68 to 60, so the rows sit 32 pixels apart instead of 24.
					this.checkBoxCacheFlush.Top -= 8;
					this.checkBoxU1U2.Top -= 8;
				}
			}
			base.InitialiseControls();
		}


		///<summary>
		///Called at design time and and runtime to display current settings.
		///</summary>
		public override void UpdateControlsFromData()
		{
			// The base refresh runs first. The 3G and large-disk boxes are inverted, so checked
			// means the Enable setting is false. Setting a box or combo here raises its handler,
			// which writes the same value back.
			base.UpdateControlsFromData();

			// Transfer data in/out of controls and settings entries
            checkBox3G.Checked = !ConfigSector.MiscellaneousSettings.Enable3G;
            checkBoxLargeDisks.Checked = !ConfigSector.MiscellaneousSettings.EnableLargeDisks;
            checkBox4KSupport.Checked = ConfigSector.MiscellaneousSettings.Force4KSupport;
            SetSelectedOrb(this.comboBoxReadORB, ConfigSector.MiscellaneousSettings.ReadOrbSplitting);
            SetSelectedOrb(this.comboBoxWriteORB, ConfigSector.MiscellaneousSettings.WriteOrbSplitting);
            checkBoxDisableNCQ.Checked = ConfigSector.MiscellaneousSettings.DisableNCQ;
            checkBoxCacheFlush.Checked = ConfigSector.MiscellaneousSettings.DisableCacheFlush;
            // If this changes the box, its handler also sets EnableU1 to the opposite of DisableU2
            // on devices where CanChangeU1 is true, so a refresh can rewrite EnableU1.
            checkBoxU1U2.Checked = ConfigSector.MiscellaneousSettings.DisableU2;

			UpdateDescription();
		}

		/// <summary>
		/// Selects the first item whose OrbIndex matches. With no match it falls back to item 0,
		/// which is Disabled, and if that changes the selection the handler stores 0. The combo
		/// must hold at least one item, and only the seven-argument constructor adds any.
		/// </summary>
		private void SetSelectedOrb(ComboBox combo, int orbIndex)
		{
			// Compares only OrbIndex, so when two items share an index the first one in the list
			// wins.
			foreach(OrbSplitValue o in combo.Items)
			{
				if(o.OrbIndex == orbIndex)
				{
					combo.SelectedItem = o;
					return;
				}
			}

			combo.SelectedIndex = 0;

		}

		/// <summary>
		/// Has an empty body; every handler and the refresh call it last, so anything added here
		/// runs on each setting change.
		/// </summary>
		private void UpdateDescription()
		{
		}

		#endregion

		#region Checkbox events

		private void checkBox3G_CheckedChanged(object sender, EventArgs e)
		{
            // Inverted: a checked box stores Enable3G as false.
            ConfigSector.MiscellaneousSettings.Enable3G = !checkBox3G.Checked;
			UpdateDescription();
		}

		private void checkBoxEnableLargeDisks_CheckedChanged(object sender, EventArgs e)
		{
            // Inverted like 3G: checking the limit box stores EnableLargeDisks as false.
            ConfigSector.MiscellaneousSettings.EnableLargeDisks = !checkBoxLargeDisks.Checked;
			UpdateDescription();
		}



		private void checkBox4KSupport_CheckedChanged(object sender, EventArgs e)
		{
            ConfigSector.MiscellaneousSettings.Force4KSupport = checkBox4KSupport.Checked;
			UpdateDescription();
		}

		#endregion

		#region Comboboxes

		private void comboBoxWriteORB_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Stores the index of the chosen item, not its sector count.
            ConfigSector.MiscellaneousSettings.WriteOrbSplitting =
				((OrbSplitValue)comboBoxWriteORB.SelectedItem).OrbIndex;
			UpdateDescription();
		}

		/// <summary>
		/// Stores the index, so the KB size it stands for depends on the orbBase used to build this
		/// list.
		/// </summary>
		private void comboBoxReadORB_SelectedIndexChanged(object sender, EventArgs e)
		{
            ConfigSector.MiscellaneousSettings.ReadOrbSplitting =
				((OrbSplitValue)comboBoxReadORB.SelectedItem).OrbIndex;
			UpdateDescription();
		}

		private void checkBoxDisableNCQ_CheckedChanged(object sender, EventArgs e)
		{
            ConfigSector.MiscellaneousSettings.DisableNCQ = checkBoxDisableNCQ.Checked;
			UpdateDescription();
		}

		private void checkBoxU1U2_CheckedChanged(object sender, EventArgs e)
		{
            // DisableU2 always follows the box.
            ConfigSector.MiscellaneousSettings.DisableU2 = checkBoxU1U2.Checked;

			// Only change U1 where the device allows it; otherwise, leave the hardware setting.
			if(this.Device.Attributes.CanChangeU1)
			{
                // Inverted: checking the box clears EnableU1 while DisableU2 above is set.
                ConfigSector.MiscellaneousSettings.EnableU1 = !checkBoxU1U2.Checked;
			}

			UpdateDescription();
		}

		private void checkBoxCacheFlush_CheckedChanged(object sender, EventArgs e)
		{
            ConfigSector.MiscellaneousSettings.DisableCacheFlush = checkBoxCacheFlush.Checked;
			UpdateDescription();
		}



		#endregion


        #region Designer generated region
		private ToolTip toolTip;
		private System.ComponentModel.IContainer components;
		private GroupBox groupBoxSettings;
        private PictureBox pictureBoxIcon;
        private CheckBox checkBox3G;
        /// <summary>
        /// Strip 4 pixels high, docked below the group boxes; its Bottom sets the control's height
        /// in both constructors that resize.
        /// </summary>
        private Panel panelBottom;
        private CheckBox checkBoxLargeDisks;
        private CheckBox checkBox4KSupport;
        private GroupBox groupBoxCapacity;
        private GroupBox groupBoxSpeed;
		private GroupBox groupBoxOrbSplitting;
		private Label label1;
		private ComboBox comboBoxWriteORB;
		private Label label2;
		private ComboBox comboBoxReadORB;
		private CheckBox checkBoxDisableNCQ;
		private CheckBox checkBoxU1U2;
		private CheckBox checkBoxCacheFlush;
		private Label labelWriteOrb;
		private Label labelReadOrb;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompatibilityControl));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.checkBox3G = new System.Windows.Forms.CheckBox();
			this.checkBoxLargeDisks = new System.Windows.Forms.CheckBox();
			this.checkBox4KSupport = new System.Windows.Forms.CheckBox();
			this.groupBoxOrbSplitting = new System.Windows.Forms.GroupBox();
			this.comboBoxWriteORB = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxReadORB = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxDisableNCQ = new System.Windows.Forms.CheckBox();
			this.checkBoxCacheFlush = new System.Windows.Forms.CheckBox();
			this.groupBoxSettings = new System.Windows.Forms.GroupBox();
			this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.groupBoxCapacity = new System.Windows.Forms.GroupBox();
			this.groupBoxSpeed = new System.Windows.Forms.GroupBox();
			this.checkBoxU1U2 = new System.Windows.Forms.CheckBox();
			this.labelReadOrb = new System.Windows.Forms.Label();
			this.labelWriteOrb = new System.Windows.Forms.Label();
			this.groupBoxOrbSplitting.SuspendLayout();
			this.groupBoxSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
			this.groupBoxCapacity.SuspendLayout();
			this.groupBoxSpeed.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBox3G
			// 
			this.checkBox3G.AutoSize = true;
			this.checkBox3G.Location = new System.Drawing.Point(13, 20);
			this.checkBox3G.Name = "checkBox3G";
			this.checkBox3G.Size = new System.Drawing.Size(109, 17);
			this.checkBox3G.TabIndex = 0;
			this.checkBox3G.Text = "Disable SATA 3G";
			this.toolTip.SetToolTip(this.checkBox3G, "Disable SATA drives from running at 3Gb/s\r\nThis should only be checked if specif" +
        "ic drives do not work reliably at 3G");
			this.checkBox3G.UseVisualStyleBackColor = true;
			this.checkBox3G.CheckedChanged += new System.EventHandler(this.checkBox3G_CheckedChanged);
			// 
			// checkBoxLargeDisks
			// 
			this.checkBoxLargeDisks.AutoSize = true;
			this.checkBoxLargeDisks.Location = new System.Drawing.Point(13, 24);
			this.checkBoxLargeDisks.Name = "checkBoxLargeDisks";
			this.checkBoxLargeDisks.Size = new System.Drawing.Size(285, 17);
			this.checkBoxLargeDisks.TabIndex = 0;
			this.checkBoxLargeDisks.Text = "Limit large disk size for hosts requiring 32 bit addressing";
			this.toolTip.SetToolTip(this.checkBoxLargeDisks, resources.GetString("checkBoxLargeDisks.ToolTip"));
			this.checkBoxLargeDisks.UseVisualStyleBackColor = true;
			this.checkBoxLargeDisks.CheckedChanged += new System.EventHandler(this.checkBoxEnableLargeDisks_CheckedChanged);
			// 
			// checkBox4KSupport
			// 
			this.checkBox4KSupport.AutoSize = true;
			this.checkBox4KSupport.Location = new System.Drawing.Point(13, 48);
			this.checkBox4KSupport.Name = "checkBox4KSupport";
			this.checkBox4KSupport.Size = new System.Drawing.Size(139, 17);
			this.checkBox4KSupport.TabIndex = 1;
			this.checkBox4KSupport.Text = "Force 4K sector support";
			this.toolTip.SetToolTip(this.checkBox4KSupport, resources.GetString("checkBox4KSupport.ToolTip"));
			this.checkBox4KSupport.UseVisualStyleBackColor = true;
			this.checkBox4KSupport.CheckedChanged += new System.EventHandler(this.checkBox4KSupport_CheckedChanged);
			// 
			// groupBoxOrbSplitting
			// 
			this.groupBoxOrbSplitting.Controls.Add(this.labelWriteOrb);
			this.groupBoxOrbSplitting.Controls.Add(this.labelReadOrb);
			this.groupBoxOrbSplitting.Controls.Add(this.comboBoxWriteORB);
			this.groupBoxOrbSplitting.Controls.Add(this.label2);
			this.groupBoxOrbSplitting.Controls.Add(this.comboBoxReadORB);
			this.groupBoxOrbSplitting.Controls.Add(this.label1);
			this.groupBoxOrbSplitting.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxOrbSplitting.Location = new System.Drawing.Point(8, 187);
			this.groupBoxOrbSplitting.Name = "groupBoxOrbSplitting";
			this.groupBoxOrbSplitting.Size = new System.Drawing.Size(390, 76);
			this.groupBoxOrbSplitting.TabIndex = 37;
			this.groupBoxOrbSplitting.TabStop = false;
			this.groupBoxOrbSplitting.Text = "ORB Splitting";
			this.toolTip.SetToolTip(this.groupBoxOrbSplitting, "For some drives, performance can be improved by splitting the Operation Request B" +
        "locks.\r\nThe optimal split size will be drive dependant where this is an issue.\r" +
        "\nORB splitting is not available if NCQ is in use.");
			// 
			// comboBoxWriteORB
			// 
			this.comboBoxWriteORB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWriteORB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.comboBoxWriteORB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.comboBoxWriteORB.FormattingEnabled = true;
			this.comboBoxWriteORB.Location = new System.Drawing.Point(129, 48);
			this.comboBoxWriteORB.Name = "comboBoxWriteORB";
			this.comboBoxWriteORB.Size = new System.Drawing.Size(80, 21);
			this.comboBoxWriteORB.TabIndex = 3;
			this.toolTip.SetToolTip(this.comboBoxWriteORB, "For some drives, performance can be improved by splitting the Operation Request B" +
        "locks.\r\nThe optimal split size will be drive dependant where this is an issue.\r" +
        "\nORB splitting is not available if NCQ is in use.");
			this.comboBoxWriteORB.SelectedIndexChanged += new System.EventHandler(this.comboBoxWriteORB_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Write ORB split size";
			this.toolTip.SetToolTip(this.label2, "For some drives, performance can be improved by splitting the Operation Request B" +
        "locks.\r\nThe optimal split size will be drive dependant where this is an issue.\r" +
        "\nORB splitting is not available if NCQ is in use.");
			// 
			// comboBoxReadORB
			// 
			this.comboBoxReadORB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxReadORB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.comboBoxReadORB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(89)))), ((int)(((byte)(142)))));
			this.comboBoxReadORB.FormattingEnabled = true;
			this.comboBoxReadORB.Location = new System.Drawing.Point(129, 19);
			this.comboBoxReadORB.Name = "comboBoxReadORB";
			this.comboBoxReadORB.Size = new System.Drawing.Size(80, 21);
			this.comboBoxReadORB.TabIndex = 2;
			this.toolTip.SetToolTip(this.comboBoxReadORB, "For some drives, performance can be improved by splitting the Operation Request B" +
        "locks.\r\nThe optimal split size will be drive dependant where this is an issue.\r" +
        "\nORB splitting is not available if NCQ is in use.");
			this.comboBoxReadORB.SelectedIndexChanged += new System.EventHandler(this.comboBoxReadORB_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Read ORB split size";
			this.toolTip.SetToolTip(this.label1, "For some drives, performance can be improved by splitting the Operation Request B" +
        "locks.\r\nThe optimal split size will be drive dependant where this is an issue.\r" +
        "\nORB splitting is not available if NCQ is in use.");
			// 
			// checkBoxDisableNCQ
			// 
			this.checkBoxDisableNCQ.AutoSize = true;
			this.checkBoxDisableNCQ.Location = new System.Drawing.Point(13, 44);
			this.checkBoxDisableNCQ.Name = "checkBoxDisableNCQ";
			this.checkBoxDisableNCQ.Size = new System.Drawing.Size(226, 17);
			this.checkBoxDisableNCQ.TabIndex = 1;
			this.checkBoxDisableNCQ.Text = "Disable NCQ (Native Command Queueing)";
			this.toolTip.SetToolTip(this.checkBoxDisableNCQ, "NCQ allows commands sent to a disk to be reordered to improve performance.\r\nIf t" +
        "his causes problems with your disk, this feature can be disabled.");
			this.checkBoxDisableNCQ.UseVisualStyleBackColor = true;
			this.checkBoxDisableNCQ.CheckedChanged += new System.EventHandler(this.checkBoxDisableNCQ_CheckedChanged);
			// 
			// checkBoxCacheFlush
			// 
			this.checkBoxCacheFlush.AutoSize = true;
			this.checkBoxCacheFlush.Location = new System.Drawing.Point(216, 68);
			this.checkBoxCacheFlush.Name = "checkBoxCacheFlush";
			this.checkBoxCacheFlush.Size = new System.Drawing.Size(192, 17);
			this.checkBoxCacheFlush.TabIndex = 3;
			this.checkBoxCacheFlush.Text = "Don\'t process cache flush requests";
			this.toolTip.SetToolTip(this.checkBoxCacheFlush, resources.GetString("checkBoxCacheFlush.ToolTip"));
			this.checkBoxCacheFlush.UseVisualStyleBackColor = true;
			this.checkBoxCacheFlush.CheckedChanged += new System.EventHandler(this.checkBoxCacheFlush_CheckedChanged);
			// 
			// groupBoxSettings
			// 
			this.groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxSettings.Controls.Add(this.pictureBoxIcon);
			this.groupBoxSettings.Controls.Add(this.panelBottom);
			this.groupBoxSettings.Controls.Add(this.groupBoxOrbSplitting);
			this.groupBoxSettings.Controls.Add(this.groupBoxCapacity);
			this.groupBoxSettings.Controls.Add(this.groupBoxSpeed);
			this.groupBoxSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSettings.Location = new System.Drawing.Point(3, 8);
			this.groupBoxSettings.Name = "groupBoxSettings";
			this.groupBoxSettings.Padding = new System.Windows.Forms.Padding(8);
			this.groupBoxSettings.Size = new System.Drawing.Size(406, 274);
			this.groupBoxSettings.TabIndex = 5;
			this.groupBoxSettings.TabStop = false;
			this.groupBoxSettings.Text = "Compatibility";
			// 
			// pictureBoxIcon
			// 
			this.pictureBoxIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxIcon.Image = global::BeldeFen.Das.FlashEditor.Device310x.Properties.Resources.Settings;
			this.pictureBoxIcon.Location = new System.Drawing.Point(379, 18);
			this.pictureBoxIcon.Name = "pictureBoxIcon";
			this.pictureBoxIcon.Size = new System.Drawing.Size(CompatibilityControl.margin, CompatibilityControl.margin);
			this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxIcon.TabIndex = 19;
			this.pictureBoxIcon.TabStop = false;
			// 
			// panelBottom
			// 
			this.panelBottom.BackColor = System.Drawing.Color.Transparent;
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBottom.Location = new System.Drawing.Point(8, 263);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(390, 4);
			this.panelBottom.TabIndex = 32;
			// 
			// groupBoxCapacity
			// 
			this.groupBoxCapacity.Controls.Add(this.checkBoxLargeDisks);
			this.groupBoxCapacity.Controls.Add(this.checkBox4KSupport);
			this.groupBoxCapacity.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxCapacity.Location = new System.Drawing.Point(8, 115);
			this.groupBoxCapacity.Name = "groupBoxCapacity";
			this.groupBoxCapacity.Size = new System.Drawing.Size(390, 72);
			this.groupBoxCapacity.TabIndex = 36;
			this.groupBoxCapacity.TabStop = false;
			this.groupBoxCapacity.Text = "Capacity";
			// 
			// groupBoxSpeed
			// 
			this.groupBoxSpeed.Controls.Add(this.checkBoxCacheFlush);
			this.groupBoxSpeed.Controls.Add(this.checkBoxU1U2);
			this.groupBoxSpeed.Controls.Add(this.checkBoxDisableNCQ);
			this.groupBoxSpeed.Controls.Add(this.checkBox3G);
			this.groupBoxSpeed.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxSpeed.Location = new System.Drawing.Point(8, 21);
			this.groupBoxSpeed.Name = "groupBoxSpeed";
			this.groupBoxSpeed.Size = new System.Drawing.Size(390, 94);
			this.groupBoxSpeed.TabIndex = 35;
			this.groupBoxSpeed.TabStop = false;
			this.groupBoxSpeed.Text = "Interface";
			// 
			// checkBoxU1U2
			// 
			this.checkBoxU1U2.AutoSize = true;
			this.checkBoxU1U2.Location = new System.Drawing.Point(13, 68);
			this.checkBoxU1U2.Name = "checkBoxU1U2";
			this.checkBoxU1U2.Size = new System.Drawing.Size(159, 17);
			this.checkBoxU1U2.TabIndex = 2;
			this.checkBoxU1U2.Text = "Disable USB3 power management";
			this.checkBoxU1U2.UseVisualStyleBackColor = true;
			this.checkBoxU1U2.CheckedChanged += new System.EventHandler(this.checkBoxU1U2_CheckedChanged);
			// 
			// labelReadOrb
			// 
			this.labelReadOrb.AutoSize = true;
			this.labelReadOrb.Location = new System.Drawing.Point(220, 26);
			this.labelReadOrb.Name = "labelReadOrb";
			this.labelReadOrb.Size = new System.Drawing.Size(10, 13);
			this.labelReadOrb.TabIndex = 4;
			this.labelReadOrb.Text = "NOTE; ORB splitting is not supported if NCQ";
			this.labelReadOrb.Visible = true;
			this.toolTip.SetToolTip(this.labelReadOrb, "For some drives, performance can be improved by splitting the Operation Request B" +
        "locks.\r\nThe optimal split size will be drive dependant where this is an issue.\r" +
        "\nORB splitting is not available if NCQ is in use.");
			// 
			// labelWriteOrb
			// 
			this.labelWriteOrb.AutoSize = true;
			this.labelWriteOrb.Location = new System.Drawing.Point(220, 44);
			this.labelWriteOrb.Name = "labelWriteOrb";
			this.labelWriteOrb.Size = new System.Drawing.Size(10, 13);
			this.labelWriteOrb.TabIndex = 5;
			this.labelWriteOrb.Text = "is in use. These values will be ignored.";
			this.toolTip.SetToolTip(this.labelWriteOrb, "For some drives, performance can be improved by splitting the Operation Request B" +
        "locks.\r\nThe optimal split size will be drive dependant where this is an issue.\r" +
        "\nORB splitting is not available if NCQ is in use.");
			this.labelWriteOrb.Visible = true;
			// 
			// CompatibilityControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxSettings);
			this.Name = "CompatibilityControl";
			this.Size = new System.Drawing.Size(417, 285);
			this.groupBoxOrbSplitting.ResumeLayout(false);
			this.groupBoxOrbSplitting.PerformLayout();
			this.groupBoxSettings.ResumeLayout(false);
			this.groupBoxSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
			this.groupBoxCapacity.ResumeLayout(false);
			this.groupBoxCapacity.PerformLayout();
			this.groupBoxSpeed.ResumeLayout(false);
			this.groupBoxSpeed.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
	#endregion


	#region Support classes
	/// <summary>
	/// Combo item pairing a stored setting index with a split size in 512-byte sectors. ToString
	/// shows the size in KB, so 64 sectors gives 64 * 512 / 1024 = 32 KB. A count of 0 or less
	/// shows Disabled.
	/// </summary>
	class OrbSplitValue
	{
		private int orbSectorCount;
	    private int orbIndex;

		/// <summary>
		/// Index and sector count are set here only; nothing changes them afterwards.
		/// </summary>
		public OrbSplitValue(int index, int sectorCount)
		{
			orbIndex = index;
			orbSectorCount = sectorCount;
		}


		/// <summary>
		/// Only the index is read back by the handlers; the sector count is used just for display.
		/// </summary>
		public int OrbIndex
		{
			get { return orbIndex; }
		}

		public override string ToString()
		{
			if(orbSectorCount > 0)
			{
				// Integer division: 1 sector shows 0 KB and 3 sectors show 1 KB.
				return string.Format("{0} KB", orbSectorCount * 512 / 1024);
			}
			else
			{
				return "Disabled";
			}
		}
	}


	#endregion
}
