/*
 * Declares the Prime model as static data: two product ids, five hardware revisions and three
 * firmware versions. Descriptor gathers these into one device description with dictionaries keyed
 * by revision and by version. The hardware classes share the BaseHW capability set, and some
 * revisions add a center switch. The firmware classes share the BaseFW EEPROM layout, flags and
 * usage page, while each version sets its own protocol, usage id and default button actions.
 * BaseHW reads its buttons back through Descriptor, so that property rebuilds the whole
 * description on every call.
 */
using LannoVel.Firmware;
using System.Collections.Generic;
using LannoVel.Model.Device;
using System.Linq;

namespace LannoVel.Model.Hardware
{
    using Device = LannoVel.Model.Device.Factory.Device;
    using Protocol = LannoVel.Model.Device.Protocol;

    public class Prime
    {
        /// <summary>
        /// Each read allocates a new Device with new button lists and new HW and FW dictionaries.
        /// Changes a caller makes to the result never reach later reads.
        /// </summary>
        public static Device Descriptor {
            get {
                // ToDictionary throws ArgumentException on a repeated key, so two hardware classes
                // passing the same revision, or two firmware classes with the same Version, make
                // every call fail. mt_buttons lists eight numbered buttons here, one fewer than
                // the Flexible model, and every Actions dictionary below covers exactly those
                // eight.
                return new Device {
                    Pids = Pids,
                    Name = "Prime",
                    URL = "https://vendor.example/prime/",
                    HasBluetooth = false,
                    Class = Class.Device,
                    Type = Type.Prime,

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
                    },
                };
            }
        }

        /// <summary>
        /// Both product ids are carried by the one descriptor, so either id maps to the same
        /// capabilities and dictionaries. This array instance is shared by every descriptor built.
        /// </summary>
        public static ushort[] Pids = { API.MT_PID_OLD_PRIME, API.MT_PID_PRIME };

        /// <summary>
        /// Five revisions, which Descriptor keys as 0x20, 0x30, 0x40, 0x50 and 0x60 (32 to 96).
        /// Each revision value must stay distinct, or the HW dictionary cannot be built.
        /// </summary>
        public static List<HardwareCharacteristics> HW = new List<HardwareCharacteristics> {
            new Rev20(),
            new Rev30(),
            new Rev40(),
            new Rev50(),
            new Rev60(),
        };

        /// <summary>
        /// Three firmware versions. Each passes a different Protocol value and is keyed in
        /// Descriptor.FW by its Version.
        /// </summary>
        public static List<FirmwareCharacteristics> FW = new List<FirmwareCharacteristics> {
            new Ver20(),
            new Ver30(),
            new Ver42(),
        };

        /// <summary>
        /// Capability flags common to all five revisions; subclasses add to them or repeat them.
        /// </summary>
        abstract class BaseHW : HardwareCharacteristics
        {
            public BaseHW(int rev) :
                base(rev)  {}
            /// <summary>
            /// Each call builds a full descriptor through Descriptor and returns its eight-entry
            /// mt_buttons list, a new list every time.
            /// </summary>
            public override List<mt_button_names_t> Buttons => Descriptor.mt_buttons;
            public override Architecture MasterArch => Architecture.xmega32a4u;
            public override bool MT_HAS_SOFT_SCROLL => true;
            public override bool MT_HAS_ANALOG_SCROLL => true;
            public override bool MT_HAS_END_SWITCHES => true;
            public override bool MT_HAS_EDGE_SCROLL => true;
            public override bool MT_HAS_USB => true;
            public override bool MT_HAS_MAT => true;
            public override bool MT_HAS_MT_BUTTONS => true;
            public override bool MT_HAS_OPTICS => true;
            public override bool MT_HAS_LEGACY_RADIO => true;
            public override bool MT_HAS_BATTERY => true;

            /// <summary>
            /// A new Physical with 10 screws and 3 pads on each read; edits to one result don't
            /// carry over.
            /// </summary>
            public override Physical Physical { get { return new Physical {
                Screws = 10,
                Pads = 3,
                
            };}}
        }

        /// <summary>
        /// Revision 0x20 reports the same flags as BaseHW. It leaves MT_HAS_CENTER_SWITCH at
        /// whatever HardwareCharacteristics returns.
        /// </summary>
        class Rev20 : BaseHW
        {
            public Rev20() : base(0x20) {}
            public override bool MT_HAS_OPTICS => true;
        }

        /// <summary>
        /// Revision 0x30 also reports MT_HAS_CENTER_SWITCH as true, as 0x50 and 0x60 do.
        /// </summary>
        class Rev30 : BaseHW
        {
            public Rev30() : base(0x30) {}
            public override bool MT_HAS_OPTICS => true;
            public override bool MT_HAS_CENTER_SWITCH => true;
        }

        /// <summary>
        /// Revision 0x40 reports the same flags as BaseHW and, like 0x20, doesn't override
        /// MT_HAS_CENTER_SWITCH.
        /// </summary>
        class Rev40 : BaseHW
        {
            public Rev40() : base(0x40) {}
            public override bool MT_HAS_OPTICS => true;
        }

