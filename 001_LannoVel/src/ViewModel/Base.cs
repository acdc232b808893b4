using System;

namespace LannoVel.ViewModel
{
    /// <summary>
    /// View-model base for a connected device; subclasses override UpdateGUI to refresh when a
    /// profile is selected.
    /// </summary>
    public class Base : NoDevice
    {
        public event EventHandler<EventArgs> EventHandlerDoUpdateGUI;

        protected Model.Profile selectedProfile;

        /// <summary>
        /// Defaults are derived from the selected profile's configuration when one exists,
        /// otherwise from the device alone.
        /// </summary>
        protected Model.Configuration DefaultConfiguration
        {
            get
            {
                return (selectedProfile == null ? MT.GetDefaultConfiguration() : MT.GetDefaultConfiguration(selectedProfile.Configuration));
            }
        }

        /// <summary>
        /// Does nothing until a profile is selected, so listeners never refresh against a null
        /// profile.
        /// </summary>
        public void OnDoUpdateGUI()
        {
            if (selectedProfile == null)
            {
                return;
            }

            EventHelper.Execute("OnDoUpdateGUI", () =>
            {
                // The sender is always null, so handlers cannot tell which view raised the
                // refresh.
                EventHandlerDoUpdateGUI?.Invoke(null, EventArgs.Empty);
            });
        }

        public Model.Dalmeren.Device MT { get; set; }

        /// <summary>
        /// The device is required: the link properties and SaveToDevice dereference MT without a
        /// null check.
        /// </summary>
        public Base(Model.Dalmeren.Device mt)
        {
            MT = mt;

            // EventHandlerDoUpdateGUI always from Base
            //
            EventHandlerDoUpdateGUI += UpdateGUI;
        }

        protected virtual void UpdateGUI(object sender, EventArgs e)
        {
        }

        public bool IsConnectedOverBLE
        {
            get
            {
                return MT.HID.Type == LinkType.BLE;
            }
        }

        public bool IsConnectedOverUSB
        {
            get
            {
                return MT.HID.Type == LinkType.USB;
            }
        }

        /// <summary>
        /// Writes the current configuration to the device; progress is optional and only forwarded
        /// when given.
        /// </summary>
        public void SaveToDevice(IProgress<double> progress = null)
        {
            if (Config.Application.Flags.Trace)
            {
                Utils.WriteTraceData(MT.Configuration.Config);
            }

            // Locking on the device object serialises this write with any other code that locks
            // the same instance.
            lock (MT)
            {
                Utils.WriteLine("Write configuration for {0}", MT.Serial);

                // Store config to DalmeRen
                //
                if (progress == null)
                {
                    MT.Configuration.Write(MT.HID, MT.Protocol);
                }
                else
                {
                    MT.Configuration.Write(MT.HID, MT.Protocol, progress);
                }

                // read and update meta data
                if (MT.FW.MT_HAS_NEW_CONFIG_TYPE)
                {
                    // Metadata is re-read after the write so the EEPROM CRC reflects what the
                    // device now holds.
                    MT.ReadMetaData();

                    // WorkArround
                    //
                    if (MT.Data.crc_eeprom != 0)
                    {
                        Utils.WriteLine("Stores cached EEPROM CRC: 0x{0:x08}", MT.Data.crc_eeprom);
                        // The EEPROM image is cached under its CRC, letting a later read with the
                        // same CRC reuse this image.
                        Model.Cache.Base.Save(MT.Data.crc_eeprom, MT.Configuration.EEPROM);
                    }
                }
                Utils.WriteLine("Write configuration done");
            }
        }

