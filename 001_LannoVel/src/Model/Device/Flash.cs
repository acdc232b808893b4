/*
 * Plain size records for flash and EEPROM memory, filled in by callers.
 */
namespace LannoVel.Model.Device
{
    public class Flash
    {
        public uint Size;   //available memory
        public uint PageSize;   //erase/write size
    }

    public class Eeprom
    {
        public int Size;
        public int ProgramAreaSize;
    }
}
