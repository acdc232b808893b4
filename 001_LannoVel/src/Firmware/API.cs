/*
 * Defines the shared vocabulary for talking to the firmware: command bytes, the sub-codes and
 * status values used with them, bit flags for configuration, LED, axis and button fields, BLE
 * enums, port block values, and USB vendor and product IDs. Nothing here runs. All members are
 * constants, enums or static fields, so any value changed here must still match what the firmware
 * expects. Many sub-code values repeat across commands, with several at 0 or 1, so a byte's
 * meaning comes from the command it goes with and not from its value alone.
 */
namespace LannoVel.Firmware
{
    public class API
    {
        /// <summary>
        /// Backed by byte, so casting a mode to byte gives the value sent or stored for it; the
        /// four modes take the consecutive values 0 to 3.
        /// </summary>
        public enum ble_security_mode_t : byte
        {
            MT_BLE_SECURE_MODE_NONE = 0,
            MT_BLE_SECURE_MODE_ENCRYPRED = 1,
            MT_BLE_SECURE_MODE_KEYBOARD = 2,
            MT_BLE_SECURE_MODE_FIXED_PIN = 3
        }
        
        /// <summary>
        /// Declared as ulong, unlike the byte-sized modes beside it, so assigning it to a byte,
        /// ushort or int field needs an explicit cast even though the value would fit.
        /// </summary>
        public const ulong MT_BLE_SECURE_MODE_PIN_CODE = 11467;
        
        /// <summary>
        /// Byte-backed like ble_security_mode_t; off is 0, so a zeroed byte reads as ble_state_off.
        /// </summary>
        public enum ble_state_t : byte
        {
            ble_state_off = 0,
            ble_state_init = 1,
            ble_state_connected = 2,
            ble_state_advertising = 3,
            ble_state_disconnected = 4
        }

        /// <summary>
        /// Its values are static byte fields, not const, so they cannot be used as case labels or
        /// in other constant expressions, and any code can reassign them at run time.
        /// </summary>
        public class optical_device_t
        {
            public static byte optical_mouse_device = 0;
            public static byte optical_wheel_device = 1;
            public static byte last = 42;
        }
        /// <summary>
        /// Size in bytes of one generic HID report buffer.
        /// </summary>
        public const int GENERIC_HID_REPORT_SIZE = 64;
        /// <summary>
        /// Command byte values, roughly grouped by range, each followed by the sub-codes or flags
        /// used with it; sub-codes are plain bytes too, so the compiler will not stop one being
        /// passed where a command byte is expected.
        /// </summary>
        public class CMD
        {
            //Port control commands
            public const byte CMD_TRACE_DATA = 17;

            // Flash commands 0xA0 - 0xAF
            public const byte CMD_READ_PROGRAM = 0xA0;
            public const byte CMD_WRITE_PROGRAM = 0xA1;
            public const byte CMD_DEBUG_STATE = 0xA2;
            public const byte CMD_FIRMWARE_DATA = 0xA3;

            /// <summary>
            /// The status codes 0 to 3 that follow belong to the CMD_ACK reply, with CMD_ACK_OK as
            /// 0 and the other three naming distinct non-OK results.
            /// </summary>
            public const byte CMD_ACK = 0xAC;
            public const byte CMD_ACK_OK = 0;
            public const byte CMD_ACK_MAGIC = 1;
            public const byte CMD_ACK_POS = 2;
            public const byte CMD_ACK_CRC = 3;

            public const byte CMD_HALT = 0xAD;

            public const byte CMD_KEYBOARD_STATE = 0xB0;
            public const byte CMD_KEYBOARD_BACKLIGHT = 0xB1;

