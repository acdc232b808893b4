/*
 * Holds a major.minor.patch version that can be parsed from dotted text, printed back, and packed
 * into a 32-bit integer. Implicit conversions let it stand in where a string or uint is expected.
 */
using System;
using LannoVel;

namespace LannoVel
{
    public class Version : IVersion
    {
        public UInt16 major;
        public UInt16 minor;
        public UInt16 patch;

        public Version()
        {
        }

        public Version(UInt16 major, UInt16 minor, UInt16 patch)
        {
            this.major = major;
            this.minor = minor;
            this.patch = patch;
        }

        public Version(string data)
        {
            this.FromString(data);
        }

        public void FromString(string ver)
        {
            // Null or blank input becomes 0.0.0, and parts after the third are ignored. Fewer than
            // three parts, or parts that are not numbers, make the indexing or Convert.ToUInt16
            // throw.
            if (string.IsNullOrWhiteSpace(ver))
            {
                ver = "0.0.0";
            }
            var d = ver.Split('.');
            this.major = Convert.ToUInt16(d[0]);
            this.minor = Convert.ToUInt16(d[1]);
            this.patch = Convert.ToUInt16(d[2]);
        }

        static public implicit operator string(Version v)
        {
            return v.ToString();
        }

        static public implicit operator uint(Version v)
        {
            return v.ToUInt();
        }

        public override string ToString()
        {
            return String.Format("{0}.{1}.{2}", this.major, this.minor, this.patch);
        }

        public UInt32 ToUInt()
        {
            // Major starts at bit 24, minor at bit 16, and patch fills the low bits, e.g. 1.2.3
            // gives 0x01020003.
            return (((UInt32)major << 24) | ((UInt32)minor << 16) | patch);
        }
    }
}
