/*
 * Holds a device EEPROM image together with the configuration decoded from it. Subclasses do the
 * decoding through CreateConfiguration, which runs whenever a new image is supplied.
 */
using MT = LannoVel.Model;
using LannoVel.Model.Device;

using System.Linq;

namespace LannoVel.Firmware
{
    public abstract class ConfigurationBase
    {
        protected byte[] deviceEEPROM;
        protected MT.Configuration config;
        protected FirmwareCharacteristics FW;

        /// <summary>
        /// Called from the constructor that takes an image, so an override runs before the derived
        /// constructor's body.
        /// </summary>
        protected abstract void CreateConfiguration();

        public byte[] EEPROM {
            get {
                return deviceEEPROM.ToArray();
            }

            set {
                // Copies the incoming array, so later edits by the caller never reach the stored
                // image; the second constructor instead keeps the array it is passed.
                deviceEEPROM = value.ToArray();
                CreateConfiguration();
            }
        }

        public ConfigurationBase(FirmwareCharacteristics fw)
        {
            FW = fw;
            // Starts as FW.EEPROM.Size bytes of 0xFF and makes no CreateConfiguration call, so
            // config stays empty.
            deviceEEPROM = Enumerable.Repeat((byte)0xff, FW.EEPROM.Size).ToArray();
            config = new MT.Configuration();
        }

        public ConfigurationBase(byte[] eeprom, FirmwareCharacteristics fw)
        {
            FW = fw;
            deviceEEPROM = eeprom;
            config = new MT.Configuration();
            CreateConfiguration();
        }

        /// <summary>
        /// Deep copy
        /// </summary>
        /// <value>The config.</value>
        public MT.Configuration Config {
            get {
                return Utils.DeepCopy(config);
            }

            set {
                config = Utils.DeepCopy(value);
            }
        }
    }
}
