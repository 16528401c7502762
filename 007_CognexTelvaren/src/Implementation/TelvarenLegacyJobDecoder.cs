using System;
using System.IO;

namespace Cognex.Telvaren.Implementation
{
  /// <summary>
  /// Performs decoding of legacy job data.
  /// </summary>
  internal class TelvarenLegacyJobDecoder : IDisposable
  {
    /// <summary>
    /// Result codes returned by Decode function.
    /// </summary>
    public enum DecoderResult
    {
      /// <summary>
      /// Not currently used, but available for development purposes.
      /// </summary>
      Undefined,

      /// <summary>
      /// The decoding operation is complete.
      /// </summary>
      Finished,

      /// <summary>
      /// Decoding stopped because no data was available on the input stream.
      /// Decoding can continue once data is available by calling Decode again.
      /// </summary>
      InputBufferEmpty,

      /// <summary>
      /// Decoding stopped because the output stream is full.
      /// Space in the output stream can be made available by reading from the
      /// output stream. Decoding can continue once space is available by
      /// calling Decode again.
      /// </summary>
      OutputBufferFull
    }

    #region Private Data

    enum DataType
    {
      JobBlock = 0
    };

    private const short RingBufferSize = 4096;
    private const short MaxMatchLength = 18;

    private enum InternalState
    {
      Init,                 // Once-only initialization
      ReadingHeader,        // Data exchange header
      DecodeD03,            // Main opcode loop
      DecodeD04,            // Read additional byte, to form 16-bit opcode
      DecodeD05,            // Read literal byte from input stream
      DecodeD06,            // Write byte to output stream
      DecodeD07,            // Read first byte of seek address
      DecodeD08,            // Read seek address byte and calculate 16-bit value
      DecodeD08ForLoop,     // Sub-loop used to move data from ring buffer
      DecodeD09             // Writes data to output
    }

    private class InputBufferEmptyException : ApplicationException
    {
      public InputBufferEmptyException()
        : base()
      {
      }
    }

    private class OutputBufferFullException : ApplicationException
    {
      public OutputBufferFullException()
        : base()
      {
      }
    }

    /// <summary>
    /// Default value is Init, so a new decoder reads the header on its first Decode call.
    /// </summary>
    private InternalState mState;

    // Decoding ring buffer
    private readonly byte[] mRingBuffer;

    // Index in ring buffer
    private short mRingBufferIndex;

    // Byte counter for data exchange header
    private int mHeaderBytesRead;

    // Random number provided by header, used as XOR parameter
    private byte mRandom;

    // External data source
    private MemoryStream mInputStream;

    // External data sink
    private MemoryStream mOutputStream;

    // Persistent state values
    private short mCurrentDataByte;
    /// <summary>
    /// Low byte holds the current flag byte; bit 8 marks that flags remain, so after eight right
    /// shifts it clears and a new flag byte is read.
    /// </summary>
    private uint mDecodeFlags;
    private short mDecodeStateI;
    private short mDecodeStateJ;
    private short mDecodeStateK;

    #endregion

    #region Public Interface

    /// <summary>
    /// Ring buffer contents start as zeros, so early back-references read zero bytes.
    /// </summary>
    public TelvarenLegacyJobDecoder()
    {
      //
      // In addition to 4096 bytes of ring buffer, provide space to allow
      // matches at the end of the buffer to wrap fully around it.
      //
      mRingBuffer = new byte[RingBufferSize + MaxMatchLength];
    }

    public void Dispose()
    {
      if (mInputStream != null)
      {
        mInputStream.Dispose();
        mInputStream = null;
      }

      if (mOutputStream != null)
      {
        mOutputStream.Dispose();
        mOutputStream = null;
      }
    }

    public void ResetInputBuffer(byte[] value)
    {
      ResetInputBuffer(value, value.Length);
    }

    /// <summary>
    /// Replacing the input stream keeps all decoding state, so decoding resumes mid-token across
    /// buffers.
    /// </summary>
    public void ResetInputBuffer(byte[] value, int bytesToRead)
    {
      if (mInputStream != null)
      {
        mInputStream.Dispose();
      }

      // Throws if bytesToRead exceeds the array length; the stream wraps the caller's array
      // without copying.
      mInputStream = new MemoryStream(value, 0, bytesToRead);
    }

