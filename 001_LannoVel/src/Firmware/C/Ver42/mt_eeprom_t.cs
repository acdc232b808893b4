/*
 * Models the Ver42 EEPROM image as its parts and implements IEeprom over them, alongside
 * debug_state_t, which splits a debug snapshot into per-subsystem states. SetBytes slices the
 * image: factory config 0, user config 32, keyboard 42, restart counters 62, one four-byte button
 * record per program slot from 64, and 768 program bytes from 256. GetBytes writes the parts back
 * into the caller's buffer at the same offsets. Config merges the factory and user settings into
 * one ConfigArea.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver42
{
    public class debug_state_extra_t
    {
        public UInt16 adjusted;
        public debug_state_extra_t(byte[] data)
        {
            adjusted = BitConverter.ToUInt16(data, 0);
        }
        public debug_state_extra_t(int val)
        {
            // Any positive val sets adjusted to 5000; zero or a negative val leaves it 0.
            if (val > 0)
            {
                adjusted = 5000;
            }
        }
        public debug_state_extra_t():this(0)
        { }
    }

    public class debug_state_t
    {
        public adc_state_t adc;
        public uart_stat_t uart;
        public mt_state_physical_t physical;
        public mt_keyboard_meta_state_t keyboard;
        public mt_eeprom_restart_counters_t restarts;
        public mt_state_optical_t optical;
        public debug_state_extra_t extra;

        public debug_state_t(byte[] data)
        {
            // Offsets follow from the field widths: uart at 0 + 2*5 = 10, keyboard at 10 + 2*6 =
            // 22, physical at 22 + 2*5 = 32, then restarts at 45, optical at 47 and extra at 51.
            adc = new adc_state_t(data.Skip(0).ToArray());

            uart = new uart_stat_t(data.Skip(0+sizeof(UInt16)*5).ToArray());
            keyboard = new mt_keyboard_meta_state_t(data.Skip(10+sizeof(UInt16)*6).ToArray());
            physical = new mt_state_physical_t(data.Skip(22 + sizeof(UInt16) * 5).ToArray());

            restarts = new mt_eeprom_restart_counters_t(data.Skip(45).ToArray());
            optical = new mt_state_optical_t(data.Skip(47).ToArray());

            extra = new debug_state_extra_t(data.Skip(51).ToArray());
        }
        /// <summary>
        /// Each part gets the same val, so debug_state_t() passes 0 throughout and a positive val
        /// reaches the parts' own int constructors.
        /// </summary>
        public debug_state_t(int val)
        {
            adc = new adc_state_t(val);
            uart = new uart_stat_t(val);
            keyboard = new mt_keyboard_meta_state_t(val);
            physical = new mt_state_physical_t(val);
            optical = new mt_state_optical_t(val);
            extra = new debug_state_extra_t(val);
        }
        public debug_state_t():this(0)
        {

        }
    }

    public class mt_eeprom_t: IEeprom
    {
        mt_eeprom_factory_config_t factory_config;
        mt_eeprom_keyboard_t keyboard;
        mt_eeprom_user_config_t user_config;
        mt_eeprom_restart_counters_t restarts;
        mt_eeprom_button_config_t[] buttons;
        byte[] programs;

        byte[] IEeprom.Programs => programs;

        byte[] IEeprom.GetEEPROM(byte[] eeprom, bool saveFactorySettings)
        {
            return GetBytes(eeprom, saveFactorySettings);
        }

        UInt32 IEeprom.Flags
        {
            get
            {
                return user_config.flags.data;
            }
            set
            {
                user_config.flags.data = value;
            }
        }
        LannoVel.Firmware.C.mt_eeprom_button_config_t[] IEeprom.Buttons
        {
            get
            {
                return buttons;
            }
        }
        mt_eeprom_keyboard_t IEeprom.Keyboard
        {
            get
            {
                return keyboard;
            }
        }
        ConfigArea IEeprom.Config
        {
            get
            {
                // Factory values are gathered first; user_config.Get then adds its fields to the
                // result.
                return user_config.Get(factory_config.Config);
            }
            set
            {
                factory_config.Config = value;
                user_config.Set(value);
            }
        }

        public mt_eeprom_t(byte[] data)
        {
            SetBytes(data);
        }

        public mt_eeprom_t()
        {
            factory_config = new mt_eeprom_factory_config_t();
            keyboard = new mt_eeprom_keyboard_t();
            user_config = new mt_eeprom_user_config_t();
            restarts = new mt_eeprom_restart_counters_t();
            buttons = new mt_eeprom_button_config_t[(int)program_slots_t.mt_program_slots];
            for (int i = 0; i < (int)program_slots_t.mt_program_slots; i++)
            {
                buttons[i] = new mt_eeprom_button_config_t();
            }
            // Here the program area defaults to 0xff in all 768 bytes, the same padding value the
            // blocks use for bytes that have no field.
            programs = Enumerable.Repeat((byte)0xff, 768).ToArray();
        }

        void SetBytes(byte[] data)
        {
            // The factory constructor throws InvalidEEprom unless byte 2 holds version 4.2, so
            // loading fails before any other part is read.
            factory_config = new mt_eeprom_factory_config_t(data.Skip(0).ToArray());
            keyboard = new mt_eeprom_keyboard_t(data.Skip(42).ToArray());
            user_config = new mt_eeprom_user_config_t(data.Skip(32).ToArray());
            restarts = new mt_eeprom_restart_counters_t(data.Skip(62).ToArray());
            buttons = new mt_eeprom_button_config_t[(int)program_slots_t.mt_program_slots];
            for (int i = 0; i < (int)program_slots_t.mt_program_slots; i++)
            {
                // Slot i starts at 64 + 4i, so slot 2 starts at 72.
                buttons[i] = new mt_eeprom_button_config_t(data.Skip(64 + i * 4).ToArray());
            }
            programs = data.Skip(256).Take(768).ToArray();
        }

        byte[] GetBytes(byte[] eeprom, bool saveFactorySettings)
        {
            // Without saveFactorySettings, the factory block already in eeprom is decoded and
            // re-encoded, so no in-memory factory value is saved. Bytes without a field become
            // 0xff, and byte 2 is rewritten as 4.2.0. This path also throws InvalidEEprom if the
            // buffer's factory block is not version 4.2.
            if (saveFactorySettings)
            {
                factory_config.GetBytes().CopyTo(eeprom, 0);
            }
            else // Copy current radio serial in order not to mess with it
            {
                var t = new mt_eeprom_factory_config_t(eeprom.Skip(0).ToArray());
                t.GetBytes().CopyTo(eeprom, 0);
            }

            keyboard.GetBytes().CopyTo(eeprom, 42);
            user_config.GetBytes().CopyTo(eeprom, 32);
            restarts.GetBytes().CopyTo(eeprom, 62);

            for (int i = 0; i < (int)program_slots_t.mt_program_slots; i++)
            {
                buttons[i].GetBytes().CopyTo(eeprom, 64 + i * 4);
            }

            // eeprom must hold at least 256 + programs.Length bytes, which is 1024 for a full
            // image, or CopyTo throws.
            programs.CopyTo(eeprom, 256);

            return eeprom;
        }
    }
}