            //Generic reports 0xC0 - 0xCF
            public const byte CMD_REPORT_DATA = 0xC0;
            public const byte CMD_MOUSE_DATA = 0xC1;
            public const byte CMD_KEYBOARD_DATA = 0xC2;
            public const byte CMD_MEDIA_BUTTON_DATA = 0xC3;
            public const byte CMD_POWER_BUTTON_DATA = 0xC4;
            public const byte CMD_SET_RESOLUTION = 0xC8;
            /// <summary>
            /// Axis selector bits placed with CMD_SET_RESOLUTION, one bit each so they combine by
            /// OR; X and Y together give 0x03, all four give 0x0F.
            /// </summary>
            public const byte RESOLUTION_AXIS_X = (1 << 0);
            public const byte RESOLUTION_AXIS_Y = (1 << 1);
            public const byte RESOLUTION_AXIS_Z = (1 << 2);
            public const byte RESOLUTION_AXIS_P = (1 << 3);

            public const byte CMD_READ_PHYS_MEM = 0xCA;
            public const byte CMD_WRITE_PHYS_MEM = 0xCD;

            /// <summary>
            /// CMD_COMMIT_CONFIG results follow, 0 for OK and 1 to 3 for error, busy and timeout.
            /// </summary>
            public const byte CMD_COMMIT_CONFIG = 0xCE;
            public const byte CMD_COMMIT_OK = 0;
            public const byte CMD_COMMIT_ERROR = 1;
            public const byte CMD_COMMIT_BUSY = 2;
            public const byte CMD_COMMIT_TIMEOUT = 3;
            public const byte CMD_RUNTIME_CONFIGURE = 0xCF;
            /// <summary>
            /// Flags for CMD_RUNTIME_CONFIGURE, one bit each so several can share one byte; bits 4
            /// and 5 (0x10 and 0x20) have no constant here. Preventing sleep plus forcing the
            /// radio, for example, gives 0b0000_0110.
            /// </summary>
            public const byte CMD_CONF_physical_state_read_disabled = 0b0000_0001;
            public const byte CMD_CONF_prevent_sleep_mode = 0b0000_0010;
            public const byte CMD_CONF_force_radio = 0b0000_0100;
            public const byte CMD_CONF_engine_disabled = 0b0000_1000;
            public const byte CMD_CONF_send_debug_state = 0b0100_0000;
            public const byte CMD_CONF_bootloading = 0b1000_0000;

            public const byte CMD_LED_STATE = 0xD0;
            // LED mode constants
            public enum LED : int
            {
                /// <summary>
                /// The colour values are single bits (green 1, red 2, blue 4) and can be combined,
                /// red with green giving 3; the LED identifiers from LED_STATUS onward use the same
                /// number range, so 3 is also LED_BATTERY and the enum alone cannot tell a colour
                /// from an LED.
                /// </summary>
                LED_RED = 0x2,
                LED_GREEN = 0x1,
                LED_BLUE = 0x04,
                LED_INACTIVE = 0x00,

                LED_STATUS = 1,
                LED_ERROR = 2,
                LED_BATTERY = 3,
                LED_BLE = 4,
                LED_RADIO = 5,
                LED_MAC = 6,
                LED_CONFIG = 7,
                LED_BOOT = 8,
                LED_KEYPRESS = 9,
            }

