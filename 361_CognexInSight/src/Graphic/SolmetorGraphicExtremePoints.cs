using System;
using System.Collections.Generic;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// This class represents a graphic indicating a collection of 
    /// points in the image.
    /// 
    /// Extreme points are points within the region of interest which differ from their surrounding neighbors by some specified value.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("3E6A4E3B-C833-44db-94CA-B69B8200DD6D")]
    public sealed class SolmetorGraphicExtremePoints : SolmetorGraphic
  {
    internal SolmetorGraphicExtremePoints(IspReader br)
    {
      ReadBinary(br);
    }
    
    /// <summary>
    /// Creates a new extreme point graphic as a copy of an existing one.
    /// </summary>
    /// <param name="graphic">
    /// The graphic to copy.
    /// </param>
    public SolmetorGraphicExtremePoints(SolmetorGraphicExtremePoints graphic)
      : base(graphic)
    {
        // The points array is shared with the source, not copied.
        mPoints = graphic.mPoints;
    }
    
    /// <summary>
    /// Creates a new extreme point graphic from the specified points.
    /// </summary>
    /// <param name="cellLocation">
    /// The row and column of the program cell this graphic is associated with.
    /// </param>
    /// <param name="points">
    /// An array points that define the point values for this graphic.
    /// </param>
    public SolmetorGraphicExtremePoints(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points)
      : base(cellLocation, (string)null)
    {
        mPoints = points;
    }

    public SolmetorGraphicExtremePoints()
    {
    }

    public void Initialize(int cellRow, int cellCol, SolmetorImageLocation[] points)
    {
        CheckLock();
        mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
        mPoints = points;
        OnPropertyChanged(null);
    }

    internal override object InternalClone()
    {
        return new SolmetorGraphicExtremePoints(this);
    }

    private SolmetorImageLocation[] mPoints;

    /// <summary>
    /// Gets the number of POINT in this graphic.
    /// </summary>
    public int NumPoints
    {
      get
      {
        return (mPoints == null) ? 0 : mPoints.Length;
      }
    }

    /// <summary>
    /// Returns an array of ImageLocation structures representing the position of the points.
    /// </summary>
    public SolmetorImageLocation[] GetPoints()
    {
      return mPoints; 
    }

    internal override void
    ReadBinary(IspReader br)
    {
      base.ReadBinary(br);

      // A count of zero or less yields an empty array.
      int numPoints = br.ReadInt32();
      List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();
      for (int i = 0; i < numPoints; i++)
      {
          // Row is read before column, which C# argument evaluation order guarantees.
          points.Add(new SolmetorImageLocation((double)br.ReadSingle(), (double)br.ReadSingle()));
      }
      mPoints = points.ToArray();
    }
  }
}
