namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// The &lt;image&gt; of an RSS 2.0 channel.
	/// </summary>
	public interface IRssImage
	{
		string Title { get; set; }
		string Url { get; set; }
		string Link { get; set; }
		string Description { get; set; }
		int Width { get; set; }
		int Height { get; set; }
	}
}