            /// <summary>
            /// Mode values are not in numeric order and some names share a value, such as
            /// LED_TOGGLE and LED_TOGGLE_SLOW at 6, so turning a number back into a name can give
            /// either one.
            /// </summary>
            public enum LED_MODE : int
            {
                LED_OFF = 0,
                LED_ON = 1,
                LED_BATTERY_ERROR = 2,
                LED_BATTERY_LOW = 17,
                LED_BLINK_SLOW = 3,
                LED_BLINK_SEMI_SLOW = 18,
                LED_BLINK_NORMAL = 4,
                LED_BLINK_FAST = 5,
                LED_TOGGLE = 6,
                LED_TOGGLE_SLOW = 6,
                LED_TOGGLE_NORMAL = 7,
                LED_TOGGLE_FAST = 8,
                LED_FLASH_SHORT = 9,
                LED_FLASH_NORMAL = 10,
                LED_FLASH_LONG = 11,
                LED_FLASH_TRAIN_FAST = 12,
                LED_FLASH_TRAIN_SLOW = 19,
                /// <summary>
                /// The BLE channel modes fall into two runs, channels 1 and 2 at 13 to 16 and
                /// channels 3 and 4 at 20 to 23, so a mode cannot be found from a channel number by
                /// one offset across all four channels.
                /// </summary>
                LED_BLE_CH1_CON = 13,
                LED_BLE_CH2_CON = 14,
                LED_BLE_CH1_ADV = 15,
                LED_BLE_CH2_ADV = 16,
                LED_BLE_CH3_CON = 20,
                LED_BLE_CH4_CON = 21,
                LED_BLE_CH3_ADV = 22,
                LED_BLE_CH4_ADV = 23,
                LED_PULSE = 17,
            }

            public const byte sentinel = 0x42;

            public const byte CMD_BATTERY_LEVEL = 0xD1;
            public const byte CND_BATTERY_CHARGER = 0xD2;

            /// <summary>
            /// CMD_RADIO_STATE is paired with RADIO_ON (1) or RADIO_OFF (0).
            /// </summary>
            public const byte CMD_RADIO_STATE = 0xE0;
            public const byte RADIO_ON = 1;
            public const byte RADIO_OFF = 0;


            public const byte CMD_RADIO_CHANNEL = 0xE1;
            public const byte CMD_RADIO_SN_READ = 0xE2;
            public const byte CMD_RADIO_SN_WRITE = 0xE3;
            public const byte CMD_RADIO_FORGET_ATTACHED_DEVICES = 0xE4;

            // reset device to factory defaults
            public const byte CMD_RESTORE_FACTORY_SETTINGS = 0xE5;


            public const byte CMD_SOFT_RESET = 0xEB;
            public const byte CMD_ECHO = 0xEC;
            public const byte CMD_ECHO_REPLY = 0xED;
            public const byte CMD_KEEP_ALIVE = 0xEF;

            public const byte CMD_READ_MEM = 0xF0;
            public const byte CMD_WRITE_MEM = 0xF1;
            public const byte CMD_CYBL_REPLY = 0xF2;
            public const byte CMD_GENERIC_REPORT = 0xF3;

            public const byte CMD_WRITE_DEBUG_DATA = 0xF6;
            public const byte CMD_READ_DEBUG_DATA = 0xF7;

            public const byte CONFIGURATION_LAYOUT = 0;


            //0xxx_yyyy - upstream specific data
            public const byte DEBUG_FUNC_TYPE = 0b1000_0000;
            public const byte DEBUG_TYPE_MASK = 0b0000_1111;

            // 1xxx_yyyy - debug request
            public const byte DEBUG_READ_DEBUG_STATE = 1;
            public const byte DEBUG_READ_OPTICAL_REGS = 1;
            public const byte BEBUG_READ_BATTERY_STATE = 2;
            public const byte DEBUG_READ_DEBUG_STATE_SLAVE = 2;
            public const byte DEBUG_READ_COUNTERS = 3;
            public const byte DEBUG_READ_TIMER_STATE = 4;
            public const byte DEBUG_READ_CYBL_STATE = 5;
            public const byte DEBUG_READ_TRACE_DATA = 6;

            //1xxx_yyyy - host request engine data
            public const byte DEBUG_READ_ENGINE = 0b1000_0000;
            public const byte DEBUG_ENGINE_DUMP_STATE = 0x00;

            //upstream 
            public const byte DEBUG_ENABLE_STATE = 0b1000_0001;

            public const byte DEBUG_READ_OPTICAL_DATA = 0b1000_0010;

            public const byte CMD_READ_CONFIG_DATA = 0xF8;
            public const byte CMD_READ_SERIAL = 0xF9;

