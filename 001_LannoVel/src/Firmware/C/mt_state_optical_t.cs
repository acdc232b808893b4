/*
 * Holds four optical sensor bytes, read in order from offsets 0–3.
 */
using System;

using LannoVel.Firmware.C;

namespace LannoVel.Firmware.C
{
    public class mt_state_optical_t
    {
        public Byte iqc;
        public Byte shutter;
        public Byte frame_avg;
        public Byte extra;

        public mt_state_optical_t(byte[] data)
        {
            iqc       = data[0];
            shutter   = data[1];
            frame_avg = data[2];
            extra     = data[3];
        }
        public mt_state_optical_t(int val)
        {
            // Builds an extreme-value state from the sign of val. A negative val gives 0 in all
            // fields, while zero or positive gives 255; the magnitude is ignored.
            if (val < 0)
            {
                iqc       = 0;
                shutter   = 0;
                frame_avg = 0;
                extra     = 0;
            }
            else
            {
                iqc       = 255;
                shutter   = 255;
                frame_avg = 255;
                extra     = 255;
            }
        }

        public mt_state_optical_t() { }
    }
}
