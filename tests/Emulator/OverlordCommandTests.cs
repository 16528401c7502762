using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests.Emulator
{
    // The emulators start each process of their overlord configuration from a command line, which parts 030 (the vision
    // controller's emulator) and 065 (the camera's emulator) parse into the command and its arguments.
    public class OverlordCommandTests
    {
        // A space before the '=' of an argument: the parse ends, with the key before the space as an argument.
        [Fact]
        public void ASpaceBeforeTheEqualsSignEndsTheParse()
        {
            var controller = Task.Run(() => Cognex.Controller.Emulator.Overlord.OverlordCommand.Parse("overlord x =1"));
            var camera = Task.Run(() => Cognex.InSight.Emulator.OverlordCommand.Parse("overlord x =1"));
            Assert.True(controller.Wait(5000), "the controller emulator's parse did not end");
            Assert.True(camera.Wait(5000), "the camera emulator's parse did not end");
            Assert.Equal("x", controller.Result.Arguments.First().ArgumentKey);
            Assert.Equal("x", camera.Result.Arguments.First().ArgumentKey);
        }

        // The web services' default command: a flag without a value followed by another flag keeps both as flags.
        [Fact]
        public void AFlagFollowedByAFlagTakesNoValue()
        {
            var controller = new Cognex.Controller.Emulator.Overlord.OverlordConfigComponentDefaults().WebServiceConfig.ParsedCommand.Arguments;
            var camera = new Cognex.InSight.Emulator.OverlordConfigComponentDefaults().WebServiceConfig.ParsedCommand.Arguments;
            Assert.Equal(new[] { "--http-server", "--ftp-server", "--portRegistry" }, controller.Select(a => a.ArgumentKey));
            Assert.Equal("$portRegistryInfo.port$", controller["--portRegistry"].Value);
            Assert.Equal(new[] { "--http-server", "--ftp-server" }, camera.Select(a => a.ArgumentKey));
            Assert.Equal(string.Empty, camera["--http-server"].Value);
        }
    }
}
