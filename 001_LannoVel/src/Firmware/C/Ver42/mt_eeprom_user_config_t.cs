/*
 * Maps a 10-byte user record: flags in bytes 0–3, scale_index in bytes 4–7 and speed_index in
 * bytes 8–9. Get and Set move only the two index arrays to and from ConfigArea and leave flags
 * alone.
 */
using System.Linq;

using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver42
{
    public class mt_eeprom_user_config_t
    {
        [System.Xml.Serialization.XmlArrayItem("value")]
        public byte[] scale_index;

        [System.Xml.Serialization.XmlArrayItem("value")]
        public byte[] speed_index;
        public mt_eeprom_config_user_flags_t flags;

        public ConfigArea Get(ConfigArea value)
        {
            // Copies element by element into the caller's existing arrays, which must hold at
            // least 2 and 4 entries.
            for (int i = 0; i < 2; i++)
                value.speed_index[i] = speed_index[i];
            for (int i = 0; i < 4; i++)
                value.scale_index[i] = scale_index[i];

            return value;
        }
        public void Set(ConfigArea value)
        {
            for (int i = 0; i < 2; i++)
                speed_index[i] = value.speed_index[i];
            for (int i = 0; i < 4; i++)
                scale_index[i] = value.scale_index[i];
        }

        public mt_eeprom_user_config_t(byte[] data)
        {
            int padding = 0;

            speed_index = data.Skip(8).Take(2).ToArray();
            scale_index = data.Skip(4).Take(4).ToArray();
            flags       = new mt_eeprom_config_user_flags_t(data.Skip(padding + 0).ToArray());
        }
        public mt_eeprom_user_config_t()
        {
            // flags keeps its default value, so every flag bit starts out false.
            speed_index = new byte[2];
            scale_index = new byte[4];
        }
        public byte[] GetBytes()
        {
            // A longer index array makes CopyTo throw. A shorter one leaves the rest of its slot
            // at 0xff.
            var data = Enumerable.Repeat<byte>(0xff, 10).ToArray();
            speed_index.CopyTo(data, 8);
            scale_index.CopyTo(data, 4);
            flags.GetBytes().CopyTo(data, 0);
            return data;
        }
    }
}
