using System;
using System.Collections.Generic;
using System.Text;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Implementation;

namespace Cognex.Telvaren.Intellect.Internal
{
    /// <summary>
    /// This class handles binary data reception from the CXP sensor.
    /// </summary>
    /// 
    /// <typeparam name="None">
    /// This class is thread-safe (see <see cref="TelvarenDevice"/> and <a
    /// href="docId:8659be88-53c6-4a68-98e5-d7124e624fcf">Multithreading Overview</a> for
    /// more information).
    /// </typeparam>
    internal class TelvarenIntellectBinaryReader
    {
        #region Internal members

        /// <summary>
        /// Returns the number of bytes in the buffer that have not yet read.
        /// </summary>
        /// 
        /// <value>
        /// The number of bytes left to read in the current line.
        /// </value>
        public int BytesLeftInLine
        {
            get
            {
                return _lastBufferPositionInLine - _currentBufferPositionInLine;
            }
        }

        /// <summary>
        /// Gets or sets the command type currently being received.
        /// </summary>
        /// 
        /// <value>
        /// The command type currently being received.
        /// </value>
        public char CommandType
        {
            get { return _commandType; }
            set { _commandType = value; }
        }

        #endregion

        #region Private members
        /// <summary>
        /// Internal buffer large enough for all expected commands.
        /// </summary>
        private byte[] _buffer = new byte[1024*64-1];
        private int _currentBufferPosition = -1;
        private int _lastBufferPosition = -1;
        private int _currentBufferPositionInLine = -1;
        private int _lastBufferPositionInLine = -1;
        private TelvarenIntellectSocket _connectionSocket;
        private char _commandType;

        /// <summary>
        /// True if the image requires rescaling.
        /// </summary>
        internal bool _imageRescaleRequired = false;

        /// <summary>
        /// Fraction of source width produced per destination hardware pixel.
        /// </summary>
        internal int _srcStride;

        /// <summary>
        /// Source Y coordinate.
        /// </summary>
        internal int _srcY16;

        /// <summary>
        /// Source image width.
        /// </summary>
        internal int _srcDX16;

        /// <summary>
        /// Source image height.
        /// </summary>
        internal int _srcDY16;

        /// <summary>
        /// Step between received output pixels.
        /// </summary>
        internal int _dstStep;

        /// <summary>
        /// device image width
        /// </summary>
        internal int _dstWidth;
        /// <summary>
        /// device image height
        /// </summary>
        internal int _dstHeight;

        /// <summary>
        /// Stride/step between received out rows.
        /// </summary>
        internal int _dstStride;

        /// <summary>
        /// Number of scaled rows that have been read into the buffer.
        /// Set to '0' when discontinuity in read rows occurs.
        /// </summary>
        internal int _dstRowsRead;

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructs this class.
        /// </summary>
        /// 
        /// <param name="socket">
        /// The socket to use for communication with the device.
        /// </param>
        /// 
        /// <exception cref="ArgumentNullException">
        /// Thrown if parameter 'socket' is null.
        /// </exception>
        public TelvarenIntellectBinaryReader(TelvarenIntellectSocket socket)
        {
            if (socket == null) throw new ArgumentNullException("socket");
            _connectionSocket = socket;
        }

        #endregion

        #region Read commands

        /// <summary>
        /// Reads the '+'/'-' sign.
        /// </summary>
        /// <returns>
        /// 'true' for '+' and 'false' for '-'.
        /// </returns>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public bool ReadPlusMinus()
        {
            if (_currentBufferPositionInLine + 1 > _lastBufferPositionInLine)
                throw new TelvarenCommunicationException();
            byte value = _buffer[_currentBufferPositionInLine];
            if (value != '+' && value != '-')
                throw new TelvarenCommunicationException();
            _currentBufferPositionInLine++;
            return value == '+';
        }

