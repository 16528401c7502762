/*
 * Holds one immutable pattern match line segment, with start and end locations and a normal and a
 * highlight color. The Color properties are hidden from COM, which reads the colors as integers
 * through ColorAsRgb and HighlightColorAsRgb.
 */
namespace Cognex.InSight.Graphic
{
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;

  using Cognex.InSight.Internal;

  [Serializable]
  [Guid("4DFF8AEA-EEC5-403b-BF14-39F2D64C84E5")]
  public class SolmetorPatternMatchSegment
  {
    private readonly SolmetorImageLocation mStartLocation;
    private readonly SolmetorImageLocation mEndLocation;
    private readonly Color mColor;
    private readonly Color mHighlightColor;

    internal SolmetorPatternMatchSegment(SolmetorImageLocation startLocation,
        SolmetorImageLocation endLocation, Color color, Color highlightColor)
    {
      mStartLocation = startLocation;
      mEndLocation = endLocation;
      mColor = color;
      mHighlightColor = highlightColor;
    }

    internal SolmetorPatternMatchSegment(SolmetorPatternMatchSegment original)
    {
      // Copies through the public properties. The fields are readonly, so neither segment can
      // change afterwards.
      mStartLocation = original.StartLocation;
      mEndLocation = original.EndLocation;
      mColor = original.Color;
      mHighlightColor = original.HighlightColor;
    }

    public SolmetorImageLocation StartLocation
    {
      get { return mStartLocation; }
    }

    public SolmetorImageLocation EndLocation
    {
      get { return mEndLocation; }
    }

    [ComVisible(false)]
    public Color Color
    {
      get { return mColor; }
    }

    public int ColorAsRgb
    {
      // ColorTranslator.ToOle packs an ordinary color as 0x00BBGGRR, so pure red gives 0x000000FF,
      // which is 255.
      get { return ColorTranslator.ToOle (mColor); }
    }

    [ComVisible(false)]
    public Color HighlightColor
    {
      get { return mHighlightColor; }
    }

    public int HighlightColorAsRgb
    {
      get { return ColorTranslator.ToOle(mHighlightColor); }
    }
  }
}
