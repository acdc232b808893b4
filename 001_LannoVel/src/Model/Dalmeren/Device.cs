/*
 * Represents one connected unit. After the link and protocol handlers are attached, ReadMetaData
 * asks the unit for its serial and device data and resolves the matching hardware entry from the
 * factory descriptor. Computed properties then derive display strings, profile file names and the
 * lower and higher processor versions from that data. Static state holds every known unit in All,
 * a per-class index in Devices, and the one Selected unit. RemoveDevice keeps both indexes in
 * step, and assigning Selected raises a connection-state event. HW and Data stay null until
 * ReadMetaData has run, so any member that reads them depends on that call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static LannoVel.Exception.Device;
using static LannoVel.Exception.Configuration;

using Bootloader = LannoVel.Model.Bootloader;

namespace LannoVel.Model.Dalmeren
{
    using Config = LannoVel.Model.Device;

    public class Device
    {
        /// <summary>
        /// HW is the hardware entry that ReadMetaData resolves, and it is null before that call,
        /// which ToString checks for. FW must be set before ReadMetaData, because its Protocol
        /// picks the read path and, on older protocols, its Version picks the hardware entry.
        /// </summary>
        public Config.HardwareCharacteristics       HW;
        public Config.FirmwareCharacteristics       FW;

        public IConfiguration Configuration;

        // Static interface to all supported devices
        public static Dictionary<string, Device>                    All;
        /// <summary>
        /// ResetDevices rebuilds this index with one empty dictionary for each of four classes, so
        /// a lookup for any other class finds no entry.
        /// </summary>
        public static Dictionary<Config.Class, Dictionary<string, Device>>  Devices;

        /// <summary>
        /// Backing field for Selected, shared by all instances.
        /// </summary>
        private static Device           selected;

        public Device() { }
        
        /// <summary>
        /// Tells the user the unit was detached and clears Selected, which raises the
        /// connection-state event and may queue the no-device view.
        /// </summary>
        public void WentAwayError()
        {
            Target.Instance.MessageBox("DeviceUnexpectedlyDetachedTitle",
                                       "DeviceUnexpectedlyDetachedContent");
            
            Selected = null;
            // It holds a few times making the Target.Instance.Message display buggy
            System.Threading.Thread.Sleep(0);
        }

        #region Computed Properties
        
        /// <summary>
        /// The short forms keep only the high nibble and append a literal x, so revision 0x12 gives
        /// rev1x and version 0x34 gives ver3x.
        /// </summary>
        private string  RevisionStringShort                     => string.Format("rev{0:x}x", HW.Revision >> 4);
        private string  VersionStringShort                      => string.Format("ver{0:x}x", FW.Version >> 4);

        /// <summary>
        /// The full forms print the whole value as at least two hex digits, so revision 0x05 gives
        /// rev05.
        /// </summary>
        private string  RevisionString                          => string.Format("rev{0:x02}", HW.Revision);
        private string  VersionString                           => string.Format("ver{0:x02}", FW.Version);

        // Key used for the device dictionary
        public string Key => HID.Key;

        /// <summary>
        /// These are the profile file name candidates. For Name Pad, revision 0x12 and version
        /// 0x34, ProfileFileNameRevVerShort yields Pad-rev12-ver3x.xml, and the legacy name is
        /// profiles_pad.xml.
        /// </summary>
        public string LegacyProfileFileName                     => "profiles_" + Name.ToLower () + ".xml";        
        public string ProfileFileName                           => Name + ".xml";
        public string ProfileFileNameRev                        => Name + "-" + RevisionString + ".xml";

        public string ProfileFileNameVerShort                   => Name + "-" + VersionStringShort   + ".xml";
        public string ProfileFileNameRevVerShort                => Name + "-" + RevisionString + "-" + VersionStringShort   + ".xml";
        public string ProfileFileNameRevShortVerShort           => Name + "-" + RevisionStringShort + "-" + VersionStringShort   + ".xml";

        public string ProfileFileNameVer                        => Name + "-" + VersionString + ".xml";
        public string ProfileFileNameRevVer                     => Name + "-" + RevisionString + "-" + VersionString + ".xml";
        
        /// <summary>
        /// Name plus the full revision, for example Pad-rev12; History.Base.Get matches change
        /// entries against this string.
        /// </summary>
        public string HwRevision                                => Name + "-" + RevisionString;
        public object Image                                     => LannoVel.Image.Get("Device - " + Name);
        public object ImageSmall                                => LannoVel.Image.Get("Device - " + Name + " - Small");
        
        /// <summary>
        /// Both read HID.Type, so HID must be set; a link of any other type makes both false.
        /// </summary>
        public bool IsBLE                                       => HID.Type == LinkType.BLE;
        public bool IsUSB                                       => HID.Type == LinkType.USB;
        
        #endregion

        #region Device Ref
        public string                       Name                { get; set; }
        public string                       URL                 { get; set; }
        public string                       Serial              { get; set; }

        public Config.Factory.Device        Meta                { get; set; }

        public LannoVel.Firmware.C.version_t  HidVersion          { get; set; }
        
        // The minimum version of both processors
        public LannoVel.Firmware.C.version_t  MinVersion          => (!HW.MT_HAS_CO_PROCESSOR || (ushort)Data.master.version <= (ushort)Data.slave.version)
                                                                        ? Data.master.version
                                                                        : Data.slave.version;
        
        // The maximum version of both processors
        public LannoVel.Firmware.C.version_t  MaxVersion          => (!HW.MT_HAS_CO_PROCESSOR || (ushort)Data.master.version >= (ushort)Data.slave.version)
                                                                        ? Data.master.version
                                                                        : Data.slave.version;

        public Config.Class                 Class               { get; set; }
        public Config.Type                  Type                { get; set; }

        /// <summary>
        /// ReadMetaData fills this from the protocol read. MinVersion, MaxVersion and ToString read
        /// its master and slave versions, so they need it set.
        /// </summary>
        public Bootloader.DeviceData        Data                { get; set; }
        
        public Messages                     Protocol            { get; set; }
        public IHID                         HID                 { get; set; }

        /// <summary>
        /// True when the link's product id is one of the ids listed in Hardware.Bootloader.Pids.
        /// </summary>
        public bool                         IsBootloader        => Hardware.Bootloader.Pids.Contains(HID.PID);
        #endregion

        #region Configuration
        /// <summary>
        /// Uses the current Configuration's Config as the base for the default.
        /// </summary>
        public Configuration                GetDefaultConfiguration()
                                                                    => GetDefaultConfiguration(Configuration.Config);

        public Configuration                GetDefaultConfiguration(Configuration config)
                                                                    => Default.Base.GetDefault(this, config);
        #endregion

        #region Implicit

        /// <summary>
        /// Lets a Device stand where a string is expected; a null Device throws here because
        /// ToString is called on it.
        /// </summary>
        public static implicit operator string(Device d) => d.ToString();

        public override string ToString()
        {
            // Starts from the version the HID layer reports and switches to a master/slave pair
            // only when the two processors differ.
            var hid_version_string = (string)HidVersion;
            var hw                 = "n/a";

            if (HW != null)
            {
                if (MinVersion != MaxVersion)
                    hid_version_string = string.Format("{0}/{1}", Data.master.version, Data.slave.version);
                
                // Splits the revision into nibbles, so 0x12 prints as 1.2.
                hw = string.Format("{0}.{1}", (HW.Revision >> 4) & 0xf, HW.Revision & 0xf);
            }
            
            return string.Format(
                $"HW:{Name} {hw} FW:{hid_version_string} {Serial} {Class}:{Type}",
                Array.Empty<object>()
            );
        }
        
        #endregion

        #region Meta Data

        /// <summary>
        /// Reads the serial and device data over HID with the protocol that FW.Protocol selects,
        /// then resolves HW from Meta.HW. Older protocols key that lookup on the firmware version,
        /// newer ones on the revision the device reports. It throws for an unknown protocol or
        /// revision, and on newer protocols also for a missing serial or data block.
        /// </summary>
        public void                         ReadMetaData()
        {
            switch (FW.Protocol)
            {
                case Config.Protocol.DeviceVer10:
                case Config.Protocol.DeviceVer20:
                case Config.Protocol.DeviceVer30:
                case Config.Protocol.DeviceVer37:
                case Config.Protocol.DongleVer03:
                {
                    var (s, d) = Protocol.ReadMetaData(HID, FW);

                    Serial = s;
                    Data   = d;

                    // Only the high nibble picks the hardware entry, so dongle version 0x03 looks
                    // up revision 0x00.
                    var rev = FW.Version & 0xf0;

                    if (!Meta.HW.ContainsKey(rev))
                        throw new InvalidRevision($"Uknown HW revison {rev}");

                    HW = Meta.HW [rev];
                    // On older protocols the master architecture comes from the hardware entry,
                    // not from the device data.
                    Data.master.arch = HW.MasterArch;
                    break;
                }
                case Config.Protocol.DeviceVer41:
                case Config.Protocol.DeviceVer42:
                case Config.Protocol.DeviceVer43:
                case Config.Protocol.BootloaderVer26:
                case Config.Protocol.DongleVer10:
                {
                    var (s, d) = Protocol.ReadMetaData(HID, FW);
                    
                    Serial = s;
                    Data   = d;

                    if (Serial is null)
                        throw new FailedReadSerial($"Could not read serial data from device");

                    if (Data is null)
                        throw new FailedReadData($"Failed to read device data from device {this}");

                    // For a bootloader, Meta is looked up by the hardware id the device reports.
                    // Every other class must have Meta set before this call.
                    if (Class == Config.Class.Bootloader)
                    {
                        Meta = Config.Factory.GetDescriptor(Data.revision.hw);

                        if (Meta is null)
                            throw new LannoVel.Exception.Device.InvalidPid($"Unknown bootloader device {Data.revision.hw}");
                    }

                    if (!Meta.HW.ContainsKey(Data.revision.rev))
                        throw new InvalidRevision($"Unknown hw revision {Data.revision.rev}");

                    HW = Meta.HW [Data.revision.rev];

                    // Catches a descriptor whose dictionary key differs from the stored entry's
                    // Revision.
                    if (Data.revision.rev != HW.Revision)
                        throw new InvalidRevision($"Hardware revsion does not match stored data {Data.revision.rev} <> {HW.Revision}");

                    Utils.WriteLine("Device: {0}", this);
                    break;
                }

                default: throw new InvalidProtocol($"Unknown FW protocol version {FW.Protocol}");
            }
        }

        #endregion

        #region Class methods

        /// <summary>
        /// Runs once before the class is first used, so All and Devices are not null when the
        /// static helpers run.
        /// </summary>
        static Device()
        {
            All = new Dictionary<string, Device>();
            ResetDevices();
        }

        // Remove the device from the device list
        public static void RemoveDevice(string key)
        {
            Utils.WriteLine("RemoveDevice: {0}", key);
            All.Remove(key);
            // Removes the key from every class index; Dictionary.Remove on a missing key does
            // nothing, so unknown keys cause no error.
            foreach(var kv in Devices) kv.Value.Remove(key);
        }

        /// <summary>
        /// Initialise Devices with an empty Dictionary to hold Keys->Devices.
        /// </summary>
        public static void ResetDevices() => Devices = new Dictionary<Config.Class, Dictionary<string, Device>>
        {
            { Config.Class.Device      , new Dictionary<string, Device>() },
            { Config.Class.Dongle      , new Dictionary<string, Device>() },
            { Config.Class.Bootloader  , new Dictionary<string, Device>() },
            { Config.Class.Tester      , new Dictionary<string, Device>() },
        };
        
        #endregion

        public static Device Selected {
            get => selected;
            set
            {
                // Assigning the same unit again does nothing, so the event fires only on a real
                // change.
                if (selected == value)
                    return;

                selected = value;

                if (selected == null)
                {
                    // The view change is queued on the main thread and skipped while upgrade
                    // phases are pending, so an upgrade that detaches the unit keeps its own view.
                    Target.Instance.CallInMainThread(() =>
                    {
                        if (!(LannoVel.Config.Device.Upgrade.Phases.Count > 0))
                            Target.Instance.SetViewNoDevice(); 
                    });
                }

                // Raised on every change, including when the selection is cleared.
                EventHandler.OnConnectedStateChanged("Selected");
            }
        }
    }
}
