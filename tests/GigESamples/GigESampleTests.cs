using Xunit;

namespace Tests.GigESamples
{
    public class GigESampleTests
    {
        // Parts 386 and 447: with no GigE camera installed (the library's CogFrameGrabberGigEs lists none without the
        // engine) each sample says so and waits for a key before it ends.
        [Theory]
        [InlineData("TriggerEx")]
        [InlineData("GigEGrabEx")]
        public void WithoutACameraItSaysSoAndEndsOnAKey(string exe)
        {
            using (var sample = ProgramRunner.Start(exe, terminal: true))
            {
                string output = "", line;
                while ((line = sample.StandardOutput.ReadLine()) != null && !line.Contains("Press any key to exit."))
                {
                    output += line + "\n";
                }
                Assert.Contains("Exception thrown Cannot find any GigE camera", output);
                sample.StandardInput.Write("x");
                sample.StandardInput.Close();
                sample.StandardOutput.ReadToEnd();
                Assert.True(sample.WaitForExit(30000));
            }
        }
    }
}
