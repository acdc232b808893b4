/*
 * Builds on the bootloader base, so it keeps the 64-byte packets and write-start messages and adds
 * runtime commands. These cover memory access, reset, LEDs, serial and radio address, debug and
 * live data, and runtime flags. UnpackDeviceData decodes the reply into a
 * bootloader_device_data_t, then uses the hardware revision to look up which optional parts
 * (Bluetooth address, co-processor data) to fill in. Ver40, Ver41 and Ver42 differ only in the
 * type argument they give Firmware.Ver4x.Configuration in ReadMetaData; Ver42 also decodes live
 * data.
 */
namespace LannoVel.Model.Protocol.Device
{
    using System;
    using System.Linq;
    using static LannoVel.Firmware.API.CMD;
    using Bootloader;
    using LannoVel.Model.Bootloader;
    using Firmware = LannoVel.Firmware;

    public abstract class Ver4x : Bootloader.Base
    {
        public virtual Byte MaxMemReadSize => 0x40;
        /// <summary>
        /// Writes are capped four bytes below the read cap, at 60 data bytes.
        /// </summary>
        public virtual Byte MaxMemWriteSize => 0x40 - 4;
        public Byte[] MemoryRead(UInt16 addr, Byte cnt)
        {
            Utils.WriteLine("Message: MemoryRead");

            // Larger requests are clamped, so asking for 100 bytes reads 64. The address goes out
            // high byte first.
            cnt = Math.Min(MaxMemReadSize, cnt);
            return this.Create(CMD_READ_MEM, new Byte[] {
                 (Byte) ((addr >> 8) & 0xff),
                 (Byte) (addr & 0xff),
                 cnt}
            );
        }

        public Byte[] MemoryWrite(UInt16 addr, Byte[] val)
        {
            Utils.WriteLine("Message: MemoryWrite");

            // The length is cut to a byte before the cap is applied. For example, 70 bytes gives
            // 60, and 260 bytes gives 4.
            UInt16 cnt = Math.Min(MaxMemWriteSize, (Byte)val.Length);
            var buf = this.Create(CMD_WRITE_MEM, new Byte[] {
                 (Byte) ((addr >> 8) & 0xff),
                 (Byte) (addr & 0xff),
                 (Byte)cnt}
            );
            try
            {
                // buf[4] is the clamped count byte, so the payload starts at index 2 and the data
                // is copied from index 5. If the copy throws, the exception is printed and the
                // partly filled buffer is still returned.
                for (var i = 0; i < buf[4]; i++)
                {
                    buf[5 + i] = val[i];
                }
            }
            catch (Exception e)
            {
                Utils.PrintException(e, true, true);
            }
            return buf;
        }

        public Byte[] PhysMemoryRead(UInt16 addr, Byte cnt)
        {
            // Same clamping and address layout as MemoryRead, with the physical-memory command and
            // no log line.
            cnt = Math.Min(MaxMemReadSize, cnt);
            return this.Create(CMD_READ_PHYS_MEM, new Byte[] {
                 (Byte) ((addr >> 8) & 0xff),
                 (Byte) (addr & 0xff),
                 cnt}
            );
        }

        public Byte[] PhysMemoryWrite(UInt16 addr, Byte[] val)
        {
            // Same truncate-then-cap length rule as MemoryWrite.
            UInt16 cnt = Math.Min(MaxMemWriteSize, (Byte)val.Length);
            var buf = this.Create(CMD_WRITE_PHYS_MEM, new Byte[] {
                 (Byte) ((addr >> 8) & 0xff),
                 (Byte) (addr & 0xff),
                 (Byte)cnt}
            );
            try
            {
                for (var i = 0; i < buf[4]; i++)
                {
                    buf[5 + i] = val[i];
                }
            }
            catch (Exception e)
            {
                Utils.PrintException(e, true, true);
            }
            return buf;
        }

        public Byte[] SoftwareReset()
        {
            Utils.WriteLine("Message: SoftwareReset");
            return this.Create(CMD_SOFT_RESET, new Byte[] { });
        }

