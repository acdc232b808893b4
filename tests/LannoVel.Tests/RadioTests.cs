/*
 * Connects simulated radio devices and checks what the views show. A dongle on its own gets the
 * base view model, whose serial is the radio address written as colon-separated hex bytes. A
 * legacy mouse plugged in beside a dongle is shown and takes the dongle's address.
 * ForgetConnectedRadioDevices empties a mouse's bonded peers. A legacy mouse's button settings
 * survive a save and a reconnect under another serial.
 */
using System.Threading;
using LannoVel.Firmware;
using LannoVel.Model;
using LannoVel.Simulated;
using Xunit;

namespace LannoVel.Tests
{
    /// <summary>
    /// Radio dongles, bonding and the legacy (1.x) mouse, as the Mac's views drive them.
    /// </summary>
    public class RadioTests
    {
        [Fact]
        public void FlexibleDongleAloneIsShownWithItsRadioAddress()
        {
            Host.Connect(new FlexibleDongle(0x07a1b2c3, "FDNG00000701"));

            // IsType requires the exact type, so a dongle gets the base view model and not a
            // device view; its address 0x07a1b2c3 reads as 07:a1:b2:c3.
            var vm = Assert.IsType<ViewModel.Base>(ViewModel.NoDevice.ViewModel);
            Assert.Equal(Model.Device.Class.Dongle, vm.MT.Class);
            Assert.Equal("07:a1:b2:c3", vm.MT.Serial);
        }

        [Fact]
        public void PrimeDongleAloneIsShownWithItsRadioAddress()
        {
            Host.Connect(new PrimeDongle(0x09d4e5f6, "PDNG00000702"));

            var vm = Assert.IsType<ViewModel.Base>(ViewModel.NoDevice.ViewModel);
            Assert.Equal(Model.Device.Class.Dongle, vm.MT.Class);
            Assert.Equal("09:d4:e5:f6", vm.MT.Serial);
        }

        [Fact]
        public void MousePluggedBesideTheDongleIsShownAndBondedToIt()
        {
            var dongle = new FlexibleDongle(0x07a1b2c3, "FDNG00000703");
            var mouse = new LegacyMouse(serial: "FLXB01\u0007\u0003", address: 0x07000001);
            // The dongle is connected alone first, and the mouse joins it in a second event.
            Host.Connect(dongle);

            Host.Connect(dongle, mouse);

            Assert.Equal("Flexible", Host.DeviceView.MT.Name);
            // After that event, the mouse, which started at 0x07000001, holds the dongle's radio
            // address.
            Assert.Equal(0x07a1b2c3u, mouse.RadioAddress);
        }

        [Fact]
        public void ForgetClearsTheMousesPeers()
        {
            var mouse = new PrimeBLE(serial: "PBLE00000704") { BondedPeers = 2 };
            Host.Connect(mouse);

            // The command goes to whichever view is current, here the mouse's device view.
            ViewModel.NoDevice.ViewModel.ProcessCommand("ForgetConnectedRadioDevices");

            Assert.Equal(0, mouse.BondedPeers);
        }

        [Fact]
        public void LegacyMouseConfigurationIsReadAndWritten()
        {
            var mouse = new LegacyMouse(serial: "FLXB01\u0007\u0005");
            Host.Connect(mouse);
            var vm = Host.DeviceView;
            // Button 9 starts as a right click and is checked again after the reconnect, to show
            // that buttons not edited keep their action.
            Assert.Equal(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT, vm.GetAction(mt_button_names_t.mt_button_9).MouseButton);

            new ViewModel.NormalActionContext(vm, vm.MT.FW.Actions[mt_button_names_t.mt_button_3]).SetButtonFunction("ShortCut CTRL Z");
            var view = new BusyView();
            vm.View = view;
            vm.ProcessCommand("Save");
            Assert.True(view.Done.Wait(10000));
            Host.Connect();
            // A new simulated mouse is built from the saved EEPROM under another serial, so its
            // settings can only come from what Save wrote.
            Host.Connect(new LegacyMouse(mouse.Eeprom, "FLXB01\u0007\u0006"));

            vm = Host.DeviceView;
            Assert.Equal(ButtonRepresentation.get_program_type_short_cut(HID.Modifier.LEFT_CTRL, HID.ScanCode.Z), vm.GetAction(mt_button_names_t.mt_button_3));
            Assert.Equal(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT, vm.GetAction(mt_button_names_t.mt_button_9).MouseButton);
        }
    }
}
