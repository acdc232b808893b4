
/*
 * Converts between a device EEPROM image and the editable Configuration model, in both directions.
 * The image has a flags field, a config field, an optional keyboard block and a per-button table;
 * each table entry holds a program type, a condition byte and an offset into a shared program byte
 * area. CreateConfiguration reads the image into the model: flags, config, keyboard remap, the
 * device name stored at the start of the program area, and then one decoded ButtonRepresentation
 * per defined button. ConvertToEEPROM goes the other way: it clears the button table, writes a
 * marker byte and the null-terminated name, then appends each button's program bytes one after
 * another and returns the number of bytes used. The Configuration class wires these static helpers
 * into the generic Ver4x base using the Ver40 EEPROM layout.
 */
using System;
using System.Text;
using System.Collections.Generic;

using LannoVel.Firmware;
using LannoVel.Model;
using LannoVel.Model.Protocol.Device;
using LannoVel.Model.Device;
using static LannoVel.Exception.Configuration;
using static LannoVel.Exception.Marshal;
using Microsoft.AppCenter.Crashes;

namespace LannoVel.Firmware.Ver40
{
    public class Base
    {
        /// <summary>
        /// Starts from the fixed size in the reference program table, which throws
        /// KeyNotFoundException for a type missing from that table. Two types are variable-length:
        /// text strings are measured by the Ver4x string helper, and shift functions take 1 byte
        /// plus 2 per pair, so 3 From entries give 1 + 6 = 7 bytes.
        /// </summary>
        public static int GetProgramSize(ButtonRepresentation btn)
        {
            int size = reference_programs_t.reference[btn.type].size;

            switch (btn.type)
            {
                case ProgramType.program_type_text_string:
                    size = Ver4x.Base.GetStringLength(mt_button_names_t.mt_button_undefined, btn.String); break;
                case ProgramType.program_type_shift_functions:
                    size = 1 + 2 * btn.From.Count; break;
                default:
                    break;
            }
            return size;
        }

