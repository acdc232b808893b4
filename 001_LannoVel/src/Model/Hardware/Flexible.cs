/*
 * Describes the Flexible device model as static data. Descriptor builds a device description from
 * the product id array, the hardware revision list and the firmware version list declared below
 * it. The two lists become dictionaries keyed by revision and by version. The nested hardware and
 * firmware classes override capability flags, layout numbers and default button actions from their
 * bases. BaseHW reads its button list back through Descriptor, so each such read rebuilds the
 * whole descriptor, including both dictionaries.
 */
using LannoVel.Firmware;
using System.Collections.Generic;
using System;
using LannoVel.Model.Device;
using System.Linq;

namespace LannoVel.Model.Hardware
{
    using Device = LannoVel.Model.Device.Factory.Device;
    using Protocol = LannoVel.Model.Device.Protocol;
    using Type = LannoVel.Model.Device.Type;

    public class Flexible
    {
        /// <summary>
        /// Each read allocates a new Device, new button lists and two new dictionaries. A caller
        /// that edits the returned object or its lists changes only its own copy.
        /// </summary>
        public static Device Descriptor {
            get {
                // ToDictionary throws ArgumentException when two entries share a key. A second
                // hardware class with revision 0x10, or a firmware class with a repeated Version,
                // makes every call to this getter fail. hidden_buttons names the two fork inputs
                // and the scroll input; mt_buttons names the nine numbered buttons that
                // BaseHW.Buttons returns.
                return new Device {
                    Pids = Pids,
                    Name = "Flexible",
                    URL = "https://vendor.example/flexible/",
                    HasBluetooth = false,
                    Class = Class.Device,
                    Type = Type.Flexible,

                    HW = HW.ToDictionary(x => x.Revision, x => x),
                    FW = FW.ToDictionary(x => x.Version, x => x),

                    hidden_buttons = new List<mt_button_names_t>() {
                        mt_button_names_t.mt_button_fork_left,
                        mt_button_names_t.mt_button_fork_right,
                        mt_button_names_t.mt_button_scroll
                    },
                    mt_buttons = new List<mt_button_names_t>() {
                        mt_button_names_t.mt_button_1,
                        mt_button_names_t.mt_button_2,
                        mt_button_names_t.mt_button_3,
                        mt_button_names_t.mt_button_4,
                        mt_button_names_t.mt_button_5,
                        mt_button_names_t.mt_button_6,
                        mt_button_names_t.mt_button_7,
                        mt_button_names_t.mt_button_8,
                        mt_button_names_t.mt_button_9
                    },
                };
            }
        }

        /// <summary>
        /// The only product id for this model. Descriptor passes this same array instance on, so
        /// every descriptor built shares it.
        /// </summary>
        public static ushort[] Pids = { API.MT_PID_OLD_FLEXIBLE };

        /// <summary>
        /// Hardware revisions of this model. Descriptor keys Rev10 in its HW dictionary by revision
        /// 0x10 (16). The instance is constructed once, during static field initialization, and
        /// reused by every descriptor.
        /// </summary>
        public static List<HardwareCharacteristics> HW = new List<HardwareCharacteristics> {
            new Rev10(),
        };

        /// <summary>
        /// Firmware versions of this model. Descriptor turns this list into its FW dictionary,
        /// keyed by each instance's Version.
        /// </summary>
        public static List<FirmwareCharacteristics> FW = new List<FirmwareCharacteristics> {
            new Ver10(),
        };

        /// <summary>
        /// Capability set shared by every hardware revision of this model; a revision only passes
        /// its number to the base constructor.
        /// </summary>
        abstract class BaseHW : HardwareCharacteristics
        {
            public BaseHW(int rev) :
                base(rev)
            {
            }
            /// <summary>
            /// Goes through Descriptor, so each call builds a full device description just to
            /// return its nine-entry mt_buttons list, and the list is a new instance every time.
            /// </summary>
            public override List<mt_button_names_t> Buttons => Descriptor.mt_buttons;
            public override Architecture MasterArch => Architecture.xmega32a4u;
            public override bool MT_HAS_BATTERY => true;
            public override bool MT_HAS_LEGACY_RADIO => true;
            public override bool MT_HAS_OPTICS => true;
            public override bool MT_HAS_ANALOG_SCROLL => true;
            public override bool MT_HAS_END_SWITCHES => true;
            public override bool MT_HAS_EDGE_SCROLL => true;
            public override bool MT_HAS_MAT => true;
            public override bool MT_HAS_MT_BUTTONS => true;
            /// <summary>
            /// Returns a new Physical on each read, so changing Screws or Pads on one result
            /// doesn't affect later reads, which again report 42 and 42.
            /// </summary>
            public override Physical Physical { get {
                return new Physical {
                    Screws = 42,
                    Pads = 42,
                };
            }}

        }

