/*
 * A two-float point whose empty value has both coordinates NaN rather than zero, with exact
 * equality and an implicit conversion from Point.
 */
using System;

namespace System.Drawing
{
	public struct PointF
	{
		public float X;
		public float Y;

		public PointF(float x, float y)
		{
			this.X = x;
			this.Y = y;
		}

        public static bool operator !=(PointF first, PointF other)
        {
            return !(first == other);
        }

        public static bool operator ==(PointF first, PointF other)
        {
            // The comparison is exact, so Empty's NaN coordinates make it unequal to itself under
            // ==; use IsEmpty to test for it.
            return first.X == other.X && first.Y == other.Y;
        }

		public static implicit operator PointF(Point p)
		{
			return new PointF(p.X, p.Y);
		}

        public override bool Equals(Object obj)
        {
            if (obj is Point)
            {
                // Equals also accepts a boxed Point and compares its coordinates as floats.
                return (this.X == ((Point)obj).X && this.Y == ((Point)obj).Y);
            }
            return ((obj is PointF) && this.X == ((PointF)obj).X && this.Y == ((PointF)obj).Y);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

		public bool IsEmpty
		{
			get 
			{
				// Both coordinates must be NaN, so (0,0) does not count as empty.
				return (float.IsNaN(this.X) && float.IsNaN(this.Y));
			}
		}

		public static PointF Empty
		{
			get {
				return new PointF(float.NaN, float.NaN);
			}
		}
	}
}
