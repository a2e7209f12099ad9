// Stand-in for diskpart.exe, the Windows disk partitioning tool that DiskFormatter drives through its standard
// input. It acts on the simulated disks: disk N is the N-th "*.dev" file (ordinal order, counting from 1) in the
// folder named by DAS_DEVICES that gives a DiskSize, as the System.Management stand-in numbers Win32_DiskDrive.
// What the commands do is recorded in that device file as Disk* keys (DiskStyle, DiskPartitions, DiskFileSystem,
// DiskLabel, DiskLetter). Messages go to standard output, errors included, as diskpart prints them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BeldeFen.Das.DeviceManagement.Access;
using System.Linq;
using System.Text.RegularExpressions;

namespace BeldeFen.Das.Stubs
{
    static class DiskPart
    {
        static string diskFile;     // the selected disk's device file
        static bool volumeSelected; // a new partition takes the focus, as in diskpart

        static int Main()
        {
            Console.WriteLine();
            Console.WriteLine("DiskPart version 1.0 (simulated disks)");
            Console.WriteLine();
            Console.WriteLine("On computer: " + Environment.MachineName);
            while (true)
            {
                Console.WriteLine();
                Console.Write("DISKPART> ");
                string line = Console.ReadLine();
                if (line == null || Run(line.Trim()))
                    return 0;
            }
        }

        static void Say(params string[] lines)
        {
            Console.WriteLine();
            foreach (string l in lines)
                Console.WriteLine(l);
        }

        /// <summary>Runs one command; true on exit.</summary>
        static bool Run(string line)
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length > 0 ? words[0].ToLowerInvariant() : "";
            string rest = words.Length > 1 ? line.Substring(line.IndexOf(words[1], words[0].Length, StringComparison.Ordinal)) : "";
            // Only these eight verbs are known here; list, detail, help and the other commands
            // that diskpart runs get the not-recognized message, and rescan only prints its
            // messages without scanning anything.
            switch (verb)
            {
                case "":
                    break;
                case "exit":
                    Say("Leaving DiskPart...");
                    return true;
                case "rescan":
                    Say("Please wait while DiskPart scans your configuration...", "", "DiskPart has finished scanning your configuration.");
                    break;
                case "select":
                    Select(words);
                    break;
                case "clean":
                    if (NoDisk()) break;
                    Update(k => { k["DiskStyle"] = "RAW"; foreach (string key in new[] { "DiskPartitions", "DiskFileSystem", "DiskLabel", "DiskLetter" }) k.Remove(key); });
                    volumeSelected = false;
                    Say("DiskPart succeeded in cleaning the disk.");
                    break;
                case "convert":
                    Convert(words);
                    break;
                case "create":
                    Create(words);
                    break;
                case "format":
                    Format(rest);
                    break;
                case "assign":
                    Assign();
                    break;
                default:
                    Say("The command you entered is not recognized by DiskPart. Type HELP for a list of commands.");
                    break;
            }
            return false;
        }

        static void Select(string[] words)
        {
            int n;
            // Only the form select disk N is taken here; diskpart also selects volumes and
            // partitions with this command, and those give the invalid-arguments message in this
            // stub.
            if (words.Length != 3 || words[1].ToLowerInvariant() != "disk" || !int.TryParse(words[2], out n))
            {
                Say("The arguments specified for this command are not valid.", "For more information on the command type: HELP SELECT");
                return;
            }
            diskFile = Disks().FirstOrDefault(d => d.Key == n).Value;
            volumeSelected = false;
            if (diskFile == null)
                Say("The disk you specified is not valid.", "", "There is no disk selected.");
            else
                Say(string.Format("Disk {0} is now the selected disk.", n));
        }

        static void Convert(string[] words)
        {
            // convert basic and convert dynamic, which diskpart accepts, are rejected here as
            // invalid arguments.
            if (words.Length != 2 || (words[1].ToLowerInvariant() != "gpt" && words[1].ToLowerInvariant() != "mbr"))
            {
                Say("The arguments specified for this command are not valid.", "For more information on the command type: HELP CONVERT");
                return;
            }
            if (NoDisk()) return;
            if (Read().ContainsKey("DiskPartitions"))
            {
                Say("Virtual Disk Service error:", "The specified disk is not convertible. The disk must be empty.");
                return;
            }
            string style = words[1].ToUpperInvariant();
            Update(k => k["DiskStyle"] = style);
            Say("DiskPart successfully converted the selected disk to " + style + " format.");
        }

