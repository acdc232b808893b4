using System.Runtime.InteropServices;

namespace LannoVel.Firmware.C.Ver10
{
	/// <summary>
	/// The configuration area of 1.x-3.x firmware, addresses 32 to 127: settings 32-55, flags 56,
	/// buttons mt_button_1 to mt_button_9 at 57-83, the short string 84-113, reserved 114-127.
	/// The signature, when the firmware has one, lies outside it at 512-1023.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct mt_eeprom_t
	{
		public const int button_count = 9;
		/// <summary>
		/// Strings are kept as one modifier and one scan code per character, ended by a zero scan
		/// code or by the end of their space.
		/// </summary>
		public const int short_string_size = 30;

		public mt_eeprom_config_t config;
		public C.Legacy.mt_eeprom_config_user_flags_t flags;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = button_count)]
		public mt_eeprom_button_config_t[] buttons;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = short_string_size)]
		public byte[] short_string;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
		public byte[] reserved;
	}
}
