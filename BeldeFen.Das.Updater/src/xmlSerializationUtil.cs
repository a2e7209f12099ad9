using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// Sets the properties of the RSS classes from the node an XmlReader is on, matching the node
	/// name against the XmlElement/XmlAttribute names of the properties.
	/// </summary>
	internal static class xmlSerializationUtil
	{
		/// <summary>
		/// Decodes the attribute or element the reader is on into the matching property of target.
		/// Returns true when the reader has been moved past the element (its content was read or it
		/// was skipped), so the caller must not Read again.
		/// </summary>
		public static bool DecodeXmlTextReaderValue(object target, XmlReader xmlTextReader)
		{
			bool isAttribute = xmlTextReader.NodeType == XmlNodeType.Attribute;
			PropertyInfo property = FindProperty(target.GetType(), xmlTextReader.Name, isAttribute);
			if (isAttribute)
			{
				if (property != null)
					property.SetValue(target, ConvertValue(xmlTextReader.Value, property.PropertyType), null);
				return false;
			}
			if (property == null)
			{
				// an unknown element is passed over with everything it contains
				xmlTextReader.Skip();
				return true;
			}
			return DecodeXmlTextReaderValue(target, property, xmlTextReader);
		}

		/// <summary>
		/// Reads the text of the element the reader is on into property, leaving the reader after
		/// the element's end tag.
		/// </summary>
		public static bool DecodeXmlTextReaderValue(object target, PropertyInfo property, XmlReader xmlTextReader)
		{
			string text = xmlTextReader.ReadElementContentAsString();
			property.SetValue(target, ConvertValue(text, property.PropertyType), null);
			return true;
		}

		private static PropertyInfo FindProperty(Type type, string name, bool isAttribute)
		{
			foreach (PropertyInfo property in type.GetProperties())
			{
				if (!property.CanWrite)
					continue;
				if (isAttribute)
				{
					foreach (XmlAttributeAttribute a in property.GetCustomAttributes(typeof(XmlAttributeAttribute), true))
						if (a.AttributeName == name)
							return property;
				}
				else
				{
					foreach (XmlElementAttribute a in property.GetCustomAttributes(typeof(XmlElementAttribute), true))
						if (a.ElementName == name)
							return property;
				}
			}
			return null;
		}

		private static object ConvertValue(string text, Type type)
		{
			text = text.Trim();
			if (type == typeof(string))
				return text;
			if (type == typeof(DateTime))	// RFC 822 dates, e.g. "Mon, 14 Dec 2026 09:00:00 GMT"
				return DateTime.Parse(text, CultureInfo.InvariantCulture);
			if (type == typeof(bool))
				return bool.Parse(text);
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}
