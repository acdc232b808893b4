/*
 * Describes one firmware protocol. The constructor maps the Protocol value to a numeric Version
 * and, for device protocols only, picks the configuration factory for that generation.
 * ConfigurationObject calls that factory again on every read, passing the stored Type and this
 * instance. Subclasses fill in the capability flags, Actions, UsagePage and UsageId through
 * protected setters. OverloadableKeys and DefaultParameters throw NotImplementedException unless a
 * subclass overrides them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using static LannoVel.Exception.Configuration;
using LannoVel.Firmware;

namespace LannoVel.Model.Device
{
    public abstract class FirmwareCharacteristics
    {
        /// <summary>
        /// Stays null for the dongle, bootloader and tester protocols, which assign no factory.
        /// Reading ConfigurationObject for them then throws NullReferenceException.
        /// </summary>
        readonly Func<Type, FirmwareCharacteristics, IConfiguration> Factory;

        readonly Type Type;
        public IConfiguration ConfigurationObject { get { return Factory(Type, this); } }

        public Protocol Protocol { get;private set; }
        public Eeprom EEPROM { get; private set; }
        public virtual Dictionary<mt_button_names_t, ButtonConfig> Actions { get; protected set; }
        public virtual ObservableCollection<HID.ScanCode> OverloadableKeys { get { throw new NotImplementedException(); } }
        public virtual DefaultParameters DefaultParameters { get { throw new NotImplementedException(); } }

        public virtual int Version { get; protected set; }
        public virtual ushort UsagePage { get; protected set; }
        public virtual ushort UsageId { get; protected set; }


        
        /// <summary>
        /// Version is the protocol generation as hex, so DeviceVer41 gives 0x41, matching
        /// Factory.Device.GetFirmware's major&lt;&lt;4|minor key. DongleVer10, DeviceVer10 and both
        /// tester protocols share 0x10. Any other protocol throws NotImplementedException before
        /// the object is usable.
        /// </summary>
        public FirmwareCharacteristics(Protocol protocol, Type type, Eeprom eeprom)
        {
            Type = type;

            Protocol = protocol;
            EEPROM = eeprom;
            switch (Protocol)
            {
                case Protocol.DongleVer03:

                    Version = 0x03;
                    break;

                case Protocol.DongleVer10:

                    Version = 0x10;
                    break;

                case Protocol.BootloaderVer26:

                    Version = 0x26;
                    break;

                case Protocol.DeviceVer10:

                    Version = 0x10;
                    Factory = Firmware.Ver10.Configuration.Factory;
                    break;

                case Protocol.DeviceVer20:

                    Version = 0x20;
                    Factory = Firmware.Ver20.Configuration.Factory;
                    break;

                case Protocol.DeviceVer30:

                    Version = 0x30;
                    Factory = Firmware.Ver30.Configuration.Factory;
                    break;

                case Protocol.DeviceVer40:

                    Version = 0x40;
                    Factory = Firmware.Ver40.Configuration.Factory;
                    break;
                case Protocol.DeviceVer41:

                    Version = 0x41;
                    Factory = Firmware.Ver41.Configuration.Factory;
                    break;
                case Protocol.DeviceVer42:

                    Version = 0x42;
                    Factory = Firmware.Ver42.Configuration.Factory;
                    break;

                case Protocol.TesterVer10:
                case Protocol.AutomaticFunctionTesterVer10:

                    Version = 0x10;
                    break;

                default: throw new NotImplementedException();
            }
        }

        #region Ubiquitous
        /// <summary>
        /// Computed from MT_HAS_NEW_CONFIG_TYPE, so it follows any subclass override of that flag.
        /// </summary>
        public bool HasNotNewConfigType { get => !MT_HAS_NEW_CONFIG_TYPE; }
        #endregion Ubiquitous

        #region Firmware characteristics for zero versions

        /// <summary>
        /// Every flag in this region reads false until a subclass sets it through its protected
        /// setter.
        /// </summary>
        public virtual bool MT_HAS_NEW_CONFIG_TYPE { get;protected set; }

        public virtual bool MT_HAS_STRINGS { get; protected set; }
        public virtual bool MT_HAS_MULTI_STRINGS { get; protected set; }
        public virtual bool MT_HAS_KEYBOARD { get; protected set; }
        public virtual bool MT_HAS_RADIO { get; protected set; }
        public virtual bool MT_HAS_AVOID_EDGES { get; protected set; }
        public virtual bool MT_HAS_COMPENSATE_MOVEMENT { get; protected set; }
        public virtual bool MT_HAS_BOOTLOADER { get; protected set; }
        public virtual bool MT_BOOTLOADER_REQUIRE_YABL { get; protected set; }
        public virtual bool MT_HAS_SLAVE_BOOTLOADER { get; protected set; }
        public virtual bool MT_HAS_CONFIG_MODE { get; protected set; }
        public virtual bool MT_SUPPORT_CONFIG_OVER_BLE { get; protected set; }

        #endregion Firmware characteristics for zero versions
    }
}
