/*
 * Copies the keyboard light level (byte 0) and delay (byte 1) between a two-byte EEPROM record and
 * ConfigArea. GetBytes writes the same two offsets the constructor reads, so a record round-trips
 * unchanged.
 */
using System.Linq;

using LannoVel.Firmware.C;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver42
{
    public class mt_eeprom_keyboard_factory_config_t
    {
        public byte light_level;
        public byte delay;

        /// <summary>
        /// Fills the caller's ConfigArea and returns that same object.
        /// </summary>
        public ConfigArea Get(ConfigArea value)
        {
            value.kbd_light_level  = this.light_level;
            value.keyboard_delay = this.delay;
            return value;
        }

        public void Set(ConfigArea value)
        {
            this.light_level = value.kbd_light_level;
            this.delay       = value.keyboard_delay;
        }

        public mt_eeprom_keyboard_factory_config_t(byte[] data)
        {
            int padding = 0;

            light_level = data[padding + 0];
            delay       = data[padding + 1];
        }

        public mt_eeprom_keyboard_factory_config_t() { }
        public byte[] GetBytes()
        {
            var data = Enumerable.Repeat<byte>(0xff, 2).ToArray();
            data[0] = light_level;
            data[1] = delay;
            return data;
        }
    }
}
