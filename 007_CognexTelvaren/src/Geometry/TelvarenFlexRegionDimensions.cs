/*
 * Builds and caches the drawable geometry of a TelvarenFlexRegion from its Location and Size: a
 * rectangle that may be rotated by Angle and bent by Curve, both in degrees. The constructor runs
 * Calculate once. Calculate picks one of three corner builders (bent, rotated or plain) and then
 * runs CalculateBounds, which needs those corners and, for a bent region, the two arcs. Every
 * accessor afterwards reads these cached arrays and arcs, while IsCurved and IsRotated read the
 * region on each call, so the cache matches the region as it was at construction. Corner 0 sits at
 * or next to Location, corner 1 along the length, corner 2 diagonally opposite and corner 3 across
 * the width, in screen coordinates where Y grows downward.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.Geometry
{
   public class TelvarenFlexRegionDimensions
   {
      //Cached points and arcs
      private TelvarenFlexRegion _region;
      /// <summary>
      /// Filled by CalculateBounds. It holds the four corners, then, for a bent region only, each
      /// outer or inner arc point at 0, 90, 180 or 270 degrees that falls inside that arc's sweep.
      /// </summary>
      private TelvarenVector2F[] _labelPoints;     //Corners + extreme points on the arcs
      private TelvarenVector2F[] _cornerPoints;    //Corners
      /// <summary>
      /// Only CalculateBentRegion assigns the two arcs; for a straight region they keep their
      /// default values.
      /// </summary>
      private TelvarenArc _outerArc;
      private TelvarenArc _innerArc;
      private TelvarenRectangleF _bounds = TelvarenRectangleF.Empty;

      public TelvarenFlexRegionDimensions(TelvarenFlexRegion region)
      {
         _region = region;
         Calculate();
      }

      public TelvarenFlexRegion Region
      {
         get
         {
            return _region;
         }
      }

      /// <summary>
      /// Says if the region is bent.
      /// </summary>
      public bool IsCurved
      {
         get
         {
            // Curve is in degrees, since CalculateBentRegion converts it with PI/180; a bend of
            // 0.1 degree or less is treated as a straight rectangle.
            return Math.Abs(_region.Curve) > 0.1;
         }
      }

      /// <summary>
      /// Says if the region is angled.
      /// </summary>
      public bool IsRotated
      {
         get
         {
            // An angle of 0.05 degree or less goes to the axis-aligned builder, which also applies
            // the half-unit shift.
            return Math.Abs(_region.Angle) > 0.05;
         }
      }

      /// <summary>
      /// Returns the region outline as a list of points.
      /// </summary>
      public TelvarenVector2F[] ToPolygon(float maxDeviation)
      {
         if (!IsCurved)
         {
            // This returns the cached array itself, not a copy, so a caller writing into it also
            // changes CornerPoints.
            return _cornerPoints;
         }
         List<TelvarenVector2F> points = new List<TelvarenVector2F>();
         points.AddRange(_outerArc.ToVectors(maxDeviation));
         // Swapping start and sweep makes the inner arc run from the outer arc's end angle back to
         // its start angle.
         TelvarenArc temp = _innerArc;
         temp.StartAngle += temp.SweepAngle;
         temp.SweepAngle = -temp.SweepAngle;
         points.AddRange(temp.ToVectors(maxDeviation));
         return points.ToArray();
      }

      public TelvarenVector2F[] ToCenterline(float maxDeviation)
      {
         if (!IsCurved)
         {
            // The midpoints of the left edge (corners 0 and 3) and the right edge (corners 1 and
            // 2) give a two-point line through the middle of the width.
            return new TelvarenVector2F[] { (_cornerPoints[0] + _cornerPoints[3]) / 2, (_cornerPoints[1] + _cornerPoints[2]) / 2 };
         }
         var centerline = new List<TelvarenVector2F>();

         // The mean of the two radii is -Size.X divided by the bend in radians, so this arc, which
         // shares the outer arc's center and angles, has length Size.X.
         var a = new TelvarenArc(OuterArc.Center, (InnerArc.Radius + OuterArc.Radius) / 2, OuterArc.StartAngle, OuterArc.SweepAngle);
         centerline.AddRange(a.ToVectors(maxDeviation));
         return centerline.ToArray();
      }

      public TelvarenVector2F[] CornerPoints
      {
         get
         {
            return _cornerPoints;
         }
      }

      /// <summary>
      /// Returns a point along the top edge expressed in u space.
      /// </summary>
      public TelvarenVector2F GetUx(float x)
      {
         // Turns the GetUy direction a quarter turn: (x, y) becomes (y, -x).
         TelvarenVector2F uy = GetUy(x);
         return new TelvarenVector2F(uy.Y, -uy.X);
      }

      /// <summary>
      /// Returns a point along the left edge expressed in u space.
      /// </summary>
      public TelvarenVector2F GetUy(float x)
      {
         // Size.Y is the extent across the region and Size.X the length along it.
         float width = _region.Size.Y;
         float length = _region.Size.X;

         if (width > 1)        // then there is at least one line shown
         {
            if (length == 0 || x == 0 || !IsCurved)
            {
               // Corners 0 and 3 are exactly Size.Y apart in all three builders, so dividing by
               // width already yields a unit vector.
               return (_cornerPoints[3] - _cornerPoints[0]) / width;
            }
            // otherwise, interpolate
            else
            {
               // Blends the left-edge vector (0 to 3) with the right-edge vector (1 to 2) by
               // x/length. At x = length/2 both count equally, and at x = length the result
               // follows the right edge.
               float percentage = x / length;
               TelvarenVector2F out1 = _cornerPoints[3] - _cornerPoints[0];
               TelvarenVector2F out2 = _cornerPoints[2] - _cornerPoints[1];
               TelvarenVector2F temp = out1 * (1 - percentage) + out2 * (percentage);
               return temp.Normalize();
            }
         }
         else
         {
            // For a region one unit wide or less, the direction comes from the angles alone: Angle
            // plus the share of Curve reached at x, measured from 90 degrees. Angle 30 with no
            // curve gives 60 degrees, (0.5, 0.866), the same as the rotated builder's 0-to-3 edge.
            double angle = _region.Angle;
            double curve = _region.Curve;
            if (length > 0)
            {
               angle += curve * x / length;
            }
            angle = TelvarenMath.NormalizeAngle(90 - angle);
            angle = (angle * Math.PI) / 180;
            return new TelvarenVector2F((float)Math.Cos(angle), (float)Math.Sin(angle));
         }
      }

      /// <summary>
      /// The outer arc bounding the region.
      /// </summary>
      public TelvarenArc OuterArc
      {
         get
         {
            return _outerArc;
         }
      }

      /// <summary>
      /// The inner arc bounding the region.
      /// </summary>
      public TelvarenArc InnerArc
      {
         get
         {
            return _innerArc;
         }
      }

      public TelvarenVector2F GetHandlePoint(int i)
      {
         // i is an edge index from 0 to 3, and edge i runs from corner i to corner (i+1) mod 4.
         // Straight edges, and the radial ends of a bent region (odd i), use the edge midpoint.
         if (!IsCurved || (i % 2 == 1))
         {
            return new TelvarenVector2F((_cornerPoints[i].X + _cornerPoints[(i + 1) % 4].X) / 2, (_cornerPoints[i].Y + _cornerPoints[(i + 1) % 4].Y) / 2);
         }
         else
         {
            // Angle + 90 is the arc start, and Curve/2 reaches the middle of the sweep. i 0 takes
            // the outer radius, i 2 the inner, and Y is subtracted for screen coordinates.
            double angle = (((_region.Angle + 90) + (_region.Curve / 2)) * Math.PI) / 180;
            double r = (i == 0 ? _outerArc.Radius : _innerArc.Radius);
            return new TelvarenVector2F((float)(_outerArc.Center.X + r * Math.Cos(angle)), (float)(_outerArc.Center.Y - r * Math.Sin(angle)));
         }
      }

      public TelvarenVector2F GetAxisPoint(int i, bool quoter)
      {
         // With quoter set, fraction 3 gives the quarter position; otherwise 2 gives the midpoint.
         int fraction = quoter ? 3 : 2;
         if (!IsCurved || (i % 2 == 1))
         {
            int j = (i + 1) % 4;
            if (i % 2 == 1)
            {
               // On odd edges the point lies fraction/4 of the way from corner i toward corner j.
               // On even edges it lies (4 - fraction)/4 of the way, so with quoter it is a quarter
               // along edge 0 or 2 and three quarters along edge 1 or 3.
               return new TelvarenVector2F(((4 - fraction) * _cornerPoints[i].X + fraction * _cornerPoints[j].X) / 4, ((4 - fraction) * _cornerPoints[i].Y + fraction * _cornerPoints[j].Y) / 4);
            }
            else
            {
               return new TelvarenVector2F((fraction * _cornerPoints[i].X + (4 - fraction) * _cornerPoints[j].X) / 4, (fraction * _cornerPoints[i].Y + (4 - fraction) * _cornerPoints[j].Y) / 4);
            }
         }
         else
         {
            // On a bent region's long edges, quoter places the point a quarter of the sweep past
            // the arc start (Curve/4) instead of at the middle.
            double angle = (((_region.Angle + 90) + (_region.Curve / (fraction == 3 ? 4 : 2))) * Math.PI) / 180;
            double r = (i == 0 ? _outerArc.Radius : _innerArc.Radius);
            return new TelvarenVector2F((float)(_outerArc.Center.X + r * Math.Cos(angle)), (float)(_outerArc.Center.Y - r * Math.Sin(angle)));
         }
      }

      /// <summary>
      /// Returns the point about which the bend will occur.
      /// </summary>
      public TelvarenVector2F BendCenter
      {
         get
         {
            // Averages the handle points of edges 0 and 2; on a straight region this is the
            // rectangle's center.
            TelvarenVector2F h0 = GetHandlePoint(0);
            TelvarenVector2F h2 = GetHandlePoint(2);
            return new TelvarenVector2F((h0.X + h2.X) / 2, (h0.Y + h2.Y) / 2);
         }
      }

      /// <summary>
      /// Returns the point about which the rotation will occur.
      /// </summary>
      public TelvarenVector2F RotationCenter
      {
         get
         {
            // Below a half-turn bend this matches BendCenter; from 180 degrees on it is the center
            // shared by both arcs.
            if (Math.Abs(_region.Curve) < 180)
            {
               TelvarenVector2F h0 = GetHandlePoint(0);
               TelvarenVector2F h2 = GetHandlePoint(2);
               return new TelvarenVector2F((h0.X + h2.X) / 2, (h0.Y + h2.Y) / 2);
            }
            else
            {
               return _outerArc.Center;
            }
         }
      }

      /// <summary>
      /// The largest bend that we can support in this region.
      /// </summary>
      public float MaximumCurve
      {
         get
         {
            // A bend of 2*Size.X/Size.Y radians brings the radius of the edge arc on the inside of
            // the bend to zero, and the second term applies the same limit to a size one unit
            // smaller. Example: Size (50, 40) gives 143.24 and 143.97 degrees, so 142.24 after
            // subtracting one; Size (100, 20) gives 572.96, capped to 360.
            double result = Math.Min((2 * _region.Size.X / _region.Size.Y) * 180 / Math.PI, (2 * (_region.Size.X - 1) / (_region.Size.Y - 1)) * 180 / Math.PI);
            result--;
            if (result > 360)
            {
               result = 360;
            }
            return (float)result;
         }
      }

      /// <summary>
      /// Returns a set of points on the region's edges which can be used for
      /// rendering labels.  Each corner generates a point, as well as the
      /// points where the arcs reach their horizontal or vertical extremes.
      /// </summary>
      public TelvarenVector2F[] LabelPoints
      {
         get
         {
            return _labelPoints;
         }
      }

      public TelvarenRectangleF BoundingBox
      {
         get
         {
            return _bounds;
         }
      }

      //Return true if the point lies in the region.
      public bool Contains(TelvarenVector2F pt)
      {
         // The bounding-box test rejects outside points before the per-shape test.
         if (BoundingBox.Contains(pt))
         {
            if (!IsCurved)
            {
               TelvarenVector2F[] pnts = CornerPoints;
               //If it's a rectangle find the distance from the object edges, -x, +y, +x, -y and compare it with the size, returning true if both numbers
               //match, which indicates that the point is within the region.
               double dist1, dist2, temp1, temp2;
               dist1 = TelvarenMath.PointToLineSegDist(pt, pnts[3], pnts[2]);
               dist2 = TelvarenMath.PointToLineSegDist(pt, pnts[0], pnts[3]);
               temp1 = TelvarenMath.PointToLineSegDist(pt, pnts[0], pnts[1]);
               temp2 = TelvarenMath.PointToLineSegDist(pt, pnts[1], pnts[2]);
               // Inside the region, the distances to opposite edges add up to the side length: 10
               // from the left of a 100-long region gives 10 + 90. A point d straight out from an
               // edge adds 2d, so the tolerance of 3 accepts points up to 1.5 units outside.
               if (Math.Abs((dist2 + temp2) - _region.Size.X) <= 3 && Math.Abs((dist1 + temp1) - _region.Size.Y) <= 3)
               {
                  return true;
               }
            }
            else
            {
               // Polar position of the point about the arc center, with the angle in mathematical
               // orientation (Y flipped) and then wrapped to [0, 360).
               float dist = TelvarenMath.PointToPointDist(pt, _outerArc.Center);
               double angle = TelvarenMath.PointToPointAngle(_outerArc.Center, pt);
               angle = TelvarenMath.NormalizeAngle(angle);
               double min;
               double max;
               // With a negative Curve the outer radius is positive and the range runs from 90 +
               // Angle + Curve to just under 90 + Angle. With a positive Curve below
               // 2*Size.X/Size.Y radians the outer radius is negative, which puts the region
               // opposite its nominal angles, hence 270 in place of 90.
               if (_region.Curve < 0)
               {
                  min = (90 + _region.Angle + _region.Curve);
                  max = min - _region.Curve - .001;
               }
               else
               {
                  min = (270 + _region.Angle);
                  max = min + _region.Curve - .001;
               }
               // Either radius may be negative, so the distance is compared with both absolute
               // values in either order.
               if ((((dist >= Math.Abs(_outerArc.Radius)) && (dist <= Math.Abs(_innerArc.Radius)))
                           || ((dist <= Math.Abs(_outerArc.Radius)) && (dist >= Math.Abs(_innerArc.Radius)))))
               {
                  if (TelvarenMath.AngleInRange(min, angle, max))
                  {
                     return true;
                  }
               }
            }
         }
         return false;
      }

      /// <summary>
      /// Calculates our corner points and arcs, and from that, our label points
      /// and bounds.
      /// </summary>
      private void Calculate()
      {
         // The bent case is tested first, so a region that is bent and rotated goes through
         // CalculateBentRegion, which applies Angle itself.
         if (IsCurved)
         {
            CalculateBentRegion();
         }
         else if (IsRotated)
         {
            CalculateRotatedRectangle();
         }
         else
         {
            CalculateRectangle();
         }
         // CalculateBounds must run last because it reads the corners and, for a bent region, the
         // arcs.
         CalculateBounds();
      }

      /// <summary>
      /// Calculates the corners for a simple rectangle.
      /// </summary>
      private void CalculateRectangle()
      {
         // Corners sit half a unit up and left of Location. Location (10, 10) and Size (4, 2) give
         // (9.5, 9.5), (13.5, 9.5), (13.5, 11.5) and (9.5, 11.5); the other builders start at
         // Location itself.
         float x = _region.Location.X - 0.5f;
         float y = _region.Location.Y - 0.5f;
         float width = _region.Size.X;
         float height = _region.Size.Y;
         _cornerPoints = new TelvarenVector2F[4];
         _cornerPoints[0] = new TelvarenVector2F(x, y);
         _cornerPoints[1] = new TelvarenVector2F(x + width, y);
         _cornerPoints[2] = new TelvarenVector2F(x + width, y + height);
         _cornerPoints[3] = new TelvarenVector2F(x, y + height);
      }

      /// <summary>
      /// Calculates the corners for a rotated rectangle.
      /// </summary>
      private void CalculateRotatedRectangle()
      {
         double rotationRadians = (_region.Angle * Math.PI) / 180;
         double sin = Math.Sin(rotationRadians);
         double cos = Math.Cos(rotationRadians);
         double anchorX = _region.Location.X;
         double anchorY = _region.Location.Y;
         double width = _region.Size.X;
         double height = _region.Size.Y;

         _cornerPoints = new TelvarenVector2F[4];
         _cornerPoints[0] = new TelvarenVector2F((float)anchorX, (float)anchorY);
         // Edge 0 to 1 follows (cos, -sin) and edge 0 to 3 the perpendicular (sin, cos), so a
         // positive Angle turns the length counterclockwise on screen. Angle 90 puts corner 1 at
         // Location minus (0, width) and corner 3 at Location plus (height, 0).
         _cornerPoints[1] = new TelvarenVector2F((float)(anchorX + width * cos), (float)(anchorY - width * sin));
         _cornerPoints[2] = new TelvarenVector2F((float)(anchorX + width * cos + height * sin), (float)(anchorY - width * sin + height * cos));
         _cornerPoints[3] = new TelvarenVector2F((float)(anchorX + height * sin), (float)(anchorY + height * cos));
      }

      private void CalculateBentRegion()
      {
         double rotationRadians = (_region.Angle * Math.PI) / 180;
         double sin = Math.Sin(rotationRadians);
         double cos = Math.Cos(rotationRadians);
         double anchorX = _region.Location.X;
         double anchorY = _region.Location.Y;
         double width = _region.Size.X;
         double height = _region.Size.Y;
         double bendRadians = (_region.Curve * Math.PI) / 180;

         // The centerline radius is -Size.X/bend, with the outer edge half a width to one side of
         // it and the inner edge half a width to the other. A negative radius moves the center to
         // the opposite side of the anchor.
         _outerArc.Radius = (float)(-(width / bendRadians) + (height / 2));
         _outerArc.Center.X = (float)(anchorX + _outerArc.Radius * sin);
         // Placing the center a radius away along (sin, cos) puts corner 0 on the outer arc at the
         // start angle PI/2 + Angle.
         _outerArc.Center.Y = (float)(anchorY + _outerArc.Radius * cos);

         double arcStartRads = Math.PI / 2 + rotationRadians;
         double arcEndRads = arcStartRads + bendRadians;
         // Angles are stored in degrees with a positive sweep. For a negative bend the end angle
         // becomes the start, so Angle 0 and Curve -30 give start 60 and sweep 30.
         _outerArc.StartAngle = (float)((bendRadians > 0 ? arcStartRads : arcEndRads) * 180 / Math.PI);
         _outerArc.SweepAngle = ((float)((bendRadians > 0 ? arcEndRads : arcStartRads) * 180 / Math.PI)) - _outerArc.StartAngle;

         // The inner arc keeps the outer arc's center and angles and differs only in radius, by
         // exactly Size.Y.
         _innerArc = _outerArc;
         _innerArc.Radius = (float)(_outerArc.Radius - height);

         _cornerPoints = new TelvarenVector2F[4];
         _cornerPoints[0] = new TelvarenVector2F((float)anchorX, (float)anchorY);
         // Corners 1 and 2 sit at the end angle on the outer and inner arcs, and corner 3 at the
         // start angle on the inner arc.
         _cornerPoints[1] = new TelvarenVector2F((float)(_outerArc.Center.X + _outerArc.Radius * Math.Cos(arcEndRads)), (float)(_outerArc.Center.Y - _outerArc.Radius * Math.Sin(arcEndRads)));
         _cornerPoints[2] = new TelvarenVector2F((float)(_outerArc.Center.X + _innerArc.Radius * Math.Cos(arcEndRads)), (float)(_outerArc.Center.Y - _innerArc.Radius * Math.Sin(arcEndRads)));
         _cornerPoints[3] = new TelvarenVector2F((float)(_outerArc.Center.X + _innerArc.Radius * Math.Cos(arcStartRads)), (float)(_outerArc.Center.Y - _innerArc.Radius * Math.Sin(arcStartRads)));
      }

      protected void CalculateBounds()
      {
         List<TelvarenVector2F> pts = new List<TelvarenVector2F>();
         // The box starts as a zero-size rectangle at corner 0 and grows by union with each
         // further point.
         TelvarenRectangleF bounds = new TelvarenRectangleF(_cornerPoints[0].X, _cornerPoints[0].Y, 0, 0);

         pts.Add(_cornerPoints[0]);
         for (int n = 1; n < 4; n++)
         {
            bounds = TelvarenRectangleF.Union(bounds, _cornerPoints[n]);
            pts.Add(_cornerPoints[n]);
         }

         if (IsCurved)
         {
            TelvarenVector2F center = _outerArc.Center;
            for (int n = 0; n < 4; n++)
            {
               // At these axis angles a circle reaches its left, right, top or bottom extreme. An
               // arc sweeping past one bulges beyond its corners, so that point widens the box and
               // becomes a label point.
               float angle = n * 90;
               double rads = n * Math.PI / 2;

               if (AngleInRange(angle, true))
               {
                  double radius = Math.Abs(_outerArc.Radius);
                  TelvarenVector2F point = new TelvarenVector2F((float)(center.X + radius * Math.Cos(rads)), (float)(center.Y - radius * Math.Sin(rads)));
                  bounds = TelvarenRectangleF.Union(bounds, point);
                  pts.Add(point);
               }

               if (AngleInRange(angle, false))
               {
                  double radius = Math.Abs(_innerArc.Radius);
                  TelvarenVector2F point = new TelvarenVector2F((float)(center.X + radius * Math.Cos(rads)), (float)(center.Y - radius * Math.Sin(rads)));
                  bounds = TelvarenRectangleF.Union(bounds, point);
                  pts.Add(point);
               }
            }
         }

         _labelPoints = pts.ToArray();
         _bounds = bounds;
      }

      //angle is non-negative
      public bool AngleInRange(double angle, bool top)
      {
         // A negative radius places arc points opposite their nominal angle, so the sweep is
         // shifted by 180 degrees. The end is pulled in by 0.01, which excludes an axis angle
         // lying exactly at the sweep's end.
         double start = _outerArc.StartAngle;
         double end = start + _outerArc.SweepAngle - .01;
         double radius = top ? _outerArc.Radius : _innerArc.Radius;
         if (radius < 0)
         {
            start -= 180;
            end -= 180;
         }

         return AngleInRange(start, angle, end);
      }

      private static bool AngleInRange(double lowerBound, double angle, double upperBound)
      {
         // Measures both values from lowerBound after wrapping them into one turn, so ranges
         // crossing 0 work. Bounds 350 and 10 with angle 5 become 350, 370 and 365, which is
         // inside.
         angle = NormalizeAngle(angle - lowerBound) + lowerBound;
         upperBound = NormalizeAngle(upperBound - lowerBound) + lowerBound;
         return ((angle >= lowerBound) && (angle <= upperBound));
      }

      private static double NormalizeAngle(double angle)
      {
         // Wraps into [0, 360): -30 becomes 330 and 360 becomes 0.
         return angle - Math.Floor(angle / 360) * 360;
      }
   }
}
