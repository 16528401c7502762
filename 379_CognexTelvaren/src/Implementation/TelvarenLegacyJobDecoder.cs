using System;

namespace Cognex.Telvaren.Implementation
{
  /// <summary>
  /// This class provides decoding of the Legacy .job file format.
  /// </summary>
  internal class TelvarenLegacyJobDecoder : IDisposable
  {
    /// <summary>
    /// Create a new TelvarenLegacyJobDecoder object with default ring buffer size
    /// </summary>
    public TelvarenLegacyJobDecoder()
    {
      // RingBufferPush wraps at RingBufferSize and RingBufferGet reduces modulo it. So the
      // trailing MaxMatchLength bytes are never written or read here.
      mRingBuffer = new byte[RingBufferSize + MaxMatchLength];
    }

    #region IDisposable Members

    /// <summary>
    /// Dispose MemoryStreams that are holding our buffers.
    /// </summary>
    public void Dispose()
    {
      if (mInputStream != null)
      {
        mInputStream.Dispose();
        // Clearing the field makes InputBytesRemaining report 0 after disposal.
        mInputStream = null;
      }

      if (mOutputStream != null)
      {
        mOutputStream.Dispose();
        mOutputStream = null;
      }
    }

    #endregion

    #region Buffer Management

    /// <summary>
    /// Change the byte buffer used to supply encoded data for decoding.
    /// </summary>
    /// <param name="value">The new input buffer.</param>
    public void ResetInputBuffer(byte[] value)
    {
      // Passing null throws here, because of value.Length.
      ResetInputBuffer(value, value.Length);
    }

    /// <summary>
    /// Change the byte buffer used to supple encoded data for decoding.
    /// </summary>
    /// <param name="value">The new input buffer</param>
    /// <param name="bytesToRead">The number of bytes to read from the given input buffer</param>
    public void ResetInputBuffer(byte[] value, int bytesToRead)
    {
      if (mInputStream != null)
      {
        mInputStream.Dispose();
      }

      // Each new input stream starts at position 0. Only the first bytesToRead bytes of value are
      // visible to the decoder.
      mInputStream = new System.IO.MemoryStream(value, 0, bytesToRead);
    }

    /// <summary>
    /// Change the byte buffer to be used for the output of decoded data. Any previous
    /// output is lost.
    /// </summary>
    /// <param name="value">The output buffer.</param>
    /// <param name="offset">The offset for output in the byte buffer.</param>
    /// <param name="length">The maximum length for output in the byte buffer.</param>
    public void ResetOutputBuffer(byte[] value,
                                  int offset,
                                  int length)
    {
      if (mOutputStream != null)
      {
        mOutputStream.Dispose();
      }

      // Previous output position is discarded, and writing starts at offset within value.
      mOutputStream = new System.IO.MemoryStream(value, offset, length);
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

        return mInputStream.Length - mInputStream.Position;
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

        return mOutputStream.Length - mOutputStream.Position;
      }
    }

    private byte GetNextInput(bool xor)
    {
      int value = mInputStream.ReadByte();

      // ReadByte returns -1 at the end of the stream. That is turned into the exception Decode
      // uses to pause.
      if (value == -1)
      {
        throw new InputBufferEmptyException();
      }
      else
      {
        // Yeah I know, it's a little asymetrical. The XOR key is applied to all 
        // data read except for the initial type byte and the random byte.
        if (xor)
        {
          // The type byte and the random byte are read with xor false. Every byte after them,
          // including the header padding, would be XORed if it went through this method. The
          // padding is read directly from the stream instead.
          value ^= mRandom;
        }

        return (byte)value;
      }
    }

    private void PutNextOutput(byte value)
    {
      // The output stream wraps a fixed caller array and cannot grow. A full buffer is reported
      // through OutputBufferFullException, which Decode catches.
      if (mOutputStream.Position >= mOutputStream.Length)
      {
        throw new OutputBufferFullException();
      }

      mOutputStream.WriteByte(value);
    }

    #endregion

    #region Header Processing

    private int DummyDataLength
    {
      get
      {
        // The dummy length depends on the random byte and is 16 to 23 bytes. It gives a header of
        // 22 to 29 bytes.
        return 16 + (mRandom % 8);
      }
    }

    private int HeaderLength
    {
      get
      {
        return 6 + DummyDataLength;
      }
    }

