/*
 * Packs the user flags into one 32-bit word, one bit per bool property, with the bit number taken
 * from the property's Pos attribute. Every accessor hands its own reflected method to GetValue or
 * SetValue. BitPos strips the get_/set_ prefix, finds the property of that name and reads its Pos.
 * data is XmlIgnore, so XML serialization goes through the bool properties. The byte-array
 * constructor and GetBytes move the whole word, so bits that no property names are kept through a
 * read and write.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LannoVel.Firmware.C
{
    /// <summary>
    /// Marks a flag property with its bit index in data, which BitPos reads through reflection.
    /// </summary>
    public class Pos : System.Attribute
    {
        public int pos;

        public Pos(int _pos) { this.pos = _pos; }
    }

    /// <summary>
    /// As a value type, every copy holds its own data. Setting a flag on a copy leaves the original
    /// unchanged.
    /// </summary>
    public struct mt_eeprom_config_user_flags_t
    {
        [XmlIgnore] public UInt32 data;

        #region Construction
        public mt_eeprom_config_user_flags_t(byte[] data)
        {
            // Reads the first four bytes in BitConverter byte order, and fewer than four bytes
            // throws.
            this.data = BitConverter.ToUInt32(data, 0);
        }
        public byte[] GetBytes()
        {
            // Returns four bytes, the inverse of the constructor.
            return BitConverter.GetBytes(data);
        }

        void SetValue(System.Reflection.MethodBase m, bool value)
        {
            int pos = BitPos(m);
            // Clears the bit with an inverted mask and ORs in the new value, leaving all other
            // bits as they were. For example, data 0x5 with invert_axis (bit 1) set true becomes
            // 0x7, and set false turns 0x7 back into 0x5.
            this.data = (uint)((this.data & ~(1 << pos)) | (value ? 1 : 0) << pos);
        }
        bool GetValue(System.Reflection.MethodBase m)
        {
            int pos = BitPos(m);
            // Shifts the bit down to position 0 and masks it. For example, data 0x4 read for
            // accellerate_mouse (bit 2) gives 1, so the result is true.
            return ((this.data >> pos) & 0x1) == 1;
        }

        /// <summary>
        /// Runs a reflection lookup on every flag access. A property without Pos throws when the
        /// null attribute is used. A name containing get_ or set_ is cut wherever Replace finds
        /// them, and then the lookup fails.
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
        #endregion

        #region Properties
        /// <summary>
        /// DefaultValue(false) lets XmlSerializer omit a flag that is false. Bit 5 and bits 18–31
        /// have no property, but their values still survive through data.
        /// </summary>
        [Pos(0), DefaultValue(false)]
        public bool circular_scroll
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(1), DefaultValue(false)]
        public bool invert_axis
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(2), DefaultValue(false)]
        public bool accellerate_mouse
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(3), DefaultValue(false)]
        public bool flip_mouse_buttons
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(4), DefaultValue(false)]
        public bool avoid_edges
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(6), DefaultValue(false)]
        public bool mac_mode
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(7), DefaultValue(false)]
        public bool config_mode_enabled
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(8), DefaultValue(false)]
        public bool visual_feedback
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(9), DefaultValue(false)]
        public bool can_lock_fn_key
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(10), DefaultValue(false)]
        public bool disable_radio
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(11), DefaultValue(false)]
        public bool use_p_axis
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(12), DefaultValue(false)]
        public bool disable_usb
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(13), DefaultValue(false)]
        public bool invert_z_axis
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(14), DefaultValue(false)]
        public bool wheel_enabled
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(15), DefaultValue(false)]
        public bool buzzer_enabled
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(16), DefaultValue(false)]
        public bool device_name_valid
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        [Pos(17), DefaultValue(false)]
        public bool compensate_click
        {
            get { return GetValue(System.Reflection.MethodBase.GetCurrentMethod()); }
            set { SetValue(System.Reflection.MethodBase.GetCurrentMethod(), value); }
        }
        #endregion
    }
}
