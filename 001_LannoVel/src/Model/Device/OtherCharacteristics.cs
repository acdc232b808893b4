/*
 * Abstract holder of further build flags: BLE version, optical sensor model, USB, mouse, power,
 * keyboard and MCU options. The protected constructor does nothing, so each flag reads false until
 * a subclass sets it through its protected setter.
 */
namespace LannoVel.Model.Device
{
    public abstract class OtherCharacteristics
    {
        protected OtherCharacteristics()
        {
        }

        /// <summary>
        /// The flags are independent: nothing here limits a device to one BLE version or one sensor
        /// model.
        /// </summary>
        public virtual bool MT_HAS_BLE_41 { get; protected set; }
        public virtual bool MT_HAS_BLE_42 { get; protected set; }
        public virtual bool MT_HAS_BLE_50 { get; protected set; }
        public virtual bool MT_OPTICS_ADNS_2080 { get; protected set; }
        public virtual bool MT_OPTICS_ADNS_5095 { get; protected set; }
        public virtual bool MT_OPTICS_PAW_3212 { get; protected set; }
        public virtual bool MT_OPTICS_PAW_3220 { get; protected set; }
        public virtual bool MT_OPTICS_PAW_3222 { get; protected set; }
        public virtual bool MT_HAS_USB_FS { get; protected set; }
        public virtual bool MT_HAS_12BIT_MOUSE { get; protected set; }
        /// <summary>
        /// Set directly, apart from HardwareCharacteristics.MT_HAS_MOUSE, which is computed from
        /// mat and roller.
        /// </summary>
        public virtual bool MT_HAS_MOUSE { get; protected set; }
        public virtual bool MT_HAS_ON_OFF_SWITCH { get; protected set; }
        public virtual bool MT_BATTERY_CHARGER_AT_SLAVE { get; protected set; }
        public virtual bool MT_HAS_FN_LOCK { get; protected set; }
        public virtual bool MT_HAS_NUM_PAD_SIM { get; protected set; }
        public virtual bool MT_PRIMARY_MCU_TARGET { get; protected set; }
        public virtual bool MT_SECONDARY_MCU_TARGET { get; protected set; }
        public virtual bool MT_USE_VARIABLE_UART_BITRATE { get; protected set; }
        public virtual bool MT_PRIMARY_HAS_CRYSTAL { get; protected set; }
        public virtual bool MT_USE_HID_DUMPER { get; protected set; }
        public virtual bool MT_HAS_KEYBOARD_ADMIN_KEYS { get; protected set; }

    }
}