    private void ReadHeader()
    {
      if (mHeaderBytesRead == 0)
      {
        // The first byte is the Lempel-Ziv encoding version. This should 
        // always be zero.
        GetNextInput(false);
        mHeaderBytesRead++;
      }
      if (mHeaderBytesRead == 1)
      {
        // The second byte is the random byte - it is used to "encrypt" the input
        mRandom = GetNextInput(false);
        mHeaderBytesRead++;
      }

      // The rest of the header is unnecessary to this particular decoder.
      int bytesRemainingToRead = System.Math.Max(0, HeaderLength - mHeaderBytesRead);
      // Once the random byte is known the header is 22 to 29 bytes long. Two bytes have been read
      // at most by this point, so this branch is reached only if ReadHeader is entered again after
      // completing.
      if (bytesRemainingToRead == 0)
      {
        //Should not happen because HeaderBytesRead will always < total bytes in header
        throw new System.ApplicationException();
      }

      byte[] tmpBuffer = new byte[bytesRemainingToRead];
      // A short read is still counted in mHeaderBytesRead. A later call reads only the rest of the
      // header from the next input buffer.
      int tmpBytesRead = mInputStream.Read(tmpBuffer, 0, bytesRemainingToRead);
      mHeaderBytesRead += tmpBytesRead;

      if (mHeaderBytesRead < HeaderLength)
      {
        //needed to read more header bytes than remaining in mInputStream
        throw new InputBufferEmptyException();
      }
    }

    #endregion

    #region Ring Buffer Operations

    private void RingBufferPush(byte value)
    {
      mRingBuffer[mRingBufferIndex++] = value;

      if (mRingBufferIndex >= RingBufferSize)
      {
        mRingBufferIndex = 0;
      }
    }

    private byte RingBufferGet(int index)
    {
      index %= RingBufferSize;

      return mRingBuffer[index];
    }

    # endregion

    #region Data Decoding

    private enum DataType
    {
      JobBlock = 0
    };

    /// <summary>
    /// Enumerated type indicating the most recent result from Decode.
    /// </summary>
    public enum DecoderResult
    {
      Undefined,            // No Decode operation has been done yet (or initial conditions did not cause a state transition)
      Finished,             // The last Decode operation was on the last buffer of the file.
      InputBufferEmpty,     // The last Decode operation ran out of input data.
      OutputBufferFull      // The last Decode operation filled the output buffer.
    }

    /// <summary>
    /// Enumerated type representing the state of the Decode function, used to maintain the
    /// state variable.
    /// </summary>
    private enum InternalState
    {
      Init,
      ReadingHeader,
      DecodeD03,
      DecodeD04,
      DecodeD05,
      DecodeD06,
      DecodeD07,
      DecodeD08,
      DecodeD08ForLoop,
      DecodeD09
    }