        public override DeviceData UnpackDeviceData(byte[] data)
        {
            // Unlike the Ver26 bootloader, a missing 0xFD marker returns null instead of throwing.
            if(data[1] != 0xfd) return null;
            data = data.Skip(2).ToArray();
            var board_data = new Firmware.C.bootloader_device_data_t(data);
            var boardData = new DeviceData{
                revision = board_data.hw_version,
                master = new McuData {
                    role = McuData.Role.Master,
                    version = board_data.fw_version.ver,
                    crc = board_data.fw_version.crc,
                    in_boot = false
                },
                crc_eeprom = board_data.crc_eeprom
            };
            // The hardware entry decides which optional data is kept: the BLE address only when
            // the board has Bluetooth, and a slave McuData only when it has a co-processor. If the
            // lookup fails, the error is only printed, so arch stays unset and slave stays null.
            try
            {
                var dev = LannoVel.Model.Device.Factory.GetHW(boardData.revision);
                boardData.master.arch = dev.MasterArch;
                if (dev.MT_HAS_BLUETOOTH)
                {
                    boardData.Address = board_data.co_version.ble_address;
                }
                if(dev.MT_HAS_CO_PROCESSOR)
                {
                    boardData.slave = new McuData
                    {
                        role = McuData.Role.Slave,
                        version = board_data.co_version.fw_version.ver,
                        crc = board_data.co_version.fw_version.crc,
                        in_boot = board_data.co_version.in_bootloader,
                        arch = dev.SlaveArch,
                        bl_version = board_data.co_version.bl_version.ver
                    };
                }
            }
            catch (System.Collections.Generic.KeyNotFoundException e)
            {
                Utils.PrintException(e, false, true);
            }
            catch (Exception e)
            {
                Utils.PrintException(e, true, true);
            }
            return boardData;
        }

        public Byte[] ForgetAllAttachedDevices()
        {
            Utils.WriteLine("Message: ForgetAllAttachedDevices");
            return this.Create(CMD_RADIO_FORGET_ATTACHED_DEVICES, new byte[] { 0, 0, });
        }

        public Byte[] CommitConfig()
        {
            Utils.WriteLine("Message: CommitConfig");
            return this.Create(CMD_COMMIT_CONFIG, new Byte[] { });
        }

        public Byte[] SetLedState(LannoVel.Firmware.API.CMD.LED led,LannoVel.Firmware.API.CMD.LED_MODE cmd)
        {
            Utils.WriteLine("Message: SetLedState");
            return this.Create(CMD_LED_STATE, new Byte[] { (Byte)led,(Byte)cmd });
        }

        public UInt16 UnpackDeviceBatteryLevel(Byte[] data)
        {
            // A missing marker gives 0. Otherwise the level is the little-endian 16-bit value at
            // reply bytes 2–3.
            if (data[1] != 0xfd) return 0x00;
            data = data.Skip(2).ToArray();
            return BitConverter.ToUInt16(data,0);
        }
        public Byte[] ReadSerial()
        {
            Utils.WriteLine("Message: ReadSerial");

            return this.Create(CMD_READ_SERIAL, new Byte[] { });
        }
        public String UnpackSerial(Byte[] data)
        {
            // Skips the 2-byte header, decodes with the default encoding and keeps the text before
            // the first NUL.
            data = data.Skip(2).ToArray();
            return System.Text.Encoding.Default.GetString(data).Split('\0')[0];
        }
        public Byte[] ReadRadioSN()
        {
            Utils.WriteLine("Message: ReadRadioSN");

            return this.Create(CMD_RADIO_SN_READ, new Byte[] {  });
        }
        public Byte[] WriteRadioSN(UInt32 address)
        {
            Utils.WriteLine("Message: WriteRadioSN");

            Byte[] buf=  BitConverter.GetBytes(address);
            return this.Create(CMD_RADIO_SN_WRITE, new Byte[] { buf[0],buf[1],buf[2],buf[3] });
        }
        public Byte[] SetDisableState(Boolean disable, Boolean short_duration=true)
        {
            Utils.WriteLine("Message: SetDisableState");

            // The second byte is 0 when not disabled, 1 for a short disable and 2 for a long one.
            return this.Create(CMD_READ_DEBUG_DATA, new Byte[] { DEBUG_ENABLE_STATE,(byte) (disable ? short_duration?1:2:0) });
        }

