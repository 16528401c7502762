#region Using Directives

using System;
using System.Drawing;
using System.Globalization;
using Cognex.Telvaren.Serialization;

#endregion Using Directives

namespace Cognex.Telvaren.Geometry
{
	/// <summary>
	/// Represents an (X,Y) offset or position in the X,Y plane
	/// </summary>
	[TelvarenSerializable(1000)]
	public struct TelvarenVector2F
	{
		public float X;
		public float Y;

		public TelvarenVector2F(float x, float y)
		{
			X = x;
			Y = y;
		}

		public static implicit operator TelvarenVector2F(TelvarenVector2 vect)
		{
			// Ints above 16777216 in magnitude may not convert to float exactly.
			return new TelvarenVector2F(vect.X, vect.Y);
		}

		public static implicit operator TelvarenVector2F(Point vect)
		{
			return new TelvarenVector2F(vect.X, vect.Y);
		}

		public static implicit operator TelvarenVector2F(PointF vect)
		{
			return new TelvarenVector2F(vect.X, vect.Y);
		}

		public static implicit operator PointF(TelvarenVector2F vect)
		{
			return new PointF(vect.X, vect.Y);
		}

		public static implicit operator TelvarenVector2F(Size vect)
		{
			return new TelvarenVector2F(vect.Width, vect.Height);
		}

		public static implicit operator TelvarenVector2F(SizeF vect)
		{
			return new TelvarenVector2F(vect.Width, vect.Height);
		}

		public static implicit operator SizeF(TelvarenVector2F vect)
		{
			return new SizeF(vect.X, vect.Y);
		}

		public static TelvarenVector2F operator +(TelvarenVector2F first, TelvarenVector2F second)
		{
			return new TelvarenVector2F(first.X + second.X, first.Y + second.Y);
		}

		public static TelvarenVector2F operator -(TelvarenVector2F first, TelvarenVector2F second)
		{
			return new TelvarenVector2F(first.X - second.X, first.Y - second.Y);
		}

		public static TelvarenVector2F operator *(TelvarenVector2F first, float second)
		{
			return new TelvarenVector2F(first.X * second, first.Y * second);
		}

		public static TelvarenVector2F operator /(TelvarenVector2F first, float second)
		{
			return new TelvarenVector2F(first.X / second, first.Y / second);
		}

		public static TelvarenVector2F Empty
		{
			get
			{
				return new TelvarenVector2F();
			}
		}

		/// <summary>
		/// Represents an invalid result of a pixel coordinate computation.
		/// </summary>
		public static TelvarenVector2F Invalid
		{
			get
			{
				// NaN never compares equal, so == with Invalid is always false; test with
				// IsInvalid instead.
				return new TelvarenVector2F(Single.NaN, Single.NaN);
			}
		}

		#region Public methods

		public static bool operator ==(TelvarenVector2F first, TelvarenVector2F second)
		{
			return first.X == second.X && first.Y == second.Y;
		}

		public static bool operator !=(TelvarenVector2F first, TelvarenVector2F second)
		{
			return !(first == second);
		}

		public override bool Equals(object obj)
		{
			return obj is TelvarenVector2F && this == (TelvarenVector2F)obj;
		}

		public bool Equals(TelvarenVector2F other, float delta)
		{
			// This is a per-axis inclusive tolerance, and any NaN component makes it false.
			return Math.Abs(X - other.X) <= delta && Math.Abs(Y - other.Y) <= delta;
		}

		[CoverageExclude]
		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		public override string ToString()
		{
			return
				"X=" + X.ToString(CultureInfo.CurrentCulture) +
				",Y=" + Y.ToString(CultureInfo.CurrentCulture);
		}

		#endregion Public methods

		#region Instance properties and methods

		/// <summary>
		/// Returns whether the vector is zero length.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return X == 0 && Y == 0;
			}
		}

		/// <summary>
		/// Determines if the vector is invalid (not a number).
		/// </summary>
		public bool IsInvalid
		{
			get
			{
				return Single.IsNaN(X) || Single.IsNaN(Y);
			}
		}

		/// <summary>
		/// Returns the norm/length of the vector.
		/// </summary>
		public float Length
		{
			get
			{
				// Axis-aligned vectors skip the square root and return the exact magnitude.
				if (X != 0f)
				{
					if (Y != 0f)
					{
						return (float)Math.Sqrt(X * X + Y * Y);
					}
					return Math.Abs(X);
				}

				return Math.Abs(Y);
			}
		}

		/// <summary>
		/// Returns a normalized vector (length 1).
		/// </summary>
		public TelvarenVector2F Normalize()
		{
			float length = Length;
			// Zero length returns the zero vector instead of dividing by zero. A NaN length still
			// takes the division and yields NaN components.
			if (!(length <= 0f))
			{
				return this / length;
			}
			return TelvarenVector2.Empty;
		}

		/// <summary>
		/// Rounds up to the next integral vector.
		/// </summary>
		public TelvarenVector2 Ceiling()
		{
			return new TelvarenVector2((int)Math.Ceiling(X), (int)Math.Ceiling(Y));
		}

		/// <summary>
		/// Rounds down to the next integral vector.
		/// </summary>
		public TelvarenVector2 Floor()
		{
			return new TelvarenVector2((int)Math.Floor(X), (int)Math.Floor(Y));
		}

		/// <summary>
		/// Rounds to the nearest integral vector.
		/// </summary>
		public TelvarenVector2 Round()
		{
			//Extra minus-integer to offset negative rounding and keep symmetry around zero.
			int xOffset = 1 - (int)X;
			int yOffset = 1 - (int)Y;
			// Shifting by 1 - (int)X brings the sum into (0.5, 2.5), where the cast's truncation
			// equals flooring. The result is floor(X + 0.5): 2.5 gives 3, -2.5 gives -2, -2.7
			// gives -3.
			return new TelvarenVector2((int)(X + 0.5f + xOffset) - xOffset, (int)(Y + 0.5f + yOffset) - yOffset);
		}

		/// <summary>
		/// Returns the dot product (this vector scaled in the direction of a second vector).
		/// </summary>
		public float Dot(TelvarenVector2F other)
		{
			return X * other.X + Y * other.Y;
		}

		#endregion Instance properties and methods

		#region Static methods

		/// <summary>
		/// Rounds a set of floating-point pixel coordinates as a set of pixel-aligned pixel coordinates.
		/// </summary>
		public static TelvarenVector2[] Round(TelvarenVector2F[] vectors)
		{
			// An empty array gives an empty array.
			var newVectors = new TelvarenVector2[vectors.Length];
			for (int i = 0; i < vectors.Length; i++)
			{
				newVectors[i] = vectors[i].Round();
			}
			return newVectors;
		}

		/// <summary>
		/// Maps a set of floating-point pixel coordinates through a transform and rounds to the nearest integral pixel.
		/// </summary>
		public static TelvarenVector2[] TransformAndRound(TelvarenVector2F[] vectors, ITelvarenTransform2D transform)
		{
			// A null transform is treated as identity.
			if (transform == null || transform.IsIdentity)
			{
				return Round(vectors); //No transform necessary, just return the rounded vertexes
			}

			var newVectors = new TelvarenVector2[vectors.Length];
			for (int i = 0; i < vectors.Length; i++)
			{
				// Mapping happens before rounding, so fractional positions are kept through the
				// transform.
				newVectors[i] = transform.MapPoint(vectors[i]).Round();
			}
			return newVectors;
		}

		#endregion Static methods
	}
}