        /// <summary>
        /// Revision 0x50 matches Rev30: the BaseHW flags plus a center switch.
        /// </summary>
        class Rev50 : BaseHW
        {
            public Rev50() : base(0x50) {}
            public override bool MT_HAS_OPTICS => true;
            public override bool MT_HAS_CENTER_SWITCH => true;
        }

        /// <summary>
        /// Revision 0x60, the last in HW, matches Rev30 and Rev50.
        /// </summary>
        class Rev60 : BaseHW
        {
            public Rev60() : base(0x60) {}
            public override bool MT_HAS_OPTICS => true;
            public override bool MT_HAS_CENTER_SWITCH => true;
        }

        /// <summary>
        /// Firmware base shared by the three versions. It fixes the device type to Prime and the
        /// Eeprom to Size 1024 with ProgramAreaSize 768, and leaves UsageId and Actions to each
        /// version.
        /// </summary>
        abstract class BaseFW : FirmwareCharacteristics {

            public BaseFW(Protocol protocol) :
                base(
                    protocol,
                    Type.Prime,
                    new Eeprom {
                        Size = 1024,
                        ProgramAreaSize = 768
                    }
                )
            {

            }

            /// <summary>
            /// Strings and radio support are declared here, so every Prime firmware version reports
            /// both.
            /// </summary>
            public override bool MT_HAS_STRINGS => true;
            public override bool MT_HAS_RADIO => true;

            /// <summary>
            /// Built anew on each read. The numbers are the same as the Flexible model's: zoom 75,
            /// scroll 4, fork static 1.
            /// </summary>
            public override DefaultParameters DefaultParameters => new DefaultParameters
            {
                program_type_zoom = 75,
                program_type_scroll = 4,
                program_type_fork_static = 1
            };
            /// <summary>
            /// Shared by all three versions. Together with each version's UsageId it makes the pair
            /// Ver20 and Ver30 report as 0xFFFF/0x0001 and Ver42 as 0xFFFF/0x0002.
            /// </summary>
            public override ushort UsagePage => 0xFFFF;
        }