        static void Create(string[] words)
        {
            string type = words.Length > 2 && words[1].ToLowerInvariant() == "partition" ? words[2].ToLowerInvariant() : "";
            long sizeMb = 0;
            foreach (string w in words.Skip(3))
                if (!w.StartsWith("size=", StringComparison.OrdinalIgnoreCase) || !long.TryParse(w.Substring(5), out sizeMb))
                    type = "";
            // efi and msr partitions, which diskpart can create, are refused here, and a logical
            // partition is added even with no extended partition to hold it, which diskpart
            // refuses on an MBR disk.
            if (type != "primary" && type != "extended" && type != "logical")
            {
                Say("The arguments specified for this command are not valid.", "For more information on the command type: HELP CREATE PARTITION");
                return;
            }
            if (NoDisk()) return;
            Dictionary<string, string> k = Read();
            string style = k.ContainsKey("DiskStyle") && k["DiskStyle"] != "RAW" ? k["DiskStyle"] : "MBR";
            List<string> parts = k.ContainsKey("DiskPartitions") ? k["DiskPartitions"].Split(';').ToList() : new List<string>();
            long used = parts.Sum(p => long.Parse(p.Split(':')[1], CultureInfo.InvariantCulture));
            long free = long.Parse(k["DiskSize"], CultureInfo.InvariantCulture) - used;
            long size = sizeMb > 0 ? sizeMb * 1024 * 1024 : free;
            if (size <= 0 || size > free)
            {
                Say("Virtual Disk Service error:", "There is not enough usable space for this operation.");
                return;
            }
            if (style == "GPT" && type != "primary")
            {
                Say("Virtual Disk Service error:", "The operation is not supported on a GPT disk.");
                return;
            }
            parts.Add(type + ":" + size.ToString(CultureInfo.InvariantCulture));
            Update(d => { d["DiskStyle"] = style; d["DiskPartitions"] = string.Join(";", parts); d.Remove("DiskFileSystem"); d.Remove("DiskLabel"); });
            volumeSelected = true;
            Say("DiskPart succeeded in creating the specified partition.");
        }

        static void Format(string args)
        {
            // Only FS=, QUICK and LABEL= are taken, with FS= first; diskpart's other format
            // options, such as UNIT= or NOWAIT, fail here as invalid arguments.
            Match m = Regex.Match(args, @"^(?:FS=(\w+))?\s*(?:(QUICK)\s*)?(?:LABEL=""([^""]*)""|LABEL=(\S+))?\s*(QUICK)?\s*$", RegexOptions.IgnoreCase);
            string fs = m.Groups[1].Value.ToUpperInvariant();
            if (!m.Success || (fs.Length > 0 && fs != "NTFS" && fs != "FAT32" && fs != "FAT" && fs != "EXFAT"))
            {
                Say("The arguments specified for this command are not valid.", "For more information on the command type: HELP FORMAT");
                return;
            }
            if (diskFile == null || !volumeSelected)
            {
                Say("There is no volume selected.", "Please select a volume and try again.");
                return;
            }
            string label = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
            Update(k => { k["DiskFileSystem"] = fs.Length > 0 ? fs : "NTFS"; k["DiskLabel"] = label; });
            Say("  100 percent completed", "", "DiskPart successfully formatted the volume.");
        }

        static void Assign()
        {
            if (diskFile == null || !volumeSelected)
            {
                Say("There is no volume selected.", "Please select a volume and try again.");
                return;
            }
            if (!Read().ContainsKey("DiskLetter"))
            {
                // The next letter from F: that no other simulated disk or virtual CD uses.
                HashSet<string> used = KeyFile.DriveLetters(null);
                char c = 'F';
                while (used.Contains(c + ":")) c++;
                Update(k => k["DiskLetter"] = c + ":");
            }
            Say("DiskPart successfully assigned the drive letter or mount point.");
        }

        static bool NoDisk()
        {
            if (diskFile != null) return false;
            Say("There is no disk selected.", "Please select a disk and try again.");
            return true;
        }

        /// <summary>Disk number to device file, for the files that give a DiskSize.</summary>
        static Dictionary<int, string> Disks()
        {
            string[] files = KeyFile.DeviceFiles();
            Dictionary<int, string> disks = new Dictionary<int, string>();
            for (int i = 0; i < files.Length; i++)
                if (Read(files[i]).ContainsKey("DiskSize")) disks[i + 1] = files[i];
            return disks;
        }

        static Dictionary<string, string> Read() { return Read(diskFile); }

        static Dictionary<string, string> Read(string file)
        {
            return File.Exists(file) ? KeyFile.Load(file) : new KeyFile();
        }

        /// <summary>Changes the selected disk's Disk* keys, keeping the device file's other lines as they are.</summary>
        static void Update(Action<Dictionary<string, string>> change)
        {
            Dictionary<string, string> k = Read();
            change(k);
            List<string> lines = File.ReadAllLines(diskFile).Where(l => !l.StartsWith("Disk", StringComparison.OrdinalIgnoreCase)
                || l.StartsWith("DiskSize", StringComparison.OrdinalIgnoreCase) || l.StartsWith("DiskSerial", StringComparison.OrdinalIgnoreCase)).ToList();
            foreach (string key in new[] { "DiskStyle", "DiskPartitions", "DiskFileSystem", "DiskLabel", "DiskLetter" })
                if (k.ContainsKey(key)) lines.Add(key + "=" + k[key]);
            File.WriteAllText(diskFile, string.Join("\n", lines) + "\n");
        }
    }
}
