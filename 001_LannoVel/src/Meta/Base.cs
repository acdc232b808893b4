using System.Xml.Serialization;

namespace LannoVel.Meta
{
    /// <summary>
    /// Versions.xml:
    /// -------------
    /// <?xml version="1.0" encoding="UTF-8" standalone="yes" ?>
    /// <Versions>
    ///   <Slogan language="Base en-US">A new revolution in mice</Slogan>
    ///   <Slogan language="da-DK">En ny revolution rundt om computermusen</Slogan>
    ///   <version_3_61>
    ///     <Description language="en-US">Preset programs and undo operations</Description>
    ///     <Description language="da-DK">Præ-programmerede videoprofiler og fortryd funktion</Description>
    ///     <Version>3.61.0.23</Version>
    ///     <URL>...</URL>
    ///     <Date>2018-01-07</Date>
    ///   </version_3_61>
    /// </Versions>
    /// </summary>
    public class Base<T> where T : IVersion, new()
    {
        public LangSerializableDictionary Description;

        [XmlElement("Version")]
        public string version;
        /// <summary>
        /// Excluded from serialisation; each get parses the raw string into a new T, so changes to
        /// the result are not stored.
        /// </summary>
        [XmlIgnore]
        public T Version
        {
            get
            {
                var tmp = new T();
                tmp.FromString(version);

                return tmp;
            }
        }

        public string Date;
        public string URL;
    }
}
