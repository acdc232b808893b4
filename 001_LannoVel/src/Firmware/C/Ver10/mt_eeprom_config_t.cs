using System;
using System.Runtime.InteropServices;
using LannoVel.Model;

namespace LannoVel.Firmware.C.Ver10
{
	/// <summary>
	/// Settings of 1.x-3.x firmware at addresses 32 to 55, the legacy config area that ConfigArea
	/// represents, little-endian. The radio address is not here; it has a command of its own.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct mt_eeprom_config_t
	{
		public UInt16 usbrcosc;
		public UInt16 scroll_threshold;
		public UInt16 click_threshold;
		public UInt16 low_bat_limit;
		public byte radio_channel;
		public byte inhibit_mouse_move_tmo;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] scale_index;
		public byte kbd_light_level;
		public byte keyboard_delay;
		public byte mouse_button_delay;
		public byte media_button_delay;
		public byte mouse_move_delay;
		public byte mouse_move_threshold;
		public byte mouse_speed_threshold;
		public byte fork_speed;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = Offsets.max_optical_devices)]
		public byte[] speed_index;

		/// <summary>
		/// radio_sn and security_mode are neither set by the getter nor read by the setter.
		/// </summary>
		public ConfigArea Config
		{
			get
			{
				var result = new ConfigArea
				{
					usbrcosc = usbrcosc,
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
				speed_index.CopyTo(result.speed_index, 0);
				scale_index.CopyTo(result.scale_index, 0);
				return result;
			}
			set
			{
				usbrcosc = value.usbrcosc;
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
				// Copies into the existing arrays, so their marshalled size stays fixed.
				Array.Copy(value.speed_index, speed_index, speed_index.Length);
				Array.Copy(value.scale_index, scale_index, scale_index.Length);
			}
		}
	}
}
