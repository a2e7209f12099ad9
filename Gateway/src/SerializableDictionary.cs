/*
 * Lets a generic dictionary pass through XmlSerializer by implementing IXmlSerializable by hand.
 * ReadXml walks the item elements and fills the dictionary through its indexer, and WriteXml emits
 * one item per entry. Both methods build a new XmlSerializer for the key type and one for the
 * value type on every call. The dictionary element itself is opened and closed by the calling
 * serializer, so WriteXml writes only the items, while ReadXml consumes both the start tag and the
 * end tag.
 */
namespace BeldeFen.Das.Gateway
{
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// A dictionary the branding XmlSerializer can read and write. Each entry is stored as
    /// &lt;item&gt;&lt;key&gt;...&lt;/key&gt;&lt;value&gt;...&lt;/value&gt;&lt;/item&gt;, the key and value written by their own
    /// serializers. Entries read from a file replace entries of the same key already present.
    /// </summary>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            // No schema is supplied; reading and writing rely on ReadXml and WriteXml alone.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // The flag must be taken before Read moves past the start tag; an empty dictionary
            // element has no end tag to consume, so reading stops there and the dictionary is left
            // unchanged.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
            {
                return;
            }

            reader.MoveToContent();
            // Runs once per item until the dictionary's closing tag; the None check stops the loop
            // if the input ends first.
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                reader.ReadStartElement("item");
                reader.MoveToContent();
                reader.ReadStartElement("key");
                reader.MoveToContent();
                // The key serializer reads the single element inside key, and ReadEndElement then
                // consumes the closing key tag.
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.MoveToContent();
                reader.ReadEndElement();
                reader.MoveToContent();
                reader.ReadStartElement("value");
                reader.MoveToContent();
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.MoveToContent();
                reader.ReadEndElement();
                // When a key repeats within one file, the last value read is the one kept.
                this[key] = value;
                reader.MoveToContent();
                reader.ReadEndElement();
                reader.MoveToContent();
            }

            // Consumes the dictionary's own end tag so the caller's reader continues after it.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            XmlSerializerNamespaces noNamespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps the key and value elements
            // free of xmlns attributes.
            noNamespaces.Add(string.Empty, string.Empty);

            foreach (KeyValuePair<TKey, TValue> entry in this)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, entry.Key, noNamespaces);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, entry.Value, noNamespaces);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
