using System;
using System.Collections.Generic;
using System.Drawing;

using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
	/// <summary>
	/// Geometry helpers of the display graphics. Points are image points (X is the column, Y is the
	/// row, rows grow downward); angles are in degrees and a positive angle turns counterclockwise
	/// on screen.
	/// </summary>
	public static class GraphicMath
	{
		public static int Round(double value)
		{
			return (int)Math.Round(value, MidpointRounding.AwayFromZero);
		}

		public static Point RoundPoint(PointF point)
		{
			return new Point(Round(point.X), Round(point.Y));
		}

		/// <summary>
		/// The nearest whole pixel to (x, y).
		/// </summary>
		public static Point RoundPoint(double x, double y)
		{
			return new Point(Round(x), Round(y));
		}

		/// <summary>
		/// The angle in the range [0, 360).
		/// </summary>
		public static double NormalizeAngle(double angle)
		{
			angle %= 360.0;
			if (angle < 0)
			{
				angle += 360.0;
			}
			return angle;
		}

		public static double PointToPointDistSquared(PointF p1, PointF p2)
		{
			double dx = p2.X - p1.X;
			double dy = p2.Y - p1.Y;
			return dx * dx + dy * dy;
		}

		public static float PointToPointDist(PointF p1, PointF p2)
		{
			return (float)Math.Sqrt(PointToPointDistSquared(p1, p2));
		}

		/// <summary>
		/// Direction from p1 to p2; a point straight above p1 on screen gives 90.
		/// </summary>
		public static double PointToPointAngle(PointF p1, PointF p2)
		{
			return NormalizeAngle(Math.Atan2(p1.Y - p2.Y, p2.X - p1.X) * 180.0 / Math.PI);
		}

		/// <summary>
		/// The point at the given distance from p in the given direction.
		/// </summary>
		public static PointF OffsetPoint(PointF p, double distance, double angle)
		{
			double radians = angle * Math.PI / 180.0;
			return new PointF((float)(p.X + distance * Math.Cos(radians)), (float)(p.Y - distance * Math.Sin(radians)));
		}

		/// <summary>
		/// Turns p around center by the given angle.
		/// </summary>
		public static PointF RotatePoint(PointF center, PointF p, double angle)
		{
			double radians = angle * Math.PI / 180.0;
			double c = Math.Cos(radians);
			double s = Math.Sin(radians);
			double dx = p.X - center.X;
			double dy = p.Y - center.Y;
			return new PointF((float)(center.X + dx * c + dy * s), (float)(center.Y - dx * s + dy * c));
		}

		public static PointF MidPoint(PointF p1, PointF p2)
		{
			return new PointF((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
		}

		/// <summary>
		/// The point of the segment from start to end that is nearest to p.
		/// </summary>
		public static PointF PointToLineSegIntersection(PointF p, PointF start, PointF end)
		{
			double dx = end.X - start.X;
			double dy = end.Y - start.Y;
			double lengthSquared = dx * dx + dy * dy;
			if (lengthSquared == 0)
			{
				return start;
			}
			double t = ((p.X - start.X) * dx + (p.Y - start.Y) * dy) / lengthSquared;
			t = Math.Max(0, Math.Min(1, t));
			return new PointF((float)(start.X + t * dx), (float)(start.Y + t * dy));
		}

		public static float PointToLineSegDist(PointF p, PointF start, PointF end)
		{
			return PointToPointDist(p, PointToLineSegIntersection(p, start, end));
		}

		/// <summary>
		/// True when angle lies on the counterclockwise sweep from start to end.
		/// </summary>
		public static bool AngleInRange(double start, double angle, double end)
		{
			return NormalizeAngle(angle - start) <= NormalizeAngle(end - start);
		}

		public static RectangleF GetBoundingBox(PointF p1, PointF p2)
		{
			return RectangleF.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
		}

		public static RectangleF GetBoundingBox(IEnumerable<PointF> points)
		{
			float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
			foreach (PointF p in points)
			{
				left = Math.Min(left, p.X);
				top = Math.Min(top, p.Y);
				right = Math.Max(right, p.X);
				bottom = Math.Max(bottom, p.Y);
			}
			return left > right ? RectangleF.Empty : RectangleF.FromLTRB(left, top, right, bottom);
		}

		public static RectangleF GetBoundingBox(IEnumerable<SolmetorImageLocation> points)
		{
			List<PointF> list = new List<PointF>();
			foreach (SolmetorImageLocation p in points)
			{
				list.Add(p);
			}
			return GetBoundingBox(list);
		}

		/// <summary>
		/// True when both lines have their ends within a pixel of each other, in either order.
		/// </summary>
		public static bool LinesAreSimilar(SolmetorDisplayableLine line1, SolmetorDisplayableLine line2)
		{
			if (line1 == null || line2 == null)
			{
				return false;
			}
			const double Tolerance = 1.0;
			PointF s1 = line1.Line.StartPoint, e1 = line1.Line.EndPoint;
			PointF s2 = line2.Line.StartPoint, e2 = line2.Line.EndPoint;
			return (PointToPointDist(s1, s2) <= Tolerance && PointToPointDist(e1, e2) <= Tolerance)
				|| (PointToPointDist(s1, e2) <= Tolerance && PointToPointDist(e1, s2) <= Tolerance);
		}
	}
}
