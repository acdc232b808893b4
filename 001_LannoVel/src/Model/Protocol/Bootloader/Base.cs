/*
 * Builds 64-byte bootloader command packets with Create and the shared command ids. Ver26 reads
 * board data: it opens the HID, writes the ReadDeviceData request, reads one reply and closes the
 * HID. It then decodes the reply at fixed offsets into a BootLoaderData and looks up the master
 * architecture from the hardware revision. WriteStart and WriteData build the packets that start a
 * firmware write and carry its data blocks.
 */
namespace LannoVel.Model.Protocol.Bootloader
{
    using System;
    using System.Linq;
    using static LannoVel.Firmware.API.CMD;

    public abstract class Base : Messages
    {

        /// <summary>
        /// WriteData sizes its buffer from this value, giving a leading zero byte plus 64 data
        /// bytes.
        /// </summary>
        public override int PacketSize => 0x40;

        public abstract LannoVel.Model.Bootloader.DeviceData UnpackDeviceData(Byte[] data);

        public Byte[] ReadDeviceData(bool disable_reset=false)
        {
            Utils.WriteLine("Message: ReadDeviceData");
            // Two payload bytes: the first is 1 when reset is to be disabled and 0 otherwise, and
            // the second is always 0.
            return Create(CMD_READ_DEVICE_DATA,new byte[]{(Byte)(disable_reset ? 1 : 0),0});
        }

        public Byte[] ResetDevice(bool master)
        {
            Utils.WriteLine($"Message: {nameof(ResetDevice)} {master}");
            // The master gets 0 and the other MCU gets 1.
            return Create(CMD_RESET_DEVICE, new Byte[] { master ? (Byte)0 : (Byte)1 });
        }

        public Byte[] EnterBootloader(bool master)
        {
            Utils.WriteLine($"Message: {nameof(EnterBootloader)} {master}");
            return Create(CMD_ENTER_BOOTLOADER, new Byte[] { (Byte)(master ? 0 : 1) });
        }
        public Byte[] WriteStart(UInt32 start,UInt32 size,UInt16 ver, UInt32 crc, Byte[] iv)
        {
            Utils.WriteLine($"Message: {nameof(WriteStart)}");
            // Create is given an empty payload, and the fields are written straight into its
            // buffer at fixed offsets. BitConverter uses host byte order. The start address goes
            // in bytes 3–6, the size in 7–10, the version in 13–14, a crypt version that is always
            // 0 in 15–16, and the CRC in 17–20. The IV starts at byte 21; bytes 11–12 keep what
            // Create left in them.
            var data = Create(CMD_WRITE_START, new Byte[]{});

            UInt16 crypt_ver = 0;
            BitConverter.GetBytes(start).CopyTo(data,3);
            BitConverter.GetBytes(size).CopyTo(data,7);
            BitConverter.GetBytes(ver).CopyTo(data,13);
            BitConverter.GetBytes(crypt_ver).CopyTo(data,15);
            BitConverter.GetBytes(crc).CopyTo(data,17);
            iv.CopyTo(data,21);

            return data;
        }
        public Byte[] WriteData(Byte[] block)
        {
            Utils.WriteLine($"Message: {nameof(WriteData)}");
            // One byte more than PacketSize, so block starts at index 1. A block longer than
            // PacketSize makes CopyTo throw ArgumentException.
            var data_array = new Byte[PacketSize + 1];
            data_array[0] = 0x00;
            
            block.CopyTo(data_array,1);
            return data_array;
        }
    }

    public class Ver26 : Base
    {
        /// <summary>
        /// The HID is opened for exactly one request/reply exchange. It is closed in the finally
        /// block, so it is released even if the write, the read or the decode throws.
        /// </summary>
        public override (String,LannoVel.Model.Bootloader.DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            hid.Open();
            LannoVel.Model.Bootloader.DeviceData boardData;
            try
            {
                hid.Write(this.ReadDeviceData());
                boardData = this.UnpackDeviceData(hid.Read());
            }
            finally
            {
                hid.Close();
            }
            // The cast works because UnpackDeviceData in this class always builds a
            // BootLoaderData.
            return ((boardData as LannoVel.Model.Bootloader.BootLoaderData).serial, boardData);
        }
        /// <summary>
        /// Drops 3 header bytes and keeps only the bytes at even positions. It then decodes the
        /// rest with the default encoding and cuts at the first NUL. For example,
        /// {h,h,h,'A',0,'B',0,0} gives "AB".
        /// </summary>
        public String UnpackSerial(Byte[] data)
        {
            data = data.Skip(3)
                .ToArray();
            data = data.Where((x, i) => i % 2 == 0).ToArray();
            return System.Text.Encoding.Default.GetString(data).Split('\0')[0];
        }

        public override LannoVel.Model.Bootloader.DeviceData UnpackDeviceData(byte[] data)
        {
            // Byte 1 must be the 0xFD marker; any other value throws WrongData. After the 2-byte
            // header is skipped, the offsets below are relative to the body. They are: revision
            // 0–1, app version 2–3, crc_app 4–7, boot version 8–9, a 16-byte UTF-8 MCU name at
            // 10–25, fsize 26–29, psize 30–31, master CRC 32–35, crc_boot 36–39, and an 18-byte
            // ASCII serial at 40–57.
            if (data[1] != 0xFD) throw new LannoVel.Exception.Marshal.WrongData($"Unexpected data received got {data[1]} expected {(byte)0xFD}");
            data = data.Skip(2).ToArray();

            var boardData = new LannoVel.Model.Bootloader.BootLoaderData{
                master = new LannoVel.Model.Bootloader.McuData {
                    role = LannoVel.Model.Bootloader.McuData.Role.Master,
                    version = new Firmware.C.version_t(BitConverter.ToUInt16(data, 2)),
                    crc = BitConverter.ToUInt32(data, 32),
                    in_boot = true
                },
                
                revision = new Firmware.C.hardware_version_t(BitConverter.ToUInt16(data, 0)),
                boot_ver = new Firmware.C.version_t(BitConverter.ToUInt16(data, 8)),
                mcu = System.Text.Encoding.UTF8.GetString(data, 10, 16)
                    .TrimEnd('\0'),
                fsize = BitConverter.ToUInt32(data, 26),
                psize = BitConverter.ToUInt16(data, 30),
                crc_boot = BitConverter.ToUInt32(data, 36),
                crc_app = BitConverter.ToUInt32(data, 4),
                serial = System.Text.Encoding.ASCII.GetString(data, 40, 18)
                    .TrimEnd('\0')
            };
            // An unknown revision is printed and rethrown to the caller. Any other lookup failure
            // is printed and swallowed, so the data is still returned with master.arch unset.
            try
            {
                var hw = LannoVel.Model.Device.Factory.GetHW(boardData.revision);
                boardData.master.arch = hw.MasterArch;

            }
            catch (System.Collections.Generic.KeyNotFoundException e)
            {
                Utils.PrintException(e, false, true);
                throw e;
            }catch(Exception e)
            {
                Utils.PrintException(e,true,true);
            }

            return boardData;
        }

        /// <summary>
        /// The cast keeps only the low 16 bits, so 0x10005 becomes 5.
        /// </summary>
        public Byte[] SetUserArea(int rev) => SetUserArea ((UInt16) rev);
        public Byte[] SetUserArea(UInt16 rev)
        {
            var data = Create(CMD_SET_USER, new Byte[] {});

            // The 16-bit revision overwrites bytes 2–3 of the packet Create built from an empty
            // payload.
            BitConverter.GetBytes(rev).CopyTo(data, 2);

            return data;
        }

    }
}