        /// <summary>
        /// Fills config from the image and returns the same eeprom object it was given.
        /// config.buttons must not already hold any name decoded here, because Dictionary.Add
        /// throws on a duplicate key.
        /// </summary>
        public static IEeprom CreateConfiguration(IEeprom eeprom, Model.Configuration config, FirmwareCharacteristics FW)
        {
            C.mt_eeprom_button_config_t[] eeprom_buttons = eeprom.Buttons;
            byte[] eeprom_programs = eeprom.Programs;

            config.flags.data = eeprom.Flags;
            config.config = eeprom.Config;

            if (FW.MT_HAS_KEYBOARD)
            {
                C.mt_eeprom_keyboard_t eeprom_keyboard = eeprom.Keyboard;

                // Copies exactly mt_kbd_scan_code_map_size entries, so both remap arrays must be
                // at least that long.
                for (var i = 0; i < (int)program_slots_t.mt_kbd_scan_code_map_size; i++)
                {
                    config.keyboard.remap[i] = eeprom_keyboard.remap[i];
                }

                config.keyboard.modifiers = eeprom_keyboard.modifiers;
                config.keyboard.swap_f_keys = eeprom_keyboard.swap_f_keys;
            }

            // The name starts at program byte 1, because ConvertToEEPROM puts a 0xFF marker at
            // byte 0. Reading stops at a 0x00 byte or at max_device_name_length. For example, FF
            // 41 42 00 gives length 2 and the name "AB". An empty result clears the valid flag.
            if (config.flags.device_name_valid)
            {
                var name_length = 0;

                for (; eeprom_programs[name_length + 1] != 0x00 && name_length < Offsets.max_device_name_length; name_length++) ;
                config.device_name = Encoding.UTF8.GetString(eeprom_programs, 1, name_length);
                config.flags.device_name_valid = (config.device_name.Length > 0);
            }

            // setting
            for (mt_button_names_t name = mt_button_names_t.mt_button_click;
                 name < mt_button_names_t.mt_n_buttons; name++)
            {
                // Walks every button index from mt_button_click up to mt_n_buttons. Entries whose
                // type is undefined get no representation in config.buttons.
                ProgramType program_type = eeprom_buttons[(int)name].type;
                if (program_type != ProgramType.program_type_undefined)
                {
                    ButtonRepresentation btn = ButtonRepresentation.get_program_type_undefined();

                    // The condition byte packs start in its low 6 bits and stop in its top 2 bits,
                    // left unshifted to match the start | stop packing in ConvertToEEPROM. For
                    // example, 0x42 gives start 0x02 and stop 0x40.
                    uint start = (uint)eeprom_buttons[(int)name].condition & 0x3F;
                    uint stop = (uint)eeprom_buttons[(int)name].condition & 0xC0;
                    // options is the byte offset of this button's program inside the program area,
                    // as recorded by ConvertToEEPROM.
                    ushort option = eeprom_buttons[(int)name].options;

                    // Types missing from the reference table are skipped entirely. param_pos is
                    // where the type's parameter byte sits, relative to the start of its program.
                    if (reference_programs_t.reference.ContainsKey(program_type))
                    {
                        int param_pos = reference_programs_t.reference[program_type].param_pos;

                        switch (program_type)
                        {
                            case ProgramType.program_type_mouse_pad:
                                {
                                    // Single-parameter types read one byte at option + param_pos
                                    // and pass it to the matching factory.
                                    btn = ButtonRepresentation.get_program_type_mouse_pad(eeprom_programs[option + param_pos]); break;
                                }
                            case ProgramType.program_type_double_click:
                                {
                                    btn = ButtonRepresentation.get_program_type_double_click(eeprom_programs[option + param_pos]); break;
                                }
                            case ProgramType.program_type_button_click:
                                {
                                    btn = ButtonRepresentation.get_program_type_button_click(eeprom_programs[option + param_pos]); break;
                                }
                            case ProgramType.program_type_sticky_click:
                                {
                                    // A parameter byte of 'X' means the left button; any other
                                    // value means the right.
                                    btn = ButtonRepresentation.get_program_type_sticky_click(eeprom_programs[option + param_pos] == 'X' ? API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT : API.MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT); break;
                                }
                            case ProgramType.program_type_mouse_pad_alt:
                                {
                                    btn = ButtonRepresentation.get_program_type_mouse_pad_alt(); break;
                                }
                            case ProgramType.program_type_center:
                                {
                                    btn = ButtonRepresentation.get_program_type_center(); break;
                                }
                            case ProgramType.program_type_fork_dynamic:
                                {
                                    btn = ButtonRepresentation.get_program_type_fork_dynamic(); break;
                                }
                            case ProgramType.program_type_power:
                                {
                                    btn = ButtonRepresentation.get_program_type_power(); break;
                                }
                            case ProgramType.program_type_enhance:
                                {
                                    btn = ButtonRepresentation.get_program_type_enhance(); break;
                                }
                            case ProgramType.program_type_press_move:
                                {
                                    btn = ButtonRepresentation.get_program_type_press_move(); break;
                                }
                            case ProgramType.program_type_edge_scroll:
                                {
                                    // The edge-scroll settings are global in config.EdgeScroll and
                                    // are rebuilt from the condition bits. Start bit 0x02 clear
                                    // means start always, and stop bit 0x40 set means while
                                    // moving. If several buttons carry edge-scroll types, the last
                                    // one decoded sets these values.
                                    config.EdgeScroll.start_allways = (start & 0x02) == 0x00;
                                    config.EdgeScroll.while_moving = (stop & 0x40) != 0x00;
                                    btn = ButtonRepresentation.get_program_type_edge_scroll();
                                    break;
                                }
                            case ProgramType.program_type_edge_scroll_web:
                                {
                                    config.EdgeScroll.start_allways = (start & 0x02) == 0x00;
                                    config.EdgeScroll.while_moving = (stop & 0x40) != 0x00;
                                    // The first button name comes from the low nibble of the
                                    // program's first byte, and the second from the parameter
                                    // byte.
                                    btn = ButtonRepresentation.get_program_type_edge_scroll_web((mt_button_names_t)(eeprom_programs[option + 0] & 0x0F), (mt_button_names_t)(eeprom_programs[option + param_pos]));
                                    break;
                                }
                            case ProgramType.program_type_zoom:
                                {
                                    btn = ButtonRepresentation.get_program_type_zoom(eeprom_programs[option + param_pos]); break;
                                }
                            case ProgramType.program_type_scroll:
                                {
                                    btn = ButtonRepresentation.get_program_type_scroll(eeprom_programs[option + param_pos]); break;
                                }
                            case ProgramType.program_type_scroll_and_tilt:
                                {
                                    btn = ButtonRepresentation.get_program_type_scroll_and_tilt(); break;
                                }
                            case ProgramType.program_type_fork_static:
                                {
                                    btn = ButtonRepresentation.get_program_type_fork_static(eeprom_programs[option + param_pos]); break;
                                }
                            case ProgramType.program_type_change_radio_channel:
                                {
                                    btn = ButtonRepresentation.get_program_type_change_radio_channel(eeprom_programs[option + param_pos]); break;
                                }
                            case ProgramType.program_type_media_button:
                                {
                                    // Combines two bytes high byte first: for example, 0x00 then
                                    // 0xE9 give 0x00E9.
                                    btn = ButtonRepresentation.get_program_type_media_button(((eeprom_programs[option + param_pos]) << 8 | eeprom_programs[option + param_pos + 1])); break;
                                }
                            case ProgramType.program_type_short_cut:
                                {
                                    // The two consecutive bytes at the parameter position are
                                    // passed in order as the factory's two arguments.
                                    btn = ButtonRepresentation.get_program_type_short_cut(eeprom_programs[option + param_pos], eeprom_programs[option + param_pos + 1]); break;
                                }
                            case ProgramType.program_type_shift_functions:
                                {
                                    btn = ButtonRepresentation.get_program_type_shift_functions(name);
                                    btn.From = new List<mt_button_names_t>();
                                    btn.To = new List<mt_button_names_t>();

                                    // Reads 2-byte pairs for as long as a pair's first byte has
                                    // the high nibble 0xC. That byte's low nibble is the source
                                    // button, and the next byte is the target. For example, C2 05
                                    // C3 07 00 gives From [2, 3] and To [5, 7], and the scan stops
                                    // at the 00.
                                    for (var i = 0; (eeprom_programs[option + param_pos + i] & 0xF0) == 0xC0; i += 2)
                                    {
                                        mt_button_names_t from = (mt_button_names_t)(eeprom_programs[option + param_pos + i] & 0x0F);
                                        mt_button_names_t to = (mt_button_names_t)(eeprom_programs[option + param_pos + i + 1]);
                                        btn.From.Add(from);
                                        btn.To.Add(to);
                                    }

                                    break;
                                }
                            case ProgramType.program_type_setup_static_string:
                                {
                                    btn = ButtonRepresentation.get_program_type_setup_static_string(); break;
                                }
                            case ProgramType.program_type_switch_screen:
                                {
                                    btn = ButtonRepresentation.get_program_type_switch_screen(); break;
                                }
                            case ProgramType.program_type_text_string:
                                {
                                    string str = "";

                                    // A text program is a run of records. The header's high nibble
                                    // 0x3 means a modifier byte follows; 0x4 means modifier 0; any
                                    // other value ends the string. The low nibble is the scan-code
                                    // count unless it is 0xF, in which case the next byte holds
                                    // the count. For example, 42 h i decodes 2 codes with modifier
                                    // 0.
                                    for (var i = 0;;)
                                    {
                                        // offset counts the header plus any modifier byte and any
                                        // explicit length byte, so it points at the first scan
                                        // code.
                                        var offset = 1;
                                        byte mod;
                                        if ((eeprom_programs[option + i] & 0xF0) == 0x30)
                                        {
                                            mod = eeprom_programs[option + i + offset];
                                            offset++;
                                        }
                                        else if ((eeprom_programs[option + i] & 0xF0) == 0x40)
                                        {
                                            mod = 0x00;
                                        }
                                        else
                                        {
                                            break;
                                        }

                                        byte length;
                                        if ((eeprom_programs[option + i] & 0x0F) == 0x0F)
                                        {
                                            length = eeprom_programs[option + i + offset];
                                            offset++;
                                        }
                                        else
                                        {
                                            length = (byte)(eeprom_programs[option + i] & 0x0F);
                                        }

                                        for (var charOffset = 0; charOffset < length; charOffset++)
                                        {
                                            // Scan codes that map to character 0 are dropped, so
                                            // the decoded string can be shorter than the stored
                                            // count.
                                            char c = HID.ScanCodeToChar(eeprom_programs[option + i + offset + charOffset], mod);
                                            if (c != 0)
                                            {
                                                str += c;
                                            }
                                        }

                                        // Moves to the next record header, just past this record's
                                        // scan codes.
                                        i += offset + length;

                                    }
                                    btn = ButtonRepresentation.get_program_type_text_string(str); break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                        if (program_type != ProgramType.program_type_undefined)
                        {
                            // A type that reaches here but is not handled by the switch is still
                            // added, as the undefined placeholder created before the switch.
                            config.buttons.Add(name, btn);
                        }
                    }
                }
            }
            return eeprom;
        }

        /// <summary>
        /// Rebuilds the button table and the program area from config and returns the offset just
        /// past the last byte written, which equals the number of program bytes used.
        /// </summary>
        public static ushort ConvertToEEPROM(IEeprom eeprom, Model.Configuration config, FirmwareCharacteristics FW)
        {
            C.mt_eeprom_button_config_t[] eeprom_buttons = eeprom.Buttons;
            byte[] eeprom_programs = eeprom.Programs;

            eeprom.Config = config.config;
            eeprom.Flags = config.flags.data;

            if (FW.MT_HAS_KEYBOARD)
            {
                C.mt_eeprom_keyboard_t eeprom_keyboard = eeprom.Keyboard;

                for (var i = 0; i < (int)program_slots_t.mt_kbd_scan_code_map_size; i++)
                {
                    eeprom_keyboard.remap[i] = config.keyboard.remap[i];
                }

                eeprom_keyboard.modifiers = config.keyboard.modifiers;
                eeprom_keyboard.swap_f_keys = config.keyboard.swap_f_keys;
            }

            // This is the running write position in the program area. Each program is placed at
            // the current value, which is then moved past it.
            ushort program_address_offset = 0;
            for (mt_button_names_t name = mt_button_names_t.mt_button_click;
                 name < mt_button_names_t.mt_n_buttons; name++)
            {
                // Clears every entry first, so buttons absent from config.buttons end up
                // undefined, with offset 0 and condition 0.
                eeprom_buttons[(int)name].options = 0x00;
                eeprom_buttons[(int)name].type = ProgramType.program_type_undefined;
                eeprom_buttons[(int)name].condition = 0;
            }

            // Byte 0 gets the 0xFF marker, and the name follows from byte 1, where
            // CreateConfiguration looks for it. For example, the name "AB" writes FF 41 42 00 and
            // leaves the offset at 4.
            eeprom_programs[program_address_offset++] = 0xFF;
            if (config.flags.device_name_valid)
            {
                byte[] deviceNameBytes = Encoding.UTF8.GetBytes(config.device_name);
                Buffer.BlockCopy(deviceNameBytes, 0, eeprom_programs, program_address_offset, deviceNameBytes.Length);
                program_address_offset += (ushort)deviceNameBytes.Length;
                eeprom_programs[program_address_offset++] = 0x00;
            }

            // program setup
            for (mt_button_names_t name = mt_button_names_t.mt_button_click;
                name < mt_button_names_t.mt_n_buttons; name++)
            {

                if (config.buttons.ContainsKey(name))
                {
                    ButtonRepresentation btn = config.buttons[name];
                    ProgramType program_type = btn.type;
                    button_start_conditions_t start = btn.start;
                    button_stop_conditions_t stop = btn.stop;

                    // Starts from the reference table's fixed program, which throws for an unknown
                    // type. The switch below swaps in a program built from the button's own
                    // parameters.
                    byte[] program = reference_programs_t.reference[program_type].program;

                    switch (program_type)
                    {
                        case ProgramType.program_type_legacy_misc:
                            // Legacy misc buttons keep the reference program but are stored with
                            // type value 0.
                            program_type = 0; break;
                        case ProgramType.program_type_switch_screen:
                            program = reference_programs_t.get_program_type_switch_screen(); break;
                        case ProgramType.program_type_edge_scroll:
                            // Edge-scroll start and stop come from the shared config.EdgeScroll
                            // settings rather than from the button, mirroring how
                            // CreateConfiguration reads them back.
                            start = config.EdgeScroll.start_allways ? button_start_conditions_t.button_type_start_always : button_start_conditions_t.button_type_mouse_no_move;
                            stop = config.EdgeScroll.while_moving ? button_stop_conditions_t.button_type_run_to_end : button_stop_conditions_t.button_type_follow_physical;
                            break;
                        case ProgramType.program_type_edge_scroll_web:
                            {
                                start = config.EdgeScroll.start_allways ? button_start_conditions_t.button_type_start_always : button_start_conditions_t.button_type_mouse_no_move;
                                stop = config.EdgeScroll.while_moving ? button_stop_conditions_t.button_type_run_to_end : button_stop_conditions_t.button_type_follow_physical;
                                // The first button argument is always mt_button_click here; only
                                // the target button comes from the representation.
                                program = reference_programs_t.get_program_type_edge_scroll_web(mt_button_names_t.mt_button_click, btn.Button);
                                break;
                            }
                        case ProgramType.program_type_double_click:
                            program = reference_programs_t.get_program_type_double_click(btn.MouseButton); break;
                        case ProgramType.program_type_sticky_click:
                            program = reference_programs_t.get_program_type_sticky_click(btn.MouseButton); break;
                        case ProgramType.program_type_mouse_pad:
                            program = reference_programs_t.get_program_type_mouse_pad(btn.MouseButton); break;
                        case ProgramType.program_type_button_click:
                            program = reference_programs_t.get_program_type_button_click(btn.MouseButton); break;
                        case ProgramType.program_type_zoom:
                            program = reference_programs_t.get_program_type_zoom(btn.Speed); break;
                        case ProgramType.program_type_scroll:
                            program = reference_programs_t.get_program_type_scroll(btn.Speed); break;
                        case ProgramType.program_type_scroll_and_tilt:
                            program = reference_programs_t.get_program_type_scroll_and_tilt(); break;
                        case ProgramType.program_type_fork_static:
                            program = reference_programs_t.get_program_type_fork_static(btn.Speed); break;
                        case ProgramType.program_type_media_button:
                            program = reference_programs_t.get_program_type_media_button(btn.MediaButton); break;
                        case ProgramType.program_type_shift_functions:
                            program = reference_programs_t.get_program_type_shift_functions(btn.From, btn.To); break;
                        case ProgramType.program_type_short_cut:
                            program = reference_programs_t.get_program_type_short_cut(btn.Mods, btn.Char); break;
                        case ProgramType.program_type_text_string:
                            // The text is encoded by the shared Ver4x helper into the record
                            // format decoded above.
                            program = Ver4x.Base.ConvertStringToEeprom(btn.String).ToArray(); break;
                        case ProgramType.program_type_change_radio_channel:
                            program = reference_programs_t.get_program_type_change_radio_channel(btn.Channel); break;
                        default:
                            break;
                    }

                    if (program_type != ProgramType.program_type_undefined)
                    {

                        // Throws InvalidButton before writing a program that would go past
                        // FW.EEPROM.Size. For example, offset 500 plus 20 bytes exceeds a size of
                        // 512. Buttons already written stay in the arrays.
                        if (program_address_offset + program.Length > FW.EEPROM.Size)
                        {
                            throw new InvalidButton("Program memory full");
                        }

                        for (var i = 0; i < program.Length; i++)
                        {
                            eeprom_programs[program_address_offset + i] = program[i];
                        }

                        // The button records its program's start offset, the start and stop bits
                        // OR-ed into one condition byte, and its type.
                        eeprom_buttons[(int)name].options = program_address_offset;
                        eeprom_buttons[(int)name].condition = (byte)((byte)start | (byte)stop);
                        eeprom_buttons[(int)name].type = program_type;

                        program_address_offset += (ushort)program.Length;
                    }
                }
            }
            return program_address_offset;
        }
    }

    /// <summary>
    /// Plugs the shared Base helpers into the Ver4x configuration base for the Ver40 EEPROM layout.
    /// </summary>
    public class Configuration : Ver4x.Configuration<Model.Protocol.Device.Ver40>
    {
        /// <summary>
        /// The device type argument is ignored; only the firmware characteristics are used.
        /// </summary>
        public static IConfiguration Factory(LannoVel.Model.Device.Type type, FirmwareCharacteristics fw)
        {
            return new Configuration(fw);
        }

        protected Configuration(FirmwareCharacteristics fw) : base(fw)
        {
        }

        public override int GetProgramSize(ButtonRepresentation btn)
        {
            return Base.GetProgramSize(btn);
        }

        /// <summary>
        /// Parses the device buffer in the Ver40 layout and fills the inherited config.
        /// </summary>
        protected override IEeprom CreateConfiguration_()
        {
            return Base.CreateConfiguration(new C.Ver40.mt_eeprom_t(deviceEEPROM), config, FW);
        }

        /// <summary>
        /// Writes config into a fresh Ver40 view of the device buffer and records the byte count
        /// that Base.ConvertToEEPROM returns as current_eeprom_usage.
        /// </summary>
        protected override IEeprom ConvertToEEPROM_()
        {
            IEeprom ret = new C.Ver40.mt_eeprom_t(deviceEEPROM);
            current_eeprom_usage = Base.ConvertToEEPROM(ret, config, FW);
            return ret;
        }
    }
}
