/*
 * Byte offsets of fields inside fixed-layout records, named record_field, together with the record
 * sizes, so a byte buffer holding such a record can be indexed by field. Nested records line up
 * with these sizes: debug_state_slave_t holds a 4-byte mt_ble_state_t at 0 and a 12-byte
 * uart_stat_t at 4, 16 in all. Some records give two names at one offset, which are two readings
 * of the same bytes. The user-flags group holds bit positions, not byte offsets.
 */
namespace LannoVel.Firmware
{
	public struct Offsets
	{
		public const int max_device_name_length = 26;
		public const int max_optical_devices = 2;

		/// <summary>
		/// The buttons byte comes first, and axis data fills bytes 1 to 4 of the 5-byte report.
		/// </summary>
		public const int hid_mouse_report_t_buttons = 0;
		public const int hid_mouse_report_t_axis = 1;
		public const int hid_mouse_report_t_size = 5;

		/// <summary>
		/// Byte 1 has no name; scan codes run from byte 2 to the end of the 8-byte report, six
		/// slots.
		/// </summary>
		public const int hid_keyboard_report_t_modifiers = 0;
		public const int hid_keyboard_report_t_scan_codes = 2;
		public const int hid_keyboard_report_t_size = 8;

		public const int hid_media_button_report_t_button = 0;
		public const int hid_media_button_report_t_size = 2;

		public const int hid_power_button_report_t_button = 0;
		public const int hid_power_button_report_t_size = 1;

		/// <summary>
		/// Two layouts both start at offset 0, and only one size, 17, is given; in the first
		/// layout, ble_address at 0xb leaves 6 bytes up to 17.
		/// </summary>
		public const int co_processor_version_t_crc = 0;
		public const int co_processor_version_t_bl_version = 4;
		public const int co_processor_version_t_app_id = 6;
		public const int co_processor_version_t_app_version = 8;
		public const int co_processor_version_t_in_bootloader = 0xa;
		public const int co_processor_version_t_ble_address = 0xb;

		public const int co_processor_version_t_version_ble = 0;
		public const int co_processor_version_t_version_fus = 4;
		public const int co_processor_version_t_pages_ble = 8;
		public const int co_processor_version_t_pages_fus = 9;
		public const int co_processor_version_t_size = 17;

		public const int uart_stat_t_tx = 0;
		public const int uart_stat_t_rx = 2;
		public const int uart_stat_t_crc_errors = 4;
		public const int uart_stat_t_overflow = 6;
		public const int uart_stat_t_missed_magic = 8;
		public const int uart_stat_t_resend = 0xa;
		public const int uart_stat_t_size = 12;

		public const int mt_ble_state_t_state = 0;
		public const int mt_ble_state_t_rssi = 1;
		public const int mt_ble_state_t_connection_interval = 2;
		public const int mt_ble_state_t_size = 4;

		public const int debug_state_slave_t_size = 16;
		public const int debug_state_slave_t_ble = 0;
		public const int debug_state_slave_t_uart = 4;

		/// <summary>
		/// Six scan-code bytes (1–6) sit between the modifiers byte and the flags byte;
		/// mt_keyboard_meta_state_t embeds this whole 8-byte record at 0, with row at 8 and col at
		/// 9.
		/// </summary>
		public const int mt_keyboard_state_t_size = 8;
		public const int mt_keyboard_state_t_modifiers = 0;
		public const int mt_keyboard_state_t_scan_codes = 1;
		public const int mt_keyboard_state_t_flags = 7;

		public const int mt_keyboard_meta_state_t_keyboard = 0;
		public const int mt_keyboard_meta_state_t_row = 8;
		public const int mt_keyboard_meta_state_t_col = 9;
		public const int mt_keyboard_meta_state_t_size = 10;

		public const int version_t_size = 2;
		public const int version_t_patch = 0;
		public const int version_t_major_minor = 1;

		/// <summary>
		/// ver at 0 spans the 2 bytes of version_t, which leaves 4 bytes for crc up to the size of
		/// 6.
		/// </summary>
		public const int firmware_version_t_size = 6;
		public const int firmware_version_t_ver = 0;
		public const int firmware_version_t_crc = 2;

		public const int hardware_version_t_size = 2;
		public const int hardware_version_t_rev = 0;
		public const int hardware_version_t_hw = 1;

		public const int hardware_config_t_size = 8;
		public const int hardware_config_t_hardware_version = 0;
		public const int hardware_config_t_hse_tuning = 2;

