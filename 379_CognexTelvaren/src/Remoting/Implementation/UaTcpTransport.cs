using System;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Serialization.Implementation;

namespace Cognex.Telvaren.Remoting.Implementation
{
    #region UaTcp Data-Oriented Protocol

    /// <summary>
    /// Windows tcp message header, used instead of that used by the OPC UA specification.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 36, Pack = 1)]
    partial struct TelvarenUaTcpDataMessageHeader
    {
        /// <summary>
        /// The UaTcp partial message signature is the ASCII string "UATC".
        /// </summary>
        public const int PartialSignature = 0x43544155;

        /// <summary>
        /// The UaTcp complete message signature is the ASCII string "UATG".
        /// </summary>
        public const int CompleteSignature = 0x47544155;

        /// <summary>
        /// _messageType must remain the first field. The receive stream reads it separately and
        /// then fills the rest of the header starting 4 bytes in.
        /// </summary>
        private int _messageType;
        private int _length;
        private Guid _connectionId;
        private int _requestId;
        private int _dataLength;

        /// <summary>
        /// The Message Type. Can be one of the following Signatures:<para />
        /// UaTcpDataMessageHeader.PartialSignature<para />
        /// UaTcpDataMessageHeader.CompleteSignature
        /// </summary>
        public int MessageType
        {
            get
            {
                return _messageType;
            }
            set
            {
                if (value == CompleteSignature || value == PartialSignature)
                    _messageType = value;
                else
                    throw new InvalidOperationException("Invalid data header message type");
            }
        }

        /// <summary>
        /// True if this the last piece of cross-language marshalled data in the service message.
        /// </summary>
        public bool IsComplete
        {
            get { return _messageType == CompleteSignature; }
            set { _messageType = value ? CompleteSignature : PartialSignature; }
        }

        /// <summary>
        /// The length of the complete message. This is derived as the length
        /// of the header plus DataLength.
        /// </summary>
        /// <see cref="DataLength"/>
        public int Length
        {
            get { return _length; }
        }

        /// <summary>
        /// The diagnostic identifier for the connection. This identifier is assigned by
        /// a session owner, and if a server has a problem with the identifier, it returns
        /// a message associated with that identifier.
        /// </summary>
        public Guid ConnectionId
        {
            get { return _connectionId; }
            set { _connectionId = value; }
        }

        /// <summary>
        /// The session owner-assigned identifier for the currently-executed request/response
        /// conversation. If a server has a problem with the payload sent- or received with 
        /// that identifier, it returns a message addressing the problem.
        /// </summary>
        public int RequestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }

        /// <summary>
        /// The length of actual marshalling-language data in the service message.
        /// </summary>
        /// <see cref="Length"/>
        public unsafe int DataLength
        {
            get { return _dataLength; }
            set
            {
                _dataLength = value;
                // Example: DataLength 100 gives a Length of 136, because the 36-byte header is
                // included. This is the only place _length is set.
                _length = value + sizeof(TelvarenUaTcpDataMessageHeader);
            }
        }
    }

    /// <summary>
    /// Stream used to receive tcp data over a tcp pipe.
    /// </summary>
    class TelvarenUaTcpDataReceiveStream : Stream, ITelvarenDirectMemoryStream
    {
        private readonly Stream _baseStream;
        private readonly ITelvarenDirectMemoryStream _baseStreamDirect;

        private bool _receivingServiceMessage;
        private TelvarenUaTcpDataMessageHeader _receiveDataHeader;
        private int _bytesLeftInData;

        private byte[] _readBuffer;
        private const int ReadBufferLength = 256;

        public TelvarenUaTcpDataReceiveStream(Stream baseStream)
        {
            _baseStream = baseStream;
            _baseStreamDirect = baseStream as ITelvarenDirectMemoryStream;
        }

        /// <summary>
        /// Signals the beginning of the receipt of a service message. A service message
        /// has its own message type, and must be terminated before it will return true for
        /// a call to IsEndOfMessage. <para />
        /// Note that this only begins an attempt to receive a service message. In the Windows
        /// tcp protocol, no data segments are pre-fetched in the stream. Rather each data segment is
        /// obtained by BeginNewDataSegment only when the previous one has been exhausted.<para />
        /// </summary>
        public TelvarenUaTcpDataMessageHeader BeginReceiveServiceMessage(int messageType)
        {
            if (_receivingServiceMessage)
                throw new InvalidOperationException("Attempt to begin receiving a service message before the previous one is complete.");
            // The caller has already read the 4-byte message type from the stream, so only the
            // remaining header bytes are read here.
            BeginNewDataSegment(messageType);
            _receivingServiceMessage = true;
            return _receiveDataHeader;
        }

        /// <summary>
        /// Call to exhaust the remainder of the current message so that it can move past the end
        /// of the current service message and be ready to read the next one.
        /// </summary>
        public int EndReceiveServiceMessage()
        {
            if (!_receivingServiceMessage)
                throw new InvalidOperationException("Attempt to end receiving a service message when one is not in progress.");
            int bytesFlushed = 0;
            // Data is skipped through every later segment until the one marked complete has been
            // used up, leaving the base stream at the next service message.
            while (_bytesLeftInData > 0 || !_receiveDataHeader.IsComplete)
            {
                if (_bytesLeftInData == 0)
                    BeginNewDataSegment();
                bytesFlushed += _bytesLeftInData;
                // A segment with no data is not sought, so an empty complete segment ends the
                // loop instead of throwing EndOfStreamException from PrepareToRead.
                if (_bytesLeftInData > 0)
                    Seek(_bytesLeftInData, SeekOrigin.Current);
            }
            _receivingServiceMessage = false;
            return bytesFlushed;
        }

        private unsafe void BeginNewDataSegment()
        {
            int messageType;
            // The type is read first, on its own, so that an unknown signature is rejected before
            // any further header bytes are consumed.
            TelvarenBinaryReader.ReadAllBytes(_baseStream, new IntPtr(&messageType),
                sizeof(int));
            BeginNewDataSegment(messageType);
        }

        private unsafe void BeginNewDataSegment(int messageType)
        {
            if (messageType == TelvarenUaTcpDataMessageHeader.CompleteSignature ||
                messageType == TelvarenUaTcpDataMessageHeader.PartialSignature)
            {
                _receiveDataHeader.MessageType = messageType;
                // The struct is filled in place from offset 4. This keeps the MessageType already
                // set and overwrites the remaining header fields with bytes from the stream.
                fixed (TelvarenUaTcpDataMessageHeader* headerPtr = &_receiveDataHeader)
                    TelvarenBinaryReader.ReadAllBytes(_baseStream, new IntPtr((byte*) headerPtr + sizeof(int)),
                        sizeof (TelvarenUaTcpDataMessageHeader) - sizeof(int));
                _bytesLeftInData = _receiveDataHeader.DataLength;
                // A negative length would make the read loops never end or go past the segment, so
                // it is rejected.
                if (_bytesLeftInData < 0)
                    throw new TelvarenSerializationTypeException("Invalid UA TCP message header data length.");
            }
            else
            {
                throw new Exception();
            }
        }

        #region Stream Impl - Unsupported operations
        public override bool CanSeek
        {
            // Seeking is reported as possible exactly while there is still message data to skip.
            get { return CanRead; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Skips forward over data of the current service message. Only forward seeks
        /// relative to the current position are supported.
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="origin"></param>
        public override long Seek(long offset, SeekOrigin origin)
        {
            PrepareToRead();
            // PrepareToRead runs before the checks, so it may already load the next segment header
            // or throw at the end of the message.
            if (!CanRead || origin != SeekOrigin.Current || offset < 0 || offset > int.MaxValue)
                throw new InvalidOperationException("Invalid seek operation on UA TCP data receive stream");

            if (_readBuffer == null)
                _readBuffer = new byte[ReadBufferLength];

            int bytesRemaining = (int) offset;
            while (bytesRemaining > 0)
            {
                int bytesToRead = Math.Min(ReadBufferLength, bytesRemaining);
                int bytesRead = Read(_readBuffer, 0, bytesToRead);
                if (bytesRead == 0)
                    throw new EndOfStreamException();
                bytesRemaining -= bytesRead;
            }
            return 0;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override void Flush()
        {
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public void Write(IntPtr buffer, int count)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// True while a service message is being received and data of it remains.
        /// </summary>
        public override bool CanRead
        {
            get { return _receivingServiceMessage && (_bytesLeftInData > 0 || !_receiveDataHeader.IsComplete); }
        }

        /// <summary>
        /// Reads from the underlying stream, termininating reads (and other operations) as you
        /// hit a segment boundary.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
                throw new ArgumentNullException("buffer");
            if (offset < 0 || count < 0 || offset + count > buffer.Length)
                throw new IndexOutOfRangeException();

            PrepareToRead();
            // A single read never goes past the current segment, so the header of the next segment
            // is never passed back to the caller as data.
            int bytesToRead = Math.Min(_bytesLeftInData, count);
            int bytesRead = _baseStream.Read(buffer, offset, bytesToRead);
            _bytesLeftInData -= bytesRead;
            return bytesRead;
        }

        public int Read(IntPtr buffer, int count)
        {
            PrepareToRead();
            int bytesToRead = Math.Min(_bytesLeftInData, count);
            int bytesRead = ReadDirect(buffer, bytesToRead);
            _bytesLeftInData -= bytesRead;
            return bytesRead;
        }

        /// <summary>
        /// Moves own cursor into the base stream to the byte after the returned
        /// read header, in the next data segment.
        /// </summary>
        private void PrepareToRead()
        {
            if (!_receivingServiceMessage)
                throw new EndOfStreamException();

            // Zero-length segments are skipped by reading headers until one has data, or until the
            // complete segment ends the message.
            while (_bytesLeftInData == 0)
            {
                if (_receiveDataHeader.IsComplete)
                {
                    _receivingServiceMessage = false;
                    throw new EndOfStreamException();
                }
                BeginNewDataSegment();
            }
            return;
        }

        private int ReadDirect(IntPtr destination, int count)
        {
            int bytesRead;
            if (_baseStreamDirect != null)
                bytesRead = _baseStreamDirect.Read(destination, count);
            else
            {
                if (_readBuffer == null)
                    _readBuffer = new byte[ReadBufferLength];
                // Without direct memory access, at most 256 bytes are read per call, so callers
                // must loop to read larger amounts.
                bytesRead = _baseStream.Read(_readBuffer, 0, Math.Min(count, ReadBufferLength));
                Marshal.Copy(_readBuffer, 0, destination, bytesRead);
            }
            return bytesRead;
        }
    }

    /// <summary>
    /// Stream used to send tcp data over a tcp pipe.
    /// </summary>
    class TelvarenUaTcpDataSendStream : Stream, ITelvarenDirectMemoryStream
    {
        /// <summary>
        /// Stream across which data will be sent. Must be set before
        /// writes will succeed.
        /// </summary>
        private readonly Stream _baseStream;
        
        /// <summary>
        /// The base stream as a direct memory stream, or null if it is not one.
        /// </summary>
        private readonly ITelvarenDirectMemoryStream _baseStreamDirect;
        
        /// <summary>
        /// Length of tcp message header plus tcp message buffer.
        /// </summary>
        private readonly int _maxSendLength;

        /// <summary>
        /// Maximum size of the send buffer, in bytes
        /// </summary>
        private const int MaxSendBufferSize = 5000;

        /// <summary>
        /// Data header associated with sending segments.
        /// </summary>
        private TelvarenUaTcpDataMessageHeader _sendDataHeader;

        /// <summary>
        /// Buffer used to marshal data into until the buffer is full or one must
        /// be sent for another reason. MaxSendLength bytes are allocated, and the
        /// first MessageHeaderSize bytes are reserved and overwritten every time
        /// a send takes place.
        /// </summary>
        private readonly byte[] _sendBuffer;

        /// <summary>
        /// Bytes count in the send buffer.
        /// </summary>
        private int _sendBufferBytes;

        /// <summary>
        /// Max bytes that can be placed in the send buffer (max send length minus
        /// tcp header length.
        /// </summary>
        private readonly int _maxSendBufferBytes;

        /// <summary>
        /// True while a service message is in the process of being sent through this stream.
        /// </summary>
        private bool _sendingServiceMessage;

        public unsafe TelvarenUaTcpDataSendStream(Stream baseStream, int maxSendLength)
        {
            _baseStream = baseStream;
            _baseStreamDirect = baseStream as ITelvarenDirectMemoryStream;
            _maxSendLength = maxSendLength;
            // A length that leaves no room for data after the header would make every write loop
            // without sending anything.
            if (maxSendLength <= sizeof(TelvarenUaTcpDataMessageHeader))
                throw new TelvarenCommunicationException("Invalid send buffer length " + maxSendLength);
            int messageTxBufferLength = Math.Min(maxSendLength, MaxSendBufferSize);
            // One extra byte past the usable area is allocated and set to a fixed value; no code
            // here reads it.
            _sendBuffer = new byte[messageTxBufferLength + 1];
            _sendBuffer[_sendBuffer.Length - 1] = 0x2A;
            // Example: with maxSendLength 2000, each buffered segment carries up to 2000 - 36 =
            // 1964 data bytes. The buffer itself is capped at 5000 bytes.
            _maxSendBufferBytes = messageTxBufferLength - sizeof(TelvarenUaTcpDataMessageHeader);
        }

        /// <summary>
        /// Begins the marshalling of service message data.
        /// </summary>
        /// <param name="connectionId"></param>
        /// <param name="requestId"></param>
        public void BeginSendServiceMessage(Guid connectionId, int requestId)
        {
            if (_sendingServiceMessage)
                throw new InvalidOperationException("Attempt to being sending a service message before the previous one is complete.");
            // Segments start out as partial. Only EndSendServiceMessage marks the last one as
            // complete.
            _sendDataHeader.IsComplete = false;
            _sendDataHeader.ConnectionId = connectionId;
            _sendDataHeader.RequestId = requestId;
            _sendBufferBytes = 0;
            _sendingServiceMessage = true;
        }

        /// <summary>
        /// Ends marshalling of service message data.
        /// </summary>
        public void EndSendServiceMessage()
        {
            if (!_sendingServiceMessage)
                throw new InvalidOperationException("Attempt to end sending a service message when not sending one.");
            // The flag is set before flushing, so the final segment is always sent, even with no
            // data, to mark the end of the message.
            _sendDataHeader.IsComplete = true;
            _sendingServiceMessage = false;
            FlushSendBuffer();
            _baseStream.Flush();
        }

        #region Stream Impl - Unsupported operations
        public override bool CanSeek
        {
            get { return false; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override bool CanRead
        {
            get { return false; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public int Read(IntPtr buffer, int count)
        {
            throw new NotSupportedException();
        }
        #endregion

        public override bool CanWrite
        {
            get { return _sendingServiceMessage; }
        }

        /// <summary>
        /// Flush the currentl accumulated write. This can cause a new segment to be written,
        /// but will not terminate the service message using the isComplete flag.
        /// </summary>
        public override void Flush()
        {
            if (!_sendingServiceMessage)
                throw new InvalidOperationException("Attempt to flush data stream when not sending a service message");
            FlushSendBuffer();
            _baseStream.Flush();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
                throw new ArgumentNullException("buffer");
            if (offset < 0 || count < 0 || offset + count > buffer.Length)
                throw new IndexOutOfRangeException();

            unsafe
            {
                fixed (byte* bufferPtr = buffer)
                    Write(new IntPtr(bufferPtr + offset), count);
            }
        }

        public unsafe void Write(IntPtr buffer, int count)
        {
            if (!_sendingServiceMessage)
                throw new InvalidOperationException("Attempt to write to stream when not sending a service message");

            int spaceLeftInUntransmittedBuffer = _maxSendBufferBytes - _sendBufferBytes;
            // The write is buffered unless it overflows the buffer by more than one full segment
            // and the base stream supports direct writes. Example: with 1964 bytes per segment and
            // 100 already buffered, a 4000-byte write goes unbuffered after 1864 bytes fill the
            // buffer.
            if (count - spaceLeftInUntransmittedBuffer <= _maxSendBufferBytes ||
                _baseStreamDirect == null)
            {
                BufferedWrite(buffer, count);
                return;
            }

            // Buffer only enough to flush
            BufferedWrite(buffer, spaceLeftInUntransmittedBuffer);
            // Flush the buffer
            FlushSendBuffer();
            // Unbuffered write the rest of the bytes
            UnbufferedWrite(new IntPtr((byte*) buffer + spaceLeftInUntransmittedBuffer),
                            count - spaceLeftInUntransmittedBuffer);
        }

        /// <summary>
        /// Write with internal buffering over the base stream.
        /// </summary>
        /// <param name="buffer">Pointer to the start of data to write through the stream.</param>
        /// <param name="count">Amount of data to write starting at buffer pointer.</param>
        private unsafe void BufferedWrite(IntPtr buffer, int count)
        {
            int bytesLeft = count;
            byte* currentWritePosition = (byte*) buffer;
            do
            {
                int spaceLeftInBuffer = _maxSendBufferBytes - _sendBufferBytes;

                int bytesToWrite = Math.Min(bytesLeft, spaceLeftInBuffer);
                if (bytesToWrite > 0)
                {
                    // Data is placed after the reserved header area at the front of _sendBuffer,
                    // which ToBuffer overwrites on every flush.
                    Marshal.Copy(new IntPtr(currentWritePosition), _sendBuffer, 
                        sizeof(TelvarenUaTcpDataMessageHeader) + _sendBufferBytes, bytesToWrite);
                    _sendBufferBytes += bytesToWrite;
                    bytesLeft -= bytesToWrite;
                    currentWritePosition += bytesToWrite;
                }

                // A flush happens only when more data remains, so a write that exactly fills the
                // buffer leaves it to be sent by the next write or by an explicit flush.
                if (bytesLeft > 0)
                    FlushSendBuffer();
            } while (bytesLeft > 0);
            return;
        }

        /// <summary>
        /// Write without internal buffering over a stream that supports direct memory access.
        /// </summary>
        /// <param name="buffer">Pointer to the start of data to write through the stream.</param>
        /// <param name="count">Amount of data to write starting at buffer pointer.</param>
        private unsafe void UnbufferedWrite(IntPtr buffer, int count)
        {
            int bytesLeft = count;
            byte* currentWritePosition = (byte*) buffer;
            while (bytesLeft > 0)
            {
                // Direct segments can hold up to maxSendLength - 36 bytes, which can be more than
                // a buffered segment because the buffer is capped at 5000 bytes.
                int bytesToWrite = Math.Min(bytesLeft, _maxSendLength - sizeof(TelvarenUaTcpDataMessageHeader));
                _sendDataHeader.DataLength = bytesToWrite;
                _sendDataHeader.ToBuffer(_sendBuffer);
                // The header is sent from the front of the send buffer. This is safe because the
                // buffer was just flushed and its data area is empty.
                _baseStream.Write(_sendBuffer, 0, sizeof(TelvarenUaTcpDataMessageHeader));
                _baseStreamDirect.Write(new IntPtr(currentWritePosition), bytesToWrite);

                currentWritePosition += bytesToWrite;
                bytesLeft -= bytesToWrite;
                // A tail that fits into one buffered segment is buffered instead of sent as its
                // own small segment.
                if (bytesLeft > 0 && bytesLeft <= _maxSendBufferBytes)
                {
                    BufferedWrite(new IntPtr(currentWritePosition), bytesLeft);
                    return;
                }
            }
        }

        /// <summary>
        /// Only flushes out a segment if there is data in the send buffer, or if this
        /// has been terminated by a call to EndSendServiceMessage().
        /// </summary>
        private void FlushSendBuffer()
        {
            // An empty partial segment is never sent. An empty complete segment is still needed to
            // end the message.
            if (_sendBufferBytes > 0 || _sendDataHeader.IsComplete)
            {
                _sendDataHeader.DataLength = _sendBufferBytes;
                _sendDataHeader.ToBuffer(_sendBuffer);
                _baseStream.Write(_sendBuffer, 0, _sendDataHeader.Length);
                _sendBufferBytes = 0;
            }
        }
    }
    #endregion //UaTcp Data-Oriented Protocol
}
