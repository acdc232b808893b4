// Stand-in for the hardware (no real device here): a legacy mouse on firmware 1.x-3.x, by default
// the Flexible on 1.0. It answers the 1.x protocol, and the 2.x signature commands, from its own
// 1024-byte EEPROM (configuration area at 32-127, signature at 512-1023) and radio address.
using System;
using System.Linq;

using LannoVel.Firmware;
using LannoVel.Firmware.C;
using LannoVel.Model;

namespace LannoVel.Simulated
{
	/// <summary>
	/// Frames are 9 bytes: report id 0, then 8 bytes. A frame whose byte 1 is no command reads the
	/// four bytes at byte 1 times four. Writes go straight to the EEPROM.
	/// </summary>
	public class LegacyMouse : SimulatedDevice
	{
		byte[] eeprom;

		/// <summary>
		/// The address of the dongle the mouse is bonded to.
		/// </summary>
		public uint RadioAddress { get; set; }
		/// <summary>
		/// The last DPI value sent (sent as its complement from 255).
		/// </summary>
		public byte Dpi { get; set; }

		/// <summary>
		/// The EEPROM, as a copy.
		/// </summary>
		public byte[] Eeprom => eeprom.ToArray();

		/// <summary>
		/// A null image gives the factory image from DefaultEeprom.
		/// </summary>
		public LegacyMouse(byte[] eeprom = null, string serial = "FLXB01\u0005\u0042", uint address = 0x07000001)
		{
			VID = 0x0d24;
			PID = 0x0008;
			Manufacturer = "Dalmeren AB";
			Product = "Flexible";
			Serial = serial;
			Version = new version_t(1, 0, 7);
			Usages.Add(0xffff0001);
			RadioAddress = address;
			this.eeprom = (eeprom ?? DefaultEeprom()).ToArray();
		}

		/// <summary>
		/// The Flexible's default actions, written into the configuration area by the core's own
		/// Ver10 encoder.
		/// </summary>
		public static byte[] DefaultEeprom()
		{
			var config = new Configuration();
			config.buttons.Add(mt_button_names_t.mt_button_click, ButtonRepresentation.get_program_type_mouse_pad(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT));
			config.buttons.Add(mt_button_names_t.mt_button_scroll, ButtonRepresentation.get_program_type_edge_scroll());
			config.buttons.Add(mt_button_names_t.mt_button_1, ButtonRepresentation.get_program_type_button_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_MIDDLE));
			config.buttons.Add(mt_button_names_t.mt_button_2, ButtonRepresentation.get_program_type_short_cut(HID.Modifier.LEFT_CTRL, HID.ScanCode.C));
			config.buttons.Add(mt_button_names_t.mt_button_4, ButtonRepresentation.get_program_type_button_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_BACKWARD));
			config.buttons.Add(mt_button_names_t.mt_button_5, ButtonRepresentation.get_program_type_sticky_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT));
			config.buttons.Add(mt_button_names_t.mt_button_6, ButtonRepresentation.get_program_type_button_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_FORWARD));
			config.buttons.Add(mt_button_names_t.mt_button_7, ButtonRepresentation.get_program_type_double_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT));
			config.buttons.Add(mt_button_names_t.mt_button_8, ButtonRepresentation.get_program_type_short_cut(HID.Modifier.LEFT_CTRL, HID.ScanCode.V));
			config.buttons.Add(mt_button_names_t.mt_button_9, ButtonRepresentation.get_program_type_button_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT));
			return Encoder.ImageOf(config);
		}

		/// <summary>
		/// The encoder of Firmware.Ver10.Configuration, on a blank (all 0xff) Flexible EEPROM.
		/// </summary>
		class Encoder : Firmware.Ver10.Configuration
		{
			Encoder() : base(Model.Device.Type.Flexible, Model.Hardware.Flexible.FW[0]) { }

			public static byte[] ImageOf(Configuration configuration)
			{
				var encoder = new Encoder { config = configuration };
				return encoder.ConvertToEEPROM();
			}
		}

		protected override byte[] Answer(byte[] request)
		{
			var reply = new byte[9];
			switch (request[1])
			{
				case 0x84: // radio address: read, or write after the 0x70 selector
					if (request[2] == 0x70)
						RadioAddress = BitConverter.ToUInt32(request, 3);
					reply[1] = 0x84;
					BitConverter.GetBytes(RadioAddress).CopyTo(reply, 2);
					return reply;
				case 0x82: // configuration byte: address, value
					eeprom[request[5]] = request[6];
					break;
				case 0x83: // DPI
					Dpi = request[5];
					break;
				case 0x94: // signature byte at 512 + offset, or 768 + offset; no reply
				case 0x95:
					eeprom[(request[1] == 0x95 ? 768 : 512) + request[5]] = request[6];
					return null;
				case 0xa0: // signature read: part, offset; six bytes follow them
					reply[1] = request[5];
					reply[2] = request[6];
					Array.Copy(eeprom, request[5] << 8 | request[6], reply, 3, Math.Min(6, eeprom.Length - (request[5] << 8 | request[6])));
					return reply;
				default: // configuration read: four bytes at byte 1 times four
					reply[1] = request[1];
					Array.Copy(eeprom, request[1] * 4, reply, 2, 4);
					return reply;
			}
			// Acknowledged requests echo the frame.
			Array.Copy(request, reply, Math.Min(request.Length, reply.Length));
			return reply;
		}
	}
}
