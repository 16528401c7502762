/*
 * Holds an integer X,Y pair used for pixel positions and sizes. It converts implicitly to and from
 * System.Drawing Point and Size, widens to PointF and SizeF, adds, subtracts and scales each axis
 * separately, and compares either exactly or within a tolerance on each axis.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Globalization;
using Cognex.Telvaren.Serialization;

#endregion Using Directives

namespace Cognex.Telvaren.Geometry
{
	/// <summary>
	/// Represents an (X,Y) offset or pixel offset in the X,Y plane
	/// </summary>
	[TelvarenSerializable(1002)]
	public struct TelvarenVector2
	{
		public int X;
		public int Y;

		public TelvarenVector2(int x, int y)
		{
			X = x;
			Y = y;
		}

		public static implicit operator TelvarenVector2(Point vect)
		{
			return new TelvarenVector2(vect.X, vect.Y);
		}

		public static implicit operator Point(TelvarenVector2 vect)
		{
			return new Point(vect.X, vect.Y);
		}

		/// <summary>
		/// Widening int to float can round magnitudes above 2^24, e.g. 16777217 becomes 16777216.
		/// </summary>
		public static implicit operator PointF(TelvarenVector2 vect)
		{
			return new PointF(vect.X, vect.Y);
		}

		public static implicit operator TelvarenVector2(Size vect)
		{
			return new TelvarenVector2(vect.Width, vect.Height);
		}

		public static implicit operator Size(TelvarenVector2 vect)
		{
			return new Size(vect.X, vect.Y);
		}

		public static implicit operator SizeF(TelvarenVector2 vect)
		{
			return new SizeF(vect.X, vect.Y);
		}

		public static TelvarenVector2 operator +(TelvarenVector2 first, TelvarenVector2 second)
		{
			// Uses plain int arithmetic, so in an unchecked context a sum past Int32.MaxValue
			// wraps to a negative value.
			return new TelvarenVector2(first.X + second.X, first.Y + second.Y);
		}

		public static TelvarenVector2 operator -(TelvarenVector2 first, TelvarenVector2 second)
		{
			return new TelvarenVector2(first.X - second.X, first.Y - second.Y);
		}

		public static TelvarenVector2 operator *(TelvarenVector2 first, int second)
		{
			return new TelvarenVector2(first.X * second, first.Y * second);
		}

		public static TelvarenVector2 Empty
		{
			get
			{
				// The default struct value, so both components are 0.
				return new TelvarenVector2();
			}
		}

		#region Public methods

		public static bool operator ==(TelvarenVector2 first, TelvarenVector2 second)
		{
			return first.X == second.X && first.Y == second.Y;
		}

		public static bool operator !=(TelvarenVector2 first, TelvarenVector2 second)
		{
			return !(first == second);
		}

		public override bool Equals(Object obj)
		{
			return obj is TelvarenVector2 && this == (TelvarenVector2)obj;
		}

		public bool Equals(TelvarenVector2 other, int delta)
		{
			// Each axis is checked on its own, inclusive of delta: (3,5) against (4,3) passes with
			// delta 2 but fails with delta 1, since |5-3| = 2.
			return Math.Abs(X - other.X) <= delta && Math.Abs(Y - other.Y) <= delta;
		}

		[CoverageExclude]
		public override int GetHashCode()
		{
			// XOR keeps equal vectors hashing alike, but swapped pairs such as (1,2) and (2,1)
			// collide.
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		public override string ToString()
		{
			return
				"X=" + X.ToString(CultureInfo.CurrentCulture) +
				",Y=" + Y.ToString(CultureInfo.CurrentCulture);
		}

		#endregion Public methods

		#region Static properties and methods

		/// <summary>
		/// Returns whether the vector is zero length.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				// The int components are promoted to float here, and only 0 converts to 0f, so
				// this is the same as comparing with integer zero.
				return X == 0f && Y == 0f;
			}
		}

		#endregion Static properties and methods
	}
}
