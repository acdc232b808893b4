/*
 * Physical build data: counts of screws and pads, plus the optimal scan codes and modifier byte.
 */
using System.Collections.Generic;

using LannoVel.Firmware;

namespace LannoVel.Model.Device
{
    public class Physical
    {
        public int Screws;
        public int Pads;
        public IList<HID.ScanCode> OptimalScanCodes;
        public byte OptimalModifiers;
    }
}
