using System.Linq;
using System.Net;
using System.Threading;
using Cognex.Explorer.InSight;
using Cognex.InSight.Internal;
using Xunit;

namespace Tests.CameraHost
{
    public class CameraHostTests
    {
        // A camera on this machine's loopback (the InSightHost stand-in) is found by the explorer's In-Sight plug-in
        // through the network monitor's name service, and its status view's client reads the camera's machine status.
        [Fact]
        public void ExplorerFindsACameraOnTheLoopbackAndReadsItsStatus()
        {
            var host = ProgramRunner.Start("InSightHost", "-a 127.0.0.23 -n camera23");
            try
            {
                var enumerator = SolmetorInSightPlugin.Enumerator;
                SolmetorInSightSensor sensor = null;
                for (int i = 0; i < 60 && sensor == null; i++)
                {
                    Thread.Sleep(250);
                    enumerator.Refresh();
                    sensor = enumerator.GetSensorList().OfType<SolmetorInSightSensor>().FirstOrDefault(s => s.Host.Name == "camera23");
                }
                Assert.NotNull(sensor);
                Assert.Equal(IPAddress.Parse("127.0.0.23"), sensor.Host.IPAddress);

                var client = new SolmetorMachineStatusClient();
                client.Connect(sensor.Host.IPAddress);
                var status = client.GetStatusBuffer(0);
                Assert.Equal("camera23", status.HostName);
                Assert.False(status.Online);
                client.Disconnect();
            }
            finally
            {
                host.Kill();
            }
        }
    }
}
