/*
 * Reads and writes a device's configuration EEPROM for this firmware level, adding a long-string
 * region that is fetched and stored through signature commands. Read and Write first let the base
 * class handle the common image. They then move the long-string bytes between the device and the
 * shared deviceEEPROM buffer. Write replaces that buffer with the image it wrote, so a later write
 * sends only changed bytes. The remaining overrides apply string-space and button-action rules to
 * the in-memory config.
 */
namespace LannoVel.Firmware.Ver20
{
    using System;
    using System.Threading;
    using System.Collections.Generic;
    using Model.Device;
    using Type = Model.Device.Type;
    using API = LannoVel.Firmware.API;

    public class Configuration : Ver10.Configuration
    {
        public static IConfiguration Factory(Type type, FirmwareCharacteristics fw)
        {
            return new Configuration(type, fw);
        }
        protected Configuration(Type type, FirmwareCharacteristics fw) : base(type, fw) { }

        public Configuration(Type type, byte[] eeprom, FirmwareCharacteristics fw) : base(type, eeprom, fw)
        { }

        private Model.Protocol.Device.Ver20 ApiV2(IProtocol api)
        {
            return api as Model.Protocol.Device.Ver20;
        }

        public override void Read(IHID hid, IProtocol api, IProgress<double> progress)
        {
            hid.Open();
            try
            {
                Read_(hid, api as Model.Protocol.Device.Ver10, progress);

                Model.Protocol.Device.Ver20 api2 = ApiV2(api);

                for (ushort part_num = 2; part_num <= 3; part_num++)
                {
                    for (ushort offset = 0; offset < LongStringMaxSize;)
                    {
                        // The long-string position is the part number in the high byte, plus
                        // offset, minus twice LongStringMaxSize; only its low byte goes in the
                        // request, while the full value indexes deviceEEPROM.
                        ushort current = (ushort)((part_num << 8 | offset) - 2 * LongStringMaxSize);
                        byte[] cmd = api2.ReadSignature((byte)part_num, (byte)current);
                        hid.Write(cmd);

                        byte[] stat = hid.Read();

                        // A reply counts only when it echoes bytes 5 and 6 of the command;
                        // otherwise offset stays put and the same chunk is requested again.
                        if (api as Model.Protocol.Device.Ver10 == null || (stat[1] == cmd[5] && stat[2] == cmd[6]))
                        {
                            // Each reply carries data from index 3; six bytes are taken, or four
                            // at offset 252.
                            System.Buffer.BlockCopy(stat, 3, deviceEEPROM, LongStringBaseAddress + current, offset == 252 ? 4 : 6);
                            offset += 6;
                        }

                        LannoVel.EventHandler.OnConnectionAction(".");
                    }
                }
            }
            finally
            {
                hid.Close();
            }
            // Rebuilds the config from the filled image once the device is closed.
            CreateConfiguration();
        }

        public override void Write(IHID hid, IProtocol api, IProgress<double> progress)
        {
            byte[] new_config = ConvertToEEPROM();
            Write_(hid, api as Model.Protocol.Device.Ver10, new_config, progress);

            Model.Protocol.Device.Ver20 api2 = ApiV2(api);

            hid.Open();
            try
            {
                // Only bytes that differ from the last read or written image are sent, one byte
                // per command.
                for (ushort i = 0; i < 512; i++)
                {
                    if (new_config[LongStringBaseAddress + i] != deviceEEPROM[LongStringBaseAddress + i])
                    {
                        byte[] buffer = api2.WriteSignature(i, new_config[LongStringBaseAddress + i]);
                        hid.Write(buffer);
                    }
                    System.Threading.Thread.Sleep(0);
                }
            }
            finally
            {
                hid.Close();
            }
            // Later Write calls compare against this image.
            deviceEEPROM = new_config;
        }

        public override int GetFreeStringSpace(mt_button_names_t name)
        {
            int used = 0;
            foreach (var kvp in config.buttons)
            {
                if (kvp.Key != name && kvp.Value.type == Model.ProgramType.program_type_text_string)
                {
                    if (used < kvp.Value.String.Length)
                    { used = kvp.Value.String.Length; }
                }
            }

            // This button may use the long size only while every other text string fits in the
            // short size, so two long strings never coexist; another string longer than
            // ShortStringMaxSize limits this one to ShortStringMaxSize.
            return used <= ShortStringMaxSize ? LongStringMaxSize : ShortStringMaxSize;
        }

        public override int GetStringLength(mt_button_names_t name, string str)
        {
            return str.Length;
        }

        /// <summary>
        /// Returns null when the change is allowed, otherwise an error key.
        /// </summary>
        public override string CanChangeAction(mt_button_names_t name, Model.ProgramType type)
        {
            if (!config.buttons.ContainsKey(name))
                return null;
            if (config.buttons[name].type == type)
                return null;

            int strings = 0;
            bool click_found = false;
            foreach (KeyValuePair<mt_button_names_t, Model.ButtonRepresentation> entry in config.buttons)
            {
                if (entry.Key == name)
                    continue;

                switch (entry.Value.type)
                {
                    case Model.ProgramType.program_type_mouse_pad:
                    case Model.ProgramType.program_type_button_click:
                        click_found |= entry.Value.MouseButton == API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT;
                        break;
                    case Model.ProgramType.program_type_text_string:
                        strings++;
                        break;
                }
            }

            // Two other text strings already exist, so a third is refused.
            if (strings == 2 && type == Model.ProgramType.program_type_text_string)
                return "CanChangeErrorToManyStrings";

            // Some other button must still give a left click, through a click or mouse-pad action.
            if (click_found)
                return null;

            return "CanChangeErrorNoLeftClick";
        }
    }
}
