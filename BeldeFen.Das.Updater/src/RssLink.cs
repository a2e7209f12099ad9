using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// <para>Represents the &lt;link&gt; element of the RSS.</para>
	/// <para>The XML reflection serialization engine maps this object to and from 
	/// XML contents of an RSS node element (&lt;link&gt; for example).</para>
	/// </summary>
	/// <remarks>
	/// <para>RSS 2.0 has a number of specialized XML schema documents that define 
	/// chunks of XML used to describe a feed item. A feed item is a chunk of 
	/// information deemed to be complete in of itself, capable of being rendered 
	/// without the need of supporting information.</para>
	/// <para>The types defined in this class include all the schema documents that 
	/// are referenced by RSS elements. If you need more information about the 
	/// actual XML schemas just open up the RSS 2.0 schema file and follow the 
	/// references; the main types and their subsidiary types should all be present.</para>
	/// <para><b>RSS XML Schema</b></para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">schema</b> 
	/// id=<b>"</b>rss<b>"</b> 
	/// elementFormDefault=<b>"</b>unqualified<b>"</b> attributeFormDefault=
	/// <b>"</b>unqualified<b>"</b> xmlns:xs=
	/// <b>"http://www.w3.org/2001/XMLSchema"</b>&gt;</c></para>
	/// <para><c style="color:blue;">&lt;!--RSS Schema--&gt;</c></para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// name=<b>"</b>rss<b>"</b>&gt;</c></para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">complexType&gt;</b></c></para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">sequence&gt;</b></c></para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>title<b>"</b>/&gt;</c> &lt;!-- Required --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>link<b>"</b>/&gt;</c> &lt;!-- Required --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>description<b>"</b>/&gt;</c> &lt;!-- Required --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>language<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>copyright<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>managingEditor<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>webMaster<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>pubDate<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>lastBuildDate<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>category<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>generator<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>docs<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>cloud<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>ttl<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>image<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>rating<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>textInput<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>skipHours<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>skipDays<b>"</b> minOccurs=<b>"</b>0<b>"</b>/&gt;</c> 
	/// &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;xs:<b style="color:maroon">element</b> 
	/// ref=<b>"</b>item<b>"</b> minOccurs=<b>"</b>0<b>"</b> 
	/// maxOccurs=<b>"</b>unbounded<b>"</b>/&gt;</c> &lt;!-- Optional --&gt;</para>
	/// <para><c style="color:blue;">&lt;/xs:<b style="color:maroon">sequence&gt;</b></c></para>
	/// <para><c style="color:blue;">&lt;/xs:<b style="color:maroon">complexType&gt;</b></c></para>
	/// <para><c style="color:blue;">&lt;/xs:<b style="color:maroon">element&gt;</b></c></para>
	/// <para><c style="color:blue;">&lt;/xs:<b style="color:maroon">schema&gt;</b></c></para>
	/// <para>The reflection serialization engine only accesses explicitly declared 
	/// properties of objects. If no properties are declared then no operations are 
	/// required when asked to serialize a type or when asked to deserialize a 
	/// type. If you do not declare any properties, do not pass an instance of the 
	/// type to the serialization engine or expect to get instances of the type.</para>
	/// <para>The XML reflection serialization engine will default control of this 
	/// object to a MVC controller during serialization, which means that this 
	/// object will define both the schema of XML contents as well floor and 
	/// validation of deserialized properties.</para>
	/// </remarks>
	[Serializable]
	[XmlType("link")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RssLink
	{
		/// <summary>
		/// Listeners receive these strings as PropertyName, so they must match the property names.
		/// </summary>
		internal struct Fields
		{ //utilize attribute declarations for field names
			public const string Path = "Path";
			public const string Link = "Link";
		}

		public event PropertyChangedEventHandler PropertyChanged;

		#region Constructors
		public RssLink() 
		{
		}

		/// <summary>
		/// Attributes are decoded first. An empty element such as a link with only a path attribute
		/// has no text, so it returns here with the reader still on its last attribute.
		/// </summary>
		public RssLink(XmlReader xmlTextReader) : this()
		{	//this code was copied from XmlTypes
			bool isEmptyElement = xmlTextReader.IsEmptyElement;
			while (xmlTextReader.MoveToNextAttribute()) 
				xmlSerializationUtil.DecodeXmlTextReaderValue(this, xmlTextReader);
			if (isEmptyElement) return;
			// This returns the reader from the attributes to the element before its text content
			// is read.
			xmlTextReader.MoveToElement();
			xmlSerializationUtil.DecodeXmlTextReaderValue(this, GetType().GetProperty("Link"), xmlTextReader);
		}
		#endregion

		#region Fields
		/// <summary>
		/// Both fields start empty rather than null, so ToString and the serializer see a string
		/// until null is assigned explicitly.
		/// </summary>
		private string _path= string.Empty;
		private string _link= string.Empty;
		#endregion
				
		#region Properties
		[Category("RssLink")]
		[Description("If SydaLin attricbute Path is present, this may be used as the link value if a non-web address is required.")]		
		[XmlAttribute("path")]
		public string Path
		{
			get {return _path;}
			set
			{
				// The event fires only on an actual change. object.Equals copes with null on
				// either side, and the field is assigned before the event so handlers read the new
				// value.
				bool raisePropertyChanged = !object.Equals(_path, value);
				_path = value;
				if (raisePropertyChanged)
					OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(Fields.Path));
			}
		}

		[Category("RssLink")]
		[Description("Link value.")]		
		[XmlText]
		public string Link
		{
			get {return _link;}
			set
			{
				bool raisePropertyChanged = !object.Equals(_link, value);
				_link = value;
				if (raisePropertyChanged)
					OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(Fields.Link));
			}
		}
		#endregion
		
		#region Methods implementing INotifyPropertyChanged and object.ToString()
		protected virtual void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null) PropertyChanged(this, e);
		}

		public override string ToString()
		{
			return Link;
		}
		#endregion
	}
}
