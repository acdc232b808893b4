namespace LannoVel.Model.Protocol.Dongle
{
    using System;
    using System.Linq;
    public class Ver10 : Messages
    {
        public override int PacketSize => 8;

        public Byte[] GetRadioSN()
        {
            return this.Create(0x84, new byte[]{ });
        }
        public LannoVel.Model.Dongle.Data UnpackRadioSN(Byte[] msg)
        {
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
        public Byte[] GetRadioSN()
        {
            // Raw nine-byte request with 0x04 in byte 0 and no command byte.
            var msg = Enumerable.Repeat<Byte>(0,this.PacketSize + 1).ToArray();
            msg[0] = 0x04;
            return msg;
        }
        public LannoVel.Model.Dongle.Data UnpackRadioSN(Byte[] msg)
        {
            var data = new LannoVel.Model.Dongle.Data{
                battery = (((double)(((Byte)(msg[1]) * 16) * 1.41)) - 288.0) * 0.001,
                rssi = (Byte)(msg[2] & 0x1F),
                sn = BitConverter.ToUInt32(msg,4)
            };
            // Maps rssi to a 0-4 bar index. Values 25-31 give 4, 17-24 give 3, 9-16 give 2, 5-8
            // give 1 and 0-4 give 0.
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
