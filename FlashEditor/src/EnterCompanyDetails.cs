/*
 * Dialog that shows the stored company details and replaces them on OK. OK builds a new
 * CompanyDetails from the boxes, checks it with CompanyDetails.Validate, and saves it before
 * closing. This is why GetValidatedDetails reloads the file after an OK result. The box length
 * limits of 32, 4 and 8 match the limits Validate enforces.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// Enters and stores the company details used by the Company Details tool.
	/// </summary>
	public class EnterCompanyDetails : Form
	{
		private TextBox textBoxCompanyName;
		private TextBox textBoxVendorId;
		private TextBox textBoxInquiryVendor;
		private Button buttonOk;
		private Button buttonCancel;

		public EnterCompanyDetails()
		{
			textBoxCompanyName = new TextBox();
			textBoxVendorId = new TextBox();
			textBoxInquiryVendor = new TextBox();
			buttonOk = new Button();
			buttonCancel = new Button();

			// Rows are 30 pixels apart, and the last argument is the box's maximum length.
			AddRow("Company name:", textBoxCompanyName, 12, 32);
			AddRow("USB vendor id (hex):", textBoxVendorId, 42, 4);
			AddRow("Inquiry vendor id:", textBoxInquiryVendor, 72, 8);
			textBoxCompanyName.Name = "textBoxCompanyName";
			textBoxVendorId.Name = "textBoxVendorId";
			textBoxInquiryVendor.Name = "textBoxInquiryVendor";

			buttonOk.SetBounds(208, 108, 75, 23);
			buttonOk.Text = "OK";
			buttonOk.Click += new EventHandler(buttonOk_Click);
			buttonCancel.SetBounds(289, 108, 75, 23);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			Controls.Add(buttonOk);
			Controls.Add(buttonCancel);

			AcceptButton = buttonOk;
			CancelButton = buttonCancel;
			BackColor = Color.FromArgb(215, 222, 255);
			ForeColor = Color.FromArgb(29, 89, 142);
			ClientSize = new Size(376, 143);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Company Details";

			CompanyDetails details = CompanyDetails.Load();
			textBoxCompanyName.Text = details.CompanyName;
			// A vendor id of 0 means nothing is stored and shows an empty box instead of "0000".
			textBoxVendorId.Text = details.VendorId > 0 ? details.VendorId.ToString("X4") : string.Empty;
			textBoxInquiryVendor.Text = details.InquiryVendor;
		}

		private void AddRow(string caption, TextBox textBox, int top, int maxLength)
		{
			Label label = new Label();
			label.SetBounds(12, top + 3, 190, 20);
			label.Text = caption;
			textBox.SetBounds(208, top, 156, 20);
			textBox.MaxLength = maxLength;
			Controls.Add(label);
			Controls.Add(textBox);
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			CompanyDetails details = new CompanyDetails();
			details.CompanyName = textBoxCompanyName.Text;
			details.InquiryVendor = textBoxInquiryVendor.Text;
			int vendorId;
			// Text that is not hex leaves VendorId at 0, which Validate then rejects with its
			// vendor-id message.
			if (int.TryParse(textBoxVendorId.Text.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out vendorId))
				details.VendorId = vendorId;

			// Validate checks the name, then the vendor id, then the inquiry id, and reports only
			// the first problem.
			string problem = details.Validate();
			if (problem.Length > 0)
			{
				MessageBox.Show(this, problem, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Saved before closing, so a caller that reloads after OK sees the new values.
			details.Save();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
