/*
 * Holds one device configuration as public fields and gives it value equality. The typed Equals
 * walks every instance field by reflection and compares the config area through ConfigArea.Equals
 * and every other field through that value's own Equals. It logs the first field that differs and
 * stops there. The == and != operators and the object override all route to it, so all four agree.
 */
using System.ComponentModel;
using System;
using System.Xml.Serialization;

namespace LannoVel.Model
{
    public class Configuration : IEquatable<Configuration>
    {
        public EdgeScroll EdgeScroll;
        public Keyboard keyboard;
        public Firmware.C.mt_eeprom_config_user_flags_t flags;

        [DefaultValue(0)]
        public byte speed_class;
        [DefaultValue("")]
        public string device_name;
        public ConfigArea config;
        public ConfigSerializableDictionary buttons;

        /// <summary>
        /// Creates every reference-typed member and sets device_name to its DefaultValue, so a
        /// fresh instance has no null field for Equals to call into.
        /// </summary>
        public Configuration()
        {
            this.EdgeScroll = new Model.EdgeScroll();
            this.keyboard = new Model.Keyboard();
            this.flags = new Firmware.C.mt_eeprom_config_user_flags_t();
            this.config = new Model.ConfigArea();
            this.buttons = new Model.ConfigSerializableDictionary();
            device_name = "";
        }

        /// <summary>
        /// Casting to object tests for null without re-entering this operator; two nulls are equal,
        /// and a null on the left only equals a null on the right.
        /// </summary>
        public static bool operator ==(Configuration c1, Configuration c2)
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
        public static bool operator !=(Configuration c1, Configuration c2)
        {
            return !(c1 == c2);
        }
        public override int GetHashCode()
        {
            // Equal configurations have equal config areas.
            return config.GetHashCode();
        }

        public bool Equals(Configuration other)
        {
            if ((object)other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Fields are paired by index, so this relies on both instances yielding the same field
            // list in the same order, as they do when other has the same runtime type.
            var thisFields = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic |
                                                      System.Reflection.BindingFlags.Instance |
                                                      System.Reflection.BindingFlags.Public);
            var otherFields = other.GetType().GetFields(System.Reflection.BindingFlags.NonPublic |
                                                        System.Reflection.BindingFlags.Instance |
                                                        System.Reflection.BindingFlags.Public);
            for (int i = 0; i < thisFields.Length; i++)
            {
                object v1 = thisFields[i].GetValue(this);
                object v2 = otherFields[i].GetValue(other);
                // The config area is compared with ConfigArea.Equals explicitly, and a mismatch
                // there is logged under its own message.
                if (thisFields[i].Name == "config")
                {
                    ConfigArea c1 = v1 as ConfigArea;
                    ConfigArea c2 = v2 as ConfigArea;
                    if (!c1.Equals(c2))
                    {
                        Utils.WriteLine("Configuration area differs for {0}  {1}", v1, thisFields[i].Name);
                        return false;
                    }

                }
                else if (!v1.Equals(v2))
                {
                    Utils.WriteLine("Configuration differs for {0} {1}", v1, thisFields[i].Name);
                    return false;
                }
            }
            return true;
        }
        public override bool Equals(object obj)
        {
            // A non-Configuration argument becomes null through as, which the typed Equals treats
            // as unequal.
            return this.Equals(obj as Configuration);
        }

    }
}
