/*
 * A string-keyed dictionary whose items are elements named version. Each key comes from the base
 * class's key_name attribute, and each value is deserialized as T by a new XmlSerializer at the
 * reader's position.
 */
using System.Xml;
using System.Xml.Serialization;

namespace LannoVel.Meta
{
    public class SerializableDictionary<T> : SerializableDictionary<string, T>
    {
        protected override string item_name
        {
            get
            {
                return "version";
            }
        }

        protected override string ReadKey(XmlReader reader)
        {
            return reader.GetAttribute(key_name);
        }

        protected override T ReadValue(XmlReader reader)
        {
            var serializer = new XmlSerializer(typeof(T));

            return (T)serializer.Deserialize(reader);
        }
    }
}
