using System;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// The &lt;channel&gt; of an RSS 2.0 feed.
	/// </summary>
	public interface IRssChannel
	{
		string Title { get; set; }
		string Link { get; set; }
		string Description { get; set; }
		string Category { get; set; }
		DateTime PubDate { get; set; }
		RssItemCollection Items { get; }
		void Save(string fileName);
	}
}
