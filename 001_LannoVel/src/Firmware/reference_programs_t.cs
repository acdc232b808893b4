/*
 * Builds byte programs for the device's program engine, one builder per Model.ProgramType, plus a
 * static table that describes each type. Each builder returns a new array of fixed opcodes with
 * argument bytes placed at set indices. Overloads taking an enum or int convert the value and
 * forward to the byte or sbyte form. The static constructor calls each builder once with fixed
 * arguments and stores the result in reference, together with its length, condition flags and
 * param_pos. Several programs end in 0xF1, 0xF2 or 0xF6 rather than mt_program_exit.
 */
using System;
using System.Collections.Generic;

using static LannoVel.Model.HID;

namespace LannoVel.Firmware
{
    public class reference_programs_t
    {
        #region UI compiler
        /// <summary>
        /// Keyed by program type. Entries are set through the indexer, so storing a second entry
        /// for the same type replaces the first rather than throwing as Add would.
        /// </summary>
        public static Dictionary<Model.ProgramType, engine_reference_t> reference;

        private const byte HID_MODIFIER_LEFT_CTRL = 0x01;

        /// <summary>
        /// Always returns true. size is the program length cast to byte, so it is exact only for
        /// programs of up to 255 bytes. param_pos is stored as given and is a byte index into
        /// program.
        /// </summary>
        public static bool createEntry(Model.ProgramType t, byte c, int p, params byte[] a)
        {
            reference[t] = new engine_reference_t
            {
                size = (byte)a.Length,
                type = t,
                conditions = c,
                param_pos = p,
                program = a
            };

            return true;
        }

