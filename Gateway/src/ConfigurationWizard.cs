/*
 * Runs a step-by-step device setup, showing one page at a time in a panel above Back, Next and
 * Cancel buttons. Pages are built in a fixed order for one device, and navigation skips any page
 * whose ShowControl is false. On the last visible page Next becomes Apply and runs DoConfigure,
 * which saves the visible pages into the device, writes the configuration to flash, then rebuilds
 * the pages and raises ConfigurationChanged. The wizard handles that event itself, either closing
 * its form or switching to a disk manager page. A static flag marks a flash write in progress so
 * that clicks pumped meanwhile are ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
	public class ConfigurationWizard : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private BorderPanel panelControl;
		private SelectionButton buttonNext;
		private SelectionButton buttonBack;
		private SelectionButton buttonCancel;
		private System.Windows.Forms.Panel panelBottom;
		/// <summary>
		/// Set once in the constructor; false keeps Cancel hidden on every page, including the
		/// Close button of the disk manager page.
		/// </summary>
		private bool cancelSupported;
		private BritetorDevice currentDevice;
		/// <summary>
		/// Taken from the last ReconfigureEventArgs; ShowDiskManagerControl uses it to choose
		/// between the format page and closing.
		/// </summary>
		private bool deviceReconfigured;
		#region Wizard control classes
		/// <summary>
		/// Index into wizardControls of the page shown; -1 means no list page, which
		/// ShowCurrentControl turns into the disk manager page unless noUsableControl is set.
		/// </summary>
		private int controlIndex = 0;		
		/// <summary>
		/// The page currently in the panel; only this page has ValueChanged and NextRequested
		/// hooked.
		/// </summary>
		private WizardControl thisControl = null;
		private List<WizardControl> wizardControls = new List<WizardControl>();
		/// <summary>
		/// Set when a search starting from -1 finds no visible page, so -1 then shows an empty
		/// panel with all buttons hidden.
		/// </summary>
		private bool noUsableControl = false;
		/// <summary>
		/// Chooses the DialogResult of CloseDialog: Cancel while true, OK once the disk manager
		/// page is shown or configuration ends without it.
		/// </summary>
		private bool cancelResult = true;
		#endregion
		#region Event Handling

		public event System.EventHandler ConfigurationChanged;
		
		#endregion
		#region UI Response		
		public ConfigurationWizard()
		{
			InitializeComponent();
		}
		public ConfigurationWizard(BritetorDevice device)
			: this()
		{
			SuspendLayout();

			currentDevice = device;
						
			Font = Gateway.GatewayBranding.Appearance.DefaultFont;

			panelControl.BorderColour = Color.Transparent;
			
			Text = Gateway.GatewayBranding.Setup.Wizard.WizardTitle;

			buttonBack.Text = Gateway.GatewayBranding.Setup.Wizard.WizardBack;
			buttonNext.Text = Gateway.GatewayBranding.Setup.Wizard.WizardNext;
			buttonCancel.Text = Gateway.GatewayBranding.Setup.Wizard.WizardCancel;
			// Cancel is offered when the branding names it (an empty text means no Cancel button).
			cancelSupported = buttonCancel.Text.Length > 0;
			buttonCancel.ForeColor = Gateway.GatewayBranding.Appearance.ForegroundColour;
			
			if (!cancelSupported)
			{
				// Moves Next and Back into the space Cancel would use; with the designer positions
				// the offset is 403 - 314 = 89, so Next moves to 403 and Back to 322.
				int offset = buttonCancel.Left - buttonNext.Left;

				buttonNext.Left += offset;
				buttonBack.Left += offset;
			}
									
			// The wizard listens to its own event, so the notification from DoConfigure drives
			// closing or the format page; other subscribers are added later and run after this
			// handler.
			ConfigurationChanged += new EventHandler(lastControl_ConfigurationChanged);

			// Must come after the button set-up, because showing the first page sets the button
			// text, visibility and colours.
			InitialiseOptions();

			ResumeLayout();
		}
		private void InitialiseOptions()
		{
			// Clearing first lets DoConfigure call this again and start over with fresh pages
			// built from the device as it now is.
			wizardControls.Clear();
			
			wizardControls.Add(new WizardIntroductionControl(currentDevice, this));

			wizardControls.Add(new RaidControl(currentDevice, this));

			wizardControls.Add(new EncryptionControl(currentDevice, this));

			wizardControls.Add(new OtherControl(currentDevice, this));

			wizardControls.Add(new InitialiseAuthenticationControl(currentDevice, this, true, false));

			wizardControls.Add(new WizardFinishControl(currentDevice, this));
			
			SetFirstControl();
		}		
		private void SetFirstControl()
		{
			// -1 makes ControlIndexSuccessor test index 0 itself before moving, so the first
			// visible page is found even when it is page 0; with none visible it returns -1 and
			// sets noUsableControl.
			controlIndex = -1;
			controlIndex = ControlIndexSuccessor(1);

			ShowCurrentControl();
		}
		private WizardControl LastActiveControl
		{
			get
			{
				for (int i = wizardControls.Count - 1; i >= 0; i--)
				{
					WizardControl wizardControl = wizardControls[i];

					if (wizardControl.ShowControl)
					{
						return wizardControl;
					}
				}

				return null;
			}
		}
		private void ShowDiskManagerControl()
		{
			// The format page follows only a reconfiguration or an encryption set-up, and only
			// when branding enables it; otherwise the wizard ends with OK.
			if (deviceReconfigured && Gateway.GatewayBranding.Setup.Wizard.Format.ShowFormatPage)
			{
				// -1 is outside the page list, so ShowCurrentControl builds a DiskManagerControl
				// in its place.
				controlIndex = -1;
				ShowCurrentControl();
			}
			else
			{
				cancelResult = false;
				CloseDialog();
			}
		}
		private void CloseDialog()
		{
			CloseWizard(cancelResult ? DialogResult.Cancel : DialogResult.OK);
		}
		private void CloseWizard(DialogResult result)
		{
			// The wizard is shown in a modal dialog (see ConfigureControl); setting its result
			// closes it.
			Form form = FindForm();
			if (form != null)
			{
				form.DialogResult = result;
			}
		}
		private void ConfigurationWizard_EncryptionInitialised(object sender, System.EventArgs e)
		{
			ShowDiskManagerControl();
		}
		/// <summary>
		/// Runs after DoConfigure has rebuilt the pages. An offline device ends the wizard with
		/// Cancel, as does an aborted reconfiguration (confirmation declined or device gone);
		/// otherwise control goes on to ShowDiskManagerControl.
		/// </summary>
		private void lastControl_ConfigurationChanged(object sender, System.EventArgs e)
		{
			if (currentDevice.IsOffline)
			{
				CloseWizard(DialogResult.Cancel);
			}
			else
			{
				ReconfigureEventArgs reconfigureEventArgs = e as ReconfigureEventArgs;

				if (reconfigureEventArgs != null)
				{
					deviceReconfigured = reconfigureEventArgs.Reconfigure;
				}
						
				buttonBack.Visible = buttonNext.Visible = false;

				if (Gateway.GatewayLogic.PasswordsRequireInitialisation(currentDevice))
				{					
					throw new Exception("Need to initialise passwords here");
				}
				else
				{
					if ((reconfigureEventArgs != null) && reconfigureEventArgs.Aborted)
					{
						CloseWizard(DialogResult.Cancel);
					}
					else
					{
						ShowDiskManagerControl();
					}
				}
			}
		}
		#endregion
		#region Control Display
		/// <summary>
		/// Puts the page for controlIndex into the panel and refreshes the buttons.
		/// </summary>
		private void ShowCurrentControl()
		{
			SuspendLayout();

			panelControl.SuspendLayout();
			panelControl.Controls.Clear();
			
			if (thisControl != null)
			{
				// Unhooked first so that a page left behind can no longer move the buttons or
				// request Next; removing a new delegate works because delegates compare by target
				// and method.
				thisControl.ValueChanged -= new EventHandler(thisControl_ValueChanged);
				thisControl.NextRequested -= new EventHandler(thisControl_NextRequested);
				
				thisControl = null;
			}

			if ((controlIndex >= 0) && (controlIndex < wizardControls.Count))
			{
				thisControl = wizardControls[controlIndex];
			}
			else
			{
				if ((controlIndex == -1) && !noUsableControl)
				{
					// A new DiskManagerControl each time; its ProcessComplete closes the wizard
					// through CloseDialog, with OK because cancelResult is cleared below.
					thisControl = new DiskManagerControl(currentDevice);
					
					((DiskManagerControl)thisControl).ProcessComplete += ConfigurationWizard_ProcessComplete;

					buttonCancel.Text = Gateway.GatewayBranding.Appearance.CloseButtonText;
					cancelResult = false;
					// The Close button is also hidden when branding runs the disk operation
					// automatically.
					buttonCancel.Visible = cancelSupported && !Gateway.GatewayBranding.Setup.Wizard.Format.AutoRunDiskOperation;
					EnableButton(buttonCancel, true);
				}
				else
				{
					buttonCancel.Visible = false;
				}

				buttonNext.Visible = buttonBack.Visible = false;
			}
		
			if (thisControl != null)
			{
				thisControl.Dock = DockStyle.Fill;
                                panelControl.Controls.Add(thisControl);
                                thisControl.Focus();
			}
			panelControl.ResumeLayout();

			ResumeLayout();

			// For the disk manager page (controlIndex -1) this does nothing, so the visibility set
			// above stands.
			UpdateWizardButtons();

			if (thisControl != null)
			{	
				// Auto processing runs before the handlers are attached, so a ValueChanged or
				// NextRequested raised during it does not reach this wizard.
				thisControl.DoAutoProcess();

				thisControl.ValueChanged += new EventHandler(thisControl_ValueChanged);
				thisControl.NextRequested += new System.EventHandler(thisControl_NextRequested);
			}
		}
		/// <summary>
		/// Example: on the last visible page with Next disabled and no earlier visible page, both
		/// buttons are first made visible because Next applies, then Back is hidden since it is
		/// disabled, leaving a disabled Apply button.
		/// </summary>
		private void UpdateWizardButtons()
		{
			if ((controlIndex >= 0) && (thisControl != null))
			{
				buttonCancel.Visible = cancelSupported && !thisControl.HideCancel;
				thisControl.NextButtonShouldApply = NextButtonShouldApply;
				
				EnableButton(buttonBack, BackAvailable);

				UpdateNextApplyButton();
							
				buttonBack.Visible = buttonNext.Visible = buttonBack.Enabled || buttonNext.Enabled ||
							thisControl.NextButtonShouldApply;

				if (thisControl.NextButtonShouldApply)
				{
					buttonNext.Text = Gateway.GatewayBranding.Appearance.ApplyButtonText;
					buttonBack.Visible = (buttonBack.Enabled && buttonBack.Visible);
				}
				else
				{
					buttonNext.Text = Gateway.GatewayBranding.Setup.Wizard.WizardNext;
				}
			}		
		}
		private void thisControl_NextRequested(object sender, EventArgs e)
		{
			// A page asking to advance gets the same result as a click, but only when the user
			// could click Next.
			if (buttonNext.Visible && buttonNext.Enabled)
			{
				buttonNext_Click(sender, e);
			}
		}
		private void UpdateNextApplyButton()
		{
			EnableButton(buttonNext, (controlIndex >= 0) && (thisControl != null) && thisControl.NextEnabled);
		}
		private void thisControl_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateNextApplyButton();
		}
		/// <summary>
		/// True when no page after controlIndex is visible, so the current page is the last and
		/// Next acts as Apply.
		/// </summary>
		private bool NextButtonShouldApply
		{
			get
			{
				for (int i = controlIndex + 1; i < wizardControls.Count; i++)
				{
					if (wizardControls[i].ShowControl)
					{
						return false;
					}
				}

				return true;
			}
		}
		private bool BackAvailable
		{
			get
			{
				for (int i = controlIndex - 1; i >= 0; i--)
				{
					if (wizardControls[i].ShowControl)
					{
						return true;
					}
				}

				return false;
			}
		}
		private void ConfigurationWizard_ProcessComplete(object sender, EventArgs e)
		{
			CloseDialog();
		}
		private void EnableButton(System.Windows.Forms.Button button, bool enabled)
		{
			button.Enabled = enabled;
			button.ForeColor = enabled ? Gateway.GatewayBranding.Appearance.ForegroundColour : Gateway.GatewayBranding.Appearance.DisabledForeColour;
			button.BackColor = enabled ? Color.Transparent : Gateway.GatewayBranding.Appearance.DisabledBackColour;
		}
		#endregion
		#region Event processing

		/// <summary>
		/// Walks from controlIndex by increment (1 or -1) to the next page with ShowControl true;
		/// from -1 the first step tests index 0 without moving. With no such page it returns
		/// controlIndex unchanged: at 2 going back with pages 0 and 1 hidden, it tests 1, then 0,
		/// stops at -1 and returns 2.
		/// </summary>
		private int ControlIndexSuccessor(int increment)
		{
			bool firstTry = (controlIndex < 0);

			int successorControl = Math.Max(controlIndex, 0);
			
			while ((successorControl >= 0) && (successorControl < wizardControls.Count))
			{
				if (!firstTry)
				{
					successorControl += increment;
				}
				else
				{
					firstTry = false;
				}

				if ((successorControl < 0) || (successorControl >= wizardControls.Count))
				{
					break;
				}

				if (wizardControls[successorControl].ShowControl)
				{
					return successorControl;
				}
			}

			// Only a search from -1 marks the wizard as having no usable page; a failed move from
			// a real page clears the flag.
			noUsableControl = (controlIndex < 0);

			return controlIndex;
		}
		#endregion
		#region UI Events
		#region Button handling

		#region Next button
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			// Next is Apply here; it is disabled while DoConfigure runs so that a click pumped
			// during the flash wait cannot start a second run.
			if (NextButtonShouldApply)
			{
				if (thisControl != null)
				{
					buttonNext.Enabled = false;
                    DoConfigure();
					buttonNext.Enabled = true;
				}
			}
			else
			{
				// Advancing needs the page's NextValid and no flash write running, since
				// Application.DoEvents during the write can deliver this click.
				if (!ReconfigurationInProgress && (thisControl != null) && thisControl.NextValid)
				{
					controlIndex = ControlIndexSuccessor(1);

					ShowCurrentControl();
				}
			}
		}
		/// <summary>
		/// Applies the whole wizard. Passwords on a shown authentication page must validate first,
		/// or nothing happens. If any shown page changed or needs reconfiguring, every shown page
		/// saves into the device and, for a reconfiguration, the user confirms before the flash
		/// write; a declined confirmation or an offline device copies the device configuration back
		/// over the working copy. Encryption is initialised after a successful write, or directly
		/// when nothing changed.
		/// </summary>
		public void DoConfigure()
		{
			bool outputChanged = true;
			bool needsReconfiguring = false;
			bool reconfigurationAborted = false;
			bool encryptionInitialised = false;

			Cursor oldCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				InitialiseAuthenticationControl initialiseAuthentication = GlobalInitialiseAuthentication;

				if ((initialiseAuthentication != null) && initialiseAuthentication.ShowControl)
				{
					if (!initialiseAuthentication.ValidatePasswords())
					{
						return;
					}
				}

				bool changesMade = false;

				foreach (WizardControl wizardControl in wizardControls)
				{
					if (wizardControl.ShowControl)
					{
						needsReconfiguring = needsReconfiguring || wizardControl.ReconfigureRequired;
						changesMade = changesMade || wizardControl.ChangesMade;
					}
				}

				if (changesMade || needsReconfiguring)
				{
					foreach (WizardControl wizardControl in wizardControls)
					{
						if (wizardControl.ShowControl)
						{
							wizardControl.SaveChanges();
						}
					}

					// REMOUNT_DAS is set only around the write and reset to NO_ACTION afterwards,
					// whatever the outcome.
					currentDevice.ReconfigurationControl = needsReconfiguring ? BritetorDevice.ReconfigurationControlSettings.REMOUNT_DAS : BritetorDevice.ReconfigurationControlSettings.NO_ACTION;
				
					if (needsReconfiguring)
					{
						BritetorDevice device = currentDevice;

                        outputChanged = Gateway.MessageBox(Gateway.Instance, Gateway.GatewayBranding.Setup.Wizard.Completion.ReconfigureWarning, Gateway.GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
						
						// A Yes answer still aborts if the device went offline.
						if (outputChanged)
						{
							outputChanged = !device.IsOffline;
						}
					}

					// Without a reconfiguration outputChanged keeps its initial true, so plain
					// changes are written without asking.
					if (outputChanged)
					{
                        Gateway.Instance.ShowWaitDialog(Gateway.GatewayBranding.Setup.Wizard.Completion.ReconfigureWait);
						
						if (WriteConfigurationAndWaitForDevice(this, currentDevice))
						{
							if ((initialiseAuthentication != null) && initialiseAuthentication.ShowControl && (initialiseAuthentication.ValidPassword.Length > 0))
							{
								encryptionInitialised = true;
								initialiseAuthentication.InitialiseEncryption(initialiseAuthentication.ValidPassword);
							}
						}

                        Gateway.Instance.HideWaitDialog();
					}
					else
					{
						currentDevice.CopyDeviceConfigToWorking();
						reconfigurationAborted = true;
					}

					currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.NO_ACTION;
				}
				else
				{
					if ((initialiseAuthentication != null) && initialiseAuthentication.ShowControl && (initialiseAuthentication.ValidPassword.Length > 0))
					{
						encryptionInitialised = true;
						initialiseAuthentication.InitialiseEncryption(initialiseAuthentication.ValidPassword);
					}
				}
			}
			finally
			{
				Cursor.Current = oldCursor;
			}

			// outputChanged is false only when reconfigurationAborted is true, so every run past
			// password validation rebuilds the pages and raises the event.
			if (outputChanged || reconfigurationAborted || encryptionInitialised)
			{
				// Rebuilt first, so that the page the handler below moves to (the format page) is
				// not replaced by the first page again.
				InitialiseOptions();

				EventHandler	configChanged = ConfigurationChanged;

				if (configChanged != null)
				{
					// Reconfigure is true when a reconfiguration was needed or encryption was
					// initialised; ShowDiskManagerControl uses it to decide on the format page.
					configChanged(this, new ReconfigureEventArgs(needsReconfiguring ? true : encryptionInitialised, reconfigurationAborted));
				}
			}
		}
  		#endregion
		#region Back button		
		private void buttonBack_Click(object sender, EventArgs e)
		{
			if (!ReconfigurationInProgress)
			{
				controlIndex = ControlIndexSuccessor(-1);

				ShowCurrentControl();
			}
		}
		#endregion
		#region Cancel (or Close) button	
		/// <summary>
		/// True only while a flash write is running and a page is in the panel; the button handlers
		/// use it to ignore clicks that Application.DoEvents delivers during the wait.
		/// </summary>
		public bool ReconfigurationInProgress
		{
			get
			{
				return (panelControl.Controls.Count > 0) && globalReconfigurationInProgress;
			}
		}
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (!ReconfigurationInProgress)
			{
				CloseDialog();
			}
		}
		#endregion
		#endregion
		#endregion
		#region Global properties

		#region ChangesMade
		/// <summary>
		/// Counts only pages that are both active and shown, whereas DoConfigure checks ShowControl
		/// alone.
		/// </summary>
		public bool GlobalChangesMade
		{
			get
			{
				bool changesMade = false;

				foreach (WizardControl wizardControl in wizardControls)
				{
					if (wizardControl.ControlIsActive && wizardControl.ShowControl)
					{
						changesMade = changesMade || wizardControl.ChangesMade;
					}
				}

				return changesMade;
			}
		}
		#endregion
		#region ReconfigureRequired
		public bool GlobalReconfigureRequired
		{
			get
			{
				bool reconfigureRequired = false;

				foreach (WizardControl wizardControl in wizardControls)
				{
					if (wizardControl.ControlIsActive && wizardControl.ShowControl)
					{
						reconfigureRequired = reconfigureRequired || wizardControl.ReconfigureRequired;
					}
				}

				return reconfigureRequired;
			}
		}
		#endregion
		#region InitialiseAuthentication
		/// <summary>
		/// The first page exposing an authentication control, whether or not it is shown; null when
		/// none does.
		/// </summary>
		public InitialiseAuthenticationControl GlobalInitialiseAuthentication
		{
			get
			{
				foreach (WizardControl wizardControl in wizardControls)
				{
					if (wizardControl.InitialiseAuthentication != null)
					{
						return wizardControl.InitialiseAuthentication;
					}
				}

				return null;
			}
		}
		#endregion
		#region ActiveControlCount
		public int GlobalActiveControlCount
		{
			get
			{
				int ctrlCount = 0;

				foreach (WizardControl wizardControl in wizardControls)
				{
					if (wizardControl.ControlIsActive && wizardControl.ShowControl)
					{
						ctrlCount += 1;
					}
				}

				return ctrlCount;
			}
		}
		#endregion
		#region PasswordsNeedInitialising
		/// <summary>
		/// Looks only at pages other than the authentication page. With an encryption page active
		/// and shown, the result is its mode (encryption supported and not None) together with a
		/// pending reconfiguration or no passwords yet: mode set, nothing changed, PasswordCount 0
		/// gives true, PasswordCount 2 gives false. Otherwise stored encryption plus a pending
		/// reconfiguration gives true, and anything else is left to GatewayLogic.
		/// </summary>
		public bool GlobalPasswordsNeedInitialising
		{
			get
			{
				bool reconfigureRequired = false;
				bool encryptionSettingSeen = false;
				bool encryptionEnabled = false;

				foreach (WizardControl wizardControl in wizardControls)
				{
					if ((wizardControl is InitialiseAuthenticationControl) == false)
					{
						if (wizardControl.ControlIsActive && wizardControl.ShowControl)
						{
							reconfigureRequired = reconfigureRequired || wizardControl.ReconfigureRequired;

							if (wizardControl is EncryptionControl)
							{
								encryptionSettingSeen = true;

								encryptionEnabled = currentDevice.Attributes.EncryptionSupported && (((EncryptionControl)wizardControl).CurrentMode != EncryptionBlock.AesEncryptionMode.None);
							}
						}
					}
				}

				if (encryptionSettingSeen)
				{
					return encryptionEnabled && (reconfigureRequired || (currentDevice.AuthenticationControl.PasswordCount <= 0));
				}

				if (currentDevice.Attributes.EncryptionSupported && (currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode != EncryptionBlock.AesEncryptionMode.None))
				{
					if (reconfigureRequired)
					{
						return true;
					}
				}
				
				return Gateway.GatewayLogic.PasswordsRequireInitialisation(currentDevice);
			}
		}
		#endregion
		#endregion
		#region Static methods
		/// <summary>
		/// Starts an asynchronous flash write, pumps messages every 100 ms until it finishes, then
		/// waits about 45 seconds for the device to come back online. Returns false if the write
		/// reports an error or the device is still offline; the static flag is set for the whole
		/// call and cleared in finally.
		/// </summary>
		public static bool WriteConfigurationAndWaitForDevice(IWin32Window owner, BritetorDevice device)
		{
			Cursor oldCursor = Cursor.Current;
			
			try
			{
                globalReconfigurationInProgress = true;
				Cursor.Current = Cursors.WaitCursor;

				// A returned code greater than Success counts as failure.
				if (Gateway.CheckAndDisplayError(device.WriteConfigToFlashAsync()) > BritetorErrorCode.Success)
				{
					return false;
				}
				else
				{					
					do
					{
						Cursor.Current = Cursors.WaitCursor;
						Application.DoEvents();
						System.Threading.Thread.Sleep(100);
					}
					while (AsyncCommandStatus.ExitCode == AsyncCommandStatus.StatusCodes.EXIT_STILL_ACTIVE);

					int timeoutCounter = 0;

					Cursor.Current = Cursors.WaitCursor;

                    // 45000 / 100 gives 450; with the post-increment test the body runs for
                    // counters 0 to 450, 451 passes of 100 ms plus message pumping.
                    int deviceDetectionWaitTimeout = 45000;

					do
					{						
                        // Rescans at counters 0, 100, 200, 300 and 400, about every 10 seconds.
                        if (timeoutCounter % 100 == 0)
                        {
                            Gateway.DeviceManager.RescanForDevices(Gateway.GatewayBranding.DeviceSupport.SupportedVendorIds);
                        }

						Cursor.Current = Cursors.WaitCursor;

						System.Threading.Thread.Sleep(100);
						Application.DoEvents();

						if (!device.IsOffline)
						{
							break;
						}
					}
					
                    while (timeoutCounter++ < (deviceDetectionWaitTimeout / 100));

					if (device.IsOffline)
					{
                        // Restored before the message box so that it does not show with the wait
                        // cursor.
                        Cursor.Current = oldCursor;
						Gateway.MessageBox(Gateway.Instance, "Device has not yet reappeared. Windows may still be enumerating this device.\nPlease check in Device Manager to ensure device is operating as expected.", "Device not available", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}
				}				
			}
			finally
			{
				Cursor.Current = oldCursor;
                globalReconfigurationInProgress = false;
			}

			return true;
		}

        /// <summary>
        /// Shared by every wizard instance and by callers of the static write method.
        /// </summary>
        private static bool globalReconfigurationInProgress = false;

        public static bool GlobalReconfigurationInProgress
        {
            get { return globalReconfigurationInProgress; }
        }

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelControl = new BorderPanel();
            this.buttonBack = new SelectionButton();
            this.buttonNext = new SelectionButton();
            this.buttonCancel = new SelectionButton();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.buttonBack);
            this.panelBottom.Controls.Add(this.buttonNext);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 238);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(496, 37);
            this.panelBottom.TabIndex = 1;
            // 
            // panelControl
            // 
            this.panelControl.BackColor = System.Drawing.Color.Transparent;
            this.panelControl.BorderColour = System.Drawing.SystemColors.ActiveBorder;
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.panelControl.Size = new System.Drawing.Size(496, 238);
            this.panelControl.TabIndex = 0;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.AutoSize = true;
            this.buttonBack.Location = new System.Drawing.Point(233, 7);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(82, 23);
            this.buttonBack.TabIndex = 2;
            this.buttonBack.Text = "< Back";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.AutoSize = true;
            this.buttonNext.Location = new System.Drawing.Point(314, 7);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(82, 23);
            this.buttonNext.TabIndex = 0;
            this.buttonNext.Text = "Next >";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(403, 7);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(82, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ConfigurationWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.panelBottom);
            this.Name = "ConfigurationWizard";
            this.Size = new System.Drawing.Size(496, 275);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
