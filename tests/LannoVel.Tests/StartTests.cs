/*
 * Checks that Application.Initialize applies the flags it knows (download off, downgrade allowed,
 * and a hardware id read as hex, so /hw:1a gives 0x1a) and returns the arguments it does not
 * recognize.
 */
using System.Linq;
using LannoVel.Config;
using Xunit;

namespace LannoVel.Tests
{
    public class StartTests
    {
        [Fact]
        public void KnownFlagsSetTheirSettingsAndUnknownArgumentsComeBack()
        {
            var rest = Application.Initialize(new[] { "/no-download", "/allow-downgrade", "/hw:1a", "file.xml" });

            Assert.False(LannoVel.Config.Firmware.Flags.DownloadFirmware);
            Assert.True(LannoVel.Config.Device.Upgrade.Flags.AllowDowngrade);
            Assert.Equal(0x1a, LannoVel.Config.Device.HwID);
            Assert.Equal(new[] { "file.xml" }, rest.ToArray());
        }
    }
}
