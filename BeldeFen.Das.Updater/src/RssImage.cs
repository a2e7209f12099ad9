using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// In a User Interface you can use the RssImage class and specify it to be used in your Property Browser or in a Rss Channel Editor. 
	/// A default image might be helpful for the channel owner.
	/// </summary>
	[System.Xml.Serialization.XmlType("image"), Serializable(), TypeConverter(typeof(ExpandableObjectConverter))]
	public class RssImage : IRssImage
	{
		#region Private Fields

		private string _title;
		private string _url;
		private string _link;
		private string _description;
		private int _width;
		private int _height;

		#endregion

		#region public Instance Members

		#region Constructors

		/// <summary>
		/// Creates a new, empty image
		/// </summary>
		public RssImage()
		{
		}


		/// <summary>
		/// Creates a new image read from xml.
		/// </summary>
		/// <param name="xmlTextReader">The reader pointing to the image element of an RSS 2.0 feed.</param>
		public RssImage(XmlReader xmlTextReader)
		{
			// An <image/> element has no end tag, so the loop below would never meet an "image"
			// EndElement and would read on into the rest of the feed.
			if(xmlTextReader.IsEmptyElement)return;
			// When the decoder returns true, the next Read is skipped, so a reader it has already
			// moved onto the following element does not skip that element.
			bool isRead = false;
			// Stops only at the closing image tag, and every child element in between goes to the
			// decoder.
			while (!(xmlTextReader.Name == "image" && xmlTextReader.NodeType == XmlNodeType.EndElement))
			{
				if (!isRead)
					xmlTextReader.Read();
				xmlTextReader.MoveToContent();
				isRead = false;
				if(xmlTextReader.NodeType == XmlNodeType.Element)
				{
					isRead = xmlSerializationUtil.DecodeXmlTextReaderValue(this,xmlTextReader);
				}
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// <para>Describes the image, it's used in the ALT attribute of the HTML img tag when the channel is rendered in HTML.</para>
		/// </summary>
		[XmlElement("title"), Description("Describes the image, it's used in the ALT attribute of the HTML img tag when the channel is rendered in HTML. "), Category("RssImage")]
		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				// The field is always assigned, but PropertyChanged is raised only when the value
				// really changes; this same pattern is used by every setter below.
				bool isDifferent = !object.Equals(_title, value);

				_title = value;

				if (isDifferent)
					OnPropertyChanged(new PropertyChangedEventArgs(Fields.Title));
			}
		}

		/// <summary>
		/// <para>The URL of a GIF, JPEG or PNG image. </para>
		/// </summary>
		[XmlElement("url"), Description("The URL of a GIF, JPEG or PNG image. "), Category("RssImage")]
		public string Url
		{
			get
			{
				return _url;
			}
			set
			{
				bool isDifferent = !object.Equals(_url, value);

				_url = value;

				if (isDifferent)
					OnPropertyChanged(new PropertyChangedEventArgs(Fields.Url));
			}
		}

		/// <summary>
		/// <para>the URL of the site, when the channel is rendered, the image is a link to the site.</para>
		/// </summary>
		[XmlElement("link"), Description("the URL of the site, when the channel is rendered, the image is a link to the site."), Category("RssImage")]
		public string Link
		{
			get { 
				return _link;
			}
			set{
				bool isDifferent = !object.Equals(_link, value);

				_link = value;

				if (isDifferent)
					OnPropertyChanged(new PropertyChangedEventArgs(Fields.Link));
			}
		}

		/// <summary>
		/// <para>Contains text that is included in the TITLE attribute of the link formed around the image in the HTML rendering.</para>
		/// </summary>
		[XmlElement("description"), Description("Contains text that is included in the TITLE attribute of the link formed around the image in the HTML rendering."), Category("RssImage")]
		public string Description{
			get { 
				return _description;
			}
			set{
				bool isDifferent = !object.Equals(_description, value);

				_description = value;

				if (isDifferent)
					OnPropertyChanged(new PropertyChangedEventArgs(Fields.Description));
			}
		}

		/// <summary>
		/// (optional)
		/// <para>Maximum value for width is 144, default value is 88.</para>
		/// </summary>
		[XmlElement("width"), Category("RssImage")]
        [System.ComponentModel.Description("Maximum value for width is 144, default value is 88.")]
        [System.ComponentModel.DefaultValue(88)]
		public int Width{
			get { 
				return _width;
			}
			set{
				// The int is boxed, so Equals compares the values, for example 88 and 88 count as
				// equal.
				bool isDifferent = !object.Equals(_width, value);

				// Any int is stored as given; a value of 0 or less makes WidthSpecified false.
				_width = value;

				if (isDifferent)
					OnPropertyChanged(new PropertyChangedEventArgs(Fields.Width));
			}
		}

		/// <summary>
		/// Set to true if the <see cref="BeldeFen.Das.Updater.RssImage.Width"/> is specified.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore, Browsable(false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool WidthSpecified{
			get{
				// XmlSerializer reads this flag to decide whether to write the width element. The
				// setter ignores input, so the flag follows the value alone.
				return _width > 0;
			}
			set{
			}
		}

		/// <summary>
		/// (optional)
		/// <para>Maximum value for height is 400, default value is 31.</para>
		/// </summary>
		[XmlElement("height"), Category("RssImage")]
        [System.ComponentModel.Description("Maximum value for height is 400, default value is 31.")]
        [System.ComponentModel.DefaultValue(31)]
		public int Height{
			get { 
				return _height;
			}
			set{
				bool isDifferent = !object.Equals(_height, value);

				_height = value;

				if (isDifferent)
					OnPropertyChanged(new PropertyChangedEventArgs(Fields.Height));
			}
		}

		/// <summary>
		/// Set to true if the <see cref="BeldeFen.Das.Updater.RssImage.Height"/> is specified.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore, Browsable(false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool HeightSpecified{
			get{
				// As with WidthSpecified, a height of 0 or less leaves the height element out of
				// the serialized image.
				return _height > 0;
			}
			set{
			}
		}
		#endregion


		#region Methods

		/// <summary>
		/// Used as a hint to show what the content object has. 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Description;
		}

		#endregion


		#region Events
		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.ComponentModel.PropertyChangedEventArgs"/> that contains the event data.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChangedEvent != null)
				PropertyChangedEvent(this, e);
		}


		private PropertyChangedEventHandler PropertyChangedEvent;

		/// <summary>
		/// Occurs when one of the public updatable property of this class is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Synchronized locks on this instance, so adds and removes from several threads are
			// done one at a time.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				PropertyChangedEvent += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				PropertyChangedEvent -= value;
			}
		}
		#endregion
		#endregion

        /// <summary>
        /// These strings go into PropertyChangedEventArgs and must match the property names
        /// exactly, or listeners bound by name miss the change.
        /// </summary>
        internal struct Fields
        {
            public const string Title = "Title";
            public const string Url = "Url";
            public const string Link = "Link";
            public const string Description = "Description";
            public const string Width = "Width";
            public const string Height = "Height";
        }
	}
}
