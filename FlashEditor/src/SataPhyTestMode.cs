/*
 * A dialog that lets the user pick a SATA port, a test pattern and a speed limit, then asks the
 * device to enter SATA PHY test mode. On load it hides the port choice unless RAID is supported,
 * hides the 6G option and shrinks the window to fit. Start turns the checked radio buttons into
 * integer codes, passes them to the device, closes the dialog and shows a confirmation over the
 * owner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor
{
	public class SataPhyTestMode : Form
	{
		/// <summary>
		/// Set only by the public constructor and read without a null check in Load and Start.
		/// </summary>
		private BritetorDevice	currentDevice;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label labelWarning;
		private System.Windows.Forms.GroupBox groupBoxPort;
		private System.Windows.Forms.RadioButton radioButtonPort1;
		private System.Windows.Forms.RadioButton radioButtonPort0;
		private System.Windows.Forms.GroupBox groupBoxPattern;
		private System.Windows.Forms.RadioButton radioButtonPatternLbp;
		private System.Windows.Forms.RadioButton radioButtonPatternLoopback;
		private System.Windows.Forms.RadioButton radioButtonPatternLftp;
		private System.Windows.Forms.RadioButton radioButtonPatternMftp;
		private System.Windows.Forms.RadioButton radioButtonPatternHftp;
		private System.Windows.Forms.GroupBox groupBoxSpeedLimit;
		private System.Windows.Forms.RadioButton radioButtonLimit60;
		private System.Windows.Forms.RadioButton radioButtonLimit30;
		private System.Windows.Forms.RadioButton radioButtonLimit15;
		private System.Windows.Forms.RadioButton radioButtonLimitNone;
		private System.Windows.Forms.Panel panelButtons;

		private SataPhyTestMode()
		{
			InitializeComponent();
		}

		public SataPhyTestMode( BritetorDevice device ): this()
		{
			currentDevice = device;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonStart = new System.Windows.Forms.Button();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelDescription = new System.Windows.Forms.Label();
			this.labelWarning = new System.Windows.Forms.Label();
			this.groupBoxPort = new System.Windows.Forms.GroupBox();
			this.radioButtonPort0 = new System.Windows.Forms.RadioButton();
			this.radioButtonPort1 = new System.Windows.Forms.RadioButton();
			this.groupBoxPattern = new System.Windows.Forms.GroupBox();
			this.radioButtonPatternLbp = new System.Windows.Forms.RadioButton();
			this.radioButtonPatternLoopback = new System.Windows.Forms.RadioButton();
			this.radioButtonPatternHftp = new System.Windows.Forms.RadioButton();
			this.radioButtonPatternMftp = new System.Windows.Forms.RadioButton();
			this.radioButtonPatternLftp = new System.Windows.Forms.RadioButton();
			this.groupBoxSpeedLimit = new System.Windows.Forms.GroupBox();
			this.radioButtonLimit60 = new System.Windows.Forms.RadioButton();
			this.radioButtonLimit30 = new System.Windows.Forms.RadioButton();
			this.radioButtonLimit15 = new System.Windows.Forms.RadioButton();
			this.radioButtonLimitNone = new System.Windows.Forms.RadioButton();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.groupBoxPort.SuspendLayout();
			this.groupBoxPattern.SuspendLayout();
			this.groupBoxSpeedLimit.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonExit
			// 
			this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonExit.Location = new System.Drawing.Point(333, 10);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(75, 23);
			this.buttonExit.TabIndex = 0;
			this.buttonExit.Text = "Close";
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// buttonStart
			// 
			this.buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonStart.Location = new System.Drawing.Point(238, 10);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(75, 23);
			this.buttonStart.TabIndex = 1;
			this.buttonStart.Text = "Start";
			this.buttonStart.UseVisualStyleBackColor = true;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// labelTitle
			// 
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.labelTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Padding = new System.Windows.Forms.Padding(8);
			this.labelTitle.Size = new System.Drawing.Size(420, 30);
			this.labelTitle.TabIndex = 2;
			this.labelTitle.Text = "Press Start to enter SATA  PHY Test Mode";
			// 
			// labelDescription
			// 
			this.labelDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.labelDescription.Location = new System.Drawing.Point(0, 30);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
			this.labelDescription.Size = new System.Drawing.Size(420, 30);
			this.labelDescription.TabIndex = 3;
			this.labelDescription.Text = "This puts the SATA interface into test mode using the selected configuration.";
			// 
			// labelWarning
			// 
			this.labelWarning.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.labelWarning.Location = new System.Drawing.Point(0, 60);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
			this.labelWarning.Size = new System.Drawing.Size(420, 44);
			this.labelWarning.TabIndex = 4;
			this.labelWarning.Text = "Once test mode has been entered, the device will no longer function normally. It" +
    " must be power-cycled in order to restore normal operation.";
			// 
			// groupBoxPort
			// 
			this.groupBoxPort.Controls.Add(this.radioButtonPort1);
			this.groupBoxPort.Controls.Add(this.radioButtonPort0);
			this.groupBoxPort.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxPort.Location = new System.Drawing.Point(0, 104);
			this.groupBoxPort.Name = "groupBoxPort";
			this.groupBoxPort.Size = new System.Drawing.Size(420, 61);
			this.groupBoxPort.TabIndex = 5;
			this.groupBoxPort.TabStop = false;
			this.groupBoxPort.Text = "SATA Port Number";
			// 
			// radioButtonPort0
			// 
			this.radioButtonPort0.AutoSize = true;
			this.radioButtonPort0.Checked = true;
			this.radioButtonPort0.Location = new System.Drawing.Point(24, 28);
			this.radioButtonPort0.Name = "radioButtonPort0";
			this.radioButtonPort0.Size = new System.Drawing.Size(53, 17);
			this.radioButtonPort0.TabIndex = 0;
			this.radioButtonPort0.TabStop = true;
			this.radioButtonPort0.Text = "Port 0";
			this.radioButtonPort0.UseVisualStyleBackColor = true;
			// 
			// radioButtonPort1
			// 
			this.radioButtonPort1.AutoSize = true;
			this.radioButtonPort1.Location = new System.Drawing.Point(112, 28);
			this.radioButtonPort1.Name = "radioButtonPort1";
			this.radioButtonPort1.Size = new System.Drawing.Size(53, 17);
			this.radioButtonPort1.TabIndex = 1;
			this.radioButtonPort1.Text = "Port 1";
			this.radioButtonPort1.UseVisualStyleBackColor = true;
			// 
			// groupBoxPattern
			// 
			this.groupBoxPattern.Controls.Add(this.radioButtonPatternLftp);
			this.groupBoxPattern.Controls.Add(this.radioButtonPatternMftp);
			this.groupBoxPattern.Controls.Add(this.radioButtonPatternHftp);
			this.groupBoxPattern.Controls.Add(this.radioButtonPatternLbp);
			this.groupBoxPattern.Controls.Add(this.radioButtonPatternLoopback);
			this.groupBoxPattern.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxPattern.Location = new System.Drawing.Point(0, 165);
			this.groupBoxPattern.Name = "groupBoxPattern";
			this.groupBoxPattern.Size = new System.Drawing.Size(420, 61);
			this.groupBoxPattern.TabIndex = 6;
			this.groupBoxPattern.TabStop = false;
			this.groupBoxPattern.Text = "Test Pattern";
			// 
			// radioButtonPatternLbp
			// 
			this.radioButtonPatternLbp.AutoSize = true;
			this.radioButtonPatternLbp.Location = new System.Drawing.Point(112, 28);
			this.radioButtonPatternLbp.Name = "radioButtonPatternLbp";
			this.radioButtonPatternLbp.Size = new System.Drawing.Size(45, 17);
			this.radioButtonPatternLbp.TabIndex = 1;
			this.radioButtonPatternLbp.Text = "LBP";
			this.radioButtonPatternLbp.UseVisualStyleBackColor = true;
			// 
			// radioButtonPatternLoopback
			// 
			this.radioButtonPatternLoopback.AutoSize = true;
			this.radioButtonPatternLoopback.Checked = true;
			this.radioButtonPatternLoopback.Location = new System.Drawing.Point(24, 28);
			this.radioButtonPatternLoopback.Name = "radioButtonPatternLoopback";
			this.radioButtonPatternLoopback.Size = new System.Drawing.Size(73, 17);
			this.radioButtonPatternLoopback.TabIndex = 0;
			this.radioButtonPatternLoopback.TabStop = true;
			this.radioButtonPatternLoopback.Text = "Loopback";
			this.radioButtonPatternLoopback.UseVisualStyleBackColor = true;
			// 
			// radioButtonPatternHftp
			// 
			this.radioButtonPatternHftp.AutoSize = true;
			this.radioButtonPatternHftp.Location = new System.Drawing.Point(184, 28);
			this.radioButtonPatternHftp.Name = "radioButtonPatternHftp";
			this.radioButtonPatternHftp.Size = new System.Drawing.Size(53, 17);
			this.radioButtonPatternHftp.TabIndex = 2;
			this.radioButtonPatternHftp.Text = "HFTP";
			this.radioButtonPatternHftp.UseVisualStyleBackColor = true;
			// 
			// radioButtonPatternMftp
			// 
			this.radioButtonPatternMftp.AutoSize = true;
			this.radioButtonPatternMftp.Location = new System.Drawing.Point(260, 28);
			this.radioButtonPatternMftp.Name = "radioButtonPatternMftp";
			this.radioButtonPatternMftp.Size = new System.Drawing.Size(54, 17);
			this.radioButtonPatternMftp.TabIndex = 3;
			this.radioButtonPatternMftp.Text = "MFTP";
			this.radioButtonPatternMftp.UseVisualStyleBackColor = true;
			// 
			// radioButtonPatternLftp
			// 
			this.radioButtonPatternLftp.AutoSize = true;
			this.radioButtonPatternLftp.Location = new System.Drawing.Point(341, 28);
			this.radioButtonPatternLftp.Name = "radioButtonPatternLftp";
			this.radioButtonPatternLftp.Size = new System.Drawing.Size(51, 17);
			this.radioButtonPatternLftp.TabIndex = 4;
			this.radioButtonPatternLftp.Text = "LFTP";
			this.radioButtonPatternLftp.UseVisualStyleBackColor = true;
			// 
			// groupBoxSpeedLimit
			// 
			this.groupBoxSpeedLimit.Controls.Add(this.radioButtonLimit60);
			this.groupBoxSpeedLimit.Controls.Add(this.radioButtonLimit30);
			this.groupBoxSpeedLimit.Controls.Add(this.radioButtonLimit15);
			this.groupBoxSpeedLimit.Controls.Add(this.radioButtonLimitNone);
			this.groupBoxSpeedLimit.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxSpeedLimit.Location = new System.Drawing.Point(0, 226);
			this.groupBoxSpeedLimit.Name = "groupBoxSpeedLimit";
			this.groupBoxSpeedLimit.Size = new System.Drawing.Size(420, 61);
			this.groupBoxSpeedLimit.TabIndex = 7;
			this.groupBoxSpeedLimit.TabStop = false;
			this.groupBoxSpeedLimit.Text = "Speed Limit";
			// 
			// radioButtonLimit60
			// 
			this.radioButtonLimit60.AutoSize = true;
			this.radioButtonLimit60.Location = new System.Drawing.Point(260, 28);
			this.radioButtonLimit60.Name = "radioButtonLimit60";
			this.radioButtonLimit60.Size = new System.Drawing.Size(39, 17);
			this.radioButtonLimit60.TabIndex = 3;
			this.radioButtonLimit60.Text = "6G";
			this.radioButtonLimit60.UseVisualStyleBackColor = true;
			// 
			// radioButtonLimit30
			// 
			this.radioButtonLimit30.AutoSize = true;
			this.radioButtonLimit30.Location = new System.Drawing.Point(184, 28);
			this.radioButtonLimit30.Name = "radioButtonLimit30";
			this.radioButtonLimit30.Size = new System.Drawing.Size(39, 17);
			this.radioButtonLimit30.TabIndex = 2;
			this.radioButtonLimit30.Text = "3G";
			this.radioButtonLimit30.UseVisualStyleBackColor = true;
			// 
			// radioButtonLimit15
			// 
			this.radioButtonLimit15.AutoSize = true;
			this.radioButtonLimit15.Location = new System.Drawing.Point(112, 28);
			this.radioButtonLimit15.Name = "radioButtonLimit15";
			this.radioButtonLimit15.Size = new System.Drawing.Size(48, 17);
			this.radioButtonLimit15.TabIndex = 1;
			this.radioButtonLimit15.Text = "1.5G";
			this.radioButtonLimit15.UseVisualStyleBackColor = true;
			// 
			// radioButtonLimitNone
			// 
			this.radioButtonLimitNone.AutoSize = true;
			this.radioButtonLimitNone.Checked = true;
			this.radioButtonLimitNone.Location = new System.Drawing.Point(24, 28);
			this.radioButtonLimitNone.Name = "radioButtonLimitNone";
			this.radioButtonLimitNone.Size = new System.Drawing.Size(59, 17);
			this.radioButtonLimitNone.TabIndex = 0;
			this.radioButtonLimitNone.TabStop = true;
			this.radioButtonLimitNone.Text = "No limit";
			this.radioButtonLimitNone.UseVisualStyleBackColor = true;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonStart);
			this.panelButtons.Controls.Add(this.buttonExit);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtons.Location = new System.Drawing.Point(0, 287);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(420, 43);
			this.panelButtons.TabIndex = 8;
			// 
			// SataPhyTestMode
			// 
			this.AcceptButton = this.buttonExit;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (215)))), ((int) (((byte) (222)))), ((int) (((byte) (255)))));
			this.ClientSize = new System.Drawing.Size(420, 331);
			this.ControlBox = false;
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.groupBoxSpeedLimit);
			this.Controls.Add(this.groupBoxPattern);
			this.Controls.Add(this.groupBoxPort);
			this.Controls.Add(this.labelWarning);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.labelTitle);
			this.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (29)))), ((int) (((byte) (89)))), ((int) (((byte) (142)))));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SataPhyTestMode";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SATA PHY Test Mode";
			this.Load += new System.EventHandler(this.SataPhyTestMode_Load);
			this.groupBoxPort.ResumeLayout(false);
			this.groupBoxPort.PerformLayout();
			this.groupBoxPattern.ResumeLayout(false);
			this.groupBoxPattern.PerformLayout();
			this.groupBoxSpeedLimit.ResumeLayout(false);
			this.groupBoxSpeedLimit.PerformLayout();
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void buttonStart_Click(object sender, System.EventArgs e)
		{
			int	portNum = radioButtonPort1.Checked ? 1 : 0;
			// Codes are Loopback 0, LBP 1, HFTP 2, MFTP 3, and otherwise 4 (LFTP).
			int testPattern = radioButtonPatternLoopback.Checked ? 0 :
				radioButtonPatternLbp.Checked ? 1 :
				radioButtonPatternHftp.Checked ? 2 :
				radioButtonPatternMftp.Checked ? 3 :
				4;

			// The 6G button falls through to 3, but Load hides it.
			int	speedLimit = radioButtonLimitNone.Checked ? 0 :
				radioButtonLimit15.Checked ? 1 :
				radioButtonLimit30.Checked ? 2 :
				3;
			// Read before Close so the message box below is still parented to the calling window.
			IWin32Window owner = this.Owner;
			currentDevice.EnterSataPhyTestMode( portNum, speedLimit, testPattern );
			Close();
			MessageBox.Show( owner, "Device is now in SATA PHY Test Mode\nWhen finished, close this window and power cycle the device to restore normal operation", "SATA PHY Test Mode", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
		}

		private void SataPhyTestMode_Load(object sender, System.EventArgs e)
		{
			groupBoxPort.Visible = currentDevice.Attributes.RaidSupported;
			radioButtonLimit60.Visible = false;
			// Docked controls are laid out again here before the height is read. For example, when
			// the 61-pixel port group is hidden, the panel's bottom moves from 330 to 269.
			System.Windows.Forms.Application.DoEvents();
			this.ClientSize = new System.Drawing.Size( this.ClientSize.Width, panelButtons.Bottom );
		}
	}
}
