/*
 * Holds a legacy configuration record of two strings and a flags value, and gives it value
 * equality: Equals and GetHashCode both walk the public fields by reflection, so any public field
 * added later is compared and hashed with no edits to either method.
 */
using System;
using System.ComponentModel;

using LannoVel.Firmware.C.Legacy;

namespace LannoVel.Firmware.Legacy
{
    public class legacy_config_t : IEquatable<legacy_config_t>
    {
        /// <summary>
        /// DefaultValue is only metadata; the constructor is what actually assigns the empty
        /// strings.
        /// </summary>
        [DefaultValue("")]
        public string                         short_string;
        [DefaultValue("")]
        public string                         signature;
        public mt_eeprom_config_user_flags_t  flags;


        public bool Equals(legacy_config_t other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Fields are paired by their position in each array, and object.Equals counts two
            // nulls as equal.
            var thisFields = this.GetType().GetFields();
            var otherFields = other.GetType().GetFields();

            for (var i = 0; i < thisFields.Length; i++)
            {
                var thisValue = thisFields[i].GetValue(this);
                var otherValue = otherFields[i].GetValue(other);

                if (!object.Equals(thisValue, otherValue))
                    return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as legacy_config_t);
        }

        public legacy_config_t()
        {
            short_string =    "";
            signature =       "";
        }

        /// <summary>
        /// Hashes the same public fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = 17;
            foreach (var field in this.GetType().GetFields())
                hash = hash * 31 + (field.GetValue(this)?.GetHashCode() ?? 0);
            return hash;
        }
    }
}
