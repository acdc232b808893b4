/*
 * Registers the Slim tester: one hardware revision 0x10 and one TesterVer10 firmware whose Version
 * 0x10 keys FW. Its PID comes from the firmware API's tester constant.
 */
using System.Collections.Generic;
using System.Linq;

namespace LannoVel.Model.Hardware.Test
{
    public class Slim : Base
    {
        public static Device.Factory.Device Descriptor
        {
            get
            {
                // Each read builds a new Device, so Factory holds the one created when its static
                // constructor ran.
                return new Device.Factory.Device()
                {
                    Pids = Pids,
                    Name = "Slim tester",
                    URL = "https://devices.example/",
                    Class = Device.Class.Tester,
                    Type = Device.Type.Slim,
                    HW = HW.ToDictionary(x => x.Revision, x => x),
                    FW = FW.ToDictionary(x => x.Version, x => x),
                };
            }
        }
        public static ushort[] Pids = new ushort[] { LannoVel.Firmware.API.MT_PID_TESTER_SLIM };
        
        public static List<Device.HardwareCharacteristics> HW = new List<Device.HardwareCharacteristics>()
        {
            new Rev(0x10)
        };

        /// <summary>
        /// FW is keyed by Version, so adding a second entry with the same Version would make
        /// ToDictionary throw ArgumentException.
        /// </summary>
        public static List<Device.FirmwareCharacteristics> FW = new List<Device.FirmwareCharacteristics>()
        {
            new Ver(Device.Protocol.TesterVer10, Device.Type.Slim)
        };
    }
}
