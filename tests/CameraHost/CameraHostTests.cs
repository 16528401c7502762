using System.IO;
using System.Linq;
using System.Text;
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
        static SolmetorInSightSensor Find(string name)
        {
            var enumerator = SolmetorInSightPlugin.Enumerator;
            SolmetorInSightSensor sensor = null;
            for (int i = 0; i < 60 && sensor == null; i++)
            {
                Thread.Sleep(250);
                enumerator.Refresh();
                sensor = enumerator.GetSensorList().OfType<SolmetorInSightSensor>().FirstOrDefault(s => s.Host.Name == name);
            }
            Assert.NotNull(sensor);
            return sensor;
        }

        [Fact]
        public void ExplorerFindsACameraOnTheLoopbackAndReadsItsStatus()
        {
            var host = ProgramRunner.Start("InSightHost", "-a 127.0.0.23 -n camera23");
            try
            {
                var sensor = Find("camera23");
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

        // The explorer's file view of a camera: a job written to it is listed under the view's filter, read back and
        // renamed, over the camera's FTP service.
        [Fact]
        public void ExplorerWritesListsReadsAndRenamesACamerasJobFiles()
        {
            string store = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var host = ProgramRunner.Start("InSightHost", "-a 127.0.0.24 -n camera24 -d " + store);
            try
            {
                var sensor = Find("camera24");
                sensor.WriteFile(null, "/inspect.job", new MemoryStream(Encoding.ASCII.GetBytes("job")));
                sensor.WriteFile(null, "/notes.txt", new MemoryStream(Encoding.ASCII.GetBytes("text")));
                sensor.MoveFile(null, "/inspect.job", "/renamed.job");
                Assert.Equal(new[] { "renamed.job" }, sensor.ListFiles(null, "/", "*.job").Select(f => f.DisplayName).ToArray());
                var read = sensor.ReadFile(null, "/renamed.job");
                read.Position = 0;
                Assert.Equal("job", new StreamReader(read).ReadToEnd());
            }
            finally
            {
                host.Kill();
            }
        }
    }
}
