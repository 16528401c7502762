using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Remoting.Implementation
{
    /// <summary>
    /// VNC server of one window (RFB protocol 3.3, 3.7 and 3.8, no authentication, raw encoding):
    /// a viewer that connects to <see cref="Port"/> sees the window's client area, and after the
    /// first full picture gets the regions that <see cref="Invalidate"/> reported, each as soon as
    /// it asks for an update. The picture is taken with the window's own painting
    /// (Control.DrawToBitmap, on the window's thread). Input from the viewer is read and not passed
    /// on: the view is for watching the panel remotely.
    /// </summary>
    public sealed class TelvarenVncTransport : IDisposable
    {
        /// <summary>
        /// The port of the first VNC display.
        /// </summary>
        public const int Port = 5900;

        private readonly IntPtr _windowHandle;
        private readonly object _syncRoot = new object();
        private TcpListener _listener;
        private Thread _acceptThread;
        private Rectangle _dirty;
        private bool _disposed;

        public TelvarenVncTransport(IntPtr windowHandle)
        {
            _windowHandle = windowHandle;
        }

        /// <summary>
        /// Starts accepting viewers on all interfaces.
        /// </summary>
        public void Listen()
        {
            _listener = new TcpListener(IPAddress.Any, Port);
            _listener.Start();
            _acceptThread = new Thread(AcceptViewers) { IsBackground = true, Name = "VNC server" };
            _acceptThread.Start();
        }

        /// <summary>
        /// Marks a region of the window's client area (in its client coordinates) as changed.
        /// </summary>
        public void Invalidate(TelvarenRectangleF region)
        {
            RectangleF area = region;
            Rectangle changed = Rectangle.Ceiling(area);
            lock (_syncRoot)
            {
                _dirty = _dirty.IsEmpty ? changed : Rectangle.Union(_dirty, changed);
                Monitor.PulseAll(_syncRoot);
            }
        }

        public void Dispose()
        {
            lock (_syncRoot)
            {
                _disposed = true;
                Monitor.PulseAll(_syncRoot);
            }
            if (_listener != null)
            {
                _listener.Stop();
            }
        }

        private void AcceptViewers()
        {
            while (true)
            {
                TcpClient viewer;
                try
                {
                    viewer = _listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                new Thread(() => Serve(viewer)) { IsBackground = true, Name = "VNC viewer" }.Start();
            }
        }

        private void Serve(TcpClient viewer)
        {
            try
            {
                using (viewer)
                using (NetworkStream stream = viewer.GetStream())
                {
                    var reader = new BinaryReader(stream);
                    Handshake(stream, reader);
                    Control window = Control.FromHandle(_windowHandle);
                    Size size = ClientSize(window);
                    var format = new PixelFormat32 { RedShift = 16, GreenShift = 8, BlueShift = 0, BigEndian = false };

                    // ServerInit: the size, the pixel format (32 bits a pixel, 8 bits a colour) and the name.
                    var init = new MemoryStream();
                    WriteUInt16(init, size.Width);
                    WriteUInt16(init, size.Height);
                    init.Write(new byte[] { 32, 24, 0, 1, 0, 255, 0, 255, 0, 255, 16, 8, 0, 0, 0, 0 }, 0, 16);
                    byte[] name = Encoding.UTF8.GetBytes(WindowText(window));
                    WriteUInt32(init, (uint)name.Length);
                    init.Write(name, 0, name.Length);
                    stream.Write(init.ToArray(), 0, (int)init.Length);

                    bool sentFirst = false;
                    while (true)
                    {
                        int type = stream.ReadByte();
                        if (type < 0)
                        {
                            return;
                        }
                        switch (type)
                        {
                            case 0: // SetPixelFormat
                                byte[] pf = reader.ReadBytes(19);
                                format = new PixelFormat32 { BigEndian = pf[5] != 0, RedShift = pf[13], GreenShift = pf[14], BlueShift = pf[15] };
                                break;
                            case 2: // SetEncodings: raw is always used
                                reader.ReadByte();
                                int count = ReadUInt16(reader);
                                reader.ReadBytes(count * 4);
                                break;
                            case 3: // FramebufferUpdateRequest
                                bool incremental = reader.ReadByte() != 0;
                                var requested = new Rectangle(ReadUInt16(reader), ReadUInt16(reader), ReadUInt16(reader), ReadUInt16(reader));
                                Rectangle area = requested;
                                if (incremental && sentFirst)
                                {
                                    area = WaitForChange(requested);
                                    if (area.IsEmpty)
                                    {
                                        return;
                                    }
                                }
                                SendUpdate(stream, window, area, format);
                                sentFirst = true;
                                break;
                            case 4: // KeyEvent
                                reader.ReadBytes(7);
                                break;
                            case 5: // PointerEvent
                                reader.ReadBytes(5);
                                break;
                            case 6: // ClientCutText
                                reader.ReadBytes(3);
                                reader.ReadBytes((int)ReadUInt32(reader));
                                break;
                            default:
                                return;
                        }
                    }
                }
            }
            catch (IOException)
            {
                // The viewer went away.
            }
            catch (ObjectDisposedException)
            {
                // The window or the server closed.
            }
            catch (InvalidOperationException)
            {
                // The window's handle is gone.
            }
        }

        private static void Handshake(NetworkStream stream, BinaryReader reader)
        {
            byte[] version = Encoding.ASCII.GetBytes("RFB 003.008\n");
            stream.Write(version, 0, version.Length);
            string clientVersion = Encoding.ASCII.GetString(reader.ReadBytes(12));
            int minor;
            // A viewer that leaves before naming its version, or that names none, is dropped.
            if (clientVersion.Length != 12 || !clientVersion.StartsWith("RFB ") || !int.TryParse(clientVersion.Substring(8, 3), out minor))
            {
                throw new IOException("The viewer sent no RFB protocol version.");
            }
            if (minor < 7)
            {
                // 3.3: the server names the security type, None.
                WriteUInt32(stream, 1);
            }
            else
            {
                stream.Write(new byte[] { 1, 1 }, 0, 2);
                reader.ReadByte();
                if (minor >= 8)
                {
                    WriteUInt32(stream, 0);
                }
            }
            // ClientInit: shared or not, one viewer is served like another.
            reader.ReadByte();
        }

        /// <summary>
        /// Waits until part of the requested region changes; the empty rectangle once the server
        /// is disposed.
        /// </summary>
        private Rectangle WaitForChange(Rectangle requested)
        {
            lock (_syncRoot)
            {
                while (true)
                {
                    if (_disposed)
                    {
                        return Rectangle.Empty;
                    }
                    Rectangle changed = Rectangle.Intersect(_dirty, requested);
                    if (!changed.IsEmpty)
                    {
                        _dirty = Rectangle.Empty;
                        return changed;
                    }
                    Monitor.Wait(_syncRoot);
                }
            }
        }

        private static void SendUpdate(NetworkStream stream, Control window, Rectangle area, PixelFormat32 format)
        {
            Size size = ClientSize(window);
            area.Intersect(new Rectangle(Point.Empty, size));
            var message = new MemoryStream();
            message.WriteByte(0);
            message.WriteByte(0);
            WriteUInt16(message, area.IsEmpty ? 0 : 1);
            if (!area.IsEmpty)
            {
                WriteUInt16(message, area.X);
                WriteUInt16(message, area.Y);
                WriteUInt16(message, area.Width);
                WriteUInt16(message, area.Height);
                WriteUInt32(message, 0); // raw encoding
                using (Bitmap picture = Picture(window, size))
                {
                    var pixel = new byte[4];
                    for (int y = area.Top; y < area.Bottom; y++)
                    {
                        for (int x = area.Left; x < area.Right; x++)
                        {
                            Color c = picture.GetPixel(x, y);
                            uint value = ((uint)c.R << format.RedShift) | ((uint)c.G << format.GreenShift) | ((uint)c.B << format.BlueShift);
                            for (int i = 0; i < 4; i++)
                            {
                                pixel[format.BigEndian ? 3 - i : i] = (byte)(value >> (8 * i));
                            }
                            message.Write(pixel, 0, 4);
                        }
                    }
                }
            }
            stream.Write(message.ToArray(), 0, (int)message.Length);
        }

        private static Bitmap Picture(Control window, Size size)
        {
            var picture = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            window.Invoke((MethodInvoker)(() =>
            {
                using (var whole = new Bitmap(Math.Max(1, window.Width), Math.Max(1, window.Height)))
                using (Graphics g = Graphics.FromImage(picture))
                {
                    window.DrawToBitmap(whole, new Rectangle(Point.Empty, window.Size));
                    Point client = window.PointToScreen(Point.Empty);
                    Point origin = window.Parent == null && window is Form ? new Point(client.X - window.Left, client.Y - window.Top) : Point.Empty;
                    g.DrawImage(whole, -origin.X, -origin.Y);
                }
            }));
            return picture;
        }

        private static Size ClientSize(Control window)
        {
            Size size = Size.Empty;
            window.Invoke((MethodInvoker)(() => size = window.ClientSize));
            return size;
        }

        private static string WindowText(Control window)
        {
            string text = null;
            window.Invoke((MethodInvoker)(() => text = window.Text));
            return text ?? string.Empty;
        }

        private static int ReadUInt16(BinaryReader reader)
        {
            byte[] b = reader.ReadBytes(2);
            if (b.Length < 2)
            {
                throw new IOException("The viewer closed the connection.");
            }
            return (b[0] << 8) | b[1];
        }

        private static uint ReadUInt32(BinaryReader reader)
        {
            byte[] b = reader.ReadBytes(4);
            if (b.Length < 4)
            {
                throw new IOException("The viewer closed the connection.");
            }
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }

        private static void WriteUInt16(Stream stream, int value)
        {
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }

        private static void WriteUInt32(Stream stream, uint value)
        {
            stream.WriteByte((byte)(value >> 24));
            stream.WriteByte((byte)(value >> 16));
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }

        private struct PixelFormat32
        {
            public bool BigEndian;
            public int RedShift;
            public int GreenShift;
            public int BlueShift;
        }
    }
}
