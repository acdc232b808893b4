/*
 * Maps a BLE factory record of four EEPROM bytes to and from ConfigArea. Byte 0 holds the radio
 * channel and byte 1 the security mode. Bytes 2–3 are not read, and GetBytes writes them back as
 * 0xff.
 */
using System.Linq;

using LannoVel.Firmware.C;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver42
{
    public class mt_eeprom_ble_factory_config_t
    {
        public byte channel;
        public API.ble_security_mode_t security_mode;

        public ConfigArea Get(ConfigArea value)
        {
            value.radio_channel = this.channel;
            value.security_mode = this.security_mode;
            return value;
        }
        public void Set(ConfigArea value)
        {
            this.channel       = value.radio_channel;
            this.security_mode = value.security_mode;
        }

        public mt_eeprom_ble_factory_config_t(byte[] data)
        {
            int padding = 0;

            channel = data[padding + 0];

            security_mode = (API.ble_security_mode_t)data[padding + 1];
            // A byte that names no ble_security_mode_t member falls back to
            // MT_BLE_SECURE_MODE_NONE. As a result, a record that came through this constructor
            // carries only a defined mode into GetBytes.
            if (!System.Enum.IsDefined(typeof(API.ble_security_mode_t), security_mode))
            {
                security_mode = API.ble_security_mode_t.MT_BLE_SECURE_MODE_NONE;
            }
        }

        public mt_eeprom_ble_factory_config_t() { }

        public byte[] GetBytes()
        {
            var data = Enumerable.Repeat<byte>(0xff, 4).ToArray();
            data[0] = channel;
            data[1] = (byte)security_mode;
            return data;
        }
    }
}
