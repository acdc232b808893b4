/*
 * Registers the flexible dongle as a factory descriptor. It has one product id, one hardware
 * revision 0x10 and one firmware variant on the DongleVer10 protocol, with class Dongle and type
 * Flexible. Descriptor builds a new object on each access, indexing hardware by Revision and
 * firmware by Version. Because DongleVer10 is one of the newer protocols, Device.ReadMetaData
 * picks HW from that map using the revision the dongle itself reports.
 */
using System.Collections.Generic;
using System.Linq;

namespace LannoVel.Model.Hardware
{
    public class DongleFlexible
    {
        #region Devices
        public static ushort[]                          Pids    = { LannoVel.Firmware.API.MT_PID_FLEX_DONGLE };

        /// <summary>
        /// A fresh descriptor is made on each access, so changes made to one are not kept.
        /// </summary>
        public static Device.Factory.Device             Descriptor
                                                                => new Device.Factory.Device
                                                                    {
                                                                        Pids   = Pids,
                                                                        Name   = "Flexible Dongle",
                                                                        URL    = "https://dalmeren.com/dalmeren-flexible/",
                                                                        Class  = Device.Class.Dongle,
                                                                        Type   = Device.Type.Flexible,
                                                                        HW     = HW.ToDictionary(x => x.Revision, x => x),
                                                                        FW     = FW.ToDictionary(x => x.Version,  x => x),
                                                                    };

        private abstract class BaseHW : Device.HardwareCharacteristics
        {
            public BaseHW(int rev) : base(rev) { }
        }

        private abstract class BaseFW : Device.FirmwareCharacteristics
        {
            /// <summary>
            /// Each firmware entry gets its own new Eeprom instance and the Flexible type.
            /// </summary>
            public BaseFW(Device.Protocol protocol)
                : base(protocol, Device.Type.Flexible, new Device.Eeprom())
            { }
        }

        private class Rev: BaseHW
        {
            public Rev(int rev) : base (rev) { }
        }

        private class Ver : BaseFW
        {
            public Ver(Device.Protocol protocol)
                : base(protocol) { }

            /// <summary>
            /// Fixed values that do not depend on the platform.
            /// </summary>
            public override ushort UsagePage                => 0xffff;
            public override ushort UsageId                  => 1;
        }

        /// <summary>
        /// Only a reported revision of 0x10 resolves in Device.ReadMetaData; any other revision
        /// throws InvalidRevision there.
        /// </summary>
        public static List<Device.HardwareCharacteristics>  HW = new List<Device.HardwareCharacteristics>
        {
            new Rev (rev: 0x10),
        };

        /// <summary>
        /// One protocol, so Descriptor's firmware map holds a single entry.
        /// </summary>
        public static List<Device.FirmwareCharacteristics>  FW = new List<Device.FirmwareCharacteristics>
        {
            new Ver (protocol: Device.Protocol.DongleVer10),
        };
        #endregion
    }
}