            /// <summary>
            /// Target codes used with CMD_WRITE_START follow, numbered 0 to 4.
            /// </summary>
            public const byte CMD_WRITE_START = 0xFA;
            public const byte CMD_WRITE_START_APPLICATION = 0;
            public const byte CMD_WRITE_START_HARDWARE = 1;
            public const byte CMD_WRITE_START_PERSISTENT = 2;
            public const byte CMD_WRITE_START_FUS = 3;
            public const byte CMD_WRITE_START_BLE = 4;

            public const byte CMD_SET_USER = 0xFB;

            //Cypress commands 0xFC
            public const byte CMD_CYBL_DATA = 0xFC;

            //STM32 commands 0xFC

            public const byte CMD_STM_SYSTEM = 0xFC;
            public const byte CMD_STM_WRITE_AES_KEY = 0x01;
            public const byte CMD_STM_UPGRADE = 0x02;

            //device commands 0xFD
            public const byte CMD_READ_DEVICE_DATA = 0xFD;

            //device commands, second parameter
            public const byte CMD_DEVICE_DATA = 0;
            public const byte CMD_DEVICE_BATTERY_LEVEL = 1;
            /// <summary>
            /// These second-parameter codes reuse 0 and 1, so CMD_DEVICE_DATA equals CMD_MASTER_ID
            /// and CMD_DEVICE_BATTERY_LEVEL equals CMD_SLAVE_ID; the command they follow decides
            /// which reading applies.
            /// </summary>
            public const byte CMD_MASTER_ID = 0;
            public const byte CMD_SLAVE_ID = 1;

            /// <summary>
            /// CMD_RESET_DEVICE is paired with CMD_RESET_MASTER (0) or CMD_RESET_SLAVE (1).
            /// </summary>
            public const byte CMD_RESET_DEVICE = 0xFE;
            public const byte CMD_RESET_MASTER = 0;
            public const byte CMD_RESET_SLAVE = 1;

            //bootloader command
            public const byte CMD_ENTER_BOOTLOADER = 0xFF; //send immediate response 

            //Bootloader packet status byte
            public const byte BL_PACKET_STATUS = 0;

            // bootloader answer code lower nibble
            public const byte BL_OK = 0x00;
            public const byte BL_ERROR_CYPRESS = 0x00;
            /// <summary>
            /// Bootloader answers keep a group in the high nibble and a detail in the low one: the
            /// 0x1_ codes are bootloader replies and the 0x2_ codes hardware replies, so
            /// BL_ERROR_HARDWARE_TIMEOUT is 0x20 plus 3. BL_OK shares 0 with the group value just
            /// above it, and BL_DONE shares 0x10 with BL_ERROR_BOOTLOADER.
            /// </summary>
            public const byte BL_ERROR_BOOTLOADER = 0x10;
            public const byte BL_ERROR_HARDWARE = 0x20;

            // OK replies
            public const byte BL_DONE = 0x10;
            public const byte BL_ERROR_MISALIGNED = 0x11;

            // BLE error replies
            public const byte BL_ERROR_UART_REPORT = 0x12;
            public const byte BL_ERROR_BLE_REPORT = 0x13;
            public const byte BL_ERROR_ERASE_FAILED = 0x14;
            public const byte BL_ERROR_PROGRAM_FAILED = 0x15;
            public const byte BL_ERROR_DESTINATION = 0x16;
            public const byte BL_ERROR_LENGTH = 0x17;
            public const byte BL_ERROR_PAGE = 0x18;

            // Hardware error replies
            public const byte BL_ERROR_HARDWARE_ERROR = 0x21;
            public const byte BL_ERROR_HARDWARE_BUSY = 0x22;
            public const byte BL_ERROR_HARDWARE_TIMEOUT = 0x23;
        
