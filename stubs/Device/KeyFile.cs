// Stand-in for the native device layer behind BeldeFen.Das.DotNetApi: the stand-in's own file format, shared by
// the simulated device files (*.dev) and the image/firmware/config/patch files (.pfi/.pfw/.pcf/.ppi/.pfp).
// Plain "Key=Value" lines; binary values (Firmware, Config, Patch, Vcd) are base64; '#' starts a comment line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace BeldeFen.Das.DeviceManagement.Access
{
    public class KeyFile : Dictionary<string, string>
    {
        public KeyFile() : base(StringComparer.OrdinalIgnoreCase) { }

        /// <summary>The simulated device files ("*.dev" in the folder named by DAS_DEVICES) in ordinal order; none
        /// when the folder is not there. The N-th of them that gives a DiskSize is disk N, counting from 1 (disk 0 is
        /// the system disk), for the WMI and diskpart stand-ins alike.</summary>
        public static string[] DeviceFiles()
        {
            string folder = Environment.GetEnvironmentVariable("DAS_DEVICES");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return new string[0];
            string[] files = Directory.GetFiles(folder, "*.dev");
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>The drive letters the device files give their disks (DiskLetter) and virtual CDs (VcdDrive), the
        /// file "except" left out.</summary>
        public static HashSet<string> DriveLetters(string except)
        {
            HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string f in DeviceFiles())
                if (f != except)
                    try { KeyFile k = Load(f); used.Add(k.Get("DiskLetter", "")); used.Add(k.Get("VcdDrive", "")); }
                    catch (IOException) { }
            return used;
        }

        public static KeyFile Load(string path)
        {
            KeyFile k = new KeyFile();
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && !line.StartsWith("#"))
                    k[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return k;
        }

        public void Save(string path)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in this)
                sb.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
            File.WriteAllText(path, sb.ToString());
        }

        public string Get(string key, string def)
        {
            string v;
            return TryGetValue(key, out v) ? v : def;
        }

        /// <summary>Decimal or 0x-prefixed hexadecimal.</summary>
        public int Int(string key, int def)
        {
            string v = Get(key, "");
            int r;
            if (v.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.TryParse(v.Substring(2), NumberStyles.HexNumber, null, out r) ? r : def;
            return int.TryParse(v, out r) ? r : def;
        }

        public byte[] Bytes(string key)
        {
            try { return Convert.FromBase64String(Get(key, "")); }
            catch (FormatException) { return new byte[0]; }
        }

        public void SetBytes(string key, byte[] value)
        {
            if (value == null || value.Length == 0) Remove(key);
            else this[key] = Convert.ToBase64String(value);
        }
    }
}
