using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;


namespace BeldeFen.Das.Updater
{
    /// <summary>
    /// This form is displayed to the user while an update file is being downloaded to the temp
    /// directory.  When the download has finished, the file is handed to the download complete
    /// dialog, which lets the user install it.
    /// </summary>
    public partial class InstallUpdateProgress : Form
    {
        /// <summary>
        /// Expected local path of the download: the temp directory plus the file name from the
        /// update's path.
        /// </summary>
        private string destFile;    // Copy of the file that gets downloaded.
        private bool installingUpdate;    // Set to true if we are installing an MSI package while closing.
        private bool downloadComplete;    // Set to true when the download has finished.
        private bool savedUpdate;    // Set to true if the user saved the downloaded file.

        public InstallUpdateProgress(FileDescriptor fileInfo)
        {
            string tempPath = System.IO.Path.GetTempPath();
            InitializeComponent();

            this.progressBar.Value = 0;

            this.downloader.ProgressChanged += new DownloadProgressHandler(this.downloader_ProgressChanged);
            this.downloader.DownloadComplete += new EventHandler(downloader_DownloadComplete);

            this.Text = fileInfo.Title;
            this.labelHeadline.Text = "Downloading update to " + fileInfo.Description;

            // GetTempPath returns a path ending in a separator, so plain concatenation gives the
            // temp directory plus the file name, e.g. "update.msi".
            destFile = tempPath + System.IO.Path.GetFileName(fileInfo.AbsoluteFilePath);

            // Clear the file out of temp dir in case anything is still there.
            if (System.IO.File.Exists(destFile))
            {
                System.IO.File.Delete(destFile);
            }

            // Started only after both handlers are attached, so no progress or completion event is
            // missed.
            this.downloader.AsyncDownload(fileInfo.AbsoluteFilePath, tempPath);
        }

        /// <summary>
        /// Download events can arrive off the UI thread, so they are marshalled with Invoke.
        /// Exceptions are swallowed, e.g. when the form is disposed between the check and the
        /// Invoke.
        /// </summary>
        private void downloader_DownloadComplete(object sender, EventArgs e)
        {
            try
            {
                if (!this.IsDisposed)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(DownloadComplete));
                    }
                    else
                    {
                        DownloadComplete();
                    }
                }
            }
            catch
            {
            }
        }

        private void DownloadComplete()
        {
            this.downloadComplete = true;

            // A form that is already closed or hidden does nothing here.
            if (this.Visible)
            {
                // An empty status means success. Any text is the error shown to the user.
                if (this.downloader.DownloadStatus.Length == 0)
                {
                    this.labelHeadline.Text = "Download complete";
                    this.labelStatus.Text = string.Empty;

                    // Bring to the front
                    this.WindowState = FormWindowState.Normal;
                    this.BringToFront();
                    this.Activate();

                    DownloadCompleteHandler downloadCompleteHandler = new DownloadCompleteHandler(destFile);
                    downloadCompleteHandler.ShowDialog(this);

                    // Must be read before Close, because FormClosing uses it to choose between
                    // exiting and deleting the file.
                    installingUpdate = downloadCompleteHandler.InstallingFile;
                    savedUpdate = downloadCompleteHandler.SavedFile;

                    this.Close();
                }
                else
                {
                    // On failure the form stays open until the user cancels, which deletes the
                    // file.
                    MessageBox.Show(this, this.downloader.DownloadStatus, "Failed to download update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ProgressChanged(DownloadEventArgs e)
        {
            // A value outside the bar's range (0 to 100 by default) throws, and the caller's catch
            // drops that update.
            this.progressBar.Value = e.PercentDone;
            this.labelStatus.Text = e.DownloadState;
        }

        private void downloader_ProgressChanged(object sender, DownloadEventArgs e)
        {
            try
            {
                if (!this.IsDisposed)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new ProgressChangedHandler(this.ProgressChanged), e);
                    }
                    else
                    {
                        ProgressChanged(e);
                    }
                }
            }
            catch
            {
            }
        }

        private delegate void ProgressChangedHandler(DownloadEventArgs e);

        /// <summary>
        /// True when the user chose to install the download: the installer has been started and
        /// the program should exit.
        /// </summary>
        public bool InstallingUpdate
        {
            get { return installingUpdate; }
        }

        /// <summary>True when the user saved the download where chosen.</summary>
        public bool SavedUpdate
        {
            get { return savedUpdate; }
        }

        private void InstallUpdateProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels only while the download is still running, so closing after completion does
            // not cancel it.
            if (!this.downloadComplete)
            {
                this.downloader.Cancel();
            }

            if (this.installingUpdate)
            {
                // The downloaded file is kept here because the installer still uses it. The caller
                // exits the program once this dialog has closed (InstallingUpdate): under Mono,
                // Application.Exit called while this dialog closes leaves the program hanging.
            }
            else
            {
                // Clean up extra files.
                try
                {
                    // A delete failure, such as a locked file, is ignored so closing still
                    // proceeds.
                    if (System.IO.File.Exists(destFile)) System.IO.File.Delete(destFile);
                }
                catch
                {
                }
            }
        }

        private FileDownloader downloader = new FileDownloader();

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
