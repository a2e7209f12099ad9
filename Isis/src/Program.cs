/******************************************************************************
* Project: ISIS
* File   : Program.cs
******************************************************************************/

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using BeldeFen.Das.DotNetApi;
using System.IO;

namespace BeldeFen.Das.Isis
{
    /// <summary>
    /// Holds only the entry point, which hands control to one of the two parsers; both parsers
    /// inherit the device operations in CommandFunctions.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Returns the chosen parser's result as the process exit code, where 0 means success and
        /// any other value means a failure was reported.
        /// </summary>
        static int Main(string[] args)
        {
            // Command-line mode is used only when the first argument is non-empty and starts with
            // '/', as in "/WRF:fw.bin /NOREBOOT". Any other first argument, or no arguments at
            // all, opens the interactive or batch shell.
            if ((args.Length > 0) && (args[0].Length > 0) && (args[0][0] == '/'))
            {
                // Command line
                var commandLineParser = new CommandLineParser(args);
                // The parser treats every argument as a /X or /X:Y option and runs the requested
                // operations once against the single attached device.
                return commandLineParser.ParseCommandLine();
            }
            else
            {
                // Command shell
                var commandShellParser = new CommandShellParser(args);
                // All arguments are passed on and rejoined into a batch file name; with no
                // arguments the shell reads commands from the keyboard.
                return commandShellParser.CommandShellProcessing();
            }
        }
    }

    /// <summary>
    /// Performs the commands used by both CommandLine and CommandShell
    /// </summary>
    class CommandFunctions
    {
        /// <summary>
        /// The device every operation in this class acts on; it is null until a derived parser
        /// assigns it after a scan, so the parsers must check or set it before calling any method
        /// here.
        /// </summary>
        protected BritetorDevice currentDevice;
        /// <summary>
        /// Shared by every operation: scans fill its Devices list, rescans during waits refresh it,
        /// and currentDevice is always one of its entries.
        /// </summary>
        protected BritetorDeviceManager deviceManager = new BritetorDeviceManager();

        /***********************************************************************
        * Function name: CommandFunctions
        *
        * Description  : Constructor
        ***********************************************************************/
        protected CommandFunctions()
        {
            // Runs once per instance on the manager created by the field initializer, before
            // either parser scans for devices.
            deviceManager.DisableAccessMethods(false, false, true);
        }

        /***********************************************************************
        * Function name: SetPassword
        * Inputs       : string password
        * Outputs      : int - return code
        ***********************************************************************/
        protected int SetPassword(string password)
        {
            // Returns 0 once the initial encryption password has been set, or prints a reason and
            // returns 1 at the first failed check. The checks run in order: firmware running,
            // encryption supported, encryption mode not disabled, no password already present;
            // only then is the password applied.
            Console.WriteLine("Initializing password");

            // The shell has already checked this through ValidDevice(true), but the command-line
            // path reaches here with only a scan, so this check is still needed there.
            if (!currentDevice.IsRunningFirmware)
            {
                Console.Error.WriteLine("Device is not running firmware - initial password cannot be set");
                return 1;
            }

            if (!currentDevice.Attributes.EncryptionSupported)
            {
                Console.Error.WriteLine("Device does not support encryption - initial password cannot be set");
                return 1;
            }

            // The mode is read from the config sector held by the tool. After a /WRC in the same
            // command-line run, this is the newly loaded configuration.
            if (currentDevice.FlashDevice.FlashContent.ConfigSector.EncryptionSettings.EncryptionMode == EncryptionBlock.AesEncryptionMode.Disabled)
            {
                Console.Error.WriteLine("Encryption is disabled - initial password cannot be set");
                return 1;
            }

            // Any existing password blocks this call, so it can only set the first password on a
            // device.
            if (currentDevice.AuthenticationControl.PasswordCount > 0)
            {
                Console.Error.WriteLine("Initial password cannot be set - passwords have already been set");
                return 1;
            }

            // Any result other than Success counts as a failure. The returned error code is not
            // shown; the caller receives only 1.
            if (BritetorErrorCode.Success != currentDevice.AuthenticationControl.InitialiseEncryption(password, false))
            {
                Console.Error.WriteLine("Failed to initialize password");
                return 1;
            }

            return 0;
        }

        /***********************************************************************
        * Function name: WriteVcd
        * Inputs       : string vcdFile
        * Outputs      : int - return code
        ***********************************************************************/
        protected int WriteVcd(string vcdFile)
        {
            // Check VCD is enabled in configuration
            if (!currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdEnabled ||
                !currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdShown)
            {
                // The Virtual CD must be both enabled and shown in the current configuration.
                // UpdateDeviceConfiguration always sets the two flags together, so "VCD ON"
                // satisfies this check.
                Console.Error.WriteLine("Virtual CD is not enabled for this device");
                return 1;
            }

            // Identify the VCD
            Console.Write("Identifying Virtual CD...");
            // The scan finds the drive letter the Virtual CD is mounted on; without it IsAvailable
            // below would not reflect the current state.
            deviceManager.ScanForPhysicalDevicesAndVcds(false, true);

            if (currentDevice.VirtualCD.IsAvailable)
            {
                Console.WriteLine("found using drive " + currentDevice.VirtualCD.DriveLetter);
            }
            else
            {
                Console.Error.WriteLine("No Virtual CD identified");
                return 1;
            }

            // Check ISO image exists
            if (!File.Exists(vcdFile))
            {
                Console.Error.WriteLine("ISO image file not found");
                return 1;
            }

            // Write it
            Console.Write("Writing Virtual CD ISO image");
            // Starts a background write and returns at once; progress and the result are then read
            // from AsyncCommandStatus by WaitForAsyncOperation.
            currentDevice.VirtualCD.UpdateImageAsync(vcdFile);

            // Wait for completion
            return WaitForAsyncOperation(false);
        }

        /***********************************************************************
        * Function name: WriteFirmwareAndConfig
        * Inputs       : bool    writeFirmware
        *                string  firmwareFile
        *                bool    writeConfig
        *                string  configFile
        *                bool    setVcd
        *                bool    enableVcd
        *                bool    setSerial
        *                string  serialNumber
        *                bool    reset
        *                bool    noWriteReboot
        * Outputs      : int - return code
        ***********************************************************************/
        protected int WriteFirmwareAndConfig(bool writeFirmware, string firmwareFile,
            bool writeConfig, string configFile,
            bool setVcd, bool enableVcd, bool setSerial,
            string serialNumber, bool reset, bool noWriteReboot)
        {
            // Writes a firmware file, a configuration file, or both, along with any VCD, serial
            // number or reset changes, then waits for the device. Any of writeConfig, setVcd,
            // setSerial or reset means the config sector must be rewritten. For example, the
            // shell's RESET passes only reset=true, so writeSector is true and only the
            // configuration is written. With nothing requested, the method returns 0 without
            // touching the device.
            bool writeSector = (writeConfig || setVcd || setSerial || reset);
            // This early return lets the command-line parser call here whenever no image is given,
            // even when only /ERASE, /WRV or /PWD was requested.
            if (!writeFirmware && !writeSector)
            {
                return 0;
            }
            
            if (writeSector && writeFirmware)
            {
                // The progress line is written without a newline so that UpdateDeviceConfiguration
                // can append ", virtual CD enabled" and the progress dots continue on the same
                // line. This is also why later error messages start with "\n".
                Console.Write("Writing firmware and config to device");
            }
            else if (writeSector)
            {
                Console.Write("Writing configuration to device");
            }
            else if (writeFirmware)
            {
                Console.Write("Writing firmware to device");
            }


            // Load the firmware file
            if (writeFirmware)
            {
                if (!File.Exists(firmwareFile))
                {
                    Console.Error.WriteLine("\nSpecified firmware file does not exist");
                    return 1;
                }

                // A device running its application ROM cannot have its firmware replaced, so the
                // same file is loaded as a ROM patch instead. The help text's "commands will write
                // patch files" note refers to this.
                if (currentDevice.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
                {
                    // Running app ROM - firmware is read-only, so load a patch
                    if (BritetorErrorCode.Success != currentDevice.FlashDevice.FlashContent.AppROMPatch.LoadFile(firmwareFile))
                    {
                        Console.Error.WriteLine("\nFailed to load firmware patch file");
                        return 1;
                    }
                }
                else
                {
                    // Running firmware
                    if (BritetorErrorCode.Success != currentDevice.FlashDevice.FlashContent.Firmware.LoadFile(firmwareFile))
                    {
                        Console.Error.WriteLine("\nFailed to load firmware file");
                        return 1;
                    }
                }
                
            }

            // Load the configuration file
            if (writeConfig)
            {
                if (!File.Exists(configFile))
                {
                    Console.Error.WriteLine("\nSpecified configuration file does not exist");
                    return 1;
                }

                // Loading replaces the held config sector. Any VCD, serial or reset settings
                // applied next are therefore layered on top of the file's contents, not on the
                // device's previous configuration.
                if (BritetorErrorCode.Success != currentDevice.FlashDevice.FlashContent.ConfigSector.LoadFile(configFile))
                {
                    Console.Error.WriteLine("\nFailed to load configuration file");
                    return 1;
                }
            }

            // The chip ID is checked only when firmware was loaded; a configuration-only write
            // skips that check.
            if (!UpdateDeviceConfiguration(writeFirmware, setVcd, enableVcd, setSerial, serialNumber, reset))
            {
                return 1;
            }

            // The same three-way choice as the progress message selects a single async write.
            // Passing !noWriteReboot asks the device to reboot unless /NOREBOOT or REBOOT OFF was
            // given.
            if (writeSector && writeFirmware)
            {
                currentDevice.WriteAllAsync(!noWriteReboot);
            }
            else if (writeSector)
            {
                currentDevice.WriteConfigToFlashAsync(!noWriteReboot);
            }
            else if (writeFirmware)
            {
                currentDevice.WriteFirmwareToFlashAsync(!noWriteReboot);
            }

            // When a reboot was requested, the wait also waits for the device to re-enumerate
            // before returning.
            return WaitForAsyncOperation(!noWriteReboot);
        }

        /***********************************************************************
        * Function name: WriteImage
        * Inputs       : string imageFile
        *                bool   setVcd
        *                bool   enableVcd
        *                bool   setSerial
        *                string serialNumber
        *                bool   reset
        *                bool   noWriteReboot
        * Outputs      : int - return code
        ***********************************************************************/
        protected int WriteImage(string imageFile, bool setVcd, bool enableVcd,
            bool setSerial, string serialNumber, bool reset, bool noWriteReboot)
        {
            // Loads a complete firmware-plus-configuration image, applies the optional VCD, serial
            // and reset changes, and writes everything in one async operation.
            Console.Write("Writing image to device");

            if (!File.Exists(imageFile))
            {
                Console.Error.WriteLine("\nSpecified image file does not exist");
                return 1;
            }

            // A failure to load leaves the method before anything is sent to the device.
            if (BritetorErrorCode.Success != currentDevice.FlashDevice.FlashContent.LoadFile(imageFile))
            {
                Console.Error.WriteLine("\nFailed to load image file");
                return 1;
            }

            // The first argument is true because an image always contains firmware, so the chip ID
            // is always checked here.
            if (!UpdateDeviceConfiguration(true, setVcd, enableVcd, setSerial, serialNumber, reset))
            {
                return 1;
            }
            
            // The write always covers both firmware and configuration, whatever changes were
            // applied above.
            currentDevice.WriteAllAsync(!noWriteReboot);

            // Wait for completion
            return WaitForAsyncOperation(!noWriteReboot);
        }

        /***********************************************************************
        * Function name: CheckChipId
        * Outputs      : bool - true if the firmware suits the device
        ***********************************************************************/
        protected bool CheckChipId()
        {
            // Compares the firmware currently loaded into the tool with the attached device, so it
            // must run after a LoadFile call. The message starts with "\n" to end the progress
            // line.
            if (!currentDevice.CheckFirmwareChipId())
            {
                Console.Error.WriteLine("\nThis firmware is not designed for this type of device");
                return false;
            }
            return true;
        }

        /***********************************************************************
        * Function name: UpdateDeviceConfiguration
        * Inputs       : bool    checkChipId
        *                bool    setVcd
        *                bool    enableVcd
        *                bool    setSerial
        *                string  serialNumber
        *                bool    resetDevice
        * Outputs      : bool - true on success
        ***********************************************************************/
        protected bool UpdateDeviceConfiguration(bool checkChipId, bool setVcd, 
            bool enableVcd, bool setSerial, string serialNumber, bool resetDevice)
        {
            // Applies the requested changes to the config sector held in memory and to the
            // reconfiguration setting; nothing is written until the caller starts an async write.
            // It returns false after printing a reason, and the caller then returns 1 without
            // writing. Changes already applied before a failure remain in memory.
            if (checkChipId && !CheckChipId())
            {
                return false;
            }

            if (setVcd)
            {
                if (currentDevice.Attributes.VirtualCdSupported)
                {
                    if (enableVcd)
                    {
                        Console.Write(", virtual CD enabled");
                    }
                    else
                    {
                        Console.Write(", virtual CD disabled");
                    }

                    // The chained assignment gives VirtualCdEnabled and VirtualCdShown the same
                    // value, which is the pair of flags WriteVcd later requires to both be true.
                    currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdEnabled =
                    currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.VirtualCdShown = enableVcd;
                }
                else
                {
                    Console.Error.WriteLine("\nThis device does not support a Virtual CD\n");
                    return false;
                }
            }

            if (resetDevice)
            {
                Console.Write(", device reset");
                // This asks the next write to reset the device. WaitForAsyncOperation sets it back
                // to NoChange on every exit path, so the request applies to one write only.
                currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.Reset;
            }

            if (setSerial)
            {
                // When the serial number is taken from the attached HDD, a fixed USB serial cannot
                // be stored, so the request is refused before any conversion.
                if (currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UseHddSerialNumber)
                {
                    Console.Error.WriteLine("\nCannot set USB serial number as device is configured to generate\nthe serial number from the attached HDD");
                    return false;
                }

                // Convert string to hex
                StringBuilder sb = new StringBuilder(serialNumber.Trim().ToUpper());
                // Any character not found in hexChars is replaced by '0' rather than rejected. For
                // example, " 12ab-34 " trims and uppercases to "12AB-34", then becomes "12AB034".
                // This assumes serialNumber is not null; both parsers only set setSerial with a
                // non-empty value.
                for (int i = 0; (i < sb.Length); i++)
                {
                    const string hexChars = "01234567890ABCDEF";
                    if (!hexChars.Contains(sb[i].ToString()))
                    {
                        sb[i] = '0'; // Replace bad char with '0'
                    }
                }
                string newSerialNumber = sb.ToString();

                // Must be at least 12 chars
                if (newSerialNumber.Length < 12)
                {
                    // Short values are zero-padded on the left to 12 characters. For example,
                    // "12AB034" (7 characters) becomes "0000012AB034".
                    newSerialNumber = newSerialNumber.PadLeft(12, '0');
                }

                // Extra '0' needed if special requirement on end of number
                if (currentDevice.Attributes.UniqueInterfaceSerialNumberSupported &&
                    currentDevice.FlashDevice.FlashContent.ConfigSector.MiscellaneousSettings.UniqueInterfaceSerialNum)
                {
                    // When the device supports and has enabled a unique per-interface serial
                    // number, one extra '0' is appended. The 12-character example above then
                    // becomes 13 characters.
                    newSerialNumber += '0';
                }

                // The limit is checked after padding and the suffix, so the input may be at most
                // 64 characters, or 63 when the '0' is appended.
                if (newSerialNumber.Length > 64)
                {
                    Console.Error.WriteLine("\nCannot set USB serial number as it is too long");
                    return false;
                }

                Console.Write("\nUSB serial set to " + newSerialNumber);
                // Only the in-memory USB descriptor changes here; the caller's async write stores
                // it on the device.
                currentDevice.FlashDevice.FlashContent.ConfigSector.UsbDescriptors.UsbSerialNumber = newSerialNumber;
            }
            return true;
        }

        /***********************************************************************
        * Function name: EraseDevice
        * Outputs      : int - return code
        ***********************************************************************/
        protected int EraseDevice()
        {
            // Erases firmware and configuration, then waits for the device to re-enumerate, since
            // it always passes true to WaitForAsyncOperation.
            Console.Write("Erasing device");
            // EraseFlashAsync takes no reboot flag, and the wait below always expects the device
            // to disconnect and return.
            currentDevice.EraseFlashAsync();

            // Wait for completion
            return WaitForAsyncOperation(true);
        }

        /***********************************************************************
        * Function name: WaitForAsyncOperation
        * Inputs       : bool waitForDevice
        * Outputs      : int - return code
        ***********************************************************************/
        protected int WaitForAsyncOperation(bool waitForDevice)
        {
            // Blocks until the async operation recorded in AsyncCommandStatus finishes. It then
            // returns 0 for Success or Warn_RequestedReconfigurationRequired, 1 if the device does
            // not reappear, or otherwise the exit code cast to int. The status is polled every 100
            // ms.
            int printProgress = 0;
            do
            {
                int progress = AsyncCommandStatus.CurrentProgressPercentage;
                Thread.Sleep(100);

                // Give use some assurance that we are alive
                if (0 == (printProgress++ % 5))
                {
                    // Printed on every fifth poll, so about one dot every half second of waiting.
                    Console.Write(".");
                }
            } while (BritetorErrorCode.InProgress == AsyncCommandStatus.ExitCode);
            Console.WriteLine();

            // Read once after the loop so that the switch and the rescan test below see the same
            // final value.
            BritetorErrorCode exitCode = AsyncCommandStatus.ExitCode;
            switch (exitCode)
            {
                case BritetorErrorCode.Success:
                // The reconfiguration warning is treated as success, with the same follow-up as
                // Success.
                case BritetorErrorCode.Warn_RequestedReconfigurationRequired:
                    if (waitForDevice)
                    {
                        // Device should disconnect/reconnect
                        Console.Write("Waiting for device to re-enumerate");
                        // Up to 100 rescans, each followed by a 500 ms pause, so roughly 50
                        // seconds plus rescan time before giving up.
                        int noOfTries = 100;
                        do
                        {
                            // This checks the same currentDevice object, so it depends on the
                            // rescan marking that object online again rather than adding a new
                            // entry.
                            deviceManager.RescanForDevices();
                            Thread.Sleep(500);
                            Console.Write(".");

                            // Check if device is back online
                            if (!currentDevice.IsOffline)
                            {
                                // Breaking out leaves noOfTries at 1 or more, so only a full run
                                // of tries reaches the 0 tested below.
                                break;
                            }
                        } while (--noOfTries > 0);
                        Console.WriteLine();
                        // Zero means all 100 tries ran without the device coming back.
                        if (0 == noOfTries)
                        {
                            Console.Error.WriteLine("Device could not be redetected.");
                            // Cleared before the failure return so that a Reset request does not
                            // carry into the next operation.
                            currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.NoChange;
                            return 1;
                        }
                    }
                    else
                    {
                        // No reboot, but self test warning, so device could have disconnected/ reconnected, so we must re-scan
                        if (BritetorErrorCode.Warn_RequestedReconfigurationRequired == exitCode)
                        {
                            // With no reboot requested, only this warning suggests the device may
                            // have re-enumerated, so only then is the device list refreshed.
                            deviceManager.RescanForDevices();
                        }
                    }

                    // Every success path clears the reset request set by
                    // UpdateDeviceConfiguration.
                    currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.NoChange;
                    break;

                default:
                    Console.Error.WriteLine("Operation failed with error " + AsyncCommandStatus.ExitCode.ToString());
                    currentDevice.ReconfigurationControl = BritetorDevice.ReconfigurationControlSettings.NoChange;
                    // The numeric error code becomes the method's return value and, on the command
                    // line, the process exit code.
                    return (int)AsyncCommandStatus.ExitCode;

            }

            return 0;
        }
    }

    /// <summary>
    /// Parses arguments to enter the command shell
    /// </summary>
    class CommandShellParser : CommandFunctions
    {
        /// <summary>
        /// Empty means interactive input; otherwise it names the file whose lines are run as shell
        /// commands.
        /// </summary>
        private string batchFileName = string.Empty;
        /// <summary>
        /// Set by the REBOOT command and passed to image, firmware and configuration writes. RESET,
        /// SER and VCD pass false instead, so those always request a reboot.
        /// </summary>
        private bool noWriteReboot;


        /***********************************************************************
        * Function name: CommandShellParser
        * Inputs       : string[] args
        ***********************************************************************/
        public CommandShellParser(string[] args)
        {
            // Pack args into a string
            foreach (string arg in args)
            {
                // Rejoins arguments that were split at spaces into one name. For example, My and
                // Cmds.txt become "My Cmds.txt" after the trailing space is trimmed.
                batchFileName += arg + ' ';
            }
            batchFileName = batchFileName.Trim();
            // Quotes are removed so a quoted path can be checked with File.Exists.
            batchFileName = batchFileName.Replace("\"", "");
        }

        /***********************************************************************
        * Function name: CommandShellProcessing
        * Outputs      : int - return code
        ***********************************************************************/
        public int CommandShellProcessing()
        {
            // Set only when a batch file is opened, and closed after the command loop ends.
            TextReader batchInput = null;

            Console.Title = "ISIS from BRITETOR Technology";
            Console.WriteLine("ISIS command shell for configuring BRITETOR Technology DAS controllers\n");

            // An initial scan selects the first device found, so most commands work without
            // SELECT.
            ScanForDevices(false);
            
            // Get Input
            if (batchFileName.Length > 0)
            {
                Console.WriteLine("\nRunning commands from batch file");
                if (!File.Exists(batchFileName))
                {
                    Console.Error.WriteLine("Specified batch file does not exist");
                    return 1;
                }
                
                // Redirecting standard input lets the same ReadLine loop serve both modes. End of
                // file then arrives as a null line and ends the shell.
                batchInput = new StreamReader(batchFileName);
                Console.SetIn(batchInput);
            }
            else
            {
                Console.WriteLine("\nEnter HELP for list of supported commands");
            }

            // Process input
            bool quit = false;
            do
            {
                Console.Write("ISIS> ");
                // The prompt is printed in batch mode too, so the output shows where each command
                // begins.
                string inputLine = Console.ReadLine();

                // Null means the input has ended, either the end of the batch file or the end of
                // redirected input, and is treated like EXIT.
                if (inputLine == null)
                {
                    // No more input
                    quit = true;
                }
                else
                {
                    inputLine = inputLine.Trim();

                    // Extract command, and parameter (if any) from command line
                    const char delimiter = ' ';
                    string command;
                    string parameterString;
                    // After Trim the line cannot start with a space, so the index is either -1 or
                    // greater than 0. The command is the text before the first space and the
                    // parameter is the trimmed rest. For example, "wrf  C:\fw.bin" gives "wrf" and
                    // "C:\fw.bin". A blank line gives an empty command, which falls to the default
                    // case.
                    int spaceIndex = inputLine.IndexOf(delimiter);
                    if (0 < spaceIndex)
                    {
                        command = inputLine.Substring(0, spaceIndex);
                        parameterString = inputLine.Substring(spaceIndex + 1).Trim();
                    }
                    else
                    {
                        command = inputLine;
                        parameterString = string.Empty;
                    }

                    bool badCommand = false;
                    // Commands are matched without regard to case, and each short form shares its
                    // case with the long form.
                    switch (command.ToUpper())
                    {
                        case "HELP":
                        case "?":
                            DisplayHelp();
                            break;

                        case "LIST":
                            ListDevices(false);
                            break;

                        case "SCAN":
                        case "RESCAN":
                            ScanForDevices(true);
                            break;

                        case "SELECT":
                            badCommand = !SelectDevice(parameterString);
                            break;

                        case "ERASE":
                            // ValidDevice(false) allows a device that is not running firmware,
                            // because erasing and writing are what bring such a device into
                            // service.
                            if (ValidDevice(false))
                            {
                                // The return code is not checked; failures are already printed by
                                // WaitForAsyncOperation.
                                EraseDevice();

                                // Updating current device name
                                ListDevices(true);
                            }
                            break;

                        case "RESET":
                            if (ValidDevice(true))
                            {
                                // Only reset is set, so WriteFirmwareAndConfig writes just the
                                // configuration sector with a Reset request and always reboots.
                                if (0 == WriteFirmwareAndConfig(false, null, false, null, false, false, false, null,
                                    true, false))
                                {
                                    Console.WriteLine("Device reset successfully");
                                }
                            }
                            break;

                        case "REBOOT":
                            // Only ON or OFF change noWriteReboot; any other value leaves the
                            // setting as it was.
                            badCommand = !SetWriteReboot(parameterString);
                            if (badCommand)
                            {
                                Console.Error.WriteLine("*** Unexpected parameter: " + parameterString);
                            }
                            break;

                        case "WRITEIMAGE":
                        case "WRI":
                            if (ValidDevice(false))
                            {
                                // Quotes are removed so a quoted path with spaces works. An empty
                                // parameter reaches WriteImage and fails its File.Exists check.
                                if (0 == WriteImage(parameterString.Replace("\"", ""),
                                    false, false, false, null, false, noWriteReboot))
                                {
                                    Console.WriteLine("Image written successfully");
                                }
                            }
                            break;

                        case "WRITEFIRMWARE":
                        case "WRF":
                            if (ValidDevice(false))
                            {
                                // Firmware only; the current REBOOT setting decides whether the
                                // device reboots afterwards.
                                if (0 == WriteFirmwareAndConfig(true, parameterString.Replace("\"", ""),
                                    false, null, false, false, false, null, false, noWriteReboot))
                                {
                                    Console.WriteLine("Firmware written successfully");
                                }
                            }
                            break;

                        case "WRITECONFIG":
                        case "WRC":
                            if (ValidDevice(false))
                            {
                                // Configuration only. A configuration-only write does not check
                                // the chip ID.
                                if (0 == WriteFirmwareAndConfig(false, null,
                                    true, parameterString.Replace("\"", ""),
                                    false, false, false, null, false, noWriteReboot))
                                {
                                    Console.WriteLine("Configuration written successfully");
                                }
                            }
                            break;

                        case "WRITEVCD":
                        case "WRV":
                            if (ValidDevice(true))
                            {
                                // Requires running firmware, unlike the other writes, and ignores
                                // the REBOOT setting because WriteVcd never waits for
                                // re-enumeration.
                                if (0 == WriteVcd(parameterString.Replace("\"", "")))
                                {
                                    Console.WriteLine("Virtual CD ISO image written successfully");
                                }
                            }
                            break;

                        case "SERIAL":
                        case "SER":
                            if (ValidDevice(false))
                            {
                                if (parameterString.Length > 0)
                                {
                                    // The serial number is passed as typed, with quotes kept, and
                                    // normalised inside UpdateDeviceConfiguration.
                                    if (0 == WriteFirmwareAndConfig(false, null,
                                        false, null, false, false, true, parameterString, false, false))
                                    {
                                        Console.WriteLine("Serial number set successfully");
                                    }
                                }
                                else
                                {
                                    badCommand = true;
                                    Console.Error.WriteLine("*** No serial number specified");
                                }
                            }
                            break;

                        case "VIRTUALCD":
                        case "VCD":
                            if (ValidDevice(false))
                            {
                                // ON or OFF?
                                parameterString = parameterString.ToUpper();
                                // Anything other than ON or OFF, such as an empty parameter, is
                                // rejected before the device is touched. The value is uppercased
                                // above, so "on" also works.
                                if ("ON" == parameterString || "OFF" == parameterString)
                                {
                                    if (0 == WriteFirmwareAndConfig(false, null,
                                        false, null, true, ("ON" == parameterString), false, null, false, false))
                                    {
                                        Console.WriteLine(String.Format("Virtual CD {0} successfully",
                                            ("ON" == parameterString) ? "enabled" : "disabled"));
                                    }
                                }
                                else
                                {
                                    badCommand = true;
                                    Console.Error.WriteLine("*** Unexpected parameter: " + parameterString);
                                }
                            }
                            break;

                        case "PASSWORD":
                        case "PWD":
                            if (ValidDevice(true))
                            {
                                if (parameterString.Length > 0)
                                {
                                    // Requires running firmware through ValidDevice(true);
                                    // SetPassword repeats the encryption checks.
                                    if (0 == SetPassword(parameterString))
                                    {
                                        Console.WriteLine("Password initialized successfully");
                                    }
                                }
                                else
                                {
                                    // Blank password
                                    badCommand = true;
                                    Console.Error.WriteLine("*** No initial password specified");
                                }
                            }
                            break;

                        case "EXIT":
                        case "QUIT":
                            quit = true;
                            break;

                        default:
                            // Shared by misspelt commands and blank lines; the hint below follows
                            // it.
                            badCommand = true;
                            Console.Error.WriteLine("*** Unknown command: " + command);
                            break;
                    }

                    if (badCommand)
                    {
                        Console.Error.WriteLine("Enter HELP for list of supported commands");
                    }
                }
            } while (!quit);

            // Closes the batch file once the loop ends, whether by EXIT, QUIT or the end of the
            // file.
            if (batchInput != null)
            {
                batchInput.Close();
            }
            return 0;
        }

        /***********************************************************************
        * Function name: SetWriteReboot
        * Inputs       : string parameter
        * Outputs      : bool - true if the parameter was recognised
        ***********************************************************************/
        private bool SetWriteReboot(string parameter)
        {
            // Accepts ON or OFF in any case, for example "off".
            parameter = parameter.ToUpper();

            if (parameter == "ON")
            {
                Console.WriteLine("Device will reboot after writing content");
                noWriteReboot = false;
            }
            else if (parameter == "OFF")
            {
                Console.WriteLine("Device will NOT reboot after writing content");
                // Stored on the shell instance, so it stays in effect for all later WRI, WRF and
                // WRC commands until REBOOT ON.
                noWriteReboot = true;
            }
            else
            {
                return false;
            }

            return true;
        }

        /***********************************************************************
        * Function name: ValidDevice
        * Inputs       : bool mustBeRunningFirmware
        * Outputs      : bool - true if the current device can be used
        ***********************************************************************/
        private bool ValidDevice(bool mustBeRunningFirmware)
        {
            // Null after a scan that found no devices, and before any scan.
            if (null == currentDevice)
            {
                Console.Error.WriteLine("*** No device available");
                return false;
            }
            // An offline device stays in the list and stays selected until a new scan or SELECT
            // replaces it.
            if (currentDevice.IsOffline)
            {
                Console.Error.WriteLine("*** Current device is offline - please reattach the device or select another");
                return false;
            }

            // Only RESET, WRV and PWD require running firmware.
            if (mustBeRunningFirmware && !currentDevice.IsRunningFirmware)
            {
                Console.Error.WriteLine("*** Current device is not running firmware");
                return false;
            }
            return true;
        }

        /***********************************************************************
        * Function name: SelectDevice
        * Inputs       : string parameter
        * Outputs      : bool - true if a device was selected
        ***********************************************************************/
        private bool SelectDevice(string parameter)
        {
            // Returns true only when a number within the current list was given; otherwise the
            // current device is left unchanged.
            bool deviceSelected = false;
            try
            {
                // Empty or non-numeric text makes Parse throw, and the catch below reports it as
                // an unrecognised parameter.
                int deviceNo = int.Parse(parameter);
                // The valid range is 0 to Count - 1, matching the indexes printed by ListDevices.
                if (0 <= deviceNo && deviceNo < deviceManager.Devices.Count)
                {
                    currentDevice = deviceManager.Devices[deviceNo];
                    deviceSelected = true;
                }
                else
                {
                    Console.Error.WriteLine("*** Invalid device number " + deviceNo.ToString());
                }
            }
            catch
            {
                // The catch takes any exception, including Parse overflow on very large numbers.
                Console.Error.WriteLine("*** Unrecognised parameter " + parameter);
            }

            // Updating list, with new device name
            ListDevices(false);
            // The full list is printed after every attempt, successful or not, so the '+' marker
            // shows the device actually in use.
            return deviceSelected;
        }

        /***********************************************************************
        * Function name: ScanForDevices
        * Inputs       : bool rescan
        ***********************************************************************/
        private void ScanForDevices(bool rescan)
        {
            // The false form is used once at shell start and the true form for SCAN and RESCAN;
            // both update deviceManager.Devices.
            Console.Write("ISIS is scanning for devices");
            if (rescan)
            {
                deviceManager.RescanForDevices();
            }
            else
            {
                deviceManager.ScanForDevices();
            }

            if (deviceManager.Devices.Count == 0)
            {
                // Cleared so that ValidDevice blocks every device command until a later scan finds
                // a device.
                currentDevice = null;
                Console.Error.WriteLine("\n*** No devices found");
            }
            else
            {
                // A still-listed selection is kept across rescans; otherwise the first device
                // found becomes current.
                if (!deviceManager.Devices.Contains(currentDevice))
                {
                    // Make 1st detected device the current device
                    currentDevice = deviceManager.Devices[0];
                }
                // Listing happens only when devices exist; the empty case has already printed its
                // message.
                ListDevices(false);
            }
        }

        /***********************************************************************
        * Function name: ListDevices
        * Inputs       : bool currentDeviceOnly
        ***********************************************************************/
        private void ListDevices(bool currentDeviceOnly)
        {
            // Counts every device, including ones skipped when currentDeviceOnly is true, so the
            // printed number always matches the SELECT index.
            int i = 0;
            if (!currentDeviceOnly)
            {
                // Plural unless the count is exactly 1, for example "0 devices", "1 device", "3
                // devices". This header is omitted when only the current device is shown.
                Console.WriteLine(String.Format("\n{0} device{1} available (+ is current device)\n",
                    deviceManager.Devices.Count, ((deviceManager.Devices.Count > 1) ? "s" : "")));
            }

            string deviceStatus;
            foreach (BritetorDevice device in deviceManager.Devices)
            {
                if (!currentDeviceOnly || (device == currentDevice))
                {
                    // Display status 
                    if (device.IsOffline)
                    {
                        // The status texts are padded to the same 18 characters so the device
                        // names line up. The order matters: offline is tested first, then ROM,
                        // then running firmware.
                        deviceStatus = "(Not present)     ";
                    }
                    else if (device.FlashDevice.FlashContent.Firmware.IsDeviceAppROM)
                    {
                        deviceStatus = "(Running ROM)     "; // ROM
                    }
                    else if (device.IsRunningFirmware)
                    {
                        deviceStatus = "(Running firmware)";
                    }
                    else
                    {
                        deviceStatus = "(Not running)     ";
                    }

                    // Index, current device indicator, status, device name
                    Console.WriteLine(String.Format("  {0} {1}: {2} {3}",
                        (device == currentDevice) ? "+" : " ", i, deviceStatus,
                        device.Identifier.UniqueDisplayName));
                }

                // Incremented for every device, including ones not printed.
                i++;
            }
            Console.WriteLine();
        }

        /***********************************************************************
        * Function name: DisplayHelp
        ***********************************************************************/
        private void DisplayHelp()
        {
            // Short command forms are listed here, while the long forms WRITEIMAGE, WRITEFIRMWARE,
            // WRITECONFIG, WRITEVCD, SERIAL, VIRTUALCD, PASSWORD, RESCAN, QUIT and "?" are also
            // accepted.
            Console.WriteLine("\nProvides options for configuring BRITETOR Technology DAS controllers\n");
            Console.WriteLine("    HELP        Display this help message");
            Console.WriteLine("    SCAN        Scan and list devices");
            Console.WriteLine("    LIST        List devices detected by last SCAN");
            Console.WriteLine("    SELECT <n>  Select device from list. All commands will affect this device");
            Console.WriteLine("    ERASE       Erase existing firmware and configuration from device");
            Console.WriteLine("    RESET       Reset device, losing existing disk content");
            Console.WriteLine("    REBOOT ON   Reboot the device after performing a write (default)");
            Console.WriteLine("    REBOOT OFF  Don't reboot the device after performing a write");
            Console.WriteLine("    WRI <file>  Write firmware and configuration image to device from file");
            Console.WriteLine("    WRF <file>  Write firmware to device from file");
            Console.WriteLine("    WRC <file>  Write configuration to device from file");
            Console.WriteLine("    WRV <file>  Write Virtual CD ISO image to device from file");
            Console.WriteLine("    SER <no>    Set the USB serial number");
            Console.WriteLine("    VCD ON      Turn Virtual CD on");
            Console.WriteLine("    VCD OFF     Turn Virtual CD off");
            Console.WriteLine("    PWD <pass>  Set the initial encryption password");
            Console.WriteLine("    EXIT        Exit the ISIS command shell");

            Console.WriteLine("\nIf device is running from ROM then commands will write patch files");
        }
    }

    /// <summary>
    /// Parses command line to see if requested operation can be performed
    /// </summary>
    class CommandLineParser : CommandFunctions
    {
        /// <summary>
        /// The raw arguments, each expected as /X or /X:Y; they are parsed only when
        /// ParseCommandLine runs.
        /// </summary>
        private string[] commandLine;

        /***********************************************************************
        * Function name: CommandLineParser
        * Inputs       : string[] args
        ***********************************************************************/
        public CommandLineParser(string[] args)
        {
            // Only stores the arguments; nothing is checked or scanned until ParseCommandLine is
            // called.
            commandLine = args;
        }

        /***********************************************************************
        * Function name: ParseCommandLine
        * Outputs      : int - return code
        ***********************************************************************/
        public int ParseCommandLine()
        {
            // Validates all options first, then runs the requested work in a fixed order: scan,
            // erase, image or firmware/configuration write (with VCD, serial and reset), Virtual
            // CD image write, and password. Each step runs only if every earlier step returned 0,
            // and the first non-zero code is returned.
            bool bad = false;
            bool help = false;
            bool reset = false;
            bool erase = false;

            bool noWriteReboot = false;

            bool writeConfigSector = false;
            bool writeFirmware = false;
            bool writeImage = false;
            bool writeVcd = false;
            
            // Used only when vcdSpecified is true, so this default has no effect unless /VCD
            // appears.
            bool vcdEnabled = true;
            bool vcdSpecified = false;

            bool snSpecified = false;
            bool pwdSpecified = false;

            string imageFile = string.Empty;
            string firmwareFile = string.Empty;
            string configFile = string.Empty;
            string vcdFile = string.Empty;
            
            string serialNumber = string.Empty;
            string password = string.Empty;

            // Check parameters
            foreach (string arg in this.commandLine)
            {
                // The argument is split at its first colon only, so "/WRF:C:\fw\a.bin" gives
                // keyword "/WRF" and parameter "C:\fw\a.bin", and a drive letter's colon stays in
                // the path.
                string keyWord = arg;
                string parameter = string.Empty;

                if (keyWord.Contains(":"))
                {
                    int colonIndex = keyWord.IndexOf(':');
                    // A colon at position 0, as in ":x", leaves no keyword and stops parsing as
                    // invalid.
                    if (colonIndex <= 0)
                    {
                        bad = true;
                        break;
                    }

                    // Quotes are removed from the parameter so quoted paths match files on disk.
                    parameter = keyWord.Substring(colonIndex + 1).Replace("\"", "");
                    keyWord = keyWord.Substring(0, colonIndex);
                }

                // Keywords are matched without regard to case. Each case sets bad from its own
                // parameter rule, and the loop stops at the first bad argument, so a later valid
                // argument cannot clear an earlier error.
                switch (keyWord.ToUpper())
                {
                
                    case @"/?":
                    case @"/HELP":
                        help = true;
                        break;

                    case @"/RESET":
                        reset = true;
                        // Switch options such as /RESET, /ERASE and /NOREBOOT reject any
                        // parameter, for example "/RESET:1".
                        bad = (parameter.Length > 0);
                        break;

                    case @"/ERASE":
                        erase = true;
                        bad = (parameter.Length > 0);
                        break;

                    case @"/WRI":
                        writeImage = true;
                        imageFile = parameter;
                        // File options need a non-empty parameter; whether the file exists is
                        // checked only when the write runs.
                        bad = (parameter.Length <= 0);
                        break;

                    case @"/WRF":
                        writeFirmware = true;
                        firmwareFile = parameter;
                        bad = (parameter.Length <= 0);
                        break;

                    case @"/WRC":
                        writeConfigSector = true;
                        configFile = parameter;
                        bad = (parameter.Length <= 0);
                        break;

                    case @"/WRV":
                        writeVcd = true;
                        vcdFile = parameter;
                        bad = (parameter.Length <= 0);
                        break;

                    case @"/NOREBOOT":
                        noWriteReboot = true;
                        bad = (parameter.Length > 0);
                        break;

                    case @"/VCD":
                        vcdSpecified = true;
                        bad = (parameter.Length <= 0);
                        // ON and OFF are matched in any case; anything else, including an empty
                        // value, marks the line bad.
                        if (parameter.ToUpper() == "ON")
                        {
                            vcdEnabled = true;
                        }
                        else if (parameter.ToUpper() == "OFF")
                        {
                            vcdEnabled = false;
                        }
                        else
                        {
                            bad = true;
                        }
                        break;

                    case @"/SER":
                        snSpecified = true;
                        serialNumber = parameter;
                        bad = (parameter.Length <= 0);
                        break;

                    case @"/PWD":
                        pwdSpecified = true;
                        password = parameter;
                        bad = (parameter.Length <= 0);
                        break;

                    default:
                        bad = true;
                        break;
                }

                // Parsing stops at help or at the first bad argument, and any later arguments are
                // never examined.
                if (bad || help)
                {
                    break;
                }
            }

            // Check inter-relationships
            if (writeImage)
            {
                // An image already holds firmware and configuration, so combining it with /WRF or
                // /WRC is rejected before the device is touched.
                if (writeFirmware || writeConfigSector)
                {
                    Console.Error.WriteLine("Cannot specify WRI at the same time as WRF or WFC");
                    bad = true;
                }
            }
            // Help is printed in both cases and the return is 1 even for a plain /HELP, so scripts
            // see a non-zero code whenever no operation ran.
            if (help || bad)
            {
                DisplayHelp(bad);
                return 1;
            }

            // Operate on device
            int retVal = ScanForDevice();
            // Every later step is guarded by retVal being 0, so a scan failure skips all device
            // work.
            if (0 == retVal)
            {
                // Erase runs first and waits for re-enumeration, so later writes reach the freshly
                // erased device.
                if (erase)
                {
                    retVal = EraseDevice();
                }
            }

            if (0 == retVal)
            {
                // The image path handles /VCD, /SER and /RESET itself. Without /WRI they go
                // through WriteFirmwareAndConfig, which returns 0 without writing when nothing was
                // requested.
                if (writeImage)
                {
                    retVal = WriteImage(imageFile, vcdSpecified, vcdEnabled, snSpecified,
                        serialNumber, reset, noWriteReboot);
                }
                else
                {
                    retVal = WriteFirmwareAndConfig(writeFirmware, firmwareFile,
                        writeConfigSector, configFile, vcdSpecified, vcdEnabled, snSpecified,
                        serialNumber, reset, noWriteReboot);
                }
            }

            if (0 == retVal)
            {
                // The ISO is written after any configuration change, so a /VCD:ON in the same run
                // has already enabled the Virtual CD that WriteVcd requires.
                if (writeVcd)
                {
                    retVal = WriteVcd(vcdFile);
                }
            }

            if (0 == retVal)
            {
                // The password is set last, after any configuration loaded by /WRC has been
                // written, which controls whether encryption is enabled.
                if (pwdSpecified)
                {
                    retVal = SetPassword(password);
                }
            }

            if (0 == retVal)
            {
                Console.WriteLine("Operation successful");
            }

            // Returns 0, 1, or the error code reported by WaitForAsyncOperation.
            return retVal;
        }

        /***********************************************************************
        * Function name: ScanForDevice
        * Outputs      : int - return code
        ***********************************************************************/
        private int ScanForDevice()
        {
            // Command-line mode needs exactly one device, so none and several are both fatal here.
            Console.Write("ISIS is scanning for device");
            deviceManager.ScanForDevices();
            if (deviceManager.Devices.Count == 0)
            {
                Console.Error.WriteLine("\nNo devices found, ISIS cannot continue.");
                return 1;
            }

            // With several devices there is no SELECT in this mode, so the run stops rather than
            // choosing one.
            if (deviceManager.Devices.Count > 1)
            {
                Console.Error.WriteLine(
                    String.Format("\nISIS command line supports a single device only\n{0} devices detected. ISIS cannot continue.", deviceManager.Devices.Count));
                return 1;
            }
            // The only device becomes the target for every operation in this run; it does not have
            // to be running firmware.
            currentDevice = deviceManager.Devices[0];
            Console.WriteLine();
            return 0;
        }

        /***********************************************************************
        * Function name: DisplayHelp
        * Inputs       : bool invalidCommandLine
        ***********************************************************************/
        private void DisplayHelp(bool invalidCommandLine)
        {
            // Only a bad command line adds the error banner; /HELP prints the same text without
            // it.
            if (invalidCommandLine)
            {
                Console.Error.WriteLine("\n*** Invalid command line parameters ***\n");
            }

            // Options are listed in a different order from the one in which ParseCommandLine runs
            // them.
            Console.WriteLine("Provides options for configuring a BRITETOR Technology DAS controller\n");
            Console.WriteLine("ISIS");
            Console.WriteLine("    Enter ISIS command shell. Type HELP for supported commands\n");

            Console.WriteLine("ISIS <fileName>");
            Console.WriteLine("    Use ISIS command shell to run commands contained in fileName\n");

            Console.WriteLine("ISIS {/X:Y}");
            Console.WriteLine("    Use ISIS to process command line options and parameters");
            Console.WriteLine("    Multiple commands line options may be specified together");
            Console.WriteLine("    Supported parameter values for /X:Y are:");
            Console.WriteLine("        /HELP /?     Display this help message");
            Console.WriteLine("        /ERASE       Erase existing firmware and configuration from device");
            Console.WriteLine("        /NOREBOOT    Don't reboot the device after performing a write");
            Console.WriteLine("        /WRI:<file>  Write firmware and configuration image to device from file");
            Console.WriteLine("        /WRF:<file>  Write firmware to device from file");
            Console.WriteLine("        /WRC:<file>  Write configuration to device from file");
            Console.WriteLine("        /SER:<no>    Set the USB serial number");
            Console.WriteLine("        /VCD:ON      Turn Virtual CD on");
            Console.WriteLine("        /VCD:OFF     Turn Virtual CD off");
            Console.WriteLine("        /RESET       Reset device, losing existing disk content");
            Console.WriteLine("        /WRV:<file>  Write Virtual CD ISO image to device from file");
            Console.WriteLine("        /PWD:<pass>  Set the initial encryption password");
            
            Console.WriteLine("If device is running from ROM then commands will write patch files");
        }
    }
}
