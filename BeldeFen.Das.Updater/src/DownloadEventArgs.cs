/*
 * Carries download progress to event handlers in one of three forms: byte counts from which a
 * whole percentage is derived, a status text alone, or a percentage together with a status text.
 */
using System;

namespace BeldeFen.Das.Updater
{
    public class DownloadEventArgs : EventArgs
    {
        private int percentDone;
        private string downloadState;
        private long totalFileSize;
        private long currentFileSize;

        public long TotalFileSize
        {
            get { return totalFileSize; }
            set { totalFileSize = value; }
        }

        public long CurrentFileSize
        {
            get { return currentFileSize; }
            set { currentFileSize = value; }
        }

        public DownloadEventArgs(long totalFileSize, long currentFileSize)
        {
            this.totalFileSize = totalFileSize;
            this.currentFileSize = currentFileSize;

            // Truncates toward zero instead of rounding: 1023 of 2048 bytes gives 49.95, stored as
            // 49. DownloadState stays null on this path.
            percentDone = (int)(((double)currentFileSize / (double)totalFileSize) * 100);
        }

        /// <summary>
        /// PercentDone and both byte counts stay 0 here.
        /// </summary>
        public DownloadEventArgs(string state)
        {
            downloadState = state;
        }

        public DownloadEventArgs(int percentDone, string state)
        {
            this.percentDone = percentDone;
            downloadState = state;
        }

        public int PercentDone
        {
            get { return percentDone; }
        }

        public string DownloadState
        {
            get { return downloadState; }
        }
    }
}
