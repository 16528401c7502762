using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Xunit;

namespace Tests.NetworkConfiguration
{
    // nmcui changes an adapter through netsh; the netsh stand-in beside the tests (first on PATH) prints what it is asked
    // to set and changes nothing.
    public class NetworkConfigurationTests
    {
        static (int ExitCode, string Output) Run(string arguments)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            return ProgramRunner.Run("nmcui", arguments, environment: new[] { ("PATH", path) });
        }

        [Fact]
        public void KnownAdapterIsAskedForDhcp()
        {
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces().First(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            var (code, output) = Run("SetDHCP " + adapter.GetPhysicalAddress().ToString().ToLowerInvariant());
            Assert.Equal(0, code);
            Assert.Equal("netsh: interface ip set address name=" + adapter.Name + " source=dhcp", output.Trim());
        }

        [Fact]
        public void UnknownAdapterExitsWithMinusOneAndAsksNothing()
        {
            var (code, output) = Run("SetDHCP 0A0B0C0D0E0F");
            Assert.Equal(255, code);
            Assert.Equal("", output.Trim());
        }
    }
}
