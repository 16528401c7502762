using System;
using System.IO;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Represents a SolmetorResourceText instance. 
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.ComVisible(false)]
  [System.Runtime.InteropServices.GuidAttribute("3296A93C-2231-4440-A22C-F953203A4D93")]
  public sealed class SolmetorResourceText
  {
    private byte[] mRawData;
    private int mRawDataOffset;
    private string[] mResourceStrings = new string[0];

    internal SolmetorResourceText()
    {
    }

    /// <summary>
    /// Rebuilds a string table split over several packets. Packet zero allocates the buffer, each
    /// packet appends at the running offset, and the packet numbered packetCount - 1 parses the
    /// buffer and frees it.
    /// </summary>
    internal void ReadBinary(IspReader br)
    {
      byte packetNumber = br.ReadByte();
      byte packetCount = br.ReadByte();
      int labelCount = br.ReadInt32();
      int rawSize = br.ReadInt32();
      if (packetNumber == 0)
      {
        // The upper bound keeps labelCount + 3 from overflowing in the rounding below.
        if (labelCount < 0 || labelCount > int.MaxValue - 3)
        {
          throw new IOException("Invalid resource text size: " + labelCount);
        }
        // packet zero starts a new buffer; its size is rounded up
        // to the next four-byte boundary.
        mRawData = new byte[((int)(labelCount + 3)) & unchecked((int)(0xFFFFFFFC))];
        // For example, a labelCount of 10 allocates 12 bytes, and 12 stays 12.
        mRawDataOffset = 0;
      }
      // A later packet with no buffer means packet zero was never seen, or the table was already
      // completed and freed.
      if (mRawData == null)
      {
        throw new IOException("Resource text packet received out of order: " + packetNumber);
      }
      // Rejects a negative size and any packet that would write past the end of the allocated
      // buffer.
      if (rawSize < 0 || rawSize > mRawData.Length - mRawDataOffset)
      {
        throw new IOException("Invalid resource text packet size: " + rawSize);
      }
      // copy the bytes into the raw data
      Array.Copy(br.ReadBytes(rawSize), 0, mRawData, mRawDataOffset, rawSize);
      mRawDataOffset += rawSize;
      if (packetNumber == packetCount - 1)
      {
        // count nulls in the raw data.
        int count = 0;
        // Each zero byte is taken as the end of one label. The scan covers the whole buffer,
        // including rounding padding and any unfilled tail, which stay zero from allocation.
        for (int i = 0; i < mRawData.Length; i++)
        {
          if (mRawData[i] == 0) { count++; }
        }
        // create an ispreader to open the raw data as a memory stream.
        using (IspReader reader = new IspReader(
            new MemoryStream(mRawData, 0, mRawData.Length), br.Language))
        {
          mResourceStrings = new string[count];
          // create a string for every string
          for (int resIdx = 0; resIdx < count; resIdx++)
          {
            // Reads the labels in buffer order, so index n in GetString is the n-th terminated
            // label.
            mResourceStrings[resIdx] = reader.ReadLabel();
          }
        }
        // don't need raw data anymore (don't need it on a device)
        mRawData = null;
      }
    }

    /// <summary>
    /// Gets the string in this object with the given <paramref name="index"/>.
    /// </summary>
    /// <param name="index">the index of the string to retrieve</param>
    /// <returns>the string at the given index.</returns>
    /// <remarks>This is used to get the string attached to a given label</remarks>
    public string GetString(int index)
    {
      // An index out of range gives an error text rather than an exception. This also holds before
      // any table is complete, because the array starts empty.
      if (index >= 0 && index < mResourceStrings.Length)
      {
        return mResourceStrings[index];
      }
      return Strings.NL("#ERR String index: ") + index;
    }
  }
}
