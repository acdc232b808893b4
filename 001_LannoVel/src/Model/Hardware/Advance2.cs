/*
 * Describes one device model to the rest of the program: a descriptor assembled on demand, plus
 * the hardware revisions and firmware versions it supports. The descriptor turns the HW list into
 * a dictionary keyed by each entry's Revision, and the FW list into one keyed by each entry's
 * Version. Revisions share their capability flags through BaseHW and override only the flags that
 * differ. Firmware versions share the EEPROM layout, default parameters and usage page through
 * BaseFW, and each supplies its own protocol, usage id and button actions.
 */
using System.Collections.Generic;
using System.Linq;
using LannoVel.Firmware;
using LannoVel.Model.Device;

namespace LannoVel.Model.Hardware
{
    using Protocol = LannoVel.Model.Device.Protocol;

    public class Advance2
    {
        /// <summary>
        /// Expression-bodied, so every read builds a fresh Device with new lists and new HW/FW
        /// dictionaries, and changing one returned instance never affects the next read.
        /// ToDictionary throws ArgumentException if two HW entries share a Revision or two FW
        /// entries share a Version, so every read fails while such a duplicate exists. The three
        /// hidden buttons and the six configurable buttons are disjoint, and the configurable
        /// numbering skips 2 and 7.
        /// </summary>
        public static Device.Factory.Device Descriptor => new Device.Factory.Device
        {
            Pids = Pids, 
            Name = "Advance2",
            URL = "https://device-vendor.example/advance2/",
            HasBluetooth = false,
            Class = Device.Class.Device, Type = Device.Type.Advance2,
            HW = HW.ToDictionary(x => x.Revision, x => x), 
            FW = FW.ToDictionary(x => x.Version, x => x),
            hidden_buttons = new List<mt_button_names_t>
            {
                mt_button_names_t.mt_button_fork_left,
                mt_button_names_t.mt_button_fork_right,
                mt_button_names_t.mt_button_scroll
            },
            mt_buttons = new List<mt_button_names_t>
            {
                mt_button_names_t.mt_button_1,
                mt_button_names_t.mt_button_3,
                mt_button_names_t.mt_button_4,
                mt_button_names_t.mt_button_5,
                mt_button_names_t.mt_button_6,
                mt_button_names_t.mt_button_8
            }
        };

        /// <summary>
        /// Both product ids are listed against this one model, so a device reporting either id
        /// resolves to the same descriptor.
        /// </summary>
        public static ushort[] Pids = { API.MT_PID_OLD_ADVANCE2, API.MT_PID_ADVANCE2 };


        /// <summary>
        /// Only the revisions instantiated here reach the descriptor's HW dictionary, so a new Rev
        /// class does nothing until an instance is added to this list.
        /// </summary>
        public static List<HardwareCharacteristics> HW = new List<HardwareCharacteristics> { new Rev10(), new Rev20(), new Rev30(), new Rev40(), new Rev50() };
        /// <summary>
        /// Likewise, only these three firmware instances become keys in the FW dictionary, through
        /// their Version values.
        /// </summary>
        public static List<FirmwareCharacteristics> FW = new List<FirmwareCharacteristics> { new Ver20(), new Ver30(), new Ver42() };


        /// <summary>
        /// Every revision inherits the seven true capability flags below, the architecture and the
        /// physical layout. Only optics and the center switch are set per revision.
        /// </summary>
        abstract class BaseHW : HardwareCharacteristics
        { 
            public BaseHW (int rev) : base(rev) { }

            /// <summary>
            /// Each call goes through Advance2.Descriptor, which rebuilds the whole descriptor,
            /// including both dictionaries and a new instance of every revision and version, just
            /// to return its six-entry mt_buttons list. A duplicate key in HW or FW therefore also
            /// makes this property throw.
            /// </summary>
            public override List<mt_button_names_t> Buttons => Advance2.Descriptor.mt_buttons;
            public override Device.Architecture MasterArch => Device.Architecture.xmega32a4u;

            public override bool MT_HAS_SOFT_SCROLL => true;
            public override bool MT_HAS_ANALOG_SCROLL => true;
            public override bool MT_HAS_END_SWITCHES => true;
            public override bool MT_HAS_EDGE_SCROLL => true;
            public override bool MT_HAS_USB => true;
            public override bool MT_HAS_MAT => true;
            public override bool MT_HAS_MT_BUTTONS => true;
            /// <summary>
            /// A new Physical is created on every read, so a caller that mutates the returned
            /// object does not change what later reads return.
            /// </summary>
            public override Physical Physical => new Physical
            { 
                Screws = 10, 
                Pads = 3
            };
        }

        private class Rev10 : BaseHW
        {
            /// <summary>
            /// The value 0x10 goes to the HardwareCharacteristics constructor. The other revisions
            /// follow the same pattern with 0x20 through 0x50.
            /// </summary>
            public Rev10() : base(0x10) { }
            public override bool MT_HAS_OPTICS => true;
        }

