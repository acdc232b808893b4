using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LannoVel.Meta
{
    /// <summary>
    /// Dictionary written as XML: one item_name element per entry, its key in the key_name
    /// attribute. Subclasses choose the names and how keys and values are read and written.
    /// </summary>
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        protected virtual string item_name => "item";
        protected virtual string key_name => "key";

        protected virtual TKey ReadKey(XmlReader reader)
        {
            return (TKey)System.Convert.ChangeType(reader.GetAttribute(key_name), typeof(TKey));
        }

        /// <summary>
        /// Reads the whole item element, the key attribute included, as a TValue.
        /// </summary>
        protected virtual TValue ReadValue(XmlReader reader)
        {
            return (TValue)new XmlSerializer(typeof(TValue), new XmlRootAttribute(item_name)).Deserialize(reader);
        }

        /// <summary>
        /// Writes the value as an item element and adds the key attribute to it, so ReadKey and
        /// ReadValue find both on the same element.
        /// </summary>
        protected virtual void Write(XmlWriter writer, TKey key, TValue value)
        {
            var doc = new XmlDocument();
            using (var w = doc.CreateNavigator().AppendChild())
                new XmlSerializer(typeof(TValue), new XmlRootAttribute(item_name)).Serialize(w, value);
            doc.DocumentElement.SetAttribute(key_name, key.ToString());
            doc.DocumentElement.WriteTo(writer);
        }

        /// <summary>
        /// Equal when both hold the same keys with equal values, so configurations compare by
        /// value.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is SerializableDictionary<TKey, TValue> other && Count == other.Count
                && this.All(kv => other.TryGetValue(kv.Key, out var v) && Equals(kv.Value, v));
        }

        public override int GetHashCode() => Count;

        public XmlSchema GetSchema() => null;

        public void ReadXml(XmlReader reader)
        {
            var empty = reader.IsEmptyElement;
            reader.Read();
            if (empty)
                return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                var key = ReadKey(reader);
                this[key] = ReadValue(reader);
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (var kv in this)
                Write(writer, kv.Key, kv.Value);
        }
    }
}
