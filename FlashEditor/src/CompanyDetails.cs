using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// The user's company details (USB manufacturer name, USB vendor id and SCSI inquiry vendor
	/// id), entered once and then filled into the matching fields of the plug-in pages.
	/// </summary>
	public class CompanyDetails
	{
		private string companyName = string.Empty;
		private int vendorId;
		private string inquiryVendor = string.Empty;

		public string CompanyName
		{
			get { return companyName; }
			set { companyName = value ?? string.Empty; }
		}

		public int VendorId
		{
			get { return vendorId; }
			set { vendorId = value; }
		}

		public string InquiryVendor
		{
			get { return inquiryVendor; }
			set { inquiryVendor = value ?? string.Empty; }
		}

		public static string DetailsFilePath
		{
			get { return Path.Combine(Path.GetDirectoryName(FlashEditorSettings.SettingsFilePath), "CompanyDetails.xml"); }
		}

		/// <summary>
		/// Empty when the details are complete, otherwise the reason they are not.
		/// </summary>
		public string Validate()
		{
			if (CompanyName.Trim().Length == 0 || CompanyName.Length > 32)
				return "Please enter a company name of 1 to 32 characters.";
			if (VendorId <= 0 || VendorId > 0xFFFF)
				return "Please enter a USB vendor id between 0001 and FFFF (hexadecimal).";
			if (InquiryVendor.Trim().Length == 0 || InquiryVendor.Length > 8)
				return "Please enter an inquiry vendor id of 1 to 8 characters.";
			return string.Empty;
		}

		public static CompanyDetails Load()
		{
			try
			{
				if (File.Exists(DetailsFilePath))
				{
					using (FileStream stream = File.OpenRead(DetailsFilePath))
						return (CompanyDetails)new XmlSerializer(typeof(CompanyDetails)).Deserialize(stream);
				}
			}
			catch
			{
			}
			return new CompanyDetails();
		}

		public void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(DetailsFilePath));
			using (FileStream stream = File.Create(DetailsFilePath))
				new XmlSerializer(typeof(CompanyDetails)).Serialize(stream, this);
		}

		/// <summary>
		/// The stored details when complete; otherwise the user is asked to enter them, and null
		/// is returned if that is cancelled.
		/// </summary>
		public static CompanyDetails GetValidatedDetails()
		{
			CompanyDetails details = Load();
			if (details.Validate().Length == 0)
				return details;

			using (EnterCompanyDetails dialog = new EnterCompanyDetails())
			{
				if (dialog.ShowDialog(Form.ActiveForm) == DialogResult.OK)
					return Load();
			}
			return null;
		}

		/// <summary>
		/// Fills every text field below parent that holds a company detail (found by name:
		/// textBoxManufacturer, textBoxVendorId, textBoxVendor or textBoxInquiryVendor) and returns how
		/// many were filled.
		/// </summary>
		public int UpdateControlsWithDetails(Control parent)
		{
			int updates = 0;
			foreach (Control control in parent.Controls)
			{
				TextBox textBox = control as TextBox;
				if (textBox != null)
				{
					string name = textBox.Name.ToLowerInvariant();
					string value = null;
					if (name.Contains("inquiryvendor") || name == "textboxvendor")
						value = InquiryVendor;
					else if (name.Contains("vendorid"))
						value = VendorId.ToString("X4", CultureInfo.InvariantCulture);
					else if (name.Contains("manufacturer"))
						value = CompanyName;

					if (value != null)
					{
						textBox.Text = value;
						updates++;
					}
				}
				updates += UpdateControlsWithDetails(control);
			}
			return updates;
		}
	}
}
