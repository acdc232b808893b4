
/*
 * Binds the Ver41 firmware to the shared Ver40 conversion helpers, supplying only the Ver41 EEPROM
 * layout around the inherited deviceEEPROM buffer. The factory ignores the device type and builds
 * from the firmware characteristics alone.
 */
using System;

using LannoVel.Firmware;
using LannoVel.Model;
using LannoVel.Model.Protocol.Device;
using LannoVel.Model.Device;
using static LannoVel.Exception.Marshal;
using Microsoft.AppCenter.Crashes;

namespace LannoVel.Firmware.Ver41
{
    public class Configuration : Ver4x.Configuration<Model.Protocol.Device.Ver41>
    {
        public static IConfiguration Factory(LannoVel.Model.Device.Type type, FirmwareCharacteristics fw)
        {
            return new Configuration(fw);
        }

        protected Configuration(FirmwareCharacteristics fw) : base(fw)
        {
        }

        public override int GetProgramSize(ButtonRepresentation btn)
        {
            return Ver40.Base.GetProgramSize(btn);
        }

        protected override IEeprom CreateConfiguration_()
        {
            return Ver40.Base.CreateConfiguration(new C.Ver41.mt_eeprom_t(deviceEEPROM), config, FW);
        }

        protected override IEeprom ConvertToEEPROM_()
        {
            IEeprom ret = new C.Ver41.mt_eeprom_t(deviceEEPROM);
            // Stores the number of program bytes written so the base class can report EEPROM
            // usage.
            current_eeprom_usage = Ver40.Base.ConvertToEEPROM(ret, config, FW);
            return ret;
        }
    }
}
