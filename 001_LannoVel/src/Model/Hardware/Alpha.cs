/*
 * Describes one device model, Alpha, as a static descriptor built from two catalogues: four board
 * revisions (hardware traits) and three firmware versions (firmware traits and default button
 * actions). Each hardware revision reports its button set by reading Descriptor.mt_buttons, and
 * Descriptor in turn indexes the HW and FW lists by Revision and Version. So the classes refer to
 * each other only through static members, and nothing holds shared mutable state beyond the Pids,
 * HW and FW fields. Every property getter builds fresh objects on each read, so callers never
 * share instances through these getters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using LannoVel.Firmware;
using static LannoVel.Model.HID;
using LannoVel.Model.Device;

/**
* @file: Alpha.cs
 */
namespace LannoVel.Model.Hardware
{
    using Device = LannoVel.Model.Device.Factory.Device;
    using Protocol = LannoVel.Model.Device.Protocol;

    /// <summary>
    /// Groups the Alpha-specific nested characteristic classes with the static members that expose
    /// them; only Pids, Descriptor, HW and FW are visible outside the class.
    /// </summary>
    public class Alpha
    {
        /// <summary>
        /// Holds the traits common to every Alpha board revision; subclasses only add the slave
        /// architecture and the revision-specific feature flags.
        /// </summary>
        private abstract class BaseHW : HardwareCharacteristics
        {
            public BaseHW(int rev) : base(rev) { }
            /// <summary>
            /// Reads Descriptor, which builds a whole new Device (including both dictionaries) on
            /// each call, so this list is rebuilt every time Buttons is read.
            /// </summary>
            public override List<mt_button_names_t> Buttons => Descriptor.mt_buttons;
            public override Architecture MasterArch => Architecture.xmega32a4u;
            public override bool MT_HAS_ANALOG_SCROLL => true;
            public override bool MT_HAS_USB => true;
            public override bool MT_HAS_KEYBOARD => true;
            public override bool MT_HAS_KEYBOARD_BACKLIGHT => true;
            public override bool MT_HAS_BATTERY => true;
            public override bool MT_HAS_SOFT_SCROLL => true;
            public override bool MT_HAS_CENTER_SWITCH => true;
            public override bool MT_HAS_CO_PROCESSOR => true;
            public override bool MT_HAS_MT_BUTTONS => true;
            public override bool MT_HAS_MAT => true;
            public override bool MT_HAS_END_SWITCHES => true;
            public override bool MT_HAS_EDGE_SCROLL => true;
            public override bool MT_HAS_BLUETOOTH => true;
            /// <summary>
            /// Returns a new Physical with a new scan-code list on every read, so a caller that
            /// edits the result does not change what the next caller sees.
            /// </summary>
            public override Physical Physical => new Physical {Screws = 14, Pads = 4, OptimalScanCodes = new List<ScanCode> {ScanCode.DELETE, ScanCode.PRINTSCREEN, ScanCode.ZERO, ScanCode.NINE, ScanCode.Q, ScanCode.W, ScanCode.E, ScanCode.R, ScanCode.T, ScanCode.Y, ScanCode.U, ScanCode.I, ScanCode.RIGHT}, OptimalModifiers = 0x6A};
        }

        /// <summary>
        /// Rev50 and Rev51 report the same traits and differ only in the revision number passed to
        /// the base constructor.
        /// </summary>
        private class Rev50 : BaseHW
        {
            public Rev50() : base((int)BoardRev.v5_0) { }
            public override Architecture SlaveArch => Architecture.cy8c4127bl473;
            public override bool MT_HAS_OPTICS => true;
            public override bool MT_HAS_BLUETOOTH => true;
        }

        private class Rev51 : BaseHW
        {
            /// <summary>
            /// The revision is passed as a numeric literal rather than through BoardRev, so it must
            /// stay distinct from the other revisions or Descriptor's ToDictionary will throw on
            /// the duplicate key.
            /// </summary>
            public Rev51() : base(0x51) { }
            public override Architecture SlaveArch => Architecture.cy8c4127bl473;
            public override bool MT_HAS_OPTICS => true;
            public override bool MT_HAS_BLUETOOTH => true;
        }

        /// <summary>
        /// Adds MT_HAS_MOUSE_ON_KEYBOARD on top of the Rev50/Rev51 trait set.
        /// </summary>
        private class Rev53 : BaseHW
        {
            public Rev53() : base(0x53) { }
            public override Architecture SlaveArch => Architecture.cy8c4127bl473;
            public override bool MT_HAS_OPTICS => true;
            public override bool MT_HAS_BLUETOOTH => true;
            public override bool MT_HAS_MOUSE_ON_KEYBOARD => true;
        }

