/*
 * Adds no behaviour to the Ver20 configuration; Factory and the constructors create this subclass,
 * so reading, writing and the string and action rules all come from Ver20.
 */
namespace LannoVel.Firmware.Ver30
{
    using System;
    using Model.Device;
    using Type = Model.Device.Type;
    using API = LannoVel.Firmware.API;

    public class Configuration : Ver20.Configuration
    {
        public static IConfiguration Factory(Type type, FirmwareCharacteristics fw)
        {
            return new Configuration(type, fw);
        }
        protected Configuration(Type type, FirmwareCharacteristics fw) : base(type, fw) { }

        public Configuration(Type type, byte[] eeprom, FirmwareCharacteristics fw) : base(type, eeprom, fw)
        { }
    }
}