        public Byte[] ReadLiveData(Boolean get_optical_registers,Boolean update_battery_value,Int32 optical_device,Int32 optical_extra_register)
        {
            Utils.WriteLine("Message: ReadLiveData");

            // Bit 0 asks for optical registers and bit 1 for a battery update. The device and
            // extra-register numbers are cut to a byte.
            Byte flags=0;
            flags|=(Byte)(get_optical_registers ? 1 : 0);
            flags|=(Byte)(update_battery_value ? 2 : 0);
            Byte debug=0;
            return this.Create(CMD_READ_DEBUG_DATA, new Byte[] { DEBUG_READ_DEBUG_STATE,debug,flags,(Byte) optical_device,(Byte)optical_extra_register });
        }
        public Byte[] ReadSlaveData()
        {
            Utils.WriteLine("Message: ReadSlaveData");
            Byte debug=0;
            return this.Create(CMD_READ_DEBUG_DATA, new Byte[] { DEBUG_READ_DEBUG_STATE_SLAVE,debug});
        }

        public Byte[] ReadTraceData(Int32 offset)
        {
            Utils.WriteLine("Message: ReadTraceData");

            return this.Create(CMD_READ_DEBUG_DATA,new Byte[]{DEBUG_READ_TRACE_DATA,(Byte)offset});
        }

        public Firmware.C.debug_state_slave_t UnpackSlaveData(Byte[] data)
        {
            // Only one leading byte is skipped here, while the device-data decoders skip two.
            data = data.Skip(1).ToArray();
            return new Firmware.C.debug_state_slave_t(data);
        }

        public Byte[] ReadEngineState(Int32 program)
        {
            Utils.WriteLine("Message: ReadEngineState");

            // The two zero bytes come before the program number, which is cut to a byte.
            return this.Create(CMD_READ_DEBUG_DATA, new Byte[]{DEBUG_READ_ENGINE,0x00,0x00,(Byte)program});
        }

        public Firmware.C.engine_debug_state_t UnpackEngineState(Byte[] data)
        {
            data = data.Skip(1).ToArray();
            return new Firmware.C.engine_debug_state_t(data);
        }
        public Byte[] RuntimeConfigure(Boolean physical_state_read_disabled=false,Boolean prevent_sleep_mode=false,Boolean force_radio=false,Boolean engine_disabled=false)
        {
            Utils.WriteLine("Message: RuntimeConfigure");

            // Each option sets its own bit, from 1 up to 8. For example, prevent_sleep_mode plus
            // engine_disabled gives 0x0A.
            Byte flags = 0;
            flags |= (Byte)(physical_state_read_disabled ? 1 : 0);
            flags |= (Byte)(prevent_sleep_mode ? 2 : 0);
            flags |= (Byte)(force_radio ? 4 : 0);
            flags |= (Byte)(engine_disabled ? 8 : 0);

            return this.Create(CMD_RUNTIME_CONFIGURE, new Byte[]{flags});

        }
    }

    public class Ver40 : Ver4x
    {
        public override (String,DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            var serial = LannoVel.Firmware.Ver4x.Configuration<Ver40>.ReadDeviceSerial (hid,this);
            // Whether the device has a slave bootloader comes from the firmware characteristics,
            // not from the device.
            var boardData = LannoVel.Firmware.Ver4x.Configuration<Ver40>.ReadDeviceData (hid,this,fw.MT_HAS_SLAVE_BOOTLOADER);
            return (serial,boardData);
        }
    }

    public class Ver41 : Ver4x
    {
        public override (String,DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            var serial = LannoVel.Firmware.Ver4x.Configuration<Ver41>.ReadDeviceSerial(hid, this);
            var boardData = LannoVel.Firmware.Ver4x.Configuration<Ver41>.ReadDeviceData(hid, this,fw.MT_HAS_SLAVE_BOOTLOADER);
            return (serial, boardData);
        }
    }

    public class Ver42 : Ver4x
    {
        public override (String,DeviceData) ReadMetaData(IHID hid, LannoVel.Model.Device.FirmwareCharacteristics fw)
        {
            var serial = LannoVel.Firmware.Ver4x.Configuration<Ver42>.ReadDeviceSerial(hid, this);
            var boardData = LannoVel.Firmware.Ver4x.Configuration<Ver42>.ReadDeviceData(hid, this,fw.MT_HAS_SLAVE_BOOTLOADER);
            return (serial, boardData);
        }

        public Firmware.C.Ver42.debug_state_t UnpackLiveData(Byte[] data)
        {
            // Skips one leading byte before the debug_state_t decodes the rest.
            data = data.Skip(1).ToArray();
            return new Firmware.C.Ver42.debug_state_t(data);
        }
    }
}
