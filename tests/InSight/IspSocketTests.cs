using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Xunit;

namespace Tests.InSight
{
    // Parts 014 and 075: the sensor socket's receive thread, when the sensor closes the connection.
    public class IspSocketTests
    {
        // A sensor on the given loopback address that takes one log-on (4 bytes, then the 176-byte log-on packet),
        // accepts it (status UseConnect2) and closes the connection.
        static Task SensorThatClosesAfterTheLogOn(TcpListener listener)
        {
            return Task.Run(() =>
            {
                using (Socket client = listener.AcceptSocket())
                {
                    var logon = new byte[180];
                    for (int read = 0; read < logon.Length; )
                        read += client.Receive(logon, read, logon.Length - read, SocketFlags.None);
                    var complete = new byte[176];
                    complete[171] = 0x80;
                    client.Send(complete);
                    client.Shutdown(SocketShutdown.Send);
                }
            });
        }

        // The core's socket reports the lost connection (SocketTimeout) instead of spinning on the closed socket.
        [Fact]
        public void ClosedConnectionIsReportedAsLost()
        {
            var address = IPAddress.Parse("127.0.0.41");
            var listener = new TcpListener(address, 1069);
            listener.Start();
            var socket = new IspSocket();
            try
            {
                var sensor = SensorThatClosesAfterTheLogOn(listener);
                Assert.True(socket.Connect(address, "admin", "", false, SolmetorInSightLanguage.English, SolmetorEasyBuilderConnectionMode.Disabled, false));
                sensor.Wait();
                var lost = new ManualResetEvent(false);
                socket.SocketTimeout += (sender, e) => lost.Set();
                socket.StartAsyncIsp(new ManualResetEvent(true));
                Assert.True(lost.WaitOne(5000));
            }
            finally
            {
                socket.Dispose();
                listener.Stop();
            }
        }

        // The launcher SDK's socket (internal) does the same.
        [Fact]
        public void LauncherSocketReportsAClosedConnectionAsLost()
        {
            var address = IPAddress.Parse("127.0.0.42");
            var listener = new TcpListener(address, 1069);
            listener.Start();
            var type = typeof(Cognex.Launcher.Sdk.CognexLanguage).Assembly.GetType("Cognex.Launcher.Sdk.InSight.Internal.IspSocket", true);
            var socket = (IDisposable)Activator.CreateInstance(type);
            try
            {
                var sensor = SensorThatClosesAfterTheLogOn(listener);
                Assert.True((bool)type.GetMethod("Connect", new[] { typeof(IPAddress), typeof(string), typeof(string), typeof(bool), typeof(Cognex.Launcher.Sdk.CognexLanguage), typeof(bool), typeof(bool) })
                    .Invoke(socket, new object[] { address, "admin", "", false, Cognex.Launcher.Sdk.CognexLanguage.English, false, false }));
                sensor.Wait();
                var lost = new ManualResetEvent(false);
                type.GetEvent("SocketTimeout").AddEventHandler(socket, new EventHandler((sender, e) => lost.Set()));
                type.GetMethod("StartAsyncIsp").Invoke(socket, null);
                Assert.True(lost.WaitOne(5000));
            }
            finally
            {
                socket.Dispose();
                listener.Stop();
            }
        }
    }
}
