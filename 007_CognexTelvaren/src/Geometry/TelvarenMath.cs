using System;

namespace Cognex.Telvaren.Geometry
{
   //Basic geometry
   public static class TelvarenMath
   {
      private const double VectorLineSlopeTolerance = 1e-10;

      /// <summary>
      /// Rotates the specified point theta degrees about the origin.
      /// </summary>
      /// <param name="origin">Point to rotate around.</param>
      /// <param name="point">Point to rotate.</param>
      /// <param name="theta">How far to rotate the point.</param>
      /// <returns>The rotated point.</returns>
      public static TelvarenVector2F RotatePoint(TelvarenVector2F origin, TelvarenVector2F point, double theta)
      {
         double dx = point.X - origin.X;
         // Y is flipped so that a positive theta rotates counter-clockwise as seen on screen.
         double dy = origin.Y - point.Y;     //Flip Y into mathematical coordinates.

         double r = Math.Sqrt(dx * dx + dy * dy);

         double angle = Math.Atan2(dy, dx) + (theta * Math.PI) / 180;

         return new TelvarenVector2F((float)(origin.X + r * Math.Cos(angle)), (float)(origin.Y - r * Math.Sin(angle)));   // Flip Y back to screen coordinates
      }

      /// <summary>
      /// Offsets a point a given distance in a given direction.  Positive-X is 0 degrees,
      /// positive-y is 90 degrees.  Note that these are mathematical coordinates, so "up" is
      /// positive, which on TelvarenScreenCanvas is negative Y.
      /// </summary>
      /// <param name="point">The point to offset.</param>
      /// <param name="distance">The distance to offset the point.</param>
      /// <param name="degrees">The direction in which to offset the point, measured in angles.</param>
      /// <returns>The offset point.</returns>
      public static TelvarenVector2F OffsetPoint(TelvarenVector2F point, float distance, float degrees)
      {
         double angle = (degrees * Math.PI) / 180;
         return new TelvarenVector2F((float)(point.X + distance * Math.Cos(angle)), (float)(point.Y - distance * Math.Sin(angle)));
      }

      /// <summary>
      /// Offsets a point a given distance in a given direction.
      /// </summary>
      /// <param name="point">The point to offset.</param>
      /// <param name="distance">The distance to offset the point.</param>
      /// <param name="direction">The direction in which to offset the point.</param>
      /// <returns>The offset point.</returns>
      public static TelvarenVector2F OffsetPoint(TelvarenVector2F point, float distance, TelvarenCardinalDirections direction)
      {
         // Diagonal offsets move the full distance along both axes, so they actually travel
         // distance times the square root of 2.
         switch (direction)
         {
            case TelvarenCardinalDirections.North:
            case TelvarenCardinalDirections.CenterNorth:
               point += new TelvarenVector2F(0, -distance);
               break;
            case TelvarenCardinalDirections.Northeast:
               point += new TelvarenVector2F(distance, -distance);
               break;
            case TelvarenCardinalDirections.East:
            case TelvarenCardinalDirections.CenterEast:
               point += new TelvarenVector2F(distance, 0);
               break;
            case TelvarenCardinalDirections.Southeast:
               point += new TelvarenVector2F(distance, distance);
               break;
            case TelvarenCardinalDirections.South:
            case TelvarenCardinalDirections.CenterSouth:
               point += new TelvarenVector2F(0, distance);
               break;
            case TelvarenCardinalDirections.Southwest:
               point += new TelvarenVector2F(-distance, distance);
               break;
            case TelvarenCardinalDirections.West:
            case TelvarenCardinalDirections.CenterWest:
               point += new TelvarenVector2F(-distance, 0);
               break;
            case TelvarenCardinalDirections.Northwest:
               point += new TelvarenVector2F(-distance, -distance);
               break;
            case TelvarenCardinalDirections.CenterLocation:
               break;
            default:
               // Any direction not listed, including values added to the enum later, throws
               // instead of being ignored silently.
               throw new ArgumentException("Invalid direction for TelvarenMath.OffsetPoint: " + direction.ToString());
         }
         return point;
      }

      /// <summary>
      /// Calculates the distance between a point and another point.
      /// </summary>
      /// <param name="p0">First point.</param>
      /// <param name="p1">Second point.</param>
      /// <returns>The distance.</returns>
      public static float PointToPointDist(TelvarenVector2F p0, TelvarenVector2F p1)
      {
         double dx = p1.X - p0.X;
         double dy = p1.Y - p0.Y;
         double total = dx * dx + dy * dy;
         return (float)Math.Sqrt(total);
      }

