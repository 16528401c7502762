using System;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Platform;
using Xunit;

namespace Tests.PcRuntime
{
    public class PcRuntimeTests
    {
        const string Exe = "Cognex.InSight.ViDi.PC.Runtime";

        // Starts the runtime on a terminal (it waits for keys), reads what it prints until it says it is started, lets the
        // test talk to it and then presses ESC. Mono's console drops keys that come before it has set the terminal up, so
        // ESC is pressed again every half second until the runtime ends.
        static async Task RunRuntime(Func<Task> whileRunning)
        {
            using (var runtime = ProgramRunner.Start(Exe, terminal: true))
            {
                try
                {
                    string line;
                    while ((line = runtime.StandardOutput.ReadLine()) != null && !line.Contains("Press ESC to quit."))
                    {
                    }
                    Assert.Equal("In-Sight ViDi PC started. Press ESC to quit.", line?.Trim());
                    await whileRunning();
                    for (int i = 0; i < 60 && !runtime.HasExited; i++)
                    {
                        runtime.StandardInput.Write("\u001b");
                        runtime.StandardInput.Flush();
                        runtime.WaitForExit(500);
                    }
                    Assert.True(runtime.WaitForExit(30000));
                    Assert.True(runtime.ExitCode == 0, "exit code " + runtime.ExitCode + ", then printed: " + runtime.StandardOutput.ReadToEnd());
                }
                finally
                {
                    if (!runtime.HasExited)
                    {
                        runtime.Kill();
                    }
                }
            }
        }

        static async Task<NamedPipe.Client> ConnectControllerChannel()
        {
            var client = new NamedPipe.Client("ControllerChannel");
            using (var cancel = new CancellationTokenSource(10000))
            {
                await client.Connect(cancel.Token);
            }
            return client;
        }

        [Fact]
        public async Task RuntimeStartsServesTheControllerStateAndEndsOnEsc()
        {
            InSightControllerState state = null;
            await RunRuntime(async () =>
            {
                using (var client = await ConnectControllerChannel())
                {
                    state = await NamedPipe.GetControllerState(client);
                }
            });
            Assert.NotNull(state);
            Assert.False(state.Enabled);
            Assert.False(state.IsRunning);
        }

        [Fact]
        public async Task UnknownRequestIsAnsweredWithAnError()
        {
            string answer = null;
            await RunRuntime(async () =>
            {
                using (var client = await ConnectControllerChannel())
                {
                    answer = await NamedPipe.SendToControllerService(client, "getNothing");
                }
            });
            Assert.Equal("ERROR", answer);
        }
    }
}
