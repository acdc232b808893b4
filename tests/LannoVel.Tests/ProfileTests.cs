/*
 * Exercises the device view model's profiles. Profiles are added, renamed, deleted and selected,
 * saved to the device and to a per-device XML file, and exported and imported through a file pick.
 * A legacy profile file is converted on the first detection, and an unreadable file falls back to
 * one default profile. FreshDetection deletes the profile file while nothing is connected, so each
 * test starts from the defaults. Picking runs a call on its own thread while answering its file
 * question.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using LannoVel.Model;
using LannoVel.Simulated;
using Xunit;

namespace LannoVel.Tests
{
    /// <summary>
    /// The profile bar and its dialogs as the Mac calls the device view model.
    /// </summary>
    public class ProfileTests
    {
        /// <summary>
        /// Runs a call off the main thread and answers its file pick as the example's stdin does.
        /// </summary>
        static void Picking(string path, Action call)
        {
            // The call waits for its path through Example.Target.answer, so it cannot run on the
            // thread that answers. The loop answers any pending question every 50 ms until the
            // thread ends.
            var t = new Thread(() => call());
            t.Start();
            while (!t.Join(50))
                Interlocked.Exchange(ref Example.Target.answer, null)?.SetResult(path);
        }

        static ViewModel.Device FreshDetection(SimulatedDevice device, string profileFile)
        {
            // The file is removed between the disconnect and the connect, so the detection finds
            // no saved profiles and builds a new collection.
            Host.Connect();
            FileIO.Delete(profileFile);
            Host.Connect(device);
            return Host.DeviceView;
        }

        /// <summary>
        /// One 1.x image as the old program stored it: settings from byte 32, signature from 512.
        /// Legacy profiles convert only on a 1.x-3.x configuration, so these tests use the Flexible.
        /// </summary>
        static void WriteLegacyFile(string path, string name)
        {
            // Take(96) keeps bytes 32 to 127 as the device settings, and the signature is every
            // byte from 512 to the end of the image.
            var image = LegacyMouse.DefaultEeprom();
            var legacy = new LegacyProfileCollection {
                new LegacyProfile { Name = name, Type = "Flexible", DeviceSettings = image.Skip(32).Take(96).ToArray(), Signature = image.Skip(512).ToArray() }
            };
            Host.Target.Write(path, legacy);
        }
        [Fact]
        public void AddedAndRenamedProfilesAreReadBackOnTheNextDetection()
        {
            var mouse = new PrimeBLE();
            var vm = FreshDetection(mouse, "Prime BLE.xml");
            var first = vm.SelectedProfile;
            // Right after detection, nothing needs saving.
            Assert.False(vm.NeedSaving);

            vm.AddProfile("Work");
            // Changing a setting on the new Work profile makes the view need saving; RenameProfile
            // then acts on that same selected profile.
            vm.SettingsMacMode = true;
            Assert.True(vm.NeedSaving);
            vm.RenameProfile("Office");
            vm.AddProfile("Spare");
            // Once the selected Spare is deleted, the shown profile has mac mode off. Selecting
            // index 1, the renamed Office, shows mac mode on again.
            vm.DeleteProfile();
            Assert.True(vm.ProfileCollectionDirty);
            Assert.False(vm.SettingsMacMode);
            vm.SelectedProfile = vm.ProfileCollection[1];
            Assert.True(vm.SettingsMacMode);
            // "Save": the selected profile to the device, then the profiles to disk.
            vm.SaveToDevice();
            vm.ProcessCommand("SaveProfiles");
            Assert.False(vm.NeedSaving);

            // Reconnecting rereads everything. The two profiles come back in order, and Office is
            // still selected with mac mode on. Its CRC is the device's EEPROM CRC written as eight
            // lowercase hex digits, and the collection equals what the file holds.
            Host.Connect();
            Host.Connect(mouse);
            var again = Host.DeviceView;

            Assert.Equal(new[] { first.Name, "Office" }, again.ProfileCollection.Select(p => p.Name));
            Assert.Same(again.ProfileCollection[1], again.SelectedProfile);
            Assert.True(again.SettingsMacMode);
            Assert.Equal($"{again.MT.Data.crc_eeprom:x08}", again.SelectedProfile.CRC);
            Assert.True(again.ProfileCollection == FileIO.Read<ProfileCollection>("Prime BLE.xml"));
        }

        [Fact]
        public void ExportedProfilesImportIntoAnotherDevicesCollection()
        {
            var file = Path.Combine(Host.DataDir, "exported.xml");
            var vm = FreshDetection(new PrimeBLE(), "Prime BLE.xml");
            vm.AddProfile("Travel");
            vm.SettingsMacMode = true;
            // Only the Travel profile at index 1 is exported, to the path given as the file pick's
            // answer.
            Picking(file, () => vm.ExportProfiles(new ProfileCollection { vm.ProfileCollection[1] }));

            // A second mouse with another serial starts with the same profile file deleted, so the
            // import lands in a fresh collection.
            var other = FreshDetection(new PrimeBLE(serial: "PBLE00000777"), "Prime BLE.xml");
            Picking(file, () => other.ImportProfiles().Wait());
            // Importing only fills ImportProfileCollection; each imported profile must be added by
            // hand, and it is then found saved as the second entry with mac mode still set.
            foreach (var p in other.ImportProfileCollection)
                other.AddProfile(p);

            Assert.Equal(new[] { "Travel" }, other.ImportProfileCollection.Select(p => p.Name));
            var saved = FileIO.Read<ProfileCollection>("Prime BLE.xml");
            Assert.Equal("Travel", saved[1].Name);
            Assert.True(saved[1].Configuration.flags.mac_mode);
        }

        [Fact]
        public void ALegacyProfileFileIsConvertedOnTheFirstDetection()
        {
            // The new-format file is removed and the legacy file written while nothing is
            // connected, so the legacy mouse's detection finds only the legacy file.
            Host.Connect();
            FileIO.Delete("Flexible.xml");
            WriteLegacyFile(FileIO.Path("profiles_flexible.xml"), "Old");
            try
            {
                Host.Connect(new LegacyMouse());
                var vm = Host.DeviceView;

                Assert.Equal("Old", vm.SelectedProfile.Name);
                Assert.Equal(Model.Device.Type.Flexible, vm.SelectedProfile.Type);
                Assert.Equal(new[] { "Old" }, FileIO.Read<ProfileCollection>("Flexible.xml").Select(p => p.Name));
            }
            finally
            {
                // The legacy file is deleted even when an assertion fails, so later detections do
                // not convert it again.
                FileIO.Delete("profiles_flexible.xml");
            }
        }

        [Fact]
        public void ALegacyFileIsImportedInTheOldFormat()
        {
            var file = Path.Combine(Host.DataDir, "legacy.xml");
            WriteLegacyFile(file, "Imported");
            var vm = FreshDetection(new LegacyMouse(), "Flexible.xml");

            // A file picked for import in the legacy format is converted too, and its profile's
            // configuration equals the selected profile's configuration.
            Picking(file, () => vm.ImportProfiles().Wait());

            Assert.Equal(new[] { "Imported" }, vm.ImportProfileCollection.Select(p => p.Name));
            Assert.True(vm.ImportProfileCollection[0].Configuration == vm.SelectedProfile.Configuration);
        }

        [Fact]
        public void AnUnreadableProfileFileGivesANewDefaultCollection()
        {
            Host.Connect();
            // Text that cannot be parsed as a profile collection is written while nothing is
            // connected.
            File.WriteAllText(FileIO.Path("Prime BLE.xml"), "not a profile file");

            Host.Connect(new PrimeBLE());

            var vm = Host.DeviceView;
            // The detection replaces the file: one profile, selected, and the file is rewritten
            // holding just that one.
            Assert.Single(vm.ProfileCollection);
            Assert.Same(vm.ProfileCollection[0], vm.SelectedProfile);
            Assert.Single(FileIO.Read<ProfileCollection>("Prime BLE.xml"));
        }
    }
}