            // Cypreas error replies
            public const byte BL_ERROR_CYPRESS_KEY = 1;
            /// <summary>
            /// This run of codes, with the one just above it, covers 1 to 15 and uses only the low
            /// nibble, so each one fits under the group value 0x00.
            /// </summary>
            public const byte BL_ERROR_CYPRESS_VERIFY = 2;
            public const byte BL_ERROR_CYPRESS_LENGTH = 3;
            public const byte BL_ERROR_CYPRESS_DATA = 4;
            public const byte BL_ERROR_CYPRESS_CMD = 5;
            public const byte BL_ERROR_CYPRESS_DEVICE = 6;
            public const byte BL_ERROR_CYPRESS_VERSION = 7;
            public const byte BL_ERROR_CYPRESS_CHECKSUM = 8;
            public const byte BL_ERROR_CYPRESS_ARRAY = 9;
            public const byte BL_ERROR_CYPRESS_ROW = 10;
            public const byte BL_ERROR_CYPRESS_PROTECT = 11;
            public const byte BL_ERROR_CYPRESS_APP = 12;
            public const byte BL_ERROR_CYPRESS_ACTIVE = 13;
            public const byte BL_ERROR_CYPRESS_CALLBACK = 14;
            public const byte BL_ERROR_CYPRESS_UNKNOWN = 15;


            // ----------------------------------------------------------------------------------------------
            //          legacy USB only commands
            // ----------------------------------------------------------------------------------------------
            // from CMD_SET_USER according to the legacy_sub
            public const byte CMD_LEGACY_HIGH_MARK = 0xa1;


            /// <summary>
            /// Legacy sub-command codes are written partly in decimal (130 is 0x82, 131 is 0x83,
            /// 132 is 0x84, 241 is 0xF1) and partly in hex; CMD_LEGACY_HIGH_MARK is 0xA1, and all
            /// of them except Grabber (0xB1) and SetTestMode (0xF1) sit below it.
            /// </summary>
            public const byte CMD_LEGACY_RadioSN = 132;
            public const byte CMD_LEGACY_Save = 130;
            public const byte CMD_LEGACY_SaveSignatureLow = 0x94;
            public const byte CMD_LEGACY_SaveSignatureHigh = 0x95;
            public const byte CMD_LEGACY_GetSignature = 0xa0;
            public const byte CMD_LEGACY_Grabber = 0xb1;
            public const byte CMD_LEGACY_TestDPI = 131;
            public const byte CMD_LEGACY_SigMod = 0x95;
            public const byte CMD_LEGACY_SigCode = 0x94;
            public const byte CMD_LEGACY_SetTestMode = 241;

            public const byte CMD_LAST_ONE = 0x42;
        }

        /// <summary>
        /// Port block values sit 0x20 apart from A (0x0600) to E (0x0680), with R set apart at
        /// 0x07E0.
        /// </summary>
        public const ushort CONF_PORT_A = 0x0600;
        public const ushort CONF_PORT_B = 0x0620;
        public const ushort CONF_PORT_C = 0x0640;
        public const ushort CONF_PORT_D = 0x0660;
        public const ushort CONF_PORT_E = 0x0680;
        public const ushort CONF_PORT_R = 0x07e0;

        /// <summary>
        /// Port register indexes 0 to 8: the DIR and OUT groups each run plain, set, clear, toggle,
        /// and IN comes last.
        /// </summary>
        public const ushort CONF_PORT_DIR = 0;
        public const ushort CONF_PORT_DIRSET = 1;
        public const ushort CONF_PORT_DIRCLR = 2;
        public const ushort CONF_PORT_DIRTGL = 3;
        public const ushort CONF_PORT_OUT = 4;
        public const ushort CONF_PORT_OUTSET = 5;
        public const ushort CONF_PORT_OUTCLR = 6;
        public const ushort CONF_PORT_OUTTGL = 7;
        public const ushort CONF_PORT_IN = 8;

