using System.Diagnostics;
using System.Threading;
using Cognex.Platform;
using Xunit;

namespace Tests.PcRuntime
{
    public class PcRuntimeTests
    {
        const string Exe = "Cognex.InSight.ViDi.PC.Runtime";

        // Starts the runtime on a terminal (it waits for keys) and reads what it prints until it says it is started.
        static Process StartRuntime()
        {
            var runtime = ProgramRunner.Start(Exe, terminal: true);
            string line;
            while ((line = runtime.StandardOutput.ReadLine()) != null && !line.Contains("Press ESC to quit."))
            {
            }
            Assert.Equal("In-Sight ViDi PC started. Press ESC to quit.", line?.Trim());
            return runtime;
        }

        static NamedPipe.Client ConnectControllerChannel()
        {
            var client = new NamedPipe.Client("ControllerChannel");
            using (var cancel = new CancellationTokenSource(10000))
            {
                client.Connect(cancel.Token).Wait();
            }
            return client;
        }

        static void PressEsc(Process runtime)
        {
            runtime.StandardInput.Write("\u001b");
            runtime.StandardInput.Flush();
            Assert.True(runtime.WaitForExit(30000));
            Assert.Equal(0, runtime.ExitCode);
        }

        [Fact]
        public void RuntimeStartsServesTheControllerStateAndEndsOnEsc()
        {
            using (var runtime = StartRuntime())
            {
                InSightControllerState state;
                using (var client = ConnectControllerChannel())
                {
                    state = NamedPipe.GetControllerState(client).Result;
                }
                Assert.NotNull(state);
                Assert.False(state.Enabled);
                Assert.False(state.IsRunning);
                PressEsc(runtime);
            }
        }

        [Fact]
        public void UnknownRequestIsAnsweredWithAnError()
        {
            using (var runtime = StartRuntime())
            {
                using (var client = ConnectControllerChannel())
                {
                    Assert.Equal("ERROR", NamedPipe.SendToControllerService(client, "getNothing").Result);
                }
                PressEsc(runtime);
            }
        }

        [Fact]
        public void SecondCopyEndsAtOnce()
        {
            using (var runtime = StartRuntime())
            {
                Assert.Equal(255, ProgramRunner.Run(Exe, "", timeoutMs: 30000).ExitCode);
                PressEsc(runtime);
            }
        }
    }
}
