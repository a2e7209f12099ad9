using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Drawing;

namespace BeldeFen.Das.Gateway.Core.Branding
{
    /// <summary>
    /// Font details
    /// </summary>
    public class FontDetails
    {
        /// <summary>
        /// name
        /// </summary>
        private String name_;
        /// <summary>
        /// size
        /// </summary>
        private float size_;
        /// <summary>
        /// is it bold?
        /// </summary>
        private bool bold_;
        /// <summary>
        /// is it italic
        /// </summary>
        private bool italic_;

        /// <summary>
        /// U1 marshalling keeps the bools one byte wide when called from native code; values are
        /// stored as given, with no validation.
        /// </summary>
        public FontDetails(String name, float size, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bold, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool italic)
        {
            name_ = name;
            size_ = size;
            bold_ = bold;
            italic_ = italic;
        }

        /// <summary>
        /// is it italic
        /// </summary>
        public bool Italic
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return italic_;
            }
        }

        /// <summary>
        /// is it bold?
        /// </summary>
        public bool Bold
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return bold_;
            }
        }

        /// <summary>
        /// name
        /// </summary>
        public String Name
        {
            get
            {
                return name_;
            }
        }

        /// <summary>
        /// size
        /// </summary>
        public float Size
        {
            get
            {
                return size_;
            }
        }
    }

    /// <summary>
    /// Resources Branding Settings
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Raw string maps keep the configured values; the Color, Icon, Image and Font maps hold
        /// objects built from them.
        /// </summary>
        private unsafe Gateway.Branding.Resources* m_pResources;

        /// <summary>
        /// Branding color values
        /// </summary>
        private Dictionary<String, String> colorValues;
        /// <summary>
        /// Branding icon files
        /// </summary>
        private Dictionary<String, String> iconFiles;
        /// <summary>
        /// Branding image files
        /// </summary>
        private Dictionary<String, String> imageFiles;
        /// <summary>
        /// Branding font details
        /// </summary>
        private Dictionary<String, FontDetails> fontDetails;

        /// <summary>
        /// Branding colors
        /// </summary>
        private Dictionary<String, Color> colors;
        /// <summary>
        /// Branding icons
        /// </summary>
        private Dictionary<String, Icon> icons;
        /// <summary>
        /// Branding images
        /// </summary>
        private Dictionary<String, Image> images;
        /// <summary>
        /// Branding fonts
        /// </summary>
        private Dictionary<String, Font> fonts;

        /// <summary>
        /// Branding color values
        /// </summary>
        public Dictionary<String, String> ColorValues
        {
            get
            {
                return colorValues;
            }
        }

        /// <summary>
        /// Branding icon files
        /// </summary>
        public Dictionary<String, String> IconFiles
        {
            get
            {
                return iconFiles;
            }
        }

        /// <summary>
        /// Branding image files
        /// </summary>
        public Dictionary<String, String> ImageFiles
        {
            get
            {
                return imageFiles;
            }
        }

        /// <summary>
        /// Branding font details
        /// </summary>
        public Dictionary<String, FontDetails> Fonts
        {
            get
            {
                // Property named Fonts returns the FontDetails map, not the built Font objects.
                return fontDetails;
            }
        }

        /// <summary>
        /// Supported device support file location
        /// </summary>
        public static String SupportFileFolder
        {
            get
            {
                // Folder sits beside the executing assembly and always ends with a backslash, so a
                // file name can be appended directly.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\GatewaySupport\\";
            }
        }
    }
}
