/*
 * Provides a flat radio button with its own Enabled flag. The flag greys the button out and drops
 * clicks, and a checked button can show a different image and bottom margin. The constructor runs
 * InitializeComponent, which hooks CheckedChanged, then applies branding outside design mode. The
 * BackColor and ForeColor overrides copy every assigned colour into saved fields. Disabling
 * therefore writes the disabled colours through base, and re-enabling restores the last colours
 * set. Clicks are also dropped while Gateway.Instance.UpdateInProgress is true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

using static BeldeFen.Das.Gateway.Gateway;
namespace BeldeFen.Das.Gateway
{
	public class OptionButton : System.Windows.Forms.RadioButton
	{
		public OptionButton()
		{
			InitializeComponent();
			// Any exception during branding setup is discarded, keeping whatever settings were
			// applied before it.
			try
			{
				if (!DesignMode)
					DoInitialise();
			}
			catch
			{}
		}

		private void DoInitialise()
		{
			this.SuspendLayout();
			Font = GatewayBranding.Appearance.OptionFont;
			this.FlatAppearance.BorderColor = GatewayBranding.Appearance.BorderColour;
			this.ForeColor = GatewayBranding.Appearance.ForegroundColour;
			this.BackColor = GatewayBranding.Appearance.BackgroundColour;
			this.FlatAppearance.MouseDownBackColor = this.FlatAppearance.MouseOverBackColor = GatewayBranding.Appearance.BackgroundColour;
			this.FlatAppearance.CheckedBackColor = GatewayBranding.Appearance.SelectedBackgroundColour;
			savedBackColor = this.BackColor;
			savedForeColor = this.ForeColor;
			// The border colour has no override, so it is captured explicitly here and again on
			// each disable.
			savedBorder = this.FlatAppearance.BorderColor;
			this.ResumeLayout();
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.CheckedChanged += new System.EventHandler(this.OptionButton_CheckedChanged);
			this.ResumeLayout(false);
		}

		private Color savedBackColor, savedForeColor;

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				// The chained assignment keeps the saved copy equal to the latest value set
				// through this property.
				savedBackColor = base.BackColor = value;
			}
		}

		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				savedForeColor = base.ForeColor = value;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// The click reaches the base handler only when this button's flag is enabled and no
			// gateway update is running; otherwise it is silently dropped.
			if (enabled && !Gateway.Instance.UpdateInProgress)
				base.OnClick(e);
		}

		private bool enabled = true;
		/// <summary>
		/// This hides the control's own Enabled, so the control itself stays enabled. Code holding
		/// the button as a Control reaches the base property instead.
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				// Setting the current value again does nothing, so the saved border and image are
				// not overwritten with the disabled look.
				if (enabled != value)
				{
					enabled = value;
					if (!DesignMode)
					{
						this.SuspendLayout();
						if (Enabled)
						{
							// Writing through base leaves the saved colours unchanged.
							base.ForeColor = savedForeColor;
							base.BackColor = savedBackColor;
							this.FlatAppearance.BorderColor = savedBorder;
							this.Image = savedImage;
							this.FlatAppearance.MouseDownBackColor = this.FlatAppearance.MouseOverBackColor = GatewayBranding.Appearance.BackgroundColour;
							this.FlatAppearance.CheckedBackColor = GatewayBranding.Appearance.SelectedBackgroundColour;
						}
						else
						{
							savedBorder = this.FlatAppearance.BorderColor;
							// The image is stashed and cleared while disabled, and put back on
							// re-enable.
							savedImage = this.Image;
							this.Image = null;
							// Writing through base keeps savedForeColor and savedBackColor holding
							// the enabled colours for the later restore.
							base.ForeColor = GatewayBranding.Appearance.DisabledForeColour;
							base.BackColor = GatewayBranding.Appearance.DisabledBackColour;
							this.FlatAppearance.MouseDownBackColor = this.FlatAppearance.MouseOverBackColor = GatewayBranding.Appearance.DisabledBackColour;
							this.FlatAppearance.CheckedBackColor = GatewayBranding.Appearance.DisabledBackColour;
						}
						this.ResumeLayout();
					}
				}
			}
		}

		private Image selectedImage = null;
		public Image SelectedImage
		{
			get { return selectedImage; }
			set { selectedImage = value; }
		}

		private int selectionMargin = 0;
		public int SelectionMargin
		{
			get { return selectionMargin; }
			set { selectionMargin = value; }
		}

		private Image savedImage = null;
		private Image uncheckedImage = null;
		private Color savedBorder;

		private void OptionButton_CheckedChanged(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				this.SuspendLayout();
				if (this.Checked)
				{
					if (SelectedImage != null)
					{
						// The current image is remembered so that unchecking can restore it.
						uncheckedImage = this.Image;
						this.Image = SelectedImage;
					}
					// Checked buttons get SelectionMargin as bottom padding, 0 unless set;
					// unchecked ones get OptionButtonSpacing.
					this.Margin = new Padding(0, 0, 0, SelectionMargin);
					ForeColor = GatewayBranding.Appearance.SelectedForegroundColour;
					this.FlatAppearance.BorderColor = GatewayBranding.Appearance.SelectedBorderColour;
					this.FlatAppearance.MouseOverBackColor = GatewayBranding.Appearance.SelectedBackgroundColour;
				}
				else
				{
					if (SelectedImage != null)
					{
						// While disabled, the restored image goes into savedImage, so it appears
						// on re-enable instead of immediately.
						if (enabled)
							this.Image = uncheckedImage;
						else
							savedImage = uncheckedImage;
						this.uncheckedImage = null;
					}
					this.Margin = new Padding(0, 0, 0, GatewayBranding.Appearance.OptionButtonSpacing);
					ForeColor = GatewayBranding.Appearance.ForegroundColour;
					this.FlatAppearance.BorderColor = GatewayBranding.Appearance.BorderColour;
					this.FlatAppearance.MouseOverBackColor = GatewayBranding.Appearance.OptionBackgroundColour;
				}
				this.ResumeLayout();
			}
		}
	}
}
