using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// The &lt;guid&gt; of an item: the text is the value, the isPermaLink attribute says whether
	/// it is also a web address.
	/// </summary>
	[Serializable]
	[XmlType("guid")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RssGuid
	{
		private bool _isPermaLink = true;
		private string _value = string.Empty;

		public RssGuid()
		{
		}

		public RssGuid(XmlReader xmlTextReader) : this()
		{
			bool isEmptyElement = xmlTextReader.IsEmptyElement;
			while (xmlTextReader.MoveToNextAttribute())
				xmlSerializationUtil.DecodeXmlTextReaderValue(this, xmlTextReader);
			xmlTextReader.MoveToElement();
			if (isEmptyElement) return;
			xmlSerializationUtil.DecodeXmlTextReaderValue(this, GetType().GetProperty("Value"), xmlTextReader);
		}

		[XmlAttribute("isPermaLink")]
		public bool IsPermaLink
		{
			get { return _isPermaLink; }
			set { _isPermaLink = value; }
		}

		[XmlText]
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public override string ToString()
		{
			return Value;
		}
	}

	/// <summary>
	/// An &lt;item&gt; of an RSS 2.0 channel, with the non-standard &lt;version&gt; element the
	/// update feeds use for the version of the file an item describes.
	/// </summary>
	[Serializable]
	[XmlType("item")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RssItem : IRssItem
	{
		private string _title;
		private string _link;
		private string _description;
		private string _author;
		private string _category;
		private string _comments;
		private string _version;
		private DateTime _pubDate = DateTime.MinValue;
		private RssGuid _guid = new RssGuid();
		private bool _guidSpecified;
		private RssChannel _channel;

		public RssItem()
		{
		}

		/// <summary>
		/// Creates an item read from the item element the reader is on; the reader is left on the
		/// item's end tag.
		/// </summary>
		public RssItem(XmlReader xmlTextReader)
		{
			if (xmlTextReader.IsEmptyElement) return;
			bool isRead = false;
			while (!(xmlTextReader.Name == "item" && xmlTextReader.NodeType == XmlNodeType.EndElement) && !xmlTextReader.EOF)
			{
				if (!isRead)
					xmlTextReader.Read();
				xmlTextReader.MoveToContent();
				isRead = false;
				if (xmlTextReader.NodeType != XmlNodeType.Element)
					continue;
				bool isEmptyElement = xmlTextReader.IsEmptyElement;
				if (xmlTextReader.Name == "guid")
				{
					Guid = new RssGuid(xmlTextReader);
					isRead = !isEmptyElement;
				}
				else if (xmlTextReader.Name == "link")
				{
					Link = new RssLink(xmlTextReader).Link;
					xmlTextReader.MoveToElement();
					isRead = !isEmptyElement;
				}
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

		[XmlElement("author")]
		public string Author
		{
			get { return _author; }
			set { SetField(ref _author, value, "Author"); }
		}

		[XmlElement("category")]
		public string Category
		{
			get { return _category; }
			set { SetField(ref _category, value, "Category"); }
		}

		[XmlElement("comments")]
		public string Comments
		{
			get { return _comments; }
			set { SetField(ref _comments, value, "Comments"); }
		}

		/// <summary>
		/// Non-standard element: the version of the file this item describes.
		/// </summary>
		[XmlElement("version")]
		public string Version
		{
			get { return _version; }
			set { SetField(ref _version, value, "Version"); }
		}

		[XmlElement("pubDate")]
		public DateTime PubDate
		{
			get { return _pubDate; }
			set
			{
				bool isDifferent = _pubDate != value;
				_pubDate = value;
				if (isDifferent)
					OnPropertyChanged(new PropertyChangedEventArgs("PubDate"));
			}
		}

		[XmlElement("guid")]
		public RssGuid Guid
		{
			get { return _guid; }
			set { _guid = value; }
		}

		/// <summary>
		/// True when the guid is written: set explicitly, or when the guid holds a value.
		/// </summary>
		[XmlIgnore]
		public bool GuidSpecified
		{
			get { return _guidSpecified || !string.IsNullOrEmpty(_guid.Value); }
			set { _guidSpecified = value; }
		}

		internal void SetChannel(RssChannel channel)
		{
			_channel = channel;
		}

		public override string ToString()
		{
			return Title;
		}

		private void SetField(ref string field, string value, string name)
		{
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
