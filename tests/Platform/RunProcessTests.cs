using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests.Platform
{
    public class RunProcessTests
    {
        // Part 070: a command whose output is larger than a pipe holds runs to its end, and its whole output comes back.
        [Fact]
        public void LongOutputIsReadAndTheCommandEnds()
        {
            var run = Task.Run(() =>
            {
                bool ok = Cognex.Platform.Network.RunProcess(new ProcessStartInfo("seq", "200000"), out string result, out string error);
                return (ok, result, error);
            });
            Assert.True(run.Wait(60000), "RunProcess did not return");
            Assert.True(run.Result.ok);
            Assert.EndsWith("\n199999\n200000\n", run.Result.result);
            Assert.Equal("", run.Result.error);
        }
    }
}