		/// <summary>
		/// Each text field starts where the one before it ends: name 2 + 32 = 34 (product), 34 + 32
		/// = 66, 66 + 32 = 98, 98 + 32 = 130 (date), 130 + 16 = 146 (time), 146 + 16 = 162 (size).
		/// </summary>
		public const int mt_device_identity_t_name_len = 32;
		public const int mt_device_identity_t_product_len = 32;
		public const int mt_device_identity_t_manufacturer_len = 32;
		public const int mt_device_identity_t_serial_len = 32;
		public const int mt_device_identity_t_date_len = 16;
		public const int mt_device_identity_t_time_len = 16;
		public const int mt_device_identity_t_hardware = 0;
		public const int mt_device_identity_t_name = 2;
		public const int mt_device_identity_t_product = 34;
		public const int mt_device_identity_t_manufacturer = 66;
		public const int mt_device_identity_t_serial = 98;
		public const int mt_device_identity_t_date = 130;
		public const int mt_device_identity_t_time = 146;
		public const int mt_device_identity_t_size = 162;

		public const int bootloader_info_t_version = 0;
		public const int bootloader_info_t_mcu_string = 2;
		public const int bootloader_info_t_flash_size = 18;
		public const int bootloader_info_t_page_size = 22;
		public const int bootloader_info_t_size = 24;

		/// <summary>
		/// fw_version at 2 spans a 6-byte firmware_version_t up to boot_info at 8, and boot_info
		/// spans the 24-byte bootloader_info_t up to crc_app at 32. crc_eeprom at 8 and co_version
		/// at 12 (17 bytes, ending at 29) fall inside that same 8–32 span and read those bytes
		/// another way.
		/// </summary>
		public const int bootloader_device_data_t_hw_version = 0;
		public const int bootloader_device_data_t_fw_version = 2;
		public const int bootloader_device_data_t_boot_info = 8;
		public const int bootloader_device_data_t_crc_app = 32;
		public const int bootloader_device_data_t_crc_boot = 36;
		public const int bootloader_device_data_t_serial = 40;
		public const int bootloader_device_data_t_crc_eeprom = 8;
		public const int bootloader_device_data_t_co_version = 12;
		public const int bootloader_device_data_t_size = 60;

		public const int adc_state_t_size = 10;
		public const int adc_state_t_scroll = 0;
		public const int adc_state_t_battery = 2;
		public const int adc_state_t_left = 4;
		public const int adc_state_t_right = 6;
		public const int adc_state_t_solar = 8;

		/// <summary>
		/// buttons takes 2 bytes, pos takes 8 (2 to 10), center_offset takes 2, and the charge
		/// status takes the last byte, 13 in all.
		/// </summary>
		public const int mt_state_physical_t_size = 13;
		public const int mt_state_physical_t_buttons = 0;
		public const int mt_state_physical_t_pos = 2;
		public const int mt_state_physical_t_center_offset = 10;
		public const int mt_state_physical_t_battery_charge_status = 12;

		public const int mt_state_optical_t_size = 4;
		public const int mt_state_optical_t_iqc = 0;
		public const int mt_state_optical_t_shutter = 1;
		public const int mt_state_optical_t_frame_avg = 2;
		public const int mt_state_optical_t_extra = 3;

		public const int mt_sent_reports_t_size = 16;
		public const int mt_sent_reports_t_mouse = 0;
		public const int mt_sent_reports_t_keyboard = 2;
		public const int mt_sent_reports_t_media_button = 4;
		public const int mt_sent_reports_t_power_button = 6;
		public const int mt_sent_reports_t_mouse_axis = 8;

		/// <summary>
		/// current_speed and target_speed reuse offsets 2 and 3 of args_base and arg, as another
		/// reading of those bytes.
		/// </summary>
		public const int button_state_t_size = 5;
		public const int button_state_t_state = 0;
		public const int button_state_t_cmd_size = 1;
		public const int button_state_t_args_base = 2;
		public const int button_state_t_arg = 3;
		public const int button_state_t_argc = 4;
		public const int button_state_t_current_speed = 2;
		public const int button_state_t_target_speed = 3;

		/// <summary>
		/// After the two 2-byte pcs, the two 5-byte button_state_t records sit at 4 and 9. timeout
		/// and delay take 2 bytes each from 14, then four single bytes from 18 bring the size to
		/// 22.
		/// </summary>
		public const int button_program_t_pc = 0;
		public const int button_program_t_bg_pc = 2;
		public const int button_program_t_state = 4;
		public const int button_program_t_bg_state = 9;
		public const int button_program_t_timeout = 14;
		public const int button_program_t_delay = 16;
		public const int button_program_t_cmd = 18;
		public const int button_program_t_map = 19;
		public const int button_program_t_mapped_by = 20;
		public const int button_program_t_running = 21;
		public const int button_program_t_size = 22;

