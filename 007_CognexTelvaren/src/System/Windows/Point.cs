namespace System.Windows
{
  /// <summary>
  /// Represents a 2d point.
  /// </summary>
  public struct Point
  {
    /// <summary>
    /// Mutable value type, so Offset and the setters change only the copy they are called on; a
    /// Point read from a property or collection must be stored back.
    /// </summary>
    internal double _x;
    internal double _y;

    /// <summary>
    /// Constructor
    /// </summary>
    public Point(double x,double y)
    {
      this._x = x;
      this._y = y;
    }

    /// <summary>
    /// Offset the current point by offsetX and offsetY.
    /// </summary>
    /// <param name="offsetX">Offset in X direction.</param>
    /// <param name="offsetY">Offset in Y direction.</param>
    public void Offset(double offsetX, double offsetY)
    {
      // No overflow check; adding to double saturates to infinity rather than throwing.
      this._x += offsetX;
      this._y += offsetY;
    }

    /// <summary>
    /// Gets or sets X coordinate.
    /// </summary>
    public double X
    {
      get { return this._x; }
      set { this._x = value; }
    }

    /// <summary>
    /// Gets or sets Y coordinate.
    /// </summary>
    public double Y
    {
      get { return this._y; }
      set { this._y = value; }
    }
  }
}
