/*
 * Describes bootloader mode for units that report one of three bootloader product ids. Descriptor
 * packs these Pids, one hardware revision and three firmware variants into a factory descriptor,
 * keying hardware by Revision and firmware by Version. Device.IsBootloader reads Pids directly.
 * The private nested classes only fix the constructor arguments and the HID usage values that
 * every variant shares.
 */
using System.Collections.Generic;
using System.Linq;

namespace LannoVel.Model.Hardware
{
    public class Bootloader
    {
        #region Devices
        public static ushort[]                          Pids    = { LannoVel.Firmware.API.MT_PID_BL_XMEGA, LannoVel.Firmware.API.MT_PID_BL_STM, LannoVel.Firmware.API.MT_PID_YABL };

        /// <summary>
        /// A new descriptor is built on each access. ToDictionary throws if two list entries share
        /// a Revision or a Version.
        /// </summary>
        public static Device.Factory.Device             Descriptor
                                                                => new Device.Factory.Device
                                                                    {
                                                                        Pids   = Pids,
                                                                        Name   = "Bootloader",
                                                                        URL    = "https://dalmeren.com/",
                                                                        Class  = Device.Class.Bootloader,
                                                                        Type   = Device.Type.Unknown,
                                                                        HW     = HW.ToDictionary(x => x.Revision, x => x),
                                                                        FW     = FW.ToDictionary(x => x.Version,  x => x),
                                                                    };

        private abstract class BaseHW : Device.HardwareCharacteristics
        {
            public BaseHW(int rev) : base(rev) { }
        }

        private abstract class BaseFW : Device.FirmwareCharacteristics
        {
            public BaseFW(Device.Protocol protocol)
                : base(protocol, Device.Type.Unknown, new Device.Eeprom())
            { }

            /// <summary>
            /// Every bootloader firmware variant reports the new config type.
            /// </summary>
            public override bool MT_HAS_NEW_CONFIG_TYPE     => true;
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
            /// The same usage page and id apply to all three protocol variants.
            /// </summary>
            public override ushort UsagePage                => 0xffff;
            public override ushort UsageId                  => 0;
            /// <summary>
            /// True for every firmware version except 0x26.
            /// </summary>
            public override bool   MT_HAS_SLAVE_BOOTLOADER  => Version != 0x26;

        }

        /// <summary>
        /// A single hardware revision, which Descriptor keys as 0x10.
        /// </summary>
        public static List<Device.HardwareCharacteristics>  HW = new List<Device.HardwareCharacteristics>
        {
            new Rev (rev: 0x10)
        };

        /// <summary>
        /// One entry for each protocol. Their Versions must all differ, or the ToDictionary call in
        /// Descriptor throws.
        /// </summary>
        public static List<Device.FirmwareCharacteristics>  FW = new List<Device.FirmwareCharacteristics>
        {
            new Ver (protocol: Device.Protocol.BootloaderVer26),
            new Ver (protocol: Device.Protocol.DeviceVer41),
            new Ver (protocol: Device.Protocol.DeviceVer42),
        };
        #endregion
    }
}
