using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.CogNamerProvider.Common;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.CogNamerProviderClient
{
    public class CogNamerProviderClientTests
    {
        const string Exe = "CogNamerProviderClient";

        // The devices that the name service's network stand-in answers with: a reader on the loopback subnet, a sensor on
        // a remote subnet and a camera whose address fits no subnet.
        const string Devices = @"[
            {mac:'00:d0:24:01:02:03', type:1301, hostName:'reader1', ip:'127.0.0.21', mask:'255.0.0.0', model:'DM260', serial:'1A2B', firmware:'6.1.0'},
            {mac:'00:d0:24:0a:0b:0c', type:4354, hostName:'sensor1', ip:'10.9.8.7', mask:'255.255.0.0', password:'secret', firmware:'23.1.2'},
            {mac:'00:d0:24:11:22:33', type:65801, hostName:'cam1', ip:'192.168.99.5'}]";

        static string Send(string name, object parameters = null) => new Communication().ConvertObject(new Command { Name = name, Parameters = parameters });

        // Runs the provider on the commands, in a data folder of its own, and decodes its answers in order.
        static List<Message<JToken>> Answers(params string[] commands)
        {
            string home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(home);
            File.WriteAllText(Path.Combine(home, "devices.json"), Devices);
            var (exitCode, output) = ProgramRunner.Run(Exe, "", string.Concat(commands), environment: new[] { ("XDG_DATA_HOME", home), ("COGNAMER_DEVICES", Path.Combine(home, "devices.json")) });
            Assert.Equal(0, exitCode);
            var communication = new Communication();
            return output.Select(c => communication.ProcessMessageCharacter<Message<JToken>>(c)).Where(m => m != null).ToList();
        }

        static JToken Payload(List<Message<JToken>> answers, string type, int index = 0) => answers.Where(m => m.MessageType == type).ElementAt(index).Payload;

        [Fact]
        public void AnswersEachCommandItKnows()
        {
            var options = new { selectedLanguageId = "de", misconfiguredDiscovery = true, remoteSubnets = new[] { new { name = "lab", ipAddress = "10.9.0.0", mask = "255.255.0.0", enabled = true } } };
            var answers = Answers(
                Send("load-options"), Send("save-options", options), Send("load-options"),
                Send("save-filter", "DM"), Send("load-filter"), Send("save-chips-filter", "[\"DataMan\"]"), Send("load-chips-filter"),
                Send("load-theme-id"), Send("save-theme-id", "light"), Send("load-theme-id"), Send("get-locale"),
                Send("save-devices", new[] { new { id = "00:d0:24:01:02:03" } }), Send("load-devices"),
                Send("check-eula-accepted"), Send("accept-eula"), Send("check-eula-accepted"),
                Send("write-cache", new { ContentType = "icons", Id = "DM260", Content = "<svg/>" }), Send("read-cache", new { ContentType = "icons", Id = "DM260" }),
                Send("read-cache", new { ContentType = "icons", Id = "DM80" }),
                Send("refresh"), Send("send-flash", "00:d0:24:01:02:03"), Send("retrieve-pc-network-settings", "00:d0:24:01:02:03"),
                Send("set-network-settings", new { MacAddress = "00:d0:24:01:02:03", HostName = "reader2", IPAddress = "127.0.0.22", SubnetMask = "255.0.0.0", DefaultGateway = "0.0.0.0", DnsServer = "0.0.0.0", DomainName = "" }),
                Send("refresh"), Send("stop"));

            Assert.Equal("neverSaved", (string)Payload(answers, "options")["selectedLanguageId"]);
            Assert.Equal("10.9.0.0", (string)Payload(answers, "options", 1)["remoteSubnets"][0]["ipAddress"]);
            Assert.Equal("DM", (string)Payload(answers, "filter"));
            Assert.Equal("[\"DataMan\"]", (string)Payload(answers, "selectedChipsFilterItems"));
            Assert.Equal(new[] { "custom-dark", "light" }, answers.Where(m => m.MessageType == "themeId").Select(m => (string)m.Payload));
            Assert.Equal(2, ((string)Payload(answers, "locale")).Length);
            Assert.Equal("00:d0:24:01:02:03", (string)Payload(answers, "loadDevices")[0]["id"]);
            Assert.Equal(new[] { false, true }, answers.Where(m => m.MessageType == "eula-state").Select(m => (bool)m.Payload));
            Assert.Equal(new[] { "<svg/>", "not-found" }, answers.Where(m => m.MessageType == "cache-data").Select(m => (string)m.Payload["Content"]));
            Assert.Equal("unableToDetermineANetworkAdapterToCopy", (string)Payload(answers, "pc-network-settings-retrieved")["Error"]);
            Assert.Equal("", (string)Payload(answers, "network-settings-updated"));

            var devices = Payload(answers, "devices");
            Assert.Equal(new[] { "reader1", "sensor1", "cam1" }, devices.Select(d => (string)d["HostName"]));
            Assert.Equal(new[] { false, false, true }, devices.Select(d => (bool)d["IsMisconfigured"]));
            Assert.Equal("logicalSubnetMismatch", (string)devices[2]["MisconfiguredReason"]);
            Assert.Equal(new[] { "DM260", "ADV182", "InSight7000" }, devices.Select(d => (string)d["DefaultIcon"]));
            Assert.Equal("{\"Identify\":true,\"FactoryReset\":false,\"Connect\":true}", devices[0]["DefaultCapabilities"].ToString(Newtonsoft.Json.Formatting.None));
            Assert.Equal("255.255.0.0", (string)devices[1]["SubnetMask"]);
            Assert.False((bool)devices[1]["DefaultCapabilities"]["Identify"]);
            Assert.Equal(new[] { "reader2", "127.0.0.22" }, new[] { (string)Payload(answers, "devices", 1)[0]["HostName"], (string)Payload(answers, "devices", 1)[0]["IPAddress"] });
        }

        [Fact]
        public void UnknownCommandEndsTheProvider()
        {
            var answers = Answers(Send("get-locale"), Send("no-such-command"), Send("get-locale"));
            Assert.Single(answers);
        }

        [Fact]
        public void ErrorAnswers()
        {
            var answers = Answers(
                Send("write-cache", new { ContentType = "../../outside", Id = "x", Content = "y" }),
                Send("read-cache", new { ContentType = "../../outside", Id = "x" }),
                Send("refresh"),
                Send("set-network-settings", new { MacAddress = "00:d0:24:0a:0b:0c", UserName = "admin", Password = "wrong", HostName = "sensor1", IPAddress = "10.9.8.7", SubnetMask = "255.255.0.0", DefaultGateway = "0.0.0.0", DnsServer = "0.0.0.0" }),
                Send("set-network-settings", new { IPAddress = "127.0.0.99" }),
                Send("save-options", new { remoteSubnets = new[] { new { ipAddress = "not-an-address", mask = "255.0.0.0", enabled = true } } }),
                Send("stop"));
            Assert.Equal(new[] { "Write Cache", "UpdateCogNamerSettings" }, answers.Where(m => m.MessageType == "error").Select(m => (string)m.Payload));
            Assert.Equal("not-found", (string)Payload(answers, "cache-data")["Content"]);
            Assert.Equal(new[] { "The device answered InvalidPassword.", "Device was not found." }, answers.Where(m => m.MessageType == "network-settings-updated").Select(m => (string)m.Payload));
        }
    }
}
