using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Internal;


namespace Cognex.InSight.Graphic
{
  /// <summary>
  /// Graphic object containing a pattern match feature.
  /// </summary>
  [GuidAttribute("00CE5845-04DD-43c8-B057-D57E82649436")]
  [Serializable]
  public sealed class SolmetorGraphicPatternMatch:SolmetorGraphic
  {
    /// <summary>
    /// Kept equal to the length of mSegments; ReadBinary resets it from the built array after
    /// reading.
    /// </summary>
    private int mNumSegments;
    private SolmetorPatternMatchSegment[] mSegments;
    private bool mWeighted;
    private int mFirstPointNumber;
    private int mTotalNumPoints;

    // Weighted views use the same segments, but with different colors.    
    private static readonly Color[] mWeightColors = new Color[4];
    /// <summary>
    /// Index 0 of both tables is never assigned and stays the default Color, so a weight code of 0
    /// maps to that default rather than to Color.Black.
    /// </summary>
    private static readonly Color[] mWeightHighlightColors = new Color[4];

    /// <summary>
    /// Fills indices 1 to 3 once per process, before any ReadBinary can look up a weight code.
    /// </summary>
    static SolmetorGraphicPatternMatch()
    {
      mWeightColors[1] = SolmetorColorHelper.InSightToARGB(InSightColors.DRED);
      mWeightColors[2] = SolmetorColorHelper.InSightToARGB(InSightColors.DYELLOW);
      mWeightColors[3] = SolmetorColorHelper.InSightToARGB(InSightColors.DGREEN);

      mWeightHighlightColors[1] = SolmetorColorHelper.InSightToARGB(InSightColors.RED);
      mWeightHighlightColors[2] = SolmetorColorHelper.InSightToARGB(InSightColors.YELLOW);
      mWeightHighlightColors[3] = SolmetorColorHelper.InSightToARGB(InSightColors.GREEN);
    }

    #region Constructors
    /// <summary>
    /// Initializes a new SolmetorGraphicPatternMatch
    /// </summary>
    private SolmetorGraphicPatternMatch()
    {

    }

    /// <summary>
    /// Initializes a new SolmetorGraphicPatternMatch from a binary reader
    /// </summary>
    internal SolmetorGraphicPatternMatch(IspReader br)
    {
      // Fields are filled only by ReadBinary, so a reader positioned at the start of this
      // graphic's record is required.
      ReadBinary(br);
    }

    /// <summary>
    /// Initializes a new SolmetorGraphicPatternMatch from another one
    /// </summary>
    public SolmetorGraphicPatternMatch(SolmetorGraphicPatternMatch graphic)
      : base(graphic)
    {
      mNumSegments = graphic.NumSegments;
      // Each segment is copied into a new array, so the copy never shares the array with the
      // source; the segment's colors and end points are copied by value.
      mSegments = new SolmetorPatternMatchSegment[mNumSegments];
      SolmetorPatternMatchSegment[] segments = graphic.GetSegments();
      for (int i = 0; i < mNumSegments; i++)
      {
        mSegments[i] = new SolmetorPatternMatchSegment(segments[i]);
      }

      mFirstPointNumber = graphic.mFirstPointNumber;
      mTotalNumPoints = graphic.mTotalNumPoints;
      mWeighted = graphic.mWeighted;
    }
    #endregion Constructors

    #region Methods
    /// <summary>
    /// Returns a copy of the SolmetorGraphicPatternMatch object
    /// </summary>
    internal override object InternalClone()
    {
      // A deep copy: the new object gets its own segment array.
      return new SolmetorGraphicPatternMatch(this);
    }

    #endregion Methods

    #region Properties

    /// <summary>
    /// Gets the number of segments in the pattern match visualization's point cloud.
    /// </summary>
    public int NumSegments
    {
      get { return mNumSegments; }
    }

