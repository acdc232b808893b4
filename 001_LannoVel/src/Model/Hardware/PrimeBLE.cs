/*
 * Defines one device model for the rest of the program. The static Descriptor collects the product
 * IDs, display data, two button lists and the objects in the HW and FW lists, keyed by each
 * object's Revision and Version. The nested hardware classes report the board's chips and feature
 * flags. The firmware classes report the EEPROM layout, feature flags, default parameters and each
 * button's default action. Hardware objects read their button list back through Descriptor, so
 * both halves meet only in these static members.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using LannoVel.Firmware;

namespace LannoVel.Model.Hardware
{
	public class PrimeBLE
	{
		/* PID */
		public static ushort[] Pids = { API.MT_PID_PRIME_BLE };
		
		/// <summary>
		/// Expression-bodied, so every read builds a new Device and runs ToDictionary over HW and
		/// FW again. ToDictionary throws ArgumentException when two entries share a Revision or a
		/// Version, so any added revision or firmware needs a distinct key. The button lists are
		/// new on each read, but Pids is the shared static array, so changing Descriptor.Pids
		/// changes Pids itself.
		/// </summary>
		public static Device.Factory.Device Descriptor => new Device.Factory.Device
		{
			Pids = Pids,
			Name = "Prime BLE",
			URL = "https://devices.example/prime-ble/",
			HasBluetooth = true,
			Class = Device.Class.Device,
			Type = Device.Type.PrimeBLE,
			HW = HW.ToDictionary(x => x.Revision, x => x),
			FW = FW.ToDictionary(x => x.Version, x => x),
			hidden_buttons = new List<mt_button_names_t> { mt_button_names_t.mt_button_fork_left, mt_button_names_t.mt_button_fork_right, mt_button_names_t.mt_button_scroll },
			mt_buttons = new List<mt_button_names_t> { mt_button_names_t.mt_button_1, mt_button_names_t.mt_button_2, mt_button_names_t.mt_button_3, mt_button_names_t.mt_button_4, mt_button_names_t.mt_button_5, mt_button_names_t.mt_button_6, mt_button_names_t.mt_button_7, mt_button_names_t.mt_button_8 }
		};
		
		/* HARDWARE */
		public static List<Device.HardwareCharacteristics> HW = new List<Device.HardwareCharacteristics>
	 	{ 
			new Rev10()
		};
		
		/* FIRMWARE */
		public static List<Device.FirmwareCharacteristics> FW = new List<Device.FirmwareCharacteristics>
		{ 
			new Ver42()
		};
		
		/* HARDWARE DEFINITIONS */
		private abstract class BaseHW : Device.HardwareCharacteristics
		{
			/// <summary>
			/// The revision value goes straight to the base HardwareCharacteristics constructor;
			/// concrete revisions such as Rev10 choose it.
			/// </summary>
			public BaseHW(int rev) : base(rev) { }
			
			/// <summary>
			/// Builds a whole Descriptor on each read just to return its mt_buttons (buttons 1 to
			/// 8) as a fresh list. It must not be read before the static HW and FW fields are set,
			/// or ToDictionary is called on null.
			/// </summary>
			public override List<mt_button_names_t> Buttons => Descriptor.mt_buttons;
			
			/// <summary>
			/// Master and slave are different parts here, while the Type keyboard uses one part for
			/// both.
			/// </summary>
			public override Device.Architecture MasterArch => Device.Architecture.xmega32a4u;
			public override Device.Architecture SlaveArch => Device.Architecture.cy8c4128bl573;
			
			/// <summary>
			/// These flags are Slim's set plus MT_HAS_SWD_BOOTLOADER; any flag not listed keeps the
			/// value from HardwareCharacteristics.
			/// </summary>
			public override bool MT_HAS_BLUETOOTH => true;
			public override bool MT_HAS_USB => true;
			public override bool MT_HAS_BATTERY => true;
			public override bool MT_HAS_SOFT_SCROLL => true;
			public override bool MT_HAS_ANALOG_SCROLL => true;
			public override bool MT_HAS_CENTER_SWITCH => true;
			public override bool MT_HAS_CO_PROCESSOR => true;
			public override bool MT_HAS_MT_BUTTONS => true;
			public override bool MT_HAS_SWD_BOOTLOADER => true;
			public override bool MT_HAS_MAT => true;
			public override bool MT_HAS_END_SWITCHES => true;
			public override bool MT_HAS_EDGE_SCROLL => true;
			public override bool MT_HAS_OPTICS => true;

			/// <summary>
			/// A new Physical is built on each read; Slim has no such override and keeps the
			/// inherited one.
			/// </summary>
			public override Device.Physical Physical => new Device.Physical { Screws = 10, Pads = 3 };
		}
		
		/* REV 1.0 */
		private class Rev10 : BaseHW
		{
			/// <summary>
			/// Passes 16 to the base; because Descriptor keys HW by Revision, another revision
			/// class must end up with a different Revision.
			/// </summary>
			public Rev10() : base(16) { }

			public override bool MT_HAS_OPTICS => true;
		}
		
		/* FIRMWARE DEFINITIONS */
		private abstract class BaseFW : Device.FirmwareCharacteristics
		{
			/// <summary>
			/// All firmware versions share one EEPROM layout, Size 1024 with ProgramAreaSize 3 *
			/// 256 = 768. The device type is fixed to PrimeBLE, so only the protocol varies per
			/// version.
			/// </summary>
			public BaseFW(Device.Protocol protocol) : base(protocol, Device.Type.PrimeBLE, new Device.Eeprom { Size = 1024, ProgramAreaSize = 3 * 256 }) { }
			
			/// <summary>
			/// Config mode is turned off explicitly here, as on Alpha. Slim and the Type keyboard leave
			/// it at the inherited value.
			/// </summary>
			public override bool MT_HAS_CONFIG_MODE => false;
			/// <summary>
			/// Apart from the config-mode override above, these flags, the default parameters, the
			/// usage values and the actions match Slim's firmware base.
			/// </summary>
			public override bool MT_HAS_NEW_CONFIG_TYPE => true;
			public override bool MT_HAS_RADIO => true;
			public override bool MT_HAS_AVOID_EDGES => true;
			public override bool MT_HAS_BOOTLOADER => true;
			public override bool MT_HAS_SLAVE_BOOTLOADER => true;
			public override bool MT_HAS_MULTI_STRINGS => true;

			/// <summary>
			/// A new DefaultParameters on each read, with zoom 75, scroll 4 and fork static 1;
			/// fields not named keep their initial values.
			/// </summary>
			public override DefaultParameters DefaultParameters => new DefaultParameters { program_type_zoom = 75, program_type_scroll = 4, program_type_fork_static = 1 };
			
			/// <summary>
			/// The usage page and id match Slim and the Type keyboard; the test base uses UsageId
			/// 1.
			/// </summary>
			public override ushort UsagePage => 0xFFFF;
			public override ushort UsageId => 2;

			/// <summary>
			/// Rebuilt on each read, so a caller changing the dictionary affects no one else. It
			/// holds twelve entries: the click, the three hidden buttons and buttons 1 to 8. Only
			/// the click passes true as the last argument. A repeated key would make the
			/// initializer throw ArgumentException.
			/// </summary>
			public override Dictionary<mt_button_names_t, Device.ButtonConfig> Actions => new Dictionary<mt_button_names_t, Device.ButtonConfig> {
				{ mt_button_names_t.mt_button_click, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_click, 	"ClickType1", 	"Mouse Click Single Left", 	true ) },
				{ mt_button_names_t.mt_button_scroll, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_scroll, 	"EdgeScrollType1", 	"EdgeScroll Normal", 	false ) },
				{ mt_button_names_t.mt_button_fork_left, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_fork_left, 	"EndSwitchType1", 	"EndSwitch Normal", 	false ) },
				{ mt_button_names_t.mt_button_fork_right, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_fork_right, 	"EndSwitchType1", 	"EndSwitch Normal", 	false ) },
				{ mt_button_names_t.mt_button_1, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_1, 	"Type2", 	"Mouse Zoom In", 	false ) },
				{ mt_button_names_t.mt_button_2, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_2, 	"Type2", 	"Mouse Click Double Left", 	false ) },
				{ mt_button_names_t.mt_button_3, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_3, 	"Type3",	"ShortCut CTRL C", 	false ) },
				{ mt_button_names_t.mt_button_4, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_4, 	"Type2", 	"Mouse Scroll Up", 	false ) },
				{ mt_button_names_t.mt_button_5, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_5, 	"Type2", 	"Mouse Scroll Down", 	false ) },
				{ mt_button_names_t.mt_button_6, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_6, 	"Type3", 	"ShortCut CTRL V", 	false ) },
				{ mt_button_names_t.mt_button_7, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_7, 	"Type2", 	"Mouse Click Single Right", 	false ) },
				{ mt_button_names_t.mt_button_8, 	new Device.ButtonConfig ( mt_button_names_t.mt_button_8, 	"Type2", 	"Mouse Zoom Out", 	false ) },
			};
		}
		
		/* FIRMWARE VERSION 4.2 DEFINITIONS  */
		private class Ver42 : BaseFW
		{
			/// <summary>
			/// Binds the DeviceVer42 protocol; the FW dictionary is keyed by the resulting Version,
			/// so each new version needs its own class and list entry.
			/// </summary>
			public Ver42() : base(Device.Protocol.DeviceVer42) { }
		}
	}
}
