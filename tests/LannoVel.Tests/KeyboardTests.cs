/*
 * Drives a simulated keyboard through the device view model. The F-key remap, a shortcut on an
 * overloadable key, the activation modifiers and F-key swapping are saved, then read back from the
 * keyboard's EEPROM after a reconnect. A key that is already in the map is refused for another
 * slot. One key-programming frame is built and compared byte by byte.
 */
using System.Linq;
using System.Threading;
using LannoVel.Firmware;
using LannoVel.Firmware.C;
using LannoVel.Model;
using LannoVel.Simulated;
using Xunit;
using ScanCode = LannoVel.Model.HID.ScanCode;

namespace LannoVel.Tests
{
    /// <summary>
    /// The keyboard tab as the Mac's DeviceViewController drives it.
    /// </summary>
    public class KeyboardTests
    {
        [Fact]
        public void FKeyOverloadAndActivationKeysAreSavedAndReadBack()
        {
            var keyboard = new TypeKeyboard(serial: "TKBD00000801");
            Host.Connect(keyboard);
            var vm = Host.DeviceView;
            var config = vm.SelectedProfile.Configuration;
            Assert.Equal(Model.Device.Type.TypeKeyboard, vm.MT.Type);
            // A new keyboard maps its first 12 remap slots to the firmware's overloadable keys and
            // uses Fn as its activation modifier.
            Assert.Equal(vm.MT.FW.OverloadableKeys, config.keyboard.remap.Take(12));
            Assert.Equal(HID.Modifier.Fn, config.keyboard.modifiers);

            // F5 (a media key) gets a shortcut from its popup, as CreateAction sets it.
            var i = vm.MT.FW.OverloadableKeys.IndexOf(ScanCode.F5);
            // Keyboard map action names are consecutive, so the key's index in the overloadable
            // list, added to mt_button_kbd_map_0, gives its button name.
            var name = mt_button_names_t.mt_button_kbd_map_0 + i;
            Assert.True(vm.CanChangeFunction((byte)i, ScanCode.F5));
            new ViewModel.NormalActionContext(vm, vm.MT.FW.Actions[name]).SetButtonFunction("ShortCut CTRL C");
            // ConfigurationDirty is set after each change so the change is included when Save
            // runs.
            vm.ConfigurationDirty = true;
            // The ALT checkbox on, as KeyboardActivationKeysChanged sets it.
            config.keyboard.modifiers |= (byte)Tables.OverridableModifierStringToHID["ALT"];
            vm.ConfigurationDirty = true;
            vm.SettingsSwapFunctionKeys = true;
            var view = new BusyView();
            vm.View = view;
            // Save finishes in the background; BusyView's Done is set when DownloadBusy turns
            // false, and the test waits up to 10 seconds for it.
            vm.ProcessCommand("Save");
            Assert.True(view.Done.Wait(10000));

            // The keyboard settings start at byte 42 of the EEPROM; the stored modifiers now hold
            // Fn plus left ALT.
            var stored = new mt_eeprom_keyboard_t(keyboard.Eeprom.Skip(42).ToArray());
            Assert.Equal(HID.Modifier.Fn | HID.Modifier.LEFT_ALT, stored.modifiers);
            // Disconnecting and reconnecting makes the configuration come from the device again
            // instead of the view's copy.
            Host.Connect();
            Host.Connect(keyboard);
            var read = Host.DeviceView.MT.Configuration.Config;
            Assert.Equal(ButtonRepresentation.get_program_type_short_cut(HID.Modifier.LEFT_CTRL, ScanCode.C), read.buttons[name]);
            Assert.Equal(stored.modifiers, read.keyboard.modifiers);
            // Swapping the F-keys is stored as 0xffff.
            Assert.Equal(0xffff, read.keyboard.swap_f_keys);
        }

        [Fact]
        public void AKeyAlreadyInTheMapCannotTakeAnotherSlot()
        {
            Host.Connect(new TypeKeyboard(serial: "TKBD00000802"));

            Assert.False(Host.DeviceView.CanChangeFunction(1, ScanCode.F1));
        }

        [Fact]
        public void KeyProgrammingFrameEndsWithItsChecksum()
        {
            // The last byte is the low byte of the sum of the seven before it: 5+0x50+3+7+0xe0+6+0
            // = 0x145, which keeps 0x45.
            var frame = new Model.Protocol.Keyboard.Ver10().SetShortCut(3, HID.Modifier.LEFT_CTRL, (byte)ScanCode.C);

            // Report id, command, key, shortcut, left control, C, pad, then the byte sum.
            Assert.Equal(new byte[] { 5, 0x50, 3, 7, 0xe0, 0x06, 0, 0x45 }, frame);
        }
    }
}