        /// <summary>
        /// Earliest firmware version, selecting Protocol.DeviceVer20 and adding only the usage id
        /// and default actions to BaseFW.
        /// </summary>
        class Ver20 : BaseFW
        {
            public Ver20() :
                base(Protocol.DeviceVer20)
            {
            }
            /// <summary>
            /// Same value as Ver30, so only the protocol and MT_HAS_AVOID_EDGES set those two
            /// versions apart.
            /// </summary>
            public override ushort UsageId => 0x0001;
            /// <summary>
            /// Built on each read: 12 entries covering mt_button_click, scroll, both forks and
            /// buttons 1 to 8. All numbered buttons use the "Type1" string. Only click and scroll
            /// pass the fourth ButtonConfig argument.
            /// </summary>
            public override Dictionary<mt_button_names_t, ButtonConfig> Actions
            {
                get
                {
                    // Each pair is added in turn, so a repeated button key would throw
                    // ArgumentException on every read.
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
                                new ButtonConfig(mt_button_names_t.mt_button_fork_left, "EndSwitchType1", "EndSwitch Normal")
                            },
                            {
                                mt_button_names_t.mt_button_fork_right,
                                new ButtonConfig(mt_button_names_t.mt_button_fork_right, "EndSwitchType1", "EndSwitch Normal")
                            },
                            {
                                mt_button_names_t.mt_button_1,
                                new ButtonConfig(mt_button_names_t.mt_button_1, "Type1", "Mouse Zoom In")
                            },
                            {
                                mt_button_names_t.mt_button_2,
                                new ButtonConfig(mt_button_names_t.mt_button_2, "Type1", "Mouse Click Double Left")
                            },
                            {
                                mt_button_names_t.mt_button_3,
                                new ButtonConfig(mt_button_names_t.mt_button_3, "Type1", "ShortCut CTRL C")
                            },
                            {
                                mt_button_names_t.mt_button_4,
                                new ButtonConfig(mt_button_names_t.mt_button_4, "Type1", "Mouse Scroll Up")
                            },
                            {
                                mt_button_names_t.mt_button_5,
                                new ButtonConfig(mt_button_names_t.mt_button_5, "Type1", "Mouse Scroll Down")
                            },
                            {
                                mt_button_names_t.mt_button_6,
                                new ButtonConfig(mt_button_names_t.mt_button_6, "Type1", "ShortCut CTRL V")
                            },
                            {
                                mt_button_names_t.mt_button_7,
                                new ButtonConfig(mt_button_names_t.mt_button_7, "Type1", "Mouse Click Single Right")
                            },
                            {
                                mt_button_names_t.mt_button_8,
                                new ButtonConfig(mt_button_names_t.mt_button_8, "Type1", "Mouse Zoom Out")
                            },
                        };
                }

            }
        }


        /// <summary>
        /// Same as Ver20 except for Protocol.DeviceVer30 and MT_HAS_AVOID_EDGES.
        /// </summary>
        class Ver30 : BaseFW
        {
            public Ver30()
                : base(Protocol.DeviceVer30)
            {
            }

            public override bool MT_HAS_AVOID_EDGES => true;
            public override ushort UsageId => 0x0001;

            /// <summary>
            /// Entry for entry the same as Ver20's dictionary. It is a separate copy, so changing a
            /// default in one version does not change it in the other.
            /// </summary>
            public override Dictionary<mt_button_names_t, ButtonConfig> Actions {
                get
                {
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
                                new ButtonConfig(mt_button_names_t.mt_button_fork_left, "EndSwitchType1", "EndSwitch Normal")
                            },
                            {
                                mt_button_names_t.mt_button_fork_right,
                                new ButtonConfig(mt_button_names_t.mt_button_fork_right, "EndSwitchType1", "EndSwitch Normal")
                            },
                            {
                                mt_button_names_t.mt_button_1,
                                new ButtonConfig(mt_button_names_t.mt_button_1, "Type1", "Mouse Zoom In")
                            },
                            {
                                mt_button_names_t.mt_button_2,
                                new ButtonConfig(mt_button_names_t.mt_button_2, "Type1", "Mouse Click Double Left")
                            },
                            {
                                mt_button_names_t.mt_button_3,
                                new ButtonConfig(mt_button_names_t.mt_button_3, "Type1", "ShortCut CTRL C")
                            },
                            {
                                mt_button_names_t.mt_button_4,
                                new ButtonConfig(mt_button_names_t.mt_button_4, "Type1", "Mouse Scroll Up")
                            },
                            {
                                mt_button_names_t.mt_button_5,
                                new ButtonConfig(mt_button_names_t.mt_button_5, "Type1", "Mouse Scroll Down")
                            },
                            {
                                mt_button_names_t.mt_button_6,
                                new ButtonConfig(mt_button_names_t.mt_button_6, "Type1", "ShortCut CTRL V")
                            },
                            {
                                mt_button_names_t.mt_button_7,
                                new ButtonConfig(mt_button_names_t.mt_button_7, "Type1", "Mouse Click Single Right")
                            },
                            {
                                mt_button_names_t.mt_button_8,
                                new ButtonConfig(mt_button_names_t.mt_button_8, "Type1", "Mouse Zoom Out")
                            },
                        };
                }
            }

        }

        /// <summary>
        /// Newest version. Beyond Ver30's flags it sets MT_HAS_BOOTLOADER and
        /// MT_HAS_NEW_CONFIG_TYPE, uses usage id 0x0002 and changes the type strings in its
        /// actions.
        /// </summary>
        class Ver42 : BaseFW
        {
            public Ver42()
                : base(Protocol.DeviceVer42)
            {
            }

            public override bool MT_HAS_AVOID_EDGES => true;
            public override bool MT_HAS_BOOTLOADER => true;
            public override bool MT_HAS_NEW_CONFIG_TYPE => true;
            public override ushort UsageId => 0x0002;

            /// <summary>
            /// Maps each button to the same action text as Ver20 and Ver30. The numbered buttons
            /// use "Type2" instead of "Type1", except the two shortcuts on buttons 3 and 6, which
            /// use "Type3". Click, scroll and fork entries are unchanged.
            /// </summary>
            public override Dictionary<mt_button_names_t, ButtonConfig> Actions {
                get
                {
                    // A new dictionary on each read, with 12 distinct keys; a duplicate key would
                    // make the getter throw ArgumentException.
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
                                new ButtonConfig(mt_button_names_t.mt_button_fork_left, "EndSwitchType1", "EndSwitch Normal")
                            },
                            {
                                mt_button_names_t.mt_button_fork_right,
                                new ButtonConfig(mt_button_names_t.mt_button_fork_right, "EndSwitchType1", "EndSwitch Normal")
                            },
                            {
                                mt_button_names_t.mt_button_1,
                                new ButtonConfig(mt_button_names_t.mt_button_1, "Type2", "Mouse Zoom In")
                            },
                            {
                                mt_button_names_t.mt_button_2,
                                new ButtonConfig(mt_button_names_t.mt_button_2, "Type2", "Mouse Click Double Left")
                            },
                            {
                                mt_button_names_t.mt_button_3,
                                new ButtonConfig(mt_button_names_t.mt_button_3, "Type3", "ShortCut CTRL C")
                            },
                            {
                                mt_button_names_t.mt_button_4,
                                new ButtonConfig(mt_button_names_t.mt_button_4, "Type2", "Mouse Scroll Up")
                            },
                            {
                                mt_button_names_t.mt_button_5,
                                new ButtonConfig(mt_button_names_t.mt_button_5, "Type2", "Mouse Scroll Down")
                            },
                            {
                                mt_button_names_t.mt_button_6,
                                new ButtonConfig(mt_button_names_t.mt_button_6, "Type3", "ShortCut CTRL V")
                            },
                            {
                                mt_button_names_t.mt_button_7,
                                new ButtonConfig(mt_button_names_t.mt_button_7, "Type2", "Mouse Click Single Right")
                            },
                            {
                                mt_button_names_t.mt_button_8,
                                new ButtonConfig(mt_button_names_t.mt_button_8, "Type2", "Mouse Zoom Out")
                            },
                        };
                }
            }
        }

    }
}
