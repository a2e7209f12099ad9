/*
 * Lets the user lock or unlock one device and shows which state it is in. The public constructor
 * passes the device's authentication state to EnableLock, which toggles between the unlock view
 * (password box and prompt) and the lock view and lays out the right-hand controls. The button or
 * the Enter key runs ProcessOption, which waits until five seconds have passed since the last
 * operation on any instance. It then authenticates with the typed password or deauthenticates,
 * reports the outcome through Gateway.CheckAndDisplayError and raises OnChangeMade. A soak count
 * above 1 in the settings repeats this cycle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
    public class AuthenticationControl : OptionControl
    {
        private System.ComponentModel.IContainer components;
        private TextBox textBoxPassword;
        private Label labelUnlockPrompt;
        /// <summary>
        /// One button serves both directions, and EnableLock sets its text to the lock or unlock
        /// wording.
        /// </summary>
        private SelectionButton buttonOption;
        private Label labelLockPrompt;
        private PictureBox pictureBoxLock;
        private Panel panelContent;
        private Panel panelLogo;
        /// <summary>
        /// Assigned only by the public constructor. ProcessOption sends every authenticate and
        /// deauthenticate call to it.
        /// </summary>
        private BritetorDevice currentDevice;
        /// <summary>
        /// Holds the state of the view, not a fresh read from the device. ProcessOption picks
        /// authenticate or deauthenticate from it, and only EnableLock changes it.
        /// </summary>
        private bool locked;
        private Panel panelTop;
        private Label labelTitle;

        /// <summary>
        /// Shared by every instance, so the five-second spacing applies across all devices. Because
        /// it starts at type initialisation, even the first operation can wait.
        /// </summary>
        static DateTime lastLock = DateTime.Now;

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOption = new BeldeFen.Das.Gateway.SelectionButton();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelUnlockPrompt = new System.Windows.Forms.Label();
            this.labelLockPrompt = new System.Windows.Forms.Label();
            this.panelContent = new System.Windows.Forms.Panel();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.pictureBoxLock = new System.Windows.Forms.PictureBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelContent.SuspendLayout();
            this.panelLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLock)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOption
            // 
            this.buttonOption.AutoSize = true;
            this.buttonOption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOption.Location = new System.Drawing.Point(11, 31);
            this.buttonOption.Name = "buttonOption";
            this.buttonOption.Size = new System.Drawing.Size(82, 23);
            this.buttonOption.TabIndex = 1;
            this.buttonOption.Text = "Authenticate";
            this.buttonOption.Click += new System.EventHandler(this.buttonOption_Click);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(119, 33);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(233, 20);
            this.textBoxPassword.TabIndex = 0;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPassword_KeyPress);
            // 
            // labelUnlockPrompt
            // 
            this.labelUnlockPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnlockPrompt.Location = new System.Drawing.Point(11, -4);
            this.labelUnlockPrompt.Name = "labelUnlockPrompt";
            this.labelUnlockPrompt.Size = new System.Drawing.Size(311, 25);
            this.labelUnlockPrompt.TabIndex = 0;
            this.labelUnlockPrompt.Text = "Unlock";
            this.labelUnlockPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLockPrompt
            // 
            this.labelLockPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLockPrompt.Location = new System.Drawing.Point(119, 9);
            this.labelLockPrompt.Name = "labelLockPrompt";
            this.labelLockPrompt.Size = new System.Drawing.Size(259, 70);
            this.labelLockPrompt.TabIndex = 2;
            this.labelLockPrompt.Text = "Lock";
            this.labelLockPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelLockPrompt.Visible = false;
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.labelUnlockPrompt);
            this.panelContent.Controls.Add(this.buttonOption);
            this.panelContent.Controls.Add(this.textBoxPassword);
            this.panelContent.Controls.Add(this.labelLockPrompt);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(50, 10);
            this.panelContent.Margin = new System.Windows.Forms.Padding(0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(381, 164);
            this.panelContent.TabIndex = 0;
            // 
            // panelLogo
            // 
            this.panelLogo.Controls.Add(this.pictureBoxLock);
            this.panelLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLogo.Location = new System.Drawing.Point(0, 10);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(50, 164);
            this.panelLogo.TabIndex = 3;
            // 
            // pictureBoxLock
            // 
            this.pictureBoxLock.BackgroundImage = global::BeldeFen.Das.Gateway.Properties.Resources.Unlocked;
            this.pictureBoxLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxLock.Location = new System.Drawing.Point(2, 5);
            this.pictureBoxLock.Name = "pictureBoxLock";
            this.pictureBoxLock.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxLock.TabIndex = 3;
            this.pictureBoxLock.TabStop = false;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelTitle);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(431, 10);
            this.panelTop.TabIndex = 3;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(3, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(112, 17);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Authentication";
            this.labelTitle.Visible = false;
            // 
            // AuthenticationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelLogo);
            this.Controls.Add(this.panelTop);
            this.Name = "AuthenticationControl";
            this.Size = new System.Drawing.Size(431, 174);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLock)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Starts in the locked view until the device overload sets the state from the device.
        /// </summary>
        private AuthenticationControl()
        {
            InitializeComponent();

            SuspendLayout();

            Font = Gateway.GatewayBranding.Appearance.DefaultFont;

            labelTitle.Font = Gateway.GatewayBranding.Appearance.TitleFont;
            labelUnlockPrompt.Text = Gateway.GatewayBranding.LockUnlock.UnlockPrompt;
            labelLockPrompt.Text = Gateway.GatewayBranding.LockUnlock.LockPrompt;
            panelLogo.Visible = Gateway.GatewayBranding.LockUnlock.ShowLockStateImage;

            labelTitle.Text = String.Empty;

            // A soak count above 1 shows the title label as a marker, and ProcessOption later
            // overwrites its text with the pass number.
            if (Properties.Settings.Default.SoakAuthenticateCount > 1)
            {
                labelTitle.Visible = true;
                labelTitle.Text = "(Soak test)";
            }

            EnableLock(false);

            ResumeLayout();
        }

        /// <summary>
        /// Chains to the private constructor, so the locked view is built first and then corrected.
        /// </summary>
        public AuthenticationControl(BritetorDevice device)
            : this()
        {
            currentDevice = device;
            // An already authenticated device opens in the lock view, with the lock prompt in
            // place of the password box.
            EnableLock(currentDevice.AuthenticationControl.Authenticated);
        }

        /// <summary>
        /// Follows locked, so the header wording changes whenever EnableLock switches the view.
        /// </summary>
        public override string HeaderDescription
        {
            get
            {
                return (locked ? Gateway.GatewayBranding.LockUnlock.LockedDescription : Gateway.GatewayBranding.LockUnlock.UnlockedDescription);
            }
        }

        /// <summary>
        /// Calls Gateway.Instance.InvalidateOption on every layout pass of this control, including
        /// passes after EnableLock resumes layout.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            Gateway.Instance.InvalidateOption();
        }

        /// <summary>
        /// True means the device is authenticated and the button offers locking, so locked is the
        /// inverse.
        /// </summary>
        public void EnableLock(bool enableLock)
        {
            // The suspended layout keeps the view swap and the repositioning below to a single
            // layout pass.
            SuspendLayout();

            locked = !enableLock;
            buttonOption.Text = (enableLock ? Gateway.GatewayBranding.LockUnlock.LockButtonText : Gateway.GatewayBranding.LockUnlock.UnlockButtonText);
            textBoxPassword.Visible = !enableLock;
            labelUnlockPrompt.Visible = !enableLock;
            labelLockPrompt.Visible = enableLock;
            pictureBoxLock.BackgroundImage = (enableLock ? Gateway.GatewayBranding.LockUnlock.UnlockedImage : Gateway.GatewayBranding.LockUnlock.LockedImage);

            // Both right-hand controls start 8 px past the button and stop 16 px short of the
            // panel edge. For example, button right 93 and panel width 381 give left 101 and width
            // 264.
            labelLockPrompt.Left = textBoxPassword.Left = buttonOption.Right + 8;
            int width = panelContent.Width - textBoxPassword.Left - 16;
            labelLockPrompt.Width = width;
            // The password box width goes through PasswordControl.PasswordBoxWidth, while the lock
            // prompt takes the full computed width.
            textBoxPassword.Width = PasswordControl.PasswordBoxWidth(width, textBoxPassword.Height);

            ResumeLayout();
        }

        /// <summary>
        /// Runs one operation, or several in soak mode, on the UI thread. Both the wait and the
        /// device calls hold that thread until it returns.
        /// </summary>
        private void ProcessOption()
        {
            // Kept disabled for all passes, since DoEvents below pumps messages that could
            // otherwise click it again.
            buttonOption.Enabled = false;

            // Detect soak testing (a count above 1 repeats the operation)
            bool continuousSoakTest = (Properties.Settings.Default.SoakAuthenticateCount > 1);

            int count = 0;

            // Runs at least once, so a soak count of 1 or less gives a single pass. Each
            // successful pass flips between unlock and lock.
            do
            {
                // Adjust wait to be at least 5 seconds since last lock operation on ANY device
                DateTime now = DateTime.Now;
                TimeSpan runtime = now - lastLock;
                if (runtime.TotalMilliseconds < 5000)
                {
                    // Display sand timer (doesn't look right but at least indicates activity)
                    Cursor.Current = Cursors.WaitCursor;

                    // Blocks the UI thread for the remainder. For example, 1200 ms since the last
                    // operation sleeps 3800 ms.
                    Thread.Sleep(5000 - (int)runtime.TotalMilliseconds);

                    Cursor.Current = Cursors.Default;
                }
                // Stamped after any wait and before the device call, so the spacing is measured
                // between operation starts, not ends.
                lastLock = DateTime.Now;

                if (locked)
                {
                    String password = textBoxPassword.Text;
                    // On failure the view stays locked and the typed password is kept, so in soak
                    // mode the next pass retries the unlock.
                    if (Gateway.CheckAndDisplayError(currentDevice.AuthenticationControl.Authenticate(password)) == BritetorErrorCode.Success)
                    {
                        EnableLock(true);

                        // Soak mode keeps the password so the next unlock pass can reuse it.
                        if (!continuousSoakTest)
                        {
                            textBoxPassword.Text = String.Empty;
                        }
                    }
                }
                else
                {
                    // Deauthenticate takes no password, and its error code is remapped below
                    // before being shown.
                    BritetorErrorCode err = currentDevice.AuthenticationControl.Deauthenticate();
                    if (err != BritetorErrorCode.Success)
                    {
                        // Unknown codes and InvalidParameter are reported as DeauthenticateFailed
                        // instead.
                        if (!Gateway.GatewayBranding.ErrorMessages.KnownError((int)err) ||
                            err == BritetorErrorCode.InvalidParameter)
                        {
                            err = BritetorErrorCode.DeauthenticateFailed; // Change obscure error message to attract help
                        }
                    }

                    // Only a successful lock returns to the unlock view and moves focus to the
                    // password box for the next entry.
                    if (Gateway.CheckAndDisplayError(err) == BritetorErrorCode.Success)
                    {
                        EnableLock(false);
                        textBoxPassword.Focus();
                    }
                }

                // Raised on every pass, whether or not the operation succeeded.
                OnChangeMade();

                if (continuousSoakTest)
                {
                    // Passes are shown from 0, as count is incremented only afterwards. A count of
                    // 3 shows 0, 1 and 2.
                    labelTitle.Text = String.Format(" (pass {0} of {1})",
                                            count,
                                            Properties.Settings.Default.SoakAuthenticateCount);
                    // Pumps pending messages so the pass label and the swapped view repaint
                    // between passes.
                    Application.DoEvents();
                }
            }
            while (++count < Properties.Settings.Default.SoakAuthenticateCount);

            // Re-enabled only after the last pass.
            buttonOption.Enabled = true;
        }

        private void buttonOption_Click(object sender, EventArgs e)
        {
            ProcessOption();
        }

        /// <summary>
        /// Enter in the password box runs the same path as clicking the button.
        /// </summary>
        private void textBoxPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ProcessOption();
            }
        }
    }
}
