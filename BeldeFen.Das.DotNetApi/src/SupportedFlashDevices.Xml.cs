/*
 * Loads the flash catalogue from XML into the native FlashCatalogue and into three managed
 * dictionaries keyed by id, and writes those dictionaries back out. Load reads Opcodes and
 * Parameters elements before Manufacturer elements, creating each native entry and its wrapper.
 * Opcode and parameter values are copied by reflection over settable int properties, the same walk
 * Export uses to write them. Number reads ids as decimal or 0x hex and Child writes them as 0x
 * hex, so an exported file loads back with the same ids.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using BeldeFen.Das.Flash;

namespace BeldeFen.Das.DotNetApi
{
    public partial class SupportedFlashDevices
    {
        /// <summary>
        /// Namespace of the catalogue's root element, which FlashEditor checks on import.
        /// </summary>
        private const string flashNamespace = "http://www.beldefen.com/isis/flashdirectory";

        /// <summary>
        /// Load's result code is discarded here, so a failed read shows only as empty dictionaries.
        /// </summary>
        public SupportedFlashDevices()
        {
            Load();
        }

        /// <summary>
        /// Reads the catalogue file beside the exe into the native directory and the three
        /// dictionaries. A missing or unreadable file leaves them empty.
        /// </summary>
        public unsafe BritetorErrorCode Load()
        {
            // The dictionaries and the native catalogue are reset before the file is opened, so a
            // reload never mixes entries from the old and the new file.
            manufacturers = new Dictionary<int, FlashManufacturerDetails>();
            opcodeSets = new Dictionary<int, FlashOpcodes>();
            parameterSets = new Dictionary<int, FlashParameters>();
            FlashCatalogue.Clear();
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the load from fetching external DTDs or entities.
            doc.XmlResolver = null;
            try
            {
                doc.Load(FlashFilePath);
            }
            catch (Exception e) when (e is System.IO.IOException || e is XmlException || e is UnauthorizedAccessException)
            {
                // Only file-access and XML-format errors become FileError; any other exception
                // propagates to the caller.
                return BritetorErrorCode.FileError;
            }
            // Elements are matched by tag name at any depth below the root, without checking the
            // namespace.
            foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Opcodes"))
            {
                FlashOpcodes op = new FlashOpcodes(FlashCatalogue.CreateOpcodes((uint)Number(e, "Id"), e.GetAttribute("Description")));
                ReadNumbers(op, e);
                // A later element with the same Id replaces the earlier one in the dictionary,
                // although both were created in the native catalogue.
                opcodeSets[Number(e, "Id")] = op;
            }
            foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Parameters"))
            {
                FlashParameters param = new FlashParameters(FlashCatalogue.CreateParameters((uint)Number(e, "Id")));
                ReadNumbers(param, e);
                parameterSets[Number(e, "Id")] = param;
            }
            // Devices store only the numbers OpcodeSetId and ParameterSetId, which are not checked
            // against the dictionaries.
            foreach (XmlElement m in doc.DocumentElement.GetElementsByTagName("Manufacturer"))
            {
                int manufacturerId = Number(m, "Id");
                FlashManufacturerDetails man = new FlashManufacturerDetails(manufacturerId, m.GetAttribute("Name"), m.GetAttribute("ShortName"));
                // The search is scoped to this manufacturer element, so each Device is filed under
                // the manufacturer that contains it.
                foreach (XmlElement d in m.GetElementsByTagName("Device"))
                {
                    // The native key joins both ids; for example, manufacturer 0x12 with device
                    // 0x3456 gives 0x123456.
                    FlashDeviceInfo dev = new FlashDeviceInfo(manufacturerId, Number(d, "Id"), d.GetAttribute("Name"));
                    dev.OpcodeSetId = Number(d, "Opcodes");
                    dev.ParameterSetId = Number(d, "Parameters");
                    man.Devices[Number(d, "Id")] = dev;
                }
                manufacturers[manufacturerId] = man;
            }
            return BritetorErrorCode.Success;
        }

        /// <summary>
        /// Writes the dictionaries, as they stand, to the given file in the format Load reads.
        /// </summary>
        public BritetorErrorCode Export(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // Child creates every element in flashNamespace, so the children share the root's
            // default namespace and need no prefixes.
            XmlElement root = doc.CreateElement("FlashDirectory", flashNamespace);
            doc.AppendChild(root);
            foreach (KeyValuePair<int, FlashOpcodes> op in opcodeSets)
                WriteNumbers(Child(root, "Opcodes", op.Key, op.Value.Description), op.Value);
            foreach (KeyValuePair<int, FlashParameters> param in parameterSets)
                WriteNumbers(Child(root, "Parameters", param.Key, null), param.Value);
            foreach (KeyValuePair<int, FlashManufacturerDetails> man in manufacturers)
            {
                XmlElement m = Child(root, "Manufacturer", man.Key, man.Value.ManufacturerName);
                m.SetAttribute("ShortName", man.Value.ManufacturerShortName);
                foreach (KeyValuePair<int, FlashDeviceInfo> dev in man.Value.Devices)
                {
                    // The mask keeps the low 16 bits, the device part of the id, which the
                    // FlashDeviceInfo constructor shifts the manufacturer id above.
                    XmlElement d = Child(m, "Device", dev.Key & 0xFFFF, dev.Value.DeviceName);
                    d.SetAttribute("Opcodes", dev.Value.OpcodeSetId.ToString());
                    d.SetAttribute("Parameters", dev.Value.ParameterSetId.ToString());
                }
            }
            try
            {
                doc.Save(fileName);
            }
            catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                return BritetorErrorCode.FileError;
            }
            return BritetorErrorCode.Success;
        }

        private static XmlElement Child(XmlElement parent, string name, int id, string text)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name, flashNamespace);
            // For example, id 255 is written as "0xFF".
            e.SetAttribute("Id", "0x" + id.ToString("X"));
            if (text != null)
                e.SetAttribute(name == "Opcodes" ? "Description" : "Name", text);
            parent.AppendChild(e);
            return e;
        }

        /// <summary>
        /// Decimal, or hexadecimal with a 0x prefix; a missing attribute reads as 0.
        /// </summary>
        private static int Number(XmlElement e, string name)
        {
            string v = e.GetAttribute(name);
            int r;
            // The prefix test ignores case, so "0X1F" and "0x1f" both give 31. Text that does not
            // parse, such as "0xZZ" or "12a", reads as 0.
            if (v.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.TryParse(v.Substring(2), NumberStyles.HexNumber, null, out r) ? r : 0;
            return int.TryParse(v, out r) ? r : 0;
        }

        /// <summary>
        /// Opcode and parameter sets are stored as one attribute per settable int property.
        /// </summary>
        private static void ReadNumbers(object target, XmlElement e)
        {
            // Only attributes present on the element are applied; a missing one leaves the
            // property at the value the native entry was created with.
            foreach (PropertyInfo p in target.GetType().GetProperties())
                if (p.PropertyType == typeof(int) && p.CanWrite && e.HasAttribute(p.Name))
                    p.SetValue(target, Number(e, p.Name), null);
        }

        private static void WriteNumbers(XmlElement e, object source)
        {
            // Every settable int property is written, whether or not it came from the loaded file,
            // so an exported file spells out all values.
            foreach (PropertyInfo p in source.GetType().GetProperties())
                if (p.PropertyType == typeof(int) && p.CanWrite)
                    e.SetAttribute(p.Name, "0x" + ((int)p.GetValue(source, null)).ToString("X"));
        }
    }
}
