/*
 * Gives fixed EEPROM and program-area sizes for each model name, plus one config-area size, as
 * constants on an otherwise empty struct.
 */
namespace LannoVel.Firmware
{
    public struct EEPROM
    {
		/// <summary>
		/// For every model here except Flexible, the config area plus the program size fills the
		/// EEPROM: 0x100 + 0x300 = 0x400 (1 &lt;&lt; 10), and for TypeKeyboard 0x100 + 0xb00 =
		/// 0xc00; Flexible's program size is 0.
		/// </summary>
		public const int MT_eeprom_config_area_size = 0x100;
		public const int MT_Advance2_eeprom_size = 1 << 10;
		public const int MT_Advance2_program_size = 0x300;
		public const int MT_Alpha_eeprom_size = 1 << 10;
		public const int MT_Alpha_program_size = 0x300;
		public const int MT_ClassicII_eeprom_size = 1 << 10;
		public const int MT_ClassicII_program_size = 0x300;
		public const int MT_Flexible_eeprom_size = 1 << 10;
		public const int MT_Flexible_program_size = 0x0;
		public const int MT_Prime_eeprom_size = 1 << 10;
		public const int MT_Prime_program_size = 0x300;
		public const int MT_PrimeBLE_eeprom_size = 1 << 10;
		public const int MT_PrimeBLE_program_size = 0x300;
		public const int MT_Slim_eeprom_size = 1 << 10;
		public const int MT_Slim_program_size = 0x300;
		public const int MT_TypeKeyboard_flash_size = 0x40;
		public const int MT_TypeKeyboard_flash_page_size = 0x4;
		public const int MT_TypeKeyboard_eeprom_size = 0xc00;
		public const int MT_TypeKeyboard_program_size = 0xb00;
		public const int OffsetsLastEntry = 42;
    }
}
