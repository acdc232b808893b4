/*
 * Gives Ver42 button records named views over the 16-bit options word, with the program type
 * translated through program_type_t. Lower and Upper are the low and high bytes of options, and
 * each public property reinterprets one of them or the whole word. Properties that share a byte
 * overwrite each other; setting Channel, for example, also changes MouseButton, Button and
 * Modifier. All of the views are XmlIgnore, so only the base fields are serialized.
 */
using System;
using System.Xml.Serialization;

using LannoVel.Model;
using static LannoVel.Model.HID;

namespace LannoVel.Firmware.C.Ver42
{
    public class mt_eeprom_button_config_t : C.mt_eeprom_button_config_t_<program_type_t>
    {
        public mt_eeprom_button_config_t(byte[] eeprom) : base(eeprom) { }
        public mt_eeprom_button_config_t() : base() { }

        byte Lower
        {
            get { return (byte)(options & 0xFF); }
            // Keeps the high byte and replaces the low one. For example, options 0x12AB with value
            // 0x05 becomes 0x1205.
            set { options = (UInt16)((options & 0xFF00) | (value & 0xFF)); }
        }
        byte Upper
        {
            get { return (byte)((options >> 8) & 0xFF); }
            // Keeps the low byte and replaces the high one. For example, options 0x12AB with value
            // 0x05 becomes 0x05AB.
            set { options = (UInt16)((options & 0xFF) | ((value << 8) & 0xFF00)); }
        }

        [XmlIgnore]
        public ushort EntryPoint
        {
            get => options;
            set => options = value;
        }

        [XmlIgnore]
        public API.MOUSE_BUTTONS_t MouseButton
        {
            get => ((API.MOUSE_BUTTONS_t)Lower);
            set => Lower = (byte)value;
        }
        [XmlIgnore]
        public MediaButton MediaButton
        {
            // Uses all 16 bits, so setting it overwrites both Lower and Upper.
            get => (MediaButton)options;
            set => options = (ushort)value;
        }

        [XmlIgnore]
        public byte Channel
        {
            get => Lower;
            set => Lower = value;
        }
        [XmlIgnore]
        public int Speed
        {
            get
            {
                // Sign-extends the high byte. For example, 0xFE reads as 254, bit 7 is set, and
                // ORing with ~0xFF yields -2. The setter's byte cast stores -2 back as 0xFE, so
                // values from -128 to 127 round-trip.
                int i = Upper;
                if ((i & 0x80) != 0)
                    i |= ~0xFF;
                return i;
            }
            set => Upper = (byte)value;
        }
        [XmlIgnore]
        public mt_button_names_t Button
        {
            get => (mt_button_names_t)Lower;
            set => Lower = (byte)value;
        }
        [XmlIgnore]
        public mt_button_names_t AltButton
        {
            get => (mt_button_names_t)Upper;
            set => Upper = (byte)value;
        }
        [XmlIgnore]
        public byte Modifier
        {
            get => Lower;
            set => Lower = value;
        }
        [XmlIgnore]
        public ScanCode ScanCode
        {
            get => (ScanCode)Upper;
            set => Upper = (byte)value;
        }
    }
}
