/*
 * Decodes and re-encodes a 32-byte factory block that carries a version in byte 2, and maps it to
 * ConfigArea. The byte constructor rejects a block whose version is not 4.2, reads usbrcosc,
 * radio_sn and fork_speed, and hands offset slices to five sub-blocks. GetBytes writes the same
 * layout over a 0xff-filled buffer. Config gathers the plain fields and lets each sub-block fill
 * its part. Both the Config setter and GetBytes reset version to 4.2.0 through CreateVersion.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using static LannoVel.Exception.Marshal;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver42
{
    public class mt_eeprom_factory_config_t
    {
        /// <summary>
        /// Not public, so XmlSerializer skips it; it is only read from byte 2 or rebuilt by
        /// CreateVersion.
        /// </summary>
        version_t version;
        [DefaultValue(0)]
        public UInt16 usbrcosc;
        [XmlIgnore]
        public UInt32 radio_sn;
        readonly mt_eeprom_ble_factory_config_t ble;
        readonly mt_eeprom_keyboard_factory_config_t keyboard;
        readonly mt_eeprom_media_factory_config_t media;
        readonly mt_eeprom_mouse_factory_config_t mouse;
        readonly mt_eeprom_adc_factory_config_t adc;
        [DefaultValue(0)]
        public byte fork_speed;

        void CreateVersion()
        { 
            version = new version_t(4, 2, 0);
        }

        public ConfigArea Config
        {
            get
            {
                ConfigArea result = new ConfigArea
                {
                    usbrcosc = this.usbrcosc,
                    fork_speed = this.fork_speed,
                    radio_sn = this.radio_sn
                };

                ble.Get(result);
                keyboard.Get(result);
                media.Get(result);
                mouse.Get(result);
                adc.Get(result);

                return result;
            }
            set
            {
                CreateVersion();

                usbrcosc = value.usbrcosc;
                fork_speed = value.fork_speed;
                radio_sn = value.radio_sn;

                ble.Set(value);
                keyboard.Set(value);
                media.Set(value);
                mouse.Set(value);
                adc.Set(value);
            }
        }

        public mt_eeprom_factory_config_t(byte[] eeprom)
        {
            version = new version_t(eeprom[2]);
            // Only major and minor are checked, and the third part of the version is not. A
            // mismatch throws InvalidEEprom before any other field is read.
            if (version.major != 4 || version.minor != 2)
            {
                throw new InvalidEEprom("Version of eeprom is not as expected");
            }

            usbrcosc = BitConverter.ToUInt16(eeprom, 0);
            fork_speed = eeprom[30];
            radio_sn = BitConverter.ToUInt32(eeprom, 4);


            // Slice offsets are ble 4, keyboard 8, mouse 10, media 16 and adc 18; each slice runs
            // to the end of eeprom.
            ble = new mt_eeprom_ble_factory_config_t(eeprom.Skip(4).ToArray());
            keyboard = new mt_eeprom_keyboard_factory_config_t(eeprom.Skip(8).ToArray());
            media = new mt_eeprom_media_factory_config_t(eeprom.Skip(16).ToArray());
            mouse = new mt_eeprom_mouse_factory_config_t(eeprom.Skip(10).ToArray());
            adc = new mt_eeprom_adc_factory_config_t(eeprom.Skip(18).ToArray());
        }
        public mt_eeprom_factory_config_t()
        {
            CreateVersion();
            ble = new mt_eeprom_ble_factory_config_t();
            keyboard = new mt_eeprom_keyboard_factory_config_t();
            media = new mt_eeprom_media_factory_config_t();
            mouse = new mt_eeprom_mouse_factory_config_t();
            adc = new mt_eeprom_adc_factory_config_t();
        }

        public byte[] GetBytes()
        {
            CreateVersion();

            byte[] result = Enumerable.Repeat((byte)0xff, 32).ToArray();

            // Only the upper eight bits of version.ToUShort() are stored; byte 3 stays 0xff.
            result[2] = (byte)(version.ToUShort() >> 8);
            BitConverter.GetBytes(usbrcosc).CopyTo(result, 0);
            result[30] = fork_speed;

            ble.GetBytes().CopyTo(result, 4);
            keyboard.GetBytes().CopyTo(result, 8);
            media.GetBytes().CopyTo(result, 16);
            // The six mouse bytes fill 10..15 and the two media bytes fill 16..17, so adc starts
            // at 18.
            mouse.GetBytes().CopyTo(result, 10);
            adc.GetBytes().CopyTo(result, 18);

            return result;
        }

        /// <summary>
        /// XML carries radio_sn only as this string, under the radio_sn element, because the
        /// numeric field is XmlIgnore.
        /// </summary>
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
