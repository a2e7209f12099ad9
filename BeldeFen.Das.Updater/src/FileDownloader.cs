using System;
using System.IO;
using System.Net;
using System.Threading;

namespace BeldeFen.Das.Updater
{
	public delegate void DownloadProgressHandler(object sender, DownloadEventArgs e);

	/// <summary>
	/// Downloads one file on a background thread, reporting progress. Like WebClient, the events
	/// are raised on the synchronization context of the thread that started the download (a form's
	/// UI thread, once its message loop runs), or on the download thread when there is none.
	/// </summary>
	public class FileDownloader
	{
		private const int BlockSize = 8192;
		private volatile bool cancelled;
		private string downloadStatus = string.Empty;
		private SynchronizationContext context;

		public event DownloadProgressHandler ProgressChanged;
		public event EventHandler DownloadComplete;

		/// <summary>
		/// Empty after a successful download, otherwise the reason it failed.
		/// </summary>
		public string DownloadStatus
		{
			get { return downloadStatus; }
		}

		/// <summary>
		/// Starts downloading url into destFolder, keeping the file name of the url.
		/// </summary>
		public void AsyncDownload(string url, string destFolder)
		{
			cancelled = false;
			downloadStatus = string.Empty;
			context = SynchronizationContext.Current;
			Thread thread = new Thread(delegate() { Download(url, destFolder); });
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Stops a running download; the part already written is deleted and no completion is
		/// reported.
		/// </summary>
		public void Cancel()
		{
			cancelled = true;
		}

		private void Download(string url, string destFolder)
		{
			Uri uri = new Uri(url);
			string destFile = Path.Combine(destFolder, Path.GetFileName(uri.LocalPath));
			try
			{
				WebRequest request = WebRequest.Create(uri);
				request.Proxy = null;
				using (WebResponse response = request.GetResponse())
				using (Stream input = response.GetResponseStream())
				using (FileStream output = new FileStream(destFile, FileMode.Create, FileAccess.Write))
				{
					long totalSize = response.ContentLength;
					long currentSize = 0;
					byte[] buffer = new byte[BlockSize];
					int count;
					OnProgressChanged(new DownloadEventArgs(0, "Connected"));
					while (!cancelled && (count = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						output.Write(buffer, 0, count);
						currentSize += count;
						if (totalSize > 0)
							OnProgressChanged(new DownloadEventArgs((int)(currentSize * 100 / totalSize),
								string.Format("Downloaded {0:N0} of {1:N0} KB", currentSize / 1024, totalSize / 1024)));
						else
							OnProgressChanged(new DownloadEventArgs(string.Format("Downloaded {0:N0} KB", currentSize / 1024)));
					}
				}
			}
			catch (Exception ex)
			{
				downloadStatus = ex.Message;
			}
			if (cancelled)
			{
				try { File.Delete(destFile); } catch { }
				return;
			}
			Raise(delegate { if (DownloadComplete != null) DownloadComplete(this, EventArgs.Empty); });
		}

		private void OnProgressChanged(DownloadEventArgs e)
		{
			Raise(delegate { if (ProgressChanged != null) ProgressChanged(this, e); });
		}

		private void Raise(SendOrPostCallback raise)
		{
			if (context != null)
				context.Post(raise, null);
			else
				raise(null);
		}
	}
}
