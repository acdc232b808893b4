/*
 * Merges one debug_state_t reading into another field by field. Each of the fourteen listed fields
 * of m is replaced by a combiner called with data's value first and m's current value second. fb,
 * fus or fs is chosen by the field's byte, UInt16 or Int16 width. For example, passing Math.Max as
 * fus makes m.adc.battery a running maximum.
 */
using System;

using MT = LannoVel.Firmware.C;
using LannoVel.Model.Device;

namespace LannoVel.Firmware
{
    public class Misc
    {
        public static void Update(MT.Ver42.debug_state_t data, MT.Ver42.debug_state_t m, Func<byte, byte, byte> fb, Func<UInt16, UInt16, UInt16> fus, Func<Int16, Int16, Int16> fs)
        {
            m.adc.scroll = fus(data.adc.scroll, m.adc.scroll);
            m.adc.left = fus(data.adc.left, m.adc.left);
            m.adc.right = fus(data.adc.right, m.adc.right);
            m.adc.battery = fus(data.adc.battery, m.adc.battery);
            m.physical.x = fs(data.physical.x, m.physical.x);
            m.physical.y = fs(data.physical.y, m.physical.y);
            m.physical.z = fs(data.physical.z, m.physical.z);
            m.physical.p = fs(data.physical.p, m.physical.p);
            m.optical.iqc = fb(data.optical.iqc, m.optical.iqc);
            m.optical.shutter = fb(data.optical.shutter, m.optical.shutter);
            m.optical.frame_avg = fb(data.optical.frame_avg, m.optical.frame_avg);
            m.optical.extra = fb(data.optical.extra, m.optical.extra);
            m.physical.center = fs(data.physical.center, m.physical.center);
            m.extra.adjusted = fus(data.extra.adjusted, m.extra.adjusted);
        }
    }
}
