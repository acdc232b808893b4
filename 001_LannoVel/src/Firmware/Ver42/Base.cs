/*
 * Translates between a device's raw EEPROM image (a button table plus a program byte area) and the
 * editable Configuration model for this firmware family. CreateConfiguration reads flags, config,
 * keyboard remap, device name and each defined button into the model; ConvertToEEPROM writes the
 * model back and returns how many program bytes it used; GetProgramSize predicts the program bytes
 * one button will need. Both directions share one layout: the program area starts with 0xFF, an
 * optional zero-terminated UTF-8 device name follows from offset 1, and buttons with
 * variable-length data point into the rest through EntryPoint. Each button's condition byte holds
 * a start part in its low six bits and a stop part in its top two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LannoVel.Firmware.C;
using LannoVel.Model;

namespace LannoVel.Firmware.Ver42
{
    /// <summary>
    /// All members are static and work only on the objects passed to them, so the class holds no
    /// state between calls.
    /// </summary>
    public class Base
    {
        /// <summary>
        /// Returns the program-area bytes a button needs beyond its table entry. This is zero for
        /// every listed type and for any type not listed, a length from Ver4x.Base.GetStringLength
        /// for text, and 2 * From.Count + 1 for shift functions. That last value is two bytes per
        /// mapping plus the end byte that CreateConfiguration stops on, so three mappings take 7
        /// bytes.
        /// </summary>
        static public int GetProgramSize(LannoVel.Model.ButtonRepresentation btn)
        {
            int size = 0;
            switch (btn.type)
            {
                case ProgramType.program_type_undefined:
                case ProgramType.program_type_legacy_short_string:
                case ProgramType.program_type_legacy_signature:
                case ProgramType.program_type_legacy_misc:
                case ProgramType.program_type_mouse_pad:
                case ProgramType.program_type_mouse_pad_alt:
                case ProgramType.program_type_edge_scroll:
                case ProgramType.program_type_edge_scroll_web:
                case ProgramType.program_type_scroll:
                case ProgramType.program_type_zoom:
                case ProgramType.program_type_center:
                case ProgramType.program_type_fork_static:
                case ProgramType.program_type_fork_dynamic:
                case ProgramType.program_type_button_click:
                case ProgramType.program_type_double_click:
                case ProgramType.program_type_sticky_click:
                case ProgramType.program_type_media_button:
                case ProgramType.program_type_short_cut:
                case ProgramType.program_type_mt_keys_1:
                case ProgramType.program_type_mt_keys_2:
                case ProgramType.program_type_mt_keys_3:
                case ProgramType.program_type_user_defined_0:
                case ProgramType.program_type_user_defined_1:
                case ProgramType.program_type_user_defined_2:
                case ProgramType.program_type_user_defined_3:
                case ProgramType.program_type_switch_screen:
                    break;
                case ProgramType.program_type_text_string:
                    // The button name passed is always mt_button_undefined, so only btn.String
                    // changes the result.
                    size = Ver4x.Base.GetStringLength(mt_button_names_t.mt_button_undefined,
                                                      btn.String);
                    break;
                case ProgramType.program_type_shift_functions:
                    size = 2 * btn.From.Count + 1;
                    break;
                default:
                    break;
            }
            return size;
        }
        /// <summary>
        /// Fills config from eeprom and returns the same eeprom object, so the decoded result lives
        /// in config. Entries are read through b[(int)i] for every button below mt_n_buttons, and
        /// each must be the Ver42 button type for the field reads below to work.
        /// </summary>
        static public IEeprom CreateConfiguration(IEeprom eeprom, LannoVel.Model.Configuration config, LannoVel.Model.Device.FirmwareCharacteristics FW)
        {
            var b = eeprom.Buttons;
            var p = eeprom.Programs;

            // device_name_valid, read just below, comes from config.flags right after its data is
            // set here.
            config.flags.data = eeprom.Flags;
            config.config = eeprom.Config;

            if (FW.MT_HAS_KEYBOARD)
            {
                mt_eeprom_keyboard_t kb = eeprom.Keyboard;

                // Copies the remap table entry by entry, so config.keyboard.remap has to hold at
                // least mt_kbd_scan_code_map_size entries.
                for (int i = 0; i < (int)program_slots_t.mt_kbd_scan_code_map_size; i++)
                {
                    config.keyboard.remap[i] = kb.remap[i];
                }

                config.keyboard.modifiers = kb.modifiers;
                config.keyboard.swap_f_keys = kb.swap_f_keys;
            }

            if (config.flags.device_name_valid)
            {
                int name_len = 0;
                // Scans from offset 1, after the leading 0xFF, until it finds a zero byte or
                // reaches max_device_name_length bytes; for 0xFF 'A' 'B' 0 the loop stops with
                // name_len 2 and the name becomes "AB".
                while (p[name_len + 1] != 0 && name_len < Offsets.max_device_name_length)
                {
                    name_len++;
                }
                config.device_name = Encoding.UTF8.GetString(p, 1, name_len);
                // An empty name clears the flag, so a set flag over a zero byte at offset 1 reads
                // back as no name.
                config.flags.device_name_valid = (config.device_name.Length != 0);
            }

            // Buttons run from mt_button_click up to, but not including, mt_n_buttons; undefined
            // entries and types missing from reference_programs_t.reference are skipped and never
            // reach config.buttons.
            for (mt_button_names_t i = mt_button_names_t.mt_button_click; i < mt_button_names_t.mt_n_buttons; i++)
            {
                ProgramType type = b[(int)i].type;
                if (type != ProgramType.program_type_undefined)
                {
                    ButtonRepresentation rep = ButtonRepresentation.get_program_type_undefined();
                    // Splits the condition byte: cond keeps bits 0 to 5 and stop keeps bits 6 and
                    // 7, so 0x42 gives cond 0x02 and stop 0x40.
                    uint cond = b[(int)i].condition & 0b00111111u;
                    uint stop = b[(int)i].condition & 0b11000000u;

                    if (reference_programs_t.reference.ContainsKey(type))
                    {
                        // The as cast gives the Ver42 view whose MouseButton, Speed, EntryPoint
                        // and other fields the cases below read.
                        LannoVel.Firmware.C.Ver42.mt_eeprom_button_config_t btn = b[(int)i] as LannoVel.Firmware.C.Ver42.mt_eeprom_button_config_t;
                        switch (type)
                        {
                            case ProgramType.program_type_mouse_pad:
                                rep = ButtonRepresentation.get_program_type_mouse_pad(btn.MouseButton);
                                break;
                            case ProgramType.program_type_double_click:
                                rep = ButtonRepresentation.get_program_type_double_click(btn.MouseButton);
                                break;
                            case ProgramType.program_type_button_click:
                                rep = ButtonRepresentation.get_program_type_button_click(btn.MouseButton);
                                break;
                            case ProgramType.program_type_sticky_click:
                                rep = ButtonRepresentation.get_program_type_sticky_click(btn.MouseButton);
                                break;
                            case ProgramType.program_type_mouse_pad_alt:
                                rep = ButtonRepresentation.get_program_type_mouse_pad_alt();
                                break;
                            case ProgramType.program_type_center:
                                rep = ButtonRepresentation.get_program_type_center();
                                break;
                            case ProgramType.program_type_fork_dynamic:
                                rep = ButtonRepresentation.get_program_type_fork_dynamic();
                                break;
                            case ProgramType.program_type_power:
                                rep = ButtonRepresentation.get_program_type_power();
                                break;
                            case ProgramType.program_type_enhance:
                                rep = ButtonRepresentation.get_program_type_enhance();
                                break;
                            case ProgramType.program_type_press_move:
                                rep = ButtonRepresentation.get_program_type_press_move();
                                break;
                            case ProgramType.program_type_edge_scroll:
                                // Edge scroll settings are stored once on config.EdgeScroll, not
                                // per button. start_allways is true when bit 1 of cond is clear,
                                // and while_moving is true when bit 6 is set, so condition 0x42
                                // gives false and true. If both edge scroll types appear, the
                                // later button in the loop sets the final values.
                                config.EdgeScroll.start_allways = ((cond & 0b00000010) == 0);
                                config.EdgeScroll.while_moving = (stop & 0b01000000) != 0;
                                rep = ButtonRepresentation.get_program_type_edge_scroll();
                                break;
                            case ProgramType.program_type_edge_scroll_web:
                                {
                                    config.EdgeScroll.start_allways = ((cond & 0b00000010) == 0);
                                    config.EdgeScroll.while_moving = (stop & 0b01000000) != 0;

                                    rep = ButtonRepresentation.get_program_type_edge_scroll_web(btn.Button, btn.AltButton);

                                    break;
                                }
                            case ProgramType.program_type_zoom:
                                rep = ButtonRepresentation.get_program_type_zoom(btn.Speed);
                                break;
                            case ProgramType.program_type_scroll:
                                rep = ButtonRepresentation.get_program_type_scroll(btn.Speed);
                                break;
                            case ProgramType.program_type_scroll_and_tilt:
                                rep = ButtonRepresentation.get_program_type_scroll_and_tilt();
                                break;
                            case ProgramType.program_type_fork_static:
                                rep = ButtonRepresentation.get_program_type_fork_static(btn.Speed);
                                break;
                            case ProgramType.program_type_change_radio_channel:
                                rep = ButtonRepresentation.get_program_type_change_radio_channel(btn.Channel);
                                break;
                            case ProgramType.program_type_media_button:
                                rep = ButtonRepresentation.get_program_type_media_button(btn.MediaButton);
                                break;
                            case ProgramType.program_type_short_cut:
                                rep = ButtonRepresentation.get_program_type_short_cut(btn.Modifier, btn.ScanCode);
                                break;
                            case ProgramType.program_type_shift_functions:
                                {
                                    rep = ButtonRepresentation.get_program_type_shift_functions(i);

                                    rep.From = new List<mt_button_names_t>();
                                    rep.To = new List<mt_button_names_t>();

                                    int index = 0;
                                    var ep = btn.EntryPoint;
                                    // Reads two-byte records from EntryPoint: the low nibble of
                                    // the first byte is the source button and the whole second
                                    // byte is the destination. Reading stops at the first byte
                                    // whose high nibble is 0xF, so 0x02 0x05 0xF0 yields one
                                    // mapping, button 2 to button 5.
                                    while ((p[ep + index] & 0xf0) != 0xf0)
                                    {
                                        try
                                        {
                                            int from = p[ep + index] & 0x0F;
                                            byte to = p[ep + index + 1];

                                            // Enum.Parse on the numeric text returns the enum
                                            // value with that number; any exception while reading
                                            // a record is logged and ends the list, keeping the
                                            // records already read.
                                            mt_button_names_t source = (mt_button_names_t)Enum.Parse(typeof(mt_button_names_t), from.ToString());
                                            mt_button_names_t destination = (mt_button_names_t)Enum.Parse(typeof(mt_button_names_t), to.ToString());

                                            rep.From.Add(source);
                                            rep.To.Add(destination);
                                            index += 2;
                                        }
                                        catch (System.Exception ex)
                                        {
                                            LannoVel.Utils.PrintException(ex, true, true);
                                            break;
                                        }
                                    }
                                    break;
                                }
                            case ProgramType.program_type_setup_static_string:
                                rep = ButtonRepresentation.get_program_type_setup_static_string();
                                break;
                            case ProgramType.program_type_switch_screen:
                                rep = ButtonRepresentation.get_program_type_switch_screen();
                                break;
                            case ProgramType.program_type_text_string:
                                {
                                    string str = "";
                                    int index = 0;
                                    var ep = btn.EntryPoint;
                                    // Decodes records until a 0xFF header. A header with high
                                    // nibble 3 is followed by a modifier byte. A low nibble of 0xF
                                    // means the scan-code count sits in the next byte; otherwise
                                    // the low nibble is the count. The scan codes come after that.
                                    while (p[ep + index] != 0xff)
                                    {
                                        int offset = 1;
                                        byte modifiers;
                                        if ((p[ep + index] & 0xf0) == 0x30)
                                        {
                                            modifiers = p[ep + index + offset]; offset++;
                                        }
                                        else
                                        {
                                            modifiers = 0;
                                        }

                                        byte num_of_scancodes;
                                        if ((p[ep + index] & 0x0f) == 0x0f)
                                        {
                                            num_of_scancodes = p[ep + index + offset]; offset++;
                                        }
                                        else
                                        {
                                            num_of_scancodes = (byte)(p[ep + index] & 0x0f);
                                        }

                                        for (int k = 0; k < num_of_scancodes; k++)
                                        {
                                            char ch = HID.ScanCodeToChar(p[ep + index + offset + k], modifiers);
                                            // Scan codes with no character for these modifiers
                                            // come back as '\0' and are dropped from the string.
                                            if (ch != '\0')
                                            {
                                                str += ch.ToString();
                                            }
                                        }
                                        // Header 0x32, modifier 0x02 and two scan codes give
                                        // offset 2 and count 2, so index moves on by 4; header
                                        // 0x3F with modifier and count byte 20 moves it on by 23.
                                        index += offset + num_of_scancodes;
                                    }
                                    rep = ButtonRepresentation.get_program_type_text_string(str);
                                }
                                break;
                            case ProgramType.program_type_undefined:
                            case ProgramType.program_type_legacy_short_string:
                            case ProgramType.program_type_legacy_signature:
                            case ProgramType.program_type_legacy_misc:
                            default:
                                break;
                        }
                        // For a reference type the switch does not decode, rep is still the
                        // undefined representation made above, and it is stored under the button
                        // as that.
                        if (type != ProgramType.program_type_undefined)
                        {
                            config.buttons.Add(i, rep);
                        }
                    }
                }
            }
            // The eeprom is returned as passed in; this method only reads from it.
            return eeprom;
        }

        /// <summary>
        /// Writes config into eeprom and returns the next free program-area offset, which is also
        /// the count of program bytes used, including the leading 0xFF; with no name and one 5-byte
        /// text program it returns 6. A program that would run past FW.EEPROM.ProgramAreaSize
        /// raises InvalidButton, leaving eeprom holding everything written before that button.
        /// </summary>
        static public ushort ConvertToEEPROM(IEeprom eeprom, LannoVel.Model.Configuration config, LannoVel.Model.Device.FirmwareCharacteristics FW)
        {
            var b = eeprom.Buttons;
            var p = eeprom.Programs;

            eeprom.Config = config.config;
            eeprom.Flags = config.flags.data;

            // Keyboard data is written only when MT_HAS_KEYBOARD is set, the same condition the
            // read side uses.
            if (FW.MT_HAS_KEYBOARD)
            {
                mt_eeprom_keyboard_t kb = eeprom.Keyboard;

                for (int i = 0; i < (int)program_slots_t.mt_kbd_scan_code_map_size; i++)
                {
                    kb.remap[i] = config.keyboard.remap[i];
                }
                kb.modifiers = config.keyboard.modifiers;
                kb.swap_f_keys = config.keyboard.swap_f_keys;
            }

            ushort ep = 0;

            for (mt_button_names_t i = mt_button_names_t.mt_button_click; i < mt_button_names_t.mt_n_buttons; i++)
            {
                // Clears type, options and condition for every button first, so buttons missing
                // from config.buttons end up with type zero; EntryPoint and the other fields keep
                // their earlier values.
                b[(int)i].options = 0;
                b[(int)i].type = 0;
                b[(int)i].condition = 0;
            }

            // Offset 0 always gets 0xFF, and any name starts at offset 1, where
            // CreateConfiguration looks for it.
            p[ep] = 0xff;
            ep++;

            if (config.flags.device_name_valid)
            {
                // The name is written as UTF-8 bytes plus a zero terminator: "AB" fills offsets 1
                // and 2, puts 0 at 3 and leaves ep at 4.
                var bytes = Encoding.UTF8.GetBytes(config.device_name);
                Buffer.BlockCopy(bytes, 0, p, ep, bytes.Length);
                ep += (ushort)bytes.Length;
                p[ep] = 0;
                ep++;
            }

            for (mt_button_names_t i = mt_button_names_t.mt_button_click; i < mt_button_names_t.mt_n_buttons; i++)
            {
                if (config.buttons.ContainsKey(i))
                {
                    var rep = config.buttons[i];
                    var type = rep.type;
                    // start and stop come from the representation and are replaced only for the
                    // edge scroll types below.
                    var start = rep.start;
                    var stop = rep.stop;

                    LannoVel.Firmware.C.Ver42.mt_eeprom_button_config_t btn = b[(int)i] as LannoVel.Firmware.C.Ver42.mt_eeprom_button_config_t;
                    byte[] program = null;

                    switch (type)
                    {
                        // legacy_misc is turned into undefined, so the write step below skips it
                        // and its button keeps the cleared entry.
                        case ProgramType.program_type_legacy_misc:
                            type = ProgramType.program_type_undefined;
                            break;
                        case ProgramType.program_type_edge_scroll:
                            // Rebuilds start and stop from the shared EdgeScroll settings, the
                            // reverse of how CreateConfiguration decodes them; every edge scroll
                            // button gets the same pair.
                            start = config.EdgeScroll.start_allways ? button_start_conditions_t.button_type_start_always : button_start_conditions_t.button_type_mouse_no_move;
                            stop = config.EdgeScroll.while_moving ? button_stop_conditions_t.button_type_run_to_end : button_stop_conditions_t.button_type_follow_physical;
                            break;
                        case ProgramType.program_type_edge_scroll_web:
                            start = config.EdgeScroll.start_allways ? button_start_conditions_t.button_type_start_always : button_start_conditions_t.button_type_mouse_no_move;
                            stop = config.EdgeScroll.while_moving ? button_stop_conditions_t.button_type_run_to_end : button_stop_conditions_t.button_type_follow_physical;
                            btn.Button = rep.Button;
                            btn.AltButton = rep.AltButton;
                            break;
                        case ProgramType.program_type_mouse_pad:
                        case ProgramType.program_type_button_click:
                        case ProgramType.program_type_double_click:
                        case ProgramType.program_type_sticky_click:
                            btn.MouseButton = rep.MouseButton;
                            break;
                        case ProgramType.program_type_scroll:
                        case ProgramType.program_type_zoom:
                        case ProgramType.program_type_fork_static:
                            btn.Speed = rep.Speed;
                            break;
                        case ProgramType.program_type_media_button:
                            btn.MediaButton = rep.MediaButton;
                            break;
                        case ProgramType.program_type_shift_functions:
                            // Only shift functions and text strings produce program bytes; the
                            // other cases store their data in the Ver42 button fields and leave
                            // program null.
                            program = reference_programs_t.get_program_type_shift_functions(rep.From, rep.To);
                            break;
                        case ProgramType.program_type_short_cut:
                            btn.Modifier = rep.Mods;
                            btn.ScanCode = rep.Char;
                            break;
                        case ProgramType.program_type_text_string:
                            program = Ver4x.Base.ConvertStringToEeprom(rep.String).ToArray();
                            break;
                        case ProgramType.program_type_change_radio_channel:
                            btn.Channel = rep.Channel;
                            break;
                        case ProgramType.program_type_undefined:
                        case ProgramType.program_type_legacy_short_string:
                        case ProgramType.program_type_legacy_signature:
                            break;
                        default:
                            break;
                    }
                    if (type != ProgramType.program_type_undefined)
                    {
                        if (program != null)
                        {
                            // Checked before anything is copied: at ep 100, a 30-byte program
                            // against a 128-byte area gives 130, which throws.
                            if (ep + (ushort)program.Length > FW.EEPROM.ProgramAreaSize)
                            {
                                throw (new Exception.Configuration.InvalidButton($"Program memory full"));
                            }
                            // EntryPoint is set only for buttons with program bytes, and programs
                            // are packed back to back in button order.
                            btn.EntryPoint = ep;
                            for (int pi = 0; pi < program.Length; pi++)
                            {
                                p[ep + pi] = program[pi];
                            }
                            ep += (ushort)program.Length;
                        }
                        // Start and stop are ORed into one condition byte, which
                        // CreateConfiguration splits again with the 0b00111111 and 0b11000000
                        // masks.
                        btn.condition = (byte)((byte)start | (byte)stop);
                        btn.type = type;
                    }
                }
            }

            return ep;
        }
    }
}
