using Xunit;

namespace Tests.WaferID
{
    // The wafer-ID editor (part 415's Program) started as the README starts it.
    public class WaferIDStartTests
    {
        // /help (and /?) prints the command line's options to the console and ends before any window is made.
        [Fact]
        public void HelpListsTheOptionsAndEndsBeforeTheWindow()
        {
            var (exitCode, output) = ProgramRunner.Run("WaferID", "/help");

            Assert.Equal(0, exitCode);
            Assert.Contains("WaferID.exe command line arguments", output);
            Assert.Contains("/onlinesaveprompt:true", output);
            Assert.Contains("sensor user password", output);
        }
    }
}
