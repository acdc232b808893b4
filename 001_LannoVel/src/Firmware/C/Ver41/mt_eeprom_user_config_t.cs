/*
 * Holds the user settings: two speed_index bytes at offsets 0..1 and a flags block from offset 4.
 * They are copied to and from ConfigArea and written back as an eight-byte block, with bytes 2 and
 * 3 left 0xff.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver41
{
    public class mt_eeprom_user_config_t
    {
        [XmlArrayItem("value")]
        public byte[] speed_index;
        public mt_eeprom_config_user_flags_t flags;
        
        public ConfigArea Get(ConfigArea value)
        {
            // Only the first two entries are exchanged with ConfigArea, matching the two bytes
            // read and written.
            for (int i = 0; i < 2; i++)
            {
                value.speed_index[i] = speed_index[i];
            }
            return value;
        }

        public void Set(ConfigArea value)
        {
            for (int i = 0; i < 2; i++)
            {
                speed_index[i] = value.speed_index[i];
            }
        }

        public mt_eeprom_user_config_t(byte[] data)
        {
            speed_index = data.Skip(0).Take(2).ToArray();
            flags = new mt_eeprom_config_user_flags_t(data.Skip(4).ToArray());
        }
        /// <summary>
        /// flags starts as all zeros.
        /// </summary>
        public mt_eeprom_user_config_t()
        {
            speed_index = new byte[2];
        }

        public byte[] GetBytes()
        {
            byte[] result = Enumerable.Repeat((byte)0xff, 8).ToArray();

            speed_index.CopyTo(result, 0);
            // The bytes of flags must fit in offsets 4..7 or CopyTo throws.
            flags.GetBytes().CopyTo(result, 4);

            return result;
        }

    }
}
