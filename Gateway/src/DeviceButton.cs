/*
 * Renders a device as a flat, toggle-style radio button and colours it from the branding
 * appearance settings. The constructor runs the designer setup, then applies the branding font and
 * colours and hooks CheckedChanged, which switches between the selected and normal colour sets.
 * Assigning Device sets the button's label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

using static BeldeFen.Das.Gateway.Gateway;
namespace BeldeFen.Das.Gateway
{
	public class DeviceButton : System.Windows.Forms.RadioButton
	{
		public DeviceButton()
		{
			InitializeComponent();
			this.SuspendLayout();
			// The handler is attached before any device is set, so every later change to Checked
			// recolours the button.
			this.CheckedChanged+=new EventHandler(DeviceButton_CheckedChanged);
			Font = GatewayBranding.Appearance.DeviceFont;
			this.FlatAppearance.BorderColor = GatewayBranding.Appearance.BorderColour;
			this.ForeColor = GatewayBranding.Appearance.ForegroundColour;
			this.BackColor = GatewayBranding.Appearance.BackgroundColour;
			this.FlatAppearance.MouseDownBackColor = this.FlatAppearance.MouseOverBackColor = GatewayBranding.Appearance.BackgroundColour;
			this.FlatAppearance.CheckedBackColor = GatewayBranding.Appearance.SelectedBackgroundColour;
			// Text stays empty until Device is assigned a non-null value.
			this.Text = string.Empty;
			this.ResumeLayout();
		}

		private void DeviceButton_CheckedChanged(object sender, EventArgs e)
		{
			// No recolouring happens in design mode.
			if (!DesignMode)
			{
				if (this.Checked)
				{
					ForeColor = GatewayBranding.Appearance.SelectedForegroundColour;
					this.FlatAppearance.BorderColor = GatewayBranding.Appearance.SelectedBorderColour;
					this.FlatAppearance.MouseOverBackColor = GatewayBranding.Appearance.SelectedBackgroundColour;
				}
				else
				{
					ForeColor = GatewayBranding.Appearance.ForegroundColour;
					this.FlatAppearance.BorderColor = GatewayBranding.Appearance.BorderColour;
					this.FlatAppearance.MouseOverBackColor = GatewayBranding.Appearance.OptionBackgroundColour;
				}
			}
		}

		private BritetorDevice device = null;
		public BritetorDevice Device
		{
			get { return device; }
			set 
			{ 
				// Assigning null stores it but leaves the current Text unchanged.
				device = value; 
				if (device != null)
				{
					// Product ids found as keys in SupportedDevices are labelled by
					// HeaderTextThirdLine; any other device shows its DisplayName.
					int best = device.Identifier.ProductId;
					bool recognised = GatewayBranding.DeviceSupport.SupportedDevices.ContainsKey(best);
					try
					{
						if (recognised)
							Text = GatewayLogic.HeaderTextThirdLine(device);
						else
							Text = device.Identifier.DisplayName;
					}
					catch
					{
						// An exception from either text source leaves the label as "?".
						Text = "?";
					}
				}
			}
		}

		public override String ToString()
		{
			// Unlike the Device setter, this neither checks recognition nor catches exceptions,
			// and device is null until one is assigned.
			return GatewayLogic.HeaderTextThirdLine(device);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// DeviceButton
			// 
			this.Appearance = System.Windows.Forms.Appearance.Button;
			this.AutoSize = true;
			this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.ResumeLayout(false);
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;
	}
}
