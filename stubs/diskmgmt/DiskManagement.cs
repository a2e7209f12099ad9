// Stand-in for diskmgmt.msc, the Windows Disk Management console that Gateway and the plug-in host (BeldeFen.Das.PluginSupport) open.
// A window listing the simulated disks as the diskpart stand-in numbers them (the N-th "*.dev" file, in ordinal
// order, of the folder named by DAS_DEVICES that gives a DiskSize) with what diskpart recorded on them (Disk* keys).
// Under Mono "diskmgmt.msc" is found on the PATH: the build writes bin/diskmgmt.msc, a script starting this program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BeldeFen.Das.DeviceManagement.Access;
using System.Windows.Forms;

namespace BeldeFen.Das.Stubs
{
    static class DiskManagement
    {
        [STAThread]
        static void Main()
        {
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            foreach (string column in new[] { "Disk", "Device", "Size", "Style", "Partitions", "File system", "Label", "Drive" })
                list.Columns.Add(column, 90);
            string[] files = KeyFile.DeviceFiles();
            for (int i = 0; i < files.Length; i++)
            {
                KeyFile k = KeyFile.Load(files[i]);
                if (!k.ContainsKey("DiskSize")) continue;
                Func<string, string> get = key => k.ContainsKey(key) ? k[key] : "";
                list.Items.Add(new ListViewItem(new[] {
                    "Disk " + (i + 1), Path.GetFileNameWithoutExtension(files[i]) + " " + get("DiskSerial"),
                    (long.Parse(k["DiskSize"], CultureInfo.InvariantCulture) / 1000000000.0).ToString("0.0", CultureInfo.InvariantCulture) + " GB",
                    get("DiskStyle").Length > 0 ? get("DiskStyle") : "Unknown", get("DiskPartitions").Length > 0 ? get("DiskPartitions") : "Unallocated",
                    get("DiskFileSystem"), get("DiskLabel"), get("DiskLetter") }));
            }
            Form form = new Form { Text = "Disk Management", Width = 760, Height = 300 };
            form.Controls.Add(list);
            Application.Run(form);
        }
    }
}
