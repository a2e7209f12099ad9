/*
 * Shows a fixed information panel about alpha firmware: a group box holding an info icon and a
 * header label whose text is read from the resource file. Both constructors run the designer setup
 * and then set the title, and the second one also sets whether the panel starts expanded. The
 * header icon is loaded from resources on first read, and refreshing from data adds nothing beyond
 * the base class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BeldeFen.Das.FlashEditor.PluginSupport;

namespace BeldeFen.Das.FlashEditor.Device310x
{
	public class AlphaControl : Base310xControl
	{
        #region Private fields
        /// <summary>
        /// Cached header icon, left null until HeaderIcon is first read.
        /// </summary>
        private Bitmap headerIcon = null;
        #endregion

        #region Constructors
        public AlphaControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Defaults
            this.Title = "Alpha Firmware Information";
        }

		public AlphaControl(bool _initiallyExpanded)
			: this()
		{
			// Runs after the parameterless constructor, so the designer setup and default title
			// are already in place.
			this.InitiallyExpanded = _initiallyExpanded;
		}

		#endregion

        #region Overide properties and methods
        /// <summary>
        /// Hidden from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public override Bitmap HeaderIcon
        {
            get
            {
                // Loads the resource once, so later reads return the same cached bitmap.
                if (this.headerIcon == null)
                {
                    this.headerIcon = Properties.Resources.Information;
                }
                return this.headerIcon;
            }
        }

		///<summary>
		///Called at design time and and runtime to display current settings.
		///</summary>
		public override void UpdateControlsFromData()
		{
			// Adds nothing of its own, because the panel shows only static text.
			base.UpdateControlsFromData();
		}

		#endregion

        #region Designer generated region
		private ToolTip toolTip;
		private System.ComponentModel.IContainer components;
		private GroupBox groupBoxSettings;
        private PictureBox pictureBox1;
        private OpenFileDialog openFileDialog;
        private Label labelHeader;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer-owned components, including the tooltip, before the base class
			// releases its resources.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlphaControl));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelHeader = new System.Windows.Forms.Label();
            this.groupBoxSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "iso";
            this.openFileDialog.Filter = "ISO CD Image (*.iso)|*.iso|All files|*.*";
            this.openFileDialog.Title = "Select ISO CD Image to use for Virtual CD";
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSettings.Controls.Add(this.pictureBox1);
            this.groupBoxSettings.Controls.Add(this.labelHeader);
            this.groupBoxSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxSettings.Location = new System.Drawing.Point(3, 8);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(406, 103);
            this.groupBoxSettings.TabIndex = 5;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Alpha release firmware";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::BeldeFen.Das.FlashEditor.Device310x.Properties.Resources.Information;
            this.pictureBox1.Location = new System.Drawing.Point(381, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.White;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.Location = new System.Drawing.Point(3, 16);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new System.Windows.Forms.Padding(4, 4, 24, 0);
            this.labelHeader.Size = new System.Drawing.Size(400, 80);
            this.labelHeader.TabIndex = 20;
            this.labelHeader.Text = resources.GetString("labelHeader.Text");
            // 
            // AlphaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSettings);
            this.Name = "AlphaControl";
            this.Size = new System.Drawing.Size(417, 114);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
