/*
 * Gives byte values to the parts of the programs tied to buttons: condition bits for when a
 * program starts and stops, nibble masks for command bytes, slot counts, states, legacy commands,
 * button indices and the opcode table in program_syntax_t. Opcode groups share a high nibble, and
 * several keep an argument in the low bits, which the mask constants split out. engine_reference_t
 * carries one program's bytes together with its ProgramType, size, conditions and parameter
 * position.
 */
using LannoVel.Model;

namespace LannoVel.Firmware
{
	/// <summary>
	/// The low six bits (BUTTON_START_TYPE_MASK 0x3f) hold start conditions, and some values are
	/// unions of others, e.g. local_mouse_move 0x5 = local_exclusive 0x4 | mouse_move 0x1.
	/// start_never 0x3f sets all six bits, and exclusive_mask 0x0c covers both local 0x4 and global
	/// 0x8.
	/// </summary>
	public enum button_start_conditions_t : byte
	{
	    button_type_start_always = 0,
	    button_type_start_never = 0x3f,
	    button_type_mouse_move = 0x1,
	    button_type_mouse_no_move = 0x2,
	    button_type_exclusive_mask = 0x0c,
	    button_type_local_exclusive = 0x4,
	    button_type_global_exclusive = 0x8,
	    button_type_local_mouse_move = 0x5,
	    button_type_local_mouse_no_move = 0x6,
	    button_type_start_at_release = 0x10,
	    BUTTON_START_TYPE_MASK = 0x3f
	}

	/// <summary>
	/// BUTTON_END_TYPE_MASK 0xc0 and the start mask 0x3f do not overlap, so one byte can carry both
	/// parts: 0x45 &amp; 0x3f = 0x05 (local_mouse_move) and 0x45 &amp; 0xc0 = 0x40 (run_to_end).
	/// </summary>
	public enum button_stop_conditions_t : byte
	{
	    BUTTON_END_TYPE_MASK = 0xc0,
	    button_type_follow_physical = 0x0,
	    button_type_run_to_end = 0x40
	}

	/// <summary>
	/// A command byte splits into two nibbles: for 0xd3, (0xd3 &amp; PROGRAM_CMD_MASK) &gt;&gt;
	/// PROGRAM_CMD_POS = 0xd and 0xd3 &amp; PROGRAM_PARAM_MASK = 3.
	/// </summary>
	public struct program_masks_t
	{
	    public const byte PROGRAM_CMD_POS = 4;
	    public const byte PROGRAM_PARAM_POS = 0;
	    public const byte PROGRAM_CMD_MASK = 0xf0;
	    public const byte PROGRAM_PARAM_MASK = 0x0f;
	}

	/// <summary>
	/// mt_program_slots 48 equals mt_n_buttons 0x30, and mt_kbd_scan_code_map_size 16 matches the
	/// sixteen kbd_map buttons 0x20–0x2f.
	/// </summary>
	public enum program_slots_t
	{
	    mt_program_slots = 48,
	    mt_kbd_scan_code_map_size = 16
	}

	public enum program_state_t : byte
	{
	    program_state_undefined = 0,
	    program_state_initial,
	    program_state_transient,
	    program_state_transient_configured,
	    program_state_insert_empty,
	    program_state_modifiers,
	    program_state_continuous,
	    program_state_delayed,
	    program_state_no_keys,
	    program_state_no_buttons,
	    program_state_string_continuation,
	    program_state_termination,
	}