        private class Rev20 : BaseHW
        {
            public Rev20() : base(0x20) { }
            /// <summary>
            /// Rev20 differs from Rev10 only in the number it passes to the base constructor.
            /// </summary>
            public override bool MT_HAS_OPTICS => true;
        }

        private class Rev30 : BaseHW
        {
            public Rev30() : base(0x30) { }
            /// <summary>
            /// Only Rev30 and Rev50 override the center switch flag. Rev40 sits between them, does
            /// not override it, and so keeps whatever HardwareCharacteristics returns by default.
            /// </summary>
            public override bool MT_HAS_CENTER_SWITCH => true;
            public override bool MT_HAS_OPTICS => true;
        }

        private class Rev40 : BaseHW
        {
            public Rev40() : base(0x40) { }
            /// <summary>
            /// Every one of the five revisions sets optics to true individually, even though BaseHW
            /// could hold it.
            /// </summary>
            public override bool MT_HAS_OPTICS => true;
        }

        private class Rev50 : BaseHW
        {
            public Rev50() : base(0x50) { }
            public override bool MT_HAS_CENTER_SWITCH => true;
            public override bool MT_HAS_OPTICS => true;
        }


        /// <summary>
        /// All three firmware versions pass Type.Advance2 and the same EEPROM description: 1024
        /// bytes in total, 768 of them program area, which leaves 256 bytes outside it.
        /// </summary>
        abstract class BaseFW : FirmwareCharacteristics
        {
            public BaseFW(Protocol protocol) : base(protocol, Type.Advance2, new Eeprom
                {Size = 1024, ProgramAreaSize = 768}) {}

            /// <summary>
            /// The defaults are rebuilt on each read, and only these three fields are set; every
            /// other DefaultParameters member keeps its type default.
            /// </summary>
            public override DefaultParameters DefaultParameters => new DefaultParameters
            {
                program_type_zoom = 75,
                program_type_scroll = 4,
                program_type_fork_static = 1
            };

            /// <summary>
            /// 0xFFFF lies in the HID vendor-defined usage page range (0xFF00 to 0xFFFF) and is
            /// shared by all versions. The usage id is what varies: 1 for Ver20 and Ver30, 2 for
            /// Ver42.
            /// </summary>
            public override ushort UsagePage => 0xFFFF;
        }

    
        private class Ver20 : BaseFW
        {
            /// <summary>
            /// Ver20 and Ver30 differ only in the protocol they pass to the base constructor. Their
            /// usage ids and action maps are identical.
            /// </summary>
            public Ver20() : base(Protocol.DeviceVer20) { }
            public override ushort UsageId => 1;

            /// <summary>
            /// Default action per button. The click and three hidden buttons get actions too, so
            /// the map has ten entries against six configurable buttons. Only the main click is
            /// passed true.
            /// </summary>
            public override Dictionary<mt_button_names_t, ButtonConfig> Actions => new Dictionary<mt_button_names_t, ButtonConfig>
            {
                { mt_button_names_t.mt_button_click, new ButtonConfig(mt_button_names_t.mt_button_click,
                                                                       "ClickType1", "Mouse Click Single Left", true) },
                { mt_button_names_t.mt_button_scroll, new ButtonConfig(mt_button_names_t.mt_button_scroll,
                                                                        "EdgeScrollType1", "EdgeScroll Normal", false) },
                { mt_button_names_t.mt_button_fork_left, new ButtonConfig(mt_button_names_t.mt_button_fork_left,
                                                                         "EndSwitchType1", "EndSwitch Normal", false) },
                { mt_button_names_t.mt_button_fork_right, new ButtonConfig(mt_button_names_t.mt_button_fork_right,
                                                                           "EndSwitchType1", "EndSwitch Normal", false) },

                { mt_button_names_t.mt_button_1, new ButtonConfig(mt_button_names_t.mt_button_1,
                                                                       "Type1", "Mouse Click Double Left", false) },
                { mt_button_names_t.mt_button_3, new ButtonConfig(mt_button_names_t.mt_button_3,
                                                                       "Type1", "ShortCut CTRL C", false) },
                { mt_button_names_t.mt_button_4, new ButtonConfig(mt_button_names_t.mt_button_4,
                                                                       "Type1", "Mouse Scroll Up", false) },
                { mt_button_names_t.mt_button_5, new ButtonConfig(mt_button_names_t.mt_button_5,
                                                                       "Type1", "Mouse Scroll Down", false) },
                { mt_button_names_t.mt_button_6, new ButtonConfig(mt_button_names_t.mt_button_6,
                                                                       "Type1", "ShortCut CTRL V", false) },
                { mt_button_names_t.mt_button_8, new ButtonConfig(mt_button_names_t.mt_button_8,
                                                                       "Type1", "Mouse Click Single Right", false) },
            };

        }

        private class Ver30 : BaseFW
        {
            /// <summary>
            /// Uses the same usage id as Ver20, so the two versions appear identical at the HID
            /// level. Only the protocol value separates them.
            /// </summary>
            public Ver30() : base(Protocol.DeviceVer30) { }
            public override ushort UsageId => 1;

