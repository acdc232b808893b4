/*
 * Handles protocols for test fixtures. Ver10 reports only the HID identity, and AFTVer10 shares
 * that through ReadTesterData. AFTVer10 also builds 32-byte motion commands, turning millimetres
 * into steps at 0.05 mm per step and a Z height into an arm angle. It converts status positions
 * back from steps to millimetres.
 */
namespace LannoVel.Model.Test.Protocol
{
    using System;
    using System.Linq;
    public class Ver10 : Messages
    {
        public override int PacketSize => 8;

        /// <summary>
        /// Testers report nothing beyond their USB data: the serial is the HID serial and the
        /// revision is the HID major.
        /// </summary>
        public override (String,LannoVel.Model.Bootloader.DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            return ReadTesterData(hid);
        }

        /// <summary>
        /// The architecture is fixed. The revision pairs the HID product id with the HID major
        /// version.
        /// </summary>
        internal static (String,LannoVel.Model.Bootloader.DeviceData) ReadTesterData(IHID hid)
        {
            var boardData = new LannoVel.Model.Bootloader.DeviceData{
                master = new LannoVel.Model.Bootloader.McuData{
                    role = LannoVel.Model.Bootloader.McuData.Role.Master,
                    version = hid.Version,
                    arch = LannoVel.Model.Device.Architecture.stm32wb55cc
                },
                revision = new LannoVel.Firmware.C.hardware_version_t(hid.PID, hid.Version.major)
            };
            return (hid.Serial, boardData);
        }
    }
    public class AFTVer10 : Messages
    {
        public const int CMD_MOVE = 0x21;  //!< Move with coordinate & speed
        public const int CMD_STOP = 0x11;  //!< Stop stepper motors
        public const int CMD_CIRCLE = 0x22;  //!< Move within a circle
        public const int CMD_MOVE_HOME = 0x20;  //!< Search motor home position
        public const int CMD_MOVE_Z = 0x31;  //!< Move z-axis from the base
        public const int CMD_GET_STATUS = 0x10;      //!< Send current state back

        public override int PacketSize => 32;

        public override (String,LannoVel.Model.Bootloader.DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw) => Ver10.ReadTesterData(hid);

        public Double mmPerStep => 0.05;
        public Double armLength => 20.0;

        public Byte[] GetMoveHome() => this.Create(CMD_MOVE_HOME, new Byte[] { 0, 1, 1 });
        public Byte[] GetStop() => this.Create(CMD_STOP, new Byte[] { });
        /// <summary>
        /// Sends the start and the end (start + stop), each as a little-endian 16-bit value after a
        /// zero byte. For example, 100 and 50 send 100 and 150; an end above 65535 keeps only its
        /// low 16 bits.
        /// </summary>
        public Byte[] GetMoveCircle(UInt16 start, UInt16 stop) => this.Create(CMD_CIRCLE, new Byte[] { 0, (Byte)(start & 0xFF), (Byte)((start >> 8) & 0xFF), (Byte)((start + stop) & 0xFF), (Byte)(((start + stop) >> 8) & 0xFF)  });
        public Byte[] GetMoveTo(UInt16 x, UInt16 y)
        {
            // Dividing by 0.05 multiplies by 20, so 10 mm becomes 200 steps. Only inputs up to
            // 3276 fit in 16 bits after scaling.
            x = (UInt16)(x / this.mmPerStep);
            y = (UInt16)(y / this.mmPerStep);
            return this.Create(CMD_MOVE, new Byte[] { 0, (Byte)(x & 0xFF), (Byte)((x >> 8) & 0xFF), (Byte)(y & 0xFF), (Byte)((y >> 8) & 0xFF) });
        }
        public Byte[] GetMoveZ(UInt16 z)
        {
            // Because z is unsigned, pos is at least −20. Clamping it at 20 keeps pos/armLength
            // within the −1 to 1 range that Asin accepts, so z ≥ 40 gives 1800.
            var pos = z - this.armLength;
            if (pos > this.armLength)
            {
                pos = this.armLength;
            }
            var zgrad = Math.Asin(pos / this.armLength);
            // Angle in tenths of a degree, offset by 90. For example, z = 20 gives pos 0, which
            // gives 900, and z = 0 gives pos -20, which gives 0.
            Int32 zstep = (Int32)((90.0 + (zgrad * 180) / Math.PI) * 10);
            // The second field is always sent as 0.
            Int32 ystep = 0;

            return this.Create(CMD_MOVE_Z, new Byte[] { 0, (Byte)(zstep & 0xFF), (Byte)((zstep >> 8) & 0xFF), (Byte)(ystep & 0xFF), (Byte)((ystep >> 8) & 0xFF) });
        }
        public Byte[] GetStatus() => this.Create(CMD_GET_STATUS, new Byte[] { });

        public Firmware.C.Test.status_t UnpackStatus(Byte[] data)
        {
            // Skips 3 header bytes before decoding the status.
            data = data.Skip(3).ToArray();
            var s = new Firmware.C.Test.status_t(data);
            // Both axes are converted from steps back to millimetres, dropping fractions; for
            // example, 201 steps gives 10.
            for (var i = 0; i < 2; i++ )
            {
                s.stepper_pos[i] = (UInt16)(s.stepper_pos[i] * mmPerStep);
                s.wanted_pos[i] = (UInt16)(s.wanted_pos[i] * mmPerStep);
            }
            return s;
        }
    }
}