        /// <summary>
        /// The recorded positions point at argument bytes in the programs built here: 7 is the
        /// button in mouse_pad, 1 is the alt button in edge_scroll_web, 1 is the direction in
        /// scroll, 5 is the steps in zoom and 2 is the speed in fork_static. Builders that take no
        /// argument record 0, and so does shift_functions.
        /// </summary>
        static reference_programs_t()
        {
            reference = new Dictionary<Model.ProgramType, engine_reference_t>();

            var create = new List<bool>();

            // conditions ORs engine_precond_t flags. Eleven entries set both engine_new_function
            // and engine_stop_timeout, ten set only engine_stop_timeout, and the two edge-scroll
            // entries set only engine_new_function.
            create.Add(createEntry(Model.ProgramType.program_type_mouse_pad, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 7,
                                           get_program_type_mouse_pad((byte)0)));

            create.Add(createEntry(Model.ProgramType.program_type_mouse_pad_alt, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 0,
                get_program_type_mouse_pad_alt()));

            create.Add(createEntry(Model.ProgramType.program_type_edge_scroll, (byte)(engine_precond_t.engine_new_function), 0,
                get_program_type_edge_scroll()));

            create.Add(createEntry(Model.ProgramType.program_type_edge_scroll_web, (byte)(engine_precond_t.engine_new_function), 1,
                               get_program_type_edge_scroll_web((byte)0, (byte)0)));

            create.Add(createEntry(Model.ProgramType.program_type_scroll, (byte)(engine_precond_t.engine_stop_timeout), 1,
                                         get_program_type_scroll(0)));

            create.Add(createEntry(Model.ProgramType.program_type_zoom, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 5,
                               get_program_type_zoom(0)));

            create.Add(createEntry(Model.ProgramType.program_type_center, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 0,
                                         get_program_type_center()));

            create.Add(createEntry(Model.ProgramType.program_type_fork_static, (byte)(engine_precond_t.engine_stop_timeout), 2,
                                         get_program_type_fork_static(0)));

            create.Add(createEntry(Model.ProgramType.program_type_fork_dynamic, (byte)(engine_precond_t.engine_stop_timeout), 0,
                                         get_program_type_fork_dynamic()));

            create.Add(createEntry(Model.ProgramType.program_type_button_click, (byte)(engine_precond_t.engine_stop_timeout), 1,
                                         get_program_type_button_click((byte)0)));

            create.Add(createEntry(Model.ProgramType.program_type_double_click, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 2,
                             get_program_type_double_click((byte)0)));

            create.Add(createEntry(Model.ProgramType.program_type_sticky_click, (byte)(engine_precond_t.engine_stop_timeout), 1,
                                         get_program_type_sticky_click((byte)0)));

            create.Add(createEntry(Model.ProgramType.program_type_media_button, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 1,
                                         get_program_type_media_button((LannoVel.Model.HID.MediaButton)0)));

            create.Add(createEntry(Model.ProgramType.program_type_short_cut, (byte)(engine_precond_t.engine_stop_timeout), 1,
                                         get_program_type_short_cut((byte)0, (byte)0)));

            // The text-string entry has no program bytes, so its recorded size is 0.
            create.Add(createEntry(Model.ProgramType.program_type_text_string, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 0,
                                         new byte[] { }));

            create.Add(createEntry(Model.ProgramType.program_type_power, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 0,
                                         get_program_type_power()));

            create.Add(createEntry(Model.ProgramType.program_type_enhance, (byte)(engine_precond_t.engine_stop_timeout), 0,
                                         get_program_type_enhance()));

            create.Add(createEntry(Model.ProgramType.program_type_switch_screen, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 0,
                                         get_program_type_switch_screen()));

            create.Add(createEntry(Model.ProgramType.program_type_press_move, (byte)(engine_precond_t.engine_stop_timeout), 0,
                                         get_program_type_press_move()));

            create.Add(createEntry(Model.ProgramType.program_type_scroll_and_tilt, (byte)(engine_precond_t.engine_stop_timeout), 0,
                                         get_program_type_scroll_and_tilt()));

            create.Add(createEntry(Model.ProgramType.program_type_change_radio_channel, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 1,
                                         get_program_type_change_radio_channel(0)));

            // All eight arguments are mt_button_click. The result is nine bytes: four (0xC0 |
            // click, click) pairs and a closing 0xF2.
            create.Add(createEntry(Model.ProgramType.program_type_shift_functions, (byte)(engine_precond_t.engine_stop_timeout), 0,
                                         get_program_type_shift_functions(mt_button_names_t.mt_button_click,
                                                                          mt_button_names_t.mt_button_click,
                                                                          mt_button_names_t.mt_button_click,
                                                                          mt_button_names_t.mt_button_click,
                                                                          mt_button_names_t.mt_button_click,
                                                                          mt_button_names_t.mt_button_click,
                                                                          mt_button_names_t.mt_button_click,
                                                                          mt_button_names_t.mt_button_click)));
            

            create.Add(createEntry(Model.ProgramType.program_type_setup_static_string, (byte)(engine_precond_t.engine_new_function | engine_precond_t.engine_stop_timeout), 0,
                                         get_program_type_setup_static_string()));

            // conditions is the raw mask 0x3f rather than named flags, and the program is only the
            // exit byte.
            create.Add(createEntry(Model.ProgramType.program_type_undefined, 0x3f, 0,
                                         get_program_type_undefined()));
        }


        /// <summary>
        /// Private and empty, so the class is never instantiated and every member is used
        /// statically.
        /// </summary>
        private reference_programs_t()
        {
        }

        public static byte[] get_program_type_mouse_pad(API.MOUSE_BUTTONS_t get_program_type_mouse_pad_button)
        {
            return get_program_type_mouse_pad((byte)get_program_type_mouse_pad_button);
        }

        /// <summary>
        /// Eleven bytes, with the button at index 7, where the table's param_pos 7 points; 0x11
        /// comes just before it, as in button_click.
        /// </summary>
        public static byte[] get_program_type_mouse_pad(byte get_program_type_mouse_pad_button)
        {
            return new byte[] {
                0xD3,
                0xAE,
                0xF8,
                0x00,
                0x03,
                0xA9,
                0x11,
                get_program_type_mouse_pad_button,
                0xF2,
                0xA9,
                (byte)mt_program_exit_t.mt_program_exit
            };
        }

