/*
 * Checks that button and setting changes, Save, Reload and Restore reach the simulated Prime BLE
 * by reading them back through a second detection. The PrimeBLE object keeps its committed EEPROM
 * image between detections, so whatever a fresh view model reports comes from what the save wrote.
 * Each test gives its mouse its own serial, which makes its simulated device key distinct. Detect,
 * Command, Printed and Button are the shared steps. Refused changes are recognised by the message
 * key the example prints and by the configuration staying exactly as it was.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using LannoVel.Firmware;
using LannoVel.Model;
using LannoVel.Simulated;
using Xunit;

namespace LannoVel.Tests
{
    /// <summary>
    /// Buttons, settings, Save, Reload and Restore as the Mac's device view and its dialogs call
    /// the device view model, read back through a fresh detection of the simulated mouse.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// Connects the host first with no device and then with the given mouse, and returns the
        /// device view that host exposes, so every call starts from a new view model built from the
        /// device's stored image.
        /// </summary>
        static ViewModel.Device Detect(PrimeBLE mouse)
        {
            Host.Connect();
            Host.Connect(mouse);
            return Host.DeviceView;
        }

        /// <summary>
        /// Runs an app bar command and waits until its save is done, answering a yes/no question
        /// as the example's stdin does.
        /// </summary>
        static void Command(ViewModel.Device vm, string cmd, string answer = null)
        {
            // The busy view's Done event is what the loop below waits on, so the view must be set
            // before the command starts.
            var view = new BusyView();
            vm.View = view;
            vm.ProcessCommand(cmd);
            // Polls in 50 ms steps at most 200 times, so a command gets about ten seconds to
            // finish.
            for (int i = 0; i < 200 && !view.Done.Wait(50); i++)
                if (answer != null)
                    Interlocked.Exchange(ref Example.Target.answer, null)?.SetResult(answer);
            Assert.True(view.Done.IsSet, cmd + " did not finish");
        }

        /// <summary>
        /// What the example prints while the call runs, which holds the message boxes.
        /// </summary>
        static string Printed(Action call)
        {
            // Console.Out is process-wide, so the previous writer is kept and put back in the
            // finally block even when the call throws.
            var output = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                call();
            }
            finally
            {
                Console.SetOut(output);
            }
            return printed.ToString();
        }

        /// <summary>
        /// Builds the context from the firmware table's own action for the button, the same entry
        /// the device view uses.
        /// </summary>
        static ViewModel.ActionContext Button(ViewModel.Device vm, mt_button_names_t name) => new ViewModel.NormalActionContext(vm, vm.MT.FW.Actions[name]);

        [Fact]
        public void ChangedButtonsAreSavedToTheDevice()
        {
            var mouse = new PrimeBLE(serial: "PBLE00000401");
            var vm = Detect(mouse);
            // The EEPROM CRC from detection, compared after the save to show that the stored image
            // changed.
            var crc = vm.MT.Data.crc_eeprom;

            Button(vm, mt_button_names_t.mt_button_1).SetButtonFunction("Mouse Click Single Middle");
            Button(vm, mt_button_names_t.mt_button_2).SetButtonFunction("Mouse Scroll Up");
            Button(vm, mt_button_names_t.mt_button_7).SetButtonFunction("MediaButton PlayPause");
            Button(vm, mt_button_names_t.mt_button_8).SetButtonFunction("Mouse Switch Screen");
            Button(vm, mt_button_names_t.mt_button_5).SetButtonFunction("Disabled");
            Assert.True(vm.ConfigurationDirty);
            Command(vm, "Save");

            Assert.False(vm.ConfigurationDirty);
            Assert.NotEqual(crc, vm.MT.Data.crc_eeprom);
            // The cache entry found under the new CRC must match the mouse's stored image byte for
            // byte.
            Assert.Equal(mouse.Eeprom, Model.Cache.Base.Load(vm.MT.Data.crc_eeprom));
            // After the save, the boot LED's last mode must be off.
            Assert.Equal((byte)API.CMD.LED_MODE.LED_OFF, mouse.Leds[(byte)API.CMD.LED.LED_BOOT]);
            var saved = vm.SelectedProfile.Configuration;
            // The profile configuration is taken before detecting again, because the new view
            // model replaces vm.
            vm = Detect(mouse);
            Assert.Equal(saved, vm.MT.Configuration.Config);
            Assert.Equal(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_MIDDLE, vm.GetAction(mt_button_names_t.mt_button_1).MouseButton);
            Assert.Equal(ProgramType.program_type_scroll, vm.GetAction(mt_button_names_t.mt_button_2).type);
            Assert.Equal(HID.MediaButton.PLAY_PAUSE, vm.GetAction(mt_button_names_t.mt_button_7).MediaButton);
            Assert.Equal(ProgramType.program_type_switch_screen, vm.GetAction(mt_button_names_t.mt_button_8).type);
            // Setting a button to Disabled leaves it with no action at all, rather than an action
            // of a disabled type.
            Assert.False(vm.HasAction(mt_button_names_t.mt_button_5));
        }

        [Fact]
        public void AChangeThatIsNotAllowedIsRefusedWithItsMessage()
        {
            var vm = Detect(new PrimeBLE(serial: "PBLE00000402"));
            var before = vm.SelectedProfile.Configuration.buttons.ToList();

            // The click is the only left click.
            var printed = Printed(() => Button(vm, mt_button_names_t.mt_button_click).SetButtonFunction("Mouse Scroll Up"));

            // The button click holds the mouse's only left click, so moving scroll onto it is
            // refused.
            Assert.Contains("CanChangeErrorNoLeftClick", printed);
            Assert.Equal(before, vm.SelectedProfile.Configuration.buttons.ToList());
            Assert.False(vm.ConfigurationDirty);
        }

        [Fact]
        public void AShortCutFromTheDialogIsSavedToTheDevice()
        {
            var mouse = new PrimeBLE(serial: "PBLE00000403");
            var vm = Detect(mouse);
            var ac = Button(vm, mt_button_names_t.mt_button_4);

            // The dialog's CTRL and SHIFT buttons, then its Z key.
            byte modifiers = 0;
            // XOR toggles each modifier bit in the way the dialog's buttons do, so pressing CTRL
            // twice would clear it again.
            modifiers ^= HID.GetModifiersByte("CTRL");
            modifiers ^= HID.GetModifiersByte("SHIFT");
            var scanCode = HID.GetScanCodeByte("Z");
            Assert.True(vm.CanChangeAction(ac.Name, ProgramType.program_type_short_cut));
            ac.Action = ButtonRepresentation.get_program_type_short_cut(modifiers, scanCode);
            Command(vm, "SaveToDevice");

            var action = Detect(mouse).GetAction(mt_button_names_t.mt_button_4);
            Assert.Equal(ProgramType.program_type_short_cut, action.type);
            // CTRL and SHIFT read back as their left-hand modifier keys.
            Assert.Equal(HID.Modifier.LEFT_CTRL | HID.Modifier.LEFT_SHIFT, action.Mods);
            Assert.Equal(HID.ScanCode.Z, action.Char);
        }

        [Fact]
        public void TextStringsAreSavedAndOneCharacterBecomesAShortCut()
        {
            var mouse = new PrimeBLE(serial: "PBLE00000404");
            var vm = Detect(mouse);

            // The free string space must hold the greeting before it is assigned, so a refusal
            // cannot be what this test sees.
            Assert.True(vm.GetFreeStringSpace(mt_button_names_t.mt_button_6) >= vm.GetStringLength(mt_button_names_t.mt_button_6, "Kind regards, Ann"));
            Button(vm, mt_button_names_t.mt_button_6).Action = ButtonRepresentation.get_program_type_text_string("Kind regards, Ann");
            Button(vm, mt_button_names_t.mt_button_3).Action = ButtonRepresentation.get_program_type_text_string("Q");
            // More characters with the same modifiers than one run's length byte holds.
            var row = new string('a', 300);
            // At 300 characters the row goes past the 255 that a single length byte can count, so
            // the image has to hold it in more than one run.
            Button(vm, mt_button_names_t.mt_button_5).Action = ButtonRepresentation.get_program_type_text_string(row);
            Command(vm, "Save");

            vm = Detect(mouse);
            Assert.Equal("Kind regards, Ann", vm.GetAction(mt_button_names_t.mt_button_6).String);
            Assert.Equal(row, vm.GetAction(mt_button_names_t.mt_button_5).String);
            var q = vm.GetAction(mt_button_names_t.mt_button_3);
            Assert.Equal(ProgramType.program_type_short_cut, q.type);
            // A single character is stored as a shortcut, and the upper-case Q carries LEFT_SHIFT.
            Assert.Equal((HID.ScanCode.Q, HID.Modifier.LEFT_SHIFT), (q.Char, q.Mods));
        }

        [Fact]
        public void AStringLongerThanTheFreeSpaceIsRefused()
        {
            var vm = Detect(new PrimeBLE(serial: "PBLE00000405"));
            var free = vm.GetFreeStringSpace(mt_button_names_t.mt_button_6);
            // Starting from three characters, the string grows while one more character would
            // still fit, so fits + "a" ends up exactly one character over the free space.
            var fits = new string('a', 3);
            while (vm.GetStringLength(mt_button_names_t.mt_button_6, fits + "a") <= free)
                fits += "a";
            var before = vm.SelectedProfile.Configuration.buttons.ToList();

            var printed = Printed(() => Button(vm, mt_button_names_t.mt_button_6).Action = ButtonRepresentation.get_program_type_text_string(fits + "a"));

            Assert.Contains("CanChangeErrorNoSpaceLeftOnDevice", printed);
            Assert.Equal(before, vm.SelectedProfile.Configuration.buttons.ToList());
            // A string of exactly the free space is accepted.
            Button(vm, mt_button_names_t.mt_button_6).Action = ButtonRepresentation.get_program_type_text_string(fits);
            Assert.Equal(fits, vm.GetAction(mt_button_names_t.mt_button_6).String);

            // Refused as a shift function's target, the virtual button taken for it is given back.
            Button(vm, mt_button_names_t.mt_button_6).SetButtonFunction("ShiftFunctions");
            // A deep copy is taken so the comparison below covers the virtual button allocation as
            // well as the buttons.
            var shift = Utils.DeepCopy(vm.SelectedProfile.Configuration);
            printed = Printed(() => new ViewModel.VirtualActionContext(vm, mt_button_names_t.mt_button_6, vm.MT.FW.Actions[mt_button_names_t.mt_button_7]).Action = ButtonRepresentation.get_program_type_text_string(fits + "a"));
            Assert.Contains("CanChangeErrorNoSpaceLeftOnDevice", printed);
            // After the refusal the configuration must equal the copy, which shows the virtual
            // button allocated for the target was released.
            Assert.Equal(shift, vm.SelectedProfile.Configuration);
        }

        [Fact]
        public void ShiftFunctionsAreSavedToTheDevice()
        {
            var mouse = new PrimeBLE(serial: "PBLE00000406");
            var vm = Detect(mouse);
            var owner = mt_button_names_t.mt_button_8;

            Button(vm, owner).SetButtonFunction("ShiftFunctions");
            new ViewModel.VirtualActionContext(vm, owner, vm.MT.FW.Actions[mt_button_names_t.mt_button_4]).SetButtonFunction("Mouse Zoom In");
            new ViewModel.VirtualActionContext(vm, owner, vm.MT.FW.Actions[mt_button_names_t.mt_button_5]).SetButtonFunction("ShortCut CTRL Z");
            Command(vm, "Save");

            vm = Detect(mouse);
            var shift = vm.GetAction(owner);
            // From lists the physical buttons that the shift changes, and To lists their virtual
            // buttons in the same order, so To[0] belongs to button 4 and To[1] to button 5.
            Assert.Equal(new[] { mt_button_names_t.mt_button_4, mt_button_names_t.mt_button_5 }, shift.From);
            Assert.Equal(ProgramType.program_type_zoom, vm.GetAction(shift.To[0]).type);
            Assert.Equal(HID.ScanCode.Z, vm.GetAction(shift.To[1]).Char);
            Assert.Equal(ProgramType.program_type_zoom, new ViewModel.VirtualActionContext(vm, owner, vm.MT.FW.Actions[mt_button_names_t.mt_button_4]).Action.type);

            // Another action releases the shift function's virtual buttons.
            var virtuals = shift.To.ToList();
            Button(vm, owner).SetButtonFunction("Mouse Zoom Out");
            // None of the virtual buttons that the shift held may keep an action once the owner
            // gets another function.
            Assert.DoesNotContain(virtuals, vm.HasAction);
        }

        [Fact]
        public void AShiftTargetWithNoFreeVirtualButtonIsRefused()
        {
            var vm = Detect(new PrimeBLE(serial: "PBLE00000407"));
            var owners = new[] { mt_button_names_t.mt_button_1, mt_button_names_t.mt_button_2 };
            foreach (var owner in owners)
            {
                Button(vm, owner).SetButtonFunction("ShiftFunctions");
                // Each owner takes every physical button other than itself and button 8 as a
                // target, which uses up every virtual button. The allocation asserted after the
                // loop confirms that none is left.
                foreach (var target in vm.MT.FW.Actions.Keys.Where(b => b < mt_button_names_t.mt_n_physical_buttons && b != owner && b != mt_button_names_t.mt_button_8))
                    new ViewModel.VirtualActionContext(vm, owner, vm.MT.FW.Actions[target]).SetButtonFunction("Mouse Click Single Middle");
            }
            Assert.Equal(mt_button_names_t.mt_button_undefined, vm.AllocateVirtualButton(mt_button_names_t.mt_button_2));
            var before = Utils.DeepCopy(vm.SelectedProfile.Configuration);

            // Button 8 was left out above so it can be tried here as one more target after the
            // virtual buttons have run out.
            var printed = Printed(() => new ViewModel.VirtualActionContext(vm, mt_button_names_t.mt_button_2, vm.MT.FW.Actions[mt_button_names_t.mt_button_8]).SetButtonFunction("Mouse Click Single Middle"));

            Assert.Contains("CanChangeErrorNoSpaceLeftOnDevice", printed);
            Assert.Equal(before, vm.SelectedProfile.Configuration);
            // Two shift buttons at most; other buttons still change.
            Assert.Contains("CanChangeErrorTooManyShifts", Printed(() => Button(vm, mt_button_names_t.mt_button_3).SetButtonFunction("ShiftFunctions")));
            Assert.Equal(before, vm.SelectedProfile.Configuration);
            Button(vm, mt_button_names_t.mt_button_3).SetButtonFunction("Mouse Zoom In");
            Assert.Equal(ProgramType.program_type_zoom, vm.GetAction(mt_button_names_t.mt_button_3).type);
        }

        [Fact]
        public void SettingsMakeTheConfigurationDirtyAndAreSavedToTheDevice()
        {
            // The global flag is saved and restored in the finally block, so setting it for this
            // test does not reach the tests that follow.
            var factory = Config.Firmware.Flags.SaveFactorySettings;
            try
            {
                var mouse = new PrimeBLE(serial: "PBLE00000408");
                var vm = Detect(mouse);

                vm.OpticsMouseSensitivity = 7;
                Assert.True(vm.ConfigurationDirty);
                vm.EdgeScrollSpeed = 3;
                vm.EdgeScrollInversion = true;
                vm.EndSwitchReduceContact = true;
                vm.SettingsClickSound = true;
                vm.SettingsMacMode = true;
                // The name goes ahead of the button programs.
                vm.SettingsDeviceName = "Desk";
                // The low-battery limit is a factory setting, written when the internal settings
                // ask for it.
                vm.SaveFactorySettings = true;
                vm.LowBatLimit = 3300;
                Command(vm, "Save");

                vm = Detect(mouse);
                Assert.Equal((7, 3, true, true, true, true), (vm.OpticsMouseSensitivity, vm.EdgeScrollSpeed, vm.EdgeScrollInversion, vm.EndSwitchReduceContact, vm.SettingsClickSound, vm.SettingsMacMode));
                Assert.Equal(3300, vm.LowBatLimit);
                Assert.Equal("Desk", vm.SettingsDeviceName);
                // Button 3 still holds DefaultEeprom's Ctrl C, so writing the device name ahead of
                // the button programs has not overwritten them.
                Assert.Equal(ButtonRepresentation.get_program_type_short_cut(HID.Modifier.LEFT_CTRL, HID.ScanCode.C), vm.GetAction(mt_button_names_t.mt_button_3));
            }
            finally
            {
                Config.Firmware.Flags.SaveFactorySettings = factory;
            }
        }

        [Fact]
        public void ReloadReplacesUnsavedChangesWithTheDevicesConfiguration()
        {
            var vm = Detect(new PrimeBLE(serial: "PBLE00000409"));
            // The device's configuration is taken before any change, as the value the reload
            // should bring back.
            var device = vm.MT.Configuration.Config;
            Button(vm, mt_button_names_t.mt_button_7).SetButtonFunction("Disabled");
            vm.SettingsClickSound = true;

            // Reload is called directly instead of through Command and is checked straight after,
            // so this test relies on it having finished when ProcessCommand returns.
            vm.ProcessCommand("Reload");

            Assert.Equal(device, vm.SelectedProfile.Configuration);
            Assert.False(vm.ConfigurationDirty);
        }

        [Fact]
        public void RestoreSavesTheDefaultConfigurationAfterTheQuestion()
        {
            var mouse = new PrimeBLE(serial: "PBLE00000410");
            var vm = Detect(mouse);
            Button(vm, mt_button_names_t.mt_button_7).SetButtonFunction("MediaButton Mute");
            vm.SettingsClickSound = true;
            // The changes are saved first so the device holds something different from the factory
            // image before the restore.
            Command(vm, "Save");

            Command(vm, "Restore", "y");

            vm = Detect(mouse);
            // Button 7 is back to DefaultEeprom's right click.
            Assert.Equal(API.MOUSE_BUTTONS_t.MOUSE_BUTTON_RIGHT, vm.GetAction(mt_button_names_t.mt_button_7).MouseButton);
            Assert.False(vm.SettingsClickSound);
            // The stored image must equal the factory image byte for byte, which depends on no
            // downloaded default file being present (see the next test).
            Assert.Equal(PrimeBLE.DefaultEeprom(), mouse.Eeprom);
        }

        [Fact]
        public void RestorePrefersADownloadedDefaultFile()
        {
            var mouse = new PrimeBLE(serial: "PBLE00000411");
            var vm = Detect(mouse);
            var downloaded = vm.MT.Configuration.Config;
            downloaded.buttons[mt_button_names_t.mt_button_7] = ButtonRepresentation.get_program_type_media_button(HID.MediaButton.VOLUME_MUTE);
            // The file name holds the product name, the revision 0x10 in hex and the 4.x firmware
            // of this mouse.
            var file = Config.Dir.Default + "/Prime BLE-rev10-ver4x.xml";
            FileIO.Write(file, downloaded);
            try
            {
                Command(vm, "Restore", "y");
            }
            finally
            {
                // The file is deleted even when the restore fails, because a leftover file would
                // be used in place of the factory image by the restore test above.
                FileIO.Delete(file);
            }

            Assert.Equal(downloaded, Detect(mouse).MT.Configuration.Config);
        }
    }
}
