/*
 * Presents the hardware capability flags of a model HardwareCharacteristics object to Cocoa as an
 * NSObject, so Objective-C code and key-value bindings can read each flag under its exported key.
 * The wrapper stores nothing but the model reference given to its constructor, and every property
 * forwards to that object when read, so each value reflects what the model reports at the moment
 * of the read.
 */
using System.CodeDom.Compiler;
using Foundation;
using LannoVel.Model.Device;

namespace LannoVel.Mac.Wrappers
{
	/// <summary>
	/// Registered under this name so the Objective-C runtime can find the class; the name must not
	/// clash with another registered class.
	/// </summary>
	[Register ("HardwareCharacteristics")]
	public class HardwareCharacteristics: NSObject
	{
		/// <summary>
		/// Assigned once in the constructor with no null check; a null model makes each getter
		/// below throw NullReferenceException.
		/// </summary>
		public LannoVel.Model.Device.HardwareCharacteristics HW { get; }

		public HardwareCharacteristics (LannoVel.Model.Device.HardwareCharacteristics hw)
		{
			HW = hw;
		}

		/// <summary>
		/// Each export key matches its property name, so a binding path such as HW.MT_HAS_USB on a
		/// Device wrapper reaches the model flag through two forwarding steps.
		/// </summary>
		[Export ("MT_HAS_SOFT_SCROLL")]           public bool MT_HAS_SOFT_SCROLL =>           HW.MT_HAS_SOFT_SCROLL;
		[Export ("MT_HAS_LEGACY_RADIO")]           public bool MT_HAS_LEGACY_RADIO =>           HW.MT_HAS_LEGACY_RADIO;
		[Export ("MT_HAS_BLUETOOTH")]              public bool MT_HAS_BLUETOOTH =>              HW.MT_HAS_BLUETOOTH;
		[Export ("MT_HAS_OPTICS")]                 public bool MT_HAS_OPTICS =>                 HW.MT_HAS_OPTICS;
		[Export ("MT_HAS_USB")]                    public bool MT_HAS_USB =>                    HW.MT_HAS_USB;
		[Export ("MT_HAS_ANALOG_CLICK")]           public bool MT_HAS_ANALOG_CLICK =>           HW.MT_HAS_ANALOG_CLICK;
		[Export ("MT_HAS_ANALOG_SCROLL")]          public bool MT_HAS_ANALOG_SCROLL =>          HW.MT_HAS_ANALOG_SCROLL;
		[Export ("MT_HAS_EDGE_SCROLL")]            public bool MT_HAS_EDGE_SCROLL =>            HW.MT_HAS_EDGE_SCROLL;
		[Export ("MT_HAS_CENTER_SWITCH")]          public bool MT_HAS_CENTER_SWITCH =>          HW.MT_HAS_CENTER_SWITCH;
		[Export ("MT_HAS_END_SWITCHES")]           public bool MT_HAS_END_SWITCHES =>           HW.MT_HAS_END_SWITCHES;
		[Export ("MT_HAS_SENSORS_IN_MATRIX")]      public bool MT_HAS_SENSORS_IN_MATRIX =>      HW.MT_HAS_SENSORS_IN_MATRIX;
		[Export ("MT_HAS_ROLLER")]                 public bool MT_HAS_ROLLER =>                 HW.MT_HAS_ROLLER;
		[Export ("MT_HAS_MAT")]                    public bool MT_HAS_MAT =>                    HW.MT_HAS_MAT;
		[Export ("MT_HAS_WHEEL")]                  public bool MT_HAS_WHEEL =>                  HW.MT_HAS_WHEEL;
		[Export ("MT_HAS_WHEEL_TILT")]             public bool MT_HAS_WHEEL_TILT =>             HW.MT_HAS_WHEEL_TILT;
		[Export ("MT_HAS_CAP_SENSE")]              public bool MT_HAS_CAP_SENSE =>              HW.MT_HAS_CAP_SENSE;
		[Export ("MT_HAS_MOUSE_ON_KEYBOARD")]      public bool MT_HAS_MOUSE_ON_KEYBOARD =>      HW.MT_HAS_MOUSE_ON_KEYBOARD;
		[Export ("MT_HAS_BATTERY")]                public bool MT_HAS_BATTERY =>                HW.MT_HAS_BATTERY;
		[Export ("MT_HAS_SOLAR_CELLS")]            public bool MT_HAS_SOLAR_CELLS =>            HW.MT_HAS_SOLAR_CELLS;
		[Export ("MT_HAS_SWD_BOOTLOADER")]         public bool MT_HAS_SWD_BOOTLOADER =>         HW.MT_HAS_SWD_BOOTLOADER;
		[Export ("MT_HAS_CO_PROCESSOR")]           public bool MT_HAS_CO_PROCESSOR =>           HW.MT_HAS_CO_PROCESSOR;
		[Export ("MT_HAS_BUZZER")]                 public bool MT_HAS_BUZZER =>                 HW.MT_HAS_BUZZER;
		/// <summary>
		/// This keyboard flag is read from the hardware model and is separate from the firmware
		/// wrapper's flag of the same key, so the two can differ for one device.
		/// </summary>
		[Export ("MT_HAS_KEYBOARD")]               public bool MT_HAS_KEYBOARD =>               HW.MT_HAS_KEYBOARD;
		[Export ("MT_HAS_KEYBOARD_BACKLIGHT")]     public bool MT_HAS_KEYBOARD_BACKLIGHT =>     HW.MT_HAS_KEYBOARD_BACKLIGHT;
		[Export ("MT_HAS_MT_BUTTONS")]             public bool MT_HAS_MT_BUTTONS =>             HW.MT_HAS_MT_BUTTONS;
		[Export ("MT_HAS_VOLATILE_CONFIG")]        public bool MT_HAS_VOLATILE_CONFIG =>        HW.MT_HAS_VOLATILE_CONFIG;
		[Export ("MT_HAS_PWM_LEDS")]               public bool MT_HAS_PWM_LEDS =>               HW.MT_HAS_PWM_LEDS;
	}
}