      /// <summary>
      /// Calculates the distance between a point and the closest point on a line segment.
      /// </summary>
      /// <param name="point">Point to check.</param>
      /// <param name="lineStart">First point on the line segment.</param>
      /// <param name="lineEnd">Second point on the line segment.</param>
      /// <returns>The distance.</returns>
      public static double PointToLineSegDist(TelvarenVector2F point, TelvarenVector2F lineStart, TelvarenVector2F lineEnd)
      {
         // The foot of the perpendicular is found on the infinite line, then clamped to the
         // segment's endpoints below.
         LineStdForm line = new LineStdForm(lineStart, lineEnd);
         LineStdForm perp = line.CreatePerpendicularLine(point);
         TelvarenVector2F isect = perp.Intersect(line);

         // After the swap, lineStart has the smaller X. Whether Y rises or falls then decides
         // which comparisons mean the foot is beyond an end.
         if (lineEnd.X < lineStart.X) //Switching the points here, so the xMin and yMin can be used below
         {
            TelvarenVector2F temp = lineStart;
            lineStart = lineEnd;
            lineEnd = temp;
         }

         if (lineStart.Y < lineEnd.Y)
         {
            if (isect.X < lineStart.X || isect.Y < lineStart.Y)
            {
               return PointToPointDist(point, lineStart);
            }
            else if (isect.X > lineEnd.X || isect.Y > lineEnd.Y)
            {
               return PointToPointDist(point, lineEnd);
            }
         }
         else
         {
            if (isect.X < lineStart.X || isect.Y > lineStart.Y)
            {
               return PointToPointDist(point, lineStart);
            }
            else if (isect.X > lineEnd.X || isect.Y < lineEnd.Y)
            {
               return PointToPointDist(point, lineEnd);
            }
         }

         return PointToPointDist(point, isect);     //else
      }

      /// <summary>
      /// Calculate the distance between a passthru point and a line. Line must pass through p1 and p2.
      /// </summary>
      /// <param name="p1">The first reference point.</param>
      /// <param name="p2">The second reference point.</param>
      /// <param name="lineStart">The first point on the line.</param>
      /// <param name="lineEnd">The second point on the line.</param>
      /// <returns>The distance.</returns>
      public static double PointThruPointLineDist(TelvarenVector2F p1, TelvarenVector2F p2, TelvarenVector2F lineStart, TelvarenVector2F lineEnd)
      {
         LineStdForm passThruLine = new LineStdForm(p1, p2);
         LineStdForm line = new LineStdForm(lineStart, lineEnd);

         TelvarenVector2F isect = passThruLine.Intersect(line);
         // Parallel lines have no intersection, which is reported as the largest distance.
         if (isect.IsEmpty)
         {
            return Double.MaxValue;
         }

         //use whichever point is closest
         double dy = isect.Y - p1.Y;
         double dx = isect.X - p1.X;
         double minSq = dy * dy + dx * dx;
         dy = isect.Y - p2.Y;
         dx = isect.X - p2.X;
         double maxSq = dy * dy + dx * dx;

         // Finite only when the intersection is closer to p1 than to p2, meaning it lies on p1's
         // side. Otherwise MaxValue is returned.
         if (maxSq > minSq)
         {
            return Double.MaxValue;
         }
         return Math.Sqrt(minSq);
      }

      /// <summary>
      /// Calculate the distance between a vector point and a line along the vector bearing.
      /// </summary>
      /// <param name="point">The reference point.</param>
      /// <param name="angle">The angle of the vector.</param>
      /// <param name="lineStart">The first point on the line.</param>
      /// <param name="lineEnd">The second point on the line.</param>
      /// <returns>The distance.</returns>
      public static double VectorToLineDist(TelvarenVector2F point, double angle, TelvarenVector2F lineStart, TelvarenVector2F lineEnd)
      {
         LineStdForm vectorThruPoint = new LineStdForm(point, angle);
         LineStdForm line = new LineStdForm(lineStart, lineEnd);

         TelvarenVector2F isect = vectorThruPoint.Intersect(line);
         if (isect.IsEmpty)
         {
            return Double.MaxValue;
         }

         double dx = isect.X - point.X;
         double dy = isect.Y - point.Y;
         // Rejects intersections that lie behind the point, against the vector's bearing. The
         // tolerance absorbs the rounding in the slope components near the axes.
         if ((((vectorThruPoint.A < -VectorLineSlopeTolerance) ^ (dx > VectorLineSlopeTolerance)))
            || ((vectorThruPoint.B > VectorLineSlopeTolerance) ^ (dy > VectorLineSlopeTolerance)))
         {
            return Double.MaxValue;
         }

         double distSq = dx * dx + dy * dy;
         return Math.Sqrt(distSq);
      }

