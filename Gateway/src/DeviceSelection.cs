/*
 * Shows a borderless pop-up that lists the caller's device buttons in a top-down column beneath a
 * branded intro label. The public constructor adds the supplied buttons, checks the one for the
 * current device and gives every row one shared width. Clicking a device button or the intro
 * label, leaving the form or deactivating it all lead to CloseSelection. CloseSelection detaches
 * and removes the buttons, closes the form and hands activation back to the first open form. The
 * closed flag is shared by Load and CloseSelection so the form can only close once.
 */
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.Gateway.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static BeldeFen.Das.Gateway.Gateway;
namespace BeldeFen.Das.Gateway
{
    /// <summary>
    /// Form for selecting an available device.
    /// </summary>
    /// <exclude />
    public class DeviceSelection : Form
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, and only if the
            // container exists, since it may be null.
            if (disposing &&
                components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            borderPanelBackground = new BorderPanel();
            panelDevices = new FlowLayoutPanel();
            borderPanel = new BorderPanel();
            labelIntro = new Label();
            // Layout is suspended while properties are set and resumed at the end of this method,
            // so the panels are laid out once rather than after every change.
            borderPanelBackground.SuspendLayout();
            borderPanel.SuspendLayout();
            SuspendLayout();
            // 
            // borderPanelBackground
            // 
            borderPanelBackground.BorderColour = Color.Transparent;
            // Both child panels start at the origin; the public constructor later places the
            // device list below the intro panel.
            borderPanelBackground.Controls.Add(panelDevices);
            borderPanelBackground.Controls.Add(borderPanel);
            borderPanelBackground.Dock = DockStyle.Fill;
            borderPanelBackground.Location = new Point(0, 0);
            borderPanelBackground.Margin = new Padding(0);
            borderPanelBackground.Name = "borderPanelBackground";
            borderPanelBackground.ShadeColour = Color.Transparent;
            borderPanelBackground.Size = new Size(292, 266);
            borderPanelBackground.TabIndex = 2;
            borderPanelBackground.UseShade = false;
            // 
            // panelDevices
            // 
            panelDevices.AutoSize = true;
            panelDevices.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelDevices.BackColor = Color.Transparent;
            panelDevices.FlowDirection = FlowDirection.TopDown;
            panelDevices.Location = new Point(0, 0);
            panelDevices.Margin = new Padding(0);
            panelDevices.Name = "panelDevices";
            panelDevices.Size = new Size(0, 0);
            panelDevices.TabIndex = 1;
            // 
            // borderPanel
            // 
            borderPanel.AutoSize = true;
            borderPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            borderPanel.BackColor = Color.Transparent;
            borderPanel.BorderColour = SystemColors.ActiveBorder;
            borderPanel.Controls.Add(labelIntro);
            borderPanel.Location = new Point(0, 0);
            borderPanel.Margin = new Padding(0);
            borderPanel.Name = "borderPanel";
            borderPanel.Padding = new Padding(4);
            borderPanel.ShadeColour = Color.Transparent;
            borderPanel.Size = new Size(71, 34);
            borderPanel.TabIndex = 0;
            // Leaving the intro panel, clicking the intro label, deactivating the form and leaving
            // the form all share one handler, so any move away dismisses the pop-up.
            borderPanel.Leave += DeviceSelection_Leave;
            // 
            // labelIntro
            // 
            labelIntro.AutoSize = true;
            labelIntro.BackColor = Color.Transparent;
            labelIntro.Location = new Point(4, 4);
            labelIntro.Name = "labelIntro";
            labelIntro.Size = new Size(60, 26);
            labelIntro.TabIndex = 0;
            labelIntro.Text = "Description\r\nText";
            labelIntro.Click += DeviceSelection_Leave;
            // 
            // DeviceSelection
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(292, 266);
            Controls.Add(borderPanelBackground);
            FormBorderStyle = FormBorderStyle.None;
            Name = "DeviceSelection";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "DeviceSelection";
            Deactivate += DeviceSelection_Leave;
            Load += DeviceSelection_Load;
            Leave += DeviceSelection_Leave;
            borderPanelBackground.ResumeLayout(false);
            borderPanelBackground.PerformLayout();
            borderPanel.ResumeLayout(false);
            borderPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Private constructor to initialise the form and apply the appearance.
        /// </summary>
        private DeviceSelection ()
        {
            // Initialise components
            InitializeComponent();

            // Apply customised appearance
            this.BackColor = GatewayBranding.Appearance.MarginColour;

            // The background panel gets the branded option watermark, which is applied only when
            // the branding enables it.
            Gateway.SetWatermarkShade(borderPanelBackground, GatewayBranding.Appearance.OptionWatermarkImage as Bitmap, GatewayBranding.Appearance.UseOptionWatermark, Color.Transparent);
            borderPanel.BorderColour = GatewayBranding.Appearance.BorderColour;

            labelIntro.ForeColor = GatewayBranding.Appearance.ForegroundColour;
            labelIntro.Font = GatewayBranding.Appearance.DefaultFont;
        }

        /// <summary>
        /// Initialises a new instance of the DeviceSelection class.
        /// </summary>
        /// <param name="availableDevices">Collection of available devices to select from.</param>
        /// <param name="currentDevice">Currently connected device.</param>
        /// <param name="minWidth">Minimum width of the panel.</param>
        public DeviceSelection (List<DeviceButton> availableDevices, BritetorDevice currentDevice, int minWidth)
            : this()
        {
            // Measure the size of the largest text box
            borderPanel.AutoSize = true;

            // The branded text is a format string that receives the number of devices, and the
            // autosized label makes borderPanel grow to fit it before it is measured below.
            labelIntro.Text = string.Format(GatewayBranding.Appearance.MultipleDeviceText, availableDevices.Count);

            // The width starts at the larger of the intro width and minWidth: an intro of 71 with
            // minWidth 120 gives 120, and a 150-wide button then raises it to 150.
            int width = Math.Max(borderPanel.Width, minWidth);
            foreach (DeviceButton button in availableDevices)
            {
                // Autosizing is turned on and the button is added to the panel first, so its Width
                // reflects its content when it is measured.
                button.AutoSize = true;

                panelDevices.Controls.Add(button);

                width = Math.Max(width, button.Width);

                button.Visible = true;
                // Only a button whose Device compares equal to currentDevice with == ends up
                // checked; the others are explicitly unchecked.
                button.Checked = button.Device == currentDevice;
            }

            // Apply the same width to each of the controls
            foreach (DeviceButton option in panelDevices.Controls)
            {
                // The autosized height is captured before AutoSize is turned off, so each button
                // keeps its natural height while its width is forced to the common value.
                int height = option.Height;
                option.AutoSize = false;

                option.Height = height;
                option.Width = width;

                // This handler is removed again in CloseSelection.
                option.Click += device_Click;
            }

            // The intro sits at the top-left corner and the device list starts directly under it.
            borderPanel.Left = borderPanel.Top = 0;

            panelDevices.Top = borderPanel.Bottom;

            // The intro height is frozen before autosizing is switched off, so the intro can be
            // stretched to the common width without collapsing.
            int introHeight = borderPanel.Height;
            borderPanel.AutoSize = false;
            borderPanel.Width = width;
            borderPanel.Height = introHeight;

            // Apply a size for the selection panel
            this.Height = panelDevices.Bottom;
            this.Width = width + 1;
        }

        /// <summary>
        /// Device button has been clicked, close the form.
        /// </summary>
        private void device_Click (object sender, EventArgs e)
        {
            CloseSelection();
        }

        /// <summary>
        /// Close the selection when focus is lost.
        /// </summary>
        private void DeviceSelection_Leave (object sender, EventArgs e)
        {
            CloseSelection();
        }

        /// <summary>
        /// Close the form and clean up anything loaded in the panel.
        /// </summary>
        private void CloseSelection ()
        {
            // A single dismissal can raise several events, such as a click followed by Deactivate
            // or Leave, so the flag turns every call after the first into a no-op.
            if (!this.closed)
            {
                this.closed = true;
                // Remove all dynamically added controls
                foreach (DeviceButton option in panelDevices.Controls)
                {
                    // The buttons come from the caller's list, so detaching the handler stops them
                    // from calling back into this form after it has closed.
                    option.Click -= device_Click;
                }
                // Controls.Clear removes the buttons without disposing them, so closing this form
                // does not dispose the caller's buttons.
                panelDevices.Controls.Clear();

                // The first form in Application.OpenForms is activated both before and after
                // closing; DoEvents in between processes the messages raised by Hide and Close, so
                // the second activation comes after them.
                Application.OpenForms[0].Activate();
                Application.OpenForms[0].BringToFront();

                this.Hide();
                this.Close();

                Application.DoEvents();

                Application.OpenForms[0].Activate();
                Application.OpenForms[0].BringToFront();
            }
        }

        /// <summary>
        /// The flag is held true while Activate runs, so Leave or Deactivate events raised during
        /// activation reach CloseSelection and return without closing the form; it is then cleared
        /// so later events can dismiss it.
        /// </summary>
        private void DeviceSelection_Load (object sender, EventArgs e)
        {
            this.closed = true;
            Activate();
            this.closed = false;
        }

        private IContainer components;
        private BorderPanel borderPanel;
        private Label labelIntro;
        private FlowLayoutPanel panelDevices;
        private BorderPanel borderPanelBackground;
        /// <summary>
        /// Set once CloseSelection has begun; it is also set briefly during Load to block closing.
        /// </summary>
        private bool closed;
    }
}
