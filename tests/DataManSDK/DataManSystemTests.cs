using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Cognex.DataMan.SDK;
using Xunit;

namespace Tests.DataManSDK
{
    // Part 032's DataManSystem over Ethernet, talking to a reader on a loopback port that answers DMCC lines.
    [Collection("Windows")]
    public class DataManSystemTests
    {
        // A reader that takes the two links' connections and answers on the first: CONFIG.SEND with its
        // configuration (a header giving the size, then the bytes), and the blocking GET DEVICE.NAME with its name.
        static Task ReaderThatSendsItsConfiguration(TcpListener listener, string configuration)
        {
            return Task.Run(() =>
            {
                using (TcpClient critical = listener.AcceptTcpClient())
                using (TcpClient nonCritical = listener.AcceptTcpClient())
                {
                    NetworkStream stream = critical.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string answer = null;
                        if (line.Contains("CONFIG.SEND"))
                            answer = "||:2147483645[0]" + configuration.Length + "\r\n" + configuration;
                        else if (line.Contains("GET DEVICE.NAME"))
                            answer = "||:2147483642[0]reader\r\n";
                        if (answer != null)
                        {
                            byte[] bytes = Encoding.ASCII.GetBytes(answer);
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    }
                }
            });
        }

        // GetConfig into a file that already exists fails, and the configuration that follows its header is
        // still read off the link: the next reply is parsed as a reply.
        [Fact]
        public void AFailedConfigurationSaveLeavesTheLinkInStep()
        {
            string existing = Path.GetTempFileName();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var system = new DataManSystem();
            try
            {
                Task reader = ReaderThatSendsItsConfiguration(listener, "CONFIGURATION");
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                system.Connect(new DataManConnectionParams("127.0.0.1:" + port));
                system.GetConfig(existing);
                Assert.Equal("reader", system.SendDmcc("||>GET DEVICE.NAME", 5000));
                Assert.Equal(0, new FileInfo(existing).Length);
            }
            finally
            {
                system.Disconnect();
                listener.Stop();
                File.Delete(existing);
            }
        }
    }
}
