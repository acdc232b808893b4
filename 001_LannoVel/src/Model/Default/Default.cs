/*
 * Maps one XML element: model, rev and ver come from attributes and url from the element text,
 * which URL trims. File joins the three, so model X, rev 2, ver 3 gives X-rev2-ver3.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace LannoVel.Model.Default
{
    public class Default
    {
        [XmlAttribute("model")][DefaultValue("")] public string model;
        [XmlAttribute("rev")][DefaultValue("")] public string rev;
        [XmlAttribute("ver")][DefaultValue("")] public string ver;
        [XmlText] public string url;

        [XmlIgnore]public string URL { get => url.Trim(); }

        [XmlIgnore]public string File { get => model + "-rev" + rev + "-ver" + ver; }
    }
}
