/*
 * Dongle reading of serial, battery and signal values. Its text form is the serial formatted by
 * MakeRadioString.
 */
namespace LannoVel.Model.Dongle
{
    public class Data
    {
        public uint sn;
        public double battery;
        public byte rssi;
        public byte rssi_index;
        public override string ToString()
        {
            return Firmware.Ver10.Configuration.MakeRadioString(sn);
        }
}
}
