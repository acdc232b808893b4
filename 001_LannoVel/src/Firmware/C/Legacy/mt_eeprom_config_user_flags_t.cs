/*
 * Packs four boolean settings into the low bits of one byte. Each bool property maps to the bit
 * given by its Pos attribute. Every accessor passes its own reflected method to GetValue or
 * SetValue, which find the bit from that method's name. The byte is read and set only through the
 * data field, since there is no byte-array constructor or GetBytes.
 */
using System;

namespace LannoVel.Firmware.C.Legacy
{
    public struct mt_eeprom_config_user_flags_t
    {
        public byte data;

        void SetValue(System.Reflection.MethodBase m, bool value)
        {
            int pos = BitPos(m);
            // Clears the bit and then ORs in the new value, so the other bits are kept. For
            // example, data 0x05 with pos 3 set to true gives 0x0D.
            this.data = (byte)((this.data & ~(1 << pos)) | (value ? 1 : 0) << pos);
        }
        bool GetValue(System.Reflection.MethodBase m)
        {
            int pos = BitPos(m);
            return ((this.data >> pos) & 0x1) == 1;
        }

        /// <summary>
        /// The accessor name loses its get_/set_ prefix and the property of that name is looked up.
        /// A missing property or a missing Pos attribute makes this throw. Replace strips those
        /// substrings anywhere in the name, so property names must not contain them.
        /// </summary>
        int BitPos(System.Reflection.MethodBase m)
        {
            var       name = m.Name.Replace("set_", "").Replace("get_", "");
            Attribute attr = System.Attribute.GetCustomAttribute(
                  typeof(mt_eeprom_config_user_flags_t).GetProperty(name),
                  typeof(Pos)
                );

            return ((Pos)attr).pos;
        }

        [Pos(0)]
        public bool pad_as_left_click
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }

        [Pos(1)]
        public bool web_page_edge_enable
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(2)]
        public bool scroll_enabled
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(3)]
        public bool flip_mouse_buttons
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
    }
}
