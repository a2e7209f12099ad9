/*
 * Wizard page that takes a new password twice and initialises encryption through one device's
 * authentication. The private constructor builds and brands the controls; the public ones add the
 * device, then the wizard parent, and can hide the header and the button row. The button or Enter
 * runs ProcessOption, which either calls InitialiseEncryption or, with the button hidden, asks the
 * wizard to move on. InitialiseEncryption raises BeforeEncryptionInitialised and calls the device;
 * on success it clears the boxes, may start the disk manager, and raises EncryptionInitialised.
 */
using System;
using System.Windows.Forms;

using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
    public partial class InitialiseAuthenticationControl : WizardControl
    {
        #region Instance fields

        /// <summary>
        /// Set only by the constructor; when true the header with the lock image and prompt is
        /// hidden.
        /// </summary>
        private bool embedded = false;
        /// <summary>
        /// When true, a successful InitialiseEncryption also starts the disk manager for the device
        /// before EncryptionInitialised is raised.
        /// </summary>
        private bool formatOnInitialise = false;

        /// <summary>
        /// Raised at the start of every InitialiseEncryption call, before the encryption mode is
        /// checked, so it fires even when that call returns false.
        /// </summary>
        public event EventHandler BeforeEncryptionInitialised;
        public event EventHandler EncryptionInitialised;

        #endregion

        #region Constructors and destructors

        private InitialiseAuthenticationControl()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                BrandControl();
            }
        }

        public InitialiseAuthenticationControl(BritetorDevice device)
            : this()
        {
            currentDevice = device;
        }

        public InitialiseAuthenticationControl(BritetorDevice device,
            ConfigurationWizard parent, bool hideButton, bool embedded_)
            : this(device)
        {
            wizard = parent;
            embedded = embedded_;

            SuspendLayout();

            if (embedded)
            {
                panelTop.Visible = false;
            }

            if (hideButton)
            {
                buttonOption.Visible = false;
                // Cuts the control off at the bottom of the password panel so the hidden button
                // row takes no space.
                Height = panelMain.Bottom;
            }

            // Right-aligns the button 16 px inside the content panel, 2 px below the password
            // panel.
            buttonOption.Left = panelContent.Width - buttonOption.Width - 16;
            buttonOption.Top = panelMain.Bottom + 2;

            ResumeLayout();
        }

        private void BrandControl()
        {
            if (!DesignMode)
            {
                SuspendLayout();

                Font = Gateway.GatewayBranding.Appearance.DefaultFont;

                labelInitialisePrompt.Text
                    = Gateway.GatewayBranding.Passwords.UninitialisedPrompt;

                warningControl.InitialiseControls(
                    Gateway.GatewayBranding.Appearance.ShowWarningImage,
                    Gateway.GatewayBranding.Appearance.WarningImage,
                    Gateway.GatewayBranding.Appearance.WarningFont,
                    Gateway.GatewayBranding.Passwords.UninitialisedWarning);

                pictureBoxLock.Visible = Gateway.GatewayBranding.LockUnlock.ShowLockStateImage;

                if (!Gateway.GatewayBranding.LockUnlock.ShowLockStateImage)
                {
                    // Without the lock image the prompt moves left into its place.
                    labelInitialisePrompt.Left = pictureBoxLock.Left;
                }

                buttonOption.Text = Gateway.GatewayBranding.Passwords.InitialiseButtonText;

                pictureBoxLock.BackgroundImage = Gateway.GatewayBranding.LockUnlock.UnlockedImage;
                labelPassword.Text = Gateway.GatewayBranding.Passwords.EnterNewPassword;
                labelReenter.Text = Gateway.GatewayBranding.Passwords.ReenterPassword;

                // Text boxes start 8 px past the wider label, e.g. labels of 53 and 48 px put them
                // at 5 + 61 = 66.
                int leftGap = Math.Max(labelPassword.Width, labelReenter.Width) + 8;
                textBoxPassword.Left = textBoxReenter.Left = labelPassword.Left + leftGap;
                textBoxPassword.Width = textBoxReenter.Width = PasswordControl.PasswordBoxWidth(
                    panelContent.Width - textBoxReenter.Left - 16, textBoxReenter.Height);

                ResumeLayout();
            }
        }

        #endregion

        #region Properties and events

        public string WarningText
        {
            get { return warningControl.Text; }
            set { warningControl.Text = value; }
        }

        public string EnterNewPasswordText
        {
            get { return labelPassword.Text; }
            set { labelPassword.Text = value; }
        }

        public bool Embedded
        {
            get { return embedded; }
        }

        public override InitialiseAuthenticationControl InitialiseAuthentication
        {
            get { return this; }
        }

        /// <summary>
        /// Outside a wizard the page always shows. Inside one it shows only while the wizard
        /// reports that passwords need initialising, and only if the wizard has no global
        /// initialise control or this is that control.
        /// </summary>
        public override bool ShowControl
        {
            get
            {
                if (wizard == null)
                {
                    return true;
                }

                InitialiseAuthenticationControl global = wizard.GlobalInitialiseAuthentication;

                return (global == null || global == this) &&
                    wizard.GlobalPasswordsNeedInitialising;
            }
        }

        public bool ValidatePasswords()
        {
            // A hidden control counts as valid, so it never blocks the wizard.
            return !Visible || PasswordControl.ValidatePassword(textBoxPassword.Text,
                textBoxReenter.Text);
        }

        public string ValidPassword
        {
            get
            {
                // Returns the typed text whenever validation passes, including any text while the
                // control is hidden; it returns an empty string when the two entries fail.
                if (ValidatePasswords())
                {
                    return textBoxPassword.Text;
                }

                return string.Empty;
            }
        }

        public bool FormatOnInitialise
        {
            get { return formatOnInitialise; }
            set { formatOnInitialise = value; }
        }

        #endregion

        #region Instance methods

        public bool InitialiseEncryption(string password)
        {
            if (BeforeEncryptionInitialised != null)
            {
                BeforeEncryptionInitialised(this, EventArgs.Empty);
            }

#pragma warning disable 612,618
            if (currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode
                == EncryptionBlock.AesEncryptionMode.EncryptionNone)
            {
                return false;
            }
#pragma warning restore 612,618

            // Any code other than Success returns false and leaves the entered passwords in place.
            if (Gateway.CheckAndDisplayError(currentDevice.AuthenticationControl.InitialiseEncryption(
                password, true)) == BritetorErrorCode.Success)
            {
                textBoxReenter.Text = textBoxPassword.Text = string.Empty;
                // Inputs stay disabled while the disk manager starts and EncryptionInitialised
                // handlers run, then they are enabled again.
                textBoxPassword.Enabled = textBoxReenter.Enabled =
                    buttonOption.Enabled = false;

                if (FormatOnInitialise)
                {
                    DiskManagerButton dmb = new DiskManagerButton();
                    dmb.Device = currentDevice;
                    dmb.StartDiskManager();
                }

                if (EncryptionInitialised != null)
                {
                    EncryptionInitialised(this, EventArgs.Empty);
                }

                textBoxPassword.Enabled = textBoxReenter.Enabled
                    = buttonOption.Enabled = true;

                return true;
            }

            return false;
        }

        private void ProcessOption()
        {
            // With the button visible the page acts on its own; with it hidden, Enter defers to
            // the wizard's next step.
            if (buttonOption.Visible)
            {
                if (ValidatePasswords())
                {
                    InitialiseEncryption(textBoxPassword.Text);
                }
                else
                {
                    textBoxPassword.Focus();
                }
            }
            else
            {
                OnNextRequested();
            }
        }

        private void buttonOption_Click(object sender, EventArgs e)
        {
            ProcessOption();
        }

        private void textBoxPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by both boxes; Enter acts only when both boxes hold text.
            if ((e.KeyChar == '\r') && (textBoxPassword.Text.Length > 0) &&
                (textBoxReenter.Text.Length > 0))
            {
                ProcessOption();
            }
        }

        #endregion

        /// <summary>
        /// The wizard may advance only when ValidatePasswords passes, which it always does while
        /// the control is hidden.
        /// </summary>
        public override bool NextValid
        {
            get
            {
                return (ValidatePasswords());
            }
        }
    }
}
