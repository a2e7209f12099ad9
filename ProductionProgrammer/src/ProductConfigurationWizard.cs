using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.AppSupport;
using BeldeFen.Das.DotNetApi;
using BeldeFen.Das.FlashEditor.PluginSupport;

namespace BeldeFen.Das.ProductionProgrammer {
	/// <summary>Wizard that steps through the configuration of a product.</summary>
	public class ProductConfigurationWizard : Form {
		#region -- Designer fields --

		private IContainer components;
		private Panel panelButtons;
		private Button buttonCancel;
		private Panel panelBody;
		private Button buttonNext;
		private Button buttonBack;
		#endregion

		#region -- Private properties --

		/// <summary>Device manager</summary>
		private BritetorDeviceManager deviceManager;

		/// <summary>The page holding the product details.</summary>
		private ConfigureProductDetails productDetails;

		/// <summary>The page that is currently shown.</summary>
		private ConfigureControl currentControl;

		/// <summary>All pages of the wizard, in order.</summary>
		private List<ConfigureControl> configureControls = new List<ConfigureControl>();
		#endregion

		#region -- Constructor --

		/// <summary>Constructor</summary>
		/// <param name="availableProducts">Information about all products that are available.</param>
		/// <param name="initialProduct">The product to configure.</param>
		/// <param name="devMan">Device manager</param>
		/// <param name="pluginDetails">The device flash plugins.</param>
		public ProductConfigurationWizard(List<ProductInfo> availableProducts, ProductInfo initialProduct, BritetorDeviceManager devMan, List<IDeviceFlashPlugin> pluginDetails) {
			InitializeComponent();
			// Divides the designed client size by Isis.DpiScale; a width of 600 with a scale of 1.25
			// becomes 480. Set as the client size: Mono keeps the window's Size when Text adds the
			// caption, which leaves the pages a smaller client area than designed.
			ClientSize = new Size((int)(ClientSize.Width / Isis.DpiScale), (int)(ClientSize.Height / Isis.DpiScale));
			deviceManager = devMan;
			productDetails = new ConfigureProductDetails(availableProducts, initialProduct, devMan, pluginDetails);
			// List order is page order. The details page must stay first, since Next treats it as
			// the source of the product.
			configureControls.Add(productDetails);
			configureControls.Add(new ConfigureMode(devMan));
			configureControls.Add(new ConfigureFile(devMan));
			configureControls.Add(new ConfigureSerial(devMan));
			configureControls.Add(new ConfigureSummary(devMan));
			ShowControl(productDetails);
		}
		#endregion

		#region -- Protected methods --

		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing"><see langword="true"/> if managed resources should be disposed.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region -- Designer code --

