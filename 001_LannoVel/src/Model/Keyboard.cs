/*
 * Holds keyboard settings: a modifier byte, a 16-entry scan-code remap table and a function-key
 * swap value. The raw modifier and remap fields are hidden from XML and are serialized instead
 * through string properties that convert values with the HID helpers. The remap element is left
 * out when every entry is zero. Equals compares the fields by reflection, checking the remap table
 * through its string forms.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace LannoVel.Model
{
    public class Keyboard : IEquatable<Keyboard>
    {
        [XmlIgnore]
        public byte modifiers;
       
        [XmlIgnore]
        public HID.ScanCode[] remap;

        [DefaultValue(0)]
        public ushort swap_f_keys;

        public Keyboard()
        {
            // The ScanCodeMap setter writes into this array rather than replacing it, so this
            // length decides how many entries are read back.
            this.remap = new HID.ScanCode[16];
        }

        /// <summary>
        /// Follows the XmlSerializer ShouldSerialize naming pattern for ScanCodeMap and returns
        /// true as soon as one remap entry is non-zero, so an all-zero table is not written.
        /// </summary>
        public bool ShouldSerializeScanCodeMap()
        {
            for (int i = 0; i < this.remap.Length; i++)
            {
                if (this.remap[i] != 0)
                    return true;
            }
            return false;
        }
        [XmlArray("remap"), XmlArrayItem("scan_code")]
        public string[] ScanCodeMap
        {
            get
            {
                string[] result = new string[this.remap.Length];
                for (int i = 0; i < this.remap.Length; i++)
                {
                    result[i] = HID.GetScanCodeString(this.remap[i]);
                }

                return result;
            }
            set
            {
                // Reads only the first remap.Length entries of value, so the incoming array needs
                // at least that many and any extras are ignored.
                for (int i = 0; i < this.remap.Length; i++)
                {
                    this.remap[i] = HID.GetScanCodeByte(value[i]);
                }
            }
        }

        [DefaultValue("")]
        [XmlElement("modifiers")]
        public string ScanCodeRemap {
            get {
                string text = HID.GetSpecialModifiersString(this.modifiers);
                // The helper's "NONE" result is turned into an empty string, which equals the
                // DefaultValue, so the serializer can omit the element.
                if (text != "NONE")
                {
                    return text;
                }
                return "";
            }
            set
            {
                modifiers = HID.GetModifiersByte(value);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public bool Equals(Keyboard other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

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
                var name = thisFields[i].Name;
                // Arrays compared with Equals would only match by reference, so the remap table is
                // compared entry by entry through its string forms.
                if (name == "remap")
                {
                    if (!ScanCodeMap.SequenceEqual(other.ScanCodeMap))
                    {

                        Utils.WriteLine("Keyboard differs for {0} {1}", v1, thisFields[i].Name);
                        return false;
                    }
                }
                else if (!v1.Equals(v2))
                {
                    Utils.WriteLine("Keyboard differs for {0} {1}", v1, thisFields[i].Name);
                    return false;
                }
            }
            return true;
        }
        public override bool Equals(object obj)
        {
            // A non-Keyboard argument becomes null and compares unequal.
            return this.Equals(obj as Keyboard);
        }
    }
}
