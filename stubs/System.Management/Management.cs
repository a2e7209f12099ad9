// Stand-in for WMI (System.Management), which Mono does not implement. Queries answer from the simulated devices:
// the "*.dev" files in the folder named by DAS_DEVICES (see stubs/Device). Win32_DiskDrive has a row for each
// device whose file gives a DiskSize; Win32_CDROMDrive a row for each device showing a virtual CD (VcdDrive, which
// the device scan run first gives it).
// ManagementEventWatcher raises EventArrived when a device file appears, goes or is replaced (plug/unplug).
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BeldeFen.Das.DeviceManagement.Access;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// Answers WMI queries from the simulated device files. Get matches the class and its equality
    /// conditions against rows built for each file, and the event watcher turns file changes in the
    /// device folder into creation and deletion events.
    /// </summary>
    public class ManagementBaseObject : IDisposable
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
            set { Values[propertyName] = value; }
        }

        public object GetPropertyValue(string propertyName)
        {
            object v;
            if (!Values.TryGetValue(propertyName, out v))
                throw new ManagementException("Not found");
            return v;
        }

        public void Dispose() { }
    }

    public class ManagementObject : ManagementBaseObject { }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        readonly List<ManagementObject> rows;
        internal ManagementObjectCollection(List<ManagementObject> rows) { this.rows = rows; }
        public int Count { get { return rows.Count; } }
        public IEnumerator GetEnumerator() { return rows.GetEnumerator(); }
        public void Dispose() { }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString) { QueryString = queryString; }
        public string QueryString { get; set; }
    }

    public class EventQuery : ObjectQuery
    {
        public EventQuery(string queryString) : base(queryString) { }
    }

    public class WqlEventQuery : EventQuery
    {
        public WqlEventQuery(string queryOrEventClassName) : base(queryOrEventClassName) { }
        public WqlEventQuery(string eventClassName, TimeSpan withinInterval, string condition)
            : base(string.Format("SELECT * FROM {0} WITHIN {1} WHERE {2}", eventClassName, withinInterval.TotalSeconds, condition)) { }
    }

    public class ManagementScope
    {
        public ManagementScope(string path) { Path = path; }
        public string Path { get; private set; }
        public void Connect() { }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        readonly string query;

        public ManagementObjectSearcher(string queryString) { query = queryString; }
        /// <summary>
        /// The scope argument is ignored, so every query answers from the same simulated devices.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString) { query = queryString; }
        public ManagementObjectSearcher(ObjectQuery query) { this.query = query.QueryString; }
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) { this.query = query.QueryString; }

        /// <summary>SELECT * FROM class [WHERE Prop = 'value' [AND ...]]</summary>
        public ManagementObjectCollection Get()
        {
            // Only a class name and Prop = 'value' conditions joined by AND are understood,
            // whereas WQL also allows OR, LIKE, comparisons and other forms.
            Match m = Regex.Match(query, @"FROM\s+(\w+)(?:\s+WHERE\s+(.*))?$", RegexOptions.IgnoreCase);
            if (!m.Success) throw new ManagementException("Invalid query");
            List<ManagementObject> rows = SimulatedDevices.Rows(m.Groups[1].Value);
            foreach (Match c in Regex.Matches(m.Groups[2].Value, @"(\w+)\s*=\s*['""]?([^'""]*?)['""]?\s*(?:AND|$)", RegexOptions.IgnoreCase))
                rows = rows.FindAll(r => r.Values.ContainsKey(c.Groups[1].Value) &&
                    string.Equals(Convert.ToString(r[c.Groups[1].Value], CultureInfo.InvariantCulture), c.Groups[2].Value, StringComparison.OrdinalIgnoreCase));
            return new ManagementObjectCollection(rows);
        }

        public void Dispose() { }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent) { NewEvent = newEvent; }
        public ManagementBaseObject NewEvent { get; private set; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    /// <summary>Creation events fire when a device file appears, deletion events when it goes, any other
    /// event class on both.</summary>
    public class ManagementEventWatcher : IDisposable
    {
        readonly string query;
        FileSystemWatcher watcher;

        public ManagementEventWatcher(EventQuery query) { this.query = query.QueryString; }
        public ManagementEventWatcher(string query) { this.query = query; }
        public ManagementEventWatcher(ManagementScope scope, EventQuery query) { this.query = query.QueryString; }

        public event EventArrivedEventHandler EventArrived;

        public void Start()
        {
            string folder = SimulatedDevices.Folder;
            // When the folder is missing, this returns without starting and raises no error,
            // whereas the WMI watcher throws if it cannot subscribe.
            if (watcher != null || string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return;
            // Only the words Deletion and Creation in the query are looked at. WITHIN and WHERE
            // conditions are ignored, unlike WMI, which filters events on them.
            bool creation = query.IndexOf("Deletion", StringComparison.OrdinalIgnoreCase) < 0;
            bool deletion = query.IndexOf("Creation", StringComparison.OrdinalIgnoreCase) < 0;
            watcher = new FileSystemWatcher(folder, "*.dev");
            if (creation) { watcher.Created += Raise; watcher.Renamed += Raise; }
            if (deletion) watcher.Deleted += Raise;
            watcher.EnableRaisingEvents = true;
        }

        void Raise(object sender, FileSystemEventArgs e)
        {
            ManagementBaseObject ev = new ManagementBaseObject();
            ev["__CLASS"] = e.ChangeType == WatcherChangeTypes.Deleted ? "__InstanceDeletionEvent" : "__InstanceCreationEvent";
            // Here this is a file path string, whereas WMI gives the changed instance as an
            // embedded object.
            ev["TargetInstance"] = e.FullPath;
            EventArrivedEventHandler handler = EventArrived;
            if (handler != null) handler(this, new EventArrivedEventArgs(ev));
        }

        public void Stop()
        {
            if (watcher != null) watcher.Dispose();
            watcher = null;
        }

        public void Dispose() { Stop(); }
    }

    /// <summary>Reads the device files (the key=value format of stubs/Device).</summary>
    static class SimulatedDevices
    {
        public static string Folder { get { return Environment.GetEnvironmentVariable("DAS_DEVICES"); } }

        public static List<ManagementObject> Rows(string wmiClass)
        {
            List<ManagementObject> rows = new List<ManagementObject>();
            // A device scan gives each virtual CD shown its drive letter (VcdDrive), also a newly plugged one's.
            if (wmiClass.Equals("Win32_CDROMDrive", StringComparison.OrdinalIgnoreCase)) Device.Scan(new List<IntPtr>());
            string[] files = KeyFile.DeviceFiles();
            for (int i = 0; i < files.Length; i++)
            {
                KeyFile k;
                try { k = KeyFile.Load(files[i]); }
                catch (IOException) { continue; }
                string v;
                string serial = k.TryGetValue("Serial", out v) ? v : "";
                string product = "OXU" + (k.TryGetValue("ChipId", out v) ? v.Replace("0x", "").Replace("0X", "") : "");
                bool firewire = k.TryGetValue("Bus", out v) && v == "1394";
                ManagementObject r = new ManagementObject();
                if (wmiClass.Equals("Win32_DiskDrive", StringComparison.OrdinalIgnoreCase) && k.TryGetValue("DiskSize", out v))
                {
                    string disk = k.ContainsKey("DiskSerial") ? k["DiskSerial"] : "";
                    r["Index"] = i + 1;    // disk 0 is the system disk
                    r["DeviceID"] = @"\\.\PHYSICALDRIVE" + (i + 1);
                    r["Size"] = ulong.Parse(v, CultureInfo.InvariantCulture);
                    r["SerialNumber"] = disk;
                    r["Model"] = "BeldeFen " + product + " USB Device";
                    r["Caption"] = string.Format("BeldeFen {0} ({1}) USB Device", product, disk);
                    r["InterfaceType"] = firewire ? "1394" : "USB";
                    r["MediaType"] = "External hard disk media";
                    r["PNPDeviceID"] = (firewire ? @"SBP2\BELDEFEN&" : @"USBSTOR\DISK&VEN_BELDEFEN&PROD_") + product + @"\" + serial + "&0";
                    rows.Add(r);
                }
                else if (wmiClass.Equals("Win32_CDROMDrive", StringComparison.OrdinalIgnoreCase) && k.TryGetValue("VcdDrive", out v))
                {
                    r["Drive"] = v;
                    r["Id"] = v;
                    r["Caption"] = "BeldeFen Virtual CD USB Device";
                    r["MediaLoaded"] = k.ContainsKey("Vcd");
                    r["VolumeName"] = k.ContainsKey("VcdName") ? Path.GetFileNameWithoutExtension(k["VcdName"]) : "";
                    r["Size"] = (ulong)(k.ContainsKey("Vcd") ? Convert.FromBase64String(k["Vcd"]).Length : 0);
                    r["PNPDeviceID"] = @"USBSTOR\CDROM&VEN_BELDEFEN&PROD_VIRTUAL_CD\" + serial + "&1";
                    rows.Add(r);
                }
            }
            return rows;
        }
    }
}
