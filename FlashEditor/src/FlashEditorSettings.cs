using System;
using System.IO;
using System.Xml.Serialization;

namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// The device type and flash type the editor last worked with, kept in the user's
	/// application data folder so the offline device starts as the same type next time.
	/// </summary>
	public class FlashEditorSettings
	{
		private int deviceId;
		private int flashManufacturer;
		private int flashType;

		public int DeviceId
		{
			get { return deviceId; }
			set { deviceId = value; }
		}

		public int FlashManufacturer
		{
			get { return flashManufacturer; }
			set { flashManufacturer = value; }
		}

		public int FlashType
		{
			get { return flashType; }
			set { flashType = value; }
		}

		public static string SettingsFilePath
		{
			get
			{
				return Path.Combine(Path.Combine(Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BeldeFen"), "FlashEditor"), "FlashEditorSettings.xml");
			}
		}

		/// <summary>
		/// A missing or unreadable file gives settings with every value 0 (nothing stored).
		/// </summary>
		public static FlashEditorSettings LoadSettings()
		{
			try
			{
				if (File.Exists(SettingsFilePath))
				{
					using (FileStream stream = File.OpenRead(SettingsFilePath))
					{
						return (FlashEditorSettings)new XmlSerializer(typeof(FlashEditorSettings)).Deserialize(stream);
					}
				}
			}
			catch
			{
			}
			return new FlashEditorSettings();
		}

		public void SaveSettings()
		{
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath));
				using (FileStream stream = File.Create(SettingsFilePath))
				{
					new XmlSerializer(typeof(FlashEditorSettings)).Serialize(stream, this);
				}
			}
			catch
			{
			}
		}
	}
}
