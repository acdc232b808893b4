/*
 * Numbers the program types for the Ver40 firmware layout as a byte-sized enum whose members take
 * implicit consecutive values, starting at program_type_undefined = 0.
 */
namespace LannoVel.Firmware.C.Ver40
{

	public enum program_type_t : byte
	{
		program_type_undefined,
		program_type_legacy_short_string,
		program_type_legacy_signature,
		program_type_legacy_misc,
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
		program_type_text_string,
		program_type_power,
		program_type_enhance,
		program_type_press_move,
		program_type_scroll_and_tilt,
		program_type_shift_functions,
		program_type_mt_keys_1,
		program_type_mt_keys_2,
		program_type_mt_keys_3,
		program_type_user_defined_0,
		program_type_user_defined_1,
		program_type_user_defined_2,
		program_type_user_defined_3,
		program_type_switch_screen,
		program_type_setup_static_string,
		program_type_change_radio_channel,
		/// <summary>
		/// Because values are positional, program_type_n comes out as 34, one past
		/// change_radio_channel = 33, and inserting or reordering any member shifts every later
		/// value.
		/// </summary>
		program_type_n
	};
}
