/*
 * Registers the generic tester under PID 0xBABA with Type Unknown. It has one hardware revision
 * 0x10 and one firmware on AutomaticFunctionTesterVer10, which also yields Version 0x10.
 */
using System.Collections.Generic;
using System.Linq;

namespace LannoVel.Model.Hardware.Test
{
    public class Generic : Base
    {
        public static Device.Factory.Device Descriptor
        {
            get
            {
                // The dictionaries are rebuilt on each read, so adding to HW or FW later does not
                // reach a Device already built, though both share the same element objects.
                return new Device.Factory.Device()
                {
                    Pids = Pids,
                    Name = "Generic tester",
                    URL = "https://devices.example/",
                    Class = Device.Class.Tester,
                    Type = Device.Type.Unknown,
                    HW = HW.ToDictionary(x => x.Revision, x => x),
                    FW = FW.ToDictionary(x => x.Version, x => x)
                };
            }
        }

        public static ushort[] Pids = new ushort[] { 0xBABA };
        
        public static List<Device.HardwareCharacteristics> HW = new List<Device.HardwareCharacteristics>()
        {
            new Rev(0x10)
        };

        public static List<Device.FirmwareCharacteristics> FW = new List<Device.FirmwareCharacteristics>()
        {
            new Ver(Device.Protocol.AutomaticFunctionTesterVer10, Device.Type.Unknown)
        };
    }
}
