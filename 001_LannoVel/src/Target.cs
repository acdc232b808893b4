/*
 * Abstract platform host that a single subclass instance provides for the rest of the program. Its
 * constructor records the platform and the GUI thread, enforces the single instance and starts App
 * Center unless a debugger is attached. It then creates the working directories, logs the
 * application and hands the index load to Utils.Run. Finally it schedules a one-shot timer that
 * shows the no-device view and then calls Started. Subclasses supply dialogs, file picking,
 * strings, timers and views. GetDump zips the trace and live-data files for crash reports.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

using LannoVel;
using LannoVel.Config;
using LannoVel.Model.Dalmeren;

namespace LannoVel
{
    public abstract class Target
    {
        public static Semaphore DialogSemaphore = new Semaphore(nameof(Target) +" dialog");

        /// <summary>
        /// This is set from the thread that runs the constructor, so InGuiThread is only meaningful
        /// if the subclass is constructed on the GUI thread.
        /// </summary>
        protected static int GUIThreadId;
        public static bool InGuiThread => GUIThreadId == Environment.CurrentManagedThreadId;
        public static Target Instance;
        public static PlatformType Platform;

        public enum PlatformType
        {
            undefined, MacOS, MFP, UWP
        }

        public Target(PlatformType platform)
        {
            Platform = platform;
            GUIThreadId = Environment.CurrentManagedThreadId;

            // Instance is assigned only after this check, so a second Target throws here, though
            // Platform and GUIThreadId have already been reassigned by it.
            if (Instance != null)
                throw new System.Exception("Only one instance allowed");
            Instance = this;

            // This virtual call runs before the subclass constructor body, and because the method
            // is async void the constructor continues as soon as it reaches its first await.
            if (!Debugger.IsAttached)
                Instance.InitializeAppCenter();

            if (Platform == PlatformType.MacOS)
                FileIO.MakeDir("/");

            FileIO.MakeDir(Dir.Default);
            FileIO.MakeDir(Dir.Firmware);

            FileIO.MakeDir(Dir.Version);

            // AppName and Version are abstract, so their overrides are read before the subclass
            // constructor body has run.
            Utils.WriteLine($"Application {Instance.AppName} ({Instance.Version}) on {Platform}");

            ViewModel.Device.TouchMe();
            PrintSystemInformation();
            Utils.Run(() =>
            {
                Model.Default.Base.GetIndex();
            });

            // The callback calls SetViewNoDevice before Started, so the initial view is in place
            // by the time the subclass's startup hook runs.
            OneTimeTimer(1, () =>
            {
                SetViewNoDevice();
                Started();
                return false;
            });
        }

        public abstract void Started();

        public abstract void PrintSystemInformation();

        /// <summary>
        /// These view setters default to no-ops, so a platform overrides only the ones it displays.
        /// </summary>
        public virtual void SetViewNoDevice()
        {
        }
        public virtual void SetViewDeviceSelector()
        {
        }
        public virtual void SetViewBadDevice(Model.Dalmeren.Device mt)
        {
        }
        public virtual void SetViewBootloader(Model.Dalmeren.Device mt)
        {
        }
        public virtual void SetViewDevice(Model.Dalmeren.Device mt)
        {
        }
        public virtual void SetViewDongle(Model.Dalmeren.Device mt)
        {
        }
        public abstract IView GetDeviceView(ViewModel.Device dev);
        public abstract System.Collections.IEnumerable HidDevices { get; }
        public abstract bool HasInternet { get ; }
        public abstract Task<object> PickSaveFile(string suggested);
        public abstract Task<object> PickDesktopSaveFile(string suggested);
        public abstract Task<object> PickLoadFile();
        public abstract void SaveTraceData(object file);

        public abstract Task<T> Read<T>(object file);
        public abstract void Write<T>(object file, T obj);
        public abstract void CallInMainThread(Action func, Action final = null);
        public abstract void OneTimeTimer(int delay, Func<bool> func);
        public abstract string GetString(string tag);
        public abstract void OpenURL(string cmd);
        public abstract void MessageBox(string cap, string msg);
        public abstract void MessageYesNoBox(string cap, string txt, Action func);
        public abstract void MessageBoxTranslated(string cap, List<(string tag, string text)> content, string ok);
        public abstract void MessageBoxTranslated(string cap, List<(string tag, string text)> content, string yes, string no, Action func);
        public abstract void Quit();

        public abstract string CompanyName { get; }
        public abstract string AppName { get; }
        public abstract Version Version { get; }
        public abstract string ClipBoard { set; }

        /**
         * 
         * The App Center crash reporting was turned on. Crash reports are sent immediately and without affecting your application startup performance. For monitoring analytics events like page views, session duration, or the number of unique devices seen in the different states (Active devices metrics) also use the AppCenter.start method.
         * As part of the start method, you are passing two SDKs to start. The Analytics and Crashes SDKs are built on top of the base AppCenter SDK.
         * 
         * Refer to the docs for more information on the other configuration options of the SDK, such as privacy, event property limits, and others.
         * https://docs.microsoft.com/en-us/mobile-center/sdk/analytics/xamarin
         * https://docs.microsoft.com/en-us/mobile-center/sdk/crashes/xamarin
         * 
         * 
         */
        protected virtual async void InitializeAppCenter()
        {
            // Every crash report gets the zip that GetDump builds at send time, which is empty if
            // reading the files failed.
            Crashes.GetErrorAttachments = (ErrorReport report) =>
            {
                return new[] { ErrorAttachmentLog.AttachmentWithBinary(GetDump(), "crasch.zip", "application/zip") };
            };


            Crashes.SendingErrorReport += (object sender, SendingErrorReportEventArgs e) =>
            {
                return;
            };

            Crashes.SentErrorReport += (object sender, SentErrorReportEventArgs e) =>
            {
                return;
            };

            Crashes.FailedToSendErrorReport += (object sender, FailedToSendErrorReportEventArgs e) =>
            {
                return;
            };

            AppCenter.LogLevel = global::Microsoft.AppCenter.LogLevel.Verbose;
            AppCenter.Start(Config.Application.Analytics.UWP, typeof(Analytics), typeof(Crashes));
            await Crashes.SetEnabledAsync(true);
            // After a crash in the previous session tracing is turned on, so the trace file exists
            // for GetDump to attach to the next report.
            if (await Crashes.HasCrashedInLastSessionAsync())
                Config.Application.Flags.Trace = true;
        }

        public byte[] GetDump()
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var ziparch = new ZipArchive(memoryStream, ZipArchiveMode.Create))
                {
                    try
                    {
                        // Existence is checked by the FileNames name, while the content is read
                        // from the Config.File path and stored in the zip under the FileNames
                        // name.
                        if (FileIO.Exists(FileNames.Trace))
                            ziparch.CreateEntryFromFile(Config.File.Trace, FileNames.Trace);

                        if (FileIO.Exists(FileNames.LiveData))
                            ziparch.CreateEntryFromFile(Config.File.LiveData, FileNames.LiveData);
                    }
                    catch (System.Exception ex)
                    {
                        Utils.PrintException(ex, false, true);
                        // On any failure the method returns an empty array instead of a partial
                        // archive.
                        return new byte[0];
                    }
                }
                // ToArray comes after the ZipArchive using block because disposing the archive is
                // what writes its central directory. With neither file present, the result is a
                // valid but empty zip.
                return memoryStream.ToArray();
            }
        }

        public virtual void ReportToAppCenter(System.Exception ex)
        {
            // Only the first inner exception of an AggregateException is reported; any others in
            // it are not sent.
            if (ex is AggregateException)
                ex = ex.InnerException;

            Crashes.TrackError(ex, null, ErrorAttachmentLog.AttachmentWithBinary(GetDump(), "crasch.zip", "application/zip"));
        }
    }
}
