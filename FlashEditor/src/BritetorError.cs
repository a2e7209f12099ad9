using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// Checks a device API result: success (0) and warnings (below 0) pass, any other code is
	/// reported to the user and fails.
	/// </summary>
	public static class BritetorError
	{
		public static bool CheckBritetorError(BritetorErrorCode errorCode)
		{
			if (errorCode <= BritetorErrorCode.Success)
				return true;

			MessageBox.Show(Form.ActiveForm,
				string.Format("The operation failed with error {0} ({1}).", errorCode, (int)errorCode),
				"Operation failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}
	}
}
