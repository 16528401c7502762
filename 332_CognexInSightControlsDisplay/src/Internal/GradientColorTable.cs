namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Gradient fill settings, made up of the blend colors, the gradient type and the angle.
  /// </summary>
  public class GradientColorTable
  {
    public BackgroundColorBlendCollection Colors = new BackgroundColorBlendCollection();

    /// <summary>
    /// No constructor sets this, so it keeps the enum default unless assigned.
    /// </summary>
    public eGradientType GradientType;

    /// <summary>
    /// 90 matches the default used by the two-color constructor.
    /// </summary>
    public int LinearGradientAngle = 90;

    /// <summary>
    /// Constructs a gradient color table
    /// </summary>
    public GradientColorTable()
    {
    }

    /// <summary>
    /// Constructs a gradient color table using two colors.
    /// </summary>
    /// <param name="color1">The start color of the gradient.</param>
    /// <param name="color2">The end color of the gradient.</param>
    public GradientColorTable( int color1, int color2 ) :
      this( color1, color2, 90 )
    {
    }

    /// <summary>
    /// Constructs a gradient color table using two colors.
    /// </summary>
    /// <param name="color1">The start color of the gradient.</param>
    /// <param name="color2">The end color of the gradient.</param>
    /// <param name="linearGradientAngle">The angle of the linear gradient.</param>
    public GradientColorTable( int color1, int color2, int linearGradientAngle )
    {
      BackgroundColorBlendCollection.InitializeCollection( Colors, color1, color2 );

      LinearGradientAngle = linearGradientAngle;
    }
  }
}
