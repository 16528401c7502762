/*
 * Holds a pattern match result read from a stream as line segments, each colored by a weight read
 * with it. The static constructor builds two four-entry color tables, normal and highlight, and
 * ReadBinary looks each segment's weight up in both. Copying builds new segment objects, so a copy
 * shares no segments with its source.
 */
namespace Cognex.InSight.Graphic
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.IO;
  using System.Runtime.InteropServices;

  using Cognex.InSight.Internal;

  [Serializable]
  [Guid("00CE5845-04DD-43c8-B057-D57E82649436")]
  public sealed class SolmetorGraphicPatternMatch : SolmetorGraphic
  {
    private static readonly Color[] mWeightColors;
    private static readonly Color[] mWeightHighlightColors;

    private int mNumSegments;
    private SolmetorPatternMatchSegment[] mSegments;
    private int mFirstPointNumber;
    private int mTotalNumPoints;
    private bool mWeighted;

    static SolmetorGraphicPatternMatch()
    {
      // Only indexes 1 to 3 are filled; index 0 stays the default Color, which is Color.Empty.
      mWeightColors = new Color[4];
      mWeightHighlightColors = new Color[4];
      mWeightColors[1] = SolmetorColorHelper.InSightToARGB(InSightColors.DRED);
      mWeightColors[2] = SolmetorColorHelper.InSightToARGB(InSightColors.DYELLOW);
      mWeightColors[3] = SolmetorColorHelper.InSightToARGB(InSightColors.DGREEN);
      mWeightHighlightColors[1] = SolmetorColorHelper.InSightToARGB(InSightColors.RED);
      mWeightHighlightColors[2] = SolmetorColorHelper.InSightToARGB(InSightColors.YELLOW);
      mWeightHighlightColors[3] = SolmetorColorHelper.InSightToARGB(InSightColors.GREEN);
    }

    private SolmetorGraphicPatternMatch() { }

    internal SolmetorGraphicPatternMatch(IspReader br)
    {
      ReadBinary(br);
    }

    public SolmetorGraphicPatternMatch(SolmetorGraphicPatternMatch graphic)
      : base(graphic)
    {
      this.mNumSegments = graphic.NumSegments;
      // Relies on the source array having NumSegments entries, which ReadBinary ensures by
      // building it from that same count.
      this.mSegments = new SolmetorPatternMatchSegment[this.mNumSegments];
      SolmetorPatternMatchSegment[] segs = graphic.GetSegments();
      for (int i = 0; i < this.mNumSegments; ++i)
      {
        this.mSegments[i] = new SolmetorPatternMatchSegment(segs[i]);
      }
      this.mFirstPointNumber = graphic.mFirstPointNumber;
      this.mTotalNumPoints = graphic.mTotalNumPoints;
      this.mWeighted = graphic.mWeighted;
    }

    internal override object InternalClone()
    {
      return new SolmetorGraphicPatternMatch(this);
    }

    public int NumSegments
    {
      get { return this.mNumSegments; }
    }

    public SolmetorPatternMatchSegment[] GetSegments()
    {
      return this.mSegments;
    }

    internal override void ReadBinary(IspReader br)
    {
      // call base implementation
      base.ReadBinary(br);

      // Only the value 1 means weighted; 0, 2 or any other value gives false.
      this.mWeighted = (br.ReadInt32() == 1) ? true : false;
      this.mFirstPointNumber = br.ReadInt32();
      this.mNumSegments = br.ReadInt32();
      this.mTotalNumPoints = br.ReadInt32();

      // Checked after the four header integers are read. A count of zero gives an empty segment
      // array.
      if (this.mNumSegments < 0)
        throw new InvalidDataException("Invalid pattern match segment count.");

      // create list of points.
      var segments = new List<SolmetorPatternMatchSegment>();

      // Load and build the segments and weights.
      float sRow, sCol;
      float eRow, eCol;
      int weight;

      for (int i = 0; i < this.mNumSegments; ++i)
      {
        sRow = br.ReadSingle();
        sCol = br.ReadSingle();
        eRow = br.ReadSingle();
        eCol = br.ReadSingle();
        weight = br.ReadInt32();
        Color color = Color.Black;
        Color highlightColor = Color.Black;

        // Weights 1 to 3 pick table colors, and weight 0 picks Color.Empty from the unfilled slot.
        // A weight such as -1 or 4 is outside the tables and leaves both colors black.
        if (weight >= 0 && weight < mWeightColors.Length)
        {
          color = mWeightColors [weight];
          highlightColor = mWeightHighlightColors [weight];
        }

        segments.Add(new SolmetorPatternMatchSegment(
          new SolmetorImageLocation(sRow, sCol), new SolmetorImageLocation(eRow, eCol), color, highlightColor));
      }

      this.mSegments = segments.ToArray();
    }

  } // end public sealed class SolmetorGraphicPatternMatch
}
