using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace LannoVel.Model
{
    /// <summary>
    /// The profiles of one device, raising CollectionChanged on add and remove. The root differs
    /// from the legacy "ArrayOfProfile", so a legacy file fails to load as this class and import
    /// falls back to LegacyProfileCollection.
    /// </summary>
    [XmlRoot("ProfileCollection")]
    public class ProfileCollection : ObservableCollection<Profile>
    {
        /// <summary>
        /// By value, for the dirty check against the copy on disk: same count, and each profile has
        /// the same name, type, crc and configuration in the same place.
        /// </summary>
        public static bool operator ==(ProfileCollection c1, ProfileCollection c2)
        {
            if ((object)c1 != null)
            {
                return (c1.Equals(c2));
            }
            else
            {
                return ((object)c2 == null);
            }
        }
        public static bool operator !=(ProfileCollection c1, ProfileCollection c2)
        {
            return !(c1 == c2);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as ProfileCollection;
            if ((object)other == null || other.Count != this.Count)
            {
                return false;
            }
            for (int i = 0; i < this.Count; i++)
            {
                var p1 = this[i];
                var p2 = other[i];
                if (p1.Name != p2.Name || p1.Type != p2.Type || p1.CRC != p2.CRC || p1.Configuration != p2.Configuration)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
