/*
 * Holds a rectangle's left, top, width, height and rotation in degrees. When the rotation is more
 * than 0.0001 degrees either way, the constructor replaces the rectangle with the axis-aligned box
 * that encloses its four corners turned around the given centre. So Rotation reads 0 afterwards,
 * and a nonzero Rotation can only be a tiny angle that was kept as given. The rotation centre is
 * used only for that fold and is not exposed.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Core
{
  public struct Bounds
  {
    private double m_height;
    private double m_left;
    private double m_rotation;
    private double m_top;
    private double m_width;
    private readonly Tuple<double, double> m_rotationCenter;

    public Bounds(
      double left,
      double top,
      double width,
      double height,
      double rotation,
      double rotationCenterX,
      double rotationCenterY)
    {
      this = default (Bounds);
      m_left = left;
      m_top = top;
      m_width = width;
      m_height = height;
      m_rotation = rotation;
      m_rotationCenter = new Tuple<double, double>(rotationCenterX, rotationCenterY);
      // Angles this small are treated as no rotation: the rectangle is kept as given, rotation
      // included.
      if (Math.Abs(m_rotation) > 0.0001)
        UpdateBoundingBox();
    }

    /// <summary>
    /// The rectangle's X and Y become Left and Top; the other values pass through unchanged.
    /// </summary>
    public Bounds(IRectangle rectangle) : this(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, rectangle.Rotation, rectangle.RotationCenterX, rectangle.RotationCenterY) { }

    public double Left => m_left;

    public double Top => m_top;

    public double Width => m_width;

    public double Height => m_height;

    public double Rotation => m_rotation;

    /// <summary>
    /// Rotates the four corners, takes the minimum and maximum of x and y, and stores them as the
    /// new box. Example: left 0, top 0, width 4, height 2 turned 90 degrees about (0,0) gives
    /// corners (0,0), (0,4), (-2,4) and (-2,0), so left -2, top 0, width 2, height 4.
    /// </summary>
    private void UpdateBoundingBox()
    {
      List<Tuple<double, double>> tupleList = new List<Tuple<double, double>>();
      tupleList.Add(Rotate(new Tuple<double, double>(m_left, m_top), m_rotationCenter, m_rotation));
      tupleList.Add(Rotate(new Tuple<double, double>(m_left + m_width, m_top), m_rotationCenter, m_rotation));
      tupleList.Add(Rotate(new Tuple<double, double>(m_left + m_width, m_top + m_height), m_rotationCenter, m_rotation));
      tupleList.Add(Rotate(new Tuple<double, double>(m_left, m_top + m_height), m_rotationCenter, m_rotation));
      double item1_1 = tupleList[0].Item1;
      double item2_1 = tupleList[0].Item2;
      double item1_2 = tupleList[0].Item1;
      double item2_2 = tupleList[0].Item2;
      // The extremes start from the first corner, so the loop only checks the other three.
      for (int index = 1; index < tupleList.Count; ++index)
      {
        if (tupleList[index].Item1 < item1_1)
          item1_1 = tupleList[index].Item1;
        if (tupleList[index].Item1 > item1_2)
          item1_2 = tupleList[index].Item1;
        if (tupleList[index].Item2 < item2_1)
          item2_1 = tupleList[index].Item2;
        if (tupleList[index].Item2 > item2_2)
          item2_2 = tupleList[index].Item2;
      }
      m_left = item1_1;
      m_top = item2_1;
      m_width = item1_2 - item1_1;
      m_height = item2_2 - item2_1;
      // The rotation is now folded into the box, so it is cleared to keep the values consistent.
      m_rotation = 0.0;
    }

    private static Tuple<double, double> Rotate(
      Tuple<double, double> point,
      Tuple<double, double> center,
      double degrees)
    {
      // Degrees are turned into radians for the standard rotation about centre: x' = cx + cos·dx −
      // sin·dy, y' = cy + sin·dx + cos·dy.
      double d = degrees * (Math.PI / 180.0);
      double num1 = Math.Cos(d);
      double num2 = Math.Sin(d);
      // Each rotated coordinate keeps its full fractional value, so the fold never shrinks the
      // enclosing box.
      return new Tuple<double, double>(num1 * (point.Item1 - center.Item1) - num2 * (point.Item2 - center.Item2) + center.Item1, num2 * (point.Item1 - center.Item1) + num1 * (point.Item2 - center.Item2) + center.Item2);
    }
  }
}
