/*
 * Runs a firmware upgrade as a queue of phases, handling one phase per pass. DoInstall holds the
 * HID connection-state semaphore around each call to DoInstallHelper, then either resets the
 * device or drops it from the device list, depending on the helper's return value. DoInstallHelper
 * acts on the head of the phase queue in one of three ways: it completes the phase (advancing the
 * phase counter and dequeuing it), skips it, or sends a command that makes the device re-enumerate
 * while leaving the phase queued. Image phases go through DoInstallHelper_, which wraps
 * DoInstall_'s packet-by-packet download and CRC check with error reporting and a slave reset.
 * Success is gathered in a shared flag that DoInstall returns.
 */
using System;
using static LannoVel.Exception.Device;
using static LannoVel.Exception.Firmware;
using static LannoVel.Config.Device.Upgrade;
using LannoVel.Model;
using LannoVel.Model.Bootloader;
using LannoVel.Model.Dalmeren;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using LannoVel.Firmware;

namespace LannoVel.ViewModel
{
    public class Bootloader : Base
    {
        /// <summary>
        /// BootloadingSuccess is cleared when DoInstall starts and set by any phase that completes;
        /// DoInstall returns it. ContinueBootloading is cleared before every helper call, and only
        /// the forget-peer-devices phase sets it, which makes DoInstall loop straight into the next
        /// phase.
        /// </summary>
        bool BootloadingSuccess, ContinueBootloading;
        
        public Bootloader(Model.Dalmeren.Device mt) : base(mt) {}

        /// <summary>
        /// Returns whether any phase completed during this call; it says nothing about whether the
        /// queue is empty.
        /// </summary>
        public bool DoInstall(IProgress<double> progress)
        {
            // Gives up the rest of the current time slice before the install work starts.
            Thread.Sleep(0);
            BootloadingSuccess = false;
            var sleep = false;
            do
            {
                try
                {
                    ContinueBootloading = false;
                    EventHandler.HidConnectionStateChangeSemaphore.Wait("DoInstall");
                    // True leads to a master reset below, false to the device being removed from
                    // the list; neither happens when ContinueBootloading was set.
                    sleep = DoInstallHelper(progress);
                }
                finally
                {
                    if (!ContinueBootloading)
                    {
                        if (sleep)
                        {
                            try
                            {
                                var p = MT.Protocol as Model.Protocol.Bootloader.Base;
                                MT.HID.Open();
                                // A true result (empty queue, a completed or skipped phase, or a
                                // slave put into bootloader mode) ends with a master reset so the
                                // device comes back up. If the device has disconnected, that is
                                // reported as the device going away.
                                MT.HID.Write(p.ResetDevice(master: true));
                            }
                            catch (NotConnected e)
                            {
                                Utils.PrintException(e, true);
                                MT.WentAwayError();                                
                            }
                            finally
                            {
                                MT.HID.Close();
                            }
                        }
                        else
                        {
                            // A false result (a master bootloader entry or a lost connection while
                            // writing configuration) removes the device and clears the selection,
                            // then waits half a second.
                            Model.Dalmeren.Device.RemoveDevice(MT.Key);
                            Model.Dalmeren.Device.Selected = null;
                        
                            Thread.Sleep(500);
                        }
                    }
                    
                    // Runs on every pass, including after an exception, so the semaphore taken at
                    // the top of the loop is always given back.
                    EventHandler.HidConnectionStateChangeSemaphore.Release("DoInstall");
                }
            } while (ContinueBootloading);
            return BootloadingSuccess;
        }
        
        /// <summary>
        /// Only logs the title and text keys; no dialog is shown from here.
        /// </summary>
        void MessageBox(string title, string text)
        {
            Utils.WriteLine("Bootloader: Message {0} {1}", title, text);
            
            // Phase is set back to the step that failed, so the reported phase stays on it.
            Phase = CurrentPhase;
        }

