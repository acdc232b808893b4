/*
 * Defines the Type keyboard model. Descriptor gathers product IDs, display data and the HW and FW
 * objects keyed by Revision and Version, with both button lists empty. Nested hardware classes
 * supply the chip, feature flags, physical layout and flash size. Firmware classes supply the
 * EEPROM layout, overloadable function keys, feature flags and the default action of twelve
 * keyboard map slots. Hardware reads its buttons back through Descriptor, so the static HW and FW
 * lists must be set first.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using static LannoVel.Model.HID;

using LannoVel.Firmware;

namespace LannoVel.Model.Hardware 
{
	public class TypeKeyboard
	{
		/* PID */
		public static ushort[] Pids = { API.MT_PID_TYPE_KEYBOARD };

		/// <summary>
		/// Each read builds a new Device and runs ToDictionary again, which throws
		/// ArgumentException on a duplicate Revision or Version. hidden_buttons and mt_buttons are
		/// empty, so no mouse-style buttons are listed.
		/// </summary>
		public static Device.Factory.Device Descriptor => new Device.Factory.Device
		{
			Pids = Pids,
			Name = "Type Keyboard",
			URL = "https://devices.example/type-keyboard/",
			HasBluetooth = true,
			Class = Device.Class.Device,
			Type = Device.Type.TypeKeyboard,
			HW = HW.ToDictionary(x => x.Revision, x => x),
			FW = FW.ToDictionary(x => x.Version, x => x),
			hidden_buttons = new List<mt_button_names_t>(),
			mt_buttons = new List<mt_button_names_t>()
		};

		
		/* HARDWARE */
		public static List<Device.HardwareCharacteristics> HW = new List<Device.HardwareCharacteristics>
		{ 
			new Rev40()
		};
		
		/* FIRMWARE */
		public static List<Device.FirmwareCharacteristics> FW = new List<Device.FirmwareCharacteristics>
		{
			new Ver42()
		};
		
		/* HARDWARE DEFINITIONS */
		private abstract class BaseHW : Device.HardwareCharacteristics
		{
			public BaseHW(int rev) : base(rev)
			{ }
			
			/// <summary>
			/// Builds a whole Descriptor per read and returns its mt_buttons, which here is always
			/// a new empty list.
			/// </summary>
			public override List<mt_button_names_t> Buttons => Descriptor.mt_buttons;
			
			/// <summary>
			/// Master and slave use the same part, unlike the two mice whose slave is a separate
			/// chip.
			/// </summary>
			public override Device.Architecture MasterArch => Device.Architecture.stm32wb55cc;
			public override Device.Architecture SlaveArch => Device.Architecture.stm32wb55cc;

			/// <summary>
			/// No MT_HAS_USB override exists here, so that flag keeps the base value, unlike Prime
			/// BLE and Slim. MT_HAS_KEYBOARD is set here and again in the firmware base.
			/// </summary>
			public override bool MT_HAS_BLUETOOTH => true;
			public override bool MT_HAS_BATTERY => true;
			public override bool MT_HAS_KEYBOARD => true;
			public override bool MT_HAS_CO_PROCESSOR => true;
			public override bool MT_HAS_MOUSE_ON_KEYBOARD => true;
			public override bool MT_HAS_VOLATILE_CONFIG => true;
			public override bool MT_HAS_SOLAR_CELLS => true;

			/// <summary>
			/// A new Physical per read with 42 screws, 17 pads, eleven optimal scan codes and
			/// OptimalModifiers 233. ScanCode resolves through the using static import of HID.
			/// </summary>
			public override Device.Physical Physical => new Device.Physical { 
				Screws = 42, 
				Pads = 17,
				OptimalScanCodes = new List<ScanCode>{ 
					ScanCode.ONE, ScanCode.TWO, ScanCode.THREE, ScanCode.SIX, ScanCode.EIGHT, ScanCode.NINE, ScanCode.ZERO ,
					ScanCode.ENTER , ScanCode.SPACEBAR, ScanCode.KEYPAD_MULTIPLY , ScanCode.PRINTSCREEN
				},
				OptimalModifiers = 233
			};

			/// <summary>
			/// A new Flash per read with Size 64 and PageSize 4, in whatever units Device.Flash
			/// uses.
			/// </summary>
			public override Device.Flash Flash => new Device.Flash { Size = 64, PageSize = 4 };
		}
		
		/* REV 4.0 */
		private class Rev40 : BaseHW
		{
			/// <summary>
			/// Passes 64 to the base; HW is keyed by Revision, so another revision class must
			/// produce a different Revision.
			/// </summary>
			public Rev40() : base(64) { }
		}
		
		/* FIRMWARE DEFINITIONS */
		private abstract class BaseFW : Device.FirmwareCharacteristics
		{
			/// <summary>
			/// All keyboard firmware shares Size 3 * 1024 = 3072 with ProgramAreaSize 11 * 256 =
			/// 2816, far larger than the 1024 / 768 of the two mice. Type is fixed to TypeKeyboard,
			/// so versions differ only by protocol.
			/// </summary>
			public BaseFW(Device.Protocol protocol) : base(protocol, Device.Type.TypeKeyboard, new Device.Eeprom { Size = 3 * 1024, ProgramAreaSize = 11 * 256 }) { }
			
			/// <summary>
			/// A new collection of F1 to F12, twelve keys, on each read, so observers attached to
			/// one instance see no changes made through another read.
			/// </summary>
			public override ObservableCollection<ScanCode> OverloadableKeys => new ObservableCollection<ScanCode> {
				ScanCode.F1, ScanCode.F2, ScanCode.F3, ScanCode.F4, ScanCode.F5, ScanCode.F6,
				ScanCode.F7, ScanCode.F8, ScanCode.F9, ScanCode.F10, ScanCode.F11, ScanCode.F12
			};

			/// <summary>
			/// These flags lack MT_HAS_AVOID_EDGES, which both mice set, and add MT_HAS_KEYBOARD.
			/// </summary>
			public override bool MT_HAS_NEW_CONFIG_TYPE => true;
			public override bool MT_HAS_MULTI_STRINGS => true;
			public override bool MT_HAS_RADIO => true;
			public override bool MT_HAS_KEYBOARD => true;
			public override bool MT_HAS_BOOTLOADER => true;
			public override bool MT_HAS_SLAVE_BOOTLOADER => true;

			public override ushort UsagePage => 0xFFFF;
			public override ushort UsageId => 2;

			/// <summary>
			/// A new dictionary per read covering the twelve map slots kbd_map_0 to kbd_map_b, all
			/// of kind Keyboard1 with false as the last argument. Slots 0 and 3 get the same action
			/// text. A repeated key, not repeated text, is what would throw ArgumentException.
			/// </summary>
			public override Dictionary<mt_button_names_t, Device.ButtonConfig> Actions => new Dictionary<mt_button_names_t, Device.ButtonConfig> {
				{ mt_button_names_t.mt_button_kbd_map_0, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_0, 	"Keyboard1", 	"MediaButton MyComputer", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_1, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_1, 	"Keyboard1", 	"MediaButton EmailReader", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_2, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_2, 	"Keyboard1", 	"ShortCut WIN L", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_3, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_3, 	"Keyboard1", 	"MediaButton MyComputer", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_4, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_4, 	"Keyboard1", 	"MediaButton PlayPause", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_5, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_5, 	"Keyboard1", 	"MediaButton ScanPreviousTrack", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_6, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_6, 	"Keyboard1", 	"MediaButton ScanNextTrack", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_7, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_7, 	"Keyboard1", 	"MediaButton ScreenBrightDecrease", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_8, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_8, 	"Keyboard1", 	"MediaButton ScreenBrightIncrease", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_9, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_9, 	"Keyboard1", 	"MediaButton Mute", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_a, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_a, 	"Keyboard1", 	"MediaButton VolumeDecrement", 	false ) },
				{ mt_button_names_t.mt_button_kbd_map_b, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_kbd_map_b, 	"Keyboard1", 	"MediaButton VolumeIncrement", 	false ) }
			};
		
		
		}

		/* FIRMWARE VERSION 42 DEFINITIONS  */
		private class Ver42 : BaseFW
		{
			/// <summary>
			/// Selects the DeviceVer42 protocol; FW is keyed by Version, so each further version
			/// needs its own class and list entry.
			/// </summary>
			public Ver42() : base(Device.Protocol.DeviceVer42) { }
		}
	}
}