        /// <summary>
        /// A fixed twelve-byte program in which the exit byte appears twice, at indices 7 and 11.
        /// </summary>
        public static byte[] get_program_type_mouse_pad_alt()
        {
            return new byte[] {
                0x92,
                0,
                3,
                4,
                0x12,
                0x25,
                2,
                (byte)mt_program_exit_t.mt_program_exit,
                0x12,
                0x24,
                2,
                (byte)mt_program_exit_t.mt_program_exit
            };
        }

        public static byte[] get_program_type_edge_scroll()
        {
            return new byte[] {
                0xA5,
                0xF2,
                0x9A,
                0x00,
                0x02,
                0xA6,
                0xF5,
                (byte)mt_program_exit_t.mt_program_exit
            };
        }

        public static byte[] get_program_type_edge_scroll_web(mt_button_names_t button, mt_button_names_t alt_button)
        {
            return get_program_type_edge_scroll_web((byte)button, (byte)alt_button);
        }

        /// <summary>
        /// Index 0 packs the button into the low bits of 0xC0, so button 3 gives 0xC3, and index 1
        /// holds the alt button unchanged. The rest repeats edge_scroll, except that 0x02 becomes
        /// 0x04 and 0xCF is inserted before 0xA6.
        /// </summary>
        public static byte[] get_program_type_edge_scroll_web(byte get_program_type_edge_scroll_web_button, byte get_program_type_edge_scroll_web_alt_button)
        {
            return new byte[] {
                (byte)(0xC0 | get_program_type_edge_scroll_web_button),
                get_program_type_edge_scroll_web_alt_button,
                0xA5,
                0xF2,
                0x9A,
                0x00,
                0x04,
                0xCF,
                0xA6,
                0xF5,
                (byte)mt_program_exit_t.mt_program_exit
            };
        }

        /// <summary>
        /// Narrows the int to sbyte; in an unchecked context, values outside -128..127 wrap, so 200
        /// becomes -56 and is later written as byte 0xC8. The zoom and fork_static int overloads do
        /// the same.
        /// </summary>
        public static byte[] get_program_type_scroll(int dir)
        {
            return get_program_type_scroll((sbyte)dir);
        }

        /// <summary>
        /// The direction is stored at index 1 as a two's-complement byte, so dir -1 gives 82 FF D0
        /// F1. The program ends in 0xF1, not the exit byte.
        /// </summary>
        public static byte[] get_program_type_scroll(sbyte get_program_type_scroll_dir)
        {
            return new byte[] {
                0x82,
                (byte)get_program_type_scroll_dir,
                0xD0,
                0xF1
            };
        }

        public static byte[] get_program_type_zoom(int steps)
        {
            return get_program_type_zoom((sbyte)steps);
        }

        /// <summary>
        /// The step count sits at index 5 between two 0xD2 bytes, so steps -2 becomes 0xFE. The 91
        /// at index 1 is written in decimal, unlike its neighbours.
        /// </summary>
        public static byte[] get_program_type_zoom(sbyte get_program_type_zoom_steps)
        {
            return new byte[] {
                0xB7,
                91,
                0x01,
                0xD2,
                0x82,
                (byte)get_program_type_zoom_steps,
                0xD2,
                0x5A,
                (byte)mt_program_exit_t.mt_program_exit
            };
        }

        public static byte[] get_program_type_center()
        {
            return new byte[] {
                0xA2,
                0xF1
            };
        }

        public static byte[] get_program_type_fork_static(int speed)
        {
            return get_program_type_fork_static((sbyte)speed);
        }

        /// <summary>
        /// The speed goes at index 2, after 0x94 0xA8. fork_dynamic replaces the 0xA8 and speed
        /// pair with a single 0xAE and keeps the remaining bytes.
        /// </summary>
        public static byte[] get_program_type_fork_static(sbyte get_program_type_fork_static_speed)
        {
            return new byte[] {
                0x94,
                0xA8,
                (byte)get_program_type_fork_static_speed,
                0x8C,
                0xFA,
                0x13,
                0xF2,
                (byte)mt_program_exit_t.mt_program_exit
            };
        }