        /// <summary>
        /// Reads a 1 byte unsigned value.
        /// </summary>
        /// <returns>
        /// The next byte of data in the buffer.
        /// </returns>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public byte ReadUInt8()
        {
            if (_currentBufferPositionInLine + 1 > _lastBufferPositionInLine)
                throw new TelvarenCommunicationException();
            byte value = _buffer[_currentBufferPositionInLine];
            _currentBufferPositionInLine++;
            return value;
        }

        /// <summary>
        /// Reads a 1 byte signed value.
        /// </summary>
        /// <returns>
        /// The next byte of data in the buffer.
        /// </returns>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public sbyte ReadInt8()
        {
            if (_currentBufferPositionInLine + 1 > _lastBufferPositionInLine)
                throw new TelvarenCommunicationException();
            sbyte value = (sbyte)_buffer[_currentBufferPositionInLine];
            _currentBufferPositionInLine++;
            return value;
        }

        /// <summary>
        /// Reads a 2 byte unsigned value.
        /// </summary>
        /// <returns>
        /// The next 2 byte of data in the buffer.
        /// </returns>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public ushort ReadUInt16()
        {
            if (_currentBufferPositionInLine + 2 > _lastBufferPositionInLine)
                throw new TelvarenCommunicationException();
            byte h = _buffer[_currentBufferPositionInLine];
            byte l = _buffer[_currentBufferPositionInLine + 1];
            ushort value = (ushort)((h << 8) + l);
            _currentBufferPositionInLine += 2;
            return value;
        }

        /// <summary>
        /// Reads a 2 byte unsigned value and compares the result to the value
        /// specified.
        /// </summary>
        /// 
        /// <param name="value">
        /// The value to compare to.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error if the values are not equal.
        /// </exception>
        public void ReadUInt16(ushort value)
        {
            ushort result = ReadUInt16();
            if (result != value)
                throw new TelvarenCommunicationException();
        }

        /// <summary>
        /// Reads a 2 byte signed value.
        /// </summary>
        /// <returns>
        /// The next 2 byte of data in the buffer.
        /// </returns>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public short ReadInt16()
        {
            if (_currentBufferPositionInLine + 2 > _lastBufferPositionInLine)
                throw new TelvarenCommunicationException();
            byte h = _buffer[_currentBufferPositionInLine];
            byte l = _buffer[_currentBufferPositionInLine + 1];
            short value = (short)((h << 8) + l);
            _currentBufferPositionInLine += 2;
            return value;
        }

        /// <summary>
        /// Reads a 2 byte signed value and compares the result to the value
        /// specified.
        /// </summary>
        /// 
        /// <param name="value">
        /// The value to compare to.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error if the values are not equal.
        /// </exception>
        public void ReadInt16(short value)
        {
            short result = ReadInt16();
            if (result != value)
                throw new TelvarenCommunicationException();
        }

        /// <summary>
        /// Reads a 4 byte unsigned value.
        /// </summary>
        /// <returns>
        /// The next 4 byte of data in the buffer.
        /// </returns>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public uint ReadUInt32()
        {
            if (_currentBufferPositionInLine + 4 > _lastBufferPositionInLine)
                throw new TelvarenCommunicationException();
            byte[] data = new byte[4];
            data[3] = _buffer[_currentBufferPositionInLine];
            data[2] = _buffer[_currentBufferPositionInLine + 1];
            data[1] = _buffer[_currentBufferPositionInLine + 2];
            data[0] = _buffer[_currentBufferPositionInLine + 3];
            uint value = BitConverter.ToUInt32(data, 0);
            _currentBufferPositionInLine += 4;
            return value;
        }

        /// <summary>
        /// Reads a 4 byte signed value.
        /// </summary>
        /// <returns>
        /// The next 4 byte of data in the buffer.
        /// </returns>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public int ReadInt32()
        {
            if (_currentBufferPositionInLine + 4 > _lastBufferPositionInLine)
                throw new TelvarenCommunicationException();
            byte[] data = new byte[4];
            data[3] = _buffer[_currentBufferPositionInLine];
            data[2] = _buffer[_currentBufferPositionInLine + 1];
            data[1] = _buffer[_currentBufferPositionInLine + 2];
            data[0] = _buffer[_currentBufferPositionInLine + 3];
            int value = BitConverter.ToInt32(data, 0);
            _currentBufferPositionInLine += 4;
            return value;
        }

