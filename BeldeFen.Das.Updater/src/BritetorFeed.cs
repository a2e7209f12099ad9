using System;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Reflection;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// Base class for an RSS feed that is stored on the file system or on the web.
	/// </summary>
	public abstract class BritetorFeed
	{
		/// <summary>
		/// Only the parameterless constructor sets this to true. Feeds built by the other
		/// constructors keep their PubDate when they are saved.
		/// </summary>
		private bool updatePubDateOnSave;
		abstract public void ParseFeed();

		/// <summary>
		/// A feed whose file could not be loaded still has an empty channel, so the property
		/// getters below still work.
		/// </summary>
		internal RssChannel rssChannel = new RssChannel();

		/// <summary>
		/// The base file path for this feed. It might be relative or absolute. This is the 
		/// directory in which this feed lives. One of the filePaths of this object start with
		/// this path.
		/// </summary>
		protected string baseFilePath = string.Empty;

		/// <summary>
		/// This is the complete path to the feed stored on the file system.
		/// </summary>
		private string absoluteFeedPath = string.Empty;

		/// <summary>
		/// This is the path relative to the <see cref="baseFilePath"/> directory.
		/// </summary>
		private string relativeFeedPath = string.Empty;

		private object lockObject = new object();


		public BritetorFeed()
		{
			updatePubDateOnSave = true;
		}

		public BritetorFeed(BritetorFeed referenceFeed, string feedFolder, string feedType) : this(referenceFeed, feedFolder, feedType, string.Empty)
		{
		}
		public BritetorFeed(BritetorFeed referenceFeed, string feedFolder, string feedType, string defaultFileName)
		{
			// Metadata is copied before the Save call at the end, so the new file is written with
			// the reference feed's title, category and date.
			if (referenceFeed != null)
				CopyMetadata(referenceFeed);

			string fileName = (referenceFeed != null) ? Path.GetFileName(referenceFeed.AbsoluteFeedPath) : defaultFileName;
			if (feedType.Length > 0)
			{
				string validDevicePath = ValidateFileName(feedType);
				// For example, feedType "My Device" gives "Feeds\My_Device\" followed by the
				// reference feed's file name.
				RelativeFeedPath = string.Format("Feeds\\{0}\\{1}", validDevicePath, fileName);
			}
			else
			{
				RelativeFeedPath = string.Format("Feeds\\{0}", fileName);
			}

			AbsoluteFeedPath = feedFolder + "\\" + RelativeFeedPath;
			Save();
		}

		public static string ValidateFileName(string fileName)
		{
			// For example, "A/B C" becomes "A-B_C": a space becomes an underscore, and every other
			// listed character becomes a dash.
			string name = fileName;
			// replace any invalid characters with a "-"
			if (name.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|', ' ' }) >= 0)
				name = name.Replace('\\', '-').Replace('/', '-').Replace(':', '-').Replace('*', '-').Replace('?', '-').Replace('\"', '-').Replace('<', '-').Replace('>', '-').Replace('|', '-').Replace(' ', '_');
			return name;
		}

		public static string ApplicationWebPage
		{
			get { return BeldeFen.Das.Updater.Properties.Settings.Default.ApplicationWebPage; }
		}

		private bool WebAddress(string path)
		{
			string lowerCasePath = path.ToLower();
			// The check ignores case and looks only at the prefix, so "https" and "ftps" also
			// count as web addresses.
			return (lowerCasePath.StartsWith("http") || lowerCasePath.StartsWith("ftp"));
		}

		public BritetorFeed(string _feedPath, string baseFilePath)
		{
			string aPath = _feedPath;
			bool isLocalPath = false;
			bool withinBase = true;
			int lastSlash;

			if (baseFilePath.Length == 0 || WebAddress(aPath))
			{
				// _feedPath is the absolute path
				if (WebAddress(aPath))
				{
					aPath = aPath.Replace('\\', '/');	// be sure that there aren't any \ chars
					string webBase = baseFilePath.Replace('\\', '/').TrimEnd('/');
					lastSlash = (webBase.Length > 0 && aPath.StartsWith(webBase + "/", StringComparison.OrdinalIgnoreCase)) ? webBase.Length : -1;
					if (lastSlash <= 0)
					{
						lastSlash = aPath.LastIndexOf('/');
					}
				}
				else
				{
					// For example, "C:\a\b.xml" is split into the base "C:\a" and the relative
					// path "b.xml".
					aPath = aPath.Replace('/', '\\');	// be sure that there aren't any / chars
					lastSlash = aPath.LastIndexOf('\\');
					isLocalPath = true;
				}

				this.baseFilePath = aPath.Substring(0, lastSlash);
				RelativeFeedPath = aPath.Substring(lastSlash + 1);
			}
			else
			{
				if (WebAddress(baseFilePath))
				{
					// the baseFilePath and feedPath are web addresses
					this.baseFilePath = baseFilePath.Replace('\\', '/');	// be sure that there aren't any \ chars
					RelativeFeedPath = aPath.Replace('\\', '/');
					aPath = this.baseFilePath + '/' + RelativeFeedPath;
				}
				else
				{
					// the baseFilePath and feedPath are local file system paths
					this.baseFilePath = baseFilePath.Replace('/', '\\');	// be sure that there aren't any / chars
					RelativeFeedPath = aPath.Replace('/', '\\');
					aPath = this.baseFilePath + '\\' + RelativeFeedPath;
					isLocalPath = true;
					// A relative path such as "..\x.xml" that resolves outside the base is
					// refused. The channel then stays empty and AbsoluteFeedPath stays empty.
					withinBase = IsWithinFolder(this.baseFilePath, aPath);
				}
			}

			Uri absoluteFeedPath = null;
			bool validUri = false;
			// A path that cannot be parsed as a URI leaves validUri false, and the feed is not
			// loaded.
			try
			{
				absoluteFeedPath = new Uri(aPath);
				validUri = absoluteFeedPath.IsAbsoluteUri;
			}
			catch
			{
			}

			try
			{
				if (validUri && absoluteFeedPath != null && withinBase)
				{
					rssChannel = new RssChannel(absoluteFeedPath, isLocalPath);
					AbsoluteFeedPath = absoluteFeedPath.AbsoluteUri;
				}
			}
			catch
			{
			}
			try
			{
				// C# field initializers run before the base constructor, so derived fields such as
				// deviceFeeds already exist here, but derived constructor bodies have not run yet.
				// Errors are swallowed, so construction always succeeds.
				ParseFeed();
			}
			catch
			{
			}
		}

		private static bool IsWithinFolder(string folder, string path)
		{
			try
			{
				// The trailing backslash keeps "C:\feeds" from matching "C:\feedsX\a.xml". Any
				// failure counts as outside the folder.
				string fullFolder = Path.GetFullPath(UriToLocalPath(folder)).TrimEnd('\\') + "\\";
				string fullPath = Path.GetFullPath(UriToLocalPath(path));
				return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
			}
			catch
			{
				return false;
			}
		}

		public override string ToString()
		{
			return Title;
		}

		public void AddChildFeed(string guid, BritetorFeed childFeed)
		{
			RssItem item = new RssItem();
			// Link is set to the child's relative path, which ParseFeed later resolves against
			// baseFilePath.
			item.Guid.IsPermaLink = false;
			item.Guid.Value = guid;

			CopyMetadata(item, childFeed, true);

			rssChannel.Items.Add(item);
		}

		public void CopyMetadata(RssItem item, BritetorFeed feed, bool copyLink)
		{
			item.Category = feed.Category;
			item.Description = feed.Description;
			if (copyLink)
				item.Link = feed.RelativeFeedPath;
			item.PubDate = feed.ReferenceDate;
			item.Title = feed.Title;
		}

		public void CopyMetadata(BritetorFeed referenceFeed)
		{
			Category = referenceFeed.Category;
			Description = referenceFeed.Description;
			Link = referenceFeed.Link;
			ReferenceDate = referenceFeed.ReferenceDate;
			Title = referenceFeed.Title;
		}

		protected RssItem ItemFromGuid(string guid)
		{
			foreach (RssItem item in rssChannel.Items)
			{
				if (item.Guid.Value == guid)
					return item;
			}
			return null;
		}
		public string Title
		{
			get	{ return rssChannel.Title; }
			set { rssChannel.Title = value; }
		}

		public string Description
		{
			get	{ return rssChannel.Description; }
			set { rssChannel.Description = value; }
		}

		public string Category
		{
			get
			{
				string category = (rssChannel.Category != null) ? rssChannel.Category.Trim() : string.Empty;
				// A null or whitespace-only category is reported as "Unknown".
				return (category.Length > 0) ? category : "Unknown";
			}
			set { rssChannel.Category = value; }
		}

		public string Link
		{
			get { return rssChannel.Link; }
			set { rssChannel.Link = value; }
		}

		public DateTime ReferenceDate
		{
			get { return rssChannel.PubDate; }
			set { rssChannel.PubDate = value; }
		}

		/// <summary>
		/// This is the complete path to the feed stored on the file system.
		/// </summary>
		public string AbsoluteFeedPath
		{
			get { return absoluteFeedPath; }
			set { absoluteFeedPath = value; }
		}

		/// <summary>
		/// This is the path relative to the <see cref="baseFilePath"/> directory.
		/// </summary>
		public string RelativeFeedPath
		{
			get { return relativeFeedPath; }
			set { relativeFeedPath = value; }
		}

		public void Save()
		{
			Save(AbsoluteFeedPath);
		}

		public static string UriToLocalPath(string uriPath)
		{
			string localPath = uriPath;
			try
			{
				// A plain path such as "C:\x.xml" parses as a file URI. A relative path throws
				// here and is returned unchanged unless it starts with "file:\".
				Uri uri = new Uri(localPath);
				localPath = uri.LocalPath;
			}
			catch
			{
				// Handling some different cases for the uriPath, So we can get the LocalPath.
				// Case 1: file://E:\folder_a\folder_b\filename.xxx
				//         where "E" is the network drive and file://E:\ (is the file protocol)
				// For multi machine context it is not supported (it's the equivalent of M:
				// (Map Network Drive) controlled by the Terminal Services of Windows.
				// It's the coresponding drive created by the TS for the current client.
				// Case 2: file:\\folder_a\folder_b\filename.xxx
				//         where \\folder_a is the network share in this case, and file:\\\\ is
				//         the file protocol
				// For multi machine context this case is supported.
				
				// Check for Case 1 -> convert the path to Case 2 and extract the local path
				try
				{
					if (localPath.StartsWith("file:\\"))
					{
						localPath = localPath.Replace("file:\\", "file:\\\\");
						Uri uri = new Uri(localPath);
						localPath = uri.LocalPath;
					}
				}
				catch
				{
					// If there isn't any other case, than do not do anything at this point. 
				}
			}

			return localPath;
		}

		public void Save(string fileName)
		{
			lock (lockObject)
			{
				Assembly thisAssy = Assembly.GetExecutingAssembly();

				rssChannel.Copyright = BeldeFen.Das.PluginSupport.AboutBox.Copyright(thisAssy);
				rssChannel.Generator = string.Format("{0} {1}", BeldeFen.Das.PluginSupport.AboutBox.Product(thisAssy), BeldeFen.Das.PluginSupport.AboutBox.Version(thisAssy));

				if (updatePubDateOnSave)
					rssChannel.PubDate = DateTime.Now;
				rssChannel.LastBuildDate = DateTime.Now;

				fileName = UriToLocalPath(fileName);

				try
				{
					// create the directory path if necessary
					Directory.CreateDirectory(Path.GetDirectoryName(fileName));
					rssChannel.Save(fileName);
				}
				catch
				{
					// Any failure, including failure to create the directory, is reported with
					// this message only; the original exception is dropped.
					throw new ApplicationException("Unable to store file to " + fileName);
				}

				// This is reached only after a successful write, and it replaces a URI form of the
				// path with the local path.
				AbsoluteFeedPath = fileName;
			}
		}
	}
}
