/*
 * Dialog that edits a FlashOpcodes: a description and eleven opcodes, one row each, laid out by
 * FlashDialogLayout. The names array drives the rows, and Get and Set map each name to its
 * property. The parameterless constructor edits a new set. Because the chained constructor runs
 * first and Finish sets "Edit Opcodes" only on an empty title, the "Add Opcodes" title set
 * afterwards wins. On OK every field is parsed before anything is written, so a bad entry leaves
 * the set untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// Adds a new opcode set or edits an existing one: a description and each opcode as two
	/// hexadecimal digits. The set is changed only on OK.
	/// </summary>
	public class AddEditOpcodes : Form
	{
		private FlashOpcodes opcodes;
		private TextBox textBoxDescription = new TextBox();
		private Dictionary<string, TextBox> fields = new Dictionary<string, TextBox>();
		/// <summary>
		/// Each entry must match a case label in Get and Set exactly, because an unmatched name
		/// falls through to the default and reads or writes ChipErase. Spaces are removed to name
		/// the text boxes, as in "textBoxFastRead".
		/// </summary>
		private static readonly string[] names = { "Read", "Fast Read", "Dual Output Read", "Read Status", "Write Status",
			"Write Status Enable", "Write Enable", "Write Disable", "Page Program", "Sector Erase", "Chip Erase" };

		public AddEditOpcodes()
			: this(new FlashOpcodes())
		{
			Text = "Add Opcodes";
		}

		public AddEditOpcodes(FlashOpcodes op)
		{
			opcodes = op;
			// AddRow returns the next row's top, 26 pixels further down: 12 becomes 38.
			int top = FlashDialogLayout.AddRow(this, "Description:", textBoxDescription, 12, 200);
			textBoxDescription.Text = op.Description;
			foreach (string name in names)
			{
				TextBox textBox = new TextBox();
				textBox.MaxLength = 2;
				textBox.Name = "textBox" + name.Replace(" ", string.Empty);
				top = FlashDialogLayout.AddRow(this, name + " (hex):", textBox, top, 40);
				// Two uppercase digits, so 3 shows as "03".
				textBox.Text = Get(name).ToString("X2");
				fields.Add(name, textBox);
			}
			// Twelve rows end at top 12 + 12 × 26 = 324, which gives a client height of 367.
			FlashDialogLayout.Finish(this, top, "Edit Opcodes", new EventHandler(buttonOk_Click));
		}

		public FlashOpcodes Opcodes
		{
			// The same object passed in, changed in place only on OK, so after Cancel it is as it
			// was.
			get { return opcodes; }
		}

		private int Get(string name)
		{
			switch (name)
			{
				case "Read": return opcodes.Read;
				case "Fast Read": return opcodes.FastRead;
				case "Dual Output Read": return opcodes.DualOutputRead;
				case "Read Status": return opcodes.ReadStatus;
				case "Write Status": return opcodes.WriteStatus;
				case "Write Status Enable": return opcodes.WriteStatusEnable;
				case "Write Enable": return opcodes.WriteEnable;
				case "Write Disable": return opcodes.WriteDisable;
				case "Page Program": return opcodes.PageProgram;
				case "Sector Erase": return opcodes.SectorErase;
				default: return opcodes.ChipErase;
			}
		}

		private void Set(string name, int value)
		{
			switch (name)
			{
				case "Read": opcodes.Read = value; break;
				case "Fast Read": opcodes.FastRead = value; break;
				case "Dual Output Read": opcodes.DualOutputRead = value; break;
				case "Read Status": opcodes.ReadStatus = value; break;
				case "Write Status": opcodes.WriteStatus = value; break;
				case "Write Status Enable": opcodes.WriteStatusEnable = value; break;
				case "Write Enable": opcodes.WriteEnable = value; break;
				case "Write Disable": opcodes.WriteDisable = value; break;
				case "Page Program": opcodes.PageProgram = value; break;
				case "Sector Erase": opcodes.SectorErase = value; break;
				default: opcodes.ChipErase = value; break;
			}
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			if (textBoxDescription.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter a description.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Parsed values are gathered here first, so the set is written only if every field is
			// valid.
			Dictionary<string, int> values = new Dictionary<string, int>();
			foreach (KeyValuePair<string, TextBox> field in fields)
			{
				int value;
				// Each opcode must fit one byte, 00 to FF.
				if (!int.TryParse(field.Value.Text.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) || value < 0 || value > 0xFF)
				{
					MessageBox.Show(this, string.Format("Please enter the {0} opcode as one or two hexadecimal digits.", field.Key), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					field.Value.Focus();
					return;
				}
				values.Add(field.Key, value);
			}
			// The description is written only after all fields have parsed.
			opcodes.Description = textBoxDescription.Text.Trim();
			foreach (KeyValuePair<string, int> value in values)
				Set(value.Key, value.Value);
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>
	/// Row layout shared by the flash configuration edit dialogs.
	/// </summary>
	internal static class FlashDialogLayout
	{
		/// <summary>
		/// Puts the label 3 pixels lower than the text box so their text lines up, and returns top
		/// + 26 for the next row.
		/// </summary>
		internal static int AddRow(Form form, string caption, TextBox textBox, int top, int width)
		{
			Label label = new Label();
			label.SetBounds(12, top + 3, 150, 20);
			label.Text = caption;
			textBox.SetBounds(168, top, width, 20);
			form.Controls.Add(label);
			form.Controls.Add(textBox);
			return top + 26;
		}

		/// <summary>
		/// Adds OK and Cancel 8 pixels under the last row; the height of top + 43 is those 8, the
		/// 23-pixel buttons and a 12-pixel margin.
		/// </summary>
		internal static void Finish(Form form, int top, string text, EventHandler okClick)
		{
			Button buttonOk = new Button();
			Button buttonCancel = new Button();
			buttonOk.SetBounds(212, top + 8, 75, 23);
			buttonOk.Text = "OK";
			buttonOk.Name = "buttonOk";
			buttonOk.Click += okClick;
			buttonCancel.SetBounds(293, top + 8, 75, 23);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			form.Controls.Add(buttonOk);
			form.Controls.Add(buttonCancel);
			form.AcceptButton = buttonOk;
			form.CancelButton = buttonCancel;
			form.BackColor = Color.FromArgb(215, 222, 255);
			form.ForeColor = Color.FromArgb(29, 89, 142);
			form.ClientSize = new Size(380, top + 43);
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = form.MinimizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			// Only an empty title is replaced, which lets a constructor that runs afterwards set
			// its own.
			if (string.IsNullOrEmpty(form.Text))
				form.Text = text;
		}
	}
}