        /// <summary>
        /// Same flags as Rev53, but reports a different slave architecture (cy8c4128bl573 instead
        /// of cy8c4127bl473).
        /// </summary>
        private class Rev54 : BaseHW
        {
            public Rev54() : base((int)BoardRev.v5_4) { }
            public override Architecture SlaveArch => Architecture.cy8c4128bl573;
            public override bool MT_HAS_OPTICS => true;
            public override bool MT_HAS_BLUETOOTH => true;
            public override bool MT_HAS_MOUSE_ON_KEYBOARD => true;
        }

        /// <summary>
        /// Holds the firmware traits shared by all Alpha firmware versions; each version subclass
        /// only selects the protocol.
        /// </summary>
        private abstract class BaseFW : FirmwareCharacteristics
        {
            /// <summary>
            /// Every version reports a 1024-byte EEPROM with a 768-byte program area, which leaves
            /// a difference of 256 bytes.
            /// </summary>
            public BaseFW(Protocol protocol) : base(protocol, Model.Device.Type.Alpha, new Eeprom { Size = 1024, ProgramAreaSize = 768 }) { }
            /// <summary>
            /// Lists F1 through F11 in a new collection on each read; F12 is not among them,
            /// although the kbd_map_a action below is a shortcut to F12.
            /// </summary>
            public override ObservableCollection<ScanCode> OverloadableKeys => new ObservableCollection<ScanCode> { ScanCode.F1, ScanCode.F2, ScanCode.F3, ScanCode.F4, ScanCode.F5, ScanCode.F6, ScanCode.F7, ScanCode.F8, ScanCode.F9, ScanCode.F10, ScanCode.F11 };
            /// <summary>
            /// Unlike ClassicII firmware, Alpha firmware reports no config mode.
            /// </summary>
            public override bool MT_HAS_CONFIG_MODE => false;
            public override bool MT_HAS_NEW_CONFIG_TYPE => true;
            public override bool MT_HAS_MULTI_STRINGS => true;
            public override bool MT_HAS_AVOID_EDGES => true;
            public override bool MT_BOOTLOADER_REQUIRE_YABL => true;
            public override bool MT_HAS_KEYBOARD => true;
            public override bool MT_HAS_BOOTLOADER => true;
            public override bool MT_HAS_SLAVE_BOOTLOADER => true;
            public override bool MT_SUPPORT_CONFIG_OVER_BLE => true;
            public override bool MT_HAS_RADIO => true;
            public override DefaultParameters DefaultParameters => new DefaultParameters { program_type_zoom = 75, program_type_scroll = 4, program_type_fork_static = 1 };
            /// <summary>
            /// 0xFFFF lies in the HID vendor-defined usage page range (0xFF00–0xFFFF); together
            /// with UsageId it picks out the device's vendor interface.
            /// </summary>
            public override UInt16 UsagePage => 0xFFFF;
            public override UInt16 UsageId => 2;
            /// <summary>
            /// Builds a new dictionary on every read. The collection initializer calls Add, so a
            /// repeated key would throw when this getter runs. The keys cover the eight mt_buttons,
            /// the three hidden buttons and sixteen keyboard map slots kbd_map_0 to kbd_map_f, of
            /// which the last five are set to Disabled.
            /// </summary>
            public override Dictionary<mt_button_names_t, ButtonConfig> Actions => new Dictionary<mt_button_names_t, ButtonConfig>
            {
                {mt_button_names_t.mt_button_click, new ButtonConfig(mt_button_names_t.mt_button_click, "ClickType1", "Mouse Click Single Left", true)},
                {mt_button_names_t.mt_button_scroll, new ButtonConfig(mt_button_names_t.mt_button_scroll, "EdgeScrollType1", "EdgeScroll Normal")},
                {mt_button_names_t.mt_button_fork_left, new ButtonConfig(mt_button_names_t.mt_button_fork_left, "EndSwitchType1", "EndSwitch Normal")},
                {mt_button_names_t.mt_button_fork_right, new ButtonConfig(mt_button_names_t.mt_button_fork_right, "EndSwitchType1", "EndSwitch Normal")},
                {mt_button_names_t.mt_button_1, new ButtonConfig(mt_button_names_t.mt_button_1, "Type2", "Mouse Zoom In")},
                {mt_button_names_t.mt_button_2, new ButtonConfig(mt_button_names_t.mt_button_2, "Type2", "Mouse Click Double Left")},
                {mt_button_names_t.mt_button_3, new ButtonConfig(mt_button_names_t.mt_button_3, "Type3", "ShortCut CTRL C")},
                {mt_button_names_t.mt_button_4, new ButtonConfig(mt_button_names_t.mt_button_4, "Type2", "Mouse Scroll Up")},
                {mt_button_names_t.mt_button_5, new ButtonConfig(mt_button_names_t.mt_button_5, "Type2", "Mouse Scroll Down")},
                {mt_button_names_t.mt_button_6, new ButtonConfig(mt_button_names_t.mt_button_6, "Type3", "ShortCut CTRL V")},
                {mt_button_names_t.mt_button_7, new ButtonConfig(mt_button_names_t.mt_button_7, "Type2", "Mouse Click Single Right")},
                {mt_button_names_t.mt_button_8, new ButtonConfig(mt_button_names_t.mt_button_8, "Type2", "Mouse Zoom Out")},
                {mt_button_names_t.mt_button_kbd_map_0, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_0, "Keyboard1", "ChangeRadioChannel 0")},
                {mt_button_names_t.mt_button_kbd_map_1, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_1, "Keyboard1", "ChangeRadioChannel 1")},
                {mt_button_names_t.mt_button_kbd_map_2, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_2, "Keyboard1", "MediaButton PlayPause")},
                {mt_button_names_t.mt_button_kbd_map_3, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_3, "Keyboard1", "MediaButton ScanPreviousTrack")},
                {mt_button_names_t.mt_button_kbd_map_4, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_4, "Keyboard1", "MediaButton ScanNextTrack")},
                {mt_button_names_t.mt_button_kbd_map_5, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_5, "Keyboard1", "MediaButton Mute")},
                {mt_button_names_t.mt_button_kbd_map_6, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_6, "Keyboard1", "MediaButton VolumeDecrement")},
                {mt_button_names_t.mt_button_kbd_map_7, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_7, "Keyboard1", "MediaButton VolumeIncrement")},
                {mt_button_names_t.mt_button_kbd_map_8, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_8, "Keyboard1", "MediaButton ScreenBrightDecrease")},
                {mt_button_names_t.mt_button_kbd_map_9, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_9, "Keyboard1", "MediaButton ScreenBrightIncrease")},
                {mt_button_names_t.mt_button_kbd_map_a, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_a, "Keyboard1", "ShortCut NONE F12")},
                {mt_button_names_t.mt_button_kbd_map_b, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_b, "Keyboard1", "Disabled")},
                {mt_button_names_t.mt_button_kbd_map_c, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_c, "Keyboard1", "Disabled")},
                {mt_button_names_t.mt_button_kbd_map_d, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_d, "Keyboard1", "Disabled")},
                {mt_button_names_t.mt_button_kbd_map_e, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_e, "Keyboard1", "Disabled")},
                {mt_button_names_t.mt_button_kbd_map_f, new ButtonConfig(mt_button_names_t.mt_button_kbd_map_f, "Keyboard1", "Disabled")}
            };
        }

        /// <summary>
        /// Ver40, Ver41 and Ver42 differ only in the protocol value they pass to BaseFW.
        /// </summary>
        private class Ver40 : BaseFW
        {
            public Ver40() : base(Protocol.DeviceVer40) {}
        }

        private class Ver41 : BaseFW
        {
            public Ver41() : base(Protocol.DeviceVer41) { }
        }

        private class Ver42 : BaseFW
        {
            public Ver42() : base(Protocol.DeviceVer42) { }
        }

        /// <summary>
        /// A public mutable static array; Descriptor puts this same array into each Device it
        /// builds, so any change to its elements is seen by every descriptor.
        /// </summary>
        public static ushort[] Pids = {API.MT_PID_ALPHA};

        /// <summary>
        /// Expression-bodied, so each read builds a new Device and new HW and FW dictionaries.
        /// ToDictionary throws if two HW entries share a Revision or two FW entries share a
        /// Version. The three hidden buttons have Actions entries but are not in mt_buttons.
        /// </summary>
        public static Model.Device.Factory.Device Descriptor => new Model.Device.Factory.Device
        {
            Pids = Pids, Name = "Alpha", URL = "https://products.example/alpha/", HasBluetooth = true, Class = Class.Device, Type = Model.Device.Type.Alpha,
            HW = HW.ToDictionary(x => x.Revision, x => x), FW = FW.ToDictionary(x => x.Version, x => x),
            hidden_buttons = new List<mt_button_names_t>{mt_button_names_t.mt_button_fork_left, mt_button_names_t.mt_button_fork_right, mt_button_names_t.mt_button_scroll},
            mt_buttons = new List<mt_button_names_t> {mt_button_names_t.mt_button_1,mt_button_names_t.mt_button_2,mt_button_names_t.mt_button_3,mt_button_names_t.mt_button_4,mt_button_names_t.mt_button_5,mt_button_names_t.mt_button_6,mt_button_names_t.mt_button_7,mt_button_names_t.mt_button_8}
        };

        /// <summary>
        /// Static field initializers run in textual order after Pids. The revision constructors do
        /// not read Descriptor, so building this list does not depend on HW or FW already being
        /// set.
        /// </summary>
        public static List<HardwareCharacteristics> HW = new List<HardwareCharacteristics> { new Rev50(), new Rev51(), new Rev53(), new Rev54() };

        /// <summary>
        /// The order of this list only sets the insertion order of the FW dictionary that
        /// Descriptor builds; lookups are by Version.
        /// </summary>
        public static List<FirmwareCharacteristics> FW = new List<FirmwareCharacteristics> { new Ver40(), new Ver41(), new Ver42() };
    }
}