        public static byte[] get_program_type_fork_dynamic()
        {
            return new byte[] {
                0x94,
                0xAE,
                0x8C,
                0xFA,
                0x13,
                0xF2,
                (byte)mt_program_exit_t.mt_program_exit
            };
        }

        public static byte[] get_program_type_button_click(API.MOUSE_BUTTONS_t get_program_type_button_click_button)
        {
            return get_program_type_button_click((byte)get_program_type_button_click_button);
        }

        public static byte[] get_program_type_button_click(byte get_program_type_button_click_button)
        {
            return new byte[] { 0x11, get_program_type_button_click_button, (byte)mt_program_exit_t.mt_program_exit };
        }

        public static byte[] get_program_type_double_click(API.MOUSE_BUTTONS_t get_program_type_double_click_button)
        {
            return get_program_type_double_click((byte)get_program_type_double_click_button);
        }

        /// <summary>
        /// Fills a template. Index 0 becomes 0xB0 for the left button and 0xB1 for any other value,
        /// and the button is written at indices 2 and 4, each after a 0x10. A left double click is
        /// therefore B0 10 L 10 L exit, and param_pos 2 points at the first button byte.
        /// </summary>
        public static byte[] get_program_type_double_click(byte get_program_type_double_click_button)
        {
            var tmp = new byte[] { 0x00, 0x10, 0, 0x10, 0, (byte)mt_program_exit_t.mt_program_exit };
            tmp[0] = (get_program_type_double_click_button == (byte)API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT) ? (byte)0xB0 : (byte)0xB1;
            tmp[2] = get_program_type_double_click_button;
            tmp[4] = get_program_type_double_click_button;

            return tmp;
        }

        public static byte[] get_program_type_sticky_click(API.MOUSE_BUTTONS_t get_program_type_sticky_click_button)
        {
            return get_program_type_sticky_click((byte)get_program_type_sticky_click_button);
        }

        /// <summary>
        /// The button value itself is never written. Left gives B0 58 F2 F3 exit, and every other
        /// button gives the same B1 59 F2 F3 exit.
        /// </summary>
        public static byte[] get_program_type_sticky_click(byte get_program_type_sticky_click_button)
        {
            var tmp = new byte[] { 0x00, 0x00, 0xF2, 0xF3, (byte)mt_program_exit_t.mt_program_exit };
            tmp[0] = (get_program_type_sticky_click_button == (byte)API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT) ? (byte)0xB0 : (byte)0xB1;
            tmp[1] = (get_program_type_sticky_click_button == (byte)API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT) ? (byte)0x58 : (byte)0x59;

            return tmp;
        }

        public static byte[] get_program_type_media_button(MediaButton get_program_type_media_button_button)
        {
            // cross fingers - it is a bit harsh like this
            var a = (UInt16)get_program_type_media_button_button;
            // b is an int that holds the upper byte of the 16-bit value. The program stores the
            // low byte first, so a value of 0x1234 gives 13 34 12 exit; any bits above 16 are
            // dropped by the UInt16 cast.
            var b = (UInt16)get_program_type_media_button_button >> 8;

            return new byte[] { 0x13, (byte)(a & 0xff), (byte)((b) & 0xff), (byte)mt_program_exit_t.mt_program_exit };
        }

        public static byte[] get_program_type_short_cut(byte get_program_type_short_cut_mod, LannoVel.Model.HID.ScanCode get_program_type_short_cut_scan)
        {
            return get_program_type_short_cut(get_program_type_short_cut_mod, (byte)get_program_type_short_cut_scan);
        }

