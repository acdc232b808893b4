using LannoVel.Model;
using LannoVel.Model.Device;
using LannoVel.Firmware.Legacy;
using static LannoVel.Firmware.API;

namespace LannoVel.Firmware.Ver10.Blocks
{
	/// <summary>
	/// Text of the short string and the signature: one modifier and one scan code per character,
	/// ended by a zero scan code or by the end of the space.
	/// </summary>
	public static class Strings
	{
		public static string Get(byte[] data, int offset, int max_length)
		{
			var str = "";
			for (var i = 0; i < max_length; i++)
			{
				var mods = data[offset + 2 * i];
				var sc = data[offset + 2 * i + 1];
				// 0xff is unwritten memory.
				if (sc == 0x00 || sc == 0xff)
				{
					break;
				}
				var c = HID.ScanCodeToChar(sc, mods);
				if (c != 0)
				{
					str += c;
				}
			}
			return str;
		}

		/// <summary>
		/// Characters without a scan code are left out; the rest of the space is zeroed and text
		/// beyond max_length is dropped.
		/// </summary>
		public static void Set(byte[] data, int offset, int max_length, string str)
		{
			var pos = 0;
			foreach (var ch in str)
			{
				var (sc, mods) = HID.CharToScanCode(ch);
				if (sc == HID.ScanCode.NO_EVENT || pos == max_length)
				{
					continue;
				}
				data[offset + 2 * pos] = mods;
				data[offset + 2 * pos + 1] = (byte)sc;
				pos++;
			}
			for (; pos < max_length; pos++)
			{
				data[offset + 2 * pos] = 0;
				data[offset + 2 * pos + 1] = 0;
			}
		}
	}

	/// <summary>
	/// A button of the legacy table as a ButtonRepresentation and back. Scroll and zoom speeds are
	/// the firmware defaults, signed by direction.
	/// </summary>
	public static class Buttons
	{
		public static ButtonRepresentation Get(C.Ver10.mt_eeprom_button_config_t btn, legacy_config_t legacy, FirmwareCharacteristics fw)
		{
			switch (btn.command)
			{
				case legacy_commands_t.legacy_command_undefined:
					return ButtonRepresentation.get_program_type_undefined();
				case legacy_commands_t.legacy_command_double_click:
					return ButtonRepresentation.get_program_type_double_click(MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT);
				case legacy_commands_t.legacy_command_cruise_up:
					return ButtonRepresentation.get_program_type_scroll((int)fw.DefaultParameters.program_type_scroll);
				case legacy_commands_t.legacy_command_cruise_down:
					return ButtonRepresentation.get_program_type_scroll(-fw.DefaultParameters.program_type_scroll);
				case legacy_commands_t.legacy_command_press_move:
					return ButtonRepresentation.get_program_type_press_move();
				case legacy_commands_t.legacy_command_zoom_out:
					return ButtonRepresentation.get_program_type_zoom(-fw.DefaultParameters.program_type_zoom);
				case legacy_commands_t.legacy_command_zoom_in:
					return ButtonRepresentation.get_program_type_zoom((int)fw.DefaultParameters.program_type_zoom);
				case legacy_commands_t.legacy_command_short_string:
					return ButtonRepresentation.get_program_type_text_string(legacy.short_string);
				case legacy_commands_t.legacy_command_signature:
					return ButtonRepresentation.get_program_type_text_string(legacy.signature);
				case legacy_commands_t.legacy_command_click_lock:
					return ButtonRepresentation.get_program_type_sticky_click(MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT);
				case legacy_commands_t.legacy_command_switch_screen:
					return ButtonRepresentation.get_program_type_switch_screen();
				case legacy_commands_t.legacy_command_enhance_more:
					return ButtonRepresentation.get_program_type_enhance();
				case legacy_commands_t.legacy_command_media_button:
					return ButtonRepresentation.get_program_type_media_button(btn.parameters);
				case legacy_commands_t.legacy_command_short_cut:
					return ButtonRepresentation.get_program_type_short_cut(btn.modifier, btn.scan_code);
				default:
					// Below the double click bit the command is a set of mouse buttons, which
					// MOUSE_BUTTONS_t shares bit for bit.
					if ((byte)btn.command < (byte)legacy_commands_t.legacy_command_double_click)
					{
						return ButtonRepresentation.get_program_type_button_click((byte)btn.command);
					}
					// Commands with no program type of their own (enhance less, precision,
					// combinations) are kept as they are. Built directly, as the reference programs
					// have no legacy entry.
					return new ButtonRepresentation
					{
						type = ProgramType.program_type_legacy_misc,
						Misc = (byte)btn.command
					};
			}
		}

		/// <summary>
		/// string_command says which of the two strings a text string button uses. Types the
		/// legacy table cannot hold clear the button; parameters are only written where the
		/// command has them.
		/// </summary>
		public static void Set(ref C.Ver10.mt_eeprom_button_config_t btn, ButtonRepresentation rep, legacy_commands_t string_command)
		{
			switch (rep.type)
			{
				case ProgramType.program_type_mouse_pad:
				case ProgramType.program_type_button_click:
					btn.command = (legacy_commands_t)rep.MouseButton;
					break;
				case ProgramType.program_type_double_click:
					btn.command = legacy_commands_t.legacy_command_double_click;
					break;
				case ProgramType.program_type_sticky_click:
					btn.command = legacy_commands_t.legacy_command_click_lock;
					break;
				case ProgramType.program_type_scroll:
					btn.command = rep.Speed < 0 ? legacy_commands_t.legacy_command_cruise_down : legacy_commands_t.legacy_command_cruise_up;
					break;
				case ProgramType.program_type_zoom:
					btn.command = rep.Speed < 0 ? legacy_commands_t.legacy_command_zoom_out : legacy_commands_t.legacy_command_zoom_in;
					break;
				case ProgramType.program_type_press_move:
					btn.command = legacy_commands_t.legacy_command_press_move;
					break;
				case ProgramType.program_type_switch_screen:
					btn.command = legacy_commands_t.legacy_command_switch_screen;
					break;
				case ProgramType.program_type_enhance:
					btn.command = legacy_commands_t.legacy_command_enhance_more;
					break;
				case ProgramType.program_type_text_string:
					btn.command = string_command;
					break;
				case ProgramType.program_type_media_button:
					btn.command = legacy_commands_t.legacy_command_media_button;
					btn.parameters = (ushort)rep.MediaButton;
					break;
				case ProgramType.program_type_short_cut:
					btn.command = legacy_commands_t.legacy_command_short_cut;
					btn.modifier = rep.Mods;
					btn.scan_code = (byte)rep.Char;
					break;
				case ProgramType.program_type_legacy_misc:
					btn.command = (legacy_commands_t)rep.Misc;
					break;
				default:
					btn.command = legacy_commands_t.legacy_command_undefined;
					break;
			}
		}
	}
}
