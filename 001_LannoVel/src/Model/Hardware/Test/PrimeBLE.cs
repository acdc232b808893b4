/*
 * Registers the Prime BLE tester: one hardware revision 0x10 and one TesterVer10 firmware keyed
 * 0x10. Its PID comes from the tester constant in the firmware API.
 */
using System.Collections.Generic;
using System.Linq;

namespace LannoVel.Model.Hardware.Test
{
    public class PrimeBLE : Base
    {
        public static Device.Factory.Device Descriptor
        {
            get
            {
                // Builds a fresh Device per read. URL is not assigned here, so it stays null.
                return new Device.Factory.Device()
                {
                    Pids = Pids,
                    Name = "Pripme BLE tester",
                    Class = Device.Class.Tester,
                    Type = Device.Type.PrimeBLE,
                    HW = HW.ToDictionary(x => x.Revision, x => x),
                    FW = FW.ToDictionary(x => x.Version, x => x),
                };
            }
        }
        public static ushort[] Pids = new ushort[] { LannoVel.Firmware.API.MT_PID_TESTER_PRIME_BLE };
        
        public static List<Device.HardwareCharacteristics> HW = new List<Device.HardwareCharacteristics>()
        {
            new Rev(0x10)
        };

        public static List<Device.FirmwareCharacteristics> FW = new List<Device.FirmwareCharacteristics>()
        {
            new Ver(Device.Protocol.TesterVer10, Device.Type.PrimeBLE)
        };
    }
}