    /// <summary>
    /// Retrieves all the segments in the pattern match visualization's point cloud.  
    /// </summary>
    public SolmetorPatternMatchSegment[] GetSegments()
    {
      // Returns the internal array itself, not a copy, so writing into it alters this graphic.
      return mSegments;
    }

    #endregion Properties

    #region SolmetorGraphic Overrides

    /// <summary>
    /// Deserializes the SolmetorGraphicPatternMatch from a binary reader.
    /// </summary>
    internal override void ReadBinary(IspReader br)
    {
      // The base header must be read first; the pattern-match fields follow it in the stream.
      base.ReadBinary(br);

      // This is the data sent from the sensor
      mWeighted = (br.ReadInt32() == 1);
      mFirstPointNumber = br.ReadInt32();
      mNumSegments = br.ReadInt32();
      // Read to keep the stream aligned; it is not used to size or check the segment list.
      mTotalNumPoints = br.ReadInt32();

      List<SolmetorPatternMatchSegment> segments = new List<SolmetorPatternMatchSegment>();

      float startX;
      float startY;
      float endX;
      float endY;
      int weightColor;

      // A zero or negative count reads no segments and leaves an empty array.
      for (int i = 0; i < mNumSegments; i++)
      {
        startX = br.ReadSingle();
        startY = br.ReadSingle();
        endX = br.ReadSingle();
        endY = br.ReadSingle();
        weightColor = br.ReadInt32();

        Color color = Color.Black;
        Color hcolor = Color.Black;

        // Codes outside 0 to 3 fall back to black for both colors instead of indexing past the
        // tables.
        if (weightColor >= 0 && weightColor < 4)
        {
          color = mWeightColors[weightColor];
          hcolor = mWeightHighlightColors[weightColor];
        }

        // Each segment takes 20 bytes in the stream: four floats and one Int32 weight code.
        segments.Add(new SolmetorPatternMatchSegment(new SolmetorImageLocation(startX, startY),
                                   new SolmetorImageLocation(endX, endY),
                                   color,
                                   hcolor));
      }

      mSegments = segments.ToArray();
      mNumSegments = mSegments.Length;
    }
    #endregion SolmetorGraphic Overrides
  }


  /// <summary>
  /// Class that represents one segment of the pattern match point cloud.
  /// </summary>
  [GuidAttribute("4DFF8AEA-EEC5-403b-BF14-39F2D64C84E5")]
  [Serializable]
  public class SolmetorPatternMatchSegment
  {
    private readonly SolmetorImageLocation mStartLocation;
    private readonly SolmetorImageLocation mEndLocation;
    private readonly Color mColor;
    private readonly Color mHighlightColor;

    internal SolmetorPatternMatchSegment(SolmetorImageLocation startLocation, SolmetorImageLocation endLocation, Color color, Color highlightColor)
    {
      mStartLocation = startLocation;
      mEndLocation = endLocation;
      mColor = color;
      mHighlightColor = highlightColor;
    }

    /// <summary>
    /// Used for the deep copy in SolmetorGraphicPatternMatch; the source must be non-null.
    /// </summary>
    internal SolmetorPatternMatchSegment(SolmetorPatternMatchSegment original)
    {
      mStartLocation = original.StartLocation;
      mEndLocation = original.EndLocation;
      mColor = original.Color;
      mHighlightColor = original.HighlightColor;
    }

    /// <summary>
    /// The (row, column) of one end of the pattern match heat map segment.
    /// </summary>
    public SolmetorImageLocation StartLocation
    {
      get { return mStartLocation; }
    }

    /// <summary>
    /// The (row, column) of the other end of the pattern match heat map segment.
    /// </summary>
    public SolmetorImageLocation EndLocation
    {
      get { return mEndLocation; }
    }

    /// <summary>
    /// The color of the segment when color mapping is used.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public Color Color
    {
      get { return mColor; }
    }

    /// <summary>
    /// The color of the segment when contrast mapping is used.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public Color HighlightColor
    {
      get { return mHighlightColor; }
    }
  }
}
