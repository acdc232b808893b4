/*
 * Runs the firmware update from start to finish on the simulated mouse. Each test goes through
 * Online, which points HttpClient's default proxy at a local DownloadServer for one folder, turns
 * downloading on and empties the firmware cache, then puts all three back. Latest reads the newest
 * table entry for the mouse's revision and an architecture. Served deserializes the image the
 * server holds for that entry, and Cached names the entry's file in the local firmware folder. The
 * update runs on other threads, so the tests poll through WaitFor and answer the confirmation
 * question by completing Example.Target.answer.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using LannoVel.Firmware;
using LannoVel.Firmware.C;
using LannoVel.Model;
using LannoVel.Model.Device;
using LannoVel.Simulated;
using Xunit;
using Bootloader = LannoVel.Model.Bootloader;

namespace LannoVel.Tests
{
    /// <summary>
    /// The firmware update as the Mac's device view offers it ("NewFirmware", then yes) and its
    /// install screen runs it, on the simulated mouse, with the stand-in download server answering
    /// the code's own URLs as the proxy.
    /// </summary>
    public class FirmwareTests
    {
        /// <summary>
        /// Folder next to the test assembly that Online serves unless a test passes its own. Served
        /// reads images from its Firmware subfolder.
        /// </summary>
        static readonly string Downloads = Path.Combine(AppContext.BaseDirectory, "downloads");
        /// <summary>
        /// Hardware revision name passed to the version table; every Latest lookup and the direct
        /// firmware calls use it.
        /// </summary>
        const string Rev = "Prime BLE-rev10";

        /// <summary>
        /// Runs test with downloading on and the server serving folder as the proxy, from an empty
        /// cache of firmware table and images; the flags, the proxy and the cache are put back.
        /// </summary>
        static void Online(string folder, Action test)
        {
            // The proxy and the download flag are captured before anything changes, so the finally
            // block can restore them even if test throws.
            var proxy = HttpClient.DefaultProxy;
            var download = Config.Firmware.Flags.DownloadFirmware;
            // The device list is emptied before the server starts, so no device is connected while
            // the settings are switched.
            Host.Connect();
            using (var server = new DownloadServer(folder))
                try
                {
                    HttpClient.DefaultProxy = new WebProxy(server.Url);
                    Config.Firmware.Flags.DownloadFirmware = true;
                    // The cache is emptied before the test, so an image cached by an earlier test
                    // cannot stand in for a download.
                    ClearCache();
                    test();
                }
                finally
                {
                    // Disconnecting and dropping leftover upgrade phases come first, so no pending
                    // phase carries into the next test; the proxy, the flag and the cache are
                    // restored after that.
                    Host.Connect();
                    Config.Device.Upgrade.Phases.Clear();
                    HttpClient.DefaultProxy = proxy;
                    Config.Firmware.Flags.DownloadFirmware = download;
                    ClearCache();
                }
        }

        static void ClearCache()
        {
            // Removes the cached firmware table, then every cached image. File.Delete does nothing
            // for a missing file, so a table that was never downloaded is fine.
            File.Delete(FileIO.Path(Config.Firmware.LocalFileName));
            foreach (var file in Directory.GetFiles(FileIO.Path(Config.Dir.Firmware)))
                File.Delete(file);
        }

        static void WaitFor(Func<bool> condition, string what)
        {
            // The condition is checked once before any sleep, then up to 300 more times at 100 ms
            // intervals. A condition therefore gets about 30 seconds before the assertion fails
            // with what.
            var met = condition();
            for (int i = 0; i < 300 && !met; i++, met = condition())
                Thread.Sleep(100);
            Assert.True(met, what);
        }

        static Bootloader.Meta Latest(Architecture arch) => Bootloader.Versions.GetVersionData(Rev, arch);

        static Bootloader.Firmware Served(string folder, Bootloader.Meta meta)
        {
            // The image's file name is the last segment of the table entry's URL, looked up in the
            // folder's Firmware subfolder.
            using (var reader = XmlReader.Create(Path.Combine(folder, "Firmware", Path.GetFileName(meta.URL))))
                return (Bootloader.Firmware)new XmlSerializer(typeof(Bootloader.Firmware)).Deserialize(reader);
        }

        /// <summary>
        /// Cached image path: the firmware folder, then the table entry's CRC, then .xml.
        /// </summary>
        static string Cached(Bootloader.Meta meta) => Config.Dir.Firmware + "/" + meta.CRC + ".xml";

        /// <summary>
        /// The device view comes back once every phase is done and the mouse runs version; it is
        /// published before it is filled, so it is read once the connection handler that set it has
        /// ended (on the Mac both run on the main thread).
        /// </summary>
        static void WaitForApplication(Bootloader.Meta version) =>
            WaitFor(() => Config.Device.Upgrade.Phases.Count == 0 && Host.DeviceView?.MT.Data.master.version.ToString() == version.version
                && !EventHelper.IsActive(nameof(EventHandler.OnHidConnectionStateChange)), "the mouse did not come back updated");

        [Fact]
        public void NewerFirmwareIsOfferedDownloadedAndInstalled()
        {
            Online(Downloads, () =>
            {
                var mouse = new PrimeBLE(serial: "PBLE00000601");
                Host.Connect(mouse);
                var vm = Host.DeviceView;
                var config = vm.MT.Configuration.Config;
                // The offer is worked out away from the connection handler, so it is polled. Once
                // it appears, the newest master image must already be in the cache.
                WaitFor(() => vm.HasNewFirmware, "no new firmware offered");
                var latest = Latest(Architecture.xmega32a4u);
                Assert.True(FileIO.Exists(Cached(latest)));

                // The command blocks until its yes/no question is answered, so it runs on its own
                // thread while this thread answers.
                var command = new Thread(() => vm.ProcessCommand("NewFirmware"));
                command.Start();
                // Interlocked.Exchange takes the pending answer and clears the field in one step,
                // so each question is answered only once. The loop keeps polling until a question
                // exists and TrySetResult succeeds.
                WaitFor(() => Interlocked.Exchange(ref Example.Target.answer, null)?.TrySetResult("yes") == true, "no question asked");
                command.Join();
                // The command thread has ended, but the update still has to be awaited through its
                // phases and the version the mouse reports.
                WaitForApplication(latest);

                // The mouse holds exactly the served image and its CRC, the configuration is
                // unchanged by the update, and the cached image is gone after the install.
                Assert.Equal(Served(Downloads, latest).firmware, mouse.Image);
                Assert.Equal(latest.crc, mouse.FirmwareCrc);
                Assert.Equal(config, Host.DeviceView.MT.Configuration.Config);
                Assert.False(FileIO.Exists(Cached(latest)));
            });
        }

        [Fact]
        public void ACoProcessorInItsBootloaderIsUpdatedBeforeTheMaster()
        {
            Online(Downloads, () =>
            {
                var config = new Configuration();
                foreach (var kv in Model.Hardware.PrimeBLE.FW[0].Actions)
                    config.buttons[kv.Key] = ButtonRepresentation.get_program_type_button_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT);
                config.buttons[mt_button_names_t.mt_button_4] = ButtonRepresentation.get_program_type_button_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT);
                // The mouse starts with its co-processor in the bootloader. Its EEPROM is captured
                // before connecting, to show later that the update left it unchanged.
                var mouse = new PrimeBLE(PrimeBLE.ImageOf(config), "PBLE00000602") { SecondaryInBootloader = true };
                var eeprom = mouse.Eeprom;

                Host.Connect(mouse);
                // No command is sent; connecting alone runs the update. The wait ends when the
                // master reports the newest version and no phases remain.
                WaitForApplication(Latest(Architecture.xmega32a4u));

                var secondary = Latest(Architecture.cy8c4128bl573);
                // The co-processor has left its bootloader, both processors hold the served
                // images, and the EEPROM and the button-4 action are unchanged.
                Assert.False(mouse.SecondaryInBootloader);
                Assert.Equal(secondary.version, mouse.SecondaryVersion.ToString());
                Assert.Equal(Served(Downloads, secondary).firmware, mouse.SecondaryImage);
                Assert.Equal(Served(Downloads, Latest(Architecture.xmega32a4u)).firmware, mouse.Image);
                Assert.Equal(eeprom, mouse.Eeprom);
                Assert.Equal(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT, Host.DeviceView.GetAction(mt_button_names_t.mt_button_4).MouseButton);
            });
        }

        [Fact]
        public void AnImageThatDoesNotMatchItsTableIsRefused()
        {
            // Works on a copy of the download folder under a new GUID name, because this test
            // alters images that the other tests serve unchanged.
            var folder = Path.Combine(Path.GetTempPath(), "lannovel-downloads-" + Guid.NewGuid().ToString("N"));
            foreach (var file in Directory.GetFiles(Downloads, "*", SearchOption.AllDirectories))
            {
                var to = Path.Combine(folder, Path.GetRelativePath(Downloads, file));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            Online(folder, () =>
            {
                var master = Latest(Architecture.xmega32a4u);
                var image = Served(folder, master);
                // Flipping one bit at byte 100 of the served master image makes its content
                // disagree with its table entry while the file still deserializes.
                image.firmware[100] ^= 1;
                using (var w = new StreamWriter(Path.Combine(folder, "Firmware", Path.GetFileName(master.URL))))
                    new XmlSerializer(typeof(Bootloader.Firmware)).Serialize(w, image);

                var installed = new Bootloader.McuData { version = new version_t(4, 2, 30), arch = Architecture.xmega32a4u };
                // The check returns false for the installed 4.2.30 master, yet the altered image
                // is left in the cache, and loading it through GetFirmware throws InvalidHash.
                Assert.False(Bootloader.Firmware.CheckAndDownloadFirmware(Rev, installed));
                Assert.True(FileIO.Exists(Cached(master)));
                Assert.Throws<LannoVel.Exception.Firmware.InvalidHash>(() => Bootloader.Firmware.GetFirmware(Rev, Architecture.xmega32a4u));

                var secondary = Latest(Architecture.cy8c4128bl573);
                image = Served(folder, secondary);
                // For the co-processor, the image is altered in the cache itself: flipping the low
                // bit of its stored crc makes GetFirmware throw InvalidCRC instead.
                image.crc ^= 1;
                FileIO.Write(Cached(secondary), image);
                Assert.Throws<LannoVel.Exception.Firmware.InvalidCRC>(() => Bootloader.Firmware.GetFirmware(Rev, Architecture.cy8c4128bl573));
            });
            // The copied folder is removed only after Online has restored the proxy and the cache.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void NoOfferWhenTheFirmwareIsUpToDate()
        {
            Online(Downloads, () =>
            {
                var latest = Latest(Architecture.xmega32a4u);
                // The mouse already reports both the newest version and the newest CRC.
                Host.Connect(new PrimeBLE(serial: "PBLE00000604") { Version = latest.Version, FirmwareCrc = latest.crc });
                var vm = Host.DeviceView;

                // Neither the direct check, with the device's own revision and master data, nor
                // the view's flag finds anything to install.
                Assert.False(Bootloader.Firmware.CheckAndDownloadFirmware(vm.MT.HwRevision, vm.MT.Data.master));
                Assert.False(vm.HasNewFirmware);
            });
        }
    }
}
