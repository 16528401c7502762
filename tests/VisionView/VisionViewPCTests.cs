using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests.VisionView
{
    // VisionView for the PC (part 452's Program, licensed through part 104, whose licence stand-in refuses): the /VNC
    // option and its first screen as a VNC viewer sees it.
    [Collection("Windows")]
    public class VisionViewPCTests
    {
        const string Exe = "VisionViewPC";

        static TcpClient Connect(Process program)
        {
            for (int i = 0; i < 120; i++)
            {
                Assert.False(program.HasExited);
                try
                {
                    return new TcpClient("127.0.0.1", 5900);
                }
                catch (SocketException)
                {
                    Thread.Sleep(500);
                }
            }
            throw new TimeoutException("no VNC server");
        }

        [Fact]
        public void VncServesTheMainScreenToAViewer()
        {
            using (Process program = ProgramRunner.Start(Exe, "/vnc"))
            {
                try
                {
                    using (TcpClient viewer = Connect(program))
                    {
                        // A viewer that leaves before naming its protocol version does not stop the program.
                        var greeting = new byte[12];
                        Assert.Equal(12, viewer.GetStream().Read(greeting, 0, 12));
                        Assert.Equal("RFB 003.008\n", Encoding.ASCII.GetString(greeting));
                    }
                    using (TcpClient viewer = Connect(program))
                    {
                        var stream = viewer.GetStream();
                        var reader = new BinaryReader(stream);
                        Assert.Equal("RFB 003.008\n", Encoding.ASCII.GetString(reader.ReadBytes(12)));
                        stream.Write(Encoding.ASCII.GetBytes("RFB 003.008\n"), 0, 12);
                        Assert.Equal(new byte[] { 1, 1 }, reader.ReadBytes(2));    // one security type: none
                        stream.WriteByte(1);
                        Assert.Equal(new byte[4], reader.ReadBytes(4));            // security result: OK
                        stream.WriteByte(1);                                       // shared
                        byte[] init = reader.ReadBytes(24);
                        // The main window's client area, 800 x 480 by default, and its name.
                        Assert.Equal((800, 480), (init[0] << 8 | init[1], init[2] << 8 | init[3]));
                        int nameLength = init[20] << 24 | init[21] << 16 | init[22] << 8 | init[23];
                        Assert.Equal("VisionView", Encoding.UTF8.GetString(reader.ReadBytes(nameLength)));
                    }
                }
                finally
                {
                    program.Kill();
                    program.WaitForExit();
                }
            }
        }
    }
}
