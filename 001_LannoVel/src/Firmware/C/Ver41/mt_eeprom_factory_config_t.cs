/*
 * Decodes and re-encodes the 32-byte factory block at the start of the EEPROM image and maps it to
 * ConfigArea. The byte constructor reads the plain fields at fixed offsets and hands offset slices
 * to four sub-blocks, and GetBytes writes the same layout over a 0xff-filled buffer. Config
 * gathers the plain fields and lets each sub-block fill its part, and its setter spreads a
 * ConfigArea back the same way.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver41
{
    public class mt_eeprom_factory_config_t
    {
        [DefaultValue(0)]
        public UInt16 usbrcosc;
        [DefaultValue(0)]
        public UInt16 scroll_threshold;
        [DefaultValue(0)]
        public UInt16 click_threshold;
        [DefaultValue(0)]
        public UInt16 low_bat_limit;
        /// <summary>
        /// Four entries are expected: Config and GetBytes index or copy exactly four, and the byte
        /// constructor takes bytes 16..19.
        /// </summary>
        [XmlArrayItem("value")]
        public byte[] scale_index;
        /// <summary>
        /// Kept out of XML as a number; RadioSN writes it under the radio_sn element as a string
        /// instead.
        /// </summary>
        [XmlIgnore]
        public UInt32 radio_sn;
        [DefaultValue(0)]
        public byte fork_speed;

        /// <summary>
        /// Private, so XmlSerializer skips these; they reach the outside only through Config and
        /// GetBytes.
        /// </summary>
        readonly mt_eeprom_ble_factory_config_t ble;
        readonly mt_eeprom_keyboard_factory_config_t keyboard;
        readonly mt_eeprom_media_factory_config_t media;
        readonly mt_eeprom_mouse_factory_config_t mouse;

        public ConfigArea Config
        {
            get
            {
                ConfigArea result = new ConfigArea
                {
                    usbrcosc = this.usbrcosc,
                    scroll_threshold = this.scroll_threshold,
                    click_threshold = this.click_threshold,
                    low_bat_limit = this.low_bat_limit,
                    fork_speed = this.fork_speed,
                    radio_sn = this.radio_sn
                };

                for (int i = 0; i < 4; i++)
                {
                    result.scale_index[i] = scale_index[i];
                }

                ble.Get(result);
                keyboard.Get(result);
                media.Get(result);
                mouse.Get(result);

                return result;
            }
            set
            {
                usbrcosc = value.usbrcosc;
                scroll_threshold = value.scroll_threshold;
                click_threshold = value.click_threshold;
                low_bat_limit = value.low_bat_limit;
                fork_speed = value.fork_speed;

                for (int i = 0; i < 4; i++)
                {
                    scale_index[i] = value.scale_index[i];
                }

                radio_sn = value.radio_sn;

                ble.Set(value);
                keyboard.Set(value);
                media.Set(value);
                mouse.Set(value);
            }
        }

        public mt_eeprom_factory_config_t(byte[] eeprom)
        {
            // Offsets read here: usbrcosc 0..1, radio_sn 4..7, scroll 8..9, click 10..11, low
            // battery 12..13, scale 16..19, fork speed 30. eeprom needs at least 31 bytes or an
            // index throws.
            usbrcosc = BitConverter.ToUInt16(eeprom, 0);
            scroll_threshold = BitConverter.ToUInt16(eeprom, 8);
            click_threshold = BitConverter.ToUInt16(eeprom, 10);
            low_bat_limit = BitConverter.ToUInt16(eeprom, 12);
            scale_index = eeprom.Skip(16).Take(4).ToArray();
            fork_speed = eeprom[30];
            radio_sn = BitConverter.ToUInt32(eeprom, 4);

            // Each slice runs from the block's offset to the end of the array; each sub-block
            // reads only its first few bytes.
            ble = new mt_eeprom_ble_factory_config_t(eeprom.Skip(4).ToArray());
            keyboard = new mt_eeprom_keyboard_factory_config_t(eeprom.Skip(20).ToArray());
            media = new mt_eeprom_media_factory_config_t(eeprom.Skip(22).ToArray());
            mouse = new mt_eeprom_mouse_factory_config_t(eeprom.Skip(24).ToArray());
        }

        public mt_eeprom_factory_config_t()
        {
            scale_index = new byte[4];
            ble = new mt_eeprom_ble_factory_config_t();
            keyboard = new mt_eeprom_keyboard_factory_config_t();
            media = new mt_eeprom_media_factory_config_t();
            mouse = new mt_eeprom_mouse_factory_config_t();
        }

        public byte[] GetBytes()
        {
            // Example: bytes 2, 3, 14, 15 and 31 have no writer and stay 0xff, while ble fills
            // 4..7, keyboard 20..21, media 22..23 and mouse 24..29.
            byte[] result = Enumerable.Repeat((byte)0xff, 32).ToArray();

            BitConverter.GetBytes(usbrcosc).CopyTo(result, 0);
            BitConverter.GetBytes(scroll_threshold).CopyTo(result, 8);
            BitConverter.GetBytes(click_threshold).CopyTo(result, 10);
            BitConverter.GetBytes(low_bat_limit).CopyTo(result, 12);
            scale_index.CopyTo(result, 16);
            result[30] = fork_speed;

            ble.GetBytes().CopyTo(result, 4);
            keyboard.GetBytes().CopyTo(result, 20);
            media.GetBytes().CopyTo(result, 22);
            mouse.GetBytes().CopyTo(result, 24);

            return result;
        }

        [DefaultValue("")]
        [XmlElement("radio_sn")]
        public string RadioSN
        {
            get
            {
                return Firmware.Ver10.Configuration.MakeRadioString(radio_sn);
            }
            set
            {
                radio_sn = Firmware.Ver10.Configuration.ConvertFromRadioString(value);
            }
        }
    }
}