      /// <summary>
      /// Find the shortest distance from a point to a rectangle's edges.  Point inside rectangle result is negative.
      /// </summary>
      /// <param name="point">Point to check.</param>
      /// <param name="rect">Rectangle to check.</param>
      /// <returns>The distance.</returns>
      public static float PointToRectangleDist(TelvarenVector2F point, TelvarenRectangleF rect)
      {
         float minDist = (float)PointToLineSegDist(point,
            new TelvarenVector2F(rect.X, rect.Y),
            new TelvarenVector2F(rect.LastX, rect.Y));
         minDist = Math.Min(minDist, (float)PointToLineSegDist(point,
            new TelvarenVector2F(rect.LastX, rect.Y),
            new TelvarenVector2F(rect.LastX, rect.LastY)));
         minDist = Math.Min(minDist, (float)PointToLineSegDist(point,
            new TelvarenVector2F(rect.LastX, rect.LastY),
            new TelvarenVector2F(rect.X, rect.LastY)));
         minDist = Math.Min(minDist, (float)PointToLineSegDist(point,
            new TelvarenVector2F(rect.X, rect.LastY),
            new TelvarenVector2F(rect.X, rect.Y)));

         // A contained point gets a negative distance, so callers can tell inside from outside by
         // the sign.
         if (rect.Contains(point))
         {
            minDist = -minDist;
         }

         return minDist;
      }

      /// <summary>
      /// Normalizes the input angle into the range [0, 360).
      /// </summary>
      /// <param name="angle">Angle to normalize.</param>
      /// <returns>The normalized angle.</returns>
      public static double NormalizeAngle(double angle)
      {
         // Floor rather than %, so negative inputs also land in [0, 360). For example, -30 becomes
         // 330.
         return angle - Math.Floor(angle / 360) * 360;
      }

      /// <summary>
      /// Finds the angle, in degrees, which runs from point0 to point1.
      /// </summary>
      /// <param name="p0">The first point.</param>
      /// <param name="p1">The second point.</param>
      /// <returns>The angle connecting the two points.</returns>
      public static double PointToPointAngle(TelvarenVector2F p0, TelvarenVector2F p1)
      {
         // The Y difference is reversed so that angles increase counter-clockwise on screen,
         // matching the other helpers here.
         return Math.Atan2(p0.Y - p1.Y, p1.X - p0.X) * 180 / Math.PI;      //Y is flipped here.
      }

      /// <summary>
      /// Determines if a given angle is within a range.
      /// </summary>
      /// <param name="lowerBound">The lower angle of the range, in degrees.</param>
      /// <param name="angle">The angle to test, in degrees.</param>
      /// <param name="upperBound">The upper angle of the range, in degrees.</param>
      /// <returns>True if the angle is in the range, false if it is not.</returns>
      public static bool AngleInRange(double lowerBound, double angle, double upperBound)
      {
         // Same wrap handling as the copy in the flex region class: an upper bound below the lower
         // bound is read as passing through 360.
         angle = TelvarenMath.NormalizeAngle(angle - lowerBound) + lowerBound;

         upperBound = NormalizeAngle(upperBound - lowerBound) + lowerBound;

         return angle >= lowerBound && angle <= upperBound;
      }

      #region Helper structs

      private struct LineStdForm
      {
         public double A;
         public double B;
         public double C;

         public LineStdForm(TelvarenVector2F point0, TelvarenVector2F point1)
         {
            // Coefficients of A*y + B*x + C = 0. A holds the X difference, so A pairs with y and B
            // with x throughout this struct.
            A = point0.X - point1.X;
            B = point1.Y - point0.Y;
            C = point1.X * point0.Y - point0.X * point1.Y;
         }

         public LineStdForm(TelvarenVector2F point, double angle)
         {
            angle = TelvarenMath.NormalizeAngle(angle);
            double angleRadians = (angle * Math.PI) / 180;

            // Axis-aligned angles get exact coefficients, avoiding rounding in cos and sin that
            // would make the line slightly tilted.
            if (angle == 0 || angle == 180)
            {
               A = (angle == 0) ? -1 : 1;
               B = 0;
            }
            else if (angle == 90 || angle == 270)
            {
               A = 0;
               B = (angle == 90) ? -1 : 1;
            }
            else
            {
               A = -Math.Cos(angleRadians);
               B = -Math.Sin(angleRadians);
            }
            C = -point.Y * A - point.X * B;
         }

         public LineStdForm CreatePerpendicularLine(TelvarenVector2F startPoint)
         {
            LineStdForm result;

            result.A = -B;
            result.B = A;
            result.C = B * startPoint.Y - A * startPoint.X;

            return result;
         }

         public TelvarenVector2F Intersect(LineStdForm rhs)
         {
            // A zero determinant means the lines are parallel, which is returned as Empty for
            // callers to test.
            double dem = rhs.A * B - A * rhs.B;
            if (dem == 0)
            {
               return TelvarenVector2F.Empty;
            }

            double x = (A * rhs.C - rhs.A * C) / dem;
            double y = (rhs.B * C - B * rhs.C) / dem;

            return new TelvarenVector2F((float)x, (float)y);
         }
      }

      #endregion
   }
}