        /// <summary>
        /// The single revision of this model; beyond passing 0x10 to BaseHW it adds nothing.
        /// </summary>
        class Rev10 : BaseHW
        {
            public Rev10() :
                base(0x10)
            {
            }
        }

        /// <summary>
        /// Firmware base that fixes the device type to Flexible and the Eeprom to Size 1024 with
        /// ProgramAreaSize 0, so a subclass only chooses the protocol.
        /// </summary>
        abstract class BaseFW : FirmwareCharacteristics
        {

            public BaseFW(Protocol protocol) :
                base(
                    protocol,
                    Type.Flexible,
                    new Eeprom
                    {
                        Size = 1024,
                        ProgramAreaSize = 0
                    }
                )
            {

            }

            /// <summary>
            /// The firmware reports radio support through its own flag, separate from the
            /// hardware's MT_HAS_LEGACY_RADIO.
            /// </summary>
            public override bool MT_HAS_RADIO => true;
            /// <summary>
            /// Like Actions, this is rebuilt on each read, so edits to a returned instance don't
            /// carry over.
            /// </summary>
            public override DefaultParameters DefaultParameters => new DefaultParameters
            {
                program_type_zoom = 75,
                program_type_scroll = 4,
                program_type_fork_static = 1
            };
            public override ushort UsagePage => 0xFFFF;
            public override ushort UsageId => 0x0001;
            /// <summary>
            /// Default action for each input, in a dictionary built anew on each read. It has 13
            /// entries: mt_button_click, the scroll and fork inputs hidden in Descriptor, and all
            /// nine numbered buttons. Only the click and scroll entries use the four-argument
            /// ButtonConfig constructor, passing true and false.
            /// </summary>
            public override Dictionary<mt_button_names_t, ButtonConfig> Actions
            {
                get
                {
                    // The collection initializer calls Add for each pair, so a repeated key would
                    // make every read of Actions throw ArgumentException.
                    return new Dictionary<mt_button_names_t, ButtonConfig>
                        {
                            {
                                mt_button_names_t.mt_button_click,
                                new ButtonConfig(mt_button_names_t.mt_button_click, "ClickType1", "Mouse Click Single Left", true)
                            },
                            {
                                mt_button_names_t.mt_button_scroll,
                                new ButtonConfig(mt_button_names_t.mt_button_scroll, "EdgeScrollType1", "EdgeScroll Normal", false)
                            },
                            {
                                mt_button_names_t.mt_button_fork_left,
                                new ButtonConfig(mt_button_names_t.mt_button_fork_left,"EndSwitchType1", "EndSwitch Normal")
                            },
                            {
                                mt_button_names_t.mt_button_fork_right,
                                new ButtonConfig(mt_button_names_t.mt_button_fork_right, "EndSwitchType1", "EndSwitch Normal")
                            },
                            {
                                mt_button_names_t.mt_button_1,
                                new ButtonConfig(mt_button_names_t.mt_button_1, "Type1", "Mouse Click Single Middle")
                            },
                            {
                                mt_button_names_t.mt_button_2,
                                new ButtonConfig(mt_button_names_t.mt_button_2, "Type1", "ShortCut CTRL C")
                            },
                            {
                                mt_button_names_t.mt_button_3,
                                new ButtonConfig(mt_button_names_t.mt_button_3, "Type1", "Disabled")
                            },
                            {
                                mt_button_names_t.mt_button_4,
                                new ButtonConfig(mt_button_names_t.mt_button_4, "Type1", "Mouse Click Single Backward")
                            },
                            {
                                mt_button_names_t.mt_button_5,
                                new ButtonConfig(mt_button_names_t.mt_button_5, "Type1", "Mouse Click Sticky Left")
                            },
                            {
                                mt_button_names_t.mt_button_6,
                                new ButtonConfig(mt_button_names_t.mt_button_6, "Type1", "Mouse Click Single Forward")
                            },
                            {
                                mt_button_names_t.mt_button_7,
                                new ButtonConfig(mt_button_names_t.mt_button_7, "Type1", "Mouse Click Double Left")
                            },
                            {
                                mt_button_names_t.mt_button_8,
                                new ButtonConfig(mt_button_names_t.mt_button_8, "Type1", "ShortCut CTRL V")
                            },
                            {
                                mt_button_names_t.mt_button_9,
                                new ButtonConfig(mt_button_names_t.mt_button_9, "Type1", "Mouse Click Single Right")
                            },
                        };
                }
            }
        }

        /// <summary>
        /// The single firmware version of this model, selecting Protocol.DeviceVer10.
        /// </summary>
        class Ver10 : BaseFW
        {
            public Ver10() :
                base(Protocol.DeviceVer10)
            {
            }
        }

    }
}
