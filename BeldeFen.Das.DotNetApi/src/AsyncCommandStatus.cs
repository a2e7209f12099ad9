/*
 * Reports on the native command that is currently running: a text label for its stage, its exit
 * code, and a blocking wait for it to finish. Each member asks Module1 for the current command and
 * checks it, plus the field pointer it needs, for null before reading. If a check fails, the
 * fallback is an empty string, BritetorErrorUnknown, or no wait. The wait polls every 100 ms and
 * pumps Windows Forms messages between polls.
 */
using NativeInterop;

namespace BeldeFen.Das.DotNetApi
{
    public partial class AsyncCommandStatus
    {
        public static unsafe string CurrentStageDescription
        {
            get
            {
                // Both null checks must pass before the stage pointer is dereferenced below. Each
                // call to AsyncCommand_CurrentGet fetches the current command again.
                if (Module1.AsyncCommand_CurrentGet() != null && Module1.AsyncCommand_StagePointerGet(Module1.AsyncCommand_CurrentGet()) != null)
                { 
                    // A stage value with no case here, such as 2 or 4, falls through to the empty
                    // string. Several stages share one label.
                    switch(*Module1.AsyncCommand_StagePointerGet(Module1.AsyncCommand_CurrentGet()))
                    {
                        case 1:
                            return "Scanning for devices";
                        case 3:
                            return "Rescanning for devices";
                        case 6:
                            return "Detecting flash type";
                        case 7:
                            return "Erasing content";
                        case 8:
                            return "Writing content";
                        case 9:
                            return "Reading from device";
                        case 11:
                            return "Reading from device";
                        case 12:
                            return "Reading from device";
                        case 14:
                            return "Reading all content";
                        case 16:
                            return "Writing to device";
                        case 17:
                            return "Writing to device";
                        case 18:
                            return "Writing entire content";
                        case 19:
                            return "Writing all content";
                        case 20:
                            return "Writing to device";
                        case 21:
                            return "Writing to device";
                        case 22:
                            return "Erasing all content";
                    }
                }
                // Returned when there is no current command, no stage pointer, or an unlisted
                // stage.
                return string.Empty;
            }
        }

        public static unsafe BritetorErrorCode ExitCode
        {
            get
            {
                // The guard tests the exit-code pointer, but the value itself is read through
                // AsyncCommand_ExitCodeGet and cast from its integer to the enum.
                if (Module1.AsyncCommand_CurrentGet() != null && Module1.AsyncCommand_ExitCodePointerGet(Module1.AsyncCommand_CurrentGet()) != null)
                {
                    return (BritetorErrorCode)Module1.AsyncCommand_ExitCodeGet(Module1.AsyncCommand_CurrentGet());
                }
                else
                    return BritetorErrorCode.BritetorErrorUnknown;
            }
        }

        /// <summary>
        /// Returns true if it slept at least once, not whether the command finished. An already
        /// complete command, or no command at all, gives false at once.
        /// </summary>
        public unsafe static bool WaitForAsyncCommandComplete()
        {
            int sleepInterval = 100,
                maxAttempts = 300;
            int count = 0;
            bool waited = false;
            if (Module1.AsyncCommand_CurrentGet() != null && Module1.AsyncCommand_ExitCodePointerGet(Module1.AsyncCommand_CurrentGet()) != null)
            {
                while (!Module1.AsyncCommand_IsComplete(Module1.AsyncCommand_CurrentGet()))
                {
                    // count runs 0 to 300 before the break, so the loop does at most 300 sleeps,
                    // about 30 seconds. After the break the command may still be running.
                    if (count++ >= maxAttempts)
                        break;
                    waited = true;
                    System.Threading.Thread.Sleep(sleepInterval);
                    // Pending UI messages run between polls, so event handlers can execute, and
                    // re-enter this code, during the wait.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            return waited;
        }
    }
}
