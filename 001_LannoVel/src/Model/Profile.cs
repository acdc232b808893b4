namespace LannoVel.Model
{
    /// <summary>
    /// A named device configuration as stored in the
    /// profile file. Equality stays by reference, so IndexOf and the selection find this object.
    /// </summary>
    public class Profile : ProfileBase
    {
        public Device.Type Type { get; set; }

        public Configuration Configuration { get; set; }

        /// <summary>
        /// EEPROM crc as eight hex digits, stamped on save where the firmware has the new config
        /// type; null leaves the element out.
        /// </summary>
        public string CRC { get; set; }
    }
}
