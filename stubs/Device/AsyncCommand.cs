// Stand-in for the native device layer behind BeldeFen.Das.DotNetApi: the one asynchronous command of the
// process (stage, exit code, progress), run on a worker thread against a simulated device.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement.Access;

namespace BeldeFen.Das.DeviceManagement
{
    public struct AsyncCommand
    {
        public int stage, exitCode, progress;
        public bool complete;
    }

    public static unsafe class AsyncCommands
    {
        /// <summary>Null until the first command starts.</summary>
        public static AsyncCommand* Current;
        public const int StepMilliseconds = 20;

        static bool Begin(int stage)
        {
            if (Current == null)
            {
                Current = (AsyncCommand*)Marshal.AllocHGlobal(sizeof(AsyncCommand));
                Current->complete = true;
            }
            if (!Current->complete) return false;
            Current->stage = stage;
            Current->progress = 0;
            Current->exitCode = Status.InProgress;
            Current->complete = false;
            return true;
        }

        static void End(int rc)
        {
            Current->progress = 100;
            Current->exitCode = rc;
            Current->complete = true;
        }

        public static bool Busy { get { return Current != null && !Current->complete; } }

        /// <summary>Runs a command that finishes before the call returns (scans).</summary>
        public static int RunNow(int stage, Func<int> work)
        {
            lock (Device.Sync) if (!Begin(stage)) return Status.TooManyRequests;
            int rc = Status.Failed;
            try { rc = work(); }
            finally { End(rc); }
            return rc;
        }

        /// <summary>Starts work on a worker thread; the exit code stays InProgress (259) until it ends.</summary>
        public static int Start(int stage, Device d, Func<Device, int> work)
        {
            if (d == null) return Status.NoDevice;
            lock (Device.Sync)
            {
                if (!Begin(stage)) return Status.TooManyThreads;
                if (d.Mode == DeviceAccess.DeviceMode.Offline && d.Path != null) { End(Status.NoDevice); return Status.NoDevice; }
            }
            Thread t = new Thread(delegate ()
            {
                int rc = Status.Failed;
                try
                {
                    for (int i = 1; i < 10; i++) { Thread.Sleep(StepMilliseconds); Current->progress = i * 10; }
                    lock (Device.Sync)
                    {
                        rc = d.Path == null || d.Refresh() ? work(d) : Status.NoDevice;
                    }
                }
                catch (IOException e) { Logger.Write("{0}: {1}", d.Path, e.Message); rc = Status.NoDevice; }
                catch (Exception e) { Logger.Write("{0}: {1}", d.Path, e); rc = Status.Failed; }
                End(rc);
            });
            t.IsBackground = true;
            t.Start();
            return Status.OK;
        }
    }
}