        /// <summary>
        /// Four bytes: 0x30, the modifier byte, the scan code, then the exit byte. With mod 0x01,
        /// the value of HID_MODIFIER_LEFT_CTRL, this gives 30 01 scan exit.
        /// </summary>
        public static byte[] get_program_type_short_cut(byte get_program_type_short_cut_mod, byte get_program_type_short_cut_scan)
        {
            return new byte[] { 0x30, get_program_type_short_cut_mod, get_program_type_short_cut_scan, (byte)mt_program_exit_t.mt_program_exit };
        }

        /// <summary>
        /// A single byte with no exit byte; enhance and press_move are likewise two bytes ending in
        /// 0xF2.
        /// </summary>
        public static byte[] get_program_type_power()
        {
            return new byte[] { 0xF6 };
        }

        public static byte[] get_program_type_enhance()
        {
            return new byte[] { 0xA3, 0xF2 };
        }

        public static byte[] get_program_type_switch_screen()
        {
            return new byte[] { 0xAF, (byte)mt_program_exit_t.mt_program_exit };
        }

        public static byte[] get_program_type_press_move()
        {
            return new byte[] { 0xA5, 0xF2 };
        }

        public static byte[] get_program_type_scroll_and_tilt()
        {
            return new byte[] { 0xA7, 0xF2, (byte)mt_program_exit_t.mt_program_exit };
        }

        public static byte[] get_program_type_change_radio_channel(byte get_program_type_change_radio_channel_channel)
        {
            return new byte[] { 0xFB, get_program_type_change_radio_channel_channel, (byte)mt_program_exit_t.mt_program_exit };
        }

        /// <summary>
        /// Emits one (0xC0 | from[i], to[i]) pair per from entry and closes with 0xF2, so the
        /// length is 2 * from.Count + 1. For example, from {2} and to {5} give C2 05 F2, and an
        /// empty from gives only F2. to must hold at least from.Count items or the list indexer
        /// throws ArgumentOutOfRangeException; extra to items are ignored.
        /// </summary>
        public static byte[] get_program_type_shift_functions(List<mt_button_names_t> from, List<mt_button_names_t> to)
        {
            var tmp = new byte[2 * from.Count + 1];
            
            for (int i = 0; i < from.Count; ++i) {
                tmp[2 * i] = (byte)(0xC0 | (byte)from[i]);
                tmp[2 * i + 1] = (byte)to[i];
            }

            tmp[2 * from.Count] = 0xF2;
            
            return tmp;
        }

        /// <summary>
        /// The parameters alternate from and to, but they are regrouped into one from list and one
        /// to list in order 0..3. The output pairs follow that order, and the result is always nine
        /// bytes.
        /// </summary>
        public static byte[] get_program_type_shift_functions(
            mt_button_names_t get_program_type_shift_functions_from_0, mt_button_names_t get_program_type_shift_functions_to_0,
            mt_button_names_t get_program_type_shift_functions_from_1, mt_button_names_t get_program_type_shift_functions_to_1,
            mt_button_names_t get_program_type_shift_functions_from_2, mt_button_names_t get_program_type_shift_functions_to_2,
            mt_button_names_t get_program_type_shift_functions_from_3, mt_button_names_t get_program_type_shift_functions_to_3
            )
        {
            var from_ = new List<mt_button_names_t>();
            var to_ = new List<mt_button_names_t>();

            from_.Add(get_program_type_shift_functions_from_0);
            from_.Add(get_program_type_shift_functions_from_1);
            from_.Add(get_program_type_shift_functions_from_2);
            from_.Add(get_program_type_shift_functions_from_3);

            to_.Add(get_program_type_shift_functions_to_0);
            to_.Add(get_program_type_shift_functions_to_1);
            to_.Add(get_program_type_shift_functions_to_2);
            to_.Add(get_program_type_shift_functions_to_3);

            return get_program_type_shift_functions(from_, to_);
        }

        public static byte[] get_program_type_undefined()
        {
            return new byte[] { (byte)mt_program_exit_t.mt_program_exit };
        }

        public static byte[] get_program_type_setup_static_string()
        {
            return new byte[] { 0xEF, (byte)mt_program_exit_t.mt_program_exit };
        }

        #endregion
    }
}