		/// <summary>
		/// Every name maps to byte 0 or 1 of one 2-byte record, so the record is read as one of
		/// several pairs, such as modifier plus scan_code or button plus alt_button.
		/// </summary>
		public const int mt_eeprom_program_parameters_t_size = 2;
		public const int mt_eeprom_program_parameters_t_entry_point = 0;
		public const int mt_eeprom_program_parameters_t_mouse_button = 0;
		public const int mt_eeprom_program_parameters_t_media_button = 0;
		public const int mt_eeprom_program_parameters_t_channel = 0;
		public const int mt_eeprom_program_parameters_t_speed = 1;
		public const int mt_eeprom_program_parameters_t_button = 0;
		public const int mt_eeprom_program_parameters_t_alt_button = 1;
		public const int mt_eeprom_program_parameters_t_modifier = 0;
		public const int mt_eeprom_program_parameters_t_scan_code = 1;

		public const int mt_eeprom_button_config_t_size = 4;
		public const int mt_eeprom_button_config_t_options = 0;
		public const int mt_eeprom_button_config_t_type = 2;
		public const int mt_eeprom_button_config_t_conditions = 3;

		/// <summary>
		/// Embedded records line up: the 16-byte mt_sent_reports_t ends where running starts, the
		/// 22-byte button_program_t runs from 20 to 42, and the 4-byte button config follows at 42,
		/// leaving 46 to 63 unnamed.
		/// </summary>
		public const int engine_debug_state_t_size = 64;
		public const int engine_debug_state_t_sent_reports = 0;
		public const int engine_debug_state_t_running = 16;
		public const int engine_debug_state_t_program = 20;
		public const int engine_debug_state_t_button_config = 42;

		/// <summary>
		/// remap spans 16 bytes, the same figure as mt_kbd_scan_code_map_size, before 2 modifier
		/// bytes and swap_f_keys at 18.
		/// </summary>
		public const int mt_eeprom_keyboard_t_size = 20;
		public const int mt_eeprom_keyboard_t_remap = 0;
		public const int mt_eeprom_keyboard_t_modifiers = 16;
		public const int mt_eeprom_keyboard_t_swap_f_keys = 18;

		public const int mt_ble_connect_message_t_cmd = 0;
		public const int mt_ble_connect_message_t_channel = 1;
		public const int mt_ble_connect_message_t_security_mode = 2;
		/// <summary>
		/// name at 4 leaves 30 − 4 = 26 bytes, which equals max_device_name_length; security_mode
		/// takes bytes 2 and 3.
		/// </summary>
		public const int mt_ble_connect_message_t_name = 4;
		public const int mt_ble_connect_message_t_size = 30;

		/// <summary>
		/// The bit_pos values are bit indices inside the 4-byte (32-bit) flags word; for example,
		/// mac_mode 6 is tested with (flags &gt;&gt; 6) &amp; 1, mask 0x40. Position 5 has no name.
		/// </summary>
		public const int mt_eeprom_config_user_flags_t_size = 4;

		public const int mt_eeprom_config_user_flags_t_bit_pos_circular_scroll = 0;
		public const int mt_eeprom_config_user_flags_t_bit_pos_invert_axis = 1;
		public const int mt_eeprom_config_user_flags_t_bit_pos_accellerate_mouse = 2;
		public const int mt_eeprom_config_user_flags_t_bit_pos_flip_mouse_buttons = 3;
		public const int mt_eeprom_config_user_flags_t_bit_pos_avoid_edges = 4;
		public const int mt_eeprom_config_user_flags_t_bit_pos_mac_mode = 6;
		public const int mt_eeprom_config_user_flags_t_bit_pos_config_mode_enabled = 7;
		public const int mt_eeprom_config_user_flags_t_bit_pos_visual_feedback = 8;
		public const int mt_eeprom_config_user_flags_t_bit_pos_can_lock_fn_key = 9;
		public const int mt_eeprom_config_user_flags_t_bit_pos_disable_radio = 10;
		public const int mt_eeprom_config_user_flags_t_bit_pos_use_p_axis = 11;
		public const int mt_eeprom_config_user_flags_t_bit_pos_disable_usb = 12;
		public const int mt_eeprom_config_user_flags_t_bit_pos_invert_z_axis = 13;
		public const int mt_eeprom_config_user_flags_t_bit_pos_wheel_enabled = 14;
		public const int mt_eeprom_config_user_flags_t_bit_pos_buzzer_enabled = 15;
		public const int mt_eeprom_config_user_flags_t_bit_pos_device_name_valid = 16;
		public const int mt_eeprom_config_user_flags_t_bit_pos_compensate_click = 17;

		public const int OffsetsLastEntry = 42;
	}
}
