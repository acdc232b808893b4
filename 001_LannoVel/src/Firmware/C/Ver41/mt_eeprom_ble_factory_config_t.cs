/*
 * Carries two BLE factory settings, radio channel and security mode, between a raw EEPROM slice
 * and a ConfigArea. The byte constructor decodes them, GetBytes re-encodes them as a four-byte
 * block, and Get and Set copy them to and from ConfigArea.
 */
using System;
using System.Linq;
using static LannoVel.Firmware.API;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver41
{
    public class mt_eeprom_ble_factory_config_t
    {
        public byte channel;
        public ble_security_mode_t security_mode;

        public ConfigArea Get(ConfigArea value)
        {
            value.radio_channel = channel;
            value.security_mode = security_mode;

            return value;
        }

        public void Set(ConfigArea value)
        {
            channel = value.radio_channel;
            security_mode = value.security_mode;
        }

        public mt_eeprom_ble_factory_config_t(byte[] data)
        {
            channel = data[0];
            security_mode = (ble_security_mode_t)data[1];
            // A byte with no matching ble_security_mode_t member falls back to
            // MT_BLE_SECURE_MODE_NONE, so decoding never yields an undefined mode.
            if (!Enum.IsDefined(typeof(ble_security_mode_t), security_mode))
            {
                security_mode = ble_security_mode_t.MT_BLE_SECURE_MODE_NONE;
            }
        }
        public mt_eeprom_ble_factory_config_t()
        {
        }

        public byte[] GetBytes()
        {
            // Bytes 2 and 3 have no field and stay 0xff.
            byte[] result = Enumerable.Repeat((byte)0xff, 4).ToArray();

            result[0] = channel;
            result[1] = (byte)security_mode;

            return result;
        }
    }
}
