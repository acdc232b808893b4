// Stand-in for the hardware (no real device here): a Prime BLE mouse on firmware 4.2 over USB. It
// answers the 4.x protocol from its own 1024-byte EEPROM (Ver42 mt_eeprom_t layout) and device data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using LannoVel.Firmware;
using LannoVel.Firmware.C;
using LannoVel.Model;

namespace LannoVel.Simulated
{
	/// <summary>
	/// Frames are 65 bytes: report id 0, then 64 bytes. Memory reads and writes work on a working
	/// copy of the EEPROM; commit stores it and a software reset reloads it from the stored image.
	/// Device data is built on each request from the fields below and the stored image's CRC.
	/// </summary>
	public partial class PrimeBLE : SimulatedDevice
	{
		const int PacketSize = 0x40;

		byte[] eeprom;
		byte[] ram;

		/// <summary>
		/// Hardware revision byte; the hardware id sent with it is the PID.
		/// </summary>
		public byte Revision { get; set; } = 0x10;
		public uint FirmwareCrc { get; set; } = 0x5eed4201;
		public version_t SecondaryVersion { get; set; } = new version_t(4, 2, 30);
		public uint SecondaryCrc { get; set; } = 0x5eed4202;
		public version_t SecondaryBootloaderVersion { get; set; } = new version_t(1, 0, 0);
		public bool SecondaryInBootloader { get; set; }
		public ulong BleAddress { get; set; } = 0xd02414000042;
		public int BondedPeers { get; set; } = 1;
		/// <summary>
		/// LED id to the mode last set for it.
		/// </summary>
		public Dictionary<byte, byte> Leds { get; } = new Dictionary<byte, byte>();

		/// <summary>
		/// The stored image, as a copy.
		/// </summary>
		public byte[] Eeprom => eeprom.ToArray();

		/// <summary>
		/// A null image gives the factory image from DefaultEeprom.
		/// </summary>
		public PrimeBLE(byte[] eeprom = null, string serial = "PBLE00000042")
		{
			VID = 0x0d24;
			PID = 0x0014;
			Manufacturer = "Dalmeren AB";
			Product = "Prime BLE";
			Serial = serial;
			Version = new version_t(4, 2, 30);
			Usages.Add(0xffff0002);

			this.eeprom = (eeprom ?? DefaultEeprom()).ToArray();
			ram = this.eeprom.ToArray();
		}

		/// <summary>
		/// The default actions the firmware table gives this mouse, written into an mt_eeprom_t by
		/// the core's own Ver42 encoder.
		/// </summary>
		public static byte[] DefaultEeprom()
		{
			var fw = Model.Hardware.PrimeBLE.FW[0];
			var p = fw.DefaultParameters;
			var config = new Configuration();
			config.buttons.Add(mt_button_names_t.mt_button_click, ButtonRepresentation.get_program_type_mouse_pad(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT));
			config.buttons.Add(mt_button_names_t.mt_button_scroll, ButtonRepresentation.get_program_type_edge_scroll());
			config.buttons.Add(mt_button_names_t.mt_button_fork_left, ButtonRepresentation.get_program_type_fork_static(-p.program_type_fork_static));
			config.buttons.Add(mt_button_names_t.mt_button_fork_right, ButtonRepresentation.get_program_type_fork_static((int)p.program_type_fork_static));
			config.buttons.Add(mt_button_names_t.mt_button_1, ButtonRepresentation.get_program_type_zoom((int)p.program_type_zoom));
			config.buttons.Add(mt_button_names_t.mt_button_2, ButtonRepresentation.get_program_type_double_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT));
			config.buttons.Add(mt_button_names_t.mt_button_3, ButtonRepresentation.get_program_type_short_cut(HID.Modifier.LEFT_CTRL, HID.ScanCode.C));
			config.buttons.Add(mt_button_names_t.mt_button_4, ButtonRepresentation.get_program_type_scroll((int)p.program_type_scroll));
			config.buttons.Add(mt_button_names_t.mt_button_5, ButtonRepresentation.get_program_type_scroll(-p.program_type_scroll));
			config.buttons.Add(mt_button_names_t.mt_button_6, ButtonRepresentation.get_program_type_short_cut(HID.Modifier.LEFT_CTRL, HID.ScanCode.V));
			config.buttons.Add(mt_button_names_t.mt_button_7, ButtonRepresentation.get_program_type_button_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT));
			config.buttons.Add(mt_button_names_t.mt_button_8, ButtonRepresentation.get_program_type_zoom(-p.program_type_zoom));

