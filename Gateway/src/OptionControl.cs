/*
 * Base user control for option pages: subclasses call OnChangeMade after applying a setting to
 * raise ChangeMade, and may override SuspendRescan (default false) and HeaderDescription (default
 * empty).
 */
using System;
using System.Windows.Forms;

namespace BeldeFen.Das.Gateway
{
	public class OptionControl : UserControl
	{
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		public event EventHandler ChangeMade;

		protected void OnChangeMade()
		{
			if(ChangeMade != null)
			{
				ChangeMade(this, EventArgs.Empty);
			}
		}

		public virtual bool SuspendRescan
		{
			get
			{
				return false;
			}
		}

		public virtual string HeaderDescription
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
