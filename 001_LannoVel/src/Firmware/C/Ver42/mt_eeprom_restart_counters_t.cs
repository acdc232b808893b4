/*
 * Holds two one-byte restart counters, mcu at byte 0 and engine at byte 1. The constructor and
 * GetBytes use this order in both directions.
 */
using System.Linq;

namespace LannoVel.Firmware.C.Ver42
{
    public class mt_eeprom_restart_counters_t
    {
        public byte mcu;
        public byte engine;

        public mt_eeprom_restart_counters_t(byte[] data)
        {
            mcu    = data[0];
            engine = data[1];
        }

        public mt_eeprom_restart_counters_t() { }

        public byte[] GetBytes()
        {
            var data = Enumerable.Repeat<byte>(0xff, 2).ToArray();
            data[0] = mcu;
            data[1] = engine;
            return data;
        }
    }
}
