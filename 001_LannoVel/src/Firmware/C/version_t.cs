/*
 * Represents major.minor.patch, plus branch, and converts it from several packed forms. The 16-bit
 * form keeps major in bits 12–15, minor in 8–11 and patch in 0–7, and ToUShort packs it back the
 * same way. The 32-bit form adds branch in the low byte. The byte-array form reads patch first,
 * then a byte holding major and minor as nibbles.
 */
using System;

namespace LannoVel.Firmware.C
{
    public class version_t : IVersion
    {
        public byte patch;
        public byte major;
        public byte minor;
        public byte branch;

        /// <summary>
        /// The int is truncated to its low 16 bits before decoding.
        /// </summary>
        public version_t(int data) : this((ushort)data) { }

        /// <summary>
        /// Splits one byte into nibbles, so 0x23 gives 2.3.0.
        /// </summary>
        public version_t(byte data) :
            this((byte)((data >> 4) & 0xf), (byte)(data & 0xf), 0) { }

        public version_t(byte maj, byte min, byte pat = 0)
        {
            major = maj;
            minor = min;
            patch = pat;
        }

        public version_t(ushort data) : this()
        {
            // For example, 0x1203 gives major 1, minor 2 and patch 3.
            major = (byte)((data >> 12) & 0xf);
            minor = (byte)((data >> 8)  & 0xf);
            patch = (byte)((data & 0xff));
        }

        public version_t(uint data) : this()
        {
            // The & 0xf masks keep only the low nibble of the top two bytes. For example,
            // 0x01020304 gives 1.2.3 with branch 4.
            major  = (byte)((data >> 24) & 0xf);
            minor  = (byte)((data >> 16) & 0xf);
            patch  = (byte)((data >> 8) & 0xff);
            branch = (byte)((data & 0xff));
        }

        public version_t(Byte[] data)
        {
            patch = data[0];
            major = (byte)((data[1] >> 4) & 0xf);
            minor = (byte)(data[1] & 0xf);
        }

        public version_t() { }

        public void FromString(string ver)
        {
            // Needs at least three dot-separated numbers of 255 or less. Fewer parts or
            // non-numeric text throws, and branch is left unchanged.
            var f = ver.Split('.');
            major = Convert.ToByte(f[0]);
            minor = Convert.ToByte(f[1]);
            patch = Convert.ToByte(f[2]);
        }

        public static implicit operator string(version_t v)
        {
            return (v.ToString());
        }

        public static implicit operator ushort(version_t v)
        {
            return (v.ToUShort());
        }

        public override string ToString()
        {
            return $"{major}.{minor}.{patch}";
        }

        /// <summary>
        /// Inverts the ushort constructor while major and minor are below 16; branch is dropped.
        /// </summary>
        public ushort ToUShort() { return (ushort)((major << 12) + (minor << 8) + patch); }
    }
}
