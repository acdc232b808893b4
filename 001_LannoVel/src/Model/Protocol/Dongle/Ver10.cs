/*
 * Reads the radio state of two dongle protocols and wraps it in a DongleData. Its revision pairs
 * the HID product id with a version nibble, and the state's text serves as the serial. Ver10 does
 * a write/read exchange with the legacy radio command. Ver03 reads a feature report and also
 * decodes battery and signal strength.
 */
namespace LannoVel.Model.Protocol.Dongle
{
    using System;
    using System.Linq;
    using static LannoVel.Firmware.API.CMD;
    public class Ver10 : Messages
    {
        public override int PacketSize => 8;

        /// <summary>
        /// The serial is the radio address read from the dongle; the revision key is the HID
        /// major in the high nibble, so version 1.x gives 0x10.
        /// </summary>
        public override (String,LannoVel.Model.Bootloader.DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            LannoVel.Model.Dongle.Data state;
            hid.Open();
            try
            {
                hid.Write(this.GetRadioSN());
                state = this.UnpackRadioSN(hid.Read());
            }
            finally
            {
                // Closed in the finally block so the HID is released even if the exchange throws.
                hid.Close();
            }
            var boardData = new LannoVel.Model.Bootloader.DongleData{
                State = state,
                revision = new LannoVel.Firmware.C.hardware_version_t(hid.PID, (Byte)(hid.Version.major << 4)),
                master = new LannoVel.Model.Bootloader.McuData{
                    role = LannoVel.Model.Bootloader.McuData.Role.Master,
                    version = hid.Version,
                    arch = LannoVel.Model.Device.Architecture.dongle
                }
            };
            return (state.ToString(), boardData);
        }

        public Byte[] GetRadioSN()
        {
            return this.Create(CMD_LEGACY_RadioSN, new byte[]{ });
        }
        public LannoVel.Model.Dongle.Data UnpackRadioSN(Byte[] msg)
        {
            // This protocol only returns the address, from bytes 2–5; battery, RSSI and its index
            // are all zero.
            return new LannoVel.Model.Dongle.Data{
                battery = 0,
                rssi = 0,
                sn = BitConverter.ToUInt32(msg,2),
                rssi_index = 0
            };
        }
    }
    public class Ver03 : Messages
    {
        public override int PacketSize => 8;

        /// <summary>
        /// Answers through a feature report. The revision comes from the firmware version, as the
        /// caller looks the hardware up by it.
        /// </summary>
        public override (String,LannoVel.Model.Bootloader.DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            LannoVel.Model.Dongle.Data state;
            hid.Open();
            try
            {
                state = this.UnpackRadioSN(hid.GetFeature(this.GetRadioSN()));
            }
            finally
            {
                hid.Close();
            }
            var boardData = new LannoVel.Model.Bootloader.DongleData{
                State = state,
                revision = new LannoVel.Firmware.C.hardware_version_t(hid.PID, (Byte)(fw.Version & 0xf0)),
                master = new LannoVel.Model.Bootloader.McuData{
                    role = LannoVel.Model.Bootloader.McuData.Role.Master,
                    version = hid.Version,
                    arch = LannoVel.Model.Device.Architecture.dongle
                }
            };
            return (state.ToString(), boardData);
        }
        public Byte[] GetRadioSN()
        {
            // A 9-byte all-zero request with 0x04 in byte 0, built without Create.
            var msg = Enumerable.Repeat<Byte>(0,this.PacketSize + 1).ToArray();
            msg[0] = 0x04;
            return msg;
        }
        public LannoVel.Model.Dongle.Data UnpackRadioSN(Byte[] msg)
        {
            var data = new LannoVel.Model.Dongle.Data{
                battery = ((msg[1] * 16 * 1.41) - 288.0) * 0.001,
                rssi = (Byte)(msg[2] & 0x1F),
                sn = BitConverter.ToUInt32(msg,4)
            };
            // Five bands: 25–31 gives 4, 17–24 gives 3, 9–16 gives 2, 5–8 gives 1, and 0–4 gives
            // 0. For example, RSSI 17 maps to 3 and 16 maps to 2.
            if (data.rssi > 24)
            {
                data.rssi_index = 4;
            }
            else if (data.rssi > 16)
            {
                data.rssi_index = 3;
            }
            else if (data.rssi > 8)
            {
                data.rssi_index = 2;
            }
            else if (data.rssi > 4)
            {
                data.rssi_index = 1;
            }
            else
            {
                data.rssi_index = 0;
            }

            return data;
        }
    }
}
