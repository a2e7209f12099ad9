/*
 * Holds an RSS 2.0 channel, reads it from a file or web address, and writes it back out. The
 * reading constructor moves an XmlReader onto the channel element. ReadChannel then walks the
 * child elements: item and image elements go to their own reader-based constructors, and any other
 * element goes to xmlSerializationUtil. String setters raise PropertyChanged only when the value
 * changes, while the date setters always raise it. Save writes elements in a fixed order and skips
 * null strings and unset dates.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// The &lt;channel&gt; of an RSS 2.0 feed, read from a file or web address and written to a
	/// file.
	/// </summary>
	[Serializable]
	[XmlType("channel")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RssChannel : IRssChannel
	{
		private string _title;
		private string _link;
		private string _description;
		private string _category;
		private string _copyright;
		private string _generator;
		/// <summary>
		/// DateTime.MinValue marks a date as unset, and WriteDate leaves such dates out.
		/// </summary>
		private DateTime _pubDate = DateTime.MinValue;
		private DateTime _lastBuildDate = DateTime.MinValue;
		private RssImage _image;
		private RssItemCollection _items;

		/// <summary>
		/// Creates a new, empty channel.
		/// </summary>
		public RssChannel()
		{
			// The collection is given this channel when it is created.
			_items = new RssItemCollection(this);
		}

		/// <summary>
		/// Uses no proxy and refuses any document whose root is not rss.
		/// </summary>
		public RssChannel(Uri location) : this(location, null, true)
		{
		}

		public RssChannel(Uri location, bool validate) : this(location, null, validate)
		{
		}

		/// <summary>
		/// Reads the channel from a file or web address. With validate, a document whose root is
		/// not &lt;rss&gt; is refused.
		/// </summary>
		public RssChannel(Uri location, WebProxy proxy, bool validate) : this()
		{
			// WebRequest.Create picks the handler from the URI scheme, so file and http addresses
			// both work.
			WebRequest request = WebRequest.Create(location);
			// no proxy given means a direct connection
			request.Proxy = proxy;
			using (WebResponse response = request.GetResponse())
			using (XmlReader xmlTextReader = XmlReader.Create(response.GetResponseStream()))
			{
				// Skips the declaration, comments and whitespace, so Name is the root element's
				// name.
				xmlTextReader.MoveToContent();
				// Without validate, any root is accepted and the first channel element found
				// anywhere is read.
				if (validate && xmlTextReader.Name != "rss")
					throw new ApplicationException(location + " is not an RSS feed");
				// Leaves the reader on the channel start tag, which is where ReadChannel expects
				// to begin.
				if (!xmlTextReader.ReadToFollowing("channel"))
					throw new ApplicationException(location + " holds no RSS channel");
				ReadChannel(xmlTextReader);
			}
		}

		private void ReadChannel(XmlReader xmlTextReader)
		{
			// A self-closing channel element has no children to read.
			if (xmlTextReader.IsEmptyElement) return;
			// Set when the decoder has already moved the reader onto the next node. The next pass
			// then skips its own Read, because reading again would jump over that node.
			bool isRead = false;
			// Stops at the channel end tag, or at the end of the input if that tag is never
			// reached.
			while (!(xmlTextReader.Name == "channel" && xmlTextReader.NodeType == XmlNodeType.EndElement) && !xmlTextReader.EOF)
			{
				if (!isRead)
					xmlTextReader.Read();
				xmlTextReader.MoveToContent();
				isRead = false;
				// Text, end tags and other non-element nodes are passed over.
				if (xmlTextReader.NodeType != XmlNodeType.Element)
					continue;
				if (xmlTextReader.Name == "item")
					Items.Add(new RssItem(xmlTextReader));
				else if (xmlTextReader.Name == "image")
					Image = new RssImage(xmlTextReader);
				else
					isRead = xmlSerializationUtil.DecodeXmlTextReaderValue(this, xmlTextReader);
			}
		}

		[XmlElement("title")]
		public string Title
		{
			get { return _title; }
			set { SetField(ref _title, value, "Title"); }
		}

		[XmlElement("link")]
		public string Link
		{
			get { return _link; }
			set { SetField(ref _link, value, "Link"); }
		}

		[XmlElement("description")]
		public string Description
		{
			get { return _description; }
			set { SetField(ref _description, value, "Description"); }
		}

		[XmlElement("category")]
		public string Category
		{
			get { return _category; }
			set { SetField(ref _category, value, "Category"); }
		}

		[XmlElement("copyright")]
		public string Copyright
		{
			get { return _copyright; }
			set { SetField(ref _copyright, value, "Copyright"); }
		}

		[XmlElement("generator")]
		public string Generator
		{
			get { return _generator; }
			set { SetField(ref _generator, value, "Generator"); }
		}

		[XmlElement("pubDate")]
		public DateTime PubDate
		{
			get { return _pubDate; }
			// Unlike the string setters, this raises PropertyChanged even when the date is
			// unchanged.
			set { _pubDate = value; OnPropertyChanged(new PropertyChangedEventArgs("PubDate")); }
		}

		[XmlElement("lastBuildDate")]
		public DateTime LastBuildDate
		{
			get { return _lastBuildDate; }
			set { _lastBuildDate = value; OnPropertyChanged(new PropertyChangedEventArgs("LastBuildDate")); }
		}

		[XmlElement("image")]
		public RssImage Image
		{
			get { return _image; }
			// Replacing the image raises no PropertyChanged.
			set { _image = value; }
		}

		[XmlElement("item")]
		public RssItemCollection Items
		{
			get { return _items; }
		}

		/// <summary>
		/// Writes the channel as an RSS 2.0 document.
		/// </summary>
		public void Save(string fileName)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			// UTF-8 without a byte-order mark.
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				// An rss root with version 2.0 means the reading constructor accepts this file
				// even with validate on.
				writer.WriteStartElement("rss");
				writer.WriteAttributeString("version", "2.0");
				writer.WriteStartElement("channel");
				WriteElement(writer, "title", Title);
				WriteElement(writer, "link", Link);
				WriteElement(writer, "description", Description);
				WriteElement(writer, "category", Category);
				WriteElement(writer, "copyright", Copyright);
				WriteElement(writer, "generator", Generator);
				WriteDate(writer, "pubDate", PubDate);
				WriteDate(writer, "lastBuildDate", LastBuildDate);
				if (Image != null)
				{
					writer.WriteStartElement("image");
					WriteElement(writer, "title", Image.Title);
					WriteElement(writer, "url", Image.Url);
					WriteElement(writer, "link", Image.Link);
					WriteElement(writer, "description", Image.Description);
					// Width and height are written only when their Specified flags are set.
					if (Image.WidthSpecified)
						WriteElement(writer, "width", Image.Width.ToString(CultureInfo.InvariantCulture));
					if (Image.HeightSpecified)
						WriteElement(writer, "height", Image.Height.ToString(CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}
				foreach (RssItem item in Items)
				{
					writer.WriteStartElement("item");
					WriteElement(writer, "title", item.Title);
					WriteElement(writer, "link", item.Link);
					WriteElement(writer, "description", item.Description);
					WriteElement(writer, "author", item.Author);
					WriteElement(writer, "category", item.Category);
					WriteElement(writer, "comments", item.Comments);
					// The guid's text and isPermaLink attribute are written only when
					// GuidSpecified is true.
					if (item.GuidSpecified)
					{
						writer.WriteStartElement("guid");
						writer.WriteAttributeString("isPermaLink", item.Guid.IsPermaLink ? "true" : "false");
						writer.WriteString(item.Guid.Value);
						writer.WriteEndElement();
					}
					WriteDate(writer, "pubDate", item.PubDate);
					WriteElement(writer, "version", item.Version);
					writer.WriteEndElement();
				}
				// The two end tags close channel and then rss.
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// A null value writes nothing, while an empty string writes an empty element.
		/// </summary>
		private static void WriteElement(XmlWriter writer, string name, string value)
		{
			if (value != null)
				writer.WriteElementString(name, value);
		}

		/// <summary>
		/// A date whose Kind is Unspecified is treated as local time when converted to UTC.
		/// </summary>
		private static void WriteDate(XmlWriter writer, string name, DateTime value)
		{
			// RFC 822, e.g. "Mon, 14 Dec 2026 09:00:00 GMT"
			if (value != DateTime.MinValue)
				writer.WriteElementString(name, value.ToUniversalTime().ToString("r", CultureInfo.InvariantCulture));
		}

		public override string ToString()
		{
			// Returns null when no title is set.
			return Title;
		}

		/// <summary>
		/// The items report their changes here, so listeners of the channel see them.
		/// </summary>
		internal void OnSubItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Re-raises the item's event with the same arguments, but with this channel as the
			// sender.
			OnPropertyChanged(e);
		}

		private void SetField(ref string field, string value, string name)
		{
			// object.Equals copes with null on either side. The field is assigned either way, and
			// the event is raised only on a real change.
			bool isDifferent = !object.Equals(field, value);
			field = value;
			if (isDifferent)
				OnPropertyChanged(new PropertyChangedEventArgs(name));
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
