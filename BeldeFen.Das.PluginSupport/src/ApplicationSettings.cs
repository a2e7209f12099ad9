using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace BeldeFen.Das.PluginSupport
{
    /// <summary>
    /// Host settings of one plug-in program (its window placement), kept per user in an XML file
    /// named after the program.
    /// </summary>
    public class ApplicationSettings
    {
        private string fileName = string.Empty;

        public Point WindowLocation = Point.Empty;
        public Size WindowSize = Size.Empty;
        public bool WindowMaximised = false;

        public static string SettingsFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BeldeFen");
            }
        }

        /// <summary>
        /// Reads the settings of the named program; a missing or unreadable file gives defaults.
        /// </summary>
        public static ApplicationSettings Load(string applicationName)
        {
            string file = Path.Combine(SettingsFolder, applicationName + ".settings.xml");
            ApplicationSettings settings = null;
            if (File.Exists(file))
            {
                try
                {
                    using (StreamReader reader = new StreamReader(file))
                    {
                        settings = (ApplicationSettings)new XmlSerializer(typeof(ApplicationSettings)).Deserialize(reader);
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
            if (settings == null)
                settings = new ApplicationSettings();
            settings.fileName = file;
            return settings;
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                new XmlSerializer(typeof(ApplicationSettings)).Serialize(writer, this);
            }
        }
    }
}
