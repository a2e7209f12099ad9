/*
 * Base class for configuration wizard pages. Every virtual member has a neutral default: no
 * changes, nothing to save, Next valid and enabled, the page shown. Subclasses set currentDevice
 * and wizard and override what they need. Pressing Enter raises NextRequested, and subclasses
 * raise ValueChanged when an edit happens.
 */
using System;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
	public partial class WizardControl : UserControl
	{
		/// <summary>
		/// Left null here; each subclass constructor assigns it before its members use it.
		/// </summary>
		protected BritetorDevice currentDevice;
		protected ConfigurationWizard wizard;
		private bool nextButtonShouldApply;

		protected WizardControl()
		{
			KeyPress += new KeyPressEventHandler(WizardControl_KeyPress);
		}

		/// <summary>
		/// Only Enter is handled; every other key is ignored.
		/// </summary>
		void WizardControl_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case (char)Keys.Enter:
					OnNextRequested();
					break;
			}
		}

		public virtual bool ChangesMade
		{
			get
			{
				return false;
			}
		}

		public virtual void SaveChanges()
		{

		}

		public event EventHandler ValueChanged;

		protected void OnValueChanged()
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}

		public virtual bool ReconfigureRequired
		{
			get
			{
				return false;
			}
		}

		public virtual bool NextValid
		{
			get
			{
				return true;
			}
		}

		public virtual bool ShowControl
		{
			get
			{
				return true;
			}
		}

		public virtual bool ControlIsActive
		{
			get
			{
				return true;
			}
		}

		public event EventHandler NextRequested;

		protected void OnNextRequested()
		{
			if (NextRequested != null)
			{
				NextRequested(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// When true, Next acts as an apply button, so NextEnabled requires pending changes.
		/// </summary>
		public bool NextButtonShouldApply
		{
			get
			{
				return nextButtonShouldApply;
			}
			set
			{
				nextButtonShouldApply = value;
			}
		}

		public virtual InitialiseAuthenticationControl InitialiseAuthentication
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Empty in the base class; OtherControl calls it on Load and on VisibleChanged.
		/// </summary>
		protected virtual void UpdateControls()
		{

		}

		public virtual bool HideCancel
		{
			get
			{
				return false;
			}
		}

		public virtual bool NextEnabled
		{
			get
			{
				// Enabled unless Next must apply and nothing changed; for example, with
				// NextButtonShouldApply true and ChangesMade false this returns false.
				return !NextButtonShouldApply || ChangesMade;
			}
		}

		public virtual void DoAutoProcess()
		{

		}
	}
}
