#region Using Directives

using System;
using System.Globalization;

#endregion Using Directives

namespace Cognex.Telvaren.Geometry
{
	/// <summary>
	/// An arc (i.e. a segment of a circle).
	/// </summary>
	public struct TelvarenArc
	{
		/// <summary>
		/// Angles are in degrees, and positive angles turn toward smaller Y because the sine is
		/// subtracted.
		/// </summary>
		public TelvarenVector2F Center;
		public float Radius;
		public float StartAngle;
		public float SweepAngle;

		public TelvarenArc(TelvarenVector2F center, float radius, float startAngle, float sweepAngle)
		{
			Center = center;
			Radius = radius;
			StartAngle = startAngle;
			SweepAngle = sweepAngle;
		}

		#region Public methods

		public static bool operator ==(TelvarenArc first, TelvarenArc second)
		{
			return
				first.Center == second.Center &&
				first.Radius == second.Radius &&
				first.StartAngle == second.StartAngle &&
				first.SweepAngle == second.SweepAngle;
		}

		public static bool operator !=(TelvarenArc first, TelvarenArc second)
		{
			return !(first == second);
		}

		public override bool Equals(object obj)
		{
			return obj is TelvarenArc && this == (TelvarenArc)obj;
		}

		[CoverageExclude]
		public override int GetHashCode()
		{
			return Center.GetHashCode() ^ Radius.GetHashCode() ^ StartAngle.GetHashCode() ^ SweepAngle.GetHashCode();
		}

		public override string ToString()
		{
			return
				"CenterX=" + Center.X.ToString(CultureInfo.CurrentCulture) +
				",CenterY=" + Center.Y.ToString(CultureInfo.CurrentCulture) +
				",Radius=" + Radius.ToString(CultureInfo.CurrentCulture) +
				",StartAngle=" + StartAngle.ToString(CultureInfo.CurrentCulture) +
				",SweepAngle=" + SweepAngle.ToString(CultureInfo.CurrentCulture);
		}

		#endregion Public methods

		#region Static properties and methods

		/// <summary>
		/// Returns whether the arc has zero center, radius and angles.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return
					Center.IsEmpty && Radius == 0 && StartAngle == 0 && SweepAngle == 0;
			}
		}

		/// <summary>
		/// Returns an empty arc
		/// </summary>
		[CoverageExclude]
		public static TelvarenArc Empty
		{
			get
			{
				return new TelvarenArc();
			}
		}

		/// <summary>
		/// Gets the point halfway along the arc.
		/// </summary>
		public TelvarenVector2F Midpoint
		{
			get
			{
				return GetAlong(0.5f);
			}
		}

		/// <summary>
		/// Converts the arc to a series of floating-point coordinates that fall as closely as possible along the arc.
		/// </summary>
		/// <param name="maxDeflection">The maximum allowed distance from the line between two points to the actual fractional center of the underlying line, in pixels.</param>
		/// <returns>
		/// An array of pixel coordinates from which one can draw a line with an error from the underlying arc less than or equal to that specified by <paramref name="maxDeflection"/>.
		/// </returns>
		public TelvarenVector2F[] ToVectors(float maxDeflection)
		{
			var degreesToRadians = Math.PI / 180.0;

			//If it's a convex arc, calculate it for a convex slot of a similar size with the same end points and flip it.
			if (Radius < 0)
			{
				// A negative radius at angle θ gives the same point as -Radius at θ + 180°, so the
				// arc is traced with a positive radius.
				return new TelvarenArc(Center, -Radius, StartAngle + 180, SweepAngle).ToVectors(maxDeflection);
			}
			if (Radius == 0) //Zero radius: return just the center.
			{
				return new[] { Center };
			}

			// Capping at half the radius keeps 1 - maxDeflection / Radius within [0.5, 1], where
			// Acos is defined.
			maxDeflection = Math.Min(Math.Abs(maxDeflection), 0.5f * Radius); // limit deflection to no more than half the radius
			// A chord spanning φ strays R(1 - cos(φ/2)) from the circle, so the widest allowed
			// step is 2·acos(1 - d/R) radians, converted here to degrees. R=100, d=0.5 gives about
			// 11.46°, so a 90° sweep needs 8 segments.
			double segmentCount = Math.Ceiling(Math.Abs(SweepAngle) / (Math.Acos(1 - maxDeflection / Radius) * 360 / Math.PI));
			// limit number of segments to pixel circumference to at most 1 pixel or less between segments
			int segments = (int)Math.Min(segmentCount, Math.Ceiling(2 * Math.PI * Radius));

			// A zero sweep gives zero segments. The guard avoids dividing by zero, and the result
			// is the single start point.
			double angleChangePerSegment = segments <= 0 ? 0 : SweepAngle / segments * degreesToRadians;
			double currentAngle = StartAngle * Math.PI / 180.0;

			var coords = new TelvarenVector2F[segments + 1];
			for (int i = 0; i <= segments; i++)
			{
				coords[i].X = (float)(Center.X + Radius * Math.Cos(currentAngle));
				coords[i].Y = (float)(Center.Y - Radius * Math.Sin(currentAngle));
				// The angle is accumulated, so the last point can drift slightly from the exact
				// end angle.
				currentAngle += angleChangePerSegment;
			}
			return coords;
		}

		/// <summary>
		/// Portion 0 is the start and 1 the end, and values outside continue around the circle. The
		/// negative-radius branch yields the same points ToVectors produces for that case.
		/// </summary>
		public TelvarenVector2F GetAlong(float portion)
		{
			double theta;
			if (Radius < 0)
			{
				theta = (StartAngle + 180 + SweepAngle * portion) * Math.PI / 180.0;
				return new TelvarenVector2F((float)(Center.X - Radius * Math.Cos(theta)), (float)(Center.Y + Radius * Math.Sin(theta)));
			}

			theta = (StartAngle + SweepAngle * portion) * Math.PI / 180.0;
			return new TelvarenVector2F((float)(Center.X + Radius * Math.Cos(theta)), (float)(Center.Y - Radius * Math.Sin(theta)));
		}

		#endregion Static properties and methods
	}
}