    public void ResetOutputBuffer(byte[] value, int offset, int length)
    {
      if (mOutputStream != null)
      {
        mOutputStream.Dispose();
      }

      // The stream is fixed-size over the caller's array; OutputBytesFree counts from offset to
      // offset plus length.
      mOutputStream = new MemoryStream(value, offset, length);
    }

    public void ResetOutputBuffer(byte[] value)
    {
      ResetOutputBuffer(value, 0, value.Length);
    }

    public long InputBytesRemaining
    {
      get
      {
        if (mInputStream == null)
        {
          return 0;
        }
        else
        {
          return mInputStream.Length - mInputStream.Position;
        }
      }
    }

    public long OutputBytesFree
    {
      get
      {
        if (mOutputStream == null)
        {
          return 0;
        }
        else
        {
          return mOutputStream.Length - mOutputStream.Position;
        }
      }
    }

    #endregion

    #region Private Implementation

    /// <summary>
    /// Throws before any state change, so the current state repeats on the next Decode call and no
    /// byte is lost.
    /// </summary>
    byte GetNextInput(bool xor)
    {
      int value = mInputStream.ReadByte();
    
      if (value == -1)
      {
        throw new InputBufferEmptyException();
      }

      if (xor)
      {
        value = value ^ mRandom;
      }

      return (byte)value;
    }

    void PutNextOutput(byte value)
    {
      // Checked before writing because a fixed-size MemoryStream would otherwise throw
      // NotSupportedException, which would escape Decode.
      if (mOutputStream.Position >= mOutputStream.Length)
      {
        throw new OutputBufferFullException();
      }

      mOutputStream.WriteByte(value);
    }

    private int DummyDataLength
    {
      get
      {
        const int LengthBase = 16;
        const int LengthRange = 8;
        // Ranges 16 to 23, for example mRandom 0x2B (43) gives 16 + 3 = 19.
        return LengthBase + mRandom % LengthRange;
      }
    }

    private int HeaderLength
    {
      get
      {
        const int LengthFixed = 6;
        return LengthFixed + DummyDataLength;
      }
    }

    /// <summary>
    /// Resumable: mHeaderBytesRead records progress, so each call skips bytes already read and
    /// reads only the rest.
    /// </summary>
    private void ReadHeader()
    {
      const int byteZero = 0; // Always 0, not scrambled using mRandom
      const int byteOne = 1;  // Variable, not scrambled using mRandom

      if (mHeaderBytesRead == byteZero)
      {
        GetNextInput(false);
        ++mHeaderBytesRead;
      }

      if (mHeaderBytesRead == byteOne)
      {
        mRandom = GetNextInput(false);
        ++mHeaderBytesRead;
      }

      // With the header fully read this is 0 and the next line throws ApplicationException, which
      // Decode does not catch.
      int bytesRemaining = Math.Max(0, HeaderLength - mHeaderBytesRead);

      if (bytesRemaining == 0) throw new ApplicationException();

      byte[] dummyData = new byte[bytesRemaining];
      // Read may return fewer bytes than asked when the input runs short; the shortfall is then
      // reported below.
      int bytesRead = mInputStream.Read(dummyData, 0, bytesRemaining);
      mHeaderBytesRead += bytesRead;

      if (mHeaderBytesRead < HeaderLength)
      {
        throw new InputBufferEmptyException();
      }
    }

    void RingBufferPush(byte value)
    {
      mRingBuffer[mRingBufferIndex++] = value;

      // Only indices 0 to 4095 are written; the extra 18 bytes of storage are never written here.
      if (mRingBufferIndex >= RingBufferSize)
      {
        mRingBufferIndex = 0;
      }
    }

    byte RingBufferGet(int index)
    {
      // Wraps offsets past the end, for example 4100 reads index 4.
      index = index % RingBufferSize;
      return mRingBuffer[index];
    }

