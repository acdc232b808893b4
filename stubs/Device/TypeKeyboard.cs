// Stand-in for the hardware (no real device here): a Type keyboard on firmware 4.2 over USB. It
// answers the 4.x protocol as the simulated Prime BLE does, from its own 3 KiB EEPROM (Ver42
// mt_eeprom_t layout with the keyboard map) and device data in the stm32wb55cc layout.
using System;
using System.Linq;

using LannoVel.Firmware;
using LannoVel.Firmware.C;
using LannoVel.Model;

namespace LannoVel.Simulated
{
	/// <summary>
	/// The Prime BLE's 4.x answers with the keyboard's descriptor, image and co-processor block.
	/// </summary>
	public class TypeKeyboard : PrimeBLE
	{
		/// <summary>
		/// Flash pages of the co-processor's radio stack and firmware upgrade service.
		/// </summary>
		public byte BlePages { get; set; } = 24;
		public byte FusPages { get; set; } = 8;

		/// <summary>
		/// A null image gives the factory image from DefaultKeyboardEeprom.
		/// </summary>
		public TypeKeyboard(byte[] eeprom = null, string serial = "TKBD00000042") : base(eeprom ?? DefaultKeyboardEeprom(), serial)
		{
			PID = 0x0016;
			Product = "Type Keyboard";
			Revision = 0x40;
		}

		/// <summary>
		/// F1 to F12 in the keyboard map, Fn as the activation modifier, and the default actions the
		/// firmware table gives each key, written by the core's own Ver42 encoder.
		/// </summary>
		public static byte[] DefaultKeyboardEeprom()
		{
			var fw = Model.Hardware.TypeKeyboard.FW[0];
			var config = new Configuration();
			fw.OverloadableKeys.CopyTo(config.keyboard.remap, 0);
			config.keyboard.modifiers = HID.Modifier.Fn;
			foreach (var kv in fw.Actions)
			{
				var a = kv.Value.Default.Split(' ');
				config.buttons.Add(kv.Key, a[0] == "ShortCut"
					? ButtonRepresentation.get_program_type_short_cut(HID.GetModifiersByte(a[1]), HID.GetScanCodeByte(a[2]))
					: ButtonRepresentation.get_program_type_media_button(HID.GetMediaButtonShort(a[1])));
			}
			return ImageOf(config, fw);
		}

		/// <summary>
		/// The stm32wb55cc co-processor block: firmware and bootloader words (version packed from
		/// the top byte down), then the radio stack and upgrade service sizes in pages.
		/// </summary>
		protected override byte[] DeviceData()
		{
			var data = base.DeviceData();
			var co = Offsets.bootloader_device_data_t_co_version;
			BitConverter.GetBytes(Word(SecondaryVersion)).CopyTo(data, co + 0);
			BitConverter.GetBytes(Word(SecondaryBootloaderVersion)).CopyTo(data, co + 4);
			data[co + 8] = BlePages;
			data[co + 9] = FusPages;
			return data;
		}

		static uint Word(version_t v) => (uint)(v.major << 24 | v.minor << 16 | v.patch << 8 | v.branch);
	}
}