        /// <summary>
        /// Queues the upgrade phases for the requested parts and sends the device into its
        /// bootloader; phase order matters to whoever drains the queue.
        /// </summary>
        public void EnterBootloader(bool master, bool slave, Firmware.C.version_t version)
        {
            // The cast yields null for any other protocol type, and the Write calls below would
            // then throw inside the try.
            var p = MT.Protocol as Model.Protocol.Device.Ver4x;
        
            // Holding the connection-state semaphore keeps reconnect handling out while the link
            // is opened and commanded.
            EventHandler.HidConnectionStateChangeSemaphore.Wait("EnterBootloader");
            try
            {
                MT.HID.Open();

                // Used to bootload transmitter, if version is different (not necessarily newer)
                //
                bool bMasterIsOldVersion = false;

                // Used to bootload dongle, if version is different (not necessarily newer)
                //
                bool bSlaveIsOldVersion = true;

                // Bootloading will fail (hang), if we never communicate with flash programing device, im idle
                // So we need to store some phases, that we can do the communication, regardless of wether we 
                // actually writes new firmware or not.
                // Hence we just store what firmware it is expected to have
                //
                bool bHandshakeWithFlashBootloader = false;

                // Records which device the queued phases belong to.
                Config.Device.Upgrade.Serial = MT.Serial;

                // we need to do slave before master, or else we cannot test if we want/need to bootload the slave
                if (slave)
                {
                    // YABL is a special phase, if bootloader is too old
                    //
                    if (MT.FW.MT_BOOTLOADER_REQUIRE_YABL)
                    {
                        Config.Device.Upgrade.Phases.Enqueue(Config.Device.Upgrade.PhaseType.YABL);
                    }

                    // Slave firmware
                    //
                    Config.Device.Upgrade.Phases.Enqueue(Config.Device.Upgrade.PhaseType.Secondary);

                    // Master firmware
                    //
                    Config.Device.Upgrade.Phases.Enqueue(Config.Device.Upgrade.PhaseType.Primary);

                    // Also upgrade, because master has a bootloader
                    //
                    bHandshakeWithFlashBootloader = true;

                    // Setting CMD_EnterBootloadMode, and send to both master and slave over wireless 
                    //
                    MT.HID.Write(p.EnterBootloader(false));

                    // Master will send back a response to the wireless CMD
                    // - meaning it could receive and transmit
                    // - If it fails we most likely won't get a response
                    // 
                    MT.HID.Read();

                    // Slave might be corrupt, but possible. So correctness, 
                    // is check by comparing DalmeRen dongle's version and expected version 
                    //
                    if (version.major != MT.Data.slave.version.major ||
                        version.minor != MT.Data.slave.version.minor)
                    {
                        bMasterIsOldVersion = true;
                    }
                }

                if (master)
                {
                    // Also upgrade, because if we only upgrade master, then let us
                    // still try to figure out, if we need to do a new configuration
                    //
                    bHandshakeWithFlashBootloader = true;

                    // If we don't upgrade slave, then let put the PrimaryPhase 
                    // in the queue. If we do upgrade slave, then PrimaryPhase is queued above.
                    //
                    if (!slave)
                    {
                        Config.Device.Upgrade.Phases.Enqueue(Config.Device.Upgrade.PhaseType.Primary);
                    }

                    // Dongle is always upgrade, at least we need to go one level down, to 0.
                    //
                    if (version.major != MT.Data.master.version.major ||
                        version.minor != MT.Data.master.version.minor)
                    {
                        bSlaveIsOldVersion = true;
                    }
                }

                // Peer pairings are only queued for clearing on hardware with Bluetooth.
                if (bMasterIsOldVersion || Config.Firmware.Flags.ForceUpgrade)
                {
                    if (MT.HW.MT_HAS_BLUETOOTH)
                    {
                        Config.Device.Upgrade.Phases.Enqueue(Config.Device.Upgrade.PhaseType.ForgetPeerDevices);
                    }
                }

                // With the current initial value this condition always holds, so
                // WriteConfiguration is always queued last.
                if (bSlaveIsOldVersion || Config.Firmware.Flags.ForceUpgrade)
                {
                    Config.Device.Upgrade.Phases.Enqueue(Config.Device.Upgrade.PhaseType.WriteConfiguration);
                }

                // Taken after all enqueues so the total matches the queue, e.g. slave plus master
                // on Bluetooth hardware can give YABL, Secondary, Primary, ForgetPeerDevices,
                // WriteConfiguration = 5.
                Config.Device.Upgrade.TotalPhases = Config.Device.Upgrade.Phases.Count;

                if (bHandshakeWithFlashBootloader)
                {
                    // Sent only after the queue is complete, since the device may drop off once it
                    // enters the bootloader.
                    MT.HID.Write(p.EnterBootloader(true));
                }
            }
            finally
            {
                // Closing and the pause run even if a write fails, and the semaphore is released
                // last.
                MT.HID.Close();

                // As we might need to restart the device, if we only flash its firmware
                // So we need to let the link go away, before an attempt to reconnect happens
                // This is a short cut, if we have a flash slave firmware -
                // a bit hacky since we don't know if we really bootload
                //
                System.Threading.Thread.Sleep(42);
                EventHandler.HidConnectionStateChangeSemaphore.Release("EnterBootloader");
            }
            // A reconnect check is raised only for a slave-only upgrade, after the semaphore is
            // free so the handler can take it.
            if (slave && !master)
            {
                EventHandler.OnHidConnectionStateChange(string.Format("TryUpdateDevice_ {0} {1}", master ? "master" : "", slave ? "slave" : ""));
            }
        }
    }
}