		private void InitializeComponent() {
			panelButtons = new Panel();
			buttonBack = new Button();
			buttonNext = new Button();
			buttonCancel = new Button();
			panelBody = new Panel();
			panelButtons.SuspendLayout();
			SuspendLayout();
			//
			// panelButtons
			//
			panelButtons.Controls.Add(buttonBack);
			panelButtons.Controls.Add(buttonNext);
			panelButtons.Controls.Add(buttonCancel);
			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.Location = new Point(0, 284);
			panelButtons.Name = "panelButtons";
			panelButtons.Size = new Size(443, 44);
			panelButtons.TabIndex = 0;
			//
			// buttonBack
			//
			buttonBack.Location = new Point(193, 11);
			buttonBack.Name = "buttonBack";
			buttonBack.Size = new Size(75, 23);
			buttonBack.TabIndex = 3;
			buttonBack.Text = "< Back";
			buttonBack.UseVisualStyleBackColor = true;
			buttonBack.Click += new EventHandler(buttonBack_Click);
			//
			// buttonNext
			//
			buttonNext.Location = new Point(274, 11);
			buttonNext.Name = "buttonNext";
			buttonNext.Size = new Size(75, 23);
			buttonNext.TabIndex = 2;
			buttonNext.Text = "Next >";
			buttonNext.UseVisualStyleBackColor = true;
			buttonNext.Click += new EventHandler(buttonNext_Click);
			//
			// buttonCancel
			//
			buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(356, 11);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(75, 23);
			buttonCancel.TabIndex = 0;
			buttonCancel.Text = "Cancel";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new EventHandler(buttonCancel_Click);
			//
			// panelBody
			//
			panelBody.Dock = DockStyle.Fill;
			panelBody.Location = new Point(0, 0);
			panelBody.Name = "panelBody";
			panelBody.Size = new Size(443, 284);
			panelBody.TabIndex = 1;
			//
			// ProductConfigurationWizard
			//
			AutoScaleMode = AutoScaleMode.Inherit;
			BackColor = Color.FromArgb(215, 222, 255);
			CancelButton = buttonCancel;
			ClientSize = new Size(443, 328);
			ControlBox = false;
			Controls.Add(panelBody);
			Controls.Add(panelButtons);
			ForeColor = Color.FromArgb(29, 89, 142);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ProductConfigurationWizard";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Product Configuration Wizard";
			panelButtons.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion

		#region -- Private methods --

		/// <summary>Shows a page of the wizard and updates the navigation buttons.</summary>
		/// <param name="control">The page to show.</param>
		private void ShowControl(ConfigureControl control) {
			// Clear does not dispose the old page, so each page keeps its entries when shown
			// again.
			panelBody.Controls.Clear();
			control.Dock = DockStyle.Fill;
			panelBody.Controls.Add(control);
			currentControl = control;
			int index = configureControls.IndexOf(control);
			buttonBack.Enabled = index > 0;
			// The last page shows Finish instead of Next, enabled only while ValidConfiguration
			// holds.
			if (index >= configureControls.Count - 1) {
				buttonNext.Text = "Finish";
				buttonNext.Enabled = ValidConfiguration;
				return;
			}
			buttonNext.Text = "Next >";
			buttonNext.Enabled = true;
		}

		/// <summary>Gets a value indicating whether the configuration is valid.</summary>
		private bool ValidConfiguration { get { return true; } }

		/// <summary>Finds the next required page in the given direction.</summary>
		/// <param name="control">The page to start from.</param>
		/// <param name="increment">The direction to move in.</param>
		/// <returns>The adjacent required page, or the same page if it is not valid.</returns>
		private ConfigureControl GetAdjacentControl(ConfigureControl control, int increment) {
			// Only moving forward is checked, so Back always leaves an invalid page. Returning the
			// same page makes the caller show it again.
			if (increment > 0 && !control.IsValid) {
				MessageBox.Show(this, control.ErrorMessage, "Invalid product configuration", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return control;
			}
			int index = configureControls.IndexOf(control);
			do {
				index += increment;
				// Skips pages whose IsRequired is false. Nothing bounds the index, so the first
				// and last pages must always be required or the index runs past the list and
				// throws.
				control = configureControls[index];
			} while (!control.IsRequired);
			return control;
		}

		private void buttonBack_Click(object sender, EventArgs e) {
			ShowControl(GetAdjacentControl(currentControl, -1));
		}

		private void buttonNext_Click(object sender, EventArgs e) {
			if (currentControl != null) {
				int index = configureControls.IndexOf(currentControl);
				if (index >= configureControls.Count - 1) {
					if (ValidConfiguration) {
						// This is the only line here that writes to the original product.
						productDetails.OriginalProduct.CopyFrom(productDetails.CurrentProduct);
						Close();
						return;
					}
				}
				else {
					// Leaving the details page hands its CurrentProduct to every other page before
					// the skip loop asks them whether they are required.
					if (currentControl == productDetails) {
						foreach (ConfigureControl configureControl in configureControls) {
							if (configureControl != productDetails) {
								configureControl.CurrentProduct = productDetails.CurrentProduct;
							}
						}
					}
					ShowControl(GetAdjacentControl(currentControl, 1));
				}
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
		}
		#endregion
	}
}
