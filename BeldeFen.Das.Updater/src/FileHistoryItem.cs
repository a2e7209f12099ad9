using System;
using System.Globalization;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// Wraps an RssItem as one entry of a file's update history: Title holds the file name and
	/// Author the time the entry was made.
	/// </summary>
	public class FileHistoryItem
	{
		private RssItem item = new RssItem();

		public FileHistoryItem(RssItem _item)
		{
			item = _item;
		}

		public FileHistoryItem(string fileName, DateTime fileDate, string version, string comments, string description)
		{
			item.Title = System.IO.Path.GetFileName(fileName);
			item.PubDate = fileDate;
			item.Version = version;
			item.Comments = comments;
			item.Description = description;
			item.Author = DateTime.Now.ToString(CultureInfo.InvariantCulture);
		}

		public RssItem Item
		{
			get { return item; }
			set { item = value; }
		}

		public string FileName
		{
			get { return item.Title; }
		}
	}
}
