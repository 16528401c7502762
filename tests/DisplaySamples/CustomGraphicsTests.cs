using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace Tests.DisplaySamples
{
    // Part 322's custom-graphics sample (CustomGraphics.exe) started from its Main; the camera is the InSightHost
    // stand-in on a loopback address, typed into the sample's own address box.
    [Collection("Windows")]
    public class CustomGraphicsTests
    {
        static Shown Connect(string host, string address, string password)
        {
            var camera = ProgramRunner.Start("InSightHost", host);
            try
            {
                ProgramRunner.WaitForPort(address, 1069);
                return SampleWindow.Start("CustomGraphics", "CustomGraphics.Form1",
                    new Dictionary<string, string> { { "txtIPAddress", address }, { "txtUsername", "admin" }, { "txtPassword", password } }, "btnConnect");
            }
            finally
            {
                if (!camera.HasExited) camera.Kill();
            }
        }

        [Fact]
        public void WindowOpensWithTheDisplayAndOnlyConnectEnabled()
        {
            Shown shown = SampleWindow.Start("CustomGraphics", "CustomGraphics.Form1");
            Assert.Equal("SolmetorInSightDisplay Custom Graphics Sample", shown.Title);
            Assert.True(shown.HasDisplay);
            Assert.False(shown.Connected);
            Assert.True(shown.Enabled["btnConnect"]);
            Assert.False(shown.Enabled["btnDisconnect"]);
        }

        [Fact]
        public void ConnectWithUserAndPasswordShowsTheCameraConnected()
        {
            Shown shown = Connect("-a 127.0.0.51 -n camera51 -p secret", "127.0.0.51", "secret");
            Assert.Null(shown.ConnectError);
            Assert.True(shown.Connected);
            Assert.False(shown.Enabled["btnConnect"]);
            Assert.True(shown.Enabled["btnDisconnect"]);
        }

        [Fact]
        public void WrongPasswordIsRefusedAndTheWindowStaysUnconnected()
        {
            Shown shown = Connect("-a 127.0.0.52 -n camera52 -p secret", "127.0.0.52", "wrong");
            Assert.Equal("SolmetorInvalidLogonException", shown.ConnectError);
            Assert.False(shown.Connected);
            Assert.True(shown.Enabled["btnConnect"]);
            Assert.False(shown.Enabled["btnDisconnect"]);
        }
    }
}
