/*
 * Decodes bootloader info and a wider device data block from raw byte arrays by fixed offsets.
 * bootloader_info_t reads a 24-byte layout. bootloader_device_data_t slices its buffer and hands
 * each slice to the byte-array constructors of the nested types. It then uses the decoded hardware
 * version to choose how the co-processor block is parsed.
 */
using System;
using System.Linq;

using LannoVel.Model.Device;

namespace LannoVel.Firmware.C
{
    public class bootloader_info_t
    {
        public version_t version;

        public string mcu_string;
        public UInt32 flash_size;
        public UInt16 page_size;
        
        public bootloader_info_t(byte[] data)
        {
            // version comes from bytes 0–1. mcu_string takes bytes 2–17 with trailing NULs
            // trimmed, flash_size comes from bytes 18–21 and page_size from bytes 22–23.
            version      = new version_t(data.Skip(0).ToArray());
            mcu_string   = System.Text.Encoding.UTF8.GetString(data, 2, 16).TrimEnd('\0');
            flash_size   = BitConverter.ToUInt32(data, 18);
            page_size = BitConverter.ToUInt16(data, 22);
        }

        /// <summary>
        /// Leaves version null and the numbers zero.
        /// </summary>
        public bootloader_info_t() { }
    }

    public class bootloader_device_data_t
    {
        public hardware_version_t             hw_version;
        public firmware_version_t             fw_version;
        public bootloader_info_t              boot_info;
        public UInt32                         crc_app;
        public UInt32                         crc_boot;
        public string                         serial;
        public UInt32                         crc_eeprom;
        public co_processor_version_t         co_version;

        public bootloader_device_data_t(byte[] data)
        {
            hw_version     = new hardware_version_t(data.Skip(0).ToArray());
            // Reads the version from bytes 2–3 of the whole buffer and the crc from bytes 4–7.
            fw_version     = new firmware_version_t(data.Skip(2).ToArray());
            boot_info      = new bootloader_info_t(data.Skip(8).ToArray());
            crc_app        = BitConverter.ToUInt32(data, 32);
            crc_boot       = BitConverter.ToUInt32(data, 36);
            // The serial occupies bytes 40–59, with trailing NULs trimmed.
            serial         = System.Text.Encoding.UTF8.GetString(data, 40, 20).TrimEnd('\0');
            crc_eeprom     = BitConverter.ToUInt32(data, 8);

            // Must follow the hw_version decode. Through MasterArch, the hardware characteristics
            // returned for hw_version decide which layout co_processor_version_t reads.
            var HW = Factory.GetHW(hw_version);
            co_version = new co_processor_version_t(data.Skip(12).ToArray(), HW);
        }

        public bootloader_device_data_t()
        {
            hw_version = new hardware_version_t();
            fw_version = new firmware_version_t();
            boot_info  = new bootloader_info_t();
            co_version = new co_processor_version_t();
        }
    }
}
