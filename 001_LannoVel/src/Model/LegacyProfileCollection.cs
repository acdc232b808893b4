/*
 * Collection type whose XML root name matches a list of legacy profiles.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace LannoVel.Model
{
    [XmlType(TypeName = "ArrayOfProfile")]
    public class LegacyProfileCollection : List<LegacyProfile>
    {
    }
}
