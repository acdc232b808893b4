/*
 * Keeps a static registry of device descriptors, filled once by the static constructor. Each
 * descriptor ties a device to its product IDs, its hardware revisions (HW) and its firmware
 * versions (FW). The static lookups walk Descriptors in insertion order and return the first
 * match, so earlier entries win when PIDs overlap. Device.GetFirmware turns a firmware version
 * into the key FW is stored under.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LannoVel.Model.Device;
using LannoVel.Firmware;
using C = LannoVel.Firmware.C;

namespace LannoVel.Model.Device
{
    public class Factory
    {
        public class Device
        {
            public ushort[] Pids;
            public string Name;
            public Class Class;
            public Type Type;
            public string URL;
            public bool HasBluetooth;
            public List<mt_button_names_t> mt_buttons;
            public List<mt_button_names_t> hidden_buttons;

            public Dictionary<int, HardwareCharacteristics> HW;
            public Dictionary<int, FirmwareCharacteristics> FW;

            /// <summary>
            /// Only PIDs and button lists start empty here; HW and FW are left null, so the lookups
            /// below need every registered descriptor to fill them.
            /// </summary>
            public Device()
            {
                Pids = new ushort[0];
                mt_buttons = new List<mt_button_names_t>(0);
                hidden_buttons = new List<mt_button_names_t>(0);
            }

            /// <summary>
            /// Builds the key with major in the high nibble and minor in the low one, so 2.1 gives
            /// 0x21. With no exact entry and major below 4 it retries with minor 0, so 2.1 falls
            /// back to 0x20. It returns null when neither key is present.
            /// </summary>
            public FirmwareCharacteristics GetFirmware(C.version_t version)
            {
                var mmrr = version.major << 4 | version.minor;
                if (FW.ContainsKey(mmrr)) return FW[mmrr];

                if (version.major < 4)
                {
                    mmrr = version.major << 4;
                    if (FW.ContainsKey(mmrr)) return FW[mmrr];
                }

                return null;
            }
        }

        public static List<Device> Descriptors;

        /// <summary>
        /// Matches rev.hw against a descriptor's PIDs and rev.rev against its HW keys. A PID match
        /// that lacks that revision keeps searching later descriptors, and no match at all throws
        /// KeyNotFoundException.
        /// </summary>
        public static HardwareCharacteristics GetHW(C.hardware_version_t rev)
        {
            foreach(var device in Descriptors)
                if(Enumerable.Contains(device.Pids, rev.hw)&&device.HW.ContainsKey(rev.rev))
                    return device.HW[rev.rev];
            throw new KeyNotFoundException($"Hardware not found {rev}");
        }

        public static bool HasPid(ushort pid)
        {
            foreach (var device in Descriptors)
                if (Enumerable.Contains(device.Pids, pid))
                    return true;
            return false;
        }
        /// <summary>
        /// Needs both a PID match and a firmware entry whose UsagePage and UsageId equal page and
        /// id. Otherwise it returns null.
        /// </summary>
        public static Device GetDescriptor(ushort pid, ushort page, ushort id)
        {
            foreach (var device in Descriptors)
                if (Enumerable.Contains(device.Pids, pid))
                    foreach (var firmware in device.FW.Values)
                        if (firmware.UsagePage == page && firmware.UsageId == id)
                            return device;
            return null;
        }
        /// <summary>
        /// The first device whose PIDs hold pid, or null.
        /// </summary>
        public static Device GetDescriptor(ushort pid)
        {
            foreach (var device in Descriptors)
                if (Enumerable.Contains(device.Pids, pid))
                    return device;
            return null;
        }
        /// <summary>
        /// Returns Pids[0] of the first device whose Name equals name exactly, and throws
        /// InvalidPid when none does. A matching device with empty Pids throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static ushort GetPidForDeviceName(string name)
        {
            foreach (var device in Descriptors)
                if(device.Name == name) return device.Pids[0];
            throw new LannoVel.Exception.Configuration.InvalidPid("Unknown device name");
        }
        /// <summary>
        /// Takes bits 24 to 31 of address as the PID, so 0x12345678 gives 0x12. That PID is
        /// returned only if some descriptor lists it; otherwise InvalidPid is thrown.
        /// </summary>
        public static ushort GetPidForDeviceAddress(ulong address)
        {
            var pid = (ushort)((address>>24) & 0xff);
            foreach (var device in Descriptors)
                if(device.Pids.Contains(pid)) return pid;
            throw new LannoVel.Exception.Configuration.InvalidPid("Unknown device name");
        }

        /// <summary>
        /// Order sets lookup priority: the five always-present descriptors come first, then the
        /// bootloader, legacy and test sets, each added only when its Config switch is on.
        /// </summary>
        static Factory()
        {
            Descriptors = new List<Device>() { Hardware.Alpha.Descriptor, Hardware.ClassicII.Descriptor, Hardware.PrimeBLE.Descriptor, Hardware.Slim.Descriptor, Hardware.TypeKeyboard.Descriptor };
            if(Config.Device.Enable.Bootloader) Descriptors.AddRange(new List<Device>() { Hardware.Bootloader.Descriptor });
            if(Config.Device.Enable.Legacy) Descriptors.AddRange(new List<Device>() { Hardware.DonglePrime.Descriptor, Hardware.DongleFlexible.Descriptor, Hardware.Advance2.Descriptor, Hardware.Flexible.Descriptor, Hardware.Prime.Descriptor, });
            if (Config.Device.Enable.Test) Descriptors.AddRange(new List<Device>() { Hardware.Test.Alpha.Descriptor, Hardware.Test.PrimeBLE.Descriptor, Hardware.Test.Slim.Descriptor, Hardware.Test.Generic.Descriptor, });
        }
    }
}