	/// <summary>
	/// Values 0x01 to 0x80 are each a single bit, and press_move 0xc0 is the union of cruise_up
	/// 0x40 and cruise_down 0x80. The values 0xf5 to 0xff form a plain consecutive range instead.
	/// </summary>
	public enum legacy_commands_t : byte
	{
	    legacy_command_undefined = 0x00,
	    legacy_command_left_click = 0x01,
	    legacy_command_right_click = 0x02,
	    legacy_command_middle_button = 0x04,
	    legacy_command_browse_back = 0x08,
	    legacy_command_browse_forward = 0x10,
	    legacy_command_double_click = 0x20,
	    legacy_command_cruise_up = 0x40,
	    legacy_command_cruise_down = 0x80,
	    legacy_command_press_move = 0xc0,
	    legacy_command_zoom_out = 0xf5,
	    legacy_command_zoom_in = 0xf6,
	    legacy_command_short_string = 0xf7,
	    legacy_command_signature = 0xf8,
	    legacy_command_click_lock = 0xf9,
	    legacy_command_switch_screen = 0xfa,
	    legacy_command_enhance_more = 0xfb,
	    legacy_command_enhance_less = 0xfc,
	    legacy_command_precision = 0xfd,
	    legacy_command_media_button = 0xfe,
		legacy_command_short_cut = 0xff
	}

	/// <summary>
	/// Indices 0x00–0x0f are physical buttons (0x0e has no name), 0x10–0x1e are virtual, 0x1f is
	/// setup and 0x20–0x2f are the keyboard map, so mt_n_buttons is 0x30 = 48.
	/// mt_n_physical_buttons and mt_button_virtual_0 share 0x10, so Enum.ToString on that value may
	/// return either name.
	/// </summary>
	public enum mt_button_names_t
	{
	    mt_button_undefined = 0xff,

	    mt_button_click = 0x00,
	    mt_button_1 = 0x01,
	    mt_button_2 = 0x02,
	    mt_button_3 = 0x03,
	    mt_button_4 = 0x04,
	    mt_button_5 = 0x05,
	    mt_button_6 = 0x06,
	    mt_button_7 = 0x07,
	    mt_button_8 = 0x08,
	    mt_button_9 = 0x09,

	    mt_button_fork_right = 0x0A,
	    mt_button_fork_left = 0x0B,
	    mt_button_center = 0x0C,

	    mt_button_config = 0x0D,

	    mt_button_scroll = 0x0F,

	    mt_n_physical_buttons = 0x10,

	    mt_button_virtual_0 = 0x10,
	    mt_button_virtual_1 = 0x11,
	    mt_button_virtual_2 = 0x12,
	    mt_button_virtual_3 = 0x13,
	    mt_button_virtual_4 = 0x14,
	    mt_button_virtual_5 = 0x15,
	    mt_button_virtual_6 = 0x16,
	    mt_button_virtual_7 = 0x17,
	    mt_button_virtual_8 = 0x18,
	    mt_button_virtual_9 = 0x19,
	    mt_button_virtual_a = 0x1A,
	    mt_button_virtual_b = 0x1B,
	    mt_button_virtual_c = 0x1C,
	    mt_button_virtual_d = 0x1D,
	    mt_button_virtual_e = 0x1E,

	    mt_button_setup = 0x1F,
	    mt_button_kbd_map_0 = 0x20,
	    mt_button_kbd_map_1 = 0x21,
	    mt_button_kbd_map_2 = 0x22,
	    mt_button_kbd_map_3 = 0x23,
	    mt_button_kbd_map_4 = 0x24,
	    mt_button_kbd_map_5 = 0x25,
	    mt_button_kbd_map_6 = 0x26,
	    mt_button_kbd_map_7 = 0x27,
	    mt_button_kbd_map_8 = 0x28,
	    mt_button_kbd_map_9 = 0x29,
	    mt_button_kbd_map_a = 0x2a,
	    mt_button_kbd_map_b = 0x2b,
	    mt_button_kbd_map_c = 0x2c,
	    mt_button_kbd_map_d = 0x2d,
	    mt_button_kbd_map_e = 0x2e,
	    mt_button_kbd_map_f = 0x2f,
	    mt_n_buttons = 0x30,
	    mt_last = 0x31
	}

