using System;
using System.IO;
using System.Text;

namespace BeldeFen.Das.ProductionProgrammer
{
    /// <summary>
    /// Holds all user data about a product.
    /// </summary>
    public class ProductInfo
    {
        private static readonly int maxProductName = 64;

        // Type of file used to configure device
        protected bool usesAppRom = false;

        // Guid is used to uniquely identify this product.
        // The guid name parameter must use all lower case.
        private string guid = string.Empty;

        // Name of the product
        private string productName = "New Product";

        // Name of the device
        private string deviceName = "OXU3102";
        private bool supportMultipleDevices = false;
        private bool supportBlankDevices = false;
        private bool firmwareOnly = false;

        // System will fill in the serial number if updateSerialnumber is true.
        private bool updateSerialNumber = true;
        private string nextUsbSerialNumber = "0000000000000000";

        // Whether to erase flash and program from scratch.
        private bool programFlash = false;

        // Name of file containing the data to be applied to device
        private string fileName = "No file specified";

        // Firmware version and date from firmware file.

        private string firmwareVersion = string.Empty;
        private string firmwareDate = string.Empty;

        // Whether or not to start the firmware uploading as soon as a device is connected.
        private bool autostartUpdate = false;

        // Description of button
        private string modeDescription = string.Empty;

        public ProductInfo()
        {
        }

        /// <summary>
        /// Create a clone of another ProductInfo
        /// </summary>
        public ProductInfo(ProductInfo other)
        {
            // The copy keeps the same Guid, so it points at the same product folder and log file
            // as the original.
            CopyFrom(other);
        }

        /// <summary>
        /// Copy settings from another ProductInfo to this one.
        /// </summary>
        public void CopyFrom(ProductInfo other)
        {
            // Reading other.Guid gives the source a new GUID and folder if it had none, so both
            // objects end up sharing that folder.
            Guid = other.Guid;
            ProductName = other.ProductName;
            DeviceName = other.DeviceName;
            SupportMultipleDevices = other.SupportMultipleDevices;
            SupportBlankDevices = other.SupportBlankDevices;
            FirmwareOnly = other.FirmwareOnly;
            UpdateSerialNumber = other.UpdateSerialNumber;
            NextUsbSerialNumber = other.NextUsbSerialNumber;
            ProgramFlash = other.ProgramFlash;
            FileName = other.FileName;
            FirmwareVersion = other.FirmwareVersion;
            FirmwareDate = other.FirmwareDate;
            AutostartUpdate = other.AutostartUpdate;
            ModeDescription = other.ModeDescription;
            UsesAppRom = other.UsesAppRom;
        }

        public bool UsesAppRom
        {
            get { return usesAppRom; }
            set { usesAppRom = value; }
        }

        public string Guid
        {
            get
            {
                // Create a GUID if none specified.
                if (guid.Length <= 0)
                {
                    // If something goes wrong then we're in a bad way so
                    // just make sure the program doesn't barf in any way.
                    try
                    {
                        // The GUID is made on first read, so ProductFolder and every path built on
                        // it always name a folder for this product.
                        this.guid = System.Guid.NewGuid().ToString();
                        // The folder is created as soon as the GUID exists, so later writes to
                        // FilePath or LogFilePath have a place to go.
                        System.IO.Directory.CreateDirectory(ProductFolder);
                    }
                    catch
                    {
                    }
                }
                return guid;
            }
            set
            {
                guid = value;
            }
        }

        public string ProductName
        {
            get
            {
                // Limit product name to make displaying product info easier.
                if (productName.Length <= maxProductName)
                    return productName;
                else
                    return productName.Substring(0, maxProductName);
            }
            set
            {
                // Limit product name to 64 characters.
                productName = value.Length <= maxProductName ? value : value.Substring(0, maxProductName);
            }
        }

        public string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        public bool SupportMultipleDevices
        {
            get { return supportMultipleDevices; }
            set { supportMultipleDevices = value; }
        }

        public bool SupportBlankDevices
        {
            get { return supportBlankDevices; }
            set { supportBlankDevices = value; }
        }

        public bool FirmwareOnly
        {
            get { return firmwareOnly; }
            set { firmwareOnly = value; }
        }

        public bool UpdateSerialNumber
        {
            get { return updateSerialNumber; }
            set { updateSerialNumber = value; }
        }

        public string NextUsbSerialNumber
        {
            // The value is checked on both get and set, so the default and any assigned value come
            // back in the same form.
            get { return ValidateSerial(nextUsbSerialNumber); }
            set { nextUsbSerialNumber = ValidateSerial(value); }
        }

        /// <summary>
        /// Makes a serial of at least 16 upper-case hex digits. Short input is padded on the left
        /// with '0', and anything that is not 0-9 or A-F becomes '0'. For example, " ab12 " gives
        /// "000000000000AB12", and "12G4" gives "0000000000001204". Input longer than 16 characters
        /// keeps its full length.
        /// </summary>
        private string ValidateSerial(string serial)
        {
            StringBuilder buf = new StringBuilder();

            string str = serial.Trim().ToUpper();
            if (str.Length < 16)
                str = str.PadLeft(16, '0');

            foreach (char c in str)
            {
                if (char.IsDigit(c) || (c >= 'A' && c <= 'F'))
                    buf.Append(c);
                else
                    buf.Append('0');
            }
            return buf.ToString();
        }

        public bool ProgramFlash
        {
            get { return programFlash; }
            set { programFlash = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }

        public string FirmwareDate
        {
            get { return firmwareDate; }
            set { firmwareDate = value; }
        }

        public bool AutostartUpdate
        {
            get { return autostartUpdate; }
            set { autostartUpdate = value; }
        }

        public string ModeDescription
        {
            get { return modeDescription; }
            set { modeDescription = value; }
        }

        public string SupportedDeviceDescription
        {
            get
            {
                // "Multiple" is shown only when multiple devices are allowed and autostart is off.
                // Autostart always gives the "Single" wording.
                bool manual = SupportMultipleDevices && !AutostartUpdate;

                // Blank support is checked before UsesAppRom, so a blank product never shows the
                // ROM wording.
                if (SupportBlankDevices)
                    return manual ? "Multiple Blank" : "Single Blank";
                else
                {
                    if (!UsesAppRom)
                        return manual ? "Multiple Programmed" : "Single Programmed";

                    return manual ? "Multiple ROM" : "Single ROM";
                }
            }
        }

        public override string ToString()
        {
            return ProductName;
        }

        public string ProductFolder
        {
            get
            {
                // Reading ProductFolder reads Guid, so it can create the GUID and the folder.
                // FilePath and LogFilePath do the same through this property.
                return ProductionProgrammer.DataPath + @"\" + Guid;
            }
        }

        public string FilePath
        {
            get
            {
                return ProductFolder + @"\" + FileName;
            }
        }

        public string LogFilePath
        {
            get
            {
                return ProductFolder + @"\DeviceLog.csv";
            }
        }

        public string ExpectedFileExtension
        {
            get
            {
                // FirmwareOnly and UsesAppRom choose one of four extensions, and
                // FileTypeDescription follows the same table.
                if (FirmwareOnly)
                    return this.UsesAppRom ? ".pfp" : ".pfw";
                else
                    return this.UsesAppRom ? ".ppi" : ".pfi";
            }
        }

        public string FileTypeDescription
        {
            get
            {
                if (FirmwareOnly)
                    return this.UsesAppRom ? "firmware patch" : "firmware";
                else
                    return this.UsesAppRom ? "patch image" : "flash image";
            }
        }
    }
}
