/*
 * Registers the prime dongle: one product id, hardware revision 0 and one firmware variant on the
 * DongleVer03 protocol. DongleVer03 is one of the older protocols, so Device.ReadMetaData finds
 * the hardware entry by masking the firmware version to its high nibble. A single revision-0 entry
 * therefore covers every version below 0x10. Unlike the other descriptors, the HID usage id here
 * depends on the platform the program runs on.
 */
using System.Collections.Generic;
using System.Linq;

namespace LannoVel.Model.Hardware
{
    public class DonglePrime
    {
        #region Devices
        public static ushort[]                          Pids    = { LannoVel.Firmware.API.MT_PID_DONGLE };

        public static Device.Factory.Device             Descriptor
                                                                => new Device.Factory.Device
                                                                {
                                                                    Pids    = Pids,
                                                                    Name    = "Prime Dongle",
                                                                    URL     = "https://dalmeren.com/dalmeren-prime/",
                                                                    Class   = Device.Class.Dongle,
                                                                    Type    = Device.Type.Prime,
                                                                    HW      = HW.ToDictionary(x => x.Revision, x => x),
                                                                    FW      = FW.ToDictionary(x => x.Version,  x => x),
                                                                };

        private abstract class BaseHW : Device.HardwareCharacteristics
        {
            public BaseHW(int rev) : base(rev) { }
        }

        private abstract class BaseFW : Device.FirmwareCharacteristics
        {
            public BaseFW(Device.Protocol protocol)
                : base(protocol, Device.Type.Prime, new Device.Eeprom())
            { }
        }

        private class Rev : BaseHW
        {
            public Rev(int rev) : base(rev) { }
        }

        private class Ver : BaseFW
        {
            public Ver(Device.Protocol protocol)
                : base(protocol) { }

            public override ushort UsagePage                => 0xff01;
            /// <summary>
            /// UWP and macOS get usage id 2 and every other platform gets 32. Target.Platform is
            /// read on each access, so the value follows the platform at call time.
            /// </summary>
            public override ushort UsageId                  => (ushort) (Target.Platform == Target.PlatformType.UWP || Target.Platform == Target.PlatformType.MacOS
                                                                    ? 2
                                                                    : 32
                                                                );
        }

        /// <summary>
        /// Revision 0 is the key that the masked firmware version reaches for versions 0x00 to
        /// 0x0f.
        /// </summary>
        public static List<Device.HardwareCharacteristics>  HW = new List<Device.HardwareCharacteristics>
        {
            new Rev (rev: 0),
        };

        /// <summary>
        /// One protocol, so the firmware map in Descriptor holds one entry.
        /// </summary>
        public static List<Device.FirmwareCharacteristics>  FW = new List<Device.FirmwareCharacteristics>
        {
            new Ver(protocol: Device.Protocol.DongleVer03),
        };
        #endregion
    }
}