        /// <summary>
        /// Returns false only when the device must drop off the list: after a master bootloader
        /// entry, or when the connection is lost while writing configuration.
        /// </summary>
        bool DoInstallHelper(IProgress<double> progress)
        {
            Thread.Sleep(42);
            
            // An empty queue counts as finished and leads to a master reset in DoInstall.
            if (Phases.Count == 0)
            {
                return true;
            }

            
            var nextStage = Phases.Peek();
            
            Utils.WriteLine("Bootloader: About to process stage: {0}", nextStage);
            
            // Saves the phase counter before any step can advance it, so MessageBox can restore it
            // after a failed image install.
            CurrentPhase = Phase;
            
            switch (nextStage)
            {
                default:
                
                    Phase++;
                    Phases.Dequeue();

                    // An unknown phase type is still consumed so the queue keeps moving; a
                    // breakpoint is then signalled to any attached debugger.
                    Debugger.Break();
                    break;
                
                case PhaseType.ForgetPeerDevices:
                
                    Utils.WriteLine("Bootloader: Forget peer devices for {0}", MT.Serial);
                                
                    // A slave still in bootloader mode is reset out of it first; returning true
                    // then also resets the master, and the phase stays queued.
                    if (MT.Data.slave.in_boot)
                    {
                        try
                        {
                            var p = MT.Protocol as Model.Protocol.Device.Ver4x;
                            MT.HID.Open();
                            MT.HID.Write(p.ResetDevice(master: false));
                        }                        
                        catch (Exception.Firmware e)
                        {
                            Utils.PrintException(e, true);
                        }
                        finally
                        {
                            MT.HID.Close();
                            Thread.Sleep(500);
                        }

                        return true;
                    }
                    
                    // The phase waits while the master is in bootloader mode; returning true
                    // resets it.
                    if (MT.Data.master.in_boot)
                    {
                        return true;
                    }
                
                    progress.Report(0);
                        
                        // The phase is dropped without action when the connected device's serial
                        // differs from the one this upgrade was set up for.
                        if (MT.Serial != Serial)
                        {
                            Phase++;
                            Phases.Dequeue();
                            break;
                        }
                                            
                        try
                        {
                            var p = MT.Protocol as Model.Protocol.Device.Ver4x;
                            MT.HID.Open();
                            MT.HID.Write(p.ForgetAllAttachedDevices());
                            // Reads the reply to the forget command but does not check it.
                            MT.HID.Read();
                            Thread.Sleep(250);
                        }
                        catch (Exception.Firmware e)
                        {
                            Utils.PrintException(e, true);
                        }
                        finally
                        {
                            // Ten steps of 125 ms report progress 0.0 through 0.9, about 1.25 s in
                            // all, and then 1 is reported. This runs even when the forget command
                            // fails, so the phase is completed either way.
                            for (int i=0;i<10;i++)
                            {
                                Thread.Sleep(125);
                                progress.Report(i / 10.0);
                            }
                            
                            MT.HID.Close();

                            progress.Report(1);
                                                        
                            BootloadingSuccess = true;

                            Phase++;
                            Phases.Dequeue();
                            // Makes DoInstall run the next phase at once, with no reset and no
                            // device removal in between.
                            ContinueBootloading = true;
                        }

                    break;
                
                case PhaseType.WriteConfiguration:
                
                    if (MT.Data.master.in_boot)
                    {
                        return true;
                    }
                
                    if (MT.Serial != Serial)
                    {
                        Phase++;
                        Phases.Dequeue();
                        break;
                    }
                                    
                    // The two global save flags are forced on for the save and restored in the
                    // finally block, even when the save fails.
                    var saveFactorySettings = Config.Firmware.Flags.SaveFactorySettings;
                    var saveWholeConfigArea = Config.Device.Flags.SaveWholeConfigArea;
                                    
                    Config.Firmware.Flags.SaveFactorySettings = true;
                    Config.Device.Flags.SaveWholeConfigArea = true;

                    try
                    {
                        MT.Configuration.Config = MT.GetDefaultConfiguration();
                        
                        if (Target.Platform == Target.PlatformType.MacOS)
                        {
                            // On macOS and UWP, mac_mode is set in the default configuration
                            // before it is saved.
                            MT.Configuration.Config.flags.mac_mode = true;
                        }
                        else if (Target.Platform == Target.PlatformType.UWP)
                        {
                            MT.Configuration.Config.flags.mac_mode = true;
                        }

                        SaveToDevice(progress);
                        BootloadingSuccess = true;
                        Phase++;
                        Phases.Dequeue();
                    }
                    catch (ReadTimeout e)
                    {
                        Utils.PrintException(e, true);
                        MT.WentAwayError();
                        // A read timeout or a lost connection marks the device as gone, and
                        // returning false removes it from the list. The phase stays queued.
                        return false;
                    }
                    catch (NotConnected e)
                    {
                        Utils.PrintException(e, true);
                        MT.WentAwayError();
                        return false;
                    }
                    finally
                    {
                        Config.Firmware.Flags.SaveFactorySettings = saveFactorySettings;
                        Config.Device.Flags.SaveWholeConfigArea = saveWholeConfigArea;
                    }

                    break;

                case PhaseType.YABL:

                    // A device that already enumerates with the YABL product ID has this phase
                    // counted as done, with full progress.
                    if (MT.HID.PID == API.MT_PID_YABL)
                    {
                        Phase++;
                        Phases.Dequeue();
                        progress.Report(1);
                    }
                    else
                    {
                        // A device without a co-processor skips the YABL image.
                        if (!MT.HW.MT_HAS_CO_PROCESSOR)
                        {
                            Phase++;
                            Phases.Dequeue();
                            break;
                        }
                    
                        if (!MT.Data.master.in_boot)
                        {
                            var p = MT.Protocol as Model.Protocol.Bootloader.Base;
                            MT.HID.Open();
                            MT.HID.Write(p.EnterBootloader(master: true));
                            MT.HID.Close();
                            // After the master is told to enter its bootloader, false makes
                            // DoInstall drop the device, and the phase stays queued for when the
                            // device returns in bootloader mode.
                            return false;
                        }

                        // Unlike Primary and Secondary, this installs the image named by the
                        // upgrade configuration rather than the hardware revision.
                        DoInstallHelper_(Config.Device.Upgrade.YABL, MT.Data.master, progress);
                    }

                    break;
                
                case PhaseType.Primary:
                
                    if (!MT.Data.master.in_boot)                    
                    {
                        var p = MT.Protocol as Model.Protocol.Bootloader.Base;
                        MT.HID.Open();
                        MT.HID.Write(p.EnterBootloader(master: true));
                        MT.HID.Close();
                        return false;
                    }
                    
                    DoInstallHelper_(MT.HwRevision, MT.Data.master, progress);

                    break;

                case PhaseType.Secondary:
                    
                    if (!MT.HW.MT_HAS_CO_PROCESSOR)
                    {
                        Phase++;
                        Phases.Dequeue();
                        break;
                    }
                
                    if (!MT.Data.slave.in_boot)
                    {                    
                        var p = MT.Protocol as Model.Protocol.Bootloader.Base;
                        MT.HID.Open();
                        MT.HID.Write(p.EnterBootloader(master: false));
                        MT.HID.Close();
                        // Unlike the master cases, true is returned here, so DoInstall follows the
                        // slave's bootloader entry with a master reset.
                        return true;
                    }

                    DoInstallHelper_(MT.HwRevision, MT.Data.slave, progress);
                    break;
            }
                        
            return true;
        }

