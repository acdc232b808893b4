/*
 * Registers the Alpha tester: one hardware revision 0x10 and one firmware on TesterVer10, whose
 * Version 0x10 becomes its FW key. Descriptor builds a new Device on each read from the static
 * Pids, HW and FW lists.
 */
using System.Collections.Generic;
using System.Linq;

namespace LannoVel.Model.Hardware.Test
{
    public class Alpha : Base
    {
        public static Device.Factory.Device Descriptor
        {
            get
            {
                return new Device.Factory.Device()
                {
                    Pids = Pids,
                    Name = "Alpha tester",
                    URL = "https://devices.example/",
                    Class = Device.Class.Tester,
                    Type = Device.Type.Alpha,
                    HW = HW.ToDictionary(x => x.Revision, x => x),
                    FW = FW.ToDictionary(x => x.Version, x => x),
                };
            }
        }
        public static ushort[] Pids = new ushort[] { LannoVel.Firmware.API.MT_PID_TESTER_ALPHA };
        
        public static List<Device.HardwareCharacteristics> HW = new List<Device.HardwareCharacteristics>()
        {
            new Rev(0x10)
        };

        /// <summary>
        /// FW is keyed by Version, so two entries with the same Version would make ToDictionary
        /// throw ArgumentException when Descriptor is read.
        /// </summary>
        public static List<Device.FirmwareCharacteristics> FW = new List<Device.FirmwareCharacteristics>()
        {
            new Ver(Device.Protocol.TesterVer10, Device.Type.Alpha)
        };
    }
}
