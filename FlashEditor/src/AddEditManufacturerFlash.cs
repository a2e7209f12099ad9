/*
 * Dialog that takes a hexadecimal id and a name, used either for a manufacturer or, through the
 * constructor that takes a manufacturer id, for a flash device. The public constructors only
 * choose the captions, and the private one builds a fixed layout. The Id setter keeps any bits
 * above 16 aside and shows only the low 16 bits. OK parses the text back and joins the two parts
 * again. The caller sets Id and DisplayName before ShowDialog and reads them after an OK result.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// Adds or edits a flash manufacturer, or (given the manufacturer id) one of its flash
	/// devices: a hexadecimal id of up to four digits and a display name.
	/// </summary>
	public class AddEditManufacturerFlash : Form
	{
		private Label labelId;
		private Label labelName;
		private TextBox textBoxId;
		private TextBox textBoxName;
		private Button buttonOk;
		private Button buttonCancel;
		private int id;
		/// <summary>
		/// The bits above the low 16 of the last value given to Id, joined back onto the entered id
		/// on OK.
		/// </summary>
		private int highBits;

		public AddEditManufacturerFlash(bool edit)
			: this(edit, "Manufacturer", "Manufacturer ID (hex):")
		{
		}

		public AddEditManufacturerFlash(bool edit, int manufacturerId)
			: this(edit, "Flash Device", "Device ID (hex):")
		{
			// Runs after the private constructor has set the title, so for example manufacturer
			// 0x1F gives "Add Flash Device (Manufacturer 001F)".
			Text += string.Format(" (Manufacturer {0:X4})", manufacturerId);
		}

		private AddEditManufacturerFlash(bool edit, string what, string idCaption)
		{
			labelId = new Label();
			labelName = new Label();
			textBoxId = new TextBox();
			textBoxName = new TextBox();
			buttonOk = new Button();
			buttonCancel = new Button();

			labelId.SetBounds(12, 15, 130, 20);
			labelId.Text = idCaption;
			textBoxId.SetBounds(148, 12, 60, 20);
			textBoxId.Name = "textBoxId";
			// Four hex digits cover exactly the 0 to FFFF range that buttonOk_Click accepts.
			textBoxId.MaxLength = 4;
			labelName.SetBounds(12, 45, 130, 20);
			labelName.Text = "Name:";
			textBoxName.SetBounds(148, 42, 200, 20);
			textBoxName.Name = "textBoxName";
			buttonOk.SetBounds(192, 76, 75, 23);
			buttonOk.Text = "OK";
			buttonOk.Name = "buttonOk";
			buttonOk.Click += new EventHandler(buttonOk_Click);
			buttonCancel.SetBounds(273, 76, 75, 23);
			buttonCancel.Text = "Cancel";
			// Cancel closes through DialogResult alone; OK has no DialogResult, so the dialog
			// closes with OK only after its handler's checks pass.
			buttonCancel.DialogResult = DialogResult.Cancel;

			Controls.AddRange(new Control[] { labelId, textBoxId, labelName, textBoxName, buttonOk, buttonCancel });
			AcceptButton = buttonOk;
			CancelButton = buttonCancel;
			BackColor = Color.FromArgb(215, 222, 255);
			ForeColor = Color.FromArgb(29, 89, 142);
			ClientSize = new Size(360, 111);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = (edit ? "Edit " : "Add ") + what;
		}

		/// <summary>
		/// The id; only its low 16 bits are shown and edited, any higher bits are kept.
		/// </summary>
		public int Id
		{
			get { return id; }
			set
			{
				id = value;
				// For example 0x01230042 keeps 0x01230000 here and shows "0042".
				highBits = value & ~0xFFFF;
				textBoxId.Text = (value & 0xFFFF).ToString("X4");
			}
		}

		public string DisplayName
		{
			// Trimmed on read, so a name made only of spaces counts as empty.
			get { return textBoxName.Text.Trim(); }
			set { textBoxName.Text = value; }
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			int value;
			// HexNumber takes bare digits only, so "0x12" fails, and so does an empty box.
			if (!int.TryParse(textBoxId.Text.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) || value < 0 || value > 0xFFFF)
			{
				MessageBox.Show(this, "Please enter an ID of one to four hexadecimal digits.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				textBoxId.Focus();
				return;
			}
			if (DisplayName.Length == 0)
			{
				MessageBox.Show(this, "Please enter a name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				textBoxName.Focus();
				return;
			}
			// For example high bits 0x01230000 and the entry "ABCD" give 0x0123ABCD.
			id = highBits | value;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
