using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace Tests.DisplaySamples
{
    // Part 107's display-control sample (DisplayControl.exe) started from its Main; the camera is the InSightHost
    // stand-in on a loopback address, typed into the sample's own address box.
    [Collection("Windows")]
    public class DisplayControlTests
    {
        static Shown Connect(string host, string address, string password)
        {
            var camera = ProgramRunner.Start("InSightHost", host);
            try
            {
                ProgramRunner.WaitForPort(address, 1069);
                return SampleWindow.Start("DisplayControl", "DisplayControl.Program",
                    new Dictionary<string, string> { { "txtAddress", address }, { "txtUserName", "admin" }, { "txtPassword", password } }, "cmdConnect");
            }
            finally
            {
                if (!camera.HasExited) camera.Kill();
            }
        }

        [Fact]
        public void WindowOpensWithTheDisplayUnconnected()
        {
            Shown shown = SampleWindow.Start("DisplayControl", "DisplayControl.Program");
            Assert.Equal("Display Control Sample", shown.Title);
            Assert.True(shown.HasDisplay);
            Assert.False(shown.Connected);
            Assert.Equal("&Connect", shown.Texts["cmdConnect"]);
            Assert.False(shown.Enabled["ReadButton"]);
        }

        [Fact]
        public void ConnectWithUserAndPasswordShowsTheCameraConnected()
        {
            Shown shown = Connect("-a 127.0.0.53 -n camera53 -p secret", "127.0.0.53", "secret");
            Assert.Null(shown.ConnectError);
            Assert.True(shown.Connected);
            Assert.Equal("Dis&connect", shown.Texts["cmdConnect"]);
            Assert.True(shown.Enabled["cmdConnect"]);
            Assert.Equal("Normal", shown.Texts["lblState"]);
        }

        [Fact]
        public void WrongPasswordIsRefusedAndItsErrorShowsOnTheStatusBar()
        {
            Shown shown = Connect("-a 127.0.0.54 -n camera54 -p secret", "127.0.0.54", "wrong");
            Assert.Equal("SolmetorInvalidLogonException", shown.ConnectError);
            Assert.False(shown.Connected);
            Assert.Equal("&Connect", shown.Texts["cmdConnect"]);
            Assert.False(string.IsNullOrEmpty(shown.Texts["lblStatus"]));
            Assert.Equal(shown.Status, shown.Texts["lblStatus"]);
        }

        [Fact]
        public void AFailedConnectLeavesTheConnectButtonEnabledForARetry()
        {
            Shown shown = Connect("-a 127.0.0.57 -n camera57 -p secret", "127.0.0.57", "wrong");
            Assert.False(shown.Connected);
            Assert.True(shown.Enabled["cmdConnect"]);
        }
    }
}
