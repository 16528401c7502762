using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Cognex.Telvaren.Net.Ftp;
using Xunit;

namespace Tests.PassiveFtp
{
    // The passive option holds for every FTP client of the process: no other test runs beside this one.
    [CollectionDefinition("PassiveFtp", DisableParallelization = true)]
    public class PassiveFtpCollection
    {
    }

    [Collection("PassiveFtp")]
    public class PassiveFtpTests
    {
        // A device's FTP server behind a firewall: it refuses PORT and serves RETR only through PASV, one data
        // connection a transfer, the completion reply after the data.
        static void ServeFiles(TcpListener control, string[] names)
        {
            using (TcpClient client = control.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            {
                Action<string> reply = text => { byte[] b = Encoding.ASCII.GetBytes(text + "\r\n"); stream.Write(b, 0, b.Length); };
                reply("220 device");
                TcpListener data = null;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Split(' ')[0];
                    if (verb == "USER") reply("331 password");
                    else if (verb == "PASS") reply("230 logged in");
                    else if (verb == "TYPE") reply("200 type");
                    else if (verb == "PASV")
                    {
                        data = new TcpListener(IPAddress.Loopback, 0);
                        data.Start();
                        int port = ((IPEndPoint)data.LocalEndpoint).Port;
                        reply("227 Entering Passive Mode (127,0,0,1," + (port >> 8) + "," + (port & 255) + ")");
                    }
                    else if (verb == "RETR" && data != null && Array.IndexOf(names, line.Substring(5)) >= 0)
                    {
                        reply("150 opening");
                        using (TcpClient d = data.AcceptTcpClient())
                        {
                            byte[] content = Encoding.ASCII.GetBytes("content of " + line.Substring(5));
                            d.GetStream().Write(content, 0, content.Length);
                        }
                        data.Stop();
                        data = null;
                        reply("226 done");
                    }
                    else reply("502 not here");
                }
            }
        }

        // With the explorer's passive FTP option on, a batch download from a server that only serves passive
        // connections brings every file.
        [Fact]
        public void PassiveOptionDownloadsABatchThroughPassiveConnections()
        {
            var control = new TcpListener(IPAddress.Loopback, 0);
            control.Start();
            var server = new Thread(() => ServeFiles(control, new[] { "one.job", "two.txt" })) { IsBackground = true };
            server.Start();
            string[] local = { Path.GetTempFileName(), Path.GetTempFileName() };
            new Cognex.Explorer.ExplorerOptions().FTPPassive = true;
            try
            {
                var client = new TelvarenFtpClient();
                client.Connect("127.0.0.1", "admin", "", ((IPEndPoint)control.LocalEndpoint).Port);
                client.GetFileArrayFromSystem(new ArrayList(local), new ArrayList { "one.job", "two.txt" });
                client.Disconnect();
                Assert.Equal("content of one.job", File.ReadAllText(local[0]));
                Assert.Equal("content of two.txt", File.ReadAllText(local[1]));
            }
            finally
            {
                new Cognex.Explorer.ExplorerOptions().FTPPassive = false;
                control.Stop();
            }
        }
    }
}
