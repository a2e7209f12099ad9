namespace BeldeFen.Das.Gateway
{
	partial class WizardControl
	{
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// WizardControl
			// 
			this.Name = "WizardControl";
			this.ResumeLayout(false);
		}
	}
}
