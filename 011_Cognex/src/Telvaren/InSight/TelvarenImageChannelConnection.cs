/*
 * Logs on to the camera's image port over TCP, then streams 640×480 8-bit grayscale frames in the
 * background. The constructor sends the user name and password, waits for the accept reply in
 * CheckResponse, sends "IMG" and starts RecieveThread. That thread reads a 44-byte big-endian
 * header plus a variable tag in readHeader, skips padding, and copies pixel bytes into _nextBuffer
 * through writeBytes. It then swaps the two buffers and publishes a new CurrentImage, which raises
 * ImageChange on the receive thread. The _running flag is shared by every receive helper: a closed
 * socket or Dispose clears it, and each loop stops.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.InSight
{
    [CoverageExclude]
    class TelvarenImageChannelConnection
    {
        /// <summary>
        /// Initial value of _dataChannelPort; the constructor connects to whatever that field holds
        /// when it runs.
        /// </summary>
        private const int PORT = 50000;

        private Socket _ImageChannel;
        private readonly Thread _receiveThread;
        private int _dataChannelPort = PORT;
        private bool _running = true;
        /// <summary>
        /// 640×480 at one byte per pixel gives the 307200 bytes that RecieveThread uses as the
        /// per-frame copy limit.
        /// </summary>
        private static readonly TelvarenVector2 SIZE = new TelvarenVector2(640,480);
        private static readonly TelvarenRectangle BOUNDS = new TelvarenRectangle(TelvarenVector2.Empty,SIZE);
        /// <summary>
        /// Replaced after each complete frame; writeBytes also reads its BufferBounds to lock the
        /// back buffer.
        /// </summary>
        private TelvarenImage _currentImage;
        /// <summary>
        /// Front buffer, shown by _currentImage; _nextBuffer is the back buffer that the receive
        /// thread fills, and the two are swapped once a frame is complete.
        /// </summary>
        private ITelvarenImageBuffer _currentBuffer;
        private ITelvarenImageBuffer _nextBuffer;

        /// <summary>
        /// Carriage return and line feed, sent after each text line of the logon sequence.
        /// </summary>
        private readonly byte[] EOL = new byte[] { 0x0d, 0x0a };
        /// <summary>
        /// Header of the frame being received, stored by readHeader under lock(this) and read by
        /// RecieveThread to size the payload.
        /// </summary>
        private IMGHEADER _header;
        public TelvarenImageChannelConnection(IPHostEntry entry, string username, string password)
        {
            // Only the first resolved address is used for the socket family, the endpoint and the
            // error messages.
            _ImageChannel = new Socket(entry.AddressList[0].AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint remoteEP = new IPEndPoint(entry.AddressList[0], _dataChannelPort);
            try
            {
                _ImageChannel.Connect(remoteEP);
                if (!_ImageChannel.Connected)
                {
                    throw new TelvarenInvalidLogonException("Failed to logon to " + entry.AddressList[0]);
                }

                _ImageChannel.Send(Encoding.ASCII.GetBytes(username));
                _ImageChannel.Send(EOL);
                _ImageChannel.Send(Encoding.ASCII.GetBytes(password));
                _ImageChannel.Send(EOL);
                // Throws unless the reply carries a two-character Accept body, so "IMG" is sent
                // only after a successful logon.
                CheckResponse();

                _ImageChannel.Send(Encoding.ASCII.GetBytes("IMG"));
                _ImageChannel.Send(EOL);
            }
            catch (SocketException se)
            {
                _ImageChannel.Close();
                throw new TelvarenCommunicationException(se);
            }
            catch
            {
                // Any failure other than a socket error, such as a rejected logon, closes the
                // socket and is rethrown unchanged.
                _ImageChannel.Close();
                throw;
            }

            if (!_ImageChannel.Connected)
            {
                _ImageChannel.Close();
                throw new TelvarenInvalidAddressException(entry.AddressList[0].ToString());
            }

            // The buffers and the first image exist before the thread starts, because writeBytes
            // and the CurrentImage setter use them.
            _currentBuffer = TelvarenImage.CreateBuffer(SIZE,TelvarenPixelFormat.Format8bppGrayscale);
            _nextBuffer = TelvarenImage.CreateBuffer(SIZE,TelvarenPixelFormat.Format8bppGrayscale);
            _currentImage = new TelvarenImage(BOUNDS, TelvarenCoordinateOrientation.Left, _currentBuffer, BOUNDS);
            _receiveThread = new Thread(RecieveThread);
            // As a background thread it does not keep the process alive; Dispose stops it by
            // clearing _running and closing the socket.
            _receiveThread.IsBackground = true;
            _receiveThread.Name = "Image Channel Receive Thread";
            _receiveThread.Start();
        }

        private void CheckResponse()
        {
            // Replies may arrive in pieces, so each read of up to 100 bytes is appended to result
            // until the closing prompt tag is seen.
            byte[] buffer = new byte[100];
            string result = "";

            // Reads until the end-of-prompt marker arrives; if the peer closes first, Receive
            // returns 0 and the logon fails.
            while (result.IndexOf("</Prompt>\r\n") == -1)
            {
                int length = Receive(buffer,buffer.Length);
                if (length <= 0)
                {
                    throw new TelvarenCommunicationException("Connection closed during logon -" + result + "-");
                }
                result += Encoding.ASCII.GetString(buffer, 0, length);
            }

            //Parse Result
            int substrStart = result.IndexOf("<Accept>");
            if (substrStart == -1)
            {
                throw new TelvarenCommunicationException("Unrecognized Response -" + result + "-");
            }
            substrStart += "<Accept>".Length;
            int substrEnd = result.IndexOf("</Accept>");
            if (substrEnd == -1)
            {
                throw new TelvarenCommunicationException("Incomplete Response -" + result + "-");
            }
            int substrLength = substrEnd - substrStart;
            // Only a body of exactly two characters between the Accept tags counts as success; any
            // other body, for example one of 6 characters, becomes the logon exception message.
            if (substrLength != 2)
            {
                throw new TelvarenInvalidLogonException(result.Substring(substrStart, substrLength));
            }
        }

        private void RecieveThread()
        {
            try
            {
                int index = 0;
                // Equals 640 × 480, the size of each 8-bit buffer, so extra payload bytes are
                // never written past the buffer end.
                int imageBufferLength = 307200;
                byte[] receiveBuffer = new byte[256 * 160]; //Receive in 40k chunks - Windows seems to have a limit to how much it can send/receive at once
                while (_running)
                {
                    // readHeader returns the bytes it consumed, 44 plus two per tag character; if
                    // the socket closed during it, _running is now false and the loop ends.
                    int headerLength = readHeader();
                    if(!_running)
                    {
                        break;
                    }
                    // The header's Offset must be at least the bytes already read; the difference
                    // is padding before the pixels.
                    int headerOverflow = _header.Offset - headerLength;
                    if (headerOverflow < 0)
                    {
                        throw new TelvarenCommunicationException("Invalid image header offset -" + _header.Offset + "-");
                    }
                    // Example: a three-character tag ending in a null gives headerLength 44 + 6 =
                    // 50; with Offset 64 the 14 padding bytes are skipped, so index = 50 + 14 − 4
                    // = 60 before pixel data is counted.
                    index = headerLength + (int)Skip(receiveBuffer, headerOverflow) - 4;

                    int imageIndex = 0;
                    while (index < _header.Length && imageIndex < imageBufferLength && _running)
                    {
                        // Each read is capped by the remaining room in the buffer, the remaining
                        // payload and the 40960-byte chunk size; with Length 400000 and index 60
                        // the first read asks for 40960 bytes.
                        int bytesToReceive = (int)Math.Min(imageBufferLength - imageIndex, _header.Length - index);
                        int length = bytesToReceive < receiveBuffer.Length ? bytesToReceive : receiveBuffer.Length;
                        int bytesReceived = Receive(receiveBuffer, length);
                        // Zero means the peer closed or Dispose ran; the partial frame is then
                        // dropped because the swap below is skipped.
                        if (bytesReceived <= 0)
                        {
                            _running = false;
                            break;
                        }
                        writeBytes(imageIndex, receiveBuffer, bytesReceived);
                        imageIndex += bytesReceived;
                        index += bytesReceived;
                    }

                    if (_running && index < _header.Length)
                    {
                        // Payload beyond 307200 pixel bytes is read and thrown away, so the next
                        // readHeader starts on a header boundary.
                        Skip(receiveBuffer, _header.Length - index);
                    }
                    if(_running)
                    {
                        // Swapping means the completed frame becomes current and the old front
                        // buffer is overwritten by the next frame.
                        ITelvarenImageBuffer temp = _currentBuffer;
                        _currentBuffer = _nextBuffer;
                        _nextBuffer = temp;
                        CurrentImage = new TelvarenImage(BOUNDS, TelvarenCoordinateOrientation.Left, _currentBuffer, BOUNDS);
                    }
                }
            }
            catch(Exception e)
            {
                // Any failure, including a wrapped socket error from Receive or a bad Offset, is
                // logged and the thread ends for good.
                TelvarenApplication.LogCriticalException("TelvarenImageChannelConnection.ReceiveThread", e);
                _running = false;
            }
        }

        /// <summary>
        /// Reads and discards up to count bytes through buffer, in chunks no larger than buffer; it
        /// returns fewer than count if the socket closes or _running is cleared.
        /// </summary>
        private long Skip(byte[] buffer, long count)
        {
            long skipped = 0;
            while (skipped < count && _running)
            {
                int length = (int)Math.Min(count - skipped, buffer.Length);
                int received = Receive(buffer, length);
                if (received <= 0)
                {
                    break;
                }
                skipped += received;
            }
            return skipped;
        }

        /// <summary>
        /// Returns the number of bytes read, or 0 when the connection is gone, so callers treat 0
        /// as end of stream.
        /// </summary>
        private int Receive(byte[] buffer, int length)
        {
            try
            {
                // Taken into a local because Dispose may set the field to null on another thread
                // between the check and the call.
                Socket channel = _ImageChannel;
                if (channel == null)
                {
                    return 0;
                }
                return channel.Receive(buffer, length,SocketFlags.None);
            }
            catch (ObjectDisposedException)
            {
                // Dispose closed the socket while a Receive was starting.
                return 0;
            }
            catch(SocketException e)
            {
                //This exception may be a result of the connection being closed
                //WSAECONNABORTED
                if(e.ErrorCode == 10004)
                {
                    return 0;
                }

                // Other socket errors are wrapped; in the receive thread they reach the catch in
                // RecieveThread and stop it.
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Fills buffer with exactly length bytes unless the stream ends, in which case it clears
        /// _running and leaves the rest of buffer unchanged.
        /// </summary>
        private void ReceiveExact(byte[] buffer, int length)
        {
            // Reads go into a scratch array and are copied to their position in buffer, so partial
            // reads are appended in order.
            byte[] part = new byte[length];
            int total = 0;
            while (total < length && _running)
            {
                int got = Receive(part, length - total);
                if (got <= 0)
                {
                    _running = false;
                    break;
                }
                Buffer.BlockCopy(part, 0, buffer, total, got);
                total += got;
            }
        }

        /// <summary>
        /// Copies length bytes into the back buffer starting at pixel offset index, treating the
        /// locked memory as a flat byte array.
        /// </summary>
        private unsafe void writeBytes(int index, byte[] buffer, int length)
        {
            // The buffer is locked and unlocked for each chunk; only the receive thread writes to
            // _nextBuffer.
            ITelvarenImageData bufferData = _nextBuffer.LockBits(_currentImage.BufferBounds, TelvarenImageLockMode.ReadWrite);
            byte* imagePixels = (byte*)bufferData.Scan0.ToPointer();
            imagePixels += index;

            for(int i = 0; i < length; i++)
            {
                *imagePixels = buffer[i];
                imagePixels++;
            }
            _nextBuffer.UnlockBits(bufferData);
        }

        /// <summary>
        /// Fields in wire order; the fixed part is 4 + 14 × 2 + 4 + 4 + 4 = 44 bytes, followed by
        /// the tag.
        /// </summary>
        private struct IMGHEADER
        {
            public uint Length;
            public ushort Offset;
            public ushort Ver;
            public ushort ImgHigh;
            public ushort ImgWide;
            public ushort Row;
            public ushort Col;
            public ushort High;
            public ushort Wide;
            public ushort Rsub;
            public ushort Csub;
            public ushort CellRow;
            public ushort CellCol;
            public ushort RowIdx;
            public ushort ColIdx;
            public uint Color;
            public long Id;
            public uint[] Rsrvd;
            public char[] Tag;
            
        }

        /// <summary>
        /// Returns the amount of byted received
        /// </summary>
        /// <returns></returns>
        private int readHeader()
        {
            // Receive Header (written in network-transmission order)
            byte[] buff = new byte[44];
            IMGHEADER header = new IMGHEADER(); // Image Header
            // Receive is repeated until all 44 bytes have arrived so the fields stay aligned.
            ReceiveExact(buff, buff.Length); // Receive header. 44 bytes.

            // Counts the bytes consumed; the return value tells RecieveThread how far into the
            // header it has read.
            int offSet = 0;

            // Each field arrives most significant byte first, and reversing it in place lets
            // BitConverter decode it on a little-endian host.
            Array.Reverse(buff, offSet, 4);
            header.Length = BitConverter.ToUInt32(buff, offSet);
            offSet += 4;

            Array.Reverse(buff, offSet, 2);
            header.Offset = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.Ver = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.ImgHigh = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.ImgWide = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.Row = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.Col = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.High = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.Wide = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.Rsub = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.Csub = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.CellRow = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.CellCol = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.RowIdx = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 2);
            header.ColIdx = BitConverter.ToUInt16(buff, offSet);
            offSet += 2;

            Array.Reverse(buff, offSet, 4);
            header.Color = BitConverter.ToUInt32(buff, offSet);
            offSet += 4;

            Array.Reverse(buff, offSet, 4);
            // Only four bytes are read for Id and decoded as a signed 32-bit value before widening
            // to long.
            header.Id = BitConverter.ToInt32(buff, offSet);
            offSet += 4;

            Array.Reverse(buff, offSet, 4); // Receive 4 reserved bytes
            header.Rsrvd = new uint[1];
            header.Rsrvd[0] = BitConverter.ToUInt32(buff, offSet);
            offSet += 4;

            // Reads up to 16 characters, two bytes each with the high byte first, and stops after
            // a null character, which is stored. Example: "AB" then a null takes 3 reads and adds
            // 6 to offSet.
            header.Tag = new char[16];
            var i = 0;
            do
            {
                ReceiveExact(buff, 2);
                header.Tag[i] = System.Convert.ToChar((buff[0] << 8) + buff[1]);
                offSet += 2;
                ++i;
            }
            while (header.Tag[i - 1] != 0 && i < header.Tag.Length);

            // The whole struct is replaced in one assignment, so the receive loop never sees
            // fields from two different headers.
            lock (this)
            {
                _header = header;
            }

            return offSet;
        }

        public void Dispose()
        {
            // Cleared first so every receive loop stops instead of retrying when the socket read
            // fails.
            _running = false;
            if (_ImageChannel != null)
            {
                try
                {
                    // Shutdown can throw if the socket is already closed or not connected; that is
                    // ignored because Close follows anyway.
                    _ImageChannel.Shutdown(SocketShutdown.Both);
                }
                catch { /*ignore*/ }
                _ImageChannel.Close();
            }
            // Receive sees the null and returns 0, which ends any loop still running.
            _ImageChannel = null;
        }

        public delegate void ImageChangeEvent(object sender, EventArgs e);
        public event ImageChangeEvent ImageChange;
        public TelvarenImage CurrentImage
        {
            get
            {
                return _currentImage;
            }
            private set
            {
                //image access needs to be lcoked
                lock (_currentImage)
                {
                    _currentImage = value;
                }
                // Copied to a local so a concurrent unsubscribe cannot leave a null handler
                // between the check and the call.
                ImageChangeEvent handler = ImageChange;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Setting this after construction changes only the stored value; the connection was
        /// already made in the constructor.
        /// </summary>
        public int Port
        {
            get
            {
                return _dataChannelPort;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException("The port must be positive", "Port");
                }
                _dataChannelPort = value;
            }
        }
    }
}
