/*
 * Maps language codes to text as XML elements named Slogan. The key goes in a language attribute
 * and the text is the element content, so key da-DK with value X is written as a Slogan element
 * with language="da-DK" and content X.
 */
using System.Xml;

namespace LannoVel.Meta
{
    public class LangSerializableDictionary : SerializableDictionary<string, string>
    {
        protected override string item_name
        {
            get
            {
                return "Slogan";
            }
        }

        protected override string key_name {
            get
            {
                return "language";
            }
        }

        protected override string ReadKey(XmlReader reader)
        {
            // GetAttribute leaves the reader where it is, while ReadElementContentAsString
            // consumes the element, so the key must be read before the value.
            return reader.GetAttribute(key_name);
        }

        protected override string ReadValue(XmlReader reader)
        {
            return reader.ReadElementContentAsString();
        }

        protected override void Write(XmlWriter writer, string key, string value)
        {
            writer.WriteStartElement(item_name);
            writer.WriteAttributeString(key_name, key.ToString());
            writer.WriteString(value);
            writer.WriteEndElement();
        }
    }
}
