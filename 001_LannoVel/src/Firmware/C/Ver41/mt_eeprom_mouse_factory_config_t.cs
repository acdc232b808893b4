/*
 * Holds five mouse factory timing and threshold bytes. They are read in order from bytes 0..4 of a
 * slice, copied one-to-one to and from ConfigArea, and written back as a six-byte block.
 */
using System.Linq;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver41
{
    public class mt_eeprom_mouse_factory_config_t
    {
        public byte button_delay;
        public byte move_delay;
        public byte move_threshold;
        public byte speed_threshold;
        public byte inhibit_move_timeout;

        public ConfigArea Get(ConfigArea value)
        {
            value.mouse_button_delay = button_delay;
            value.mouse_move_delay = move_delay;
            value.mouse_move_threshold = move_threshold;
            value.mouse_speed_threshold = speed_threshold;
            value.inhibit_mouse_move_tmo = inhibit_move_timeout;

            return value;
        }

        public void Set(ConfigArea value)
        {
            button_delay = value.mouse_button_delay;
            move_delay = value.mouse_move_delay;
            move_threshold = value.mouse_move_threshold;
            speed_threshold = value.mouse_speed_threshold;
            inhibit_move_timeout = value.inhibit_mouse_move_tmo;
        }

        /// <summary>
        /// Needs at least five bytes in data; index 4 is the last one read.
        /// </summary>
        public mt_eeprom_mouse_factory_config_t(byte[] data)
        {
            button_delay = data[0];
            move_delay = data[1];
            move_threshold = data[2];
            speed_threshold = data[3];
            inhibit_move_timeout = data[4];
        }
        public mt_eeprom_mouse_factory_config_t()
        {
        }

        public byte[] GetBytes()
        {
            // Six bytes are reserved for five fields, so byte 5 has no writer and stays 0xff; in
            // the Ver41 factory layout the block spans offsets 24..29.
            byte[] result = Enumerable.Repeat((byte)0xff, 6).ToArray();

            result[0] = button_delay;
            result[1] = move_delay;
            result[2] = move_threshold;
            result[3] = speed_threshold;
            result[4] = inhibit_move_timeout;

            return result;
        }
    }
}
