/*
 * Decodes co-processor version data whose layout depends on the master MCU architecture. The first
 * ten bytes are read per architecture into firmware and bootloader versions, plus either flash
 * sizes or an app id. Bytes 10–18 are then read the same way for every layout, as an in-bootloader
 * flag and a 64-bit BLE address.
 */
using System;

using LannoVel.Model.Device;

namespace LannoVel.Firmware.C
{
    public class co_processor_version_t
    {
        public firmware_version_t fw_version;
        public firmware_version_t bl_version;
        public ushort             app_id;
        public bool               in_bootloader;
        public UInt64             ble_address;
        public        UInt32 size_fus;
        public        UInt32 size_ble;

        public co_processor_version_t(Byte[] data, HardwareCharacteristics HW)
        {
            switch (HW.MasterArch)
            {
                case Architecture.stm32wb55cc:
				    var fw_ver = BitConverter.ToUInt32(data, 0);
                    var bl_ver = BitConverter.ToUInt32(data, 4);

                    // A byte count is scaled by page size and 1024. For example, data[8] = 10 with
                    // a PageSize of 4 gives 40960.
                    size_ble = data[8] * HW.Flash.PageSize * 1024;
                    size_fus = data[9] * HW.Flash.PageSize * 1024;

                    // Each 32-bit word is unpacked into major, minor, patch and branch by
                    // version_t(uint).
                    fw_version = new firmware_version_t(fw_ver);
                    bl_version = new firmware_version_t(bl_ver);
                    break;

                case Architecture.xmega32a4u:
                    var fw_crc_len = BitConverter.ToUInt32(data, 0);
                    var fw_ver_len = BitConverter.ToUInt16(data, 4);
                    app_id         = BitConverter.ToUInt16(data, 6);

                    // Here the CRC and the version arrive as separate fields; the bootloader's
                    // version at offset 8 gets a zero CRC.
                    var ver = BitConverter.ToUInt16(data, 8);

                    fw_version = new firmware_version_t(fw_ver_len, fw_crc_len);
                    bl_version = new firmware_version_t(ver, 0);
                    break;

                // Any other architecture leaves fw_version and bl_version null and the sizes zero,
                // but the shared fields below are still read.
                default:
                    System.Diagnostics.Debugger.Break();
                    break;
            }

            // data must hold at least 19 bytes, since the address spans bytes 11–18.
            in_bootloader = (data[10] != 0);
            ble_address   = BitConverter.ToUInt64(data, 11);
        }

        public co_processor_version_t()
        {
            fw_version = new firmware_version_t();
            bl_version = new firmware_version_t();
        }
    }
}
