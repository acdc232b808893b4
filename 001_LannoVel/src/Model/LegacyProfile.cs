using System.Xml.Serialization;

namespace LannoVel.Model
{
    /// <summary>
    /// Older profile format, stored inside an "ArrayOfProfile" root.
    /// </summary>
    [XmlType(TypeName = "Profile")]
    public class LegacyProfile : ProfileBase
    {
        //DeviceSettings and Signature as well as Id are stored as byte array
        //need to be converted into base 64
        [XmlElement(DataType = "base64Binary")]
        public byte[] DeviceSettings;

        /// <summary>
        /// Written as base64 text; a null array leaves the element out.
        /// </summary>
        [XmlElement(DataType = "base64Binary")]
        public byte[] Signature;
        public string Type { get; set; }
    }
}
