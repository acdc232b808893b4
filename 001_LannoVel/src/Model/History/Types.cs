/*
 * Models a release history that maps to XML: each Release holds a dotted semantic version, date
 * and time attributes, and a list of Change entries whose text and optional language and revision
 * attributes become XML. Release.Version is computed from the semantic string and is not written
 * to XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace LannoVel.Model.History {
    public class Change
    {
        [XmlText]
        public string change = null;

        [XmlAttribute("language")]
        [System.ComponentModel.DefaultValue("")]
        public string Language = null;
        [XmlAttribute("revision")]
        [System.ComponentModel.DefaultValue("")]
        public string Revision = null;

    }
    public class Release
    {
        [XmlAttribute("semantic")]
        [System.ComponentModel.DefaultValue("")]
        public string Semantic;
        /// <summary>
        /// Read-only and derived from Semantic on each access, so it is ignored by the serializer;
        /// an empty or blank Semantic gives 0.
        /// </summary>
        [XmlIgnore]
        public UInt16 Version
        {
            get
            {
                if(string.IsNullOrWhiteSpace(Semantic))
                    return 0x00;
                // Major goes in the top nibble, minor in the next and patch in the low byte, so
                // "1.2.3" gives 0x1203; each part is meant to fit its field. Fewer than three
                // parts throws IndexOutOfRangeException, and a non-numeric part throws
                // FormatException.
                var major_minor_patch = Semantic.Split('.');
                return (UInt16)(
                    Convert.ToInt16(major_minor_patch[0]) << 12
                    |Convert.ToInt16(major_minor_patch[1]) << 8
                    |Convert.ToInt16(major_minor_patch[2]));
            }
        }
        [XmlAttribute("date")]
        [System.ComponentModel.DefaultValue("")]
        public string Date;
        [XmlAttribute("time")]
        [System.ComponentModel.DefaultValue("")]
        public string Time;
        [XmlArray("Changes")]
        [XmlArrayItem("Change")]
        public List<Change> Changes = new List<Change>();
    }
}
