/*
 * Pairs a version with a 32-bit CRC. It can be built from raw bytes (version in bytes 0–1, CRC in
 * bytes 2–5), from a packed 16-bit version with a separate CRC, or from a packed 32-bit word.
 */
using System;

namespace LannoVel.Firmware.C
{
    public class firmware_version_t
    {
        public version_t ver;
        public uint crc;

        public firmware_version_t(Byte[] data)
        {
            ver = new version_t(data);
            crc = BitConverter.ToUInt32(data, 2);
        }

        public firmware_version_t(ushort v, UInt32 c)
        {
            ver = new version_t(v);
            crc = c;
        }

        public firmware_version_t(uint v)
        {
            ver = new version_t(v);
            crc = v;
        }

        public firmware_version_t()
        {
            // crc stays 0.
            ver = new version_t();
        }
    }
}
