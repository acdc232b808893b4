/*
 * Binds the Ver42 firmware to the shared Base conversion helpers using the Ver42 EEPROM layout.
 * The constructor presets one byte of the device buffer. Writing the configuration falls back to
 * an empty image when the buffer cannot be parsed, so conversion still proceeds.
 */
using Microsoft.AppCenter.Crashes;
using static LannoVel.Exception.Configuration;
using static LannoVel.Exception.Marshal;
using LannoVel.Firmware;
using LannoVel.Model;
using LannoVel.Model.Device;
using System;
using System.Net.Http;

namespace LannoVel.Firmware.Ver42
{
    public class Configuration : Ver4x.Configuration<Model.Protocol.Device.Ver42>
    {
        public static IConfiguration Factory(LannoVel.Model.Device.Type type, FirmwareCharacteristics fw)
        {
            return new Configuration(fw);
        }

        protected Configuration(FirmwareCharacteristics fw) : base(fw)
        {
            // Sets byte 2 of the inherited device buffer to 0x42 at construction, before any parse
            // or conversion reads it.
            deviceEEPROM[2] = 0x42;
        }

        public override int GetProgramSize(ButtonRepresentation btn)
        {
            return Base.GetProgramSize(btn);
        }

        protected override IEeprom CreateConfiguration_()
        {
            return Base.CreateConfiguration(new C.Ver42.mt_eeprom_t(deviceEEPROM), config, FW);
        }

        protected override IEeprom ConvertToEEPROM_()
        {
            // Starts with a default image, so ret is never null even if parsing below throws.
            IEeprom ret = new C.Ver42.mt_eeprom_t();
            try
            {
                ret = new C.Ver42.mt_eeprom_t(deviceEEPROM);
            }
            catch (InvalidEEprom e)
            {
                Utils.PrintException(e, false, true);
                ret = new C.Ver42.mt_eeprom_t();
            }
            catch (System.Exception e)
            {
                Utils.PrintException(e, true, true);
            }

            current_eeprom_usage = Base.ConvertToEEPROM(ret, config, FW);

            return ret;
        }
    }
}