			return ImageOf(config);
		}

		/// <summary>
		/// A configuration written into an mt_eeprom_t by the core's own Ver42 encoder, sized by fw
		/// (by default this mouse's firmware).
		/// </summary>
		public static byte[] ImageOf(Configuration config, Model.Device.FirmwareCharacteristics fw = null)
		{
			fw = fw ?? Model.Hardware.PrimeBLE.FW[0];
			IEeprom image = new Firmware.C.Ver42.mt_eeprom_t();
			Firmware.Ver42.Base.ConvertToEEPROM(image, config, fw);
			return image.GetEEPROM(Enumerable.Repeat((byte)0xff, fw.EEPROM.Size).ToArray(), true);
		}

		protected override byte[] Answer(byte[] request)
		{
			if (AnswerBootloader(request, out var answer))
				return answer;
			var reply = new byte[PacketSize + 1];
			int addr = request[2] << 8 | request[3];
			switch (request[1])
			{
				case 0xf0: // memory read: the data follows the report id directly
					Array.Copy(ram, addr, reply, 1, Math.Max(0, Math.Min(Math.Min((int)request[4], PacketSize), ram.Length - addr)));
					return reply;
				case 0xf1: // memory write: address, count, data
					Array.Copy(request, 5, ram, addr, Math.Max(0, Math.Min(Math.Min((int)request[4], request.Length - 5), ram.Length - addr)));
					break;
				case 0xf9: // serial
					reply[1] = 0xf9;
					var serial = Encoding.ASCII.GetBytes(Serial);
					Array.Copy(serial, 0, reply, 2, Math.Min(serial.Length, PacketSize - 2));
					return reply;
				case 0xfd: // device data
					reply[1] = 0xfd;
					DeviceData().CopyTo(reply, 2);
					return reply;
				case 0xce: // commit
					eeprom = ram.ToArray();
					break;
				case 0xd0: // LED: id, mode
					Leds[request[2]] = request[3];
					break;
				case 0xeb: // software reset: what was not committed is lost
					ram = eeprom.ToArray();
					break;
				case 0xe4: // forget all bonded devices
					BondedPeers = 0;
					break;
				default:
					return null;
			}
			// Acknowledged requests echo the command and its first three argument bytes.
			Array.Copy(request, 1, reply, 1, 4);
			return reply;
		}

		/// <summary>
		/// bootloader_device_data_t as a 4.x device fills it: crc_eeprom at 8 and the co-processor
		/// block at 12 (the xmega32a4u layout of co_processor_version_t) take the place of
		/// boot_info.
		/// </summary>
		protected virtual byte[] DeviceData()
		{
			var data = new byte[Offsets.bootloader_device_data_t_size];
			new hardware_version_t(HardwareId, Revision).GetBytes().CopyTo(data, Offsets.bootloader_device_data_t_hw_version);
			data[Offsets.bootloader_device_data_t_fw_version] = Version.patch;
			data[Offsets.bootloader_device_data_t_fw_version + 1] = (byte)(Version.major << 4 | Version.minor);
			BitConverter.GetBytes(FirmwareCrc).CopyTo(data, Offsets.bootloader_device_data_t_fw_version + 2);
			BitConverter.GetBytes(Crc32(eeprom)).CopyTo(data, Offsets.bootloader_device_data_t_crc_eeprom);

			var co = Offsets.bootloader_device_data_t_co_version;
			BitConverter.GetBytes(SecondaryCrc).CopyTo(data, co + 0);
			BitConverter.GetBytes(SecondaryVersion.ToUShort()).CopyTo(data, co + 4);
			BitConverter.GetBytes(SecondaryBootloaderVersion.ToUShort()).CopyTo(data, co + 8);
			data[co + 10] = (byte)(SecondaryInBootloader ? 1 : 0);
			BitConverter.GetBytes(BleAddress).CopyTo(data, co + 11);

			BitConverter.GetBytes(FirmwareCrc).CopyTo(data, Offsets.bootloader_device_data_t_crc_app);
			var serial = Encoding.ASCII.GetBytes(Serial);
			Array.Copy(serial, 0, data, Offsets.bootloader_device_data_t_serial, Math.Min(serial.Length, data.Length - Offsets.bootloader_device_data_t_serial));
			return data;
		}

		/// <summary>
		/// CRC-32 (reflected, polynomial 0xEDB88320).
		/// </summary>
		static uint Crc32(byte[] data)
		{
			uint crc = 0xffffffff;
			foreach (var b in data)
			{
				crc ^= b;
				for (int i = 0; i < 8; i++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xedb88320 : crc >> 1;
			}
			return ~crc;
		}
	}
}
