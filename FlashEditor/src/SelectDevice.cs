/*
 * Shows a fixed-size dialog that lists each device plug-in type it could create, with the
 * highlighted plug-in's image and name beside the list. The dialog closes with OK only while an
 * entry is selected. The caller sets Plugins, and optionally PluginType in either order, since
 * both reapply the preselection. It then shows the dialog and reads PluginType or PluginInstance.
 * The instances list and the list box items share indexes, so a selected index maps straight to
 * its plug-in object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.FlashEditor.PluginSupport;

namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// Lets the user choose the device type (device plug-in) edited while working offline.
	/// </summary>
	public class SelectDevice : Form
	{
		private List<Type> plugins = new List<Type>();
		private List<IDeviceFlashPlugin> instances = new List<IDeviceFlashPlugin>();
		private Type pluginType;

		private Label labelPrompt;
		private ListBox listBoxDevices;
		private PictureBox pictureBoxDevice;
		private Label labelDetails;
		private Button buttonOk;
		private Button buttonCancel;

		public SelectDevice()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			labelPrompt = new Label();
			listBoxDevices = new ListBox();
			pictureBoxDevice = new PictureBox();
			labelDetails = new Label();
			buttonOk = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			labelPrompt.SetBounds(12, 9, 400, 20);
			labelPrompt.Text = "Select the device type to work with while offline:";
			listBoxDevices.SetBounds(12, 32, 200, 160);
			listBoxDevices.Name = "listBoxDevices";
			listBoxDevices.SelectedIndexChanged += new EventHandler(listBoxDevices_SelectedIndexChanged);
			listBoxDevices.DoubleClick += new EventHandler(buttonOk_Click);
			pictureBoxDevice.SetBounds(224, 32, 188, 110);
			pictureBoxDevice.BackgroundImageLayout = ImageLayout.Zoom;
			labelDetails.SetBounds(224, 146, 188, 46);
			buttonOk.SetBounds(256, 204, 75, 23);
			buttonOk.Text = "OK";
			buttonOk.Name = "buttonOk";
			buttonOk.Click += new EventHandler(buttonOk_Click);
			buttonCancel.SetBounds(337, 204, 75, 23);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;

			AcceptButton = buttonOk;
			CancelButton = buttonCancel;
			BackColor = Color.FromArgb(215, 222, 255);
			ForeColor = Color.FromArgb(29, 89, 142);
			ClientSize = new Size(424, 239);
			Controls.AddRange(new Control[] { labelPrompt, listBoxDevices, pictureBoxDevice, labelDetails, buttonOk, buttonCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Select Device Type";
			ResumeLayout(false);
		}

		/// <summary>
		/// The plug-in types offered; one instance of each is created for its name and image.
		/// </summary>
		public List<Type> Plugins
		{
			get { return plugins; }
			set
			{
				plugins = value;
				instances.Clear();
				listBoxDevices.Items.Clear();
				foreach (Type type in plugins)
				{
					try
					{
						// A type that cannot be created or cast throws here and is skipped before
						// anything is added, which keeps item and instance indexes aligned;
						// DeviceId is shown as four hex digits, e.g. 26 becomes 001A.
						IDeviceFlashPlugin plugin = (IDeviceFlashPlugin)Activator.CreateInstance(type);
						instances.Add(plugin);
						listBoxDevices.Items.Add(string.Format("{0} ({1:X4})", plugin.DeviceName, plugin.DeviceId));
					}
					catch
					{
					}
				}
				SelectPluginType();
			}
		}

		/// <summary>
		/// The type selected first; null selects the first listed type.
		/// </summary>
		public Type PluginType
		{
			get { return PluginInstance != null ? PluginInstance.GetType() : pluginType; }
			set
			{
				pluginType = value;
				SelectPluginType();
			}
		}

		/// <summary>
		/// The plug-in of the selected device type.
		/// </summary>
		public IDeviceFlashPlugin PluginInstance
		{
			get
			{
				int index = listBoxDevices.SelectedIndex;
				return index >= 0 && index < instances.Count ? instances[index] : null;
			}
		}

		private void SelectPluginType()
		{
			// Falls back to the first entry when pluginType is null or not listed; if a type is
			// listed twice, the last match wins.
			int index = 0;
			for (int i = 0; i < instances.Count; i++)
			{
				if (instances[i].GetType() == pluginType)
					index = i;
			}
			if (instances.Count > 0)
				listBoxDevices.SelectedIndex = index;
		}

		private void listBoxDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			IDeviceFlashPlugin plugin = PluginInstance;
			pictureBoxDevice.BackgroundImage = plugin != null ? plugin.Image : null;
			labelDetails.Text = plugin != null ? plugin.DeviceName : string.Empty;
			buttonOk.Enabled = plugin != null;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			if (PluginInstance != null)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
