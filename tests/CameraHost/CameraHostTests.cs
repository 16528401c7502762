using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Cognex.Explorer.InSight;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Xunit;

namespace Tests.CameraHost
{
    public class CameraHostTests
    {
        // Starts a camera (the InSightHost stand-in) on a loopback address, with its files in a folder of its own, and
        // waits until the explorer's In-Sight plug-in lists it (through the network monitor's name service).
        static SolmetorInSightSensor Start(string address, string name, string arguments, out System.Diagnostics.Process host, params string[] files)
        {
            string store = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(store);
            foreach (string file in files)
                File.WriteAllText(Path.Combine(store, file), file);
            host = ProgramRunner.Start("InSightHost", "-a " + address + " -n " + name + " -d " + store + " " + arguments);
            var enumerator = SolmetorInSightPlugin.Enumerator;
            SolmetorInSightSensor sensor = null;
            for (int i = 0; i < 60 && sensor == null; i++)
            {
                Thread.Sleep(250);
                enumerator.Refresh();
                sensor = enumerator.GetSensorList().OfType<SolmetorInSightSensor>().FirstOrDefault(s => s.Host.Name == name);
            }
            Assert.NotNull(sensor);
            Assert.Equal(IPAddress.Parse(address), sensor.Host.IPAddress);
            return sensor;
        }

        // The network tree lists the camera and, when its node opens, the camera's files.
        [Fact]
        public void NetworkTreeListsACameraOnTheLoopbackAndItsFiles()
        {
            var sensor = Start("127.0.0.23", "camera23", "", out var host, "inspect.job", "notes.txt");
            try
            {
                Assert.Equal(new[] { "inspect.job", "notes.txt" }, sensor.ListFiles(null, string.Empty, string.Empty).Select(f => f.DisplayName).OrderBy(n => n).ToArray());
            }
            finally
            {
                host.Kill();
            }
        }

        // A camera whose administrator has a password refuses the explorer's default login: the tree gets the refusal.
        [Fact]
        public void CameraThatRefusesTheLoginGivesTheError()
        {
            var sensor = Start("127.0.0.24", "camera24", "-p secret", out var host, "inspect.job");
            try
            {
                var error = Assert.Throws<SolmetorInvalidLogonException>(() => sensor.ListFiles(null, string.Empty, string.Empty));
                Assert.False(string.IsNullOrEmpty(error.Message));
            }
            finally
            {
                host.Kill();
            }
        }

        // Connects the camera core to a listed camera the way the display's connection does (asynchronously, the
        // result through ConnectCompleted); returns the connect's error, if any.
        static Exception Connect(SolmetorInSight insight, SolmetorInSightSensor sensor, string password)
        {
            Exception error = null;
            var done = new ManualResetEvent(false);
            insight.ConnectCompleted += (sender, e) => { error = e.Exception; done.Set(); };
            insight.Connect(sensor.Host.IPAddressString, "admin", password, false, true);
            Assert.True(done.WaitOne(60000));
            return error;
        }

        // Connecting to a listed camera brings its job, the cells of its sheet and its state, which the job view shows.
        [Fact]
        public void ConnectingToACameraReadsItsJobAndSheet()
        {
            var sensor = Start("127.0.0.26", "camera26", "-j inspect.job -c A0=Ready -c C3=Part", out var host);
            var insight = new SolmetorInSight();
            try
            {
                Assert.Null(Connect(insight, sensor, ""));
                Assert.Equal(SolmetorInSightState.Offline, insight.State);
                Assert.Equal("inspect.job", insight.JobInfo.ActiveJobFile);
                Assert.Equal("Ready", insight.Results.Cells["A0"].ToString());
                Assert.Equal("\"Part\"", insight.Results.Cells["C3"].Expression);
            }
            finally
            {
                insight.Disconnect();
                host.Kill();
            }
        }

        // The job view's online switch puts the camera online, and the camera's status then says so.
        [Fact]
        public void ConnectedCameraGoesOnline()
        {
            var sensor = Start("127.0.0.28", "camera28", "-j inspect.job", out var host);
            var insight = new SolmetorInSight();
            try
            {
                Assert.Null(Connect(insight, sensor, ""));
                insight.SoftOnline = true;
                Assert.Equal(SolmetorInSightState.Online, insight.State);
            }
            finally
            {
                insight.Disconnect();
                host.Kill();
            }
        }

        // The camera's own log-on (not its FTP server) refuses a wrong password, and the connect reports it.
        [Fact]
        public void ConnectingWithAWrongPasswordIsRefused()
        {
            var sensor = Start("127.0.0.27", "camera27", "-p secret", out var host);
            try
            {
                Assert.IsType<SolmetorInvalidLogonException>(Connect(new SolmetorInSight(), sensor, "wrong"));
            }
            finally
            {
                host.Kill();
            }
        }

        // Where no camera listens, the connect ends with the network error and the core's own text for it (read from
        // the core's strings by the library's assembly name).
        [Fact]
        public void ConnectingWhereNoCameraListensGivesTheNetworkError()
        {
            var error = Assert.Throws<SolmetorNetworkException>(() => new SolmetorInSight().Connect("127.0.0.29", "admin", "", false, false));
            Assert.Equal("Connect failed", error.Message);
        }

        // The status view reads the camera's machine status through the status client.
        [Fact]
        public void StatusViewReadsTheCamerasMachineStatus()
        {
            var sensor = Start("127.0.0.25", "camera25", "", out var host);
            try
            {
                var client = new SolmetorMachineStatusClient();
                client.Connect(sensor.Host.IPAddress);
                var status = client.GetStatusBuffer(0);
                Assert.Equal("camera25", status.HostName);
                Assert.False(status.Online);
                // The camera's log stamps are read the same whatever the view's culture.
                var culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    Assert.InRange(client.GetDiagnosticLog()[0].TimeStamp, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(1));
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
                client.Disconnect();
            }
            finally
            {
                host.Kill();
            }
        }
    }
}
