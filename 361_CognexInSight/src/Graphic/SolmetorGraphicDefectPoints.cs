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
  /// Defect points are points within the region of interest which don't match the expected intensity given the training data.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.Guid("DAF1A1BF-A75E-4829-9A96-952CEAB119CB")]
  public sealed class SolmetorGraphicDefectPoints : SolmetorGraphic
  {
    internal SolmetorGraphicDefectPoints(IspReader br)
    {
      ReadBinary(br);
    }
    
    /// <summary>
    /// Creates a new defect point graphic as a copy of an existing one.
    /// </summary>
    /// <param name="graphic">
    /// The graphic to copy.
    /// </param>
    public SolmetorGraphicDefectPoints(SolmetorGraphicDefectPoints graphic)
      : base(graphic)
    {
        // The points array is shared with the source, not copied, so changing an element shows in
        // both graphics.
        mPoints = graphic.mPoints;
    }
    
    /// <summary>
    /// Creates a new defect point graphic from the specified points.
    /// </summary>
    /// <param name="cellLocation">
    /// The row and column of the program cell this graphic is associated with.
    /// </param>
    /// <param name="points">
    /// An array points that define the point values for this graphic.
    /// </param>
    public SolmetorGraphicDefectPoints(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points)
      : base(cellLocation, (string)null)
    {
        mPoints = points;
    }

    public SolmetorGraphicDefectPoints()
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
        return new SolmetorGraphicDefectPoints(this);
    }

    private SolmetorImageLocation[] mPoints;

    /// <summary>
    /// Gets the number of POINT in this graphic.
    /// </summary>
    public int NumPoints
    {
      get
      {
        // A graphic built by the parameterless constructor has null points and reports zero.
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
          // Row is read before column; C# evaluates the arguments left to right.
          points.Add(new SolmetorImageLocation((double)br.ReadSingle(), (double)br.ReadSingle()));
      }
      mPoints = points.ToArray();
    }
  }
}
