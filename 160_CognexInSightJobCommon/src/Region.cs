namespace Cognex.InSight.Job.Common
{
  /// <summary>
  /// The geometry of a region in a Basic InSight job: position, size,
  /// angle and curve.
  /// </summary>
  public class Region
  {

    /// <summary>
    /// All values stay 0 until set through the properties.
    /// </summary>
    public Region() { }

    /// <summary>
    /// Angle and curve default to 0 when omitted.
    /// </summary>
    public Region(double x, double y, double width, double height, double angle = 0d, double curve = 0d)
    {
      this.X = x;
      this.Y = y;
      this.Width = width;
      this.Height = height;
      this.Angle = angle;
      this.Curve = curve;
    }

    public double X { get; set; }

    public double Y { get; set; }

    public double Width { get; set; }

    public double Height { get; set; }

    public double Angle { get; set; }

    public double Curve { get; set; }
  }
}
