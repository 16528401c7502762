using System.IO;
using System.Linq;
using Cognex.Platform;
using Xunit;

namespace Tests.Platform
{
    public class PlatformConfigurationTests
    {
        // Part 070: a saved configuration without operation modes gets the default modes, each with the licensed
        // number of cameras; only the colour modes' cameras run with --color, as the platform loads it (its default
        // mode the colour emulation).
        [Fact]
        public void DefaultModesFollowTheLicensedCamerasAndEachModesColour()
        {
            string file = PlatformConfiguration.FilePath;
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "{\"HttpPort\":80}");
            PlatformConfiguration configuration;
            try
            {
                configuration = PlatformConfiguration.Load(false, 2, PlatformMode.ViDiPcEmulationColor);
            }
            finally
            {
                if (saved == null) File.Delete(file); else File.WriteAllText(file, saved);
            }

            var mono = configuration.OperationModes.Single(m => m.PlatformMode == PlatformMode.ViDiPcEmulation);
            var colour = configuration.OperationModes.Single(m => m.PlatformMode == PlatformMode.ViDiPcEmulationColor);
            Assert.Equal(2, mono.EmulationSettings.Count);
            Assert.All(mono.EmulationSettings, c => Assert.Equal("", c.Arguments));
            Assert.Equal(2, colour.EmulationSettings.Count);
            Assert.All(colour.EmulationSettings, c => Assert.Equal("--color", c.Arguments));
        }
    }
}
