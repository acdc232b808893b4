/*
 * GetEEPROM takes an EEPROM image and a saveFactorySettings flag and returns bytes; the other
 * members expose its parts.
 */
using LannoVel.Firmware.C;
using LannoVel.Model;

namespace LannoVel
{
	public interface IEeprom
	{
		byte[] GetEEPROM(byte[] eeprom, bool saveFactorySettings);
		byte[] Programs { get; }
		uint Flags { get; set; }
		mt_eeprom_button_config_t[] Buttons { get; }
		mt_eeprom_keyboard_t Keyboard { get; }
		ConfigArea Config { get; set; }
	}
}