	/// <summary>
	/// Opcode groups are told apart by op &amp; 0xf0: 0x1 buttons, 0x3 and 0x4 keyboard, 0x5
	/// background, 0x8 to 0xa mouse, 0xb resources, 0xc mapping, 0xd delays, 0xe config mode, and
	/// system codes 0xf1 to 0xff.
	/// </summary>
	public struct program_syntax_t
	{
	    //
	    // Operation codes for System Programs.
	    //
	    public const byte PROGRAM_CMD_PROGRAM_OP_CODE = 0xF0;
	    /// <summary>
	    /// Within the system codes the low nibble selects the command, e.g. 0xf2 &amp; 0x0f = 2;
	    /// PROGRAM_CMD_PROGRAM_OP_CODE 0xf0 is the bare group value.
	    /// </summary>
	    public const byte PROGRAM_CMD_PROGRAM_RESTART = 0xF1;
	    public const byte PROGRAM_CMD_PROGRAM_WAIT_BUTTON_UP = 0xF2;
	    public const byte PROGRAM_CMD_PROGRAM_WAIT_BUTTON_DOWN = 0xF3;
	    public const byte PROGRAM_CMD_PROGRAM_WAIT_MOUSE_STILL = 0xF5;
	    public const byte PROGRAM_CMD_PROGRAM_POWER_OFF = 0xF6;
	    public const byte PROGRAM_CMD_JUMP_ON_XY_SPEED = 0xF8;
	    public const byte PROGRAM_CMD_ENABLE_TIMEOUT = 0xFA;
	    public const byte PROGRAM_CMD_TIMEOUT_CMD_REATRACT_X = 0x10;
	    public const byte PROGRAM_CMD_CHANGE_RADIO_CHANNEL = 0xFB;
	    public const byte PROGRAM_CMD_PROGRAM_TERMINATE = 0xFF;

	    //
	    // Operation codes for button reports.
	    //
	    public const byte PROGRAM_CMD_BUTTON_OP_CODE = 0x10;
	    /// <summary>
	    /// Bit 0 separates once (even) from cont (odd), and bit 1 separates mouse (0x10, 0x11) from
	    /// media (0x12, 0x13).
	    /// </summary>
	    public const byte PROGRAM_CMD_MOUSE_BUTTON_ONCE = 0x10;
	    public const byte PROGRAM_CMD_MOUSE_BUTTON_CONT = 0x11;
	    public const byte PROGRAM_CMD_MEDIA_BUTTON_ONCE = 0x12;
	    public const byte PROGRAM_CMD_MEDIA_BUTTON_CONT = 0x13;

	    //
	    // Operation codes for keyboard reports.
	    //
	    public const byte PROGRAM_CMD_KEYBOARD_WITH_MODIFIERS_OP_CODE = 0x30;
	    public const byte PROGRAM_CMD_KEYBOARD_WITH_MODIFIERS = 0x30;
	    public const byte PROGRAM_CMD_KEYBOARD_WITHOUT_MODIFIERS_OP_CODE = 0x40;
	    public const byte PROGRAM_CMD_KEYBOARD_WITHOUT_MODIFIERS = 0x40;

	    //
	    // Operation codes for background tasks.
	    //

	    public const byte PROGRAM_CMD_BACKGROUND_OP_CODE = 0x50;

	    /// <summary>
	    /// BACKGROUND_BUTTON_MASK 0x01 picks the button: 0x58 &amp; 0x01 = 0 and 0x59 &amp; 0x01 =
	    /// 1. The sticky-mods pair 0x5a and 0x5b also differ only in bit 0.
	    /// </summary>
	    public const byte PROGRAM_CMD_BACKGROUND_BUTTON_MASK = 0x01;
	    public const byte PROGRAM_CMD_BACKGROUND_TASK_BUTTON_0 = 0x58;
	    public const byte PROGRAM_CMD_BACKGROUND_TASK_BUTTON_1 = 0x59;

	    public const byte PROGRAM_CMD_BACKGROUND_TASK_STICKY_MODS_SEASE = 0x5a;
	    public const byte PROGRAM_CMD_BACKGROUND_TASK_STICKY_MODS_ENABLE = 0x5b;

