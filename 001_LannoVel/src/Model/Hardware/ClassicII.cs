/*
 * Describes the Classic II device model as a static descriptor with a single board revision and a
 * single firmware version. The hardware class gets its button list from Descriptor.mt_buttons and
 * marks button 1 as the wheel button. Descriptor indexes the HW and FW lists by Revision and
 * Version. All getters return newly built objects on each read, so no instance is shared between
 * callers.
 */
using System;
using System.Collections.Generic;
using LannoVel.Firmware;
using LannoVel.Model.Device;
using System.Linq;

/**
* @file: ClassicII.cs
 */
namespace LannoVel.Model.Hardware 
{
    using Device = LannoVel.Model.Device.Factory.Device;
    using Protocol = LannoVel.Model.Device.Protocol;

    public class ClassicII 
    {
        /// <summary>
        /// Holds the Classic II hardware traits; Rev40 adds only the optics flag.
        /// </summary>
        private abstract class BaseHW : HardwareCharacteristics
        {
            public BaseHW(int rev) : base(rev) { }
            /// <summary>
            /// Each read builds a full new Descriptor just to return its mt_buttons list.
            /// </summary>
            public override List<mt_button_names_t> Buttons => Descriptor.mt_buttons;
            public override LannoVel.Model.Device.Architecture MasterArch => LannoVel.Model.Device.Architecture.xmega32a4u;
            /// <summary>
            /// Button 1 is the wheel button; in Actions it is the only numbered button given the
            /// ClickType4 action with a middle click.
            /// </summary>
            public override mt_button_names_t WheelButton => mt_button_names_t.mt_button_1;
            public override bool MT_HAS_USB => true;
            public override bool MT_HAS_WHEEL => true;
            public override bool MT_HAS_ANALOG_CLICK => true;
            public override bool MT_HAS_CENTER_SWITCH => true;
            public override bool MT_HAS_SOFT_SCROLL => true;
            public override bool MT_HAS_BUZZER => true;
            public override bool MT_HAS_MT_BUTTONS => true;
            public override bool MT_HAS_ROLLER => true;
            public override bool MT_HAS_END_SWITCHES => true;
            public override bool MT_HAS_SENSORS_IN_MATRIX => true;
            /// <summary>
            /// Unlike Alpha, this Physical sets no optimal scan codes or modifiers, so those
            /// members keep whatever defaults Physical gives them.
            /// </summary>
            public override Physical Physical => new Physical
            {
                Screws = 12,
                Pads = 5
            };

        }

        private class Rev40 : BaseHW
        {
            public Rev40() : base((int)BoardRev.v4_0) { }
            public override bool MT_HAS_OPTICS => true;
        }

        /// <summary>
        /// Shares the Alpha EEPROM sizes (1024 total, 768 program area) but reports config mode and
        /// no keyboard, radio or slave bootloader flags.
        /// </summary>
        private abstract class BaseFW : FirmwareCharacteristics
        {
            public BaseFW(Protocol protocol) : base(protocol, Model.Device.Type.ClassicII, new Eeprom
            {
                Size = 1024,
                ProgramAreaSize = 768
            })
            {
            }

            public override bool MT_HAS_NEW_CONFIG_TYPE => true;
            public override bool MT_HAS_MULTI_STRINGS => true;
            public override bool MT_HAS_AVOID_EDGES => true;
            public override bool MT_HAS_BOOTLOADER => true;
            public override bool MT_HAS_CONFIG_MODE => true;

            public override DefaultParameters DefaultParameters => new DefaultParameters
            {
                program_type_zoom = 75,
                program_type_scroll = 4,
                program_type_fork_static = 1
            };

            public override UInt16 UsagePage => 0xFFFF;

            public override UInt16 UsageId => 2;

            /// <summary>
            /// Rebuilt on each read. Keys are the click, the two fork end switches and buttons 1–7;
            /// there is no scroll entry, which matches hidden_buttons holding only the two fork
            /// switches.
            /// </summary>
            public override Dictionary<mt_button_names_t, ButtonConfig> Actions => new Dictionary<mt_button_names_t, ButtonConfig>
            {
                {mt_button_names_t.mt_button_click, new ButtonConfig(mt_button_names_t.mt_button_click, "ClickType1", "Mouse Click Single Left", true)},
                {mt_button_names_t.mt_button_fork_left, new ButtonConfig(mt_button_names_t.mt_button_fork_left, "EndSwitchType1", "EndSwitch Normal")},
                {mt_button_names_t.mt_button_fork_right, new ButtonConfig(mt_button_names_t.mt_button_fork_right, "EndSwitchType1", "EndSwitch Normal")},
                {mt_button_names_t.mt_button_2, new ButtonConfig(mt_button_names_t.mt_button_2, "Type2", "Mouse Click Single Left")},
                {mt_button_names_t.mt_button_3, new ButtonConfig(mt_button_names_t.mt_button_3, "Type2", "ShortCut CTRL C")},
                {mt_button_names_t.mt_button_4, new ButtonConfig(mt_button_names_t.mt_button_4, "Type2", "Mouse Click Single Left")},
                {mt_button_names_t.mt_button_1, new ButtonConfig(mt_button_names_t.mt_button_1, "ClickType4", "Mouse Click Single Middle", true)},
                {mt_button_names_t.mt_button_5, new ButtonConfig(mt_button_names_t.mt_button_5, "Type2", "Mouse Click Single Right")},
                {mt_button_names_t.mt_button_6, new ButtonConfig(mt_button_names_t.mt_button_6, "Type2", "ShortCut CTRL V")},
                {mt_button_names_t.mt_button_7, new ButtonConfig(mt_button_names_t.mt_button_7, "Type2", "Mouse Click Single Right")}
            };
        }

        private class Ver42 : BaseFW
        {
            public Ver42() : base(Protocol.DeviceVer42) { }
        }

        public static ushort[] Pids = { API.MT_PID_CLASSIC_II };

        /// <summary>
        /// mt_buttons lists button 1 fourth (2, 3, 4, 1, 5, 6, 7), the same order as the numbered
        /// entries in Actions, and this order is what BaseHW.Buttons returns.
        /// </summary>
        public static Model.Device.Factory.Device Descriptor => new Model.Device.Factory.Device
        {
            Pids = Pids, Name = "Classic II", URL = "https://products.example/classic-ii/", HasBluetooth = false, Class = Class.Device, Type = Model.Device.Type.ClassicII,
            HW = HW.ToDictionary(x => x.Revision, x => x), FW = FW.ToDictionary(x => x.Version, x => x),
            hidden_buttons = new List<mt_button_names_t> { mt_button_names_t.mt_button_fork_left, mt_button_names_t.mt_button_fork_right },
            mt_buttons = new List<mt_button_names_t> {mt_button_names_t.mt_button_2,mt_button_names_t.mt_button_3,mt_button_names_t.mt_button_4,mt_button_names_t.mt_button_1,mt_button_names_t.mt_button_5,mt_button_names_t.mt_button_6,mt_button_names_t.mt_button_7 }
        };

        /// <summary>
        /// Only one revision, so the HW dictionary Descriptor builds has one entry, keyed by
        /// Rev40's revision.
        /// </summary>
        public static List<HardwareCharacteristics> HW = new List<HardwareCharacteristics> { new Rev40() };

        /// <summary>
        /// Only Ver42 is listed, so the FW dictionary has the single DeviceVer42 entry.
        /// </summary>
        public static List<FirmwareCharacteristics> FW = new List<FirmwareCharacteristics> { new Ver42() };
    }
}