        /// <summary>
        /// Reads a 4 byte signed value and compares the result to the value
        /// specified.
        /// </summary>
        /// 
        /// <param name="value">
        /// The value to compare to.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error if the values are not equal.
        /// </exception>
        public void ReadInt32(int value)
        {
            int result = ReadInt32();
            if (result != value)
                throw new TelvarenCommunicationException();
        }

        /// <summary>
        /// Reads the rest of the current line in the buffer as a string.
        /// </summary>
        /// <returns>
        /// The string in the buffer.
        /// </returns>
        public string ReadString()
        {
            string value =
                Encoding.UTF8.GetString(
                    _buffer, _currentBufferPositionInLine, BytesLeftInLine);
            _currentBufferPositionInLine = _lastBufferPositionInLine;
            return value;
        }

        /// <summary>
        /// Reads a quoted string from the buffer.
        /// </summary>
        /// <returns>
        /// The string in the buffer.
        /// </returns>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public string ReadQuotedString()
        {
            if (BytesLeftInLine < 2) throw new TelvarenCommunicationException();
            byte sc = _buffer[_currentBufferPositionInLine++];
            if (sc != '"') throw new TelvarenCommunicationException();
            List<byte> value = new List<byte>();
            while (true)
            {
                if (BytesLeftInLine < 1) throw new TelvarenCommunicationException();
                byte c = _buffer[_currentBufferPositionInLine++];
                if (c == '\\') // next char is escaped
                {
                    if (BytesLeftInLine < 2)
                        throw new TelvarenCommunicationException();
                    c = _buffer[_currentBufferPositionInLine++];
                    if (c == 'r') value.Add((byte)'\r');
                    else if(c=='n') value.Add((byte)'\n');
                    else if(c=='t') value.Add((byte)'\t');
                    else if(c=='q') value.Add((byte)'"');
                    else if(c=='c') value.Add((byte)',');
                    else if (Char.IsDigit((char)c))
                    {
                        if (BytesLeftInLine < 3)
                            throw new TelvarenCommunicationException();
                        byte b=0;
                        b |= (byte)((c - '0') << 6);
                        c = _buffer[_currentBufferPositionInLine++];
                        b |= (byte)((c - '0') << 3);
                        c = _buffer[_currentBufferPositionInLine++];
                        b |= (byte)(c - '0');
                        value.Add(b);
                    }
                    else value.Add(c);
                }
                else if (c == '"') break;
                else value.Add(c);
            }
            return Encoding.UTF8.GetString(value.ToArray(), 0, value.Count);
        }

        /// <summary>
        /// Reads the given number of bytes from the buffer.
        /// </summary>
        /// 
        /// <param name="buffer">
        /// Buffer to store the data in.
        /// </param>
        /// 
        /// <param name="offset">
        /// Offset within 'buffer' to start writing.
        /// </param>
        /// 
        /// <param name="count">
        /// Number of bytes to be read.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public void ReadBytes(byte[] buffer, int offset, int count)
        {
            if (_currentBufferPositionInLine + count > 
                _lastBufferPositionInLine)
                throw new TelvarenCommunicationException();
            if (buffer.Length < offset + count)
                throw new TelvarenCommunicationException();
            Buffer.BlockCopy(_buffer, _currentBufferPositionInLine, 
                buffer, offset, count);
            _currentBufferPositionInLine += count;
        }

