/*
 * Defines the Slim model the same way as Prime BLE. Descriptor gathers product IDs, display data,
 * button lists and the HW and FW objects keyed by Revision and Version. Nested hardware and
 * firmware classes supply the chips, feature flags, EEPROM layout, defaults and each button's
 * default action. The hardware base reads its buttons back through Descriptor, so the static HW
 * and FW lists must exist before Buttons is used.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using LannoVel.Firmware;

namespace LannoVel.Model.Hardware
{
	public class Slim
	{
		/* PID */
		public static ushort[] Pids = { API.MT_PID_SLIM };

		/// <summary>
		/// Each read yields a new Device with fresh dictionaries and button lists, while Pids is
		/// the shared static array. ToDictionary throws ArgumentException when two HW entries share
		/// a Revision or two FW entries share a Version.
		/// </summary>
		public static Device.Factory.Device Descriptor => new Device.Factory.Device
		{
			Pids = Pids,
			Name = "Slim",
			URL = "https://devices.example/slim/",
			HasBluetooth = true,
			Class = Device.Class.Device,
			Type = Device.Type.Slim,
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
			/// Hands the revision to HardwareCharacteristics unchanged; Rev10 supplies the concrete
			/// value.
			/// </summary>
			public BaseHW(int rev) : base(rev)
			{ }
			
			/// <summary>
			/// Constructs a full Descriptor per read and returns its eight buttons 1 to 8 as a new
			/// list, so edits to the result are lost on the next read.
			/// </summary>
			public override List<mt_button_names_t> Buttons => Descriptor.mt_buttons;
			
			/// <summary>
			/// Two different parts for master and slave, the same pair as Prime BLE.
			/// </summary>
			public override Device.Architecture MasterArch => Device.Architecture.xmega32a4u;
			public override Device.Architecture SlaveArch => Device.Architecture.cy8c4128bl573;
			
			/// <summary>
			/// The same flags as Prime BLE except MT_HAS_SWD_BOOTLOADER, which is left at the
			/// inherited value here; no Physical override exists either, so that also comes from
			/// the base.
			/// </summary>
			public override bool MT_HAS_BLUETOOTH => true;
			public override bool MT_HAS_USB => true;
			public override bool MT_HAS_BATTERY => true;
			public override bool MT_HAS_CENTER_SWITCH => true;
			public override bool MT_HAS_SOFT_SCROLL => true;
			public override bool MT_HAS_ANALOG_SCROLL => true;
			public override bool MT_HAS_CO_PROCESSOR => true;
			public override bool MT_HAS_MT_BUTTONS => true;
			public override bool MT_HAS_MAT => true;
			public override bool MT_HAS_END_SWITCHES => true;
			public override bool MT_HAS_EDGE_SCROLL => true;
			public override bool MT_HAS_OPTICS => true;
		}
		
		/* REV */
		private class Rev10 : BaseHW
		{
			/// <summary>
			/// Passes 16 to the base; since HW is keyed by Revision, a second revision class must
			/// produce a different Revision or Descriptor throws.
			/// </summary>
			public Rev10() : base(16) 
			{ }
		}
		
		/* FIRMWARE DEFINITIONS */
		private abstract class BaseFW : Device.FirmwareCharacteristics
		{
			/// <summary>
			/// One EEPROM layout for all Slim firmware, Size 1024 with ProgramAreaSize 3 * 256 =
			/// 768, and the type fixed to Slim; each version differs only by protocol.
			/// </summary>
			public BaseFW(Device.Protocol protocol) : base(protocol, Device.Type.Slim, new Device.Eeprom { Size = 1024, ProgramAreaSize = 3 * 256 }) 
			{ }
			
		    /// <summary>
		    /// MT_HAS_CONFIG_MODE is not overridden, so Slim keeps the value from
		    /// FirmwareCharacteristics while Prime BLE forces it false.
		    /// </summary>
		    public override bool MT_HAS_NEW_CONFIG_TYPE => true;
			public override bool MT_HAS_MULTI_STRINGS => true;
			public override bool MT_HAS_RADIO => true;
			public override bool MT_HAS_AVOID_EDGES => true;
			public override bool MT_HAS_BOOTLOADER => true;
			public override bool MT_HAS_SLAVE_BOOTLOADER => true;

			/// <summary>
			/// A new object per read with zoom 75, scroll 4 and fork static 1; unnamed fields keep
			/// their initial values.
			/// </summary>
			public override DefaultParameters DefaultParameters => new DefaultParameters { program_type_zoom = 75, program_type_scroll = 4, program_type_fork_static = 1 };

			public override ushort UsagePage => 0xFFFF;
			public override ushort UsageId => 2;

			/// <summary>
			/// A new dictionary per read with twelve entries, one each for the click, the hidden
			/// fork and scroll buttons and buttons 1 to 8. Only the click carries true as the last
			/// argument. A repeated key would throw ArgumentException during initialization.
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

		/* FIRMWARE VERSION DEFINITIONS */
		private class Ver42 : BaseFW
		{
			/// <summary>
			/// Selects the DeviceVer42 protocol; FW is keyed by Version, so each added version
			/// needs its own class and list entry.
			/// </summary>
			public Ver42() : base(Device.Protocol.DeviceVer42) { }
		}
	}
}
