using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using LannoVel.Simulated;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LannoVel.Tests
{
    /// <summary>
    /// The one example host of the test run (the core allows one Target a process), started as
    /// the example's Main starts it, with its files in a folder of its own.
    /// </summary>
    public static class Host
    {
        public static readonly string DataDir = Path.Combine(Path.GetTempPath(), "lannovel-tests-" + Guid.NewGuid().ToString("N"));
        public static Example.Target Target { get; }

        static Host()
        {
            // The core blocks pool threads while it waits on devices and downloads; more threads at
            // hand keep the stand-in server and HttpClient answering meanwhile.
            ThreadPool.SetMinThreads(32, 32);
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataDir);
            // The stand-in download server's certificate is the one trusted, as for the example. TLS
            // reads SSL_CERT_FILE from the process's own environment.
            setenv("SSL_CERT_FILE", DownloadServer.CertificateFile, 1);
            LannoVel.Target.Platform = LannoVel.Target.PlatformType.MFP;
            Config.Application.Initialize(new[] { "/no-download" });
            Target = new Example.Target();
            Target.devices.Clear();
            // The first view is set, and the devices looked for, from a one-time timer after the
            // constructor.
            for (int i = 0; i < 100 && ViewModel.NoDevice.ViewModel == null; i++)
                Thread.Sleep(100);
            Thread.Sleep(200);
            while (EventHelper.IsActive(nameof(EventHandler.OnHidConnectionStateChange)))
                Thread.Sleep(50);
        }

        /// <summary>
        /// Replaces the connected devices and raises the connection event, as a USB change does.
        /// </summary>
        public static void Connect(params SimulatedDevice[] devices)
        {
            lock (Target.devices)
            {
                Target.devices.Clear();
                Target.devices.AddRange(devices);
            }
            // A change raised while one is handled is dropped, as on the Mac.
            while (EventHelper.IsActive(nameof(EventHandler.OnHidConnectionStateChange)))
                Thread.Sleep(50);
            EventHandler.OnHidConnectionStateChange("test");
        }

        public static ViewModel.Device DeviceView => ViewModel.NoDevice.ViewModel as ViewModel.Device;

        [DllImport("libc")]
        static extern int setenv(string name, string value, int overwrite);
    }

    /// <summary>
    /// A view that tells when the view model's busy work (a save or a download) has ended.
    /// </summary>
    public class BusyView : IView
    {
        public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
        public bool DownloadBusy { set { if (!value) Done.Set(); } }
        public void WillChangeValue(string propertyName) { }
        public void DidChangeValue(string propertyName) { }
    }
}
