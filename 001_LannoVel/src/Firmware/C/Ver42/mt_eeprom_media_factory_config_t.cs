/*
 * Holds the media button delay from byte 0 of its slice and copies it to and from ConfigArea.
 */
using System.Linq;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver42
{
    public class mt_eeprom_media_factory_config_t
    {
        public byte button_delay;

        public ConfigArea Get(ConfigArea value)
        {
            value.media_button_delay = button_delay;

            return value;
        }

        public void Set(ConfigArea value)
        {
            button_delay = value.media_button_delay;
        }

        public mt_eeprom_media_factory_config_t(byte[] data)
        {
            button_delay = data[0];
        }
        public mt_eeprom_media_factory_config_t()
        { }

        public byte[] GetBytes()
        {
            // Emits two bytes with byte 1 left 0xff, so the block fills offsets 16..17 of a
            // factory layout that places adc at 18.
            byte[] result = Enumerable.Repeat((byte)0xff, 2).ToArray();

            result[0] = button_delay;

            return result;
        }
    }
}
