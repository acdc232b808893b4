/*
 * Decodes a 13-byte physical state in BitConverter byte order. It holds a 16-bit buttons word,
 * five signed 16-bit axis readings at offsets 2–11, and a battery byte at 12.
 */
using System;

using LannoVel.Firmware.C;

namespace LannoVel.Firmware.C
{
    public class mt_state_physical_t
    {
        public ushort buttons;
        public Int16  x;
        public Int16  y;
        public Int16  z;
        public Int16  p;
        public Int16  center;            /* hall effect center magnets */
        public Byte   battery_charge_status;

        // 13
        public mt_state_physical_t(byte[] data)
        {
            buttons = BitConverter.ToUInt16(data, 0);
            x       = BitConverter.ToInt16(data, 2);
            y       = BitConverter.ToInt16(data, 4);
            z       = BitConverter.ToInt16(data, 6);
            p       = BitConverter.ToInt16(data, 8);
            center  = BitConverter.ToInt16(data, 10);

            battery_charge_status = data[12];
        }
        public mt_state_physical_t(int val)
        {
            // Uses only val's sign. A negative val sets all five axes to -32000, and zero or
            // positive sets them to 32000; buttons and battery_charge_status stay 0.
            if (val < 0)
            {
                x      = -32000;
                y      = -32000;
                z      = -32000;
                p      = -32000;
                center = -32000;
            }
            else
            {
                x      = 32000;
                y      = 32000;
                z      = 32000;
                p      = 32000;
                center = 32000;
            }
        }

        public mt_state_physical_t() { }
    }
}
