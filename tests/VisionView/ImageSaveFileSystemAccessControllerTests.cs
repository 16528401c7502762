using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Cognex.Telvaren.Net.Implementation;
using Cognex.VisionView.Common;
using Xunit;

namespace Tests.VisionView
{
    // Part 099: saving images to an FTP server. The FTP clients' passive option is process-wide, so this
    // runs in the collection that sets it.
    [Collection("PassiveFtp")]
    public class ImageSaveFileSystemAccessControllerTests
    {
        // An FTP server whose login folder is empty: it lists that folder through PORT, refuses to list any
        // other, and takes MKD.
        static void Serve(TcpListener control, List<string> made)
        {
            using (TcpClient client = control.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            {
                System.Action<string> reply = text => { byte[] b = Encoding.ASCII.GetBytes(text + "\r\n"); stream.Write(b, 0, b.Length); };
                reply("220 server");
                IPEndPoint data = null;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Split(' ')[0];
                    if (verb == "USER") reply("331 password");
                    else if (verb == "PASS") reply("230 logged in");
                    else if (verb == "TYPE") reply("200 type");
                    else if (verb == "PORT")
                    {
                        string[] n = line.Substring(5).Split(',');
                        data = new IPEndPoint(IPAddress.Parse(string.Join(".", n, 0, 4)), int.Parse(n[4]) * 256 + int.Parse(n[5]));
                        reply("200 port");
                    }
                    else if (line == "LIST")
                    {
                        reply("150 opening");
                        using (var d = new TcpClient()) d.Connect(data);
                        reply("226 done");
                    }
                    else if (verb == "MKD") { made.Add(line.Substring(4)); reply("257 created"); }
                    else reply("550 no such folder");
                }
            }
        }

        [Fact]
        public void ConnectingCreatesAMissingRootFolder()
        {
            var control = new TcpListener(IPAddress.Loopback, 0);
            control.Start();
            var made = new List<string>();
            new Thread(() => Serve(control, made)) { IsBackground = true }.Start();
            TelvarenVisionViewSettings current = TelvarenVisionViewSettings.ResetSettings();
            current.SaveImagesToUsb = false;
            current.SaveImageNetworkLocation = "ftp://127.0.0.1/images";
            var settings = new TelvarenFtpSettings { FtpAddress = "127.0.0.1", FtpPort = ((IPEndPoint)control.LocalEndpoint).Port, UserName = "admin", PasswordInternal = "", FtpRootFolder = "images" };
            try
            {
                using (var controller = new ImageSaveFileSystemAccessController(settings))
                {
                    controller.ConnectToStorageLocation();
                }
                Assert.Equal(new[] { "images" }, made);
            }
            finally
            {
                TelvarenVisionViewSettings.ResetSettings();
                control.Stop();
            }
        }
    }
}
