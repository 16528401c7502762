using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Cognex.Designer.Devices.TCPIP;
using Xunit;

namespace Tests.DesignerDevices
{
    /// <summary>419's TCP server device: it takes in a client, reports what the client sends, and sends text back to it.</summary>
    public class TcpServerDeviceTests
    {
        [Fact]
        public void ServerTakesInAClientHearsItAndAnswersIt()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var device = new TcpServerDevice { LocalAddress = "127.0.0.1", Port = port };
            var received = new ManualResetEventSlim();
            device.DataReceived += (s, e) => received.Set();
            device.Connect();
            try
            {
                Assert.True(device.IsConnected);
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    NetworkStream stream = client.GetStream();
                    byte[] hello = Encoding.UTF8.GetBytes("hello");
                    stream.Write(hello, 0, hello.Length);
                    Assert.True(received.Wait(TimeSpan.FromSeconds(10)));

                    Assert.True(device.Send("back"));
                    var buffer = new byte[16];
                    stream.ReadTimeout = 10000;
                    int count = stream.Read(buffer, 0, buffer.Length);
                    Assert.Equal("back", Encoding.UTF8.GetString(buffer, 0, count));
                }
            }
            finally
            {
                device.Disconnect();
            }
            Assert.False(device.IsConnected);
        }
    }
}
