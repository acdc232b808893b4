/*
 * Checks how a connection event turns simulated devices into a device view. A mouse built from a
 * chosen configuration image is read back with its name, serial, both versions, hardware revision
 * and a button action. Connecting nothing removes the view and every known device. Devices with a
 * PID or revision that is not recognized get no view at all. Each test goes through Host.Connect,
 * which replaces the simulated device list and raises the connection event.
 */
using System.Linq;
using LannoVel.Firmware;
using LannoVel.Model;
using LannoVel.Simulated;
using Xunit;

namespace LannoVel.Tests
{
    public class DetectionTests
    {
        [Fact]
        public void SimulatedMouseIsDetectedAndItsConfigurationShown()
        {
            var config = new Configuration();
            // Every action of the first firmware entry starts as a left click, so mt_button_4 is
            // the one setting that differs, and its right click read back shows the configuration
            // came from the image.
            foreach (var kv in Model.Hardware.PrimeBLE.FW[0].Actions)
                config.buttons[kv.Key] = ButtonRepresentation.get_program_type_button_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_LEFT);
            config.buttons[mt_button_names_t.mt_button_4] = ButtonRepresentation.get_program_type_button_click(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT);
            var mouse = new PrimeBLE(PrimeBLE.ImageOf(config), "PBLE00001234");

            Host.Connect(mouse);

            var vm = Host.DeviceView;
            Assert.NotNull(vm);
            Assert.Equal("Prime BLE", vm.MT.Name);
            Assert.Equal("PBLE00001234", vm.MT.Serial);
            Assert.Equal("4.2.30", (string)vm.MT.Data.master.version);
            Assert.Equal("4.2.30", (string)vm.MT.Data.slave.version);
            Assert.Equal(0x10, vm.MT.HW.Revision);
            Assert.Equal(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT, vm.GetAction(mt_button_names_t.mt_button_4).MouseButton);
        }

        [Fact]
        public void UnplugBringsBackTheNoDeviceView()
        {
            Host.Connect(new PrimeBLE());
            Assert.NotNull(Host.DeviceView);

            // With no arguments the device list is emptied before the event is raised, as an
            // unplug would do.
            Host.Connect();

            Assert.Null(Host.DeviceView);
            Assert.Empty(Model.Dalmeren.Device.All);
        }

        [Fact]
        public void DevicesTheFactoryDoesNotKnowAreLeftAlone()
        {
            // Each device differs in only one field, the PID or the revision, so each test case
            // covers one reason for leaving a device alone.
            var unknownPid = new PrimeBLE(serial: "PBLE00000077") { PID = 0x77 };
            var unknownRevision = new PrimeBLE(serial: "PBLE00000099") { Revision = 0x70 };

            Host.Connect(unknownPid, unknownRevision);

            Assert.Null(Host.DeviceView);
            Assert.Empty(Model.Dalmeren.Device.All);
        }
    }
}
