/*
 * Binds the generic button-config base to program_type_t; both constructors only forward to it.
 */
namespace LannoVel.Firmware.C.Ver40
{
    public class mt_eeprom_button_config_t: mt_eeprom_button_config_t_<program_type_t>
    {
        public mt_eeprom_button_config_t(byte[] eeprom):
            base(eeprom)
        {
        }
        public mt_eeprom_button_config_t()
        { }
    }
}
