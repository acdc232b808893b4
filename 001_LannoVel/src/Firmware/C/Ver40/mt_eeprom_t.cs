/*
 * Converts between a flat EEPROM byte image and typed sections, and back again. The layout is a
 * 32-byte config area at offset 0, the keyboard section at 32, the restart counters at 52, one
 * 4-byte button config per program slot from 56, and 768 bytes of program storage at 256.
 * mt_eeprom_t.SetBytes slices the image and passes each section's bytes to that section's byte
 * constructor. GetBytes writes the sections back at the same offsets into a buffer the caller
 * supplies. The config section also copies its values to and from the shared ConfigArea model,
 * which is how IEeprom exposes it.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Text;
using LannoVel.Firmware;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;
using System.Collections.Generic;
using static LannoVel.Firmware.API;
using AppCenter = Microsoft.AppCenter.AppCenter;
using LannoVel.Config;
using LannoVel.Firmware.Ver10;
using static LannoVel.Config.Firmware;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver40
{
	public class mt_eeprom_config_t
	{
		[DefaultValue(0)]
		public UInt16 usbrcosc;
		[XmlIgnore]
		public UInt32 radio_sn;
		[DefaultValue(0)]
		public UInt16 scroll_threshold;
		[DefaultValue(0)]
		public UInt16 click_threshold;
		[DefaultValue(0)]
		public UInt16 low_bat_limit;
		[DefaultValue(0)]
		public byte radio_channel;
		[DefaultValue(0)]
		public byte inhibit_mouse_move_tmo;
		[XmlArrayItem("value")]
		public byte[] scale_index;		//[MT_BLE_HID_UI_SCALE_TBL_SIZE];
		[DefaultValue(0)]
		public byte kbd_light_level;
		[DefaultValue(0)]
		public byte keyboard_delay;
		[DefaultValue(0)]
		public byte mouse_button_delay;
		[DefaultValue(0)]
		public byte media_button_delay;
		[DefaultValue(0)]
		public byte mouse_move_delay;
		[DefaultValue(0)]
		public byte mouse_move_threshold;
		[DefaultValue(0)]
		public byte mouse_speed_threshold; 
		[DefaultValue(0)]
		public byte fork_speed;
		[XmlArrayItem("value")]
		public byte[] speed_index;   //[MT_BLE_HID_UI_SPEED_TBL_SIZE];
		public mt_eeprom_config_user_flags_t flags;

		/// <summary>
		/// ConfigArea has no flags, so flags are not part of this exchange. security_mode is never
		/// copied, so it keeps ConfigArea's default on get and is ignored on set. Arrays are copied
		/// element by element for 2 speed and 4 scale entries, so both sides need at least those
		/// lengths.
		/// </summary>
		public ConfigArea Config
		{
			get
			{
				var result = new ConfigArea
				{
					usbrcosc = usbrcosc,
					radio_sn = radio_sn,
					scroll_threshold = scroll_threshold,
					click_threshold = click_threshold,
					low_bat_limit = low_bat_limit,
					radio_channel = radio_channel,
					inhibit_mouse_move_tmo = inhibit_mouse_move_tmo,
					kbd_light_level = kbd_light_level,
					keyboard_delay = keyboard_delay,
					mouse_button_delay = mouse_button_delay,
					media_button_delay = media_button_delay,
					mouse_move_delay = mouse_move_delay,
					mouse_move_threshold = mouse_move_threshold,
					mouse_speed_threshold = mouse_speed_threshold,
					fork_speed = fork_speed
				};

				for (int i = 0; i < 2; i++)
				{
					result.speed_index[i] = speed_index[i];
				}
				for (int i = 0; i < 4; i++)
				{
					result.scale_index[i] = scale_index[i];
				}

				return result;
			}
			// Writes into the existing speed_index and scale_index arrays rather than replacing
			// them, so those arrays keep their identity.
			set
			{
				usbrcosc = value.usbrcosc;
				radio_sn = value.radio_sn;
				scroll_threshold = value.scroll_threshold;
				click_threshold = value.click_threshold;
				low_bat_limit = value.low_bat_limit;
				radio_channel = value.radio_channel;
				inhibit_mouse_move_tmo = value.inhibit_mouse_move_tmo;
				kbd_light_level = value.kbd_light_level;
				keyboard_delay = value.keyboard_delay;
				mouse_button_delay = value.mouse_button_delay;
				media_button_delay = value.media_button_delay;
				mouse_move_delay = value.mouse_move_delay;
				mouse_move_threshold = value.mouse_move_threshold;
				mouse_speed_threshold = value.mouse_speed_threshold;
				fork_speed = value.fork_speed;

				for (int i = 0; i < 2; i++)
				{
					speed_index[i] = value.speed_index[i];
				}
				for (int i = 0; i < 4; i++)
				{
					scale_index[i] = value.scale_index[i];
				}
			}
		}

		/// <summary>
		/// data must hold at least 30 bytes for the fixed fields. Multi-byte fields use
		/// BitConverter's platform byte order, and bytes 2–3 are skipped as padding before
		/// radio_sn.
		/// </summary>
		public mt_eeprom_config_t(byte[] data)
		{
			usbrcosc = BitConverter.ToUInt16(data, 0);
			radio_sn = BitConverter.ToUInt32(data, 4);
			scroll_threshold = BitConverter.ToUInt16(data, 8);
			click_threshold = BitConverter.ToUInt16(data, 10);
			low_bat_limit = BitConverter.ToUInt16(data, 12);
			radio_channel = data[14];
			inhibit_mouse_move_tmo = data[15];
			scale_index = data.Skip(16).Take(4).ToArray();
			kbd_light_level = data[20];
			keyboard_delay = data[21];
			mouse_button_delay = data[22];
			media_button_delay = data[23];
			mouse_move_delay = data[24];
			mouse_move_threshold = data[25];
			mouse_speed_threshold = data[26];
			fork_speed = data[27];
			speed_index = data.Skip(28).Take(2).ToArray();
			// The flags parser receives everything from offset 30 onward, but GetBytes writes back
			// only its first 2 bytes.
			flags = new mt_eeprom_config_user_flags_t(data.Skip(30).ToArray());
		}

		public mt_eeprom_config_t()
		{
			scale_index = new byte[4];
			speed_index = new byte[2];
		}

		public byte[] GetBytes()
		{
			// Starts from 0xFF so gap bytes that no field covers, such as bytes 2–3, are written
			// as 0xFF.
			byte[] result = Enumerable.Repeat((byte)0xFF, 32).ToArray();
			BitConverter.GetBytes(usbrcosc).CopyTo(result, 0);
			BitConverter.GetBytes(radio_sn).CopyTo(result, 4);
			BitConverter.GetBytes(scroll_threshold).CopyTo(result, 8);
			BitConverter.GetBytes(click_threshold).CopyTo(result, 10);
			BitConverter.GetBytes(low_bat_limit).CopyTo(result, 12);
			result[14] = radio_channel;
			result[15] = inhibit_mouse_move_tmo;
			scale_index.CopyTo(result, 16);
			result[20] = kbd_light_level;
			result[21] = keyboard_delay;
			result[22] = mouse_button_delay;
			result[23] = media_button_delay;
			result[24] = mouse_move_delay;
			result[25] = mouse_move_threshold;
			result[26] = mouse_speed_threshold;
			result[27] = fork_speed;
			speed_index.CopyTo(result, 28);
			// Only 2 flag bytes fit in the 32-byte section, at offsets 30–31.
			flags.GetBytes().Take(2).ToArray().CopyTo(result, 30);
			return result;
		}

		/// <summary>
		/// Because radio_sn is XmlIgnore, this string form is what XML serialization stores under
		/// the radio_sn element.
		/// </summary>
		[DefaultValue("")]
		[XmlElement("radio_sn")]
		public string RadioSN { get => LannoVel.Firmware.Ver10.Configuration.MakeRadioString(radio_sn); set { radio_sn = LannoVel.Firmware.Ver10.Configuration.ConvertFromRadioString(value); } }
	}

	/// <summary>
	/// Holds two 16-bit restart counts stored as 4 bytes: mcu at offset 0 and engine at offset 2.
	/// </summary>
	public class mt_eeprom_restart_counters_t
	{
		public UInt16 mcu;
		public UInt16 engine;

		public mt_eeprom_restart_counters_t(byte[] data)
		{
			mcu = BitConverter.ToUInt16(data, 0);
			engine = BitConverter.ToUInt16(data, 2);
		}

		public mt_eeprom_restart_counters_t()
		{
		}

		public byte[] GetBytes()
		{
			// The 0xFF fill is fully overwritten here, since both counters together cover all 4
			// bytes.
			byte[] result = Enumerable.Repeat((byte)0xFF, 4).ToArray();
			BitConverter.GetBytes(mcu).CopyTo(result, 0);
			BitConverter.GetBytes(engine).CopyTo(result, 2);
			return result;
		}
	}

	public class mt_eeprom_t : IEeprom
	{
		public mt_eeprom_config_t config;
		public mt_eeprom_keyboard_t keyboard;
		public mt_eeprom_restart_counters_t restarts;
		public mt_eeprom_button_config_t[] buttons; //[MT_BUTTON_COUNT];
		public byte[] programs;     //[MT_SYS_MODE_UTILITY][MT_EEPROM_PROGRAM_SIZE]; //[3][256]

		byte[] IEeprom.Programs { get => programs; }

		/// <summary>
		/// saveFactorySettings is not used; the image is always produced by GetBytes into the
		/// caller's buffer.
		/// </summary>
		byte[] IEeprom.GetEEPROM(byte[] eeprom, bool saveFactorySettings)
		{
			return GetBytes(eeprom);
		}

		/// <summary>
		/// The interface flag word reads and writes config.flags directly, so a change made here
		/// shows up in the next GetBytes.
		/// </summary>
		uint IEeprom.Flags { get => config.flags.data; set => config.flags.data = value; }

		LannoVel.Firmware.C.mt_eeprom_button_config_t[] IEeprom.Buttons { get => buttons;  }
		mt_eeprom_keyboard_t IEeprom.Keyboard { get => keyboard; }
		ConfigArea IEeprom.Config { get => config.Config; set => config.Config = value; }

		public mt_eeprom_t(byte[] data)
		{
			SetBytes(data);
		}
		public mt_eeprom_t()
		{
			config = new mt_eeprom_config_t();
			keyboard = new mt_eeprom_keyboard_t();
			restarts = new mt_eeprom_restart_counters_t();
			buttons = new mt_eeprom_button_config_t[(int)program_slots_t.mt_program_slots];
			for (int i = 0; i < (int)program_slots_t.mt_program_slots; i++)
			{
				buttons[i] = new mt_eeprom_button_config_t();
			}
			// Zero-filled program storage of the same size that SetBytes takes from the image.
			programs = new byte[768];
		}

		public void SetBytes(byte[] data)
		{
			config = new mt_eeprom_config_t(data.Skip(0).ToArray());
			keyboard = new mt_eeprom_keyboard_t(data.Skip(32).ToArray());
			buttons = new mt_eeprom_button_config_t[(int)program_slots_t.mt_program_slots];
			for (int i = 0; i < (int)program_slots_t.mt_program_slots; i++)
			{
				// Each slot reads the 4 bytes starting at 56 + 4·i, so slot 2 starts at 64.
				buttons[i] = new mt_eeprom_button_config_t(data.Skip(56 + (i * 4)).ToArray());
			}
			// The restart counters occupy 52–55, between the keyboard section and the first
			// button.
			restarts = new mt_eeprom_restart_counters_t(data.Skip(52).ToArray());
			// If data ends before 1024 bytes, programs is shorter than 768, and GetBytes then
			// writes only that many bytes.
			programs = data.Skip(256).Take(768).ToArray();
		}

		/// <summary>
		/// Modifies eeprom in place and returns it. The buffer must reach 256 plus the programs
		/// length, and bytes outside the written ranges keep their earlier contents.
		/// </summary>
		public byte[] GetBytes(byte[] eeprom)
		{
			config.GetBytes().CopyTo(eeprom, 0);
			keyboard.GetBytes().CopyTo(eeprom, 32);
			restarts.GetBytes().CopyTo(eeprom, 52);
			for (int i = 0; i < (int)program_slots_t.mt_program_slots; i++)
			{
				buttons[i].GetBytes().CopyTo(eeprom, 56 + i * 4);
			}
			programs.CopyTo(eeprom, 256);
			return eeprom;
		}
	}
}
