using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Platform;
using Newtonsoft.Json.Linq;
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

        // The web services' template config.json shipped beside the exe goes into the runtime's data folder first, as the
        // README says. As part 070's platform does, the client gets the controller's configuration and puts it back before
        // enabling, which starts the software controller (the InSightOverlordService stand-in) with it; the port registry
        // then answers its controller ports, and disabling stops it.
        [Fact]
        public async Task EnableRunsTheSoftwareControllerWithItsPortsAndDisableStopsIt()
        {
            string file = Path.Combine(PlatformConfiguration.DataFolderPath, "configs", "config.json");
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configs", "config.json"), file, true);
            InSightControllerState enabled = null, disabled = null;
            string[] configured = null, registered = null;
            try
            {
                await RunRuntime(async () =>
                {
                    using (var client = await ConnectControllerChannel())
                    {
                        string Data(string answer) => (string)JObject.Parse(answer)["Data"];
                        string config = Data(await NamedPipe.SendToControllerService(client, "getOverlordConfig"));
                        configured = JObject.Parse(config)["portRegistry"]
                            .Cast<JProperty>().Select(p => p.Name.Replace("controller.", "") + "=" + p.Value).ToArray();
                        await NamedPipe.SendToControllerService(client, "putOverlordConfig", config);
                        enabled = await NamedPipe.SetControllerState(client, true);
                        registered = JArray.Parse(Data(await NamedPipe.SendToControllerService(client, "getPorts")))
                            .Select(p => p["Id"] + "=" + p["Port"]).ToArray();
                        disabled = await NamedPipe.SetControllerState(client, false);
                    }
                });
            }
            finally
            {
                if (saved == null) File.Delete(file); else File.WriteAllText(file, saved);
            }
            Assert.True(enabled.Enabled);
            Assert.True(enabled.IsRunning);
            Assert.All(enabled.ProcessStatuses, p => Assert.Equal("RUNNING", p.State));
            Assert.NotEmpty(configured);
            Assert.Equal(configured, registered);
            Assert.False(disabled.Enabled);
            Assert.False(disabled.IsRunning);
        }
    }
}
