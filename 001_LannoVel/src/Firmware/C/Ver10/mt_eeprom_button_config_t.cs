using System.Runtime.InteropServices;

namespace LannoVel.Firmware.C.Ver10
{
	/// <summary>
	/// One button of 1.x-3.x firmware: a legacy command and its two parameter bytes, laid out as
	/// mt_eeprom_program_parameters_t (a media button in both bytes, or a modifier then a scan
	/// code for a short cut).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct mt_eeprom_button_config_t
	{
		public legacy_commands_t command;
		public ushort parameters;

		public byte modifier
		{
			get => (byte)(parameters & 0xff);
			set => parameters = (ushort)((parameters & 0xff00) | value);
		}

		public byte scan_code
		{
			get => (byte)(parameters >> 8);
			set => parameters = (ushort)((parameters & 0x00ff) | (value << 8));
		}
	}
}
