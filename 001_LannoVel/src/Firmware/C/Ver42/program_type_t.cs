/*
 * Byte-sized enum of Ver42 program types whose top two bits, picked out by
 * program_type_location_mask, mark a location.
 */
namespace LannoVel.Firmware.C.Ver42
{
	public enum program_type_t : byte
	{
		program_type_undefined = 0,
		program_type_mouse_pad,
		program_type_mouse_pad_alt,
		program_type_edge_scroll,
		program_type_edge_scroll_web,
		program_type_scroll,
		program_type_zoom,
		program_type_center,
		program_type_fork_static,
		program_type_fork_dynamic,
		program_type_button_click,
		program_type_double_click,
		program_type_sticky_click,
		program_type_media_button,
		program_type_short_cut,
		program_type_power,
		program_type_enhance,
		program_type_press_move,
		program_type_scroll_and_tilt,
		program_type_switch_screen,
		program_type_change_radio_channel,
		program_type_setup_static_string,
		/// <summary>
		/// Types 1–21 sit below 0x40, so &amp; 0xc0 yields 0, a value shared by location_option and
		/// undefined; text_string = 0x41, and 0x41 &amp; 0xc0 = 0x40, the eeprom value.
		/// </summary>
		program_type_location_mask = 0xc0,
		program_type_location_option = 0x0,
		program_type_location_eeprom = 0x40,
		program_type_location_ram = 0x80,
		program_type_location_rom = 0xc0,
		program_type_text_string = program_type_location_eeprom + 0x1,
		program_type_shift_functions = program_type_location_eeprom + 0x2,
		/// <summary>
		/// program_type_n follows shift_functions implicitly as 0x43.
		/// </summary>
		program_type_n
	};
}
