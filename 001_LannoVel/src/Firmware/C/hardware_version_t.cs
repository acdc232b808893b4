/*
 * Holds a hardware id byte and a revision byte, stored as rev then hw. Raw and the UInt16
 * constructor pack them with hw in the high byte, so they invert each other.
 */
using System;
using System.Linq;

namespace LannoVel.Firmware.C
{
    public class hardware_version_t
    {
        public byte rev;
        public byte hw;

        public hardware_version_t(UInt16 data)
        {
            hw  = (byte)((data >> 8) & 0xFF);
            rev = (byte)(data & 0xFF);
        }

        public hardware_version_t(UInt16 p, Byte r)
        {
            hw  = (byte)(p & 0xFF);
            rev = r;
        }

        public hardware_version_t(Byte[] data)
        {
            rev = data[0];
            hw  = data[1];
        }

        public hardware_version_t() { }

        public byte[] GetBytes()
        {
            var data = Enumerable.Repeat<byte>(0xff, 2).ToArray();
            data[0] = rev;
            data[1] = hw;
            return data;
        }

        public ushort Raw { get { return (ushort)((hw << 8) + rev); } }

        public override string ToString()
        {
            // Prints hw as two hex digits, then rev's high and low nibbles. For example, hw 0x0A
            // and rev 0x21 give "0a 2.1".
            return $"{hw:x02} {(rev >> 4) % 16:x}.{(rev & 15):x}";
        }
    }
}