        /// <summary>
        /// Dequeues the phase only when DoInstall_ returns normally. On any exception it logs,
        /// restores the phase counter through MessageBox, and leaves the phase at the head of the
        /// queue.
        /// </summary>
        void DoInstallHelper_(string rev, McuData mcu, IProgress<double> progress)
        {
            try
            {
                DoInstall_(rev, mcu, progress);

                Phase++;
                Phases.Dequeue();
                                        
            }
            catch (Exception.Firmware ex)
            {
                Utils.PrintException(ex, false, true);
                MessageBox("NewFirmwareErrorDialogTitle", "NewFirmwareErrorDialog");
            }
            catch (ReadTimeout ex)
            {
                Utils.PrintException(ex, false, true);
                MessageBox("NewFirmwareErrorDialogTitle", "NewFirmwareErrorDialogUnknown");
            }
            catch (System.Exception ex)
            {
                Utils.PrintException(ex, true, true);
                MessageBox("NewFirmwareErrorDialogTitle", "NewFirmwareErrorDialogUnknown");
            }
            finally
            {
                try
                {
                    MT.HID.Open();

                    // Once the device no longer reports bootloader data, the slave is sent a reset
                    // and given 500 ms. Any error in this cleanup is logged and swallowed so the
                    // original outcome stands.
                    if (!(MT.Data is BootLoaderData))
                    {
                        var p = MT.Protocol as Model.Protocol.Bootloader.Base;
                        MT.HID.Write(p.ResetDevice(master: false));
                        Thread.Sleep(500);
                    }
                }
                catch (NotConnected e)
                {
                    Utils.PrintException(e, false, true);
                }
                catch (System.Exception e)
                {
                    Utils.PrintException(e, true, true);
                }
                finally
                {
                    MT.HID.Close();
                }
            }
        }

