/*
 * Decodes a 16-byte status record into three pairs of 16-bit values, a pair of homing flags, and
 * two trailing single-byte counters.
 */
using System;

namespace LannoVel.Firmware.C.Test
{
    public class status_t
    {
        public bool[]   homing;
        public ushort[] stepper_pos;
        public ushort[] deg;
        public ushort[] wanted_pos;
        public Byte     q_free;
        public Byte     job;

        /// <summary>
        /// Chains to the parameterless constructor so the arrays exist before BlockCopy fills them.
        /// The byte layout is homing 0–1 (one raw byte per bool), stepper_pos 2–5, deg 6–9 and
        /// wanted_pos 10–13 in machine byte order, then q_free 14 and job 15.
        /// </summary>
        public status_t(byte[] data) : this()
        {
            Buffer.BlockCopy(data, 0, homing, 0, 2);
            Buffer.BlockCopy(data, 2, stepper_pos, 0, 4);
            Buffer.BlockCopy(data, 6, deg, 0, 4);
            Buffer.BlockCopy(data, 10, wanted_pos, 0, 4);

            q_free = data[14];
            job    = data[15];
        }

        public status_t()
        {
            homing     = new bool[2];
            stepper_pos = new ushort[2];
            deg        = new ushort[2];
            wanted_pos = new ushort[2];
        }
    }
}
