// Stand-in for the Windows named kernel mutex behind System.Threading.Mutex(bool, string), which
// Gateway.cs uses to keep to a single instance. Mono keeps named mutexes within one process, so
// this class (compiled into Gateway.exe, in Gateway's namespace, where it takes the place of
// System.Threading.Mutex) holds an exclusive flock() on a lock file named after the mutex in the
// temp folder. The lock is the process's until ReleaseMutex or until the process ends.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace BeldeFen.Das.Gateway
{
	internal class Mutex
	{
		private const int O_RDWR = 2;
		private const int O_CREAT = 0x40;
		private const int LOCK_EX = 2;
		private const int LOCK_NB = 4;
		private const int LOCK_UN = 8;

		[DllImport("libc", SetLastError = true)]
		private static extern int open(string path, int flags, int mode);

		[DllImport("libc", SetLastError = true)]
		private static extern int flock(int fd, int operation);

		private readonly int fd;
		private bool owned;

		public Mutex(bool initiallyOwned, string name)
		{
			string file = Path.Combine(Path.GetTempPath(), "mutex-" + Uri.EscapeDataString(name) + ".lock");
			fd = open(file, O_RDWR | O_CREAT, Convert.ToInt32("666", 8));
			if (fd < 0)
			{
				throw new IOException("Cannot open " + file);
			}
			owned = initiallyOwned && TryLock();
		}

		private bool TryLock()
		{
			return flock(fd, LOCK_EX | LOCK_NB) == 0;
		}

		public bool WaitOne(TimeSpan timeout, bool exitContext)
		{
			DateTime end = DateTime.Now + timeout;
			while (!owned)
			{
				owned = TryLock();
				if (owned || DateTime.Now >= end)
				{
					break;
				}
				System.Threading.Thread.Sleep(50);
			}
			return owned;
		}

		public void ReleaseMutex()
		{
			if (!owned)
			{
				throw new ApplicationException("Object synchronization method was called from an unsynchronized block of code.");
			}
			flock(fd, LOCK_UN);
			owned = false;
		}
	}
}