	    //
	    // Operation codes for mouse positions.
	    //

	    public const byte PROGRAM_CMD_MOUSE_SUB_MASK = 0xfc;
	    /// <summary>
	    /// A mouse opcode splits into a sub-command and an axis: 0x99 &amp; 0xfc = 0x98
	    /// (ABSOLUTE_JUMP) and 0x99 &amp; 0x03 = 1. RELATIVE_JUMP, DISABLE and ABSOLUTE_JUMP are
	    /// four apart, which leaves the axis bits free in each.
	    /// </summary>
	    public const byte PROGRAM_CMD_MOUSE_AXIS_MASK = 0x03;

	    public const byte PROGRAM_CMD_MOUSE_A_OP_CODE = 0x80;
	    public const byte PROGRAM_CMD_MOUSE_MOVE = 0x80;

	    public const byte PROGRAM_CMD_BACKGROUND_TASK_MOVE_MOUSE_SAMPLE = 0x8c;

	    public const byte PROGRAM_CMD_MOUSE_B_OP_CODE = 0x90;
	    public const byte PROGRAM_CMD_MOUSE_RELATIVE_JUMP = 0x90;
	    public const byte PROGRAM_CMD_MOUSE_DISABLE = 0x94;
	    public const byte PROGRAM_CMD_MOUSE_ABSOLUTE_JUMP = 0x98;

	    public const byte PROGRAM_CMD_MOUSE_C_OP_CODE = 0xa0;
	    public const byte PROGRAM_CMD_RESET_CENTER_POSITION = 0xa2;
	    public const byte PROGRAM_CMD_MOUSE_MOVE_ENHANCE = 0xa3;
	    public const byte PROGRAM_CMD_MOUSE_TRANSLATE_X_TO_Z = 0xa4;
	    public const byte PROGRAM_CMD_MOUSE_TRANSLATE_Y_TO_Z = 0xa5;
	    public const byte PROGRAM_CMD_MOUSE_TRANSLATE_XY_TO_Z = 0xa6;
	    public const byte PROGRAM_CMD_MOUSE_TRANSLATE_XY_TO_ZP = 0xa7;
	    public const byte PROGRAM_CMD_MOVE_SET_X_AS_FORK_SPEED = 0xa8;
	    public const byte PROGRAM_CMD_INHIBIT_MOUSE_MOVE = 0xa9;
	    /// <summary>
	    /// The INHIBIT masks split one byte into axis (low nibble) and mode (high nibble):
	    /// MODE_DOWN 0x20 &gt;&gt; PROGRAM_INHIBIT_MODE_POS = 2 and MODE_UP 0x40 &gt;&gt; 4 = 4.
	    /// </summary>
	    public const byte PROGRAM_INHIBIT_AXIS_MASK = 0x0f;
	    public const byte PROGRAM_INHIBIT_MODE_MASK = 0xF0;
	    public const byte PROGRAM_INHIBIT_MODE_POS = 4;
	    public const byte PROGRAM_INHIBIT_MODE_DOWN = 0x20;
	    public const byte PROGRAM_INHIBIT_MODE_UP = 0x40;
	    public const byte PROGRAM_CMD_MOUSE_SAMPLE_SPEED = 0xae;
	    public const byte PROGRAM_CMD_MOUSE_SWITCH_SCREEN = 0xaf;

	    //
	    // Operation codes for resource reservation.
	    //
	    public const byte PROGRAM_CMD_RESOURCE_OP_CODE = 0xb0;

	    public const byte PROGRAM_CMD_RESOURCE_BUTTON_MASK = 0x01;
	    public const byte PROGRAM_CMD_CLAIM_RESOURCE_BUTTON_0 = 0xb0;
	    public const byte PROGRAM_CMD_CLAIM_RESOURCE_BUTTON_1 = 0xb1;

