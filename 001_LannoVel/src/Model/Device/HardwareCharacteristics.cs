/*
 * Base for one hardware revision of a device. The constructor stores the revision, which the test
 * descriptors use as the key of their HW dictionary and Factory.GetHW looks up. Subclasses
 * describe the board by setting the raw flags and overriding Buttons, WheelButton, MasterArch and
 * Physical, which throw NotImplementedException in the base. A few combined flags are computed
 * from the raw ones, so they follow any override.
 */
using System;
using System.Collections.Generic;

using LannoVel.Firmware;

namespace LannoVel.Model.Device
{
    public abstract class HardwareCharacteristics
    {
        public HardwareCharacteristics(int rev)
        {
            Revision = rev;
        }
        public virtual int Revision { get;protected set; }

        /// <summary>
        /// Null unless a subclass sets it.
        /// </summary>
        public virtual Flash Flash { get; protected set; }
        public virtual List<mt_button_names_t> Buttons { get { throw new NotImplementedException(); } }
        public virtual mt_button_names_t WheelButton { get { throw new NotImplementedException(); } }
        public virtual Architecture MasterArch { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Unlike MasterArch, this does not throw in the base: it reads as the enum's default value
        /// until a subclass sets it.
        /// </summary>
        public virtual Architecture SlaveArch { get; protected set; }

        #region Ubiquitous
        /// <summary>
        /// True if either radio kind is present, so legacy false and Bluetooth true gives true.
        /// </summary>
        public bool MT_HAS_RADIO => MT_HAS_LEGACY_RADIO || MT_HAS_BLUETOOTH;
        /// <summary>
        /// Mouse means a mat or a roller; a wheel alone does not count.
        /// </summary>
        public bool MT_HAS_MOUSE => MT_HAS_MAT || MT_HAS_ROLLER;
        public bool HasNotSoftScroll => !MT_HAS_SOFT_SCROLL;
        public virtual Physical Physical { get { throw new NotImplementedException(); } }
        #endregion Ubiquitous

        #region Hardware characteristics for zero versions

        /// <summary>
        /// All raw flags below start false.
        /// </summary>
        public virtual bool MT_HAS_SOFT_SCROLL { get; protected set; }
        public virtual bool MT_HAS_LEGACY_RADIO { get; protected set; }
        public virtual bool MT_HAS_BLUETOOTH { get; protected set; }
        public virtual bool MT_HAS_OPTICS { get; protected set; }
        public virtual bool MT_HAS_USB { get; protected set; }
        public virtual bool MT_HAS_ANALOG_CLICK { get; protected set; }
        public virtual bool MT_HAS_ANALOG_SCROLL { get; protected set; }
        public virtual bool MT_HAS_EDGE_SCROLL { get; protected set; }
        public virtual bool MT_HAS_CENTER_SWITCH { get; protected set; }
        public virtual bool MT_HAS_END_SWITCHES { get; protected set; }
        public virtual bool MT_HAS_SENSORS_IN_MATRIX { get; protected set; }
        public virtual bool MT_HAS_ROLLER { get; protected set; }
        public virtual bool MT_HAS_MAT { get; protected set; }
        public virtual bool MT_HAS_WHEEL { get; protected set; }
        public virtual bool MT_HAS_WHEEL_TILT { get; protected set; }
        public virtual bool MT_HAS_CAP_SENSE { get; protected set; }
        public virtual bool MT_HAS_MOUSE_ON_KEYBOARD { get; protected set; }
        public virtual bool MT_HAS_BATTERY { get; protected set; }
        public virtual bool MT_HAS_SOLAR_CELLS { get; protected set; }
        public virtual bool MT_HAS_SWD_BOOTLOADER { get; protected set; }
        public virtual bool MT_HAS_CO_PROCESSOR { get; protected set; }
        public virtual bool MT_HAS_BUZZER { get; protected set; }
        public virtual bool MT_HAS_KEYBOARD { get; protected set; }
        public virtual bool MT_HAS_KEYBOARD_BACKLIGHT { get; protected set; }
        public virtual bool MT_HAS_MT_BUTTONS { get; protected set; }
        public virtual bool MT_HAS_VOLATILE_CONFIG { get; protected set; }
        public virtual bool MT_HAS_PWM_LEDS { get; protected set; }
        #endregion Hardware characteristics for zero versions
    }
}
