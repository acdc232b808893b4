/*
 * Sends menu commands to the current view model. SaveTraceToFile, answered with a zip path, must
 * store the trace file in that archive. SelectDevice must replace the device view with a new one
 * for the same device. An unknown command must leave the view, the profile and the selection as
 * they were. The global trace settings and the console input are restored after the trace test.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using LannoVel.Config;
using LannoVel.Simulated;
using Xunit;

namespace LannoVel.Tests
{
    /// <summary>
    /// The menu commands as the Mac menu passes them to the current view model.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void SaveTraceToFileWritesAZipHoldingTheTraceFile()
        {
            // The trace flag, trace level and console input are saved together so the finally
            // block can restore all three.
            var (trace, level, input) = (Application.Flags.Trace, Application.TraceLevel, Console.In);
            var zip = Path.Combine(Host.DataDir, "trace.zip");
            var marker = "menu test " + Guid.NewGuid();
            try
            {
                // Turning tracing on raises the level to 42; the unique marker appended to the
                // trace file shows that the zip holds this run's trace.
                ViewModel.NoDevice.ViewModel.TraceToFile = true;
                Assert.Equal(42, Application.TraceLevel);
                System.IO.File.AppendAllText(Config.File.Trace, marker);

                // The file pick is answered as the example's stdin answers it.
                Console.SetIn(new StringReader(zip));
                var menu = new Thread(() => ViewModel.NoDevice.ViewModel.ProcessCommand("SaveTraceToFile"));
                menu.Start();
                // The command runs on its own thread, and while that thread has not ended, any
                // pending file question is answered with the zip path every 50 ms.
                while (!menu.Join(50))
                    Interlocked.Exchange(ref Example.Target.answer, null)?.SetResult(zip);

                // Turning tracing off sets the level back to 0 before the archive is opened.
                ViewModel.NoDevice.ViewModel.TraceToFile = false;
                Assert.Equal(0, Application.TraceLevel);
                using (var archive = ZipFile.OpenRead(zip))
                using (var entry = new StreamReader(archive.GetEntry(FileNames.Trace).Open()))
                    Assert.Contains(marker, entry.ReadToEnd());
            }
            finally
            {
                Console.SetIn(input);
                Application.Flags.Trace = trace;
                Application.TraceLevel = level;
            }
        }

        [Fact]
        public void SelectDeviceBringsTheDeviceViewBack()
        {
            Host.Connect(new PrimeBLE());
            var before = Host.DeviceView;

            ViewModel.NoDevice.ViewModel.ProcessCommand("SelectDevice");
            // The new view arrives asynchronously, so it is polled for up to about 5 seconds.
            for (int i = 0; i < 50 && Host.DeviceView == before; i++)
                Thread.Sleep(100);

            Assert.NotSame(before, Host.DeviceView);
            // The view object is new, but it is for the same device, and that device stays
            // selected.
            Assert.Same(before.MT, Host.DeviceView.MT);
            Assert.Same(before.MT, Model.Dalmeren.Device.Selected);
        }

        [Fact]
        public void AnUnknownCommandChangesNothing()
        {
            Host.Connect(new PrimeBLE());
            var before = Host.DeviceView;
            var profile = before.SelectedProfile;

            before.ProcessCommand("NoSuchCommand");

            Assert.Same(before, Host.DeviceView);
            Assert.Same(profile, before.SelectedProfile);
            Assert.Same(before.MT, Model.Dalmeren.Device.Selected);
        }
    }
}
