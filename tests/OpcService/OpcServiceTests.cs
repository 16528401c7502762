using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Cognex.InSight.Opc.Server;
using Xunit;

namespace Tests.OpcService
{
    public class OpcServiceTests
    {
        // /start runs the service in the console: the OPC server's toolkit (the OPCAutomation stand-in's WtOPCSvr) refuses
        // the authorization that turns its demo timer off, a licence, so the server is never made: the service's event log
        // (Mono's local event log, MONO_EVENTLOG_TYPE) tells the general fault, no configuration is read and the service
        // keeps running without a server.
        [Fact]
        public void StartStopsAtTheToolkitsRefusedActivation()
        {
            string log = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var info = new ProcessStartInfo("mono", "\"" + ProgramRunner.Exe("OpcService") + "\" /start")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            };
            info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + log;
            using (var service = Process.Start(info))
            {
                try
                {
                    string entries = "";
                    for (int i = 0; i < 120 && !entries.Contains("General Server Fault"); i++)
                    {
                        Thread.Sleep(250);
                        if (Directory.Exists(log))
                            entries = string.Join("\n", Directory.GetFiles(log, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText));
                    }
                    Assert.Contains("Source: OpcService", entries);
                    Assert.Contains("General Server Fault: Unable to activate DLL", entries);
                    Assert.DoesNotContain("OPC Server Started", entries);
                    Assert.False(service.HasExited);
                }
                finally
                {
                    service.Kill();
                }
            }
        }

        // /startupmode writes the service's start type into its registry key (Mono keeps the registry as folders under
        // MONO_REGISTRY_PATH): "manual" is 3.
        static (int ExitCode, string Output, string Key) StartupMode(string mode)
        {
            string registry = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string key = Path.Combine(registry, "LocalMachine/system/currentcontrolset/services/cognex.insight.opcserver");
            Directory.CreateDirectory(key);
            var (code, output) = ProgramRunner.Run("OpcService", "/startupmode " + mode, environment: new[] { ("MONO_REGISTRY_PATH", registry) });
            return (code, output, key);
        }

        [Fact]
        public void StartupModeSetsTheServicesStartType()
        {
            var (code, _, key) = StartupMode("manual");
            Assert.Equal(0, code);
            Assert.Contains("<value name=\"Start\"\ntype=\"int\">3</value>", File.ReadAllText(Path.Combine(key, "values.xml")).Replace("\r", ""));
        }

        // A word other than automatic, manual or disabled leaves the key as it is and still ends with 0.
        [Fact]
        public void UnknownStartupModeChangesNothing()
        {
            var (code, _, key) = StartupMode("sometimes");
            Assert.Equal(0, code);
            Assert.False(File.Exists(Path.Combine(key, "values.xml")));
        }

        // There is no service control manager here: /startservice reports the error and ends with 1.
        [Fact]
        public void StartServiceWithoutServiceControlManagerFails()
        {
            var (code, output) = ProgramRunner.Run("OpcService", "/startservice");
            Assert.Equal(1, code);
            Assert.Contains("An error occurred while starting the service:", output);
        }

        // Nor is there an installer: /install and /uninstall report the error and end with 1.
        [Theory]
        [InlineData("/install", "installing")]
        [InlineData("/uninstall", "uninstalling")]
        public void InstallWithoutInstallerFails(string command, string step)
        {
            var (code, output) = ProgramRunner.Run("OpcService", command);
            Assert.Equal(1, code);
            Assert.Contains("An error occurred while " + step + " the service:", output);
        }
        // The OPC server's channel client (part 255) on a camera's OPC channel (the InSightHost stand-in on a loopback
        // address), as the configuration's tag browser makes it: it logs on, and its parser reports each cell the camera
        // names as an OPC tag, with the cell and its value.
        static Process Camera(string address, string arguments)
        {
            var host = ProgramRunner.Start("InSightHost", "-a " + address + " -n camera " + arguments);
            host.StandardOutput.ReadLine();   // its first line once it listens
            return host;
        }

        [Fact]
        public void ChannelClientReadsTheCamerasTagsAndValues()
        {
            var host = Camera("127.0.0.71", "-j inspect.job -c A0=Ready -c C3=Part -o Status=A0 -o PartName=C3");
            var tags = new ConcurrentDictionary<string, IItem>();
            var parser = new OpcParser();
            parser.CycleParsed += (sender, e) => { if (e.Item != null) tags[e.Item.Name] = e.Item; };
            IOpcChannelClient client = null;
            try
            {
                client = OpcClient.OpcChannelClient("camera", new InSightConnection("", IPAddress.Parse("127.0.0.71"), "admin", "", 50000, false), null, parser);
                client.Connect();
                for (int i = 0; i < 80 && tags.Count < 2; i++)
                    Thread.Sleep(250);
                Assert.True(client.IsConnected);
                Assert.Equal(new[] { "PartName", "Status" }, tags.Keys.OrderBy(n => n).ToArray());
                Assert.Equal("A0", tags["Status"].CellName);
                Assert.Equal("Ready", tags["Status"].Value);
                Assert.Equal("Part", tags["PartName"].Value);
            }
            finally
            {
                client?.Disconnect();
                host.Kill();
            }
        }

        // A camera's packet starts with an XML declaration: the connection reads the packet from its first element to that
        // element's closing tag.
        [Fact]
        public void APacketAfterAnXmlDeclarationIsRead()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var connection = new InSightConnection("", IPAddress.Loopback, "admin", "", ((IPEndPoint)listener.LocalEndpoint).Port, false);
            try
            {
                connection.Open();
                using (var camera = listener.AcceptTcpClient())
                {
                    byte[] packet = Encoding.ASCII.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><Cognex><Response Cmd=\"get_status\"/></Cognex>");
                    camera.GetStream().Write(packet, 0, packet.Length);
                    camera.Client.Shutdown(SocketShutdown.Send);
                    var reader = connection.GetNextPacket();
                    Assert.NotNull(reader);
                    reader.MoveToContent();
                    Assert.Equal("Cognex", reader.Name);
                }
            }
            finally
            {
                connection.Dispose();
                listener.Stop();
            }
        }

        // A camera whose administrator has a password refuses the channel's log-on: the client's state says so.
        [Fact]
        public void ChannelClientWithAWrongPasswordIsRefused()
        {
            var host = Camera("127.0.0.72", "-p secret -c A0=Ready -o Status=A0");
            IOpcChannelClient client = null;
            try
            {
                client = OpcClient.OpcChannelClient("camera", new InSightConnection("", IPAddress.Parse("127.0.0.72"), "admin", "", 50000, false), null, new OpcParser());
                var refused = new ManualResetEvent(false);
                client.StateChanged += (sender, e) => { if (e.State == OpcClientState.IncorrectLogin) refused.Set(); };
                client.Connect();
                Assert.True(refused.WaitOne(20000));
            }
            finally
            {
                client?.Disconnect();
                host.Kill();
            }
        }
    }
}