	    public const byte PROGRAM_CMD_CLAIM_RESOURCE_ALL_BUTTONS = 0xb4;
	    public const byte PROGRAM_CMD_CLAIM_RESOURCE_MOVEMENT = 0xb5;
	    public const byte PROGRAM_CMD_CLAIM_RESOURCE_MEDIA = 0xb6;
	    public const byte PROGRAM_CMD_CLAIM_RESOURCE_KEYBOARD = 0xb7;

	    public const byte PROGRAM_CMD_RELEASE_RESOURCES_HID = 0xbe;
	    public const byte PROGRAM_CMD_RELEASE_RESOURCES_BUTTON = 0xbf;

	    //
	    // Operation codes for button mapping and overload
	    //
	    public const byte PROGRAM_CMD_MAP_OP_CODE_MASK = 0xf0;
	    /// <summary>
	    /// Mapping opcodes carry a button index in the low nibble: 0xc5 &amp; MAP_OP_CODE_MASK =
	    /// 0xc0 and 0xc5 &amp; MAP_BUTTON_MASK = 5. UNMAP_ALL 0xcf takes the all-ones nibble, so
	    /// 0xf there means that command and not a button.
	    /// </summary>
	    public const byte PROGRAM_CMD_MAP_OP_CODE = 0xc0;
	    public const byte PROGRAM_CMD_MAP_BUTTON_MASK = 0x0f;
	    public const byte PROGRAM_CMD_MAP_BUTTON = 0xc0;

	    public const byte PROGRAM_CMD_MAP_UNMAP_ALL = 0xcf;

	    //
	    // Optional wait times
	    //

	    public const byte PROGRAM_CMD_DELAY_OP_CODE = 0xd0;
	    public const byte PROGRAM_CMD_DELAY_MASK = 0x0f;
	    /// <summary>
	    /// From 0xd0 to 0xdc the names double at each step, 4 &lt;&lt; n ms with n = op &amp;
	    /// DELAY_MASK; for example, 0xd5 gives 4 &lt;&lt; 5 = 128. The names from 0xdd on do not
	    /// follow that formula.
	    /// </summary>
	    public const byte PROGRAM_CMD_DELAY_4_MS = 0xd0;
	    public const byte PROGRAM_CMD_DELAY_8_MS = 0xd1;
	    public const byte PROGRAM_CMD_DELAY_16_MS = 0xd2;
	    public const byte PROGRAM_CMD_DELAY_32_MS = 0xd3;
	    public const byte PROGRAM_CMD_DELAY_64_MS = 0xd4;
	    public const byte PROGRAM_CMD_DELAY_128_MS = 0xd5;
	    public const byte PROGRAM_CMD_DELAY_256_MS = 0xd6;
	    public const byte PROGRAM_CMD_DELAY_512_MS = 0xd7;
	    public const byte PROGRAM_CMD_DELAY_1024_MS = 0xd8;
	    public const byte PROGRAM_CMD_DELAY_2048_MS = 0xd9;
	    public const byte PROGRAM_CMD_DELAY_4096_MS = 0xda;
	    public const byte PROGRAM_CMD_DELAY_8192_MS = 0xdb;
	    public const byte PROGRAM_CMD_DELAY_16384_MS = 0xdc;
	    public const byte PROGRAM_CMD_DELAY_65536_MS = 0xdd;
	    public const byte PROGRAM_CMD_DELAY_131072_MS = 0xde;
	    public const byte PROGRAM_CMD_DELAY_262164_MS = 0xdf;

	    //
	    // Run Config Mode program
	    //
	    public const byte PROGRAM_CMD_CONFIG_MODE_OP_CODE = 0xe0;

	    public const byte PROGRAM_CMD_SETUP_STRING = 0xef;
	}

	/// <summary>
	/// As a struct, this is copied on assignment, but each copy refers to the same program array,
	/// so writing into program through either copy changes both.
	/// </summary>
	public struct engine_reference_t
	{
	    public ProgramType type;
	    public ushort size;
	    public byte conditions;
	    public int param_pos;
	    public byte[] program;
	}
}