    public DecoderResult Decode(bool last)
    {
      for (;;)
      {
        try
        {
          switch (mState)
          {
            case InternalState.Init:
              mHeaderBytesRead = 0;
              mDecodeFlags = 0;
              // Writing starts 18 bytes before the end of the ring. The ring is zero-filled on
              // construction and never cleared, so early references read zeros.
              mRingBufferIndex = RingBufferSize - MaxMatchLength;
              mState = InternalState.ReadingHeader;
              break;

            case InternalState.ReadingHeader:
              ReadHeader();
              mState = InternalState.DecodeD03;
              break;

            case InternalState.DecodeD03:
              mDecodeFlags >>= 1;

              // Bit 256 is clear only once all eight flags of the current flag byte have been
              // shifted out. It is also clear at start, because mDecodeFlags is zero. Either way a
              // new flag byte must be read.
              if ((mDecodeFlags & 256) == 0)
              {
                mState = InternalState.DecodeD04;
              }
              else
              {
                if ((mDecodeFlags & 0x01) != 0) // is this a byte of verbatim data?
                {
                  mState = InternalState.DecodeD05;
                }
                else // no, this is dictionary lookup data
                {
                  mState = InternalState.DecodeD07;
                }
              }
              break;

            // Every state reads at most one input byte or writes one output byte before it changes
            // mState. When an exception leaves Decode, the state is unchanged, and the next call
            // retries the same step with the new buffer.
            case InternalState.DecodeD04:
              {
                byte nextByte = GetNextInput(true);
                mCurrentDataByte = nextByte;
                // The flag byte goes in the low eight bits and 0xFF00 fills the high byte as a
                // counter. Each right shift in DecodeD03 moves one marker down, so bit 256 stays
                // set for exactly seven more shifts. For example, 0xA5 becomes 0xFFA5, and one
                // shift gives 0x7FD2.
                mDecodeFlags = (uint)(nextByte | 0xFF00);
                mState = ((mDecodeFlags & 0x01) != 0) ? InternalState.DecodeD05 : InternalState.DecodeD07;
              }
              break;

            case InternalState.DecodeD05:
              mCurrentDataByte = GetNextInput(true);
              mState = InternalState.DecodeD06;
              break;

            case InternalState.DecodeD06:
              // Output comes before the ring push. If the output is full the exception skips the
              // push, and the retry does not add the byte to the history twice.
              PutNextOutput((byte)mCurrentDataByte);
              RingBufferPush((byte)mCurrentDataByte);
              mState = InternalState.DecodeD03;
              break;

            case InternalState.DecodeD07:
              mDecodeStateI = GetNextInput(true);
              mState = InternalState.DecodeD08;
              break;

            case InternalState.DecodeD08:
              mDecodeStateJ = GetNextInput(true);
              // A back-reference is two bytes. The first gives the low eight bits of the 12-bit
              // ring offset, and the high nibble of the second gives the upper four bits. The low
              // nibble plus 2 gives the last copy index. For example, 0x34 then 0x5A gives offset
              // 0x534 (1332) and mDecodeStateJ 12.
              mDecodeStateI |= (short)((mDecodeStateJ & 0xF0) << 4);
              mDecodeStateJ = (short)((mDecodeStateJ & 0x0F) + 2);
              mDecodeStateK = 0;
              mState = InternalState.DecodeD08ForLoop;
              break;

            case InternalState.DecodeD08ForLoop:
              // The test is <= so the copy runs mDecodeStateJ + 1 times, that is 3 to 18 bytes.
              // That upper bound is MaxMatchLength.
              if (mDecodeStateK <= mDecodeStateJ)
              {
                // The offset plus the count can pass 4095, for example 4090 + 10. RingBufferGet
                // wraps the index back to the start of the history.
                mCurrentDataByte = RingBufferGet(mDecodeStateI + mDecodeStateK);
                mState = InternalState.DecodeD09;
              }
              else
              {
                mState = InternalState.DecodeD03;
              }
              break;

            case InternalState.DecodeD09:
              PutNextOutput((byte)mCurrentDataByte);
              RingBufferPush((byte)mCurrentDataByte);
              // The counter is advanced only after a successful write. A copy interrupted by a
              // full output therefore resumes at the byte that was not written.
              mDecodeStateK++;
              mState = InternalState.DecodeD08ForLoop;
              break;
          }
        }
        catch (InputBufferEmptyException)
        {
          // Running out of input is the normal way decoding ends. With last set, it is reported as
          // Finished rather than as a request for more input.
          return last ? DecoderResult.Finished : DecoderResult.InputBufferEmpty;
        }
        catch (OutputBufferFullException)
        {
          return DecoderResult.OutputBufferFull;
        }
      }
    }
    #endregion

    #region exception classes
    /// <summary>
    /// This class is used internally to the Decode method when its algorithm runs out 
    /// of input data.
    /// </summary>
    private class InputBufferEmptyException : System.ApplicationException
    {
      public InputBufferEmptyException() { }
    }

    private class OutputBufferFullException : System.ApplicationException
    {
      public OutputBufferFullException() { }
    }
    #endregion

    # region Variables

    // Decoder state
    private InternalState mState;

    /// <summary>
    /// The Lempel Ziv Storer Szymanski algorithm uses a ring buffer as a history of the
    /// bytes that have already been encoded.
    /// </summary>
    readonly byte[] mRingBuffer;

    private short mRingBufferIndex;
    private int mHeaderBytesRead;
    private byte mRandom;

    private System.IO.MemoryStream mInputStream;
    private System.IO.MemoryStream mOutputStream;

    private short mCurrentDataByte;

    /// <summary>
    /// This simple bitmask is used to determine whether the next piece of data in the
    /// buffer is verbatim or represents a backreference into the ring buffer.
    /// </summary>
    private uint mDecodeFlags;

    /// <summary>
    /// This is the current index into the ring buffer for data being copied into the output.
    /// </summary>
    private short mDecodeStateI;

    /// <summary>
    /// The number of bytes to be copied from the ring buffer to the output.
    /// </summary>
    private short mDecodeStateJ;

    /// <summary>
    /// This is the number of bytes already copied from the ring buffer to the output.
    /// </summary>
    private short mDecodeStateK;

    // Protocol constants
    /// <summary>
    /// Size of ring buffer used for Lempel-Ziv encoding.
    /// </summary>
    const short RingBufferSize = 4096;

    /// <summary>
    /// Maximum number of bytes which can be represented as a backreference in the
    /// Lempel-Ziv algorithm used by TELVAREN.
    /// </summary>
    const short MaxMatchLength = 18;

    #endregion
  }
}
