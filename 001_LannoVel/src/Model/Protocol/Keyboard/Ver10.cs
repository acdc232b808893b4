/*
 * Builds keyboard key-configuration frames. Each one is created with report id 5, filled with a
 * command byte, a key and its arguments, and finished with a checksum in the last byte. The first
 * byte is then stripped before the frame is returned, so the checksum must be set before the
 * strip.
 */
namespace LannoVel.Model.Protocol.Keyboard
{
    using System;
    using System.Linq;

    public class Ver10 : Messages
    {
        const Byte ReportID = 5;
        const Byte CmdID = 0x50;
        const Byte ReadCmd = 0xFB;
        const Byte Power = 0x01;
        const Byte ShortCut = 0x07;
        const Byte MediaKey = 0x0c;
        public override int PacketSize => 8;

        /// <summary>
        /// The keyboard has no serial or device data command; both come from its USB data.
        /// </summary>
        public override (String,LannoVel.Model.Bootloader.DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            var boardData = LannoVel.Firmware.Ver10.Configuration.ReadDeviceData(hid,this);
            return (hid.Serial,boardData);
        }

        /// <summary>
        /// An 8-bit sum of every byte but the last, wrapping at 256, is written into the last byte.
        /// For example, a total of 0x1A3 stores 0xA3. The sum includes the byte that callers strip
        /// afterwards.
        /// </summary>
        private void SetCRC(byte[] msg)
        {
            byte crc = 0;
            for(var i = 0; i< msg.Count() - 1; i++)
            {
                crc += msg[i];
            }
            msg[msg.Count() - 1] = crc;
        }
        public Byte[] SetPower(Byte key, Byte cmd)
        {
            var frame = Create(ReportID,new Byte[]{CmdID,key,Power,0,0,cmd});
            this.SetCRC(frame);
            frame = frame.Skip(1).ToArray();
            return frame;
        }
        public Byte[] SetShortCut(Byte key,Byte mods,Byte sc)
        {
            var frame = Create(ReportID,new Byte[]{CmdID,key,ShortCut});
            // Modifier codes are packed from index 5. Bits 0x22 add 0xE1 and bits 0x11 add 0xE0,
            // each when any of its bits is set, and the scan code follows. With both sets present,
            // the frame holds three bytes here.
            var i = 5;
            if((mods & 0x22)!=0){
                frame[i] = 0xe1;
                i++;
            }
            if((mods & 0x11)!=0){
                frame[i] = 0xe0;
                i++;
            }
            frame[i] = sc;
            this.SetCRC(frame);
            frame = frame.Skip(1).ToArray();
            return frame;
        }

        public Byte[] SetMediaKey(Byte key,UInt16 cmd)
        {
            // The 16-bit media code is sent high byte first.
            var frame = Create(ReportID,new Byte[]{CmdID,key,MediaKey,0,(byte)((cmd>>8) & 0xFF),(byte)(cmd & 0xFF)});
            this.SetCRC(frame);
            frame = frame.Skip(1).ToArray();
            return frame;
        }
        public Byte[] GetKeyConfig(int key)=>GetKeyConfig((Byte) key);
        public Byte[] GetKeyConfig(Byte key)
        {
            var frame = Create(ReportID,new Byte[]{ReadCmd,key,0,0,0,0});
            this.SetCRC(frame);
            frame = frame.Skip(1).ToArray();
            return frame;
        }

    }
}
