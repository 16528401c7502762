using System;
using System.IO;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Serialization.Implementation;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Remoting.Implementation
{
  /// <summary>
  /// Header structure for the UA TCP data messages.
  /// </summary>
  internal struct TelvarenUaTcpDataMessageHeader
  {
    /// <summary>
    /// Signature for the data message header of a chunked preceeding chunk.
    /// </summary>
    public const int PartialSignature = 0x43544155;
    
    /// <summary>
    /// Sigature for the data header of either a single chunk message or the final chunk of a multi-chunk message.
    /// </summary>
    public const int CompleteSignature = 0x47544155;

    private int _messageType;
    private int _length;
    private Guid _connectionId;
    private System.Int32 _requestId;

    private System.Int32 _dataLength;

    public int MessageType
    {
      get { return _messageType; }
      set
      {
        if (value == CompleteSignature || value == PartialSignature)
          _messageType = value;
        else
          throw new System.InvalidOperationException("Invalid data header message type");
      }
    }

    public bool IsComplete
    {
      get { return _messageType == CompleteSignature; }
      set { _messageType = value ? CompleteSignature : PartialSignature; }
    }

    /// <summary>
    /// This includes the length of the header.
    /// </summary>
    public int Length
    {
      get { return _length; }
    }

    public Guid ConnectionId
    {
      get { return _connectionId; }
      set { _connectionId = value; }
    }

    public int RequestId
    {
      get { return _requestId; }
      set { _requestId = value; }
    }

    /// <summary>
    /// sizeof measures the whole struct, so Length always equals DataLength plus the struct's own
    /// size.
    /// </summary>
    public unsafe int DataLength
    {
      get { return _dataLength; }
      set
      {
        _dataLength = value;
        _length = value + sizeof(TelvarenUaTcpDataMessageHeader);
      }
    }
  }

  /// <summary>
  /// This class is an adaptor class that takes an underlying UA TCP message and
  /// presents a direct memory stream as a byte-oriented receive stream.
  /// </summary>
  internal class TelvarenUaTcpDataReceiveStream : Stream, ITelvarenDirectMemoryStream
  {
    private const int ReadBufferLength = 256;
    private readonly Stream _baseStream;

    //If the base stream is a direct memory stream, cache it here
    private readonly ITelvarenDirectMemoryStream _baseStreamDirect;

    /// <summary>
    /// We are in mid-service message.
    /// </summary>
    private bool _receivingServiceMessage;

    /// <summary>
    /// The header for the UA TCP data message currently being unpacked.
    /// </summary>
    private TelvarenUaTcpDataMessageHeader _receiveDataHeader;
    
    /// <summary>
    /// Bytes of data left in the current chunk.
    /// </summary>
    private int _bytesLeftInData;

    /// <summary>
    /// Buffer used for Seeking.
    /// </summary>
    private byte[] _readBuffer;

    /// <summary>
    /// Constructs an adaptor class given an underling stream.
    /// </summary>
    /// <param name="baseStream"></param>
    public TelvarenUaTcpDataReceiveStream(Stream baseStream)
    {
      _baseStream = baseStream;
      _baseStreamDirect = baseStream as ITelvarenDirectMemoryStream;
    }

    /// <summary>
    /// When a data header is read begins receiving a service message.
    /// </summary>
    public TelvarenUaTcpDataMessageHeader BeginReceiveServiceMessage(int messageType)
    {
      if (_receivingServiceMessage)
        throw new System.InvalidOperationException("Attempt to begin receiving a service message before the previous one is complete.");

      BeginNewDataSegment(messageType);
      _receivingServiceMessage = true;

      return _receiveDataHeader;
    }

    /// <summary>
    /// Called after a final or single chunk data header is read. 
    /// Throws out any unread data in the stream and returns the amount
    /// that was unread.
    /// </summary>
    /// <returns>The amount of data that was skipped.</returns>
    public int EndReceiveServiceMessage()
    {
      if (!_receivingServiceMessage)
        throw new System.InvalidOperationException("Attempt to end receiving a service message when one is not in progress.");

      int skippedBytes = 0;
      // Skipping goes on across the following chunks until the final chunk's data is used up, so
      // the next message starts at its own header.
      while (_bytesLeftInData > 0 || _receiveDataHeader.IsComplete == false)
      {
        // The next chunk header is read once the current chunk has no bytes left.
        if (_bytesLeftInData == 0)
          BeginNewDataSegment();

        skippedBytes += _bytesLeftInData;
        if (_bytesLeftInData > 0)
          Seek(_bytesLeftInData, SeekOrigin.Current);
      }

      _receivingServiceMessage = false;
      return skippedBytes;
    }

    /// <summary>
    /// Reads the next UA TCP data header and prepares to pass back the data
    /// it contains.
    /// </summary>
    private unsafe void BeginNewDataSegment()
    {
      //Read in the message type
      int messageType;
      // Only the 4-byte type is read here, and the overload below reads the rest of the header.
      TelvarenBinaryReader.ReadAllBytes(_baseStream, new IntPtr(&messageType), 4);
      BeginNewDataSegment(messageType);
    }

    /// <summary>
    /// Preprocesses a segment of a chunked message.
    /// </summary>
    /// <param name="messageType"></param>
    private unsafe void BeginNewDataSegment(int messageType)
    {
      //Ensure we are receiving a data message
      if (messageType == TelvarenUaTcpDataMessageHeader.CompleteSignature ||
          messageType == TelvarenUaTcpDataMessageHeader.PartialSignature)
      {
        _receiveDataHeader.MessageType = messageType;
        // The header is filled by copying raw bytes into the struct after its first int field, so
        // the field order and layout of the struct must match the bytes on the wire.
        fixed (TelvarenUaTcpDataMessageHeader* pHeader = &_receiveDataHeader)
        {
          TelvarenBinaryReader.ReadAllBytes(_baseStream, new IntPtr(((Byte*)pHeader) + 4),
                             sizeof(TelvarenUaTcpDataMessageHeader) - 4);
        }

        _bytesLeftInData = _receiveDataHeader.DataLength;
        // A negative length from the wire is rejected here, before it can drive later reads.
        if (_bytesLeftInData < 0)
          throw new TelvarenSerializationTypeException("Invalid UA TCP message header data length.");
      }
      else
      {
        throw new System.Exception();
      }
    }

    #region System.IO.Stream methods

    public override bool CanSeek
    {
      // Seeking is allowed only while data remains, and only forward from the current position.
      get { return CanRead; }
    }

    public override long Length
    {
      get { throw new System.NotSupportedException(); }
    }

    public override long Position
    {
      get { throw new NotSupportedException(); }
      set { throw new NotSupportedException(); }
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
      // Throws EndOfStreamException once the final chunk is fully read, before the argument checks
      // run.
      PrepareToRead();

      // Only current-seek
      if (!CanRead || origin != SeekOrigin.Current ||
          offset < 0 || offset > System.Int32.MaxValue)
        throw new System.InvalidOperationException("Invalid seek operation on UA TCP data receive stream");

      // Allocate read buffer lazily
      if (_readBuffer == null)
        _readBuffer = new byte[ReadBufferLength];

      var iOffset = (int) offset;
      while (iOffset > 0)
      {
        var bytesToRead = Math.Min(ReadBufferLength, iOffset);
        // Read stays within one chunk, so a long skip moves across chunk headers 256 bytes at a
        // time.
        var bytesRead = Read(_readBuffer, 0, bytesToRead);

        // The stream closed early
        if (bytesRead == 0)
          throw new EndOfStreamException();

        iOffset = iOffset - bytesRead;
      }

      // Ignore the result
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

    #region ITelvarenDirectMemoryStream members

    public override bool CanRead
    {
      // True while the current chunk has bytes left or a later chunk will follow.
      get { return _receivingServiceMessage && (_bytesLeftInData > 0 || _receiveDataHeader.IsComplete == false); }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
      // Validate buffer
      if (buffer == null)
        throw new ArgumentNullException("buffer");
      if (offset < 0 || count < 0 || offset + count > buffer.Length)
        throw new IndexOutOfRangeException();

      PrepareToRead();

      // Trim count to amount left in data chunk
      var chunkCount = Math.Min(_bytesLeftInData, count);

      // Read as normal
      var bytesRead = _baseStream.Read(buffer, offset, chunkCount);

      // Update state now that we're confident we successfully read something
      _bytesLeftInData -= bytesRead;

      return bytesRead;
    }

    public int Read(IntPtr buffer, int count)
    {
      PrepareToRead();

      // Trim count to amount left in data chunk
      var chunkCount = Math.Min(_bytesLeftInData, count);

      // Read as normal
      var bytesRead = ReadDirect(buffer, chunkCount);

      // Update state now that we're confident we successfully read something
      _bytesLeftInData -= bytesRead;

      return bytesRead;
    }

    /// <summary>
    /// This function is called at the top of every Read and Seek call.
    /// If the current chunk is empty, move to the next one matching
    /// the data header in this message.
    /// </summary>
    private void PrepareToRead()
    {
      if (!_receivingServiceMessage)
        throw new EndOfStreamException();

      while (_bytesLeftInData == 0)
      {
        if (_receiveDataHeader.IsComplete)
        {
          // Clearing the flag makes every later read throw EndOfStreamException until a new
          // message begins.
          _receivingServiceMessage = false;
          throw new EndOfStreamException();
        }

        // Need to read next data header
        BeginNewDataSegment();
      }
    }

    // This is only provided because the return value of DirectRead from a stream is not specified; in one
    // implementation, incomplete reads are allowed; in the other, they are not, and we need a third read function in this region
    // to support TelvarenUaTcpDataReceiveStream
    private int ReadDirect(IntPtr destination, int count)
    {
      int result;
      if (_baseStreamDirect != null)
      {
        result = _baseStreamDirect.Read(destination, count);
      }
      else
      {
        if (_readBuffer == null)
          _readBuffer = new byte[ReadBufferLength];

        // Without direct access, at most 256 bytes are copied per call, so callers must loop on
        // short reads.
        result = _baseStream.Read(_readBuffer, 0, Math.Min(count, ReadBufferLength));
        Marshal.Copy(_readBuffer, 0, destination, result);
      }

      return result;
    } 
    #endregion
  }
}
