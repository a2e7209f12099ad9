/*
 * Keeps an ordered update log as an RSS channel stored at a file path, holding each entry both as
 * a typed item in a list and as an item in the channel. The constructor loads and parses the file,
 * or creates and saves a fresh one. Add and Clear change both collections together, and Save
 * stamps assembly metadata and the current time before writing.
 */
using System.Collections.Generic;
using System.Reflection;
using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.Updater
{
	public class UpdateHistoryFeed
	{
		private string feedPath;
		
		internal RssChannel rssChannel = new RssChannel();

		/// <summary>
		/// Must stay in step with rssChannel.Items; assigning HistoryItems replaces only this list
		/// and leaves the channel items as they were.
		/// </summary>
		private List<UpdateHistoryItem> historyItems = new List<UpdateHistoryItem>();
		
		public UpdateHistoryFeed(string _feedPath)
		{
			feedPath = _feedPath;
			// A failure to load or parse when no file exists at feedPath starts a fresh history
			// with default channel fields and writes it at once; a failure with an existing file
			// escapes the constructor and leaves the file untouched. A failed write there escapes
			// the constructor.
			try
			{
				// A relative feedPath makes the Uri constructor throw, which sends control to the
				// catch below.
				System.Uri xmlLocation = new System.Uri(feedPath);
				rssChannel = new RssChannel(xmlLocation);
				ParseFeed();
			}
			catch
			{
				if (System.IO.File.Exists(feedPath))
					throw;
				Title = "DAS Design Base update history";
				Description = "Contains ordered information on all web updates to DAS Design Base contents";
				Category = "Design Base History";
				Link = "http://www.vendor.example/";
				Save();
			}
		}
		
		public override string ToString()
		{
			return Title;
		}

		public string Title
		{
			set{rssChannel.Title = value; }
			get{return rssChannel.Title;}
		}

		public string Description
		{
			set{rssChannel.Description = value;}
			get{return rssChannel.Description;}
		}

		public string Category
		{
			set{rssChannel.Category = value;}
			get{return rssChannel.Category;}
		}

		public string Link
		{
			set{rssChannel.Link = value;}
			get{return rssChannel.Link;}
		}

		public System.DateTime ReferenceDate
		{			
			set{rssChannel.PubDate = value;}
			get{return rssChannel.PubDate;}
		}

		public List<UpdateHistoryItem> HistoryItems
		{
			get {return historyItems;}
			set {historyItems = value;}
		}

		public void Add(FileDescriptorReference file, string guid)
		{
			UpdateHistoryItem historyItem = new UpdateHistoryItem(file, guid);
			HistoryItems.Add(historyItem);
			rssChannel.Items.Add(historyItem.Item);
		}

		public void Clear()
		{
			HistoryItems.Clear();
			rssChannel.Items.Clear();
		}

		/// <summary>
		/// Appends without clearing, so calling it again on the same instance duplicates every
		/// entry.
		/// </summary>
		public void ParseFeed()
		{
			foreach (RssItem item in rssChannel.Items)
				HistoryItems.Add(new UpdateHistoryItem(item));
		}

		public void Save()
		{
			// Any failure here, including the metadata lookups, surfaces as an
			// ApplicationException naming the path, with the cause not attached.
			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				rssChannel.Copyright = AboutBox.Copyright(assembly);
				rssChannel.Generator = AboutBox.Product(assembly) + " " + AboutBox.Version(assembly);
				// Overwrites ReferenceDate on every save, so a value set beforehand is not kept.
				rssChannel.PubDate = System.DateTime.Now;
				rssChannel.LastBuildDate = System.DateTime.Now;
				rssChannel.Save(feedPath);
			}
			catch { throw new System.ApplicationException("Unable to store file to " + feedPath);}
		}
	}
}
