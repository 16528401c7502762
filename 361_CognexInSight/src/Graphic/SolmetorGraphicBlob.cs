/*
 * Holds a blob result read from a stream: a location, a blob number and a packed chain code
 * tracing the outline. ReadBinary keeps the raw nibble data as it arrives. The first call to
 * NumPoints or GetPoints decodes that data once into direction and distance steps and then drops
 * the raw bytes. GetPath walks those steps from the location to build a closed GraphicsPath.
 */
namespace Cognex.InSight.Graphic
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.IO;
  using System.Runtime.InteropServices;

  using Cognex.InSight.Internal;

  [Serializable]
  [Guid("BFBE0883-1851-465e-A171-124811112D25")]
  public class SolmetorGraphicBlob : SolmetorGraphic
  {
    // blob center of gravity
    private SolmetorImageLocation mLocation;

    // blob user-entered number
    private int mBlobNumber;

    // remaining blob chain-code info
    private int mNumPoints;
    private int mNumDataNibbles;
    /// <summary>
    /// Raw chain code holds two nibbles per byte, low nibble first. It is set to null once decoded,
    /// so a non-null value means the points are not built yet.
    /// </summary>
    private byte[] mData;
    private SolmetorGraphicBlobPoint[] mPoints;

    internal SolmetorGraphicBlob() { }

    internal SolmetorGraphicBlob(IspReader br)
    {
      ReadBinary(br);
    }

    public SolmetorGraphicBlob(SolmetorGraphicBlob graphic)
      : base(graphic)
    {
      mLocation = graphic.Location;
      mBlobNumber = graphic.BlobNumber;
      
      // Reading NumPoints decodes the source first, so the next two lines copy a null mData and
      // the decoded mPoints. Both blobs then share one point array.
      mNumPoints = graphic.NumPoints;
      mNumDataNibbles = graphic.mNumDataNibbles;
      mData = graphic.mData;
      mPoints = graphic.mPoints;
    }

    public override string ToString()
    {
      return string.Format("{0}  Cell Location = {1}.  Id = {2}.  Blob Number = {3}.",
                           this.GetType().Name, this.CellLocation, this.Id, this.BlobNumber);
    }

    public SolmetorImageLocation Location
    {
      get { return this.mLocation; }
    }

    public int BlobNumber
    {
      get { return this.mBlobNumber; }
    }

    public int NumPoints
    {
      get
      {
        UpdatePoints();
        return mNumPoints;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(false)]
    public override int Id
    {
      // Blobs do not have IDs, but are identified by their user mBlobNumber.
      get { return -1; }
    }

    public SolmetorGraphicBlobPoint[] GetPoints()
    {
      UpdatePoints();
      return mPoints;
    }

    [ComVisible(false)]
    public GraphicsPath GetPath()
    {
      GraphicsPath path = new GraphicsPath();
      path.StartFigure();
      SolmetorGraphicBlobPoint[] points = GetPoints();
      SolmetorImageLocation curPoint = Location;
      // Each AddLine with equal ends adds one vertex that GraphicsPath joins to the previous one,
      // so the path runs from Location through the end of every step.
      path.AddLine((PointF)curPoint, (PointF)curPoint);
      for (int i = 0; i < points.Length; ++i)
      {
        curPoint = points[i].GetLocation(curPoint);
        path.AddLine((PointF)curPoint, (PointF)curPoint);
      }
      path.CloseFigure();
      return path;
    }

    internal override void ReadBinary(IspReader br)
    {
      base.ReadBinary(br);
      // Uses base.Id because this class's own Id override always returns -1.
      mBlobNumber = base.Id;
      mLocation.Row = br.ReadSingle();
      mLocation.Column = br.ReadSingle();
      ReadData(br);
    }

    internal virtual void ReadData(IspReader br)
    {
      mNumDataNibbles = br.ReadInt32();
      if (mNumDataNibbles < 0)
        throw new InvalidDataException("Invalid blob data length.");
      // Computed in long so a count near int.MaxValue cannot overflow. For example, 5 nibbles need
      // 3 bytes, and the last byte holds one nibble in its low half.
      long numDataBytes = (mNumDataNibbles + 1L) / 2;
      // Grow as data arrives so the buffer never exceeds what the stream holds.
      var data = new List<byte>();
      for (long i = 0; i < numDataBytes; ++i)
        data.Add(br.ReadByte());
      mData = data.ToArray();
    }

    internal override object InternalClone()
    {
      return new SolmetorGraphicBlob(this);
    }

    private void UpdatePoints()
    {
      if (mData != null)
      {
        DecodeBuffer();
        mData = null;
      }
    }

    private void DecodeBuffer()
    {
      const byte cMsb = 0x8;
      int twiceNumPoints = mNumDataNibbles;

      // Count the number of actual points.
      byte buffer = 0;
      // Starts at the nibble count and removes one for each continuation nibble (bit 0x8 set),
      // since only nibbles with that bit clear end a point. The unused high half of the last byte
      // is skipped when the count is odd.
      mNumPoints = twiceNumPoints;
      for (int nibblePair = 0; nibblePair < (twiceNumPoints + 1) >> 1; ++nibblePair)
      {
        buffer = mData[nibblePair];
        if ((buffer & cMsb) != 0)
          --mNumPoints;
        if ((((nibblePair << 1) + 1) < twiceNumPoints) &&
            (buffer & (cMsb << 4)) != 0)
          --mNumPoints;
      }
      mPoints = new SolmetorGraphicBlobPoint[mNumPoints];

      // Decode out the points.
      int nibble = 0;
      int accumulator = 0;
      int accumulate = 0;
      for (int i = 0, j = 0; i < twiceNumPoints && j < mNumPoints; ++i)
      {
        if ((i & 1) == 0)
        {
          buffer = mData[i >> 1];
          nibble = buffer & 0x0F;
        }
        else
        {
          nibble = (buffer >> 4) & 0x0F;
        }
        // Each continuation nibble appends its low 3 bits to the accumulator. For example, nibbles
        // 0x9 then 0xA give 1, then 1*8+2 = 10.
        if ((nibble & cMsb) != 0)
        {
          ++accumulate;
          if (accumulate == 1)
            accumulator = (nibble & 0x07);
          else
            accumulator = (accumulator << 3) + (nibble & 0x07);
        }
        else
        {
          if (accumulate > 0)
          {
            // A continuation run stores distance minus 2. Nibbles 0x9, 0x2 give direction value 2
            // with distance 1+2 = 3. A lone 0x2 gives the same direction with distance 1.
            mPoints[j++] = new SolmetorGraphicBlobPoint(
              (SolmetorGraphicBlobDirection)(nibble & 0x07), accumulator + 2);
            accumulate = 0;
          }
          else
          {
            mPoints[j++] = new SolmetorGraphicBlobPoint(
              (SolmetorGraphicBlobDirection)(nibble & 0x07), 1);
          }
        }
      }
    }
  }
}
