/*
 * Runs the tray-resident main window that finds supported USB devices through one shared device
 * manager and gives each available device a DeviceButton. For the selected device it shows a row
 * of option buttons: lock/unlock, passwords, virtual CD, settings, setup and reset. USB change
 * notifications, power suspend/resume and the retry timers all lead to UpdateAfterDeviceChange on
 * the UI thread. That method rescans, reconciles the button list, re-runs automatic authentication
 * and revalidates the selection. ShowDeviceControls checks a default option button, which makes
 * optionButtonCheckChanged build the matching OptionControl; AddOptionControl docks it and hooks
 * its ChangeMade event. A named mutex limits the app to one instance per branding key, and a
 * second instance broadcasts a registered message so the first restores itself.
 */
namespace BeldeFen.Das.Gateway
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Timers;
	using System.Windows.Forms;

	using Microsoft.Win32;

	using BeldeFen.Das.Gateway.Core.Helpers;

	using BeldeFen.Das.DotNetApi;

	/// <summary>
	/// The form doubles as a static access point: Instance, DeviceManager, GatewayBranding and
	/// GatewayLogic let other controls reach the single window, the shared device manager and the
	/// branding and device-logic singletons without holding a reference.
	/// </summary>
	public class Gateway : Form
	{
		private const float resumeReauthenticateTimeout = 60f;
		/// <summary>
		/// Milliseconds, because System.Timers.Timer intervals are in milliseconds. Both the resume
		/// rescan timer and the re-authentication retry timer fire two seconds after being enabled.
		/// </summary>
		private const double reauthenticateRetryDelay = 2000;
		/// <summary>
		/// The DPI that branding sizes are written for. DpiScale is this divided by the current
		/// DPI, and sizes are divided by that scale. For example, at 120 DPI the scale is 0.8, so a
		/// branded width of 800 becomes 1000 pixels.
		/// </summary>
		private const int expectedDpi = 96;

		/// <summary>
		/// Re-entry guard for UpdateAfterDeviceChange. A call that arrives while it is set is
		/// dropped, not queued, so a change made during a running update is only picked up by the
		/// next notification.
		/// </summary>
		private bool updateInProgress = false;
		/// <summary>
		/// Set on resume and cleared at the end of every update attempt. While it is set,
		/// resumeTimer forces a full rescan, and the next update re-shows the device controls
		/// because notifications may have been missed while suspended.
		/// </summary>
		private bool rescanAfterResume = false;
		/// <summary>
		/// Tells the next update to empty availableDevices before rescanning, so every present
		/// device gets a fresh DeviceButton instead of keeping the one created before the suspend.
		/// </summary>
		private bool forceFullRescan = false;
		/// <summary>
		/// Set when another instance already holds the mutex. It skips all device start-up, makes
		/// Load exit the application, and stops the exit handler from releasing a mutex this
		/// process does not own.
		/// </summary>
		private bool abortApplication = false;
		/// <summary>
		/// Read from branding. When true, the lock/unlock option button is hidden and the
		/// mode-select picture in the header toggles between the authentication page and the rest
		/// of the options instead.
		/// </summary>
		private bool separateLockUnlock = false;
		/// <summary>
		/// The device whose options are on show, or null when none is selected. Updates reset it to
		/// null when the device disappears or stops being available.
		/// </summary>
		private BritetorDevice currentDevice = null;
		private BritetorDevice lastDevice = null;
		/// <summary>
		/// Guard for ShowInitialSetupIfRequired. It is cleared on every device selection so each
		/// newly selected device can trigger the initial setup page once.
		/// </summary>
		private bool autoRunChecked = false;
		/// <summary>
		/// True only while currentOptionControl_ChangeMade runs. ModeSelectionEnabled reads it so
		/// the header mode toggle cannot fire in the middle of a change.
		/// </summary>
		private bool changeInProgress = false;
		/// <summary>
		/// The page currently docked in borderPanelSelectedOption. While its SuspendRescan is true,
		/// device updates and option-button page switches are held off.
		/// </summary>
		private OptionControl currentOptionControl = null;
		private ResetWaitDialog waitDlg = null;
		/// <summary>
		/// Makes FormClosing treat the programmatic exit raised from Gateway_Shown like a user
		/// close, so MinimiseOnClose can hide the form to the tray.
		/// </summary>
		private bool forceExitCheck = false;
		/// <summary>
		/// Stays false until the first Shown event has finished. RestoreWindow ignores every
		/// request before then, including WM_SHOWME broadcasts and restores needed for message
		/// boxes.
		/// </summary>
		private bool gatewayInitialised = false;
		/// <summary>
		/// Suppresses the automatic initial setup page after the mode-select picture moves to the
		/// settings page. It is cleared again on device selection and at the end of every update.
		/// </summary>
		private bool disableInitialSetup = false;

		/// <summary>
		/// Owns the tray icon, its context menu and the tooltip, so they are disposed together in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private PictureBox pictureBoxLogo;
		private Panel panelBody;
		private PictureBox pictureBoxDeviceLogo;
		private Panel panelDeviceDetails;
		private Label labelCompany;
		private Label labelDevice;
		private Label labelDetails;
		private FlowLayoutPanel flowLayoutPanelOptions;
		private OptionButton radioButtonAuthentication;
		private OptionButton radioButtonPasswords;
		private BorderPanel borderPanelSelectedOption;
		private OptionButton radioButtonVirtualCD;
		private OptionButton radioButtonSettings;
		/// <summary>
		/// Tray icon that stays visible while the form is hidden. Double-clicking it, or choosing
		/// Show from its menu, restores the window.
		/// </summary>
		private NotifyIcon notifyIcon;
		private ContextMenuStrip contextMenuStripNotify;
		private ToolStripMenuItem toolStripMenuItemShow;
		private ToolStripMenuItem toolStripMenuItemExit;
		private OptionButton radioButtonConfigure;
		private OptionButton radioButtonReset;
		private BorderPanel borderPanelLargeLogo;
		private Panel borderPanelLine;
		private Panel panelUnderLine;
		private Panel panelDetails;
		private BorderPanel borderPanelBackground;
		private PictureBox pictureBoxModeSelect;
		private Panel panelModeSelect;
		private ToolTip toolTip;
		private Label labelModeDescription;

		private DateTime resumeTime = DateTime.Now;
		private System.Timers.Timer resumeTimer = new System.Timers.Timer();
		private System.Timers.Timer reauthenticationTimer = new System.Timers.Timer();
		/// <summary>
		/// Watchdog for shutdown: enabled at the start of the exit handler and disabled at its end.
		/// If cleanup hangs for 10 seconds, it forces the process to end.
		/// </summary>
		private System.Timers.Timer exitTimer = new System.Timers.Timer();
		/// <summary>
		/// One DeviceButton per device that passed DeviceAvailable. Entry 0 is auto-selected when
		/// nothing is current, and more than one entry enables the device picker on the details
		/// label.
		/// </summary>
		private List<DeviceButton> availableDevices = new List<DeviceButton>();
		/// <summary>
		/// Kept so the wait dialog can be recreated, for example after the window is restored. A
		/// null or empty value means no dialog is shown.
		/// </summary>
		private string lastWaitMessage = string.Empty;

		/// <summary>
		/// Static, so it is created only once per process and kept alive for the whole run. That
		/// way the name stays held until the exit handler releases it.
		/// </summary>
		private static Mutex mutex = null;
		public static Gateway Instance = null;
		/// <summary>
		/// A single manager shared by the whole process and exposed through DeviceManager. Every
		/// scan, rescan and authentication call in this form goes through it.
		/// </summary>
		private static BritetorDeviceManager deviceManager = new BritetorDeviceManager();

		internal class NativeMethods
		{
			public const int HWND_BROADCAST = 0xffff;
			/// <summary>
			/// Zero until the constructor registers the message. The registered name includes the
			/// branding startup key, so the signal only reaches instances built with the same key.
			/// </summary>
			public static int WM_SHOWME = 0;

			[DllImport("user32")]
			public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
		}

		/// <summary>
		/// Windows returns the same message number for the same string in every process of the
		/// session, which lets a second instance signal the first one.
		/// </summary>
		[DllImport("User32")]
		public static extern int RegisterWindowMessage(string message);

		/// <summary>
		/// The setup order matters. Timers and system event handlers are wired first, then the
		/// single-instance check decides abortApplication, then branding is applied. Only after
		/// that does device discovery run, and only for the instance that owns the mutex.
		/// </summary>
		public Gateway()
		{
			InitializeComponent();

			Instance = this; // Handle for public static 'MessageBox'

			// Handle application Exit events
			exitTimer.Enabled = false;
			// Disabled until Application_ApplicationExit enables it. The 10000 ms interval gives
			// cleanup ten seconds before the process is forced to end.
			exitTimer.Elapsed += new ElapsedEventHandler(exitTimer_Elapsed);
			exitTimer.Interval = 10000;

			resumeTimer.Enabled = false;
			resumeTimer.Elapsed += new ElapsedEventHandler(resumeTimer_Elapsed);
			// Fires once per resume, because its handler disables it immediately.
			resumeTimer.Interval = reauthenticateRetryDelay;

			reauthenticationTimer.Enabled = false;
			reauthenticationTimer.Elapsed += new ElapsedEventHandler(reauthenticationTimer_Elapsed);
			Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

			SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

			// Restrict to a single instance
			try
			{
				// Only the first form created in the process creates the mutex and registers the
				// show message.
				if (mutex == null)
				{
					// Requests initial ownership. If another process already holds the name, the
					// request does not grant ownership, and the WaitOne below detects that.
					mutex = new Mutex(true, "B9A1-45fd-A8CF-72F04E6BDE8F" + GatewayBranding.Appearance.StartupRegistryKey);
					NativeMethods.WM_SHOWME = RegisterWindowMessage("WM_SHOWME_" + GatewayBranding.Appearance.StartupRegistryKey);
				}

				// A zero timeout tests ownership without blocking. It succeeds when this process
				// owns the mutex and fails at once when another instance holds it.
				if (!mutex.WaitOne(TimeSpan.Zero, true))
				{
					// Broadcast to all top-level windows. The running instance's WndProc
					// recognises WM_SHOWME and restores its window, and this instance then closes
					// from Load.
					NativeMethods.PostMessage(
						(IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME,
						IntPtr.Zero, IntPtr.Zero);
					// Any exception from the mutex or message calls is swallowed, which leaves
					// abortApplication false, so the app then runs as if it were the only
					// instance.
					abortApplication = true;
				}
			}
			catch
			{
			}

			// Only sets the initial state. Gateway_Shown later decides whether a minimised start
			// should also hide the form to the tray.
			if (Properties.Settings.Default.MinimiseAtStartup)
			{
				this.WindowState = FormWindowState.Minimized;
			}

			// Set the application title, icon and colours (don't include in the Visual Studio designer so that these values
			// don't get changed accidentally.
			BrandAppearance();

			// Scale according to the font.
			this.AutoScaleMode = AutoScaleMode.Font;

			// The device manager is static, so a second instance skips every device call here. It
			// leaves all hardware handling to the instance that owns the mutex.
			if (!abortApplication)
			{
				// Startup and application initialisation
				deviceManager.DisableAccessMethods(false, true, false);
				// Configured before the first scan so that the initial ScanForDevices already uses
				// these access and combi-device rules.
				deviceManager.SupportCombiDevices = true;
				deviceManager.AllowAllSCSIVids();
				deviceManager.ScanForDevices(GatewayBranding.DeviceSupport.SupportedVendorIds);
				// Builds the buttons, runs automatic authentication and selects the first device
				// before notifications are turned on, so the first update starts from a populated
				// list.
				InitialiseDevices();
				deviceManager.EnableUsbDeviceChangeNotifications(true);

				// Handle device events (addition, removal, names, etc.)
				deviceManager.UsbDeviceChanged += new BritetorDeviceManager.UsbDeviceChangedHandler(deviceManager_UsbDeviceChanged);
			}
		}

		/// <summary>
		/// Forces the form onto the local monitor to have a chance of rendering the message box.
		/// </summary>
		public static DialogResult MessageBox(IWin32Window owner, string text, string caption,
			MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Have to be on the right monitor for the messagebox to appear. Best we can do is show the form
			// with the messagebox on top of it.
			Gateway.Instance.RestoreWindow();

			// RestoreWindow only acts after the first Shown event, so a message box raised during
			// start-up appears without bringing the form forward.
			return GatewayMessageBox.Show(owner, text, caption, buttons, icon);
		}

		/// <summary>
		/// WM_SHOWME is compared at run time because it is a registered message number, not a
		/// constant. The message is still passed on to the base procedure.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == Gateway.NativeMethods.WM_SHOWME)
			{
				this.RestoreWindow();
			}

			base.WndProc(ref m);
		}

		public static Branding GatewayBranding
		{
			get { return Branding.Settings; }
		}

		public static DeviceLogic GatewayLogic
		{
			get { return DeviceLogic.Logic; }
		}

		/// <summary>
		/// BeginInvoke queues the update on the UI thread and returns at once. That is needed
		/// because notifications and resumeTimer call this from other threads, and it also requires
		/// the window handle to exist.
		/// </summary>
		void deviceManager_UsbDeviceChanged()
		{
			this.BeginInvoke(new MethodInvoker(UpdateAfterDeviceChange));
		}

		/// <summary>
		/// Reconciles availableDevices with the manager's list after a rescan. Gone or unavailable
		/// devices lose their buttons, and new available ones gain one; a new, encrypted,
		/// still-locked device brings the window forward. It then re-authenticates and revalidates
		/// the selection. The whole pass is skipped while the current page suspends rescans.
		/// </summary>
		private void UpdateAfterDeviceChange()
		{
			if (!updateInProgress)
			{
				updateInProgress = true;

				try
				{
					// Only if not currently busy with an operation
					if ((currentOptionControl == null) || !currentOptionControl.SuspendRescan)
					{
						Cursor previousCursor = Cursor.Current;

						try
						{
							bool displayGateway = false;

							Cursor.Current = Cursors.WaitCursor;
							// Lets the wait cursor paint before the rescan. Any message pumped
							// here that re-enters this method is dropped by updateInProgress.
							Application.DoEvents();

							// Check for additional devices
							if (forceFullRescan)
							{
								forceFullRescan = false;
								// Emptying the list makes every device look new below, so each one
								// is re-added and re-checked for the bring-to-front rule.
								availableDevices.Clear();
							}
							deviceManager.RescanForDevices(GatewayBranding.DeviceSupport.SupportedVendorIds);
							// The selected device is dropped when it has gone, or when the device
							// logic no longer accepts it. ValidateInitialSelection then selects
							// availableDevices[0] or shows the no-device layout.
							if (!deviceManager.Devices.Contains(currentDevice)
								|| !DeviceAvailable(currentDevice))
							{
								currentDevice = null;
							}

							// Any devices that have been removed need removing
							List<DeviceButton> removeButtons = new List<DeviceButton>();
							// Obsolete buttons are collected first and removed in a second loop,
							// because removing from the list while enumerating it would throw.
							foreach (DeviceButton deviceButton in availableDevices)
							{
								if (!deviceManager.Devices.Contains(deviceButton.Device)
									|| !DeviceAvailable(deviceButton.Device))
								{
									removeButtons.Add(deviceButton);
								}
							}

							// Remove the obsolete controls
							foreach (DeviceButton removeButton in removeButtons)
							{
								// Unhooking the handler stops a removed button from changing the
								// selection if it is ever toggled again.
								removeButton.CheckedChanged -= new EventHandler(deviceButton_CheckedChanged);
								availableDevices.Remove(removeButton);
							}

							// Any new devices need adding
							bool found;
							foreach (BritetorDevice device in deviceManager.Devices)
							{
								// Must be a new device
								found = false;
								// Matching is by reference, so a device object kept across a
								// rescan keeps its existing button.
								foreach (DeviceButton deviceButton in availableDevices)
								{
									if (device == deviceButton.Device)
									{
										found = true;
										break;
									}
								}

								// The display check runs only for devices that actually got a
								// button. A newly added device that needs unlocking brings the
								// window forward.
								if (!found && CheckAndAddDevice(device))
								{
									if (DeviceIsEncrypted(device) && (!device.AuthenticationControl.Authenticated))
									{
										// New device added while running => display
										displayGateway = true;
									}
								}
							}

							// Do any automatic authentication
							ProcessAutomaticAuthentication();

							// Brings the window forward only when one of the newly added devices
							// needs unlocking.
							if (displayGateway)
							{
								// Restore the window and then re-validate
								RestoreWindow();
							}

							// Check any auto-selection has valid options
							ValidateInitialSelection();

							// On resume, updates may have been missed so check the current option
							if (rescanAfterResume)
							{
								// On resume the page may show state from before the suspend, for
								// example an unlocked device that was deauthenticated, so the
								// controls are rebuilt.
								ShowDeviceControls();
							}
						}
						finally
						{
							Cursor.Current = previousCursor;
						}
					}
				}
				finally
				{
					// These run even when the pass was skipped for SuspendRescan. So a resume flag
					// or a set-up suppression set earlier is consumed by the first update attempt,
					// whether or not it rescanned.
					updateInProgress = false;
					rescanAfterResume = false;
					disableInitialSetup = false;
					EnsureLayoutCorrect();
				}
			}
		}

		// Refresh devices after suspend/resume
		void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
		{
			// On suspend, every encrypted device that offers lock/unlock is deauthenticated, so it
			// comes back locked unless automatic authentication unlocks it again.
			if (e.Mode == PowerModes.Suspend)
			{
				// De-authenticate all encrypted devices immediately
				DeauthenticateAllDevices();

			}
			else if (e.Mode == PowerModes.Resume)
			{
				// The re-authentication below may fail because the bus is not ready yet. In that
				// case ProcessAutomaticAuthentication arms the two-second retry timer.
				resumeTime = DateTime.Now;

				try
				{
					// Attempt re-authenticate immediately
					ProcessAutomaticAuthentication();

					// Set a timer to force a full rescan after the given timeout period
					// (to account for slower PC buses that don't immediately start).
					// This is important to ensure that the disk hasn't been swapped.
					rescanAfterResume = true;
					// Two seconds later resumeTimer forces a full rescan through the normal
					// device-change path.
					resumeTimer.Enabled = true;
				}
				catch
				{
					// Ignore failures - could be called before initialisation
				}
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread, because this timer has no synchronizing object. It
		/// therefore goes through deviceManager_UsbDeviceChanged, which marshals to the UI thread.
		/// </summary>
		private void resumeTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			resumeTimer.Enabled = false;
			if (rescanAfterResume)
			{
				forceFullRescan = true;
				deviceManager_UsbDeviceChanged();
			}
		}

		// Enable or disable auto-lock depending on whether the current device control may be affected by locking.
		private void CheckAuthenticationControlState()
		{
			// Only the authentication page depends on the lock state. It is told whether locking
			// is possible, which it is only while the selected device is authenticated.
			if ((currentOptionControl is AuthenticationControl) && (currentDevice != null))
			{
				((AuthenticationControl)currentOptionControl).EnableLock(currentDevice.AuthenticationControl.Authenticated);
			}
		}

		/// <summary>
		/// Unlocks what it can with the saved password and refreshes the authentication page's lock
		/// state. While any lockable device stays locked it re-arms a two-second retry, so retries
		/// keep going until every device unlocks or AutoAuthenticate is turned off.
		/// </summary>
		private void ProcessAutomaticAuthentication()
		{
			// Ensure when re-authentication, all devices are authenticated so that they are recognised
			// as being part of the Gateway 'family'
			bool requiresRetry = CheckAutoAuthentication();

			// Ensure that if current control requires the locker to be authenticated, this is still the case.
			CheckAuthenticationControlState();

			// The timer handler disables the timer and calls this method again, which re-arms it
			// only if a device is still locked.
			if (requiresRetry)
			{
				// Attempt re-authentication again after a delay
				reauthenticationTimer.Interval = reauthenticateRetryDelay;
				reauthenticationTimer.Enabled = true;
			}
		}

		/// <summary>
		/// Invoke is synchronous, so authentication runs on the UI thread before this pool thread
		/// returns. A retry can only be re-armed after the previous attempt has finished.
		/// </summary>
		private void reauthenticationTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			reauthenticationTimer.Enabled = false;
			Invoke(new MethodInvoker(this.ProcessAutomaticAuthentication));
		}

		/// <summary>
		/// Uses the same filter as CheckAutoAuthentication: encrypted, offered lock/unlock, and
		/// currently authenticated. Other devices are left alone.
		/// </summary>
		private void DeauthenticateAllDevices()
		{
			// De-authenticate all encrypted devices that could be affected
			foreach (BritetorDevice device in deviceManager.Devices)
			{
				if (DeviceIsEncrypted(device)
					&& GatewayLogic.ShowLockUnlock(device)
					&& device.AuthenticationControl.Authenticated)
				{
					device.AuthenticationControl.Deauthenticate();
				}
			}
		}

		/// <summary>
		/// Null gives false. All four checks must hold: the device supports encryption and
		/// authentication, and its configuration sector's encryption mode is not the disabled mode.
		/// </summary>
		private bool DeviceIsEncrypted(BritetorDevice device)
		{
			return (device != null)
				&& device.Attributes.EncryptionSupported
				&& device.Attributes.AuthenticationSupported
				&& device.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode
					!= EncryptionBlock.AesEncryptionMode.EncryptionDisabled;
		}

		/// <summary>
		/// Tries the saved password once on each locked device that is encrypted and offered
		/// lock/unlock. For example, with two such devices where one unlocks and one rejects the
		/// password, the result is true and a retry is scheduled. With AutoAuthenticate off, or no
		/// matching device, it returns false.
		/// </summary>
		private bool CheckAutoAuthentication()
		{
			// Returns true if any lockable device has not been unlocked
			bool requiresRetry = false;

			if (Properties.Settings.Default.AutoAuthenticate)
			{
				foreach (BritetorDevice device in deviceManager.Devices)
				{
					if (DeviceIsEncrypted(device)
						&& GatewayLogic.ShowLockUnlock(device))
					{
						if (!device.AuthenticationControl.Authenticated)
						{
							device.AuthenticationControl.Authenticate(
								Properties.Settings.Default.AutoAuthenticatePassword);
						}
						// Checked again after the attempt, so a device already unlocked or
						// unlocked just now does not ask for a retry.
						requiresRetry = requiresRetry || !device.AuthenticationControl.Authenticated;
					}
				}
			}

			return requiresRetry;
		}

		// Called both when X on the window is clicked, and also when the window is closed
		// due to lack of interaction
		void Application_ApplicationExit(object sender, EventArgs e)
		{
			// The watchdog is enabled first, so a hang in any later step still ends the process.
			try
			{
				// Ensure that if anything goes wrong, the application definitely exits.
				exitTimer.Enabled = true;
				reauthenticationTimer.Enabled = false;

				// Close all event handlers
				SystemEvents.PowerModeChanged -= new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
				deviceManager.UsbDeviceChanged -= new BritetorDeviceManager.UsbDeviceChangedHandler(deviceManager_UsbDeviceChanged);
				deviceManager.EnableUsbDeviceChangeNotifications(false);
				// Only the owning instance releases the mutex. A second instance never acquired
				// it, and releasing it there would throw.
				if (!abortApplication && (mutex != null))
				{
					mutex.ReleaseMutex();
				}

				if (Properties.Settings.Default.DeauthenticateOnExit)
				{
					DeauthenticateAllDevices();
				}

				// Reached only if every cleanup step succeeded. On an exception the catch leaves
				// the watchdog running, and it forces the exit.
				exitTimer.Enabled = false;
			}
			catch { }
		}

		/// <summary>
		/// Runs on a pool thread ten seconds after a shutdown that did not complete.
		/// Environment.Exit ends the process with exit code 0.
		/// </summary>
		void exitTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Could not cleanly shut-down so force a shut-down instead
			exitTimer.Enabled = false;
			Environment.Exit(0);
		}

		private bool DeviceAvailable(BritetorDevice device)
		{
			// Delegate any ignore device logic to the custom extension
			return GatewayLogic.DeviceAvailable(device);
		}

		/// <summary>
		/// Returns true only when a new button was created and added. Callers use that to tell
		/// whether the device now appears in the list.
		/// </summary>
		private bool CheckAndAddDevice(BritetorDevice device)
		{
			if (DeviceAvailable(device))
			{
				DeviceButton newDevice = new DeviceButton();
				newDevice.Device = device;
				availableDevices.Add(newDevice);
				newDevice.CheckedChanged += new EventHandler(deviceButton_CheckedChanged);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Builds the device list from scratch at start-up. Layout is suspended so the button
		/// changes are laid out once, and the details header is sized after layout resumes.
		/// </summary>
		private void InitialiseDevices()
		{
			this.SuspendLayout();

			// Clear away anything currently in the available list
			availableDevices.Clear();

			// Update device buttons to represent the discovered devices
			foreach (BritetorDevice device in deviceManager.Devices)
			{
				CheckAndAddDevice(device);
			}

			// Runs before the selection, so the first page is chosen from the unlocked state where
			// the saved password works.
			ProcessAutomaticAuthentication();

			// Nothing currently selected
			currentDevice = null;

			// Auto select the first device.
			ValidateInitialSelection();

			this.ResumeLayout();

			SetDeviceDetails();
		}

		/// <summary>
		/// When nothing is selected, it selects the first listed device by calling the selection
		/// handler directly with that button, or shows the no-device layout when the list is empty.
		/// The details label is shown when there are zero or several devices, or when branding asks
		/// for single-device details.
		/// </summary>
		private void ValidateInitialSelection()
		{
			if (currentDevice == null)
			{
				if (availableDevices.Count > 0)
				{
					deviceButton_CheckedChanged(availableDevices[0], EventArgs.Empty);
				}
				else
				{
					ShowDeviceControls();
				}
			}

			// Check that the current control is valid for this device
			if (currentDevice != null)
			{
				// Refreshes the header text for the selected device, including one picked just
				// above.
				SetDeviceDetails();
			}

			// Always show details for multiple devices
			labelDetails.Visible = availableDevices.Count != 1
				|| GatewayBranding.Appearance.ShowSingleDeviceDetails;
		}

		/// <summary>
		/// The sender must be a DeviceButton. Selecting a device clears both set-up guards, so the
		/// new device can get its own initial setup page.
		/// </summary>
		private void deviceButton_CheckedChanged(object sender, EventArgs e)
		{
			disableInitialSetup = false;
			DeviceButton device = (DeviceButton)sender;

			autoRunChecked = false;

			// Set the selected device
			lastDevice = currentDevice = device.Device;

			// Configure the device pane by updating the controls
			ShowDeviceControls();
		}

		/// <summary>
		/// Chooses the third header line: device text from the device logic, or one of two hints
		/// when nothing is selected, depending on whether any flash device is present. It then
		/// sizes and places the label. For example, text 120x16 with a 16x20 multi-device image
		/// gives 140x20; in a 352x32 panel, right alignment puts it at (212,12) and centre
		/// alignment at (106,6).
		/// </summary>
		private void SetDeviceDetails()
		{
			string headerText;

			if (currentDevice == null)
			{
				if (deviceManager.RunningFlashDeviceAvailable)
				{
					headerText = GatewayBranding.Appearance.NoSupportedDevicesHint;
				}
				else
				{
					// Show Default
					headerText = GatewayBranding.Appearance.NoDevicesHint;
				}
			}
			else
			{
				// Show device details
				headerText = GatewayLogic.HeaderTextThirdLine(currentDevice);
			}

			// Set details and resize
			SuspendLayout();

			// AutoSize is switched on to measure the text alone, then off so the size can be
			// widened to fit the multi-device image.
			labelDetails.AutoSize = true;
			labelDetails.Text = headerText;
			labelDetails.Image = null;
			int width = labelDetails.Width;
			int height = labelDetails.Height;

			if (availableDevices.Count > 1)
			{
				labelDetails.Image = GatewayBranding.Appearance.MultipleDeviceImage;
				width += labelDetails.Image.Width + 4;
				height = Math.Max(height, labelDetails.Image.Height);
			}
			labelDetails.AutoSize = false;

			labelDetails.Size = new Size(width, height);

			switch (GatewayBranding.Appearance.HeaderAlignment)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					labelDetails.Location = new Point(0, 0);
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					labelDetails.Location = new Point(panelDetails.Width - width,
						panelDetails.Height - height);
					break;
				default:
					labelDetails.Location = new Point((panelDetails.Width - width) / 2,
						(panelDetails.Height - height) / 2);
					break;
			}
			ResumeLayout();
		}

		private void ShowDeviceControls()
		{
			// Update header images and text
			SuspendLayout();
			// The body is hidden while pages and buttons are swapped, so intermediate states are
			// not painted.
			panelBody.Visible = false;

			OptionButton button = null;

			// Removes the old page from view. currentOptionControl still refers to it until
			// AddOptionControl replaces it.
			borderPanelSelectedOption.Controls.Clear();

			// Default images
			pictureBoxDeviceLogo.BackgroundImage = GatewayBranding.Appearance.DefaultSmallImage;
			pictureBoxLogo.BackgroundImage = GatewayBranding.Appearance.DefaultLargeImage;
			panelDeviceDetails.BackgroundImage = GatewayBranding.Appearance.DefaultHeaderImage;

			// With no device, only the settings page can be offered, and only when branding allows
			// it. Otherwise no page and no selected-option panel are shown.
			if (currentDevice == null)
			{
				labelDevice.Text = labelCompany.Text = string.Empty;
				SetDeviceDetails();
				borderPanelSelectedOption.Visible = false;

				if (GatewayBranding.Appearance.DefaultLargeImage != null)
				{
					borderPanelLargeLogo.Width = GatewayBranding.Appearance.DefaultLargeImage.Width;
				}

				if (GatewayBranding.Preferences.AllowSettingsControl)
				{
					// Allow 'set-up' controls in the absence of a device
					radioButtonSettings.Visible = true;
					button = radioButtonSettings;
					borderPanelSelectedOption.Visible = true;
				}
			}
			else
			{
				borderPanelSelectedOption.Visible = true;

				// Ensure device information is correct
				int productId = currentDevice.Identifier.ProductId;

				// Visibility comes from the device logic for each option. The application settings
				// button depends only on branding.
				bool showLockUnlock = GatewayLogic.ShowLockUnlock(currentDevice);
				bool showPasswordSetting = GatewayLogic.ShowPasswords(currentDevice);
				bool showVirtualCd = GatewayLogic.ShowVirtualCd(currentDevice);
				bool showSetup = GatewayLogic.ShowSetup(currentDevice);
				bool showReset = GatewayLogic.ShowReset(currentDevice);
				bool showAppSettings = GatewayBranding.Preferences.AllowSettingsControl;

				labelDevice.Text = GatewayLogic.HeaderTextFirstLine(currentDevice);
				labelCompany.Text = GatewayLogic.HeaderTextSecondLine(currentDevice);
				SetDeviceDetails();

				// Show device logo if available
				if (GatewayBranding.DeviceSupport.SupportedDevices.ContainsKey(productId))
				{
					// Each per-product image overrides the default only when it is present, so a
					// product with just a small image keeps the default large and header images.
					BrandingDevice device = GatewayBranding.DeviceSupport.SupportedDevices[productId];
					if (device.SmallImage != null)
					{
						pictureBoxDeviceLogo.BackgroundImage = device.SmallImage;
					}
					if (device.LargeImage != null)
					{
						pictureBoxLogo.BackgroundImage = device.LargeImage;
					}
					if (device.HeaderImage != null)
					{
						panelDeviceDetails.BackgroundImage = device.HeaderImage;
					}
				}

				// Adjust the lock/unlock button to account for the device state
				radioButtonAuthentication.Text = currentDevice.AuthenticationControl.Authenticated
					? GatewayBranding.LockUnlock.LockOptionText : GatewayBranding.LockUnlock.UnlockOptionText;

				// flowLayoutPanelOptions
				radioButtonAuthentication.Visible = showLockUnlock && !separateLockUnlock;
				radioButtonPasswords.Visible = showPasswordSetting;
				radioButtonVirtualCD.Visible = showVirtualCd;
				radioButtonSettings.Visible = showAppSettings;
				radioButtonConfigure.Visible = showSetup;
				radioButtonReset.Visible = showReset;

				// If the option button spacing is to be scalled to the available height, then pre-adjust the available
				// option button height so that the scalling is accurate.
				if (GatewayBranding.Appearance.SelectionMargin < 0)
				{
					// Used when a negative SelectionMargin asks the selection margin to fill the
					// leftover height. The total starts at minus twice the spacing, then adds
					// height plus spacing for each visible button. For example, spacing 4 and
					// three 29-high buttons give -8 + 3 × 33 = 91; a 200-high panel then leaves a
					// margin of 109.
					int totalOptionHeight = -2 * GatewayBranding.Appearance.OptionButtonSpacing;
					if (showLockUnlock && !separateLockUnlock)
						totalOptionHeight += radioButtonAuthentication.Height + GatewayBranding.Appearance.OptionButtonSpacing;
					if (showPasswordSetting)
						totalOptionHeight += radioButtonPasswords.Height + GatewayBranding.Appearance.OptionButtonSpacing;
					if (showVirtualCd)
						totalOptionHeight += radioButtonVirtualCD.Height + GatewayBranding.Appearance.OptionButtonSpacing;
					if (showAppSettings)
						totalOptionHeight += radioButtonSettings.Height + GatewayBranding.Appearance.OptionButtonSpacing;
					if (showSetup)
						totalOptionHeight += radioButtonConfigure.Height + GatewayBranding.Appearance.OptionButtonSpacing;
					if (showReset)
						totalOptionHeight += radioButtonReset.Height + GatewayBranding.Appearance.OptionButtonSpacing;

					SetSelectionImageAndMargin(GatewayBranding.Appearance.SelectionImage,
						flowLayoutPanelOptions.Height - totalOptionHeight);
				}

				// Set the state of each button
				CheckOptionState();

				// Set default page
				button = radioButtonAuthentication;
				// Fallback order for the first page: lock/unlock, then settings, but only when the
				// initial setup page is branded on. After that come configure, reset and virtual
				// CD, and finally settings whether or not it is enabled. A button counts only when
				// it is both enabled and shown.
				if (!button.Enabled || !showLockUnlock)
				{
					// Set default
					button = radioButtonSettings;
					if (!button.Enabled || !showAppSettings
						|| !GatewayBranding.InitialSetup.ShowInitialSetup)
					{
						// Then go through all
						button = radioButtonConfigure;
						if (!button.Enabled || !showSetup)
						{
							button = radioButtonReset;
							if (!button.Enabled || !showReset)
							{
								button = radioButtonVirtualCD;
								if (!button.Enabled || !showVirtualCd)
								{
									button = radioButtonSettings;
								}
							}
						}
					}
				}
			}

			// Set the state to be unchecked before checked
			if (button != null)
			{
				// Unchecking first guarantees a CheckedChanged event even if the button was
				// already checked, so a fresh page is built for the newly selected device.
				button.Checked = false;
				button.Checked = true;
				// Ignore any move now - this is the first move to a valid page.
				checkJustChanged = false;
			}

			// Runs after the page is chosen, because the option bar's visibility and the form size
			// depend on which page type is current.
			EnsureLayoutCorrect();

			panelBody.Visible = true;
			ResumeLayout();
			SetDeviceDetails();
		}

		/// <summary>
		/// Settings is not included; it stays enabled whatever the device, because its page does
		/// not depend on a device.
		/// </summary>
		private void CheckOptionState()
		{
			radioButtonAuthentication.Enabled = GatewayLogic.LockUnlockEnabled(currentDevice);
			radioButtonPasswords.Enabled = GatewayLogic.PasswordsEnabled(currentDevice);
			radioButtonVirtualCD.Enabled = GatewayLogic.VirtualCdEnabled(currentDevice);
			radioButtonConfigure.Enabled = GatewayLogic.SetupEnabled(currentDevice);
			radioButtonReset.Enabled = GatewayLogic.ResetEnabled(currentDevice);
		}

		public static BritetorDeviceManager DeviceManager
		{
			get
			{
				return Gateway.deviceManager;
			}
		}

		/// <summary>
		/// Applies one selection image and margin to all six option buttons. A negative margin is
		/// clamped to 0 here, and ShowDeviceControls later supplies the computed fill value when
		/// branding uses a negative margin.
		/// </summary>
		private void SetSelectionImageAndMargin(Image image, int margin)
		{
			// Update margin and shadow image for all buttons
			SuspendLayout();
			radioButtonVirtualCD.SelectedImage = radioButtonConfigure.SelectedImage =
				radioButtonReset.SelectedImage = radioButtonAuthentication.SelectedImage =
				radioButtonPasswords.SelectedImage =
				radioButtonSettings.SelectedImage = image;
			radioButtonVirtualCD.SelectionMargin = radioButtonConfigure.SelectionMargin = radioButtonReset.SelectionMargin =
				radioButtonAuthentication.SelectionMargin = radioButtonPasswords.SelectionMargin =
				radioButtonSettings.SelectionMargin = Math.Max(margin, 0);
			ResumeLayout();
		}


		#region Background Image Handling

		/// <summary>
		/// Samples the pixel at the horizontal centre, one row from the top. For a 200x50 bitmap
		/// that is (100,1), and BottomShadeColour samples (100,48). The bitmap must be at least two
		/// pixels high.
		/// </summary>
		public static Color TopShadeColour(Bitmap source)
		{
			return source.GetPixel(source.Width / 2, 1);
		}

		public static Color BottomShadeColour(Bitmap source)
		{
			return source.GetPixel(source.Width / 2, source.Height - 2);
		}

		/// <summary>
		/// With a watermark, the panel shades from the watermark's top colour to its bottom colour.
		/// Without one, or when the watermark is null or not a Bitmap, it falls back to the solid
		/// colour with shading off.
		/// </summary>
		public static void SetWatermarkShade(BorderPanel shadePanel, Bitmap background,
			bool useWatermark, Color solidColor)
		{
			// Set the border and fill color from the watermark
			shadePanel.BackgroundImage = null;
			if (useWatermark && (background != null))
			{
				shadePanel.UseShade = true;
				shadePanel.BackColor = TopShadeColour(background);
				shadePanel.ShadeColour = BottomShadeColour(background);
			}
			else
			{
				shadePanel.UseShade = false;
				shadePanel.BackColor = solidColor;
			}
		}

		#endregion Background Image Handling

		#region Branding

		/// <summary>
		/// Applied once from the constructor. It sets colours, fonts, texts, images, docking and
		/// the DPI-scaled form size from branding, so later code only toggles visibility, texts and
		/// sizes.
		/// </summary>
		private void BrandAppearance()
		{
			SuspendLayout();

			// Enable or disable the separate lock/unlock mode
			separateLockUnlock = GatewayBranding.LockUnlock.SeparateLockUnlock;

			// Default font to use throughout
			Font = GatewayBranding.Appearance.DefaultFont;
			labelDevice.Font = GatewayBranding.Appearance.MainHeaderFont;
			labelCompany.Font = GatewayBranding.Appearance.SecondHeaderFont;
			labelDetails.Font = GatewayBranding.Appearance.ThirdHeaderFont;

			// Set the border and fill color from the watermark
			SetWatermarkShade(this.borderPanelBackground,
				GatewayBranding.Appearance.WatermarkImage as Bitmap,
				GatewayBranding.Appearance.UseWatermark,
				Color.Transparent);

			// Set the border and fill color from the selected option watermark
			SetWatermarkShade(this.borderPanelSelectedOption,
				GatewayBranding.Appearance.OptionWatermarkImage as Bitmap,
				GatewayBranding.Appearance.UseOptionWatermark,
				Color.Transparent);

			// Set the overall back and foreground colours
			BackColor = borderPanelBackground.BackColor = GatewayBranding.Appearance.MarginColour;
			ForeColor = GatewayBranding.Appearance.ForegroundColour;

			// Set the text on the buttons
			BrandRadioButton(radioButtonAuthentication, GatewayBranding.LockUnlock.UnlockOptionText);

			// The lock/unlock button starts with the unlock text. ShowDeviceControls and the
			// change handler swap it to the lock text whenever the device is authenticated.
			BrandRadioButton(radioButtonPasswords,
				GatewayBranding.Passwords.PasswordButtonText);

			BrandRadioButton(radioButtonVirtualCD,
				GatewayBranding.VirtualCd.ButtonText);

			BrandRadioButton(radioButtonConfigure,
				GatewayBranding.Setup.ButtonText);

			BrandRadioButton(radioButtonReset,
				GatewayBranding.Setup.ResetButton);

			BrandRadioButton(radioButtonSettings,
				GatewayBranding.Preferences.ButtonText);


			// Set the device details header area
			borderPanelLine.Visible = GatewayBranding.Appearance.ShowHeaderLine;
			borderPanelLine.Height = GatewayBranding.Appearance.LineWidth;
			borderPanelLine.BackColor = GatewayBranding.Appearance.HeaderLineColour;

			panelUnderLine.Visible = GatewayBranding.Appearance.ShowHeaderLineUnder;
			panelUnderLine.Height = GatewayBranding.Appearance.LineUnderWidth;
			panelUnderLine.BackColor = GatewayBranding.Appearance.HeaderLineUnderColour;

			pictureBoxDeviceLogo.Visible = GatewayBranding.Appearance.ShowSmallImage;
			pictureBoxDeviceLogo.BackgroundImage = GatewayBranding.Appearance.DefaultSmallImage;
			pictureBoxDeviceLogo.BackColor = Color.Transparent;
			pictureBoxDeviceLogo.Dock = GatewayBranding.Appearance.SmallImageOnLeft ? DockStyle.Left : DockStyle.Right;


			panelModeSelect.Visible = separateLockUnlock;
			// Starts square. SetModeSelectImage may widen it later to fit the image or the mode
			// description label.
			panelModeSelect.Width = panelModeSelect.Height; // In effect, a square
			panelModeSelect.BackColor = pictureBoxModeSelect.BackColor = Color.Transparent;
			panelModeSelect.Dock = GatewayBranding.Appearance.SmallImageOnLeft ? DockStyle.Right : DockStyle.Left;

			// Use large logo to the left, and resize the form to accommodate
			borderPanelLargeLogo.Visible = GatewayBranding.Appearance.ShowLargeImage;
			pictureBoxLogo.BackColor = Color.Transparent;
			pictureBoxLogo.BackgroundImage = GatewayBranding.Appearance.DefaultLargeImage;
			// Width and docking are only forced when the large image is shown and exists.
			// Otherwise the designer width stays.
			if (GatewayBranding.Appearance.ShowLargeImage && (pictureBoxLogo.BackgroundImage != null))
			{
				// Force initial width
				borderPanelLargeLogo.Width = GatewayBranding.Appearance.DefaultLargeImage.Width;
				borderPanelLargeLogo.Dock = GatewayBranding.Appearance.LargeImageOnLeft ? DockStyle.Left : DockStyle.Right;
				borderPanelLargeLogo.BorderColour = GatewayBranding.Appearance.LargeImageBorderColour;
				borderPanelLargeLogo.BackColor = GatewayBranding.Appearance.LargeImageBackgroundColour;
			}

			panelDeviceDetails.BackgroundImage = GatewayBranding.Appearance.DefaultHeaderImage;
			panelDeviceDetails.BackColor = GatewayBranding.Appearance.HeaderColour;

			// Set the device controls area
			flowLayoutPanelOptions.BackColor = GatewayBranding.Appearance.OptionBackgroundColour;
			panelBody.BackColor = GatewayBranding.Appearance.MainPanelColour;
			borderPanelSelectedOption.BorderColour = GatewayBranding.Appearance.BorderColour;

			// Set title and icon
			notifyIcon.Text = this.Text = GatewayBranding.Appearance.TitleBarText;
			notifyIcon.Icon = this.Icon = GatewayBranding.Appearance.GatewayIcon;

			// Adjust the forms size and border according to the configured values
			this.Size = new Size((int)(GatewayBranding.Appearance.Size.Width / DpiScale),
				(int)(GatewayBranding.Appearance.Size.Height / DpiScale));
			// The same branded margin width is used on all four sides of the form.
			this.Padding = new Padding(GatewayBranding.Appearance.MarginWidth, GatewayBranding.Appearance.MarginWidth,
			                           GatewayBranding.Appearance.MarginWidth, GatewayBranding.Appearance.MarginWidth);

			// Set tray icon text items
			toolStripMenuItemExit.Text = GatewayBranding.Appearance.MenuExitText;
			toolStripMenuItemShow.Text = GatewayBranding.Appearance.MenuShowText;

			// Set the alignment of the device name in the header 
			labelCompany.TextAlign = labelDevice.TextAlign
				= GatewayBranding.Appearance.HeaderAlignment;

			// Set images for buttons
			radioButtonVirtualCD.Image = GatewayBranding.VirtualCd.VirtualCdImage;
			radioButtonConfigure.Image = GatewayBranding.Setup.SetupImage;
			radioButtonReset.Image = GatewayBranding.Setup.ResetImage;
			radioButtonAuthentication.Image = GatewayBranding.LockUnlock.LockUnlockImage;
			radioButtonPasswords.Image = GatewayBranding.Passwords.PasswordImage;
			radioButtonSettings.Image = GatewayBranding.Preferences.SettingsImage;

			// Adjust the selected option panel padding for spacing above the option
			borderPanelSelectedOption.Padding =
				   new Padding(borderPanelSelectedOption.Padding.Left, GatewayBranding.Appearance.GapAboveOption,
							   borderPanelSelectedOption.Padding.Right, borderPanelSelectedOption.Padding.Bottom);

			// When set, text and image swap sides on left- and right-docked option buttons.
			bool importMargins = GatewayBranding.Appearance.InvertOptionButtonLayout;

			// Update margin and shadow image for all buttons
			SetSelectionImageAndMargin(GatewayBranding.Appearance.SelectionImage,
				GatewayBranding.Appearance.SelectionMargin);

			// Synchronise sizes and set required alignment for moving option bar.
			if ((GatewayBranding.Appearance.OptionButtonAlignment == DockStyle.Left)
				|| (GatewayBranding.Appearance.OptionButtonAlignment == DockStyle.Right))
			{
				// Set initial size and calculate a common width and height for all
				int width = GatewayBranding.Appearance.OptionButtonMinimumWidth;
				// For a vertical option bar, every button gets one common size: the largest button
				// width, at least the branded minimum, plus 2, and the largest button height. For
				// example, minimum 100 with buttons 110 and 88 wide gives 112.
				int height = 0;
				foreach (OptionButton button in flowLayoutPanelOptions.Controls)
				{
					width = Math.Max(width, button.Width);
					height = Math.Max(height, button.Height);
				}
				width += 2; // Allow space for flat edges

				// Set all button buttons to the equal sizes determined
				foreach (OptionButton button in flowLayoutPanelOptions.Controls)
				{
					// Adjust button size and alignment
					button.AutoSize = false;
					button.Width = width;
					button.Height = height;
					button.TextImageRelation = TextImageRelation.Overlay;
					if (GatewayBranding.Appearance.OptionButtonAlignment == DockStyle.Left)
					{
						// switch sides depending on whether margins are inverted
						button.TextAlign = importMargins ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleRight;
						button.ImageAlign = importMargins ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
					}
					else
					{
						button.TextAlign = importMargins ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
						button.ImageAlign = importMargins ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleRight;
					}
					// In a vertical bar, the gap between buttons is a bottom margin, which the
					// height calculation in ShowDeviceControls counts once per visible button.
					button.Margin = new Padding(0, 0, 0, GatewayBranding.Appearance.OptionButtonSpacing);

					// For left/right options, use less padding inside the border of the selected option.
					borderPanelSelectedOption.Padding = new Padding(16, 16, 8, 4);
				}
				// A docked FlowLayoutPanel keeps its own width, so it is set to the common button
				// width.
				flowLayoutPanelOptions.Width = width; // Required for vertical buttons.
			}
			// Set the moving option bar alignment
			flowLayoutPanelOptions.Dock = GatewayBranding.Appearance.OptionButtonAlignment;

			// Hidden until EnsureLayoutCorrect decides, in the separate lock/unlock mode, whether
			// to show the prompt or the lock state.
			labelModeDescription.BackColor = Color.Transparent;
			labelModeDescription.Text = GatewayBranding.LockUnlock.SeparateLockUnlockPrompt;
			labelModeDescription.Font = GatewayBranding.Appearance.DefaultFont;
			labelModeDescription.Visible = false;

			ResumeLayout();
		}

		[DllImport("user32.dll")]
		public static extern IntPtr GetDC(IntPtr ptr);

		[DllImport("user32.dll")]
		public static extern IntPtr GetDesktopWindow();

		[DllImport("gdi32.dll")]
		private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

		/// <summary>
		/// Zero means not read yet. The value is read once from the desktop device context and
		/// cached for the rest of the run.
		/// </summary>
		private static int currentDpi = 0;

		public static int CurrentDpi
		{
			get
			{
				if (currentDpi == 0)
				{
					// The desktop window's device context reflects the display the value is read
					// for. It is only queried on first use.
					IntPtr hDC = GetDC(GetDesktopWindow());
					currentDpi = GetDeviceCaps(hDC, 90);
				}
				return currentDpi;
			}
		}
		/// <summary>
		/// The ratio of the expected DPI to the current DPI. It is 1 at the expected DPI and below
		/// 1 at higher settings, and callers divide branded sizes by it.
		/// </summary>
		public static float DpiScale
		{
			get { return ((float)expectedDpi) / CurrentDpi; }
		}

		/// <summary>
		/// Applies the option font and the given text to a button
		/// </summary>
		public static void BrandRadioButton(RadioButton button, string text)
		{
			button.Font = GatewayBranding.Appearance.OptionFont;
			button.Text = text;
		}

		/// <summary>
		/// Swaps in a new page only if it is enabled and visible. The new control is added before
		/// the old one is removed, and the handler moves to the new page. When a header selection
		/// detail is branded on, the header shows either the app title or the given title, plus the
		/// page's description. Because ShowInitialSetupIfRequired may call back in, this can nest
		/// once.
		/// </summary>
		private void AddOptionControl(OptionControl control, string title)
		{
			SuspendLayout();
			// Refreshes the enabled state of the option buttons first, so they match the device's
			// current state when the page appears.
			CheckOptionState();
			if (control.Enabled && control.Visible)
			{
				if (currentOptionControl != null)
				{
					currentOptionControl.ChangeMade -= new EventHandler(currentOptionControl_ChangeMade);
				}
				SuspendLayout();
				control.Dock = DockStyle.Fill;
				borderPanelSelectedOption.Controls.Add(control);

				if (currentOptionControl != null)
				{
					borderPanelSelectedOption.Controls.Remove(currentOptionControl);
				}
				// Focus goes to the new page before the old one is removed.
				control.Focus();

				// Show more specific details if required
				if (GatewayBranding.Appearance.ShowSelectionDetailsInHeader)
				{
					if (GatewayBranding.Appearance.ShowApplicationNameForSelection)
					{
						labelDevice.Text = GatewayBranding.Appearance.TitleBarText;
					}
					else
					{
						labelDevice.Text = title;
					}
					labelCompany.Text = control.HeaderDescription;
				}
				ResumeLayout();

				// Set only after the swap, so the ChangeMade handler never fires for a page that
				// is no longer shown.
				currentOptionControl = control;
				currentOptionControl.ChangeMade += new EventHandler(currentOptionControl_ChangeMade);

				// Make sure application logo state is correct.
				if (Visible)
				{
					ShowInitialSetupIfRequired();
				}
			}
			ResumeLayout();
		}

		/// <summary>
		/// Replaces a configure or settings page with the initial setup page when the device logic
		/// asks for it and neither guard is set. The option bar is hidden while that page is on
		/// show.
		/// </summary>
		private void ShowInitialSetupIfRequired()
		{
			// Display the initial set-up page under certain circumstances
			if (((currentOptionControl is ConfigureControl)
				|| (currentOptionControl is AppSettingsControl))
				&& ((autoRunChecked == false) && (disableInitialSetup == false)))
			{
				// Guard against re-entry while the set-up page is added
				SuspendLayout();
				// Set during the call because AddOptionControl calls this method again. Cleared at
				// the end, so the guard blocks only that nested call.
				autoRunChecked = true;
				if (currentDevice != null && GatewayLogic.ShowInitialSetup(currentDevice))
				{
					// Show the options, collapsed.
					InitialSetupControl setupControl = new InitialSetupControl(currentDevice);
					AddOptionControl(setupControl, GatewayBranding.InitialSetup.HeaderDescription);
					// The option bar stays hidden until the setup page reports a change. The
					// change handler then shows it and rebuilds the controls.
					flowLayoutPanelOptions.Visible = false;

					setupControl.CollapseButtions();
				}
				ResumeLayout();
				autoRunChecked = false;
			}
		}

		/// <summary>
		/// Set when a check change builds a page. optionButtonClick clears it on the same click, so
		/// a click that selects a button does not also deselect it. Programmatic checks clear it
		/// themselves because no click follows them.
		/// </summary>
		private bool checkJustChanged = false;
		/// <summary>
		/// Runs after any change on the current page. It refreshes the lock button caption and the
		/// header, and rebuilds the controls when virtual CD was disabled or initial set-up
		/// finished. It then runs a full device update and re-greys options. From configure or
		/// reset, it jumps to the authentication page when encryption is on, the device has
		/// passwords, and the lock button is shown.
		/// </summary>
		private void currentOptionControl_ChangeMade(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				changeInProgress = true;
				SuspendLayout();

				// Every time anything changes, ensure the lock button caption is correct in case
				// the password changed or the lock state changed (e.g. physical button pressed and ALT-TAB to this app).
				if (currentDevice != null)
				{
					radioButtonAuthentication.Text = currentDevice.AuthenticationControl.Authenticated
						? GatewayBranding.LockUnlock.LockOptionText : GatewayBranding.LockUnlock.UnlockOptionText;

					// Also ensure that the details pane is updated if possible.
					if (GatewayBranding.Appearance.ShowSelectionDetailsInHeader)
					{
						if ((currentOptionControl is AuthenticationControl)
							&& !GatewayBranding.Appearance.ShowApplicationNameForSelection)
						{
							labelDevice.Text = radioButtonAuthentication.Text;
						}
						if (currentOptionControl != null)
						{
							labelCompany.Text = currentOptionControl.HeaderDescription;
						}
						else
						{
							labelCompany.Text = string.Empty;
						}
					}

					// The virtual CD page is useless once the device's setting turns the feature
					// off, so the default page is chosen again.
					if ((currentOptionControl is VirtualCdControl)
						&& !currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdEnabled)
					{
						ShowDeviceControls();
					}
					// Completing initial set-up sets the guard, so the setup page is not shown
					// again right away, and the normal options return.
					if (currentOptionControl is InitialSetupControl)
					{
						autoRunChecked = true;
						flowLayoutPanelOptions.Visible = true;
						ShowDeviceControls();
					}

					// Make sure Logo image is correct
					ShowInitialSetupIfRequired();
				}

				// Ensure device mode is correct
				Application.DoEvents();
				// Called directly rather than queued, so the device list is current before the
				// option states are rechecked below.
				UpdateAfterDeviceChange();

				// Allow now unavailable options to be greyed-out
				CheckOptionState();

				// Show authentication mode instead if auto mode required
				if ((currentOptionControl is ConfigureControl) || (currentOptionControl is ResetControl))
				{
					// All four conditions must hold: a device is selected, its encryption mode is
					// not disabled, it has a password count above zero, and the lock button is
					// visible.
					if ((currentDevice != null)
						&& (currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode
							!= EncryptionBlock.AesEncryptionMode.EncryptionDisabled)
						&& (currentDevice.AuthenticationControl.PasswordCount > 0)
						&& (radioButtonAuthentication.Visible))
					{
						// Encryption enabled without a device password, so can't initialise or reset function.
						// Thus show the authentication page to ask for a device password to be entered
						radioButtonAuthentication.Checked = true;
						checkJustChanged = false;
					}
				}

				ResumeLayout();
			}
			finally
			{
				// Pumps pending messages before changeInProgress is cleared, so queued clicks
				// still see the change as running and the mode toggle stays inactive.
				Application.DoEvents();
				changeInProgress = false;
				Cursor.Current = Cursors.Default;
			}
			// Refresh details pane
			SetDeviceDetails();
		}

		/// <summary>
		/// Differs from the private updateInProgress field. This is true while the current page
		/// suspends rescans or a ResetWaitDialog reports an update, and it blocks page switches and
		/// the mode toggle.
		/// </summary>
		public bool UpdateInProgress
		{
			get
			{
				return ((currentOptionControl != null) && currentOptionControl.SuspendRescan)
				   || ResetWaitDialog.UpdateInProgress;
			}
		}

		/// <summary>
		/// Shows a message only for codes greater than Success, using the branded text for the
		/// numeric code. The icon is Error for a positive number and Information otherwise. The
		/// code is returned unchanged so calls can be chained.
		/// </summary>
		public static BritetorErrorCode CheckAndDisplayError(BritetorErrorCode error)
		{
			if (error > BritetorErrorCode.Success)
			{
				MessageBox(Gateway.Instance,
						   GatewayBranding.ErrorMessages.ErrorMessage((int)error),
						   GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.OK,
						   ((int)error > 0) ? MessageBoxIcon.Error : MessageBoxIcon.Information);
			}
			return error;
		}

		/// <summary>
		/// Show, Normal and BringToFront together bring the form back from the tray or from
		/// minimised. DoEvents first lets pending messages run.
		/// </summary>
		private void RestoreWindow()
		{
			// Ignore requests that occur before the window has been showns
			if (gatewayInitialised)
			{
				Application.DoEvents();
				Show();
				WindowState = FormWindowState.Normal;
				BringToFront();
			}
		}

		/// <summary>
		/// Stores the message before reshowing, so a later restore can recreate the same dialog.
		/// Passing null or empty just hides any current one.
		/// </summary>
		public void ShowWaitDialog(string message)
		{
			lastWaitMessage = message;

			ReshowWaitDialog();
		}

		/// <summary>
		/// Marshals to the UI thread when needed. It always disposes the old dialog first, so at
		/// most one wait dialog exists.
		/// </summary>
		private void ReshowWaitDialog()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(ReshowWaitDialog));
			}
			else
			{
				HideWaitDialog();

				if ((lastWaitMessage != null) && (lastWaitMessage.Length > 0))
				{
					waitDlg = new ResetWaitDialog(lastWaitMessage);
					waitDlg.Show(this);
					// Ensure shown
					Application.DoEvents();
				}

			}
		}

		/// <summary>
		/// Safe to call from any thread and when no dialog is open. DoEvents lets the dialog's area
		/// repaint after it closes.
		/// </summary>
		public void HideWaitDialog()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(HideWaitDialog));
			}
			else
			{
				if (waitDlg != null)
				{
					waitDlg.Hide();
					waitDlg.Dispose();
					waitDlg = null;

					// ensure hidden
					Application.DoEvents();
				}
			}
		}

		private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			RestoreWindow();
		}

		private void toolStripMenuItemShow_Click(object sender, EventArgs e)
		{
			RestoreWindow();
		}

		private void toolStripMenuItemExit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}
						
		/// <summary>
		/// Only a user close or the forced check from Gateway_Shown is intercepted. When
		/// MinimiseOnClose is set, the close is cancelled and the form hides to the tray; other
		/// closes go ahead.
		/// </summary>
		private void Gateway_FormClosing(object sender, FormClosingEventArgs e)
		{
			if ((e.CloseReason == CloseReason.UserClosing) || forceExitCheck)
			{
				// Determine if the application should really be shut down
				if (Properties.Settings.Default.MinimiseOnClose)
				{
					// Minimise to tray instead
					WindowState = FormWindowState.Minimized;
					Hide();
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Opens the device picker only when there are several devices. It appears under the
		/// details label and is centred on it when the picker is wider; for example, a 140-wide
		/// label and a 200-wide picker shift it 30 pixels left.
		/// </summary>
		private void labelDetails_Click(object sender, EventArgs e)
		{
			if (availableDevices.Count > 1)
			{
				DeviceSelection deviceSelection = new DeviceSelection(availableDevices,
					currentDevice,
					labelDetails.Width);
				Point p = labelDetails.Location;
				if (labelDetails.Width < deviceSelection.Width)
				{
					p = new Point(p.X - (deviceSelection.Width - labelDetails.Width) / 2, p.Y);
				}
				deviceSelection.Location = panelDetails.PointToScreen(p);
				deviceSelection.Show(this);
			}
		}

		private void labelDetails_MouseEnter(object sender, EventArgs e)
		{
			if (availableDevices.Count > 1)
			{
				labelDetails.BackColor = GatewayBranding.Appearance.SelectedBackgroundColour;
			}

		}

		private void labelDetails_MouseLeave(object sender, EventArgs e)
		{
			labelDetails.BackColor = Color.Transparent;
		}

		/// <summary>
		/// If the form starts minimised and MinimiseOnClose is set, Application.Exit is raised with
		/// forceExitCheck on. FormClosing then cancels it and hides the form, which cancels the
		/// exit and leaves only the tray icon. In every case RestoreWindow is enabled afterwards.
		/// </summary>
		private void Gateway_Shown(object sender, EventArgs e)
		{
			try
			{
				if (WindowState == FormWindowState.Minimized
					&& Properties.Settings.Default.MinimiseOnClose)
				{
					forceExitCheck = true;
					Application.Exit();
				}
				else
				{
					ShowInitialSetupIfRequired(); // Ensure selected page is logo
				}
			}
			finally
			{
				forceExitCheck = false;
				gatewayInitialised = true;
			}
		}

		/// <summary>
		/// A second instance exits here, once the message loop has started, because the constructor
		/// cannot end the application.
		/// </summary>
		private void Gateway_Load(object sender, EventArgs e)
		{
			if (abortApplication)
			{
				Application.Exit();
			}
			this.Visible = true;
		}

		/// <summary>
		/// Toggles between the authentication page and the rest. From authentication or initial
		/// set-up it goes to settings, with initial set-up suppressed so that page is not replaced.
		/// Otherwise it goes to authentication when the device is encrypted and lock/unlock is
		/// shown and enabled. The hover colour is cleared and reapplied around the switch.
		/// </summary>
		private void pictureBoxModeSelect_Click(object sender, EventArgs e)
		{
			if (ModeSelectionEnabled)
			{
				SuspendLayout();
				pictureBoxModeSelect_MouseLeave(sender, e);
				if (currentOptionControl is AuthenticationControl)
				{
					// Basic functionality is to move back to current page
					disableInitialSetup = true;
					// Checking settings builds its page through CheckedChanged.
					// disableInitialSetup stops the setup page from replacing it.
					radioButtonSettings.Checked = true;
					checkJustChanged = false;
				}
				else if (currentOptionControl is InitialSetupControl)
				{
					// Go to settings page as an initial setup page should not be added.
					disableInitialSetup = true;
					radioButtonSettings.Checked = true;
					// The settings button may already be checked from before set-up. Setting
					// Checked to true again raises no event, so the page is built explicitly.
					optionButtonCheckChanged(radioButtonSettings, e);
					checkJustChanged = false;
				}
				else if ((currentDevice != null) && GatewayLogic.ShowLockUnlock(currentDevice)
					&& DeviceIsEncrypted(currentDevice) && GatewayLogic.LockUnlockEnabled(currentDevice))
				{
					// To avoid an unnecessary auto-selection, specific previous and provide a specific to go to.
					disableInitialSetup = false;
					radioButtonAuthentication.Checked = true;
					checkJustChanged = false;
				}
				EnsureLayoutCorrect();
				pictureBoxModeSelect_MouseEnter(sender, e);
				ResumeLayout();
				Application.DoEvents();
				SetDeviceDetails();
				Invalidate();
			}
		}

		/// <summary>
		/// Ensure that the form size and contents are correctly displayed according to the current page selection
		/// </summary>
		private void EnsureLayoutCorrect()
		{
			// Determine whether the options pane needs displaying
			bool displayOptions = (currentDevice != null) && !(currentOptionControl is InitialSetupControl);
			// In separate lock/unlock mode, the authentication page hides the option bar and uses
			// the branded lock/unlock size. Every other page uses the main size, both divided by
			// DpiScale.
			if (separateLockUnlock)
			{
				// Hide pane when lock unlock only is displayed.
				displayOptions &= !(currentOptionControl is AuthenticationControl);

				// Determine if form size needs amending
				if ((currentOptionControl is AuthenticationControl))
				{
					// Resize form
					this.Size = new Size((int)(GatewayBranding.LockUnlock.LockUnlockSize.Width / DpiScale),
						(int)(GatewayBranding.LockUnlock.LockUnlockSize.Height / DpiScale));
				}
				else
				{
					// Default size always for other screens
					this.Size = new Size((int)(GatewayBranding.Appearance.Size.Width / DpiScale),
						(int)(GatewayBranding.Appearance.Size.Height / DpiScale));
				}
				SetDeviceDetails();
			}

			// Handle lock/unlock mode display
			if (separateLockUnlock)
			{
				// The exit image and settings tooltip are used on the authentication or setup
				// page, and whenever the device cannot be locked. Otherwise the enter image and
				// lock/unlock tooltip are used, and the label shows the lock or unlock text.
				if ((currentOptionControl is InitialSetupControl) || (currentOptionControl is AuthenticationControl)
					|| !DeviceIsEncrypted(currentDevice) || !GatewayLogic.LockUnlockEnabled(currentDevice))
				{
					// Show standard mode selection tool-tip and image
					bool onAuthenticationScreen = (currentOptionControl is AuthenticationControl);
					labelModeDescription.Visible = onAuthenticationScreen
						&& GatewayBranding.LockUnlock.SeparateLockUnlockPromptShown;
					labelModeDescription.Text = onAuthenticationScreen
						? GatewayBranding.LockUnlock.SeparateLockUnlockPrompt : string.Empty;
					SetModeSelectImage(GatewayBranding.LockUnlock.LockExitImage);
					toolTip.SetToolTip(pictureBoxModeSelect,
						ModeSelectionEnabled ? GatewayBranding.LockUnlock.SettingsModeTooltip : string.Empty);
				}
				else
				{
					// Show parameter mode selection tool-tip and image
					bool isAuthenticated = currentDevice.AuthenticationControl.Authenticated;
					bool modeInfoShown = GatewayBranding.LockUnlock.SeparateLockUnlockStateShown;
					labelModeDescription.Visible = modeInfoShown;
					labelModeDescription.Text = modeInfoShown
						? isAuthenticated ? GatewayBranding.LockUnlock.LockOptionText : GatewayBranding.LockUnlock.UnlockOptionText
						: string.Empty;
					SetModeSelectImage(GatewayBranding.LockUnlock.LockEnterImage);
					toolTip.SetToolTip(pictureBoxModeSelect,
						ModeSelectionEnabled ? GatewayBranding.LockUnlock.LockUnlockModeTooltip : string.Empty);
				}
			}

			// The bar is hidden with no device, on the initial setup page, and, in separate mode,
			// on the authentication page.
			flowLayoutPanelOptions.Visible = displayOptions;
		}

		/// <summary>
		/// Sizes the mode panel around the image and places the label under it. For example, a
		/// 48x48 image, a 100-high panel and a 40-wide label give width max(60,40) = 60 and
		/// vertical padding (100-8-48)/2 = 22. The label then sits at left (60-40-4)/2 = 8 and top
		/// 48+22+8 = 78. A null image counts as 0 by 0.
		/// </summary>
		private void SetModeSelectImage(System.Drawing.Image image)
		{
			panelDeviceDetails.SuspendLayout();

			int imageHeight = (image != null) ? image.Height : 0;
			int imageWidth = (image != null) ? image.Width : 0;

			// Setup the images and make sure the area is still square.
			pictureBoxModeSelect.Image = image;
			panelModeSelect.Width = Math.Max(imageWidth + 12, labelModeDescription.Width); // Allow for border and padding
			int topAndBottom = Math.Max(0, (panelModeSelect.Height - 8 - imageHeight) / 2);
			panelModeSelect.Padding = new Padding(0, topAndBottom, 4, topAndBottom);
			labelModeDescription.Left = (panelModeSelect.Width - labelModeDescription.Width - 4) / 2;
			labelModeDescription.Top = imageHeight + topAndBottom + 8;

			panelDeviceDetails.ResumeLayout();
		}

		/// <summary>
		/// The hover highlight appears only when the toggle would act.
		/// </summary>
		private void pictureBoxModeSelect_MouseEnter(object sender, EventArgs e)
		{
			if (ModeSelectionEnabled)
			{
				pictureBoxModeSelect.BackColor = GatewayBranding.Appearance.SelectedBackgroundColour;
			}
		}

		/// <summary>
		/// Returns true if operation can complete AND
		/// 1) The current page is Authentication
		/// OR
		/// 2) The current page is a setup page (fall-back to authentication)
		/// OR
		/// 3) The device is currently un-authenticated (fall-back to authentication)
		/// </summary>
		private bool ModeSelectionEnabled
		{
			// False while the page suspends rescans, a wait dialog updates, or a change is being
			// handled. Otherwise it is true on the authentication or setup page, or for an
			// encrypted device whose lock/unlock is shown and enabled.
			get
			{
				return !(UpdateInProgress || changeInProgress)
					&& ((currentOptionControl is AuthenticationControl)
						|| (currentOptionControl is InitialSetupControl)
						|| ((currentDevice != null) && GatewayLogic.ShowLockUnlock(currentDevice)
							&& DeviceIsEncrypted(currentDevice) && GatewayLogic.LockUnlockEnabled(currentDevice)));
			}
		}


		private void pictureBoxModeSelect_MouseLeave(object sender, EventArgs e)
		{
			pictureBoxModeSelect.BackColor = Color.Transparent;
		}

		#endregion Branding

		private void Gateway_ClientSizeChanged(object sender, EventArgs e)
		{
			// Ensure the details are always redisplayed correctly on resize
			SetDeviceDetails();
		}

		private void Gateway_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				SetDeviceDetails();
			}
		}

		internal void InvalidateOption()
		{
			borderPanelSelectedOption.Invalidate();
		}

		/// <summary>
		/// After a restore, a wait dialog that is still open but hidden is recreated with the
		/// stored message. Any failure is ignored.
		/// </summary>
		private void Gateway_SizeChanged(object sender, EventArgs e)
		{
			if ((WindowState == FormWindowState.Normal) && (waitDlg != null) && !waitDlg.Visible)
			{
				try
				{
					// The wait dialog may have been hidden on restoring the window, so recreate it.
					ReshowWaitDialog();
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// With deselection branded on, clicking the already-checked button replaces its page with
		/// an empty page titled with the app name. The click that just checked it is skipped
		/// through checkJustChanged, which is cleared on every click.
		/// </summary>
		private void optionButtonClick(object sender, EventArgs e)
		{
			OptionButton button = sender as OptionButton;

			// Deselect by showing an empty panel  
			if (GatewayBranding.Appearance.AllowCurrentOptionDeselection
				&& !checkJustChanged
				&& (button != null) && button.Checked)
			{
				OptionControl emptyControl = new OptionControl();
				emptyControl.BackColor = Color.Transparent;
				button.Checked = false;

				AddOptionControl(emptyControl, GatewayBranding.Appearance.TitleBarText);
			}

			checkJustChanged = false;
		}

		// Start with the initial state set so that the user doesn't get taken to a screen she doesn't
		// currently have enough privileges to do anything with.
		private void optionButtonCheckChanged(object sender, EventArgs e)
		{
			// Only a button becoming checked builds a page; the uncheck of the previous button is
			// ignored. While UpdateInProgress is true the switch is ignored, so a page is not
			// replaced mid-operation. Each check builds a new control for the current device, and
			// settings is the only page built without a device.
			if ((sender is OptionButton) && !UpdateInProgress)
			{
				OptionButton button = sender as OptionButton;
				if (button.Checked)
				{
					if (button == radioButtonVirtualCD)
					{
						AddOptionControl(new VirtualCdControl(currentDevice), button.Text);
					}
					else if (button == radioButtonAuthentication)
					{
						AddOptionControl(new AuthenticationControl(currentDevice), button.Text);
					}
					else if (button == radioButtonPasswords)
					{
						AddOptionControl(new PasswordControl(currentDevice), button.Text);
					}
					else if (button == radioButtonSettings)
					{
						AddOptionControl(new AppSettingsControl(), button.Text);
					}
					else if (button == radioButtonConfigure)
					{
						AddOptionControl(new ConfigureControl(currentDevice), button.Text);
					}
					else if (button == radioButtonReset)
					{
						AddOptionControl(new ResetControl(currentDevice), button.Text);
					}

					// Ignore any move now - this is the first move to a valid page.
					checkJustChanged = true;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the container's components, which include the tray icon, its menu and the
			// tooltip. The base class disposes the child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.notifyIcon = new NotifyIcon(this.components);
			this.contextMenuStripNotify = new ContextMenuStrip(this.components);
			this.toolStripMenuItemShow = new ToolStripMenuItem();
			this.toolStripMenuItemExit = new ToolStripMenuItem();
			this.toolTip = new ToolTip(this.components);
			this.borderPanelBackground = new BorderPanel();
			this.panelBody = new Panel();
			this.borderPanelSelectedOption = new BorderPanel();
			this.flowLayoutPanelOptions = new FlowLayoutPanel();
			this.radioButtonAuthentication = new OptionButton();
			this.radioButtonPasswords = new OptionButton();
			this.radioButtonVirtualCD = new OptionButton();
			this.radioButtonSettings = new OptionButton();
			this.radioButtonConfigure = new OptionButton();
			this.radioButtonReset = new OptionButton();
			this.panelUnderLine = new Panel();
			this.panelDeviceDetails = new Panel();
			this.panelDetails = new Panel();
			this.labelDetails = new Label();
			this.labelCompany = new Label();
			this.borderPanelLine = new Panel();
			this.labelDevice = new Label();
			this.pictureBoxDeviceLogo = new PictureBox();
			this.panelModeSelect = new Panel();
			this.labelModeDescription = new Label();
			this.pictureBoxModeSelect = new PictureBox();
			this.borderPanelLargeLogo = new BorderPanel();
			this.pictureBoxLogo = new PictureBox();
			this.contextMenuStripNotify.SuspendLayout();
			this.borderPanelBackground.SuspendLayout();
			this.panelBody.SuspendLayout();
			this.flowLayoutPanelOptions.SuspendLayout();
			this.panelDeviceDetails.SuspendLayout();
			this.panelDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeviceLogo)).BeginInit();
			this.panelModeSelect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxModeSelect)).BeginInit();
			this.borderPanelLargeLogo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenuStrip = this.contextMenuStripNotify;
			this.notifyIcon.Visible = true;
			this.notifyIcon.MouseDoubleClick += new MouseEventHandler(this.notifyIcon_MouseDoubleClick);
			// 
			// contextMenuStripNotify
			// 
			this.contextMenuStripNotify.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemShow,
            this.toolStripMenuItemExit});
			this.contextMenuStripNotify.Name = "contextMenuStripNotify";
			this.contextMenuStripNotify.RenderMode = ToolStripRenderMode.System;
			this.contextMenuStripNotify.ShowImageMargin = false;
			this.contextMenuStripNotify.Size = new System.Drawing.Size(87, 48);
			// 
			// toolStripMenuItemShow
			// 
			this.toolStripMenuItemShow.Name = "toolStripMenuItemShow";
			this.toolStripMenuItemShow.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItemShow.Text = "Show";
			this.toolStripMenuItemShow.Click += new EventHandler(this.toolStripMenuItemShow_Click);
			// 
			// toolStripMenuItemExit
			// 
			this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
			this.toolStripMenuItemExit.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItemExit.Text = "Exit";
			this.toolStripMenuItemExit.Click += new EventHandler(this.toolStripMenuItemExit_Click);
			// 
			// borderPanelBackground
			// 
			this.borderPanelBackground.BorderColour = Color.Transparent;
			this.borderPanelBackground.Controls.Add(this.panelBody);
			this.borderPanelBackground.Controls.Add(this.borderPanelLargeLogo);
			this.borderPanelBackground.Dock = DockStyle.Fill;
			this.borderPanelBackground.Location = new Point(16, 16);
			this.borderPanelBackground.Margin = new Padding(0);
			this.borderPanelBackground.Name = "borderPanelBackground";
			this.borderPanelBackground.ShadeColour = Color.Transparent;
			this.borderPanelBackground.Size = new System.Drawing.Size(812, 268);
			this.borderPanelBackground.TabIndex = 4;
			this.borderPanelBackground.UseShade = false;
			// 
			// panelBody
			// 
			this.panelBody.Controls.Add(this.borderPanelSelectedOption);
			this.panelBody.Controls.Add(this.flowLayoutPanelOptions);
			this.panelBody.Controls.Add(this.panelUnderLine);
			this.panelBody.Controls.Add(this.panelDeviceDetails);
			this.panelBody.Dock = DockStyle.Fill;
			this.panelBody.Location = new Point(250, 0);
			this.panelBody.Name = "panelBody";
			this.panelBody.Size = new System.Drawing.Size(562, 268);
			this.panelBody.TabIndex = 2;
			// 
			// borderPanelSelectedOption
			// 
			this.borderPanelSelectedOption.BackColor = Color.Transparent;
			this.borderPanelSelectedOption.BorderColour = SystemColors.ActiveBorder;
			this.borderPanelSelectedOption.Dock = DockStyle.Fill;
			this.borderPanelSelectedOption.Location = new Point(0, 155);
			this.borderPanelSelectedOption.Name = "borderPanelSelectedOption";
			this.borderPanelSelectedOption.Padding = new Padding(4, 8, 4, 0);
			this.borderPanelSelectedOption.ShadeColour = Color.Transparent;
			this.borderPanelSelectedOption.Size = new System.Drawing.Size(562, 113);
			this.borderPanelSelectedOption.TabIndex = 3;
			this.borderPanelSelectedOption.UseShade = false;
			// 
			// flowLayoutPanelOptions
			// 
			this.flowLayoutPanelOptions.BackColor = Color.Transparent;
			this.flowLayoutPanelOptions.Controls.Add(this.radioButtonAuthentication);
			this.flowLayoutPanelOptions.Controls.Add(this.radioButtonPasswords);
			this.flowLayoutPanelOptions.Controls.Add(this.radioButtonVirtualCD);
			this.flowLayoutPanelOptions.Controls.Add(this.radioButtonSettings);
			this.flowLayoutPanelOptions.Controls.Add(this.radioButtonConfigure);
			this.flowLayoutPanelOptions.Controls.Add(this.radioButtonReset);
			this.flowLayoutPanelOptions.Dock = DockStyle.Top;
			this.flowLayoutPanelOptions.Location = new Point(0, 126);
			this.flowLayoutPanelOptions.Margin = new Padding(0);
			this.flowLayoutPanelOptions.Name = "flowLayoutPanelOptions";
			this.flowLayoutPanelOptions.Size = new System.Drawing.Size(562, 29);
			this.flowLayoutPanelOptions.TabIndex = 3;
			// 
			// radioButtonAuthentication
			// 
			this.radioButtonAuthentication.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonAuthentication.AutoSize = true;
			this.radioButtonAuthentication.FlatStyle = FlatStyle.Flat;
			this.radioButtonAuthentication.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonAuthentication.Location = new Point(0, 0);
			this.radioButtonAuthentication.Margin = new Padding(0);
			this.radioButtonAuthentication.Name = "radioButtonAuthentication";
			this.radioButtonAuthentication.SelectedImage = null;
			this.radioButtonAuthentication.SelectionMargin = 0;
			this.radioButtonAuthentication.Size = new System.Drawing.Size(110, 29);
			this.radioButtonAuthentication.TabIndex = 4;
			this.radioButtonAuthentication.Text = "Authentication";
			this.radioButtonAuthentication.TextAlign = ContentAlignment.MiddleCenter;
			this.radioButtonAuthentication.TextImageRelation = TextImageRelation.TextBeforeImage;
			this.radioButtonAuthentication.Click += new EventHandler(this.optionButtonClick);
			this.radioButtonAuthentication.CheckedChanged += new EventHandler(this.optionButtonCheckChanged);
			// 
			// radioButtonPasswords
			// 
			this.radioButtonPasswords.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonPasswords.AutoSize = true;
			this.radioButtonPasswords.FlatStyle = FlatStyle.Flat;
			this.radioButtonPasswords.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonPasswords.Location = new Point(110, 0);
			this.radioButtonPasswords.Margin = new Padding(0);
			this.radioButtonPasswords.Name = "radioButtonPasswords";
			this.radioButtonPasswords.SelectedImage = null;
			this.radioButtonPasswords.SelectionMargin = 0;
			this.radioButtonPasswords.Size = new System.Drawing.Size(88, 29);
			this.radioButtonPasswords.TabIndex = 5;
			this.radioButtonPasswords.Text = "Passwords";
			this.radioButtonPasswords.TextAlign = ContentAlignment.MiddleCenter;
			this.radioButtonPasswords.TextImageRelation = TextImageRelation.TextBeforeImage;
			this.radioButtonPasswords.Click += new EventHandler(this.optionButtonClick);
			this.radioButtonPasswords.CheckedChanged += new EventHandler(this.optionButtonCheckChanged);
			// 
			// radioButtonVirtualCD
			// 
			this.radioButtonVirtualCD.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonVirtualCD.AutoSize = true;
			this.radioButtonVirtualCD.FlatStyle = FlatStyle.Flat;
			this.radioButtonVirtualCD.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonVirtualCD.Location = new Point(198, 0);
			this.radioButtonVirtualCD.Margin = new Padding(0);
			this.radioButtonVirtualCD.Name = "radioButtonVirtualCD";
			this.radioButtonVirtualCD.SelectedImage = null;
			this.radioButtonVirtualCD.SelectionMargin = 0;
			this.radioButtonVirtualCD.Size = new System.Drawing.Size(83, 29);
			this.radioButtonVirtualCD.TabIndex = 8;
			this.radioButtonVirtualCD.Text = "Virtual CD";
			this.radioButtonVirtualCD.TextAlign = ContentAlignment.MiddleCenter;
			this.radioButtonVirtualCD.TextImageRelation = TextImageRelation.TextBeforeImage;
			this.radioButtonVirtualCD.Click += new EventHandler(this.optionButtonClick);
			this.radioButtonVirtualCD.CheckedChanged += new EventHandler(this.optionButtonCheckChanged);
			// 
			// radioButtonSettings
			// 
			this.radioButtonSettings.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonSettings.AutoSize = true;
			this.radioButtonSettings.FlatStyle = FlatStyle.Flat;
			this.radioButtonSettings.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonSettings.Location = new Point(281, 0);
			this.radioButtonSettings.Margin = new Padding(0);
			this.radioButtonSettings.Name = "radioButtonSettings";
			this.radioButtonSettings.SelectedImage = null;
			this.radioButtonSettings.SelectionMargin = 0;
			this.radioButtonSettings.Size = new System.Drawing.Size(71, 29);
			this.radioButtonSettings.TabIndex = 9;
			this.radioButtonSettings.Text = "Settings";
			this.radioButtonSettings.TextAlign = ContentAlignment.MiddleCenter;
			this.radioButtonSettings.TextImageRelation = TextImageRelation.TextBeforeImage;
			this.radioButtonSettings.Click += new EventHandler(this.optionButtonClick);
			this.radioButtonSettings.CheckedChanged += new EventHandler(this.optionButtonCheckChanged);
			// 
			// radioButtonConfigure
			// 
			this.radioButtonConfigure.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonConfigure.AutoSize = true;
			this.radioButtonConfigure.FlatStyle = FlatStyle.Flat;
			this.radioButtonConfigure.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonConfigure.Location = new Point(352, 0);
			this.radioButtonConfigure.Margin = new Padding(0);
			this.radioButtonConfigure.Name = "radioButtonConfigure";
			this.radioButtonConfigure.SelectedImage = null;
			this.radioButtonConfigure.SelectionMargin = 0;
			this.radioButtonConfigure.Size = new System.Drawing.Size(104, 29);
			this.radioButtonConfigure.TabIndex = 11;
			this.radioButtonConfigure.Text = "Configuration";
			this.radioButtonConfigure.TextAlign = ContentAlignment.MiddleCenter;
			this.radioButtonConfigure.TextImageRelation = TextImageRelation.TextBeforeImage;
			this.radioButtonConfigure.Click += new EventHandler(this.optionButtonClick);
			this.radioButtonConfigure.CheckedChanged += new EventHandler(this.optionButtonCheckChanged);
			// 
			// radioButtonReset
			// 
			this.radioButtonReset.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonReset.AutoSize = true;
			this.radioButtonReset.FlatStyle = FlatStyle.Flat;
			this.radioButtonReset.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonReset.Location = new Point(456, 0);
			this.radioButtonReset.Margin = new Padding(0);
			this.radioButtonReset.Name = "radioButtonReset";
			this.radioButtonReset.SelectedImage = null;
			this.radioButtonReset.SelectionMargin = 0;
			this.radioButtonReset.Size = new System.Drawing.Size(104, 29);
			this.radioButtonReset.TabIndex = 11;
			this.radioButtonReset.Text = "Configuration";
			this.radioButtonReset.TextAlign = ContentAlignment.MiddleCenter;
			this.radioButtonReset.TextImageRelation = TextImageRelation.TextBeforeImage;
			this.radioButtonReset.Click += new EventHandler(this.optionButtonClick);
			this.radioButtonReset.CheckedChanged += new EventHandler(this.optionButtonCheckChanged);
			// 
			// panelUnderLine
			// 
			this.panelUnderLine.Dock = DockStyle.Top;
			this.panelUnderLine.Location = new Point(0, 124);
			this.panelUnderLine.Name = "panelUnderLine";
			this.panelUnderLine.Size = new System.Drawing.Size(562, 2);
			this.panelUnderLine.TabIndex = 5;
			// 
			// panelDeviceDetails
			// 
			this.panelDeviceDetails.BackColor = Color.Transparent;
			this.panelDeviceDetails.BackgroundImageLayout = ImageLayout.Zoom;
			this.panelDeviceDetails.Controls.Add(this.panelDetails);
			this.panelDeviceDetails.Controls.Add(this.labelCompany);
			this.panelDeviceDetails.Controls.Add(this.borderPanelLine);
			this.panelDeviceDetails.Controls.Add(this.labelDevice);
			this.panelDeviceDetails.Controls.Add(this.pictureBoxDeviceLogo);
			this.panelDeviceDetails.Controls.Add(this.panelModeSelect);
			this.panelDeviceDetails.Dock = DockStyle.Top;
			this.panelDeviceDetails.Location = new Point(0, 0);
			this.panelDeviceDetails.Margin = new Padding(0);
			this.panelDeviceDetails.Name = "panelDeviceDetails";
			this.panelDeviceDetails.Padding = new Padding(0, 16, 0, 8);
			this.panelDeviceDetails.Size = new System.Drawing.Size(562, 124);
			this.panelDeviceDetails.TabIndex = 1;
			// 
			// panelDetails
			// 
			this.panelDetails.Controls.Add(this.labelDetails);
			this.panelDetails.Dock = DockStyle.Fill;
			this.panelDetails.Location = new Point(0, 84);
			this.panelDetails.Name = "panelDetails";
			this.panelDetails.Padding = new Padding(16, 6, 8, 0);
			this.panelDetails.Size = new System.Drawing.Size(352, 32);
			this.panelDetails.TabIndex = 5;
			// 
			// labelDetails
			// 
			this.labelDetails.AutoSize = true;
			this.labelDetails.BackColor = Color.Transparent;
			this.labelDetails.ImageAlign = ContentAlignment.MiddleRight;
			this.labelDetails.Location = new Point(16, 6);
			this.labelDetails.Margin = new Padding(0);
			this.labelDetails.Name = "labelDetails";
			this.labelDetails.Size = new System.Drawing.Size(74, 13);
			this.labelDetails.TabIndex = 3;
			this.labelDetails.Text = "Device details";
			this.labelDetails.TextAlign = ContentAlignment.MiddleLeft;
			this.labelDetails.MouseLeave += new EventHandler(this.labelDetails_MouseLeave);
			this.labelDetails.Click += new EventHandler(this.labelDetails_Click);
			this.labelDetails.MouseEnter += new EventHandler(this.labelDetails_MouseEnter);
			// 
			// labelCompany
			// 
			this.labelCompany.BackColor = Color.Transparent;
			this.labelCompany.Dock = DockStyle.Top;
			this.labelCompany.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.labelCompany.Location = new Point(0, 50);
			this.labelCompany.Name = "labelCompany";
			this.labelCompany.Padding = new Padding(16, 0, 8, 0);
			this.labelCompany.Size = new System.Drawing.Size(352, 34);
			this.labelCompany.TabIndex = 2;
			this.labelCompany.Text = "Company name";
			this.labelCompany.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// borderPanelLine
			// 
			this.borderPanelLine.Dock = DockStyle.Top;
			this.borderPanelLine.Location = new Point(0, 48);
			this.borderPanelLine.Name = "borderPanelLine";
			this.borderPanelLine.Size = new System.Drawing.Size(352, 2);
			this.borderPanelLine.TabIndex = 4;
			// 
			// labelDevice
			// 
			this.labelDevice.BackColor = Color.Transparent;
			this.labelDevice.Dock = DockStyle.Top;
			this.labelDevice.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelDevice.Location = new Point(0, 16);
			this.labelDevice.Name = "labelDevice";
			this.labelDevice.Padding = new Padding(16, 0, 8, 0);
			this.labelDevice.Size = new System.Drawing.Size(352, 32);
			this.labelDevice.TabIndex = 1;
			this.labelDevice.Text = "Device name";
			this.labelDevice.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// pictureBoxDeviceLogo
			// 
			this.pictureBoxDeviceLogo.BackColor = SystemColors.Control;
			this.pictureBoxDeviceLogo.BackgroundImageLayout = ImageLayout.Zoom;
			this.pictureBoxDeviceLogo.Dock = DockStyle.Right;
			this.pictureBoxDeviceLogo.Location = new Point(352, 16);
			this.pictureBoxDeviceLogo.Name = "pictureBoxDeviceLogo";
			this.pictureBoxDeviceLogo.Size = new System.Drawing.Size(110, 100);
			this.pictureBoxDeviceLogo.TabIndex = 0;
			this.pictureBoxDeviceLogo.TabStop = false;
			// 
			// panelModeSelect
			// 
			this.panelModeSelect.Controls.Add(this.labelModeDescription);
			this.panelModeSelect.Controls.Add(this.pictureBoxModeSelect);
			this.panelModeSelect.Dock = DockStyle.Right;
			this.panelModeSelect.Location = new Point(462, 16);
			this.panelModeSelect.Name = "panelModeSelect";
			this.panelModeSelect.Size = new System.Drawing.Size(100, 100);
			this.panelModeSelect.TabIndex = 7;
			this.panelModeSelect.Visible = false;
			// 
			// labelModeDescription
			// 
			this.labelModeDescription.AutoSize = true;
			this.labelModeDescription.BackColor = Color.Red;
			this.labelModeDescription.FlatStyle = FlatStyle.Flat;
			this.labelModeDescription.Location = new Point(29, 7);
			this.labelModeDescription.Name = "labelModeDescription";
			this.labelModeDescription.Size = new System.Drawing.Size(34, 13);
			this.labelModeDescription.TabIndex = 7;
			this.labelModeDescription.Text = "Mode";
			this.labelModeDescription.TextAlign = ContentAlignment.MiddleCenter;
			this.labelModeDescription.Visible = false;
			// 
			// pictureBoxModeSelect
			// 
			this.pictureBoxModeSelect.BackColor = SystemColors.Control;
			this.pictureBoxModeSelect.BackgroundImageLayout = ImageLayout.Center;
			this.pictureBoxModeSelect.Dock = DockStyle.Fill;
			this.pictureBoxModeSelect.Location = new Point(0, 0);
			this.pictureBoxModeSelect.Name = "pictureBoxModeSelect";
			this.pictureBoxModeSelect.Size = new System.Drawing.Size(100, 100);
			this.pictureBoxModeSelect.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBoxModeSelect.TabIndex = 6;
			this.pictureBoxModeSelect.TabStop = false;
			this.pictureBoxModeSelect.MouseLeave += new EventHandler(this.pictureBoxModeSelect_MouseLeave);
			this.pictureBoxModeSelect.Click += new EventHandler(this.pictureBoxModeSelect_Click);
			this.pictureBoxModeSelect.MouseEnter += new EventHandler(this.pictureBoxModeSelect_MouseEnter);
			// 
			// borderPanelLargeLogo
			// 
			this.borderPanelLargeLogo.BackColor = Color.Transparent;
			this.borderPanelLargeLogo.BorderColour = Color.Red;
			this.borderPanelLargeLogo.Controls.Add(this.pictureBoxLogo);
			this.borderPanelLargeLogo.Dock = DockStyle.Left;
			this.borderPanelLargeLogo.Location = new Point(0, 0);
			this.borderPanelLargeLogo.Margin = new Padding(0);
			this.borderPanelLargeLogo.Name = "borderPanelLargeLogo";
			this.borderPanelLargeLogo.Padding = new Padding(1);
			this.borderPanelLargeLogo.ShadeColour = Color.Transparent;
			this.borderPanelLargeLogo.Size = new System.Drawing.Size(250, 268);
			this.borderPanelLargeLogo.TabIndex = 3;
			this.borderPanelLargeLogo.UseShade = false;
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.BackgroundImageLayout = ImageLayout.Center;
			this.pictureBoxLogo.Dock = DockStyle.Fill;
			this.pictureBoxLogo.Location = new Point(1, 1);
			this.pictureBoxLogo.Margin = new Padding(0);
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new System.Drawing.Size(248, 266);
			this.pictureBoxLogo.TabIndex = 1;
			this.pictureBoxLogo.TabStop = false;
			// 
			// Gateway
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(844, 300);
			this.Controls.Add(this.borderPanelBackground);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Gateway";
			this.Padding = new Padding(16);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Gateway External Disk Utility";
			this.Load += new EventHandler(this.Gateway_Load);
			this.ClientSizeChanged += new EventHandler(this.Gateway_ClientSizeChanged);
			this.SizeChanged += new EventHandler(this.Gateway_SizeChanged);
			this.Shown += new EventHandler(this.Gateway_Shown);
			this.VisibleChanged += new EventHandler(this.Gateway_VisibleChanged);
			this.FormClosing += new FormClosingEventHandler(this.Gateway_FormClosing);
			this.contextMenuStripNotify.ResumeLayout(false);
			this.borderPanelBackground.ResumeLayout(false);
			this.panelBody.ResumeLayout(false);
			this.flowLayoutPanelOptions.ResumeLayout(false);
			this.flowLayoutPanelOptions.PerformLayout();
			this.panelDeviceDetails.ResumeLayout(false);
			this.panelDetails.ResumeLayout(false);
			this.panelDetails.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeviceLogo)).EndInit();
			this.panelModeSelect.ResumeLayout(false);
			this.panelModeSelect.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxModeSelect)).EndInit();
			this.borderPanelLargeLogo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
