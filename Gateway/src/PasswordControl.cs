/*
 * A Windows Forms options page that modifies, adds or deletes passwords on one device through its
 * AuthenticationControl, with labels, visible buttons, fonts and length limits all taken from
 * GatewayBranding.Passwords and GatewayBranding.Appearance. The public constructor builds the
 * layout, sizes buttons and text boxes, and finally checks one option, which raises
 * optionCheckChanged to choose the description and the visible input panels. When the device still
 * needs password initialisation, an InitialiseAuthenticationControl covers the page until its
 * EncryptionInitialised event swaps the normal content back in. Apply, or Return in any password
 * box, validates the input, sends one device call, then refreshes the count label and which
 * options are enabled.
 */
using System;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
	/// <summary>
	/// Shows a setup panel in place of the password options until the device's passwords have been
	/// initialised.
	/// </summary>
	public class PasswordControl : OptionControl
	{
		#region UI Definition
		private System.ComponentModel.IContainer components;
		private Panel panelContent;
		private OptionButton buttonModify;
		private OptionButton buttonDelete;
		private OptionButton buttonAdd;
		private Label labelPasswordCount;
		private Panel panelConfirm;
		private Panel panelNew;
		private Panel panelExisting;
		private WarningControl warningControl;
		private FlowLayoutPanel flowLayoutPanelTop;
		private Label labelDescription;
		private Label labelExisting;
		private TextBox textBoxExistingPassword;
		private Label labelNewPassword;
		private TextBox textBoxNewPassword;
		private TextBox textBoxReenter;
		private Label labelReenter;
		private Panel panelBottom;
		private SelectionButton buttonApply;
		private InitialiseAuthenticationControl initialiseControl;

		/// <summary>
		/// Disposes the components container only on an explicit dispose, then lets the base class
		/// release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.panelContent = new Panel();
			this.panelBottom = new Panel();
			this.buttonApply = new SelectionButton();
			this.warningControl = new WarningControl();
			this.panelConfirm = new Panel();
			this.textBoxReenter = new TextBox();
			this.labelReenter = new Label();
			this.panelNew = new Panel();
			this.labelNewPassword = new Label();
			this.textBoxNewPassword = new TextBox();
			this.panelExisting = new Panel();
			this.labelExisting = new Label();
			this.textBoxExistingPassword = new TextBox();
			this.labelPasswordCount = new Label();
			this.labelDescription = new Label();
			this.flowLayoutPanelTop = new FlowLayoutPanel();
			this.buttonModify = new OptionButton();
			this.buttonAdd = new OptionButton();
			this.buttonDelete = new OptionButton();
			this.panelContent.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.panelConfirm.SuspendLayout();
			this.panelNew.SuspendLayout();
			this.panelExisting.SuspendLayout();
			this.flowLayoutPanelTop.SuspendLayout();
			this.SuspendLayout();
			this.panelContent.Controls.Add(this.panelBottom);
			this.panelContent.Controls.Add(this.warningControl);
			this.panelContent.Controls.Add(this.panelConfirm);
			this.panelContent.Controls.Add(this.panelNew);
			this.panelContent.Controls.Add(this.panelExisting);
			this.panelContent.Controls.Add(this.labelPasswordCount);
			this.panelContent.Controls.Add(this.labelDescription);
			this.panelContent.Controls.Add(this.flowLayoutPanelTop);
			this.panelContent.Dock = DockStyle.Fill;
			this.panelContent.Location = new System.Drawing.Point(0, 0);
			this.panelContent.Margin = new Padding(0);
			this.panelContent.Name = "panelContent";
			this.panelContent.Size = new System.Drawing.Size(431, 239);
			this.panelContent.TabIndex = 4;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.buttonApply);
			this.panelBottom.Dock = DockStyle.Fill;
			this.panelBottom.Location = new System.Drawing.Point(0, 197);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(431, 42);
			this.panelBottom.TabIndex = 17;
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
			this.buttonApply.AutoSize = true;
			this.buttonApply.Location = new System.Drawing.Point(333, 10);
			this.buttonApply.Margin = new Padding(0);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 23);
			this.buttonApply.TabIndex = 17;
			this.buttonApply.Text = "App";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// warningControl
			// 
			this.warningControl.BackColor = System.Drawing.Color.Transparent;
			this.warningControl.Dock = DockStyle.Top;
			this.warningControl.Location = new System.Drawing.Point(0, 159);
			this.warningControl.Name = "warningControl";
			this.warningControl.Padding = new Padding(0, 8, 0, 0);
			this.warningControl.Size = new System.Drawing.Size(431, 38);
			this.warningControl.TabIndex = 16;
			// 
			// panelConfirm
			// 
			this.panelConfirm.Controls.Add(this.textBoxReenter);
			this.panelConfirm.Controls.Add(this.labelReenter);
			this.panelConfirm.Dock = DockStyle.Top;
			this.panelConfirm.Location = new System.Drawing.Point(0, 135);
			this.panelConfirm.Name = "panelConfirm";
			this.panelConfirm.Size = new System.Drawing.Size(431, 24);
			this.panelConfirm.TabIndex = 3;
			// 
			// textBoxReenter
			// 
			this.textBoxReenter.Location = new System.Drawing.Point(63, 1);
			this.textBoxReenter.Name = "textBoxReenter";
			this.textBoxReenter.PasswordChar = '*';
			this.textBoxReenter.Size = new System.Drawing.Size(245, 20);
			this.textBoxReenter.TabIndex = 9;
			this.textBoxReenter.UseSystemPasswordChar = true;
			this.textBoxReenter.KeyPress += new KeyPressEventHandler(textKeyPress);
			// 
			// labelReenter
			// 
			this.labelReenter.AutoSize = true;
			this.labelReenter.Dock = DockStyle.Left;
			this.labelReenter.Location = new System.Drawing.Point(0, 0);
			this.labelReenter.Name = "labelReenter";
			this.labelReenter.Padding = new Padding(0, 4, 0, 0);
			this.labelReenter.Size = new System.Drawing.Size(48, 17);
			this.labelReenter.TabIndex = 10;
			this.labelReenter.Text = "Re-enter";
			this.labelReenter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelNew
			// 
			this.panelNew.Controls.Add(this.labelNewPassword);
			this.panelNew.Controls.Add(this.textBoxNewPassword);
			this.panelNew.Dock = DockStyle.Top;
			this.panelNew.Location = new System.Drawing.Point(0, 105);
			this.panelNew.Name = "panelNew";
			this.panelNew.Size = new System.Drawing.Size(431, 30);
			this.panelNew.TabIndex = 2;
			// 
			// labelNewPassword
			// 
			this.labelNewPassword.AutoSize = true;
			this.labelNewPassword.Dock = DockStyle.Left;
			this.labelNewPassword.Location = new System.Drawing.Point(0, 0);
			this.labelNewPassword.Name = "labelNewPassword";
			this.labelNewPassword.Padding = new Padding(0, 4, 0, 0);
			this.labelNewPassword.Size = new System.Drawing.Size(29, 17);
			this.labelNewPassword.TabIndex = 9;
			this.labelNewPassword.Text = "New";
			this.labelNewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxNewPassword
			// 
			this.textBoxNewPassword.Location = new System.Drawing.Point(63, 2);
			this.textBoxNewPassword.Name = "textBoxNewPassword";
			this.textBoxNewPassword.PasswordChar = '*';
			this.textBoxNewPassword.Size = new System.Drawing.Size(245, 20);
			this.textBoxNewPassword.TabIndex = 8;
			this.textBoxNewPassword.UseSystemPasswordChar = true;
			this.textBoxNewPassword.KeyPress += new KeyPressEventHandler(textKeyPress);
			// 
			// panelExisting
			// 
			this.panelExisting.Controls.Add(this.labelExisting);
			this.panelExisting.Controls.Add(this.textBoxExistingPassword);
			this.panelExisting.Dock = DockStyle.Top;
			this.panelExisting.Location = new System.Drawing.Point(0, 75);
			this.panelExisting.Name = "panelExisting";
			this.panelExisting.Size = new System.Drawing.Size(431, 30);
			this.panelExisting.TabIndex = 1;
			// 
			// labelExisting
			// 
			this.labelExisting.AutoSize = true;
			this.labelExisting.Dock = DockStyle.Left;
			this.labelExisting.Location = new System.Drawing.Point(0, 0);
			this.labelExisting.Name = "labelExisting";
			this.labelExisting.Padding = new Padding(0, 4, 0, 0);
			this.labelExisting.Size = new System.Drawing.Size(43, 17);
			this.labelExisting.TabIndex = 13;
			this.labelExisting.Text = "Existing";
			this.labelExisting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxExistingPassword
			// 
			this.textBoxExistingPassword.Location = new System.Drawing.Point(63, 2);
			this.textBoxExistingPassword.Name = "textBoxExistingPassword";
			this.textBoxExistingPassword.PasswordChar = '*';
			this.textBoxExistingPassword.Size = new System.Drawing.Size(245, 20);
			this.textBoxExistingPassword.TabIndex = 0;
			this.textBoxExistingPassword.UseSystemPasswordChar = true;
			this.textBoxExistingPassword.KeyPress += new KeyPressEventHandler(textKeyPress);
			// 
			// labelPasswordCount
			// 
			this.labelPasswordCount.AutoSize = true;
			this.labelPasswordCount.Dock = DockStyle.Top;
			this.labelPasswordCount.Location = new System.Drawing.Point(0, 54);
			this.labelPasswordCount.Name = "labelPasswordCount";
			this.labelPasswordCount.Padding = new Padding(0, 0, 0, 8);
			this.labelPasswordCount.Size = new System.Drawing.Size(83, 21);
			this.labelPasswordCount.TabIndex = 8;
			this.labelPasswordCount.Text = "Password count";
			this.labelPasswordCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Dock = DockStyle.Top;
			this.labelDescription.Location = new System.Drawing.Point(0, 25);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Padding = new Padding(0, 8, 0, 8);
			this.labelDescription.Size = new System.Drawing.Size(80, 29);
			this.labelDescription.TabIndex = 4;
			this.labelDescription.Text = "Add description";
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// flowLayoutPanelTop
			// 
			this.flowLayoutPanelTop.AutoSize = true;
			this.flowLayoutPanelTop.Controls.Add(this.buttonModify);
			this.flowLayoutPanelTop.Controls.Add(this.buttonAdd);
			this.flowLayoutPanelTop.Controls.Add(this.buttonDelete);
			this.flowLayoutPanelTop.Dock = DockStyle.Top;
			this.flowLayoutPanelTop.FlowDirection = FlowDirection.TopDown;
			this.flowLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanelTop.Name = "flowLayoutPanelTop";
			this.flowLayoutPanelTop.Padding = new Padding(0, 0, 8, 0);
			this.flowLayoutPanelTop.Size = new System.Drawing.Size(431, 25);
			this.flowLayoutPanelTop.TabIndex = 0;
			// 
			// buttonModify
			// 
			this.buttonModify.Appearance = Appearance.Button;
			this.buttonModify.AutoSize = true;
			this.buttonModify.FlatStyle = FlatStyle.Flat;
			this.buttonModify.Location = new System.Drawing.Point(0, 0);
			this.buttonModify.Margin = new Padding(0);
			this.buttonModify.MinimumSize = new System.Drawing.Size(64, 0);
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.SelectedImage = null;
			this.buttonModify.SelectionMargin = 0;
			this.buttonModify.Size = new System.Drawing.Size(64, 25);
			this.buttonModify.TabIndex = 0;
			this.buttonModify.Text = "M";
			this.buttonModify.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonModify.CheckedChanged += new System.EventHandler(this.optionCheckChanged);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Appearance = Appearance.Button;
			this.buttonAdd.AutoSize = true;
			this.buttonAdd.FlatStyle = FlatStyle.Flat;
			this.buttonAdd.Location = new System.Drawing.Point(64, 0);
			this.buttonAdd.Margin = new Padding(0);
			this.buttonAdd.MinimumSize = new System.Drawing.Size(64, 0);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.SelectedImage = null;
			this.buttonAdd.SelectionMargin = 0;
			this.buttonAdd.Size = new System.Drawing.Size(64, 25);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "A";
			this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonAdd.CheckedChanged += new System.EventHandler(this.optionCheckChanged);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Appearance = Appearance.Button;
			this.buttonDelete.AutoSize = true;
			this.buttonDelete.FlatStyle = FlatStyle.Flat;
			this.buttonDelete.Location = new System.Drawing.Point(128, 0);
			this.buttonDelete.Margin = new Padding(0);
			this.buttonDelete.MinimumSize = new System.Drawing.Size(64, 0);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.SelectedImage = null;
			this.buttonDelete.SelectionMargin = 0;
			this.buttonDelete.Size = new System.Drawing.Size(64, 25);
			this.buttonDelete.TabIndex = 2;
			this.buttonDelete.Text = "D";
			this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonDelete.CheckedChanged += new System.EventHandler(this.optionCheckChanged);
			// 
			// PasswordControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panelContent);
			this.Name = "PasswordControl";
			this.Size = new System.Drawing.Size(431, 239);
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			this.panelConfirm.ResumeLayout(false);
			this.panelConfirm.PerformLayout();
			this.panelNew.ResumeLayout(false);
			this.panelNew.PerformLayout();
			this.panelExisting.ResumeLayout(false);
			this.panelExisting.PerformLayout();
			this.flowLayoutPanelTop.ResumeLayout(false);
			this.flowLayoutPanelTop.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The device that supplies the password count and maximum and receives every password
		/// operation; it is set once, in the public constructor.
		/// </summary>
		private BritetorDevice currentDevice;

		/// <summary>
		/// Only builds the designer controls; the public constructor chains here so every control
		/// exists before branding text and sizes are applied.
		/// </summary>
		private PasswordControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Buttons are examined Delete, Add, then Modify, so the last visible one checked is Modify
		/// if shown, else Add, else Delete.
		/// </summary>
		public PasswordControl(BritetorDevice device)
			: this()
		{
			currentDevice = device;

			// Paired with ResumeLayout at the end, so the many text, size and visibility changes
			// below produce a single layout pass.
			this.SuspendLayout();
			Font = Gateway.GatewayBranding.Appearance.DefaultFont;
			labelDescription.Font = Gateway.GatewayBranding.Appearance.TitleFont;
			buttonApply.Enabled = false;

			// Runs before the options are configured; panelContent may already be hidden here but
			// is still fully set up below, so it is ready when initialisation finishes.
			CheckAndShowInitialise();

			RadioButton checkRadioButton = null;
			int optionsCount = 0;

			buttonDelete.Visible = Gateway.GatewayBranding.Passwords.ShowDeletePassword;
			if (Gateway.GatewayBranding.Passwords.ShowDeletePassword)
			{
				buttonDelete.Text = Gateway.GatewayBranding.Passwords.DeletePasswordButton;
				checkRadioButton = buttonDelete;
				++optionsCount;
			}
			else
			{
				// Empty text lets the auto-sized hidden button shrink to its 64 px minimum, so it
				// cannot widen the shared button width.
				buttonDelete.Text = string.Empty;
			}
			buttonAdd.Visible = Gateway.GatewayBranding.Passwords.ShowAddPassword;
			if (Gateway.GatewayBranding.Passwords.ShowAddPassword)
			{
				buttonAdd.Text = Gateway.GatewayBranding.Passwords.AddPasswordButton;
				checkRadioButton = buttonAdd;
				++optionsCount;
			}
			else
			{
				buttonAdd.Text = string.Empty;
			}
			buttonModify.Visible = Gateway.GatewayBranding.Passwords.ShowModifyPassword;
			if (Gateway.GatewayBranding.Passwords.ShowModifyPassword)
			{
				buttonModify.Text = Gateway.GatewayBranding.Passwords.ModifyPasswordButton;
				checkRadioButton = buttonModify;
				++optionsCount;
			}
			else
			{
				buttonModify.Text = string.Empty;
			}
			labelExisting.Text = Gateway.GatewayBranding.Passwords.EnterExistingPassword;
			labelNewPassword.Text = Gateway.GatewayBranding.Passwords.EnterNewPassword;
			labelReenter.Text = Gateway.GatewayBranding.Passwords.ReenterPassword;

			// A single option needs no selector, so the button strip is hidden.
			flowLayoutPanelTop.Visible = (optionsCount > 1); // If less than two lose this control

			warningControl.InitialiseControls(Gateway.GatewayBranding.Appearance.ShowWarningImage, Gateway.GatewayBranding.Appearance.WarningImage, Gateway.GatewayBranding.Appearance.WarningFont, Gateway.GatewayBranding.Passwords.PasswordFooter);

			DisplayPasswordCount();
			EnableOptions();

			// Widest button plus 4, fixed by turning AutoSize off so all three stay equal, e.g.
			// 64, 70 and 80 give 84.
			int buttonWidth = Math.Max(Math.Max(buttonAdd.Width, buttonDelete.Width), buttonModify.Width) + 4;
			buttonAdd.AutoSize = buttonDelete.AutoSize = buttonModify.AutoSize = false;
			buttonAdd.Width = buttonDelete.Width = buttonModify.Width = buttonWidth;

			// Text boxes line up 8 px right of the widest label.
			int newBoxLeft = Math.Max(Math.Max(labelExisting.Right, labelNewPassword.Right), labelReenter.Right) + 8;
			textBoxExistingPassword.Left = textBoxNewPassword.Left = textBoxReenter.Left = newBoxLeft;
			// Box width is the space left minus a 16 px margin, capped by PasswordBoxWidth; e.g.
			// 431 - 71 - 16 = 344 against 256 gives 256.
			textBoxExistingPassword.Width = textBoxNewPassword.Width = textBoxReenter.Width = PasswordBoxWidth(panelContent.Width - newBoxLeft - 16, textBoxReenter.Height);

			buttonApply.Text = Gateway.GatewayBranding.Appearance.ApplyButtonText;
			// Right-aligns Apply 8 px from the panel edge, e.g. width 75 gives Left = 431 - 75 - 8
			// = 348.
			buttonApply.Left = panelContent.Width - buttonApply.Width - 8;
			buttonApply.Enabled = true;
			buttonDelete.AutoSize = buttonAdd.AutoSize = buttonModify.AutoSize = false;
			// With AutoSize off, the three option buttons keep this fixed height of 26 regardless
			// of their text.
			buttonDelete.Height = buttonAdd.Height = buttonModify.Height = 26;

			// Checking a button raises optionCheckChanged, which sets the description and which
			// panels show.
			if (null != checkRadioButton)
			{
				checkRadioButton.Checked = true;
			}
			ResumeLayout();
		}

		/// <summary>
		/// Width allowed for the maximum password length, capped at maxWidth; e.g. length 32 and
		/// height 20 give 32 * 20 / 2.5 = 256. The float cast keeps the fraction.
		/// </summary>
		public static int PasswordBoxWidth(int maxWidth, int height)
		{
			// The int cast truncates, e.g. length 33 and height 20 give 264 exactly, while a
			// non-integral product is rounded down.
			return Math.Min(maxWidth, (int)((float)Gateway.GatewayBranding.Passwords.MaximumPasswordLength * height / 2.5F));
		}

		/// <summary>
		/// While initialisation is pending the normal content stays hidden and the setup control
		/// fills the panel.
		/// </summary>
		private void CheckAndShowInitialise()
		{
			// The gateway logic decides from the device whether initialisation is still pending;
			// when it is not, nothing is added and panelContent stays visible.
			if (Gateway.GatewayLogic.PasswordsRequireInitialisation(currentDevice))
			{
				panelContent.Visible = false;

				initialiseControl = new InitialiseAuthenticationControl(currentDevice);
				initialiseControl.FormatOnInitialise = true;
				initialiseControl.Dock = DockStyle.Fill;
				// This subscription is the only path back to the normal content once setup
				// completes.
				initialiseControl.EncryptionInitialised += new EventHandler(initialiseControl_EncryptionInitialised);
				Controls.Add(initialiseControl);
			}
		}

		/// <summary>
		/// Header text for the options host, read from branding on each access.
		/// </summary>
		public override string HeaderDescription
		{
			get { return Gateway.GatewayBranding.Passwords.PasswordDescription; }
		}

		/// <summary>
		/// The count template receives the current count and the maximum. Trimming lets a blank or
		/// whitespace-only template hide the label.
		/// </summary>
		private void DisplayPasswordCount()
		{
			// With ShowPasswordCount off the text is empty, so the label is hidden; e.g. a
			// template "{0} of {1}" with 3 passwords and a maximum of 8 shows "3 of 8".
			string passwordCount = Gateway.GatewayBranding.Passwords.ShowPasswordCount ?
				string.Format(Gateway.GatewayBranding.Passwords.PasswordCount, currentDevice.AuthenticationControl.PasswordCount.ToString(), currentDevice.AuthenticationControl.MaxNumPasswords.ToString()) : string.Empty;
			labelPasswordCount.Text = passwordCount.Trim();
			labelPasswordCount.Visible = (labelPasswordCount.Text.Length > 0);
		}

		/// <summary>
		/// Recomputed after every operation and after initialisation; e.g. count 1 of 4 disables
		/// Delete and enables Add, count 4 of 4 enables Delete and disables Add. Modify is never
		/// disabled here.
		/// </summary>
		private void EnableOptions()
		{
			// Delete needs more than one password, so the last one cannot be removed here; Add
			// needs room below the maximum.
			buttonDelete.Enabled = currentDevice.AuthenticationControl.PasswordCount > 1;
			buttonAdd.Enabled = currentDevice.AuthenticationControl.PasswordCount < currentDevice.AuthenticationControl.MaxNumPasswords;
		}

		/// <summary>
		/// Checks matching first, then an inclusive length range; the first failure shows its
		/// message and returns false.
		/// </summary>
		public static bool ValidatePassword(string password, string checkPassword)
		{
			if (password != checkPassword)
			{
				// Message boxes are owned by Gateway.Instance and titled with the branding title
				// bar text.
				Gateway.MessageBox(Gateway.Instance, Gateway.GatewayBranding.Passwords.PasswordsNotMatch, Gateway.GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// Both limits are inclusive; e.g. with 6 and 32, lengths 6 and 32 pass while 5 and 33
			// fail.
			int passwordLength = password.Length;
			if ((passwordLength < Gateway.GatewayBranding.Passwords.MinimumPasswordLength) || (passwordLength > Gateway.GatewayBranding.Passwords.MaximumPasswordLength))
			{
				Gateway.MessageBox(Gateway.Instance, string.Format(Gateway.GatewayBranding.Passwords.InvalidLengthError, Gateway.GatewayBranding.Passwords.MinimumPasswordLength, Gateway.GatewayBranding.Passwords.MaximumPasswordLength), Gateway.GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private void initialiseControl_EncryptionInitialised(object sender, EventArgs e)
		{
			// Reveals the options and refreshes count and buttons, because initialisation changes
			// the device's passwords.
			initialiseControl.EncryptionInitialised -= new EventHandler(initialiseControl_EncryptionInitialised);
			Controls.Remove(initialiseControl);

			panelContent.Visible = true;
			DisplayPasswordCount();
			EnableOptions();

			// Called last, after the count and options have been refreshed.
			OnChangeMade();
		}

		private void optionCheckChanged(object sender, EventArgs e)
		{
			// The cast yields null for a sender that is not a RadioButton, and then nothing
			// changes.
			RadioButton radioButton = sender as RadioButton;
			// CheckedChanged fires for the button being unchecked too; only the newly checked one
			// updates the view.
			if ((null != radioButton) && radioButton.Checked)
			{
				// Modify is the fallback label whenever neither Delete nor Add is checked.
				string description =
					buttonDelete.Checked ? Gateway.GatewayBranding.Passwords.DeletePasswordLabel :
					buttonAdd.Checked ? Gateway.GatewayBranding.Passwords.AddPasswordLabel :
					Gateway.GatewayBranding.Passwords.ModifyPasswordLabel;
				labelDescription.Text = description.Trim();
				labelDescription.Visible = (labelDescription.Text.Length > 0);

				// Delete takes only the existing password.
				panelNew.Visible = panelConfirm.Visible = !buttonDelete.Checked;
			}
		}

		private void buttonApply_Click(object sender, EventArgs e)
		{
			// Delete skips validation because it has no new password. With no option checked,
			// error stays Failure and nothing is sent.
			if (buttonDelete.Checked || ValidatePassword(textBoxNewPassword.Text, textBoxReenter.Text))
			{
				BritetorErrorCode error = BritetorErrorCode.Failure;
				if (buttonModify.Checked)
				{
					// Each device result passes through Gateway.CheckAndDisplayError, and only the
					// returned code decides what happens below.
					error = Gateway.CheckAndDisplayError(currentDevice.AuthenticationControl.ModifyPassword(textBoxExistingPassword.Text, textBoxNewPassword.Text));
				}
				else if (buttonAdd.Checked)
				{
					error = Gateway.CheckAndDisplayError(currentDevice.AuthenticationControl.AddPassword(textBoxExistingPassword.Text, textBoxNewPassword.Text));
				}
				else if (buttonDelete.Checked)
				{
					error = Gateway.CheckAndDisplayError(currentDevice.AuthenticationControl.DeletePassword(textBoxExistingPassword.Text));
				}
				if (error == BritetorErrorCode.NoError)
				{
					// Boxes are cleared only on success, so after a failure the user can correct
					// the entry and retry.
					textBoxExistingPassword.Text = textBoxNewPassword.Text = textBoxReenter.Text = string.Empty;
					// An empty success message suppresses the confirmation box.
					if (Gateway.GatewayBranding.Passwords.UpdateSuccessfulMessage.Length > 0)
					{
						Gateway.MessageBox(Gateway.Instance, Gateway.GatewayBranding.Passwords.UpdateSuccessfulMessage, Gateway.GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				// Count and options are refreshed after every attempt, successful or not.
				DisplayPasswordCount();
				EnableOptions();
			}
		}

		/// <summary>
		/// Shared by all three password boxes, so Return in any of them submits.
		/// </summary>
		private void textKeyPress(object sender, KeyPressEventArgs e)
		{
			// Check for 'Return' in the key press to submit the credentials.
			if (e.KeyChar == '\r')
			{
				// Handling Return stops the text box from also processing the key.
				e.Handled = true;
				// Runs buttonApply_Click, exactly as a mouse click would.
				buttonApply.PerformClick();
			}
		}
	}
}
