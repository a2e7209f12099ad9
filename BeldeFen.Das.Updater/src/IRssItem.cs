using System;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// An &lt;item&gt; of an RSS 2.0 channel.
	/// </summary>
	public interface IRssItem
	{
		string Title { get; set; }
		string Link { get; set; }
		string Description { get; set; }
		string Category { get; set; }
		DateTime PubDate { get; set; }
	}
}
