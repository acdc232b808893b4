/*
 * Holds the keyboard light level and delay from a two-byte factory slice, copies them to and from
 * ConfigArea, and writes them back as bytes 0 and 1 of a two-byte block.
 */
using System.Linq;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver41
{
    public class mt_eeprom_keyboard_factory_config_t
    {
        public byte light_level;
        public byte delay;

        public ConfigArea Get(ConfigArea value)
        {
            value.kbd_light_level = light_level;
            value.keyboard_delay = delay;

            return value;
        }

        public void Set(ConfigArea value)
        {
            light_level = value.kbd_light_level;
            delay = value.keyboard_delay;
        }

        /// <summary>
        /// Reads only data[0] and data[1], so a slice shorter than two bytes throws.
        /// </summary>
        public mt_eeprom_keyboard_factory_config_t(byte[] data)
        {
            light_level = data[0];
            delay = data[1];
        }
        public mt_eeprom_keyboard_factory_config_t()
        {
        }

        public byte[] GetBytes()
        {
            byte[] result = Enumerable.Repeat((byte)0xff, 2).ToArray();

            result[0] = light_level;
            result[1] = delay;

            return result;
        }
    }
}