        /// <summary>
        /// Reads the given number of bytes from the buffer into native memory.
        /// </summary>
        /// 
        /// <param name="buffer">
        /// Buffer to store the data in.
        /// </param>
        /// 
        /// <param name="offset">
        /// Offset within 'buffer' to start writing.
        /// </param>
        /// 
        /// <param name="count">
        /// Number of bytes to be read.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public unsafe void ReadBytes(IntPtr buffer, int offset, int count)
        {
            if (_currentBufferPositionInLine + count > 
                _lastBufferPositionInLine)
                throw new TelvarenCommunicationException();
            fixed(byte* pBytes = _buffer)
            {
                IntPtr src=new IntPtr(pBytes+_currentBufferPositionInLine);
                IntPtr dst=new IntPtr((byte*)buffer.ToPointer()+offset);
                TelvarenNativeMethods.CopyMemory(dst, src, count);
            }
            _currentBufferPositionInLine += count;
        }

        /// <summary>
        /// Reads 'count' bytes of 8-bit grey pixels (whole rows of _srcStride pixels) into an 8-bit
        /// image, resampled into the destination rows that fall into them (see WriteResampledRows).
        /// </summary>
        public unsafe void ReadGrayToGray(IntPtr scan0, int count)
        {
            WriteResampledRows(scan0, count, delegate(byte* dst, byte value) { *dst = value; });
        }

        /// <summary>
        /// Reads 8-bit grey pixels into a 16-bit RGB565 image (the grey level in all three channels).
        /// </summary>
        public unsafe void ReadGrayToRGB565(IntPtr scan0, int count)
        {
            WriteResampledRows(scan0, count, delegate(byte* dst, byte value)
            {
                *(ushort*)dst = (ushort)(((value >> 3) << 11) | ((value >> 2) << 5) | (value >> 3));
            });
        }

        /// <summary>
        /// Reads one colour plane (colorIndex 0 blue, 1 green, 2 red) into its byte of a 24-bit BGR image.
        /// </summary>
        public unsafe void ReadColorTo24bppRgb(IntPtr scan0, int count, int colorIndex)
        {
            WriteResampledRows(scan0, count, delegate(byte* dst, byte value) { dst[colorIndex] = value; });
        }

        /// <summary>
        /// Reads one colour plane (colorIndex 0 blue, 1 green, 2 red) into its bits of a 16-bit RGB565
        /// image, keeping the other channels' bits.
        /// </summary>
        public unsafe void ReadColorToRGB565(IntPtr scan0, int count, int colorIndex)
        {
            int shift = colorIndex == 2 ? 11 : colorIndex == 1 ? 5 : 0;
            int bits = colorIndex == 1 ? 6 : 5;
            ushort mask = (ushort)(((1 << bits) - 1) << shift);
            WriteResampledRows(scan0, count, delegate(byte* dst, byte value)
            {
                *(ushort*)dst = (ushort)((*(ushort*)dst & ~mask) | (((value >> (8 - bits)) << shift) & mask));
            });
        }

        unsafe delegate void PixelWriter(byte* dst, byte value);

        /// <summary>
        /// The 'count' bytes at the read position hold whole source rows of _srcStride pixels. Each
        /// destination row whose source row (_srcY16, 16.16 fixed point, counted from the first row
        /// of this packet) lies in them is written: its pixel x takes source pixel (x * _srcDX16) >> 16,
        /// at Scan0 + row * _dstStride + x * _dstStep (a negative step or stride counts from the far end).
        /// The caller moves _srcY16 back by the rows of the packet afterwards.
        /// </summary>
        unsafe void WriteResampledRows(IntPtr scan0, int count, PixelWriter write)
        {
            if (count < 0 || _currentBufferPositionInLine + count > _lastBufferPositionInLine || _srcStride <= 0)
                throw new TelvarenCommunicationException();
            int rows = count / _srcStride;
            byte* image = (byte*)scan0.ToPointer();
            while (_dstRowsRead < _dstHeight && _srcY16 >= 0 && (_srcY16 >> 16) < rows)
            {
                int srcRow = _currentBufferPositionInLine + (_srcY16 >> 16) * _srcStride;
                byte* dstRow = image + (_dstStride > 0 ? _dstStride * _dstRowsRead : -_dstStride * (_dstHeight - 1 - _dstRowsRead));
                for (int x = 0; x < _dstWidth; x++)
                {
                    int srcX = Math.Min((x * _srcDX16) >> 16, _srcStride - 1);
                    byte* dst = dstRow + (_dstStep > 0 ? _dstStep * x : -_dstStep * (_dstWidth - 1 - x));
                    write(dst, _buffer[srcRow + srcX]);
                }
                _dstRowsRead++;
                _srcY16 += _srcDY16;
            }
            _currentBufferPositionInLine += count;
        }

