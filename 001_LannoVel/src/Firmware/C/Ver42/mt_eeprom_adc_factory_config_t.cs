/*
 * Moves three 16-bit factory values between a 6-byte EEPROM image and a ConfigArea. The byte-array
 * constructor and GetBytes use the same offsets (0, 2, 4), so a record read and written back keeps
 * its bytes. Get copies the values into a ConfigArea supplied by the caller, and Set pulls them
 * back out.
 */
using System;
using System.ComponentModel;
using System.Linq;

using LannoVel.Firmware.C;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver42
{
    public class mt_eeprom_adc_factory_config_t
    {
        [DefaultValue(0)] 
        public UInt16 scroll_threshold;
        [DefaultValue(0)] 
        public UInt16 click_threshold;
        [DefaultValue(0)] public UInt16 low_bat_limit;

        /// <summary>
        /// Mutates the ConfigArea passed in and returns that same object, so callers can chain
        /// several Get calls on one instance.
        /// </summary>
        public ConfigArea Get(ConfigArea value)
        {
            value.scroll_threshold = this.scroll_threshold;
            value.click_threshold  = this.click_threshold;
            value.low_bat_limit    = this.low_bat_limit;
            return value;
        }

        public void Set(ConfigArea value)
        {
            this.scroll_threshold = value.scroll_threshold;
            this.click_threshold  = value.click_threshold;
            this.low_bat_limit    = value.low_bat_limit;
        }
        /// <summary>
        /// Reads the first six bytes in BitConverter byte order, and an array shorter than six
        /// bytes throws. padding is zero, so the offsets are absolute.
        /// </summary>
        public mt_eeprom_adc_factory_config_t(byte[] eeprom)
        {
            int padding = 0;

            scroll_threshold = BitConverter.ToUInt16(eeprom, padding + 0);
            click_threshold  = BitConverter.ToUInt16(eeprom, padding + 2);
            low_bat_limit    = BitConverter.ToUInt16(eeprom, padding + 4);
        }
        public mt_eeprom_adc_factory_config_t() { }

        public byte[] GetBytes()
        {
            // The 0xff fill is fully overwritten here, since the three values cover all six bytes.
            var data = Enumerable.Repeat<byte>(0xff, 6).ToArray();
            BitConverter.GetBytes(scroll_threshold).CopyTo(data, 0);
            BitConverter.GetBytes(click_threshold).CopyTo(data, 2);
            BitConverter.GetBytes(low_bat_limit).CopyTo(data, 4);
            return data;
        }
    }
}
