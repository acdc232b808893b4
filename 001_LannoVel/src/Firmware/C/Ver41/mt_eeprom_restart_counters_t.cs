/*
 * Holds the MCU and engine restart counters as two UInt16 values in BitConverter's byte order,
 * read from bytes 0..3 and written back as a four-byte block.
 */
using System;
using System.Linq;

namespace LannoVel.Firmware.C.Ver41
{
    public class mt_eeprom_restart_counters_t
    {
        public UInt16 mcu;
        public UInt16 engine;

        public mt_eeprom_restart_counters_t (byte[] data)
        {
            mcu = BitConverter.ToUInt16(data, 0);
            engine = BitConverter.ToUInt16(data, 2);
        }
        public mt_eeprom_restart_counters_t (){}

        public byte[] GetBytes()
        {
            byte[] result = Enumerable.Repeat((byte)0xff, 4).ToArray();

            BitConverter.GetBytes(mcu).CopyTo(result, 0);
            BitConverter.GetBytes(engine).CopyTo(result, 2);

            return result;
        }
    }
}