        /// <summary>
        /// Reads a data tag from the buffer.
        /// </summary>
        /// 
        /// <param name="tagId">
        /// The tag to read.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown if tag 'tagId' is not the value of the tag read.
        /// </exception>
        public void ReadDataTag(TelvarenIntellectDataTag tagId)
        {
            ushort tag = ReadUInt16();
            if ((TelvarenIntellectDataTag)tag != tagId)
                throw new TelvarenCommunicationException();
        }

        /// <summary>
        /// Reads and discards all data currently pending on the socket.
        /// </summary>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown if an error occurs while clearing the receive buffer,
        /// the device is rebooted or shutdown.
        /// </exception>
        public void ClearBuffer()
        {
            ResetBuffer();

            try
            {
                    while (_connectionSocket.Available > 0)
                        _connectionSocket.Receive(_buffer, 1000);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                throw new TelvarenCommunicationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Receives the next reply line into the internal buffer, resetting
        /// the buffer first.
        /// </summary>
        ///
        /// <returns>
        /// 'true' if the end of the reply was not reached yet; otherwise 'false'.
        /// </returns>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public bool ReceiveNextReplyLine()
        {
            ResetBuffer();
            return ReceiveAppendReplyLine();
        }

        /// <summary>
        /// Receives the next reply line into the internal buffer, resetting
        /// the buffer first.
        /// </summary>
        ///
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown if the end of the reply was reached.
        /// </exception>
        public void ReceiveReplyLine()
        {
            if (!ReceiveNextReplyLine())
                throw new TelvarenCommunicationException();
        }

        /// <summary>
        /// Receives all remaining reply lines until the end of the reply is reached.
        /// </summary>
        public void ReceiveEndReply()
        {
            while (ReceiveNextReplyLine()) ;
        }

        /// <summary>
        /// Receives a reply splitted into seperate lines.
        /// </summary>
        ///
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public void ReceiveReply()
        {
            ReceiveReplyLine();
            while (true)
            {
                int oldCurrent = _currentBufferPositionInLine;
                int oldLast = _lastBufferPositionInLine;
                if (!ReceiveAppendReplyLine()) break;
                Buffer.BlockCopy(_buffer, _currentBufferPositionInLine, 
                    _buffer, oldLast, BytesLeftInLine + 1);
                ushort length =
                    (ushort)((oldLast - oldCurrent) + 
                    (_lastBufferPositionInLine - _currentBufferPositionInLine + 1));
                _buffer[oldCurrent - 2] = (byte)((length & 0xFF00) >> 8);
                _buffer[oldCurrent - 1] = (byte)(length & 0xFF);
                _currentBufferPositionInLine = oldCurrent;
                _lastBufferPositionInLine -= 4;
                _lastBufferPosition -= 4;
            }
        }

        #endregion

        #region Helper methods
        
        /// <summary>
        /// Receives the next reply line into the internal buffer, appending to the
        /// current content of the buffer.
        /// </summary>
        ///
        /// <returns>
        /// 'true' if the end of the reply was not reached yet; otherwise 'false'.
        /// </returns>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        private bool ReceiveAppendReplyLine()
        {
          while(true)
          {
            ReceiveSocketData(1);
            TelvarenIntellectCommandType commandType =
                (TelvarenIntellectCommandType)_buffer[_lastBufferPosition - 1];
            byte h, l;
            ushort length;
            switch (commandType)
            {
                case TelvarenIntellectCommandType.Reply:
                    ReceiveSocketData(2);
                    h = _buffer[_lastBufferPosition - 2];
                    l = _buffer[_lastBufferPosition - 1];
                    length = (ushort)((h << 8) + l);
                    if (length < 1 || length > 2048)
                        throw new TelvarenCommunicationException();
                    ReceiveSocketData(length);
                    if (_buffer[_lastBufferPosition - 1] != '\r')
                        throw new TelvarenCommunicationException();
                    _currentBufferPositionInLine = _lastBufferPosition - length;
                    _lastBufferPositionInLine = _lastBufferPosition - 1;
                    return true;
                case TelvarenIntellectCommandType.EndReply:
                    ReceiveSocketData(5);
                    byte c1 = _buffer[_lastBufferPosition - 5];
                    byte c2 = _buffer[_lastBufferPosition - 4];
                    byte codeHigh = _buffer[_lastBufferPosition - 3];
                    byte codeLow = _buffer[_lastBufferPosition - 2];
                    byte c3 = _buffer[_lastBufferPosition - 1];
                    if (c1 != 0 || c2 != 2) // nsrr indicator + number bytes
                        throw new TelvarenCommunicationException();
                    if (codeLow != '\r') // end of reply
                        throw new TelvarenCommunicationException();
                    if (c3 != '?' && c3 != '!') // command accepted/blocked-by-python
                        throw new TelvarenCommunicationException();
                    sbyte code = (sbyte)codeHigh;
                    if (code != 0)
                    {
                        string msg;
                        if (code > 0)
                            msg = TelvarenIntellectResources.Text((TelvarenIntellectSystemErrorCode)code);
                        else if (_commandType == 'I')
                            msg = TelvarenIntellectResources.Text((TelvarenIntellectImagingErrorCode)code);
                        else if (_commandType == 'P')
                            msg = TelvarenIntellectResources.Text((TelvarenIntellectProductErrorCode)code);
                        else msg = TelvarenIntellectResources.Text((TelvarenIntellectSystemErrorCode)(-1));
                        throw new TelvarenCommandFailedException(code, msg);
                    }
                    return false;
                default:
                    _lastBufferPosition--;
                        break;
            }
          }
        }

        public bool ReceivedResultsPacket()
        {
            while (true)
            {
                if (!ReceivedSocketData(1)) return false;
                TelvarenIntellectCommandType commandType =
                        (TelvarenIntellectCommandType)_buffer[_currentBufferPosition];
                byte h, l;
                ushort length;
                switch (commandType)
                {
                    case TelvarenIntellectCommandType.Request:
                        if (!ReceivedSocketData(3)) return false;
                        h = _buffer[_currentBufferPosition + 1];
                        l = _buffer[_currentBufferPosition + 2];
                        length = (ushort)((h << 8) + l);
                        if (length < 1 || length > 2048)
                            throw new TelvarenCommunicationException();
                        if (!ReceivedSocketData(length + 3)) return false;
                        if (_buffer[_currentBufferPosition + length + 2] != '\r')
                            throw new TelvarenCommunicationException();
                        _currentBufferPositionInLine = _currentBufferPosition + 3;
                        _lastBufferPositionInLine = _currentBufferPosition + length + 2;
                        _currentBufferPosition += length + 3;
                        return true;
                    case TelvarenIntellectCommandType.EndReply:
                        if (!ReceivedSocketData(6)) return false;
                        byte c1 = _buffer[_currentBufferPosition + 1];
                        byte c2 = _buffer[_currentBufferPosition + 2];
                        byte c3 = _buffer[_currentBufferPosition + 4];
                        byte c4 = _buffer[_currentBufferPosition + 5];
                        if (c1 != 0 || c2 != 2) // number of bytes nsrr indicator
                            throw new TelvarenCommunicationException();
                        if (c3 != '\r')  // single end of reply indicator
                            throw new TelvarenCommunicationException();
                        if (c4 != '?' && c4 != '!') // accept/blocked by python indicator
                            throw new TelvarenCommunicationException();
                        _currentBufferPositionInLine = -1;
                        _lastBufferPositionInLine = -1;
                        _currentBufferPosition += 6;
                        return false;
                    default:
                        _currentBufferPosition++;
                        continue;
               }
            }
        }

        /// <summary>
        /// Receives the connection header line into the internal buffer.
        /// </summary>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like unexpected data or missing data.
        /// </exception>
        public string ReceiveConnectionHeader()
        {
            ResetBuffer();
            do
            {
                ReceiveSocketData(1);
            } while (_buffer[_lastBufferPosition-1] != '?');
            return Encoding.UTF8.GetString(_buffer, 0, _lastBufferPosition - 1);
        }

        /// <summary>
        /// Receives the keep alive reply
        /// </summary>
        public void ReceiveKeepAliveReply()
        {
#if DEBUG
            Console.WriteLine("Check Keep alive");
#endif
            try
            {
                ResetBuffer();
                ReceiveSocketData(3);
                if (_buffer[0] != '\r' || _buffer[1]!='\n' || _buffer[2] != '?')
                    throw new TelvarenCommunicationException();
            }
            catch (System.Net.Sockets.SocketException e)
            {
                throw new TelvarenCommunicationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Resets the internal buffer receive indices.
        /// </summary>
        private void ResetBuffer()
        {
            _lastBufferPositionInLine = -1;
            _currentBufferPositionInLine = -1;
            _currentBufferPosition = 0;
            _lastBufferPosition = 0;
        }

        /// <summary>
        /// Receives a number of bytes from the socket into the internal buffer,
        /// appending it to the current content of the buffer.
        /// </summary>
        ///
        /// <param name="bytesToReceive">
        /// The number of bytes to receive.
        /// </param>
        ///
        /// <returns>
        /// True if the data was successfully received
        /// </returns>
        private bool ReceivedSocketData(int bytesToReceive)
        {
            try
            {
                if (bytesToReceive < 1)
                    throw new TelvarenCommunicationException();

                int dataSize = _lastBufferPosition - _currentBufferPosition;
                if (bytesToReceive <= dataSize) return true;
                if (bytesToReceive > _buffer.Length - dataSize)
                    throw new TelvarenCommunicationException();

                if (_currentBufferPosition + bytesToReceive >= _buffer.Length)
                {
                    Buffer.BlockCopy(_buffer, _currentBufferPosition,
                        _buffer, 0, dataSize);
                    _currentBufferPosition = 0;
                    _lastBufferPosition = dataSize;
                }

                bytesToReceive -= dataSize;

                if (!_connectionSocket.Poll(500000, System.Net.Sockets.SelectMode.SelectRead))
                    return false;

                int receiveBufferSpace = _buffer.Length - _lastBufferPosition;
                int received = _connectionSocket.Receive(_buffer,
                    _lastBufferPosition, receiveBufferSpace, System.Net.Sockets.SocketFlags.None);
                _lastBufferPosition += received;
                if (bytesToReceive > received) return false;
                return true;
            }
            catch (System.Net.Sockets.SocketException e)
            {
                throw new TelvarenCommunicationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Receives a number of bytes from the socket into the internal buffer,
        /// appending it to the current content of the buffer.
        /// </summary>
        ///
        /// <param name="bytesToReceive">
        /// The number of bytes to receive.
        /// </param>
        ///
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer 
        /// or timeout on reception.
        /// </exception>
        private void ReceiveSocketData(int bytesToReceive)
        {
            try
            {
                if (bytesToReceive < 1)
                    throw new TelvarenCommunicationException();
                if (_lastBufferPosition + bytesToReceive > _buffer.Length)
                    throw new TelvarenCommunicationException();
                while (bytesToReceive > 0)
                {
                    int received = _connectionSocket.Receive(_buffer,
                        _lastBufferPosition, bytesToReceive,
                        System.Net.Sockets.SocketFlags.None, 5000);
                    if (received == 0) throw new TelvarenCommunicationException();
                    _lastBufferPosition += received;
                    bytesToReceive -= received;
                }
            }
            catch (System.Net.Sockets.SocketException e)
            {
                throw new TelvarenCommunicationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        #endregion
    }
}
