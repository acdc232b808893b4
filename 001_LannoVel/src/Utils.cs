/*
 * Static helpers for trace logging, exception reporting, bit and hex formatting, and the about,
 * app-version and firmware dialogs. All trace and test-log output is serialized through one
 * process-wide SemaphoreSlim. Public writers take that lock and then call underscore-suffixed
 * variants that assume it is already held, and PrintException takes it itself and calls only those
 * variants. Dialogs are built as lists of (kind, text) pairs and shown through
 * Target.Instance.MessageBoxTranslated. Release notes in them are picked by the two-letter UI
 * language, falling back to English.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using LannoVel.Model.Device;
using LannoVel.Firmware;
using C = LannoVel.Firmware.C;
using System.Xml;
using System.Xml.Serialization;
using BootloaderVersionsLoader = LannoVel.Meta.UrlLoader<LannoVel.Model.Bootloader.Versions>;

namespace LannoVel
{
    public class Utils
    {
        // This works as a write lock making each thread wait on its turn to get the lock
        // It will effectively ensure that traces are in consecutive order making
        // tracing compatible between multiple threads
        private static readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Alias of the lock above. SemaphoreSlim is not reentrant, so a thread that holds it and
        /// calls any method that takes it again blocks forever.
        /// </summary>
        private static readonly SemaphoreSlim PrintSemaphore = semaphoreSlim;

        public static void PrintException(System.Exception ex, bool fatal = true, bool send_report = true)
        {
            // Ensure exception is printed to file
            var trace = Config.Application.Flags.Trace;
            // Trace is forced on before the lock is taken so that WriteLine_ really writes. The
            // finally leaves it on whenever fatal or send_report is true, so with the default
            // arguments tracing stays enabled after the first exception.
            Config.Application.Flags.Trace = true;
            try
            {
                PrintSemaphore.Wait();
                string data = "";
                data += "\n* ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** *****\n";
                data += "* ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** *****\n";
                if (fatal)
                {
                    data += "Exception is FATAL\n";
                    data += "* ***** ***** *****\n";
                }
                data += ex.ToString();
                data += "\n";
                // WriteLine_ is used instead of WriteLine because this thread already holds
                // PrintSemaphore.
                WriteLine_(ex.ToString());
                // For an AggregateException the first inner exception is also written on its own,
                // and added to the text inside a separate banner.
                if (ex is AggregateException)
                {
                    WriteLine_(ex.InnerException.ToString());
                    data += "\n* ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** *****\n";
                    data += "\n* ***** Inner exception   ***** ***** ***** ***** ***** ***** ***** *****\n";
                    data += "\n* ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** *****\n";
                    data += ex.InnerException.ToString();
                    data += "\n* ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** *****\n";
                }
                data += "\n* ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** *****\n";
                WriteLine_(data);
                
                // A fatal exception breaks into an attached debugger. Without a debugger it goes
                // to ReportToAppCenter only when send_report is true. A non-fatal exception is
                // never reported here.
                if (fatal)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                    else if (send_report)
                    {
                        Target.Instance.ReportToAppCenter(ex);
                    }
                }
            }
            finally
            {
                PrintSemaphore.Release();
                Config.Application.Flags.Trace = trace || fatal || send_report;
            }
        }

        public static void GlobalException(object sender, UnhandledExceptionEventArgs args)
        {
            Utils.PrintException((System.Exception)args.ExceptionObject);
        }

        public static string ValueToBitString(ulong val, ulong init)
        {
            // Has the top bit of every nibble set, so a space is written before each group of four
            // bits, including the first.
            const ulong delimiter = 0x8888888888888888;
            string data = "";
            // Walks from init down to bit 0, one character per bit. For example, val 0xA5 with
            // init 0x80 gives " IOIO OIOI", and the byte overload appends " (0xa5)".
            for (var mask = init; mask != 0; mask >>= 1)
            {
                if ((mask & delimiter) != 0)
                {
                    data += " ";
                }
                data += ((mask & val) == 0) ? "O" : "I";
            }
            return data;
        }

        public static string ValueToBitString(byte val)
        {
            return ValueToBitString(val, 0x80) + String.Format(" (0x{0:x02})", val);
        }
        
        public static string ValueToBitString(ushort val)
        {
            return ValueToBitString(val, 0x8000) + String.Format(" (0x{0:x04})", val);
        }

        public static string ValueToBitString(uint val)
        {
            return ValueToBitString(val, 0x80000000) + String.Format(" (0x{0:x08})", val);
        }

        public static string ValueToBitString(ulong val)
        {
            return ValueToBitString(val, 0x8000000000000000) + String.Format(" (0x{0:x016})", val);
        }

        public static void Run(Action func)
        {
            try
            {
                // Queues func on the thread pool and returns at once without waiting for it.
                Task.Run(() => func());
            }
            catch (System.Exception ex)
            {
                PrintException(ex);
            }
        }

        public static void DoHttpRequest(string url, Action<Stream> func)
        {
            WriteLine("Trying to open url: " + url);
            using (var client = new System.Net.Http.HttpClient())
            {
                // Blocks the calling thread on the async HttpClient calls through Result.
                using (var response = Task.Run(async () => await client.GetAsync(url)).Result)
                { 
                    using (var content = response.Content)
                    {
                        // Any status other than 200 OK throws HttpError carrying the response
                        // text.
                        if (response.StatusCode != HttpStatusCode.OK)
                        {
                            throw new Exception.Firmware.HttpError(String.Format("Server error: {0}", response));
                        }
                        var stream = Task.Run(async () => await content.ReadAsStreamAsync()).Result;
                        // The stream is usable only inside func, because the content, response and
                        // client are disposed as the using blocks end.
                        func(stream);
                    }
                }
            }
        }
        
        private static void WriteTraceData(string header, string format, params object[] args)
        {
            // The caller must hold PrintSemaphore. The trace file is opened, appended to and
            // closed on every call.
            using (StreamWriter w = File.AppendText(Config.File.Trace))
            {
                w.Write(header);
                // With no arguments the message is written verbatim, so braces in a plain message
                // are not parsed as format placeholders.
                if (args.Length == 0)
                {
                    w.WriteLine(format);
                }
                else
                {
                    w.WriteLine(format, args);
                }
                w.Flush();
                w.Close();
            }
        }

        public static void WriteTraceData_(LannoVel.Model.Configuration config)
        {
            // Takes no lock itself; WriteTraceData(config) wraps it in PrintSemaphore. Writes a
            // timestamp line, then the configuration's XML, then a blank line.
            using (StreamWriter w = File.AppendText(Config.File.Trace))
            {
                // The general date/time pattern, a dot, then seven fractional-second digits.
                var timestamp = DateTime.Now.ToString("G") + "." + DateTime.Now.ToString("fffffff");
                w.Write(timestamp);
                w.WriteLine("");
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(LannoVel.Model.Configuration));
                xmlSerializer.Serialize(w, config);
                w.WriteLine("");
                w.Flush();
                w.Close();
            }
        }

        private static void WriteLine_(string format, params object[] args)
        {
            var timestamp = DateTime.Now.ToString("G") + "." + DateTime.Now.ToString("fffffff");
            // The header is the timestamp plus the managed thread id padded to two digits, e.g.
            // "... (07): ".
            var header = string.Format("{0} ({1:d02}): ", timestamp, Thread.CurrentThread.ManagedThreadId);
            // Nothing is written unless the Trace flag is set; callers must already hold
            // PrintSemaphore.
            if (LannoVel.Config.Application.Flags.Trace)
            {
                WriteTraceData(header, format, args);
            }
        }

        public static void WriteTraceData(LannoVel.Model.Configuration config)
        {
            try
            {
                // Holding the lock keeps a multi-line configuration dump from interleaving with
                // other threads' trace lines.
                PrintSemaphore.Wait();
                WriteTraceData_(config);
            }
            finally
            {
                PrintSemaphore.Release();
            }
        }

        public static void WriteLine(string format, params object[] args)
        {
            try
            {
                // Lock first so each trace line is written whole and in turn.
                PrintSemaphore.Wait();
                WriteLine_(format, args);
            }
            finally
            {
                PrintSemaphore.Release();
            }
        }

        public static void TestCaseLog(string format, params object[] args)
        {
            try
            {
                // Writes to the test log regardless of the Trace flag.
                PrintSemaphore.Wait();
                using (StreamWriter w = File.AppendText(Config.File.TestLog))
                {
                    try
                    {
                        var timestamp = DateTime.Now.ToString("G") + "." + DateTime.Now.ToString("fffffff");
                        // A bad format string or a write error here is printed as an exception
                        // instead of propagating.
                        var info = String.Format(format, args);
                        w.WriteLine(timestamp + ": " + info);
                        w.Close();
                    }
                    catch (System.Exception ex)
                    {
                        // PrintException takes PrintSemaphore, which this thread holds here, so
                        // it is handed back for the call and taken again for the finally below.
                        PrintSemaphore.Release();
                        PrintException(ex);
                        PrintSemaphore.Wait();
                    }
                }
            }
            finally
            {
                PrintSemaphore.Release();
            }
        }

        public static string MakeBleString(ulong val)
        {
            // 0 gives an empty string. Otherwise the low 48 bits become six colon-separated hex
            // bytes, most significant first, e.g. 0x001122AABBCC gives "00:11:22:aa:bb:cc"; the
            // top 16 bits are ignored.
            if (val == 0)
                return "";
            else
                return string.Format("{0:x02}:{1:x02}:{2:x02}:{3:x02}:{4:x02}:{5:x02}",
                                     (val >> 40) & 0xff, (val >> 32) & 0xff,
                                     (val >> 24) & 0xff, (val >> 16) & 0xff,
                                     (val >> 8) & 0xff, (val >> 0) & 0xff);
        }

        public static string MakeHexString(UInt32 val)
        {
            // Four bytes, most significant first, e.g. 0x12AB34CD gives "12:ab:34:cd".
            return string.Format("{0:x02}:{1:x02}:{2:x02}:{3:x02}",
                                 (val >> 24) & 0xff, (val >> 16) & 0xff,
                                 (val >> 8) & 0xff, (val >> 0) & 0xff);
        }

        public static T DeepCopy<T>(T obj)
        {
            // Copies by an XML round trip through memory, so T must be XML-serializable and only
            // members XmlSerializer handles are carried over.
            using (var ms = new MemoryStream())
            {
                var xmlSerializer = new XmlSerializer(typeof(T));
                xmlSerializer.Serialize(XmlWriter.Create(ms), obj);
                ms.Flush();
                ms.Seek(0, SeekOrigin.Begin);
                return (T)xmlSerializer.Deserialize(XmlReader.Create(ms));
            }
        }

        public static void AboutBox()
        {
            // The about text is one "Text" entry. Optional entries follow for new-version data
            // and, with advanced settings or tracing on, a selectable config path.
            var title = string.Format(tr.Get("AboutLabelText"), Target.Instance.AppName);

            var mt = Model.Dalmeren.Device.Selected;
            var version = Target.Instance.Version;
            var message = "";
            message += $"\n{Target.Instance.AppName} {tr.Get("AboutVersion")} {version}";
            if (Config.Application.Flags.Internal)
            {
                message += $" (gen {Config.Application.FileGeneration})";
            }
            message += $"\n";
            // Device details appear only when a device is selected.
            if (mt is object)
            {
                // The hardware revision keeps major in the high nibble and minor in the low
                // nibble, e.g. 0x23 shows as rev 2.3.
                message += $"\nDalmeren {mt.Name} rev {(mt.HW.Revision >> 4) & 0x0f}.{(mt.HW.Revision >> 0) & 0x0f}\n";
                C.version_t deviceVersion = mt.MaxVersion;
                // The hash is the master CRC, then "::" and the slave CRC when a co-processor
                // exists, then "::" and the EEPROM CRC on internal builds.
                var hash = MakeHexString(mt.Data.master.crc);
                if (mt.HW.MT_HAS_CO_PROCESSOR)
                {
                    hash += "::";
                    hash += MakeHexString(mt.Data.slave.crc);
                }
                // Internal builds show the raw master version (plus the slave version in
                // parentheses); others show the device's MaxVersion.
                if (Config.Application.Flags.Internal)
                {
                    hash += "::";
                    hash += MakeHexString(mt.Data.crc_eeprom);                   
                    message += $"\t{tr.Get("AboutVersion")} {mt.Data.master.version}";
                    if (mt.HW.MT_HAS_CO_PROCESSOR)
                        message += $" ({mt.Data.slave.version})";
                }
                else
                {
                    message += $"\t{tr.Get("AboutVersion")} {deviceVersion}";
                }
                // The hash is shown only for devices with the new config type and when advanced
                // settings are enabled.
                if (mt.FW.MT_HAS_NEW_CONFIG_TYPE && Config.Application.Flags.ShowAdvancedSettings)
                {
                    message += $" ({hash})";
                }
                message += "\n";
                message += $"\t{tr.Get("AboutSerial")} {mt.Serial}\n";
                // A legacy radio shows the radio serial from the device configuration. Otherwise a
                // BLE line appears only for Bluetooth devices with a nonzero address.
                if (mt.HW.MT_HAS_LEGACY_RADIO)
                {
                    message += String.Format("\t" + tr.Get("AboutRadio") + " " + mt.Configuration.Config.config.RadioSN + "\n");
                }
                else if (mt.HW.MT_HAS_BLUETOOTH && mt.Data.Address != 0)
                {
                    message += String.Format("\tBLE: " + mt.Data.BLE_address + "\n");
                }
            }
            var content = new List<(string, string)>();
            message += "\nCopyright © " + DateTime.Now.ToString("yyyy") + " " + Target.Instance.CompanyName;
            content.Add(("Text", message));
            // HasNewVersion is set by CheckAndShowAppVersion. If fetching the version data fails
            // here, the error is printed and the box is still shown.
            if (Config.Firmware.Flags.HasNewVersion)
            {
                try
                {
                    content.Add(("Text", ""));
                    AddVersionData(content);
                }
                catch (System.Exception ex)
                {
                    PrintException(ex);
                }
            }
            if (Config.Application.Flags.ShowAdvancedSettings || Config.Application.Flags.Trace)
            {
                content.Add(("Text", ""));
                content.Add(("Selectable", LannoVel.FileIO.ConfigPath));
            }
            // The config path goes to the clipboard every time the box opens, even when it is not
            // displayed.
            Target.Instance.ClipBoard = LannoVel.FileIO.ConfigPath;
            var ok = tr.Get("OkButtonText");
            Utils.WriteLine("Aboutbox");
            Target.Instance.MessageBoxTranslated(title, content, ok);
        }

        private static void AddVersionData(List<(string, string)> content)
        {
            // Any exception from fetching the remote metadata reaches the caller.
            Model.Application.Meta meta = Model.Application.Versions.GetVersionData();
            var version = Target.Instance.Version;
            content.Add(("Text", string.Format(tr.Get("NewLannoVelVersionText"), version, meta.Version, meta.Date)));
            content.Add(("Link", meta.URL));
        }

        /// <summary>
        /// With lannovel true, this only runs for internal builds. The Internal flag is forced on
        /// during the check and is restored only on the !lannovel path.
        /// </summary>
        public static void CheckAndShowAppVersion(bool lannovel = true)
        {
            if (lannovel && !Config.Application.Flags.Internal)
            {
                return;
            }
            // Without internet no check runs and HasNewVersion keeps its previous value.
            if (!Target.Instance.HasInternet)
            {
                return;
            }
            var internalFlags = Config.Application.Flags.Internal;
            // In the lannovel case Internal is already true here, so forcing it changes nothing.
            Config.Application.Flags.Internal = true;
            try
            {
                Model.Application.Meta meta = Model.Application.Versions.GetVersionData();
                var app = Target.Instance.AppName;
                var version = Target.Instance.Version;
                Utils.WriteLine($"{app} version: {version} and latest {meta.Version}");
                // Kept in Config so that AboutBox can later add the new-version block.
                Config.Firmware.Flags.HasNewVersion = version < meta.Version;
                if (Config.Firmware.Flags.HasNewVersion)
                {
                    //*** inform user
                    if (lannovel)
                    {
                        NewLannoVelVersion();
                    }
                    else
                    {
                        NewAppVersion();
                    }
                }
            }
            catch (LannoVel.Exception.Firmware.TypeNotPresent ex)
            {
                // A missing type and HTTP errors are printed as non-fatal but still reported; any
                // other exception is printed as fatal.
                PrintException(ex, false, true);
            }
			catch (LannoVel.Exception.Firmware.HttpError ex)
            {
                PrintException(ex, false, true);
            }
            catch (System.Exception ex)
            {
                PrintException(ex);
            }
            finally
            {
                if (!lannovel)
                {
                    Config.Application.Flags.Internal = internalFlags;
                    // Force fw download
                    BootloaderVersionsLoader.ForceDownloadVersionDataFile = true;
                }
            }
        }

        /// <summary>
        /// Shared by NewAppVersion and NewLannoVelVersion, so at most one new-version prompt appears
        /// per process run.
        /// </summary>
        private static bool hasShownNewVersion = false;
        public static void NewAppVersion()
        {
            if (hasShownNewVersion)
            {
                return;
            }
            // Set before the metadata is fetched, so even a failed fetch suppresses any later
            // prompt.
            hasShownNewVersion = true;
            Model.Application.Meta meta = Model.Application.Versions.GetVersionData();
            var lang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            var title = Target.Instance.AppName;
            var version = Target.Instance.Version;
            // Only the summary text here is untranslated English; the note below uses the UI
            // language, then English, and is left out if neither exists.
            var content = new List<(string, string)>() {
                ("Text", string.Format("Current version is {0}, the new version available is {1} released at {2}", version, meta.Version, meta.Date)),
                ("Link", meta.URL)
            };
            if (meta.Description.ContainsKey(lang))
            {
                content.Add(("Italic", meta.Description[lang]));
            }
            else if (meta.Description.ContainsKey("en"))
            {
                content.Add(("Italic", meta.Description["en"]));
            }
            Utils.WriteLine("New application version");
            var ok = tr.Get("OkButtonText");
            Target.Instance.MessageBoxTranslated(title, content, ok);
        }

        /// <summary>
        /// Same flow as NewAppVersion, but with the translated caption and the AddVersionData text
        /// and link.
        /// </summary>
        public static void NewLannoVelVersion()
        {
            if (hasShownNewVersion)
            {
                return;
            }
            hasShownNewVersion = true;
            Model.Application.Meta meta = Model.Application.Versions.GetVersionData();
            var lang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            var title = tr.Get("NewLannoVelVersionCaption");
            var content = new List<(string, string)>();
            AddVersionData(content);
            if (meta.Description.ContainsKey(lang))
            {
                content.Add(("Italic", meta.Description[lang]));
            }
            else if (meta.Description.ContainsKey("en"))
            {
                content.Add(("Italic", meta.Description["en"]));
            }
            var ok = tr.Get("OkButtonText");
            Utils.WriteLine("New MT Keys version");
            Target.Instance.MessageBoxTranslated(title, content, ok);
        }

        /// <summary>
        /// At least one of master or slave must not be undefined; otherwise meta is null and reading
        /// meta.Version throws. When both are present, the higher target version is offered. The
        /// upgrade from/to is recorded in Config before the dialog is shown.
        /// </summary>
        public static void FirmwareBox(string semver, Model.Dalmeren.Device mt, Architecture master, Architecture slave, Action<C.version_t> func)
        {
            // An architecture marked undefined is not looked up and stays null.
            Model.Bootloader.Meta masterVersionMeta = master == Architecture.undefined ? null : Model.Bootloader.Versions.GetVersionData(mt.HwRevision, master);
            Model.Bootloader.Meta slaveVersionMeta = slave == Architecture.undefined ? null : Model.Bootloader.Versions.GetVersionData(mt.HwRevision, slave);
            var lang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            var title = tr.Get("NewFirmwareDialogTitle");
            var content = new List<(string, string)>();
            var meta = masterVersionMeta;
            // When both exist, the higher version wins; on a tie master is kept, because the
            // comparison is strict.
            if (masterVersionMeta is object && slaveVersionMeta is object)
            {
                meta = (masterVersionMeta.Version < slaveVersionMeta.Version) ? slaveVersionMeta : masterVersionMeta;
            }
            else if (masterVersionMeta is object)
            {
                meta = masterVersionMeta;
            }
            else
            {
                meta = slaveVersionMeta;
            }
            C.version_t version = meta.Version;
            // Both versions are narrowed to ushort when recorded.
            Config.Device.Upgrade.Version.from = (ushort)mt.MinVersion;
            Config.Device.Upgrade.Version.to = (ushort)meta.Version;
            content.Add(("Text", string.Format(tr.Get("NewFirmwareDialog"), semver, version, "")));
            content.Add(("NewLine", ""));
            content.Add(("Bold", tr.Get("NewFirmwareDialogWarning")));
            // Internal builds list each present chip as "arch: current (crc) -> target (crc)", one
            // line per chip.
            if (Config.Application.Flags.Internal)
            {
                content.Add(("NewLine", ""));
                var versionString = "";
                if (masterVersionMeta is object)
                {
                    versionString += string.Format("{0}: {1} ({2}) -> {3}  ({4})", mt.Data.master.arch, mt.Data.master.version, MakeHexString(mt.Data.master.crc), masterVersionMeta.Version, MakeHexString(masterVersionMeta.crc));
                }
                if (slaveVersionMeta is object)
                {
                    if (masterVersionMeta is object)
                    {
                        versionString += "\n";
                    }
                    versionString += string.Format("{0}: {1} ({2}) -> {3}  ({4})", mt.Data.slave.arch, mt.Data.slave.version, MakeHexString(mt.Data.slave.crc), slaveVersionMeta.Version, MakeHexString(slaveVersionMeta.crc));
                }
                content.Add(("Text", versionString));
                content.Add(("NewLine", ""));
            }
            if (masterVersionMeta is object)
            {
                var des = "";
                // The release note falls back to English, then to an empty string.
                if (masterVersionMeta.Description.ContainsKey(lang))
                {
                    des = masterVersionMeta.Description[lang];
                }
                else if (masterVersionMeta.Description.ContainsKey("en"))
                {
                    des = masterVersionMeta.Description["en"];
                }
                content.Add(("Italic", des));
            }
            if (slaveVersionMeta is object)
            {
                if (masterVersionMeta is object)
                {
                    content.Add(("NewLine", ""));
                }
                var des = "";
                if (slaveVersionMeta.Description.ContainsKey(lang))
                {
                    des = slaveVersionMeta.Description[lang];
                }
                else if (slaveVersionMeta.Description.ContainsKey("en"))
                {
                    des = slaveVersionMeta.Description["en"];
                }
                content.Add(("Italic", des));
            }
            Utils.WriteLine("New firmware version: {0}", meta.Version);
            // func receives the chosen target version and is handed to the dialog together with
            // the Yes and No labels.
            Target.Instance.MessageBoxTranslated(title, content, tr.Get("NewFirmwareDialogYes"), tr.Get("NewFirmwareDialogNo"), () =>
            {
                func(meta.Version);
            });
        }

        /// <summary>
        /// Single-architecture variant: it has no undefined check, records nothing in Config, adds
        /// a trailing newline to the note, and func takes no argument.
        /// </summary>
        public static void FirmwareBox(string semver, Model.Dalmeren.Device MT, Architecture firmwareType, Action func)
        {
            Model.Bootloader.Meta meta = Model.Bootloader.Versions.GetVersionData(MT.HwRevision, firmwareType);
            var lang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            var title = tr.Get("NewFirmwareDialogTitle");
            var content = new List<(string, string)>() {
                ("Text", string.Format(tr.Get("NewFirmwareDialog"), semver, meta.Version, ""))
            };
            var des = "";
            if (meta.Description.ContainsKey(lang))
            {
                des = meta.Description[lang] + "\n";
            }
            else if (meta.Description.ContainsKey("en"))
            {
                des = meta.Description["en"] + "\n";
            }
            content.Add(("Italic", des));
            Utils.WriteLine("New firmware version");
            Target.Instance.MessageBoxTranslated(title, content, tr.Get("NewFirmwareDialogYes"), tr.Get("NewFirmwareDialogNo"), func);
        }

        public Utils()
        {
        }
    }
}
