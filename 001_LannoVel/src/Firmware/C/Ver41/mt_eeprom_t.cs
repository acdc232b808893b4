/*
 * Models the whole Ver41 EEPROM image as its parts and implements IEeprom over them. SetBytes
 * slices the image at fixed offsets: factory config 0, keyboard 32, user config 52, restart
 * counters 60, one four-byte button record per program slot from 64, and 768 program bytes from
 * 256. GetBytes writes the parts back into a caller's buffer at the same offsets. Config merges
 * the factory and user settings into one ConfigArea.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver41
{
    public class mt_eeprom_t: IEeprom
    {
        mt_eeprom_factory_config_t factory_config;
        mt_eeprom_keyboard_t keyboard;
        mt_eeprom_user_config_t user_config;
        mt_eeprom_restart_counters_t restarts;
        mt_eeprom_button_config_t[] buttons;
        /// <summary>
        /// This is the 768-byte program area: the default constructor zero-fills it, and SetBytes
        /// copies it from offsets 256..1023.
        /// </summary>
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
        /// <summary>
        /// Returned through array covariance, so storing a button of some other derived type into
        /// this array throws ArrayTypeMismatchException.
        /// </summary>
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
                // Factory values are gathered first; user_config then adds speed_index to the same
                // ConfigArea.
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
            programs = new byte[768];
        }

        void SetBytes(byte[] data)
        {
            factory_config = new mt_eeprom_factory_config_t(data.Skip(0).ToArray());
            keyboard = new mt_eeprom_keyboard_t(data.Skip(32).ToArray());
            user_config = new mt_eeprom_user_config_t(data.Skip(52).ToArray());
            restarts = new mt_eeprom_restart_counters_t(data.Skip(60).ToArray());
            buttons = new mt_eeprom_button_config_t[(int)program_slots_t.mt_program_slots];
            for (int i = 0; i < (int)program_slots_t.mt_program_slots; i++)
            {
                // Slot i starts at 64 + 4i, so slot 3 starts at 76.
                buttons[i] = new mt_eeprom_button_config_t(data.Skip(64 + i * 4).ToArray());
            }
            programs = data.Skip(256).Take(768).ToArray();
        }

        byte[] GetBytes(byte[] eeprom, bool saveFactorySettings)
        {
            // Without saveFactorySettings, only scale_index is saved from memory. The factory
            // block already in eeprom is decoded, its scale_index is overwritten, and the block is
            // re-encoded, so every other decoded factory field keeps its device value.
            if (saveFactorySettings)
            {
                factory_config.GetBytes().CopyTo(eeprom, 0);
            }
            else // Copy current radio serial in order not to mess with it
            {
                var t = new mt_eeprom_factory_config_t(eeprom.Skip(0).ToArray());
                for(int i=0;i<4;i++)
                {
                    t.scale_index[i] = factory_config.scale_index[i];
                }
                t.GetBytes().CopyTo(eeprom, 0);
            }

            keyboard.GetBytes().CopyTo(eeprom, 32);
            user_config.GetBytes().CopyTo(eeprom, 52);
            restarts.GetBytes().CopyTo(eeprom, 60);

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