    /// <summary>
    /// Implements the decoding operation.
    /// </summary>
    /// <param name="last">
    /// Indicates that all input data has been read.
    /// </param>
    /// <returns>
    /// Status code indicating reason that decoding has stopped.
    /// </returns>
    public DecoderResult Decode(bool last)
    {
      byte value;

      try
      {
        while (true)
        {
          switch (mState)
          {
            #region Internal functions

            case InternalState.Init:
              //
              // Reset main loop variables.
              //
              mHeaderBytesRead = 0;
              mDecodeFlags = 0;
              //
              // Start the ring buffer index 18 bytes before its end.
              //
              mRingBufferIndex = RingBufferSize - 18;
              mState = InternalState.ReadingHeader;
              break;

            case InternalState.ReadingHeader:
              //
              // Process data exchange header block
              // Read 1st byte
              // Read 2nd byte (XOR parameter)
              // Loop to next state
              //
              ReadHeader();
              mState = InternalState.DecodeD03;
              break;

            case InternalState.DecodeD03:
              //
              // Evaluate operation code, set next state accordingly
              //
              mDecodeFlags = mDecodeFlags >> 1;

              // Bit 8 clear means the eight flags of the last flag byte are used up.
              if ((mDecodeFlags & 0x100) == 0)
              {
                mState = InternalState.DecodeD04;
              }
              else
              {
                // Flag bit set means a literal byte, clear means a two-byte back-reference.
                if ((mDecodeFlags & 1) != 0)
                {
                  mState = InternalState.DecodeD05;
                }
                else
                {
                  mState = InternalState.DecodeD07;
                }
              }
              break;

            case InternalState.DecodeD04:
              //
              // Read next input byte
              // Apply XOR
              // Form 16-bit value with 255 in most-significant byte
              // Select next state based on opcode truth value
              //
              value = GetNextInput(xor: true);
              mCurrentDataByte = value;
              // 0xFF00 provides the eight marker bits that expire one per shift in DecodeD03.
              mDecodeFlags = value | 0xFF00u;

              mState = ((mDecodeFlags & 1) != 0) ?
                       InternalState.DecodeD05 : InternalState.DecodeD07;
              break;

            case InternalState.DecodeD05:
              //
              // Read next input byte
              // Apply XOR
              // Loop to next state
              //
              mCurrentDataByte = GetNextInput(xor: true);
              mState = InternalState.DecodeD06;
              break;

            case InternalState.DecodeD06:
              //
              // Write byte to output
              // Push byte onto ring buffer
              // Loop to top of main loop
              //
              PutNextOutput((byte)mCurrentDataByte);
              RingBufferPush((byte)mCurrentDataByte);
              mState = InternalState.DecodeD03;
              break;

            case InternalState.DecodeD07:
              //
              // Read next input byte
              // Apply XOR
              // Loop to next state
              //
              mDecodeStateI = GetNextInput(xor: true);
              mState = InternalState.DecodeD08;
              break;

            case InternalState.DecodeD08:
              //
              // Read next input byte
              // Apply XOR
              // Add high nibble to the ring buffer offset
              // Calculate number of bytes to copy from ring buffer
              //
              mDecodeStateJ = GetNextInput(xor: true);
              // Low 8 bits from the first byte, high 4 from the second byte's upper nibble, giving
              // a 12-bit ring offset, for example 0x34 and 0xA5 give 0xA34.
              mDecodeStateI = (short)(mDecodeStateI | ((mDecodeStateJ & 0xF0) << 4));
              // The loop runs while K <= J, so the copy length is nibble + 3, from 3 to 18; for
              // example nibble 5 copies 8 bytes.
              mDecodeStateJ = (short)((mDecodeStateJ & 0x0F) + 2);
              mDecodeStateK = 0;
              mState = InternalState.DecodeD08ForLoop;
              break;

            case InternalState.DecodeD08ForLoop:
              //
              // Begin FOR loop
              //
              if (mDecodeStateK <= mDecodeStateJ)
              {
                //
                // Get output byte from ring buffer
                //
                mCurrentDataByte = RingBufferGet(mDecodeStateI + mDecodeStateK);
                mState = InternalState.DecodeD09;
              }
              else
              {
                mState = InternalState.DecodeD03;
              }
              break;

            case InternalState.DecodeD09:
              //
              // Write byte to output
              // Push byte onto ring buffer
              // Loop back to FOR stage
              //
              PutNextOutput((byte)mCurrentDataByte);
              RingBufferPush((byte)mCurrentDataByte);
              // Incremented only after the write succeeds, so a full output buffer resumes at the
              // same byte.
              ++mDecodeStateK;
              mState = InternalState.DecodeD08ForLoop;
              break;

              #endregion
          }
        }
      }
      catch (InputBufferEmptyException)
      {
        // Running out of input after the caller marks the data as last is treated as normal
        // completion, even mid-token.
        return last ? DecoderResult.Finished : DecoderResult.InputBufferEmpty;
      }
      catch (OutputBufferFullException)
      {
        return DecoderResult.OutputBufferFull;
      }
    }

    #endregion
  }
}
