using System.IO;
using Cognex.InSight.ViDi.LegacyEmulatorConfigurator.Services;
using Xunit;

namespace Tests.Platform
{
    public class EmulatorSettingsTests
    {
        // Part 070: the emulator configurator's settings read twice are not different; a changed port is.
        [Fact]
        public void SettingsDifferOnlyWhenAValueChanged()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var provider = new EmulatorSettingProvider();
            try
            {
                var current = provider.Read(path);
                var other = provider.Read(path);
                Assert.False(provider.IsDifferent(current, other));
                other.HttpPort = 8080;
                Assert.True(provider.IsDifferent(current, other));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
