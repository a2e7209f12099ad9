using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.Gateway.Core;

namespace BeldeFen.Das.Gateway
{
    /// <summary>
    /// WizardControl that describes the changes being made (if any) and waits for the user to confirm.
    /// </summary>
    public class WizardFinishControl : WizardControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Panel containing main decription panel.
        /// </summary>
        private System.Windows.Forms.Panel panelContent;
        /// <summary>
        /// Label giving a description of what is to happen.
        /// </summary>
        private System.Windows.Forms.Label labelOverview;
        /// <summary>
        /// Label to indicate subject of the control
        /// </summary>
        private System.Windows.Forms.Label labelTitle;
        /// <summary>
        /// Warning that there has been a change in configuration.
        /// </summary>
        private WarningControl warningControl;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent = new System.Windows.Forms.Panel();
            this.warningControl = new WarningControl();
            this.labelOverview = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.warningControl);
            this.panelContent.Controls.Add(this.labelOverview);
            this.panelContent.Controls.Add(this.labelTitle);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Margin = new System.Windows.Forms.Padding(0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(431, 192);
            this.panelContent.TabIndex = 4;
            // 
            // warningControl
            // 
            this.warningControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.warningControl.Location = new System.Drawing.Point(0, 96);
            this.warningControl.Name = "warningControl";
            this.warningControl.Size = new System.Drawing.Size(431, 61);
            this.warningControl.TabIndex = 8;
            // 
            // labelOverview
            // 
            this.labelOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelOverview.Location = new System.Drawing.Point(0, 29);
            this.labelOverview.Name = "labelOverview";
            this.labelOverview.Size = new System.Drawing.Size(431, 67);
            this.labelOverview.TabIndex = 9;
            this.labelOverview.Text = "Overview";
            this.labelOverview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.labelTitle.Size = new System.Drawing.Size(63, 29);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Change";
            // 
            // WizardFinishControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelContent);
            this.Name = "WizardFinishControl";
            this.Size = new System.Drawing.Size(431, 192);
            this.Load += new System.EventHandler(this.WizardControl_Load);
            this.VisibleChanged += new System.EventHandler(this.WizardControl_VisibleChanged);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);

        }
        #region Constructors
        /// <summary>
        /// The default is true until UpdateControls runs. After that it always reflects the latest
        /// wizard state.
        /// </summary>
        private bool nextEnabled = true;

        /// <summary>
        /// Designer enabled constructor
        /// </summary>
        private WizardFinishControl()
        {
            InitializeComponent();

            SuspendLayout();

            Font = Gateway.GatewayBranding.Appearance.DefaultFont;

            labelTitle.Font = Gateway.GatewayBranding.Appearance.TitleFont;
            labelTitle.Text = Gateway.GatewayBranding.Setup.Wizard.Completion.CompletionHeader;

            warningControl.InitialiseControls(Gateway.GatewayBranding.Appearance.ShowWarningImage, Gateway.GatewayBranding.Appearance.WarningImage, Gateway.GatewayBranding.Appearance.WarningFont, Gateway.GatewayBranding.Setup.Wizard.Completion.ChangesMadeWarning);

            ResumeLayout();
        }

        /// <summary>
        /// Constructor containing device and wizard parameters
        /// </summary>
        /// <param name="device">Device being configured and used if initialisation of passwords is required.</param>
        /// <param name="parent">ConfigurationWizard containing this control.</param>
        public WizardFinishControl(BritetorDevice device, ConfigurationWizard parent) : this()
		{
            currentDevice = device;
            wizard = parent;
		}
        #endregion

        /// <summary>
        /// Determines whether the ncontrol is active in the configuration wizard.  Used to align control on the navigation panel.
        /// </summary>
        public override bool ControlIsActive
        {
            get { return false; }
        }

        /// <summary>
        /// Determines if it is OK to enable the next/finish button on the configuration wizard.
        /// </summary>
        public override bool NextEnabled
        {
            get { return nextEnabled; }
        }

        /// <summary>
        /// Determine if this control is visible in the configuration wizard.
        /// </summary>
        public override bool ShowControl
        {
            get
            {
                // With more than one active page, the summary is always shown. With one, it is
                // shown only if authentication is supported and the password initialisation is not
                // embedded elsewhere. Both branches need wizard and currentDevice, which only the
                // public constructor sets.
                if (wizard.GlobalActiveControlCount > 1)
                {
                    return true;
                }

                if (currentDevice.Attributes.AuthenticationSupported)
                {
                    InitialiseAuthenticationControl initialisationControl = wizard.GlobalInitialiseAuthentication;

                    if (initialisationControl != null && initialisationControl.Embedded == true)
                    {
                        return false;
                    }

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Update the description according to changes made.
        /// </summary>
        protected override void UpdateControls()
        {
            SuspendLayout();

            // The overview text follows a fixed priority: reconfiguration, then minor changes,
            // then no changes.
            bool reconfigureRequired = wizard.GlobalReconfigureRequired;
            nextEnabled = true;

            if (reconfigureRequired)
            {
                labelOverview.Text = Gateway.GatewayBranding.Setup.Wizard.Completion.ChangesMade;
            }
            else if (wizard.GlobalChangesMade)
            {
                labelOverview.Text = Gateway.GatewayBranding.Setup.Wizard.Completion.MinorChangesMade;
            }
            else
            {
                labelOverview.Text = Gateway.GatewayBranding.Setup.Wizard.Completion.NoChangesMade;
                // With nothing changed there is nothing to confirm, so Next is disabled.
                nextEnabled = false;
            }

            // The configuration-change warning appears only when a reconfiguration is needed.
            warningControl.Visible = reconfigureRequired;

            InitialiseAuthenticationControl initialisationControl = wizard.GlobalInitialiseAuthentication;

            // A pending password initialisation overrides the no-change case. Next is re-enabled
            // and the text explains what Next will do.
            if (initialisationControl != null && initialisationControl.ShowControl && nextEnabled == false)
            {
                labelOverview.Text = labelOverview.Text + "\n" + Gateway.GatewayBranding.Setup.Wizard.Completion.InitialisePasswordOnNext;
                nextEnabled = true;
            }

            ResumeLayout();
        }

        #region Event handlers
        /// <summary>
        /// WizardControl Load event handler.  Allows UpdateControls call to be intercepted and stopped being called  before the control is loaded.
        /// </summary>
        private void WizardControl_Load(object sender, EventArgs e)
        {
            // The first update waits for Load so that the labels exist and the wizard references
            // are set.
            UpdateControls();
        }

        /// <summary>
        /// IVisibleChanged event handler.  Ensures UpdateControls is called each time the control becomes visible in the configuration wizard
        /// </summary>
        private void WizardControl_VisibleChanged(object sender, EventArgs e)
        {
            // This runs on every visibility change, including hiding, so the summary is rebuilt
            // from the wizard's current state each time the page is shown.
            UpdateControls();
        }
        #endregion
    }
}
