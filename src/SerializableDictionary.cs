/*
 * Makes a Dictionary XML-serializable by writing each entry as an item element holding key and
 * value elements, each filled by an XmlSerializer for its type. ReadXml reads the same layout
 * back, so the two must change together.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml.Schema;

public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable {
    public SerializableDictionary() {}

    public XmlSchema GetSchema() {
        return (null);
    }

    public void ReadXml(XmlReader reader) {
        XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
        XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

        // An empty wrapper element has no end tag, so it is consumed and reading stops with
        // nothing added.
        bool wasEmpty = reader.IsEmptyElement;
        reader.Read();

        if (wasEmpty) {
            return;
        }

        while (reader.NodeType != XmlNodeType.EndElement) {
            reader.ReadStartElement("item");

            reader.ReadStartElement("key");
            TKey key = (TKey)keySerializer.Deserialize(reader);
            reader.ReadEndElement();

            reader.ReadStartElement("value");
            TValue value = (TValue)valueSerializer.Deserialize(reader);
            reader.ReadEndElement();

            // Entries are added to any existing contents; a key already present throws.
            this.Add(key, value);

            reader.ReadEndElement();
            // Skips whitespace so the loop test sees the next item or the wrapper's end tag.
            reader.MoveToContent();
        }

        reader.ReadEndElement();
    }

    public void WriteXml(XmlWriter writer) {
        XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
        XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

        foreach (TKey key in this.Keys) {
            writer.WriteStartElement("item");

            writer.WriteStartElement("key");
            keySerializer.Serialize(writer, key);
            writer.WriteEndElement();

            writer.WriteStartElement("value");
            TValue value = this[key];
            valueSerializer.Serialize(writer, value);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