            /// <summary>
            /// Entry for entry the same as Ver20: ten buttons, all configurable buttons on Type1,
            /// and only the main click passed true.
            /// </summary>
            public override Dictionary<mt_button_names_t, ButtonConfig> Actions => new Dictionary<mt_button_names_t, ButtonConfig>
            {
                { mt_button_names_t.mt_button_click, new ButtonConfig(mt_button_names_t.mt_button_click,
                                                                       "ClickType1", "Mouse Click Single Left", true) },
                { mt_button_names_t.mt_button_scroll, new ButtonConfig(mt_button_names_t.mt_button_scroll,
                                                                        "EdgeScrollType1", "EdgeScroll Normal", false) },
                { mt_button_names_t.mt_button_fork_left, new ButtonConfig(mt_button_names_t.mt_button_fork_left,
                                                                         "EndSwitchType1", "EndSwitch Normal", false) },
                { mt_button_names_t.mt_button_fork_right, new ButtonConfig(mt_button_names_t.mt_button_fork_right,
                                                                           "EndSwitchType1", "EndSwitch Normal", false) },

                { mt_button_names_t.mt_button_1, new ButtonConfig(mt_button_names_t.mt_button_1,
                                                                       "Type1", "Mouse Click Double Left", false) },
                { mt_button_names_t.mt_button_3, new ButtonConfig(mt_button_names_t.mt_button_3,
                                                                       "Type1", "ShortCut CTRL C", false) },
                { mt_button_names_t.mt_button_4, new ButtonConfig(mt_button_names_t.mt_button_4,
                                                                       "Type1", "Mouse Scroll Up", false) },
                { mt_button_names_t.mt_button_5, new ButtonConfig(mt_button_names_t.mt_button_5,
                                                                       "Type1", "Mouse Scroll Down", false) },
                { mt_button_names_t.mt_button_6, new ButtonConfig(mt_button_names_t.mt_button_6,
                                                                       "Type1", "ShortCut CTRL V", false) },
                { mt_button_names_t.mt_button_8, new ButtonConfig(mt_button_names_t.mt_button_8,
                                                                       "Type1", "Mouse Click Single Right", false) },
            };

        }

        private class Ver42 : BaseFW
        {
            public Ver42() : base(Protocol.DeviceVer42) { }
            /// <summary>
            /// The only version with usage id 2.
            /// </summary>
            public override ushort UsageId => 2;

            /// <summary>
            /// Keeps the same ten keys and action names as the older versions but changes the type
            /// strings. Click, double-click and scroll actions use Type2, and the CTRL C and CTRL V
            /// shortcuts on buttons 3 and 6 use Type3, where the older versions used Type1 for all
            /// six. The click, scroll and fork entries are unchanged.
            /// </summary>
            public override Dictionary<mt_button_names_t, ButtonConfig> Actions => new Dictionary<mt_button_names_t, ButtonConfig>
            {
                { mt_button_names_t.mt_button_click, new ButtonConfig(mt_button_names_t.mt_button_click,
                                                                       "ClickType1", "Mouse Click Single Left", true) },
                { mt_button_names_t.mt_button_scroll, new ButtonConfig(mt_button_names_t.mt_button_scroll,
                                                                        "EdgeScrollType1", "EdgeScroll Normal", false) },
                { mt_button_names_t.mt_button_fork_left, new ButtonConfig(mt_button_names_t.mt_button_fork_left,
                                                                         "EndSwitchType1", "EndSwitch Normal", false) },
                { mt_button_names_t.mt_button_fork_right, new ButtonConfig(mt_button_names_t.mt_button_fork_right,
                                                                           "EndSwitchType1", "EndSwitch Normal", false) },

                { mt_button_names_t.mt_button_1, new ButtonConfig(mt_button_names_t.mt_button_1,
                                                                       "Type2", "Mouse Click Double Left", false) },
                { mt_button_names_t.mt_button_3, new ButtonConfig(mt_button_names_t.mt_button_3,
                                                                       "Type3", "ShortCut CTRL C", false) },
                { mt_button_names_t.mt_button_4, new ButtonConfig(mt_button_names_t.mt_button_4,
                                                                       "Type2", "Mouse Scroll Up", false) },
                { mt_button_names_t.mt_button_5, new ButtonConfig(mt_button_names_t.mt_button_5,
                                                                       "Type2", "Mouse Scroll Down", false) },
                { mt_button_names_t.mt_button_6, new ButtonConfig(mt_button_names_t.mt_button_6,
                                                                       "Type3", "ShortCut CTRL V", false) 
                },
                { mt_button_names_t.mt_button_8, new ButtonConfig(mt_button_names_t.mt_button_8,
                                                                       "Type2", "Mouse Click Single Right", false) 
                },
            };

            /// <summary>
            /// These three flags are set only on Ver42. Ver20 and Ver30 do not override them and
            /// keep the FirmwareCharacteristics defaults.
            /// </summary>
            public override bool MT_HAS_AVOID_EDGES => true;
            public override bool MT_HAS_BOOTLOADER => true;
            public override bool MT_HAS_NEW_CONFIG_TYPE => true;
        }

    }
}
