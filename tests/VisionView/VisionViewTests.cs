using System.Diagnostics;
using System.Threading;
using Xunit;

namespace Tests.VisionView
{
    // The display station's VisionView (part 452's CEProgram): its options and the single copy it keeps running.
    [Collection("Windows")]
    public class VisionViewTests
    {
        const string Exe = "VisionView";

        [Fact]
        public void HelpPrintsTheUsageAndStartsNothing()
        {
            foreach (string option in new[] { "-help", "-?", "-HELP" })
            {
                var (exitCode, output) = ProgramRunner.Run(Exe, option);
                Assert.Equal(0, exitCode);
                Assert.StartsWith("Usage: VisionView.exe [Options]\n", output.Replace("\r", ""));
                Assert.Contains("-bounds:x,y,w,h Designates the location and size of the window in pixels.", output);
                Assert.Contains("-windowed       Displays VisionView with a standard bordered window", output);
            }
        }

        [Fact]
        public void ASecondCopyLeavesTheRunningOneAndEnds()
        {
            // The running copy holds the named mutex "Cognex.VisionView" (the WinCEDevice stand-in's lock file); a second
            // start finds it, raises the first copy's window and ends at once without output.
            using (Process first = ProgramRunner.Start(Exe, "-nosplash -windowed -bounds:0,0,800,600"))
            {
                try
                {
                    Thread.Sleep(8000);
                    Assert.False(first.HasExited);
                    var (exitCode, output) = ProgramRunner.Run(Exe, "-nosplash", timeoutMs: 30000);
                    Assert.Equal(0, exitCode);
                    Assert.Equal("", output.Trim());
                    Assert.False(first.HasExited);
                }
                finally
                {
                    first.Kill();
                    first.WaitForExit();
                }
            }
        }
    }
}