        /// <summary>
        /// Precondition: the target MCU is already in bootloader mode and the protocol supports the
        /// bootloader commands. Throws FailedDownload for a rejected start or packet, and
        /// InvalidCRC when the device's CRC does not match the image.
        /// </summary>
        internal void DoInstall_(string rev, McuData mcu, IProgress<double> progress)
        {
            var p = MT.Protocol as Model.Protocol.Bootloader.Base;

            // Version metadata and the firmware image are both looked up by hardware revision and
            // MCU architecture.
            var meta = Versions.GetVersionData(rev, mcu.arch);
            var data = Model.Bootloader.Firmware.GetFirmware(rev, mcu.arch);
            var addr = data.address;
            var firm = data.firmware;
            var size = (uint)firm.Length;
            var crcs = data.crc;
            
            var version = meta.Version;

            progress.Report(0);
            
            Utils.WriteLine(string.Format("Bootloader: Write start: 0x{0:x} {1} {2} {3:x08}", addr, size, version, crcs));
            MT.HID.Open();
            // The start command carries the load address, image length, version (cast to ushort,
            // so only its low 16 bits are sent), the image CRC and data.iv.
            MT.HID.Write(p.WriteStart(addr, size, (ushort)version, crcs, data.iv));
            
            byte[] reply = MT.HID.Read();
            // The start is accepted only when reply bytes 1 and 2 are both zero.
            if (reply[1] != 0 || reply[2] != 0)
            {
                throw new FailedDownload("Could not initiate download");
            }

            var showMessageInteraction = Config.Device.Flags.ShowMessageInteraction;
            // During the download, the interaction-message flag follows the bootloading-messages
            // setting; the finally block puts it back.
            Config.Device.Flags.ShowMessageInteraction = Config.Firmware.Flags.ShowBootloadingMessages;

            int packetSize = p.PacketSize;
            try
            {
                // Sends the image in PacketSize chunks, with the last one shorter. For example,
                // with 1000 bytes and 256-byte packets, the offsets are 0, 256, 512 and 768, and
                // the last chunk is 232 bytes. Progress reported after each accepted packet is 0,
                // 0.256, 0.512 and 0.768, then 1 after the loop.
                for (int i = 0; i < size; i += packetSize)
                {
                    var payload = firm.Skip(i).Take(packetSize).ToArray();
                    double pr = (double)i / (double)size;
                    Utils.WriteLine("Bootloader: Write at address 0x{0:x} out of 0x{1:x} {2:0.00}%", i, size, pr * 100);

                    try
                    {
                        MT.HID.Write(p.WriteData(payload));

                        reply = MT.HID.Read();
                    }
                    catch (ReadTimeout ex)
                    {
                        Utils.PrintException(ex, false, true);
                        throw ex;
                    }
                    catch (System.Exception ex)
                    {
                        Utils.PrintException(ex, true, true);
                        throw ex;
                    }

                    // A packet is accepted when reply byte 1 is zero and byte 2 is 0 or 16;
                    // anything else is logged as hex and aborts the download.
                    if (reply[1] != 0 || (reply[2] != 0 && reply[2] != 16))
                    {
                        Utils.WriteLine("Bootloader: Failed, got message: {0}", BitConverter.ToString(reply));
                        throw new FailedDownload("Error writing to device");
                    }
                    
                    progress.Report(pr);
                    Thread.Sleep(0);
                }
            }
            finally
            {
                MT.HID.Close();
                Config.Device.Flags.ShowMessageInteraction = showMessageInteraction;
            }
            
            Utils.WriteLine("Bootloader: Upgrade done");
            progress.Report(1);
            // Waits 500 ms if the slave was in bootloader mode, otherwise 42 ms, before reading
            // the metadata again.
            Thread.Sleep(MT.Data.slave.in_boot ? 500 : 42);

            MT.ReadMetaData();

            // If the device still reports bootloader data, its application CRC is checked against
            // the image CRC.
            if (MT.Data is BootLoaderData bld)
            {
                if (bld.crc_app != data.crc)
                {
                    throw new InvalidCRC($"Failed to install new firmware in master");
                }
            }
            else
            {
                Thread.Sleep(500);
                MT.ReadMetaData();

                // After a second read, the master or slave entry is taken again from the fresh
                // data according to the role of the MCU that was flashed, and its CRC is checked.
                mcu = mcu.role == McuData.Role.Master ? MT.Data.master : MT.Data.slave;

                if (mcu.crc != data.crc)
                {
                    throw new InvalidCRC($"Failed to install new firmware in slave { Utils.MakeHexString(mcu.crc) } != { Utils.MakeHexString(data.crc) }");
                }
            }
            

            // The firmware file, keyed by the metadata CRC, is deleted only after the CRC check
            // has passed.
            if (Config.Firmware.Flags.DownloadFirmware)
            {
                Model.Bootloader.Firmware.DeleteFirmwareFile(meta.CRC);
            }
            
            BootloadingSuccess = true;
        }
    }
}