        /// <summary>
        /// Vendor ID used with the product IDs below. Those IDs fall into ranges: 0x00xx for
        /// devices and dongles, 0xb0xx for the BL_ and YABL entries, and 0xa0xx for testers whose
        /// low byte repeats the device they pair with, as 0xa011 does for MT_PID_PRIME at 0x0011.
        /// </summary>
        public const ushort MT_USB_VID = 0x0D24;
        public const ushort MT_PID_DONGLE = 0x0001;     //i^2c
        public const ushort MT_PID_FLEX_DONGLE = 0x0007;     //i^2c 0x0001 * reg 21 = 0x01 BLE
        public const ushort MT_PID_OLD_OFFICE = 0x0006;
        public const ushort MT_PID_OLD_ADVANCE = 0x0005;
        public const ushort MT_PID_OLD_FLEXIBLE = 0x0008;
        public const ushort MT_PID_OLD_PRIME = 0x0009;
        public const ushort MT_PID_OLD_ALPHA = 0x000a;
        public const ushort MT_PID_OLD_ADVANCE2 = 0x000b;
        public const ushort MT_PID_ADVANCE2 = 0x0010;
        public const ushort MT_PID_PRIME = 0x0011;
        public const ushort MT_PID_ALPHA = 0x0012;
        public const ushort MT_PID_CLASSIC_II = 0x0013;
        public const ushort MT_PID_PRIME_BLE = 0x0014;
        public const ushort MT_PID_SLIM = 0x0015;
        public const ushort MT_PID_TYPE_KEYBOARD = 0x0016;
        public const ushort MT_PID_KEYBOARD_PROTO = 0x0001;
        public const ushort MT_PID_BL_XMEGA = 0xb007;
        public const ushort MT_PID_YABL = 0xb008;
        public const ushort MT_PID_BL_STM = 0xb009;
        public const ushort MT_PID_TESTER_ADVANCE2 = 0xa010;
        public const ushort MT_PID_TESTER_PRIME = 0xa011;
        public const ushort MT_PID_TESTER_ALPHA = 0xa012;
        public const ushort MT_PID_TESTER_CLASSIC_II = 0xa013;
        public const ushort MT_PID_TESTER_PRIME_BLE = 0xa014;
        public const ushort MT_PID_TESTER_SLIM = 0xa015;
        public const ushort MT_PID_TESTER_TYPE_KEYBOARD = 0xa016;
        public const ushort MT_PID_TESTER_EQUIPMENT = 0xbabe;

        public const ushort MT_PID_YATB = 0xcafe;
        /// <summary>
        /// MT_PID_LAST_CONSTANT and LAST_CONSTANT hold the same value, one typed ushort and the
        /// other int.
        /// </summary>
        public const ushort MT_PID_LAST_CONSTANT = 4711;

        public const int LAST_CONSTANT = 4711;

        /// <summary>
        /// Button values are single bits, so one byte can hold several pressed buttons at once:
        /// left plus right is 3, left plus forward is 17.
        /// </summary>
        public enum MOUSE_BUTTONS_t : byte
        {
            MOUSE_BUTTON_NONE = 0,
            MOUSE_BUTTON_LEFT = 1,
            MOUSE_BUTTON_RIGHT = 2,
            MOUSE_BUTTON_MIDDLE = 4,
            MOUSE_BUTTON_BACKWARD = 8,
            MOUSE_BUTTON_FORWARD = 16
        }
        /// <summary>
        /// Axis indexes 0 to 3; MOUSE_AXIS is 4, one past the last index, so it works as the length
        /// of a per-axis array.
        /// </summary>
        public struct MOUSE_AXIS_t
        {
            public const byte MOUSE_AXIS_X = 0;
            public const byte MOUSE_AXIS_Y = 1;
            public const byte MOUSE_AXIS_Z = 2;
            public const byte MOUSE_AXIS_P = 3;
            public const byte MOUSE_AXIS = 4;
        }
    }
}
