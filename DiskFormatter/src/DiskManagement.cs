/*
 * Finds one external USB or 1394 disk through WMI and wipes, partitions, formats and assigns a
 * drive letter to it, with its settings coming from a branding table keyed by device id. Main
 * parses the command line and calls PerformDiskManagement, which runs two diskpart sessions
 * through redirected standard input. The first session cleans the disk and may convert it to GPT.
 * The second creates, formats and assigns the partition. On Windows versions with major number 5
 * or lower, the volume is formatted instead by running format.com on the newly appeared drive
 * letter. All of these steps share one log file plus error and output fields that the process
 * output handlers fill in.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Reflection;

namespace BeldeFen.Das.Gateway
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // args[0] = device id
            // args[1] = serial number of device
            // args[2] = 2 character 1394 identifier
            // args[3] = serial number of mass storage device

            if (args.Length == 3 || args.Length == 4)
            {
                // A non-numeric device id makes int.Parse throw here. Any argument count other
                // than 3 or 4 skips straight to returning 1.
                int deviceId = int.Parse(args[0]);
                string serialNumber = args[1];
                // The mass storage serial is wrapped in parentheses, so "XYZ" becomes "(XYZ)".
                // FindDiskNumber matches that text against the drive caption.
                string diskSerial = (args.Length == 4) ? "(" + args[3] + ")" : String.Empty;
                // args[2] holds two flag characters. For example, "10" means 1394 with a generic
                // serial, and "01" means USB with a unique serial. A missing character counts as
                // false.
                bool is1394 = (args[2].Length > 0) && (args[2][0] == '1');
                bool uniqueSerial = (args[2].Length > 1) && (args[2][1] == '1');

                DiskManagement mgmt = new DiskManagement();

                // The exit code is 0 only when every disk step reports success; every other path
                // returns 1.
                if (mgmt.PerformDiskManagement(serialNumber, deviceId, is1394, uniqueSerial, diskSerial))
                    return 0;
            }
            
            return 1;
        }
    }

    public class DiskManagement
    {
        #region Constructor
        public DiskManagement()
        {
        }
        #endregion Constructor

        #region Variables
        /// <summary>
        /// This is set when the first diskpart session creates the log. PerformFormat later reopens
        /// the same path for appending after the second session has closed it.
        /// </summary>
        string logFileName = String.Empty;
        /// <summary>
        /// This holds the branding entry chosen in PerformDiskManagement. Its AutoFormat settings
        /// supply the partition type, file system, volume label, quick flag and GPT opt-out.
        /// </summary>
        BrandingDevice deviceBranding = null;
        /// <summary>
        /// The log writer is shared by both diskpart sessions, format.com and the output handlers.
        /// It stays open across the first CloseDiskPart and is closed by the second one or by
        /// PerformFormat.
        /// </summary>
        System.IO.StreamWriter logFile = null;
        /// <summary>
        /// This is set by the standard output handler when a line contains "try again". It is
        /// cleared only when a new process is started.
        /// </summary>
        bool errorDetected = false;
        /// <summary>
        /// This accumulates trimmed standard error text, which the output event handlers write
        /// while it is being read here.
        /// </summary>
        string errorMessage;
        /// <summary>
        /// This holds only the most recent standard output line.
        /// </summary>
        string outputMessage;
        #endregion Variables

        #region Properties
        Branding GatewayBranding
        {
            get
            {
                return Branding.Settings;
            }
        }
        #endregion Properties

        #region Public Methods
        /// <summary>
        /// The disk is first located by serial, then wiped in one diskpart session, then
        /// partitioned and formatted in a second. Each stage runs only if the previous one returned
        /// true.
        /// </summary>
        public bool PerformDiskManagement(string serialNumber, int deviceId, bool is1394, bool uniqueSerial, string diskSerial)
        {
            bool ok = false;
            
            // An unknown device id returns false before WMI is queried or any disk is touched.
            if (!GatewayBranding.DeviceSupport.SupportedDevices.ContainsKey(deviceId))
                return false;
            
            deviceBranding = GatewayBranding.DeviceSupport.SupportedDevices[deviceId];

            long capacity = 0;
            int diskNumber = FindDiskNumber(serialNumber, diskSerial, is1394, uniqueSerial, out capacity);
            
            // FindDiskNumber returns -1 for no match or more than one match. Requiring a number
            // above 0 also means disk index 0 is never processed here, and the size must be
            // reported as positive.
            if ((diskNumber > 0) && (capacity > 0))
            {
                // The first session creates a fresh log file.
                System.Diagnostics.Process process = StartDiskPart(true);
                if ((process != null) && (!process.HasExited))
                {
                    ok = SendDiskPartCommand(process, "rescan");
                    ok = SendDiskPartCommand(process, String.Format("select disk {0}", diskNumber));
                    if (ok) ok = SendDiskPartCommand(process, "clean");

                    // GPT conversion needs three things: a Windows major version above 5, a size
                    // above this byte count, and no opt-out in the branding. For example, a
                    // 3,000,000,000,000-byte disk qualifies, but a 2,000,000,000,000-byte disk
                    // does not.
                    bool makeGPT = (System.Environment.OSVersion.Version.Major > 5) && (capacity > 2199023255040L) && (!deviceBranding.AutoFormat.DisableGPT);
                    
                    if (ok)
                    {
                        if (makeGPT)
                        {
                            ok = SendDiskPartCommand(process, "convert GPT");
                        }
                    }
                    
                    // The log is kept open so the second session keeps writing to it. The exit
                    // result is combined with ok so that a failure on exit also fails the whole
                    // operation.
                    ok = CloseDiskPart(process, false) && ok;
                }
                
                if (ok)
                {
                    // Drive letters are recorded before the partition is created, so the
                    // format.com path can spot the letter that appears afterwards.
                    DriveInfo[] preDrives = DriveInfo.GetDrives();

                    // Passing false reuses the log writer left open by the first session.
                    process = StartDiskPart(false);
                    if ((process != null) && (!process.HasExited))
                    {
                        ok = SendDiskPartCommand(process, String.Format("select disk {0}", diskNumber));
                        // For example, a PartitionType of P sends "create partition P".
                        if (ok) ok = SendDiskPartCommand(process, String.Format("create partition {0}", deviceBranding.AutoFormat.PartitionType));
                        if ((ok) && (System.Environment.OSVersion.Version.Major > 5))
                        {
                            // For example, FileSystem NTFS with quick format on and VolumeName
                            // "Data" sends: format FS=NTFS QUICK LABEL="Data".
                            ok = SendDiskPartCommand(process, String.Format("format FS={0}{1} LABEL=\"{2}\"",
                                deviceBranding.AutoFormat.FileSystem,
                                deviceBranding.AutoFormat.QuickFormat ? " QUICK" : String.Empty,
                                deviceBranding.AutoFormat.VolumeName));
                        }
                        // The result of assign is not stored in ok. CloseDiskPart still reports
                        // any error text or "try again" output produced by assign.
                        if (ok) SendDiskPartCommand(process, "assign");
                        ok = CloseDiskPart(process, true) && ok;
                        
                        if ((ok) && (System.Environment.OSVersion.Version.Major <= 5))
                        {   // windows XP machines show a format dialog when the device is attached, and we need to close it
                            // From here, success depends only on finding and formatting the new
                            // drive. Any other outcome leaves ok false.
                            ok = false;
                            try
                            {
                                DriveInfo[] postDrives = DriveInfo.GetDrives();
                                // This takes the drive of the system folder, for example "C:" from
                                // a path starting "C:\", for comparison with the new letter.
                                string bootLetter = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System).Substring(0, 2).ToUpper();
                                // Exactly one new drive must have appeared. If none or several
                                // appeared, nothing is formatted and the result is false.
                                if (postDrives.Length == (preDrives.Length + 1))
                                {
                                    foreach (var newDrive in postDrives)
                                    {
                                        bool existedBefore = false;
                                        foreach (var oldDrive in preDrives)
                                        {
                                            if (newDrive.Name == oldDrive.Name)
                                            {
                                                existedBefore = true;
                                                break;
                                            }
                                        }
                                        // The target must be a new drive that is not ready, as an
                                        // unformatted volume is. Only the first such drive is
                                        // considered, because of the break below.
                                        if (!existedBefore && !newDrive.IsReady)
                                        {
                                            // DriveInfo names look like "E:\", so this keeps "E:"
                                            // to match bootLetter and the format.com argument.
                                            string letter = newDrive.Name.Substring(0, 2);
                                            if (letter != bootLetter)
                                            {
                                                ok = PerformFormat(letter);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Any exception while listing or formatting drives counts as
                                // failure.
                                ok = false;
                            }
                        }
                    }
                }
            }
            return ok;
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Start the diskpart process
        /// </summary>
        /// <param name="createLog">if set create a log file</param>
        /// <returns>The diskpart process object or null</returns>
        System.Diagnostics.Process StartDiskPart(bool createLog)
        {
            // When start fails, this null return and the dialog are the only signs of it. The
            // caller checks for null and HasExited.
            System.Diagnostics.Process process = null;
            string message = "Failed to start diskpart.exe";
            try
            {
                if (createLog)
                {
                    // File.CreateText replaces any earlier FormatLog.txt next to the executable.
                    logFileName= Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+"\\FormatLog.txt";
                    logFile = File.CreateText(logFileName);
                    logFile.AutoFlush=true;
                }
                ProcessStartInfo startInfo = new ProcessStartInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\diskpart.exe");
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.ErrorDialog = false;
                startInfo.RedirectStandardInput = true;
                startInfo.RedirectStandardError = true;
                startInfo.RedirectStandardOutput = true;
                // Clearing the flag here starts a new session, so a "try again" from the previous
                // process does not carry over.
                errorDetected = false;
                // The log records the OS version string and whether the process runs as 64 bit,
                // judged by an 8-byte IntPtr.
                logFile.WriteLine(String.Format("OS Version {0} ({1})", System.Environment.OSVersion.VersionString, IntPtr.Size == 8 ? "64 bit" : "32 bit"));
                process = System.Diagnostics.Process.Start(startInfo);
                outputMessage = errorMessage = String.Empty;
                // Both streams are read asynchronously, so the handlers fill errorMessage,
                // outputMessage and errorDetected while commands are being sent.
                process.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(process_OutputDataReceived);
                process.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(process_ErrorDataReceived);
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                // This half-second pause lets diskpart start and print its banner before the first
                // command. It also lets the HasExited check below catch an immediate exit.
                Thread.Sleep(500);
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            if ((process == null) || (process.HasExited))
            {
                // The dialog appears both when the start threw, showing the exception text, and
                // when the process ended at once, showing the default text.
                MessageBox.Show(null, message, GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
                
            return process;
        }

        /// <summary>
        /// Call the format.exe to format and label the disk
        /// </summary>
        /// <param name="driveLetter">the drive letter of the disk</param>
        /// <returns>operation ok</returns>
        bool PerformFormat(string driveLetter)
        {
            System.Diagnostics.Process process = null;
            string message = "Failed to start format.exe";

            Application.DoEvents();
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\format.com");
                // For example, NTFS, label "My Disk", quick format on and drive "E:" give " E:
                // /FS:NTFS /V:My_Disk /Q /Y". Spaces are replaced because the label is passed
                // unquoted. /Y answers the confirmation prompt.
                startInfo.Arguments = String.Format(" {3} /FS:{0} /V:{1}{2} /Y",
                    deviceBranding.AutoFormat.FileSystem,
                    deviceBranding.AutoFormat.VolumeName.Replace(' ', '_'),
                    deviceBranding.AutoFormat.QuickFormat ? " /Q" : String.Empty,
                    driveLetter);
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.ErrorDialog = false;
                startInfo.RedirectStandardInput = true;
                startInfo.RedirectStandardError = true;
                startInfo.RedirectStandardOutput = true;
                outputMessage = errorMessage = String.Empty;
                // The second diskpart session closed the log, so it is reopened in append mode to
                // keep one continuous log.
                logFile = File.AppendText(logFileName);
                logFile.AutoFlush = true;
                logFile.WriteLine(String.Format("\n>> format {0}", startInfo.Arguments));
                errorDetected = false;
                
                process = System.Diagnostics.Process.Start(startInfo);
                process.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(process_OutputDataReceived);
                process.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(process_ErrorDataReceived);
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
            }
            catch (Exception e)
            {
                message=e.Message;
            }
            if ((process == null) || (process.HasExited))
            {
                Application.DoEvents();
                MessageBox.Show(null,message, GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Application.DoEvents();
            // This blocks until format.com ends. There is no timeout.
            process.WaitForExit();
            process.CancelErrorRead();
            process.CancelOutputRead();
            if (logFile != null)
            {
                // The exit code is logged before the writer is closed and cleared, so later
                // handler calls skip logging.
                logFile.WriteLine("Exit {0}", process.ExitCode);
                logFile.Close();
                logFile= null;
            }
            if (!process.HasExited)
                process.Kill();

            // Any standard error text, even with exit code 0, is shown in a dialog and treated as
            // failure.
            if (errorMessage.Trim().Length>0)
            {
                Application.DoEvents();
                MessageBox.Show(null,errorMessage, GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return (process.ExitCode == 0) && (!errorDetected);
        }

        /// <summary>
        /// Standard Error Output Data event handler for the diskpart.exe process. Also used 
        /// to re-direct the format.exe error output
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void process_ErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            // A null Data value marks the end of the stream and is ignored.
            if (e.Data != null)
            {
                // Lines are concatenated without separators. Callers only test whether the trimmed
                // result is empty, and show it as the dialog text.
                errorMessage += e.Data.Trim();
                if (logFile != null)
                {
                    logFile.WriteLine("*** "+e.Data);
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Standard Output Data event handler for the diskpart.exe process. Also used 
        /// to re-direct the format.exe output
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void process_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                // Only the last line is kept. The "try again" check and the log see every line as
                // it arrives.
                outputMessage = e.Data;
                if (logFile != null)
                {
                    logFile.WriteLine(outputMessage);
                }
                // The test ignores case. The matching line sets a flag that stays set until the
                // next process start, and it fails every later command check.
                if (outputMessage.ToLower().Contains("try again"))
                {
                    errorDetected = true;
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Send a command to the diskpart.exe process
        /// </summary>
        /// <param name="process"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        bool SendDiskPartCommand(System.Diagnostics.Process process,string command)
        {
            Application.DoEvents();
            // Only the message buffers are reset per command. errorDetected stays set for the rest
            // of the session, so every later command also returns false. Error text that arrived
            // after the previous command's window also makes this command return false.
            bool lateError = errorMessage.Trim().Length > 0;
            // Clearing both buffers ensures the check below sees only text produced in reply to
            // this command.
            errorMessage = outputMessage = String.Empty;
            if (logFile != null)
            {
                logFile.WriteLine("\n>> "+command);
            }

            process.StandardInput.WriteLine(command);
            Thread.Sleep(250); // give it some time to send all of it's error/output data
            Application.DoEvents();
            // Error text that arrives within the wait window is shown once and then cleared, so
            // the next command does not count it again as a late error.
            if (errorMessage.Trim().Length > 0)
            {
                Application.DoEvents();
                MessageBox.Show(null,errorMessage, GatewayBranding.Appearance.TitleBarText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                errorMessage = String.Empty;
                return false;
            }
            return !errorDetected && !lateError;

        }

        /// <summary>
        /// Send an ‘EXIT’ command to the diskpart.exe process
        /// </summary>
        /// <param name="process"></param>
        /// <returns></returns>
        bool CloseDiskPart(System.Diagnostics.Process process, bool closeLog)
        {
            // Sending "exit" goes through the same checks as other commands.
            bool ok = SendDiskPartCommand(process, "exit");
            process.WaitForExit();
            // Rechecking after exit catches a "try again" line or error text that came in while
            // diskpart was shutting down.
            ok = ok && !errorDetected && (errorMessage.Trim().Length == 0);
            process.CancelErrorRead();
            process.CancelOutputRead();
            // Once WaitForExit has returned, this kill is normally not reached.
            if (!process.HasExited)
                process.Kill();
            if ((closeLog) && (logFile != null))
            {
                logFile.Close();
                logFile = null;
            }
            return ok;
        }

        /// <summary>
        /// Find the diskpart reference for the device we want to format
        /// </summary>
        /// <param name="matchSerialNumber">the generic serial number of the device</param>
        /// <param name="diskSerial">the serial number of the mass storage device</param>
        /// <param name="is1394"></param>
        /// <param name="uniqueSerial">indicates if the serial number is unique or generic on the computer</param>
        /// <returns>the disk partition number or -1</returns>
        int FindDiskNumber(string matchSerialNumber, string diskSerial, bool is1394, bool uniqueSerial, out long capacity)
        {
            // The capacity and index come from the same WMI row: Win32_DiskDrive Size in bytes and
            // Index.
            capacity = 0;
            int diskNumber = -1;
            // With a unique serial, the last character is dropped, so "ABC1234" matches as
            // "ABC123".
            string match = uniqueSerial ? matchSerialNumber.Substring(0, matchSerialNumber.Length - 1) : matchSerialNumber;

            try
            {
                // The bus decides which PNPDeviceID prefix a candidate drive must have.
                string type = (is1394 ? "SBP2\\" : "USBSTOR\\DISK&VEN_");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_DiskDrive");
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    // The console lines only print each drive examined, as a diagnostic.
                    Console.WriteLine("-----------------------------------");
                    Console.WriteLine("Win32_DiskDrive instance");
                    Console.WriteLine("-----------------------------------");
                    string pnpDeviceId = queryObj["PNPDeviceID"].ToString().ToUpper();
                    Console.WriteLine("PNPDeviceID: {0}", pnpDeviceId);
                    // Drives of the right bus whose device id contains the serial text are
                    // candidates.
                    if (pnpDeviceId.StartsWith(type) && pnpDeviceId.Contains(match))
                    {
                        try
                        {
                            // A second candidate ends the search with -1, so an ambiguous serial
                            // never selects a disk.
                            if (diskNumber <= 0)
                            {
                                diskNumber = int.Parse(queryObj["Index"].ToString());
                                // If Index or Size fails to parse, the inner catch skips this
                                // drive without failing the search.
                                capacity = long.Parse(queryObj["Size"].ToString());
                            }
                            else return -1; // at least 2 matches found
                        }
                        catch
                        {
                        }
                    }
                }
                // The caption search runs only when the device id search found nothing and a mass
                // storage serial was given. An empty diskSerial disables it.
                if ((diskNumber <= 0) && (diskSerial.Length > 0))
                {   // second time around we try and find the volume serial number as mentioned in http://en.wikipedia.org/wiki/Small_Computer_System_Interface (Vendor specific)
                    // Calling Get again runs the WMI query a second time.
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        Console.WriteLine("-----------------------------------");
                        Console.WriteLine("Win32_DiskDrive instance");
                        Console.WriteLine("-----------------------------------");
                        string pnpDeviceId = queryObj["PNPDeviceID"].ToString().ToUpper();
                        string caption = queryObj["Caption"].ToString().ToUpper();
                        Console.WriteLine("PNPDeviceID: {0}", pnpDeviceId);
                        Console.WriteLine("Caption: {0}",caption);
                        // In this pass the bus prefix still applies, but the caption must contain
                        // the parenthesised serial built in Main.
                        if (pnpDeviceId.StartsWith(type) && caption.Contains(diskSerial))
                        {
                            try
                            {
                                if (diskNumber <= 0)
                                {
                                    diskNumber = int.Parse(queryObj["Index"].ToString());
                                    capacity = long.Parse(queryObj["Size"].ToString());
                                }
                                else return -1; // at least 2 matches found
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any WMI or property failure outside the inner catch returns -1 and leaves
                // capacity as last assigned.
                diskNumber = -1;
            }

            return diskNumber;

        }
        #endregion Private Methods
    }
}
