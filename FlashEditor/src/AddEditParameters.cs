/*
 * Dialog that edits a FlashParameters with the same row layout as the opcode dialog, but with six
 * decimal fields and no description. Values are shown and parsed with the invariant culture, so
 * they round-trip whatever the user's locale. OK checks every field before writing any of them, so
 * a bad entry leaves the set unchanged. Six rows end at top 168, which gives a client height of
 * 211.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// Adds a new flash parameter set or edits an existing one (decimal values). The set is
	/// changed only on OK.
	/// </summary>
	public class AddEditParameters : Form
	{
		private FlashParameters parameters;
		private Dictionary<string, TextBox> fields = new Dictionary<string, TextBox>();
		/// <summary>
		/// Must match the case labels in Get and Set, because an unmatched name reads or writes
		/// CompletionMask.
		/// </summary>
		private static readonly string[] names = { "Sector Size", "Sector Count", "Page Size", "Frequency", "Busy Bit Mask", "Completion Mask" };

		public AddEditParameters()
			: this(new FlashParameters())
		{
			// Replaces the "Edit Parameters" title that Finish set during the chained constructor.
			Text = "Add Parameters";
		}

		public AddEditParameters(FlashParameters param)
		{
			parameters = param;
			int top = 12;
			foreach (string name in names)
			{
				TextBox textBox = new TextBox();
				textBox.Name = "textBox" + name.Replace(" ", string.Empty);
				top = FlashDialogLayout.AddRow(this, name + ":", textBox, top, 100);
				// Invariant formatting matches the invariant parse in buttonOk_Click.
				textBox.Text = Get(name).ToString(CultureInfo.InvariantCulture);
				fields.Add(name, textBox);
			}
			FlashDialogLayout.Finish(this, top, "Edit Parameters", new EventHandler(buttonOk_Click));
		}

		public FlashParameters Parameters
		{
			get { return parameters; }
		}

		private int Get(string name)
		{
			switch (name)
			{
				case "Sector Size": return parameters.SectorSize;
				case "Sector Count": return parameters.SectorCount;
				case "Page Size": return parameters.PageSize;
				case "Frequency": return parameters.Frequency;
				case "Busy Bit Mask": return parameters.BusyBitMask;
				default: return parameters.CompletionMask;
			}
		}

		private void Set(string name, int value)
		{
			switch (name)
			{
				case "Sector Size": parameters.SectorSize = value; break;
				case "Sector Count": parameters.SectorCount = value; break;
				case "Page Size": parameters.PageSize = value; break;
				case "Frequency": parameters.Frequency = value; break;
				case "Busy Bit Mask": parameters.BusyBitMask = value; break;
				default: parameters.CompletionMask = value; break;
			}
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			Dictionary<string, int> values = new Dictionary<string, int>();
			foreach (KeyValuePair<string, TextBox> field in fields)
			{
				int value;
				// Integer allows surrounding spaces and a sign; zero passes, but negative numbers
				// and anything that is not a whole number are refused.
				if (!int.TryParse(field.Value.Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) || value < 0)
				{
					MessageBox.Show(this, string.Format("Please enter {0} as a whole number.", field.Key), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					field.Value.Focus();
					return;
				}
				values.Add(field.Key, value);
			}
			foreach (KeyValuePair<string, int> value in values)
				Set(value.Key, value.Value);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
