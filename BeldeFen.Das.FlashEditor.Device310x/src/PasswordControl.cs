/*
 * Builds a panel titled Passwords that holds a Clear button, a caption, a status label and an
 * icon, all laid out by InitializeComponent before the constructors set the title and expanded
 * state. Data refreshes reach this control through UpdateControlsFromData, which runs the base
 * refresh before UpdateDescription. Clicking Clear shows a Yes/No confirmation dialog.
 */
using BeldeFen.Das.FlashEditor.PluginSupport;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BeldeFen.Das.FlashEditor.Device310x {
	public class PasswordControl : Base310xControl {
		private System.ComponentModel.IContainer components;
		private ToolTip toolTip;
		private GroupBox groupBoxSettings;
		private Bitmap headerIcon;
	    private PictureBox pictureBox1;
		private Label label1;
		private Button buttonClear;
		private Label labelStatus;

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Only the container made in InitializeComponent is disposed here, along with the tool
			// tip it owns; child controls are released by the base Dispose.
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			toolTip = new ToolTip( components );
			groupBoxSettings = new GroupBox();
			label1 = new Label();
			buttonClear = new Button();
			labelStatus = new Label();
			pictureBox1 = new PictureBox();
			groupBoxSettings.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( pictureBox1 ) ).BeginInit();
			SuspendLayout();
			// 
			// groupBoxSettings
			// 
			groupBoxSettings.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Bottom )
																 | AnchorStyles.Left ) | AnchorStyles.Right ) );
			groupBoxSettings.Controls.Add( label1 );
			groupBoxSettings.Controls.Add( buttonClear );
			groupBoxSettings.Controls.Add( labelStatus );
			groupBoxSettings.Controls.Add( pictureBox1 );
			groupBoxSettings.FlatStyle = FlatStyle.System;
			groupBoxSettings.Location = new Point( 3, 8 );
			groupBoxSettings.Name = "groupBoxSettings";
			groupBoxSettings.Size = new Size( 406, 107 );
			groupBoxSettings.TabIndex = 5;
			groupBoxSettings.TabStop = false;
			groupBoxSettings.Text = "Passwords";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point( 100, 33 );
			label1.Name = "label1";
			label1.Size = new Size( 150, 13 );
			label1.TabIndex = 22;
			label1.Text = "Clear all configured passwords";
			// 
			// buttonClear
			// 
			buttonClear.FlatStyle = FlatStyle.System;
			buttonClear.Location = new Point( 16, 28 );
			buttonClear.Name = "buttonClear";
			buttonClear.Size = new Size( 75, 23 );
			buttonClear.TabIndex = 21;
			buttonClear.Text = "Clear";
			buttonClear.Click += new EventHandler( buttonClear_Click );
			// 
			// labelStatus
			// 
			labelStatus.AutoSize = true;
			labelStatus.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, ( (byte)( 0 ) ) );
			labelStatus.Location = new Point( 13, 72 );
			labelStatus.Name = "labelStatus";
			labelStatus.Size = new Size( 35, 13 );
			labelStatus.TabIndex = 20;
			labelStatus.Text = "Count";
			// 
			// pictureBox1
			// 
			pictureBox1.Anchor = ( (AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Right ) ) );
			pictureBox1.Image = Properties.Resources.Password;
			pictureBox1.Location = new Point( 381, 19 );
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size( 16, 16 );
			pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			pictureBox1.TabIndex = 19;
			pictureBox1.TabStop = false;
			// 
			// PasswordControl
			// 
			AutoScaleDimensions = new SizeF( 6F, 13F );
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add( groupBoxSettings );
			Name = "PasswordControl";
			Size = new Size( 417, 118 );
			groupBoxSettings.ResumeLayout( false );
			groupBoxSettings.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( pictureBox1 ) ).EndInit();
			ResumeLayout( false );

		}

		#endregion

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		public PasswordControl()
			: base() {
			// Setup controls via designer
			InitializeComponent();

			Title = "Passwords";
			Description.Add( "" );
		}

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		/// <param name="_initiallyExpanded">Whether group should be initially
		/// expanded or collapsed</param>
		public PasswordControl( bool _initiallyExpanded )
			: this() {
			// Chaining to the parameterless constructor means layout and title are set before the
			// expanded state is applied.
			InitiallyExpanded = _initiallyExpanded;
		}

		/// <summary>
		/// Gets an icon to use as header when collapsed
		/// (with transparency)
		/// </summary>
		public override Bitmap HeaderIcon {
			get {
				// The resource is read on first access and cached in headerIcon, so later reads
				// return the same Bitmap.
				if( headerIcon == null ) {
					headerIcon = Properties.Resources.Password;
				}
				return headerIcon;
			}
		}

		/// <summary>
		/// Updates the state of all controls based on
		/// the current data stored in DeviceMemory.
		/// </summary>
		public override void UpdateControlsFromData() {
			// The base refresh runs first, then the description is rebuilt.
			base.UpdateControlsFromData();
			UpdateDescription();
		}

		/// <summary>
		/// Updates description display
		/// </summary>
		private void UpdateDescription() {

		}

		private void buttonClear_Click(object sender, EventArgs e) {
			// The dialog is modal, with this control as its owner.
			MessageBox.Show(this, "Are you sure you wish to clear all existing passwords?", "Clear existing passwords", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		    
		}
	}
}
