/*
 * Builds 8-byte command packets for legacy devices. Ver20 adds signature commands, and Ver30 adds
 * a test-mode command and decodes a debug state. Every ReadMetaData override here passes itself to
 * Firmware.Ver10.Configuration, which reads the serial and device data. Most payloads start with
 * the same fixed three-byte prefix before their arguments.
 */
namespace LannoVel.Model.Protocol.Device
{
    using System;
    using System.Linq;
    using static LannoVel.Firmware.API.CMD;
    public class Ver10 : Messages
    {
        public override int PacketSize => 8;
        public override (String,LannoVel.Model.Bootloader.DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            var serial =LannoVel.Firmware.Ver10.Configuration.ReadDeviceSerial(hid,this);
            var boardData = LannoVel.Firmware.Ver10.Configuration.ReadDeviceData(hid,this);
            return (serial,boardData);
        }

        public Byte[] SetState(Byte state)
        {
            return this.Create(CMD_LEGACY_TestDPI, new byte[] { 0x0e, 0x1c, 0x39, state });
        }
        public Byte[] WriteDPI(Byte dpi)
        {
            // The DPI value is sent inverted: 0x10 goes out as 0xEF.
            return this.Create(CMD_LEGACY_TestDPI, new byte[] { 0x0e, 0x1c, 0x39, (Byte)(0xff-dpi) });

        }
        public Byte[] WriteRadioSN(UInt32 address)
        {
            
            var buf = BitConverter.GetBytes(address);
            // BitConverter gives the address in host byte order. The fixed byte 0x70 comes before
            // the four address bytes.
            return this.Create(CMD_LEGACY_RadioSN, new byte[] { 0x70,buf[0],buf[1],buf[2],buf[3]});
        }
        public Byte[] ReadRadioSN()
        {
            return this.Create(CMD_LEGACY_RadioSN,new byte[]{});
        }
        public UInt32 UnpackRadioSN(Byte[] msg)
        {
            // The radio address is read from reply bytes 2–5.
            return BitConverter.ToUInt32(msg,2);
        }
        public Byte[] ReadConfiguration(UInt16 adr)
        {
            // Built by hand rather than with Create: PacketSize + 1 = 9 bytes, with byte 0 zero
            // and the address divided by 4 in byte 1. For example, 0x40 gives 0x10; addresses
            // above 0x3FF wrap in that byte.
            Byte[] msg = new Byte[this.PacketSize + 1];
            msg[0] = 0;
            msg[1] = (Byte)(adr>>2);
            return msg;
        }

        public Byte[] WriteConfiguration(Byte adr,Byte val)
        {
            // Config addresses are shifted up by 0x20 before sending, so adr 5 goes out as 0x25;
            // the byte cast wraps adr 0xE0 to 0x00. EepromWrite sends the address unshifted.
            return this.Create(CMD_LEGACY_Save, new byte[] { 0x0e, 0x1c, 0x39, (Byte)(adr+0x20),val});
        }

        public Byte[] EepromRead(UInt16 addr)
        {
            // Same layout as ReadConfiguration: zero byte, then the address divided by 4.
            Byte[] msg = new Byte[this.PacketSize+1];
            msg[0]=0x00;
            msg[1] = (Byte)(addr >> 2);
            return msg;
        }
        public Byte[] EepromWrite (Byte addr, Byte val)
        {
            return this.Create(CMD_LEGACY_Save, new byte[] { 0x0e, 0x1c, 0x39, addr, val});
        }
    }

    public class Ver20 : Ver10
    {
        public override (String,LannoVel.Model.Bootloader.DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            var serial =LannoVel.Firmware.Ver10.Configuration.ReadDeviceSerial(hid,this);
            var boardData = LannoVel.Firmware.Ver10.Configuration.ReadDeviceData(hid,this);
            return (serial,boardData);
        }

        public Byte[] ReadSignatureLen()
        {
            // Uses the signature read command with part 0 and position 0x3F.
            return this.Create(CMD_LEGACY_GetSignature, new byte[] {0x0e, 0x1c, 0x39,0x00, 0x3F});
        }
        
        /// <summary>
        /// Only the low address byte is sent, so the command choice carries bit 8. For example,
        /// 0x105 uses the High command with 0x05.
        /// </summary>
        public Byte[] WriteSignature(UInt32 addr,Byte val) => this.Create(addr > 255 ? CMD_LEGACY_SaveSignatureHigh : CMD_LEGACY_SaveSignatureLow, new byte[] {0x0e, 0x1c, 0x39, (Byte)(addr & 0xff), val});
        public Byte[] ReadSignature(Byte part, Byte pos) => this.Create(CMD_LEGACY_GetSignature, new byte[] {0x0e, 0x1c, 0x39, part,pos});
    }

    public class Ver30 : Ver20
    {
        public override (String,LannoVel.Model.Bootloader.DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            var serial =LannoVel.Firmware.Ver10.Configuration.ReadDeviceSerial(hid,this);
            var boardData = LannoVel.Firmware.Ver10.Configuration.ReadDeviceData(hid,this);
            return (serial,boardData);
        }

        public Byte[] SetTestMode()
        {
            Byte cmd = 0x2A;
            return this.Create(CMD_LEGACY_SetTestMode,new byte[] {0x0e, 0x1c, 0x39,cmd});
        }

        public Firmware.C.Ver42.debug_state_t UnpackState(byte[] data)
        {
            // Takes the six bytes after the 2-byte header and reverses them. On a little-endian
            // host, BitConverter then reads each on-wire high-byte-first field correctly. Buttons
            // come from message bytes 2–3, x from 4–5 and y from 6–7; after the reverse they sit
            // at 4, 2 and 0.
            data = data.Skip(2).Take(6).Reverse().ToArray();
            UInt16 btns = BitConverter.ToUInt16(data, 4);
            // The low 12 bits are kept, and the high nibble is remapped: 0x2000 becomes 0x8000,
            // 0x4000 becomes 0x0800, 0x8000 becomes 0x0400, and 0x1000 is dropped. For example,
            // raw 0x4003 gives 0x0803.
            UInt16 t  =(UInt16) ( btns & 0xF000);
            btns = (UInt16)(btns & 0xFFF);
            if((t&0x2000)!=0)
                btns = (UInt16)(btns | 0x8000);
            if((t&0x4000)!=0)
                btns = (UInt16)(btns | 0x800);
            if((t&0x8000) != 0)
                btns = (UInt16)(btns | 0x400);
            return new Firmware.C.Ver42.debug_state_t{physical = new Firmware.C.mt_state_physical_t{buttons = btns, x = BitConverter.ToInt16(data, 2), y = BitConverter.ToInt16(data, 0)}};
        }
    }
}
