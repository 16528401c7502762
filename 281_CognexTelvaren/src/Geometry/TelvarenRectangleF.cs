#region Using Directives

using System;
using System.Drawing;
using System.Globalization;
using Cognex.Telvaren.Serialization;

#endregion Using Directives

namespace Cognex.Telvaren.Geometry
{
	/// <summary>
	/// Represents a position and size in the X,Y plane.
	/// </summary>
	[TelvarenSerializable(1001)]
	public struct TelvarenRectangleF
	{
		/// <summary>
		/// The upper left corner of the rectangle.
		/// </summary>
		[TelvarenNonSerialized]
		public TelvarenVector2F Location;

		/// <summary>
		/// The size of the rectangle.
		/// </summary>
		[TelvarenNonSerialized]
		public TelvarenVector2F Size;

		public TelvarenRectangleF(float locationX, float locationY, float sizeX, float sizeY)
		{
			Location.X = locationX;
			Location.Y = locationY;
			Size.X = sizeX;
			Size.Y = sizeY;
		}

		public TelvarenRectangleF(TelvarenVector2F location, TelvarenVector2F size)
		{
			Location = location;
			Size = size;
		}

		public TelvarenRectangleF(TelvarenVector2F size)
		{
			Location.X = 0;
			Location.Y = 0;
			Size = size;
		}

		/// <summary>
		/// lastX and lastY are end coordinates: x=1.5, lastX=4 gives SizeX=2.5. An end before the
		/// start gives a negative size, kept as is.
		/// </summary>
		public static TelvarenRectangleF FromStartEnd(float x, float y, float lastX, float lastY)
		{
			return new TelvarenRectangleF(x, y, lastX - x, lastY - y);
		}

		/// <summary>
		/// Converts through the TelvarenVector2 to TelvarenVector2F conversion of location and size.
		/// </summary>
		public static implicit operator TelvarenRectangleF(TelvarenRectangle rect)
		{
			return new TelvarenRectangleF(rect.Location, rect.Size);
		}

		public static implicit operator TelvarenRectangleF(RectangleF rect)
		{
			return new TelvarenRectangleF(rect.X, rect.Y, rect.Width, rect.Height);
		}

		public static implicit operator RectangleF(TelvarenRectangleF rect)
		{
			return new RectangleF(rect.X, rect.Y, rect.SizeX, rect.SizeY);
		}

		public static implicit operator TelvarenRectangleF(Rectangle rect)
		{
			return new TelvarenRectangleF(rect.X, rect.Y, rect.Width, rect.Height);
		}

		#region Public properties

		/// <summary>
		/// Gets or sets the X coordinate of the upper left corner of the bounding rectangle.
		/// </summary>
		public float X
		{
			get
			{
				return Location.X;
			}
			set
			{
				Location.X = value;
			}
		}

		/// <summary>
		/// Gets or sets the Y coordinate of the upper left corner of the bounding rectangle.
		/// </summary>
		public float Y
		{
			get
			{
				return Location.Y;
			}
			set
			{
				Location.Y = value;
			}
		}

		/// <summary>
		/// Gets or sets the X length of the bounding rectangle.
		/// </summary>
		public float SizeX
		{
			get
			{
				return Size.X;
			}
			set
			{
				Size.X = value;
			}
		}

		/// <summary>
		/// Gets or sets the Y length of the bounding rectangle.
		/// </summary>
		public float SizeY
		{
			get
			{
				return Size.Y;
			}
			set
			{
				Size.Y = value;
			}
		}

		/// <summary>
		/// Gets the X coordinate of the lower right corner of the bounding rectangle.
		/// </summary>
		public float LastX
		{
			get
			{
				return Location.X + Size.X;
			}
		}

		/// <summary>
		/// Gets the Y coordinate of the lower right corner of the bounding rectangle.
		/// </summary>
		public float LastY
		{
			get
			{
				return Location.Y + Size.Y;
			}
		}

		/// <summary>
		/// Gets the location of the lower right corner of the bounding rectangle.
		/// </summary>
		[TelvarenNonSerialized]
		public TelvarenVector2F LastLocation
		{
			get
			{
				return Location + Size;
			}
		}

		/// <summary>
		/// Gets the center of the rectangle.
		/// </summary>
		[TelvarenNonSerialized]
		public TelvarenVector2F Center
		{
			get
			{
				return new TelvarenVector2F((X + LastX) / 2, (Y + LastY) / 2);
			}
			set
			{
				// Moves the rectangle and keeps its size: (0,0,4,2) has center (2,1), and setting
				// (5,5) moves its location to (3,4).
				Location = Location + (value - Center);
			}
		}

		#endregion Public properties

		#region Public methods

		public static bool operator ==(TelvarenRectangleF first, TelvarenRectangleF second)
		{
			return first.Location == second.Location && first.Size == second.Size;
		}

		public static bool operator !=(TelvarenRectangleF first, TelvarenRectangleF second)
		{
			return !(first == second);
		}

		public override bool Equals(object obj)
		{
			return obj is TelvarenRectangleF && this == (TelvarenRectangleF)obj;
		}

		public bool Equals(TelvarenRectangleF other, float delta)
		{
			return Location.Equals(other.Location, delta) && Size.Equals(other.Size, delta);
		}

		/// <summary>
		/// Return the bounding rectangle of the linearly mapped rectangle.
		/// </summary>
		public TelvarenRectangleF MapLinear(ITelvarenTransform2DLinear transform)
		{
			// A null transform counts as identity, and the same value is returned.
			if (transform == null || transform.IsIdentity)
			{
				return this; //no change
			}
			// Only transforms that report IsOrthogonal are accepted; any other throws.
			if (!transform.IsOrthogonal)
			{
				throw new InvalidOperationException("Cannot map through a transform with non-orthogonal rotation or shear.");
			}

			//map the rectangle's location
			TelvarenVector2F transformedLocation = transform.MapPoint(Location);

			//map the rectangle's size (vertical lines transform with a rectangle's height)
			TelvarenVector2F transformedSize = transform.MapVector(Size);

			//return the bounding rectangle
			return new TelvarenRectangleF(transformedLocation, transformedSize).Normalize();
		}

		public TelvarenRectangleF Normalize()
		{
			// Moves the location to the smaller corner and makes both sizes positive: (10,10,-4,3)
			// gives (6,10,4,3). MapLinear relies on this when a mapped size comes out negative.
			return new TelvarenRectangleF(Math.Min(Location.X, LastLocation.X), Math.Min(Location.Y, LastLocation.Y), Math.Abs(SizeX), Math.Abs(SizeY));
		}

		[CoverageExclude]
		public override int GetHashCode()
		{
			return Location.GetHashCode() ^ Size.GetHashCode();
		}

		public override string ToString()
		{
			return
				"X=" + Location.X.ToString(CultureInfo.CurrentCulture) +
				",Y=" + Location.Y.ToString(CultureInfo.CurrentCulture) +
				",SizeX=" + Size.X.ToString(CultureInfo.CurrentCulture) +
				",SizeY=" + Size.Y.ToString(CultureInfo.CurrentCulture);
		}

		#endregion Public methods

		#region Static properties and methods

		/// <summary>
		/// Returns whether the rectangle has zero location and size.
		/// </summary>
		[TelvarenNonSerialized]
		public bool IsEmpty
		{
			get
			{
				return Location.IsEmpty && Size.IsEmpty;
			}
		}

		/// <summary>
		/// Returns whether the rectangle has zero size.
		/// </summary>
		[TelvarenNonSerialized]
		public bool IsZeroSize
		{
			get
			{
				// This is an exact float comparison: a size of 1e-7 is not zero size, and neither
				// is a negative size.
				return Size.X == 0 || Size.Y == 0;
			}
		}

		/// <summary>
		/// Gets an empty TelvarenRectangle (all values are 0.0F).
		/// </summary>
		[CoverageExclude]
		public static TelvarenRectangleF Empty
		{
			get
			{
				return new TelvarenRectangleF();
			}
		}

		/// <summary>
		/// A rectangle with a width and height of Single.MaxValue (i.e. infinity).
		/// </summary>
		[CoverageExclude]
		public static TelvarenRectangleF Infinite
		{
			get
			{
				// It starts at the origin, so negative coordinates lie outside it.
				return new TelvarenRectangleF(0f, 0f, Single.MaxValue, Single.MaxValue);
			}
		}

		/// <summary>
		/// Determines if the provided point is inside the rectangle.
		/// </summary>
		/// <remarks>
		/// Points on the edges of the rectangle are considered within the rectangle.
		/// </remarks>
		public bool Contains(TelvarenVector2F location)
		{
			// Unlike TelvarenRectangle, both edges count as inside.
			return ContainsX(location.X) && ContainsY(location.Y);
		}

		/// <summary>
		/// Determines if the specified rectangle is inside the rectangle.
		/// </summary>
		/// <remarks>
		/// This function will return true if the rectangle is totally
		/// contained by the rectangle.
		/// Contained by the rectangle, in this case, is having its bottom,
		/// left, top, and right edges within the ranges of the bottom,
		/// left, top, and right edges of this rectangle.
		/// </remarks>
		public bool Contains(TelvarenRectangleF rectangle)
		{
			TelvarenVector2F last = rectangle.LastLocation;
			// All four edges are inclusive here, so a zero-size rectangle on the far edge is
			// contained: (0,0,10,10) contains (10,0,0,5).
			return Contains(rectangle.Location) && Location.X <= last.X && last.X <= Location.X + Size.X && Location.Y <= last.Y && last.Y <= Location.Y + Size.Y;
		}

		/// <summary>
		/// Determines if the provided coordinates are inside the rectangle.
		/// </summary>
		/// <remarks>
		/// Points on the edges of the rectangle are considered within the rectangle.
		/// </remarks>
		public bool Contains(float x, float y)
		{
			return ContainsX(x) && ContainsY(y);
		}

		/// <summary>
		/// Determines if the provided Y coordinate is inside the rectangle.
		/// </summary>
		public bool ContainsY(float y)
		{
			return Location.Y <= y && y <= Location.Y + Size.Y;
		}

		/// <summary>
		/// Determines if the provided X coordinate is inside the rectangle.
		/// </summary>
		public bool ContainsX(float x)
		{
			// This is the closed range [X, LastX]. A NaN coordinate is never contained, and a
			// negative SizeX contains nothing.
			return Location.X <= x && x <= Location.X + Size.X;
		}

		/// <summary>
		/// Calculates the intersection between two rectangles.
		/// </summary>
		public static TelvarenRectangleF Intersect(TelvarenRectangleF a, TelvarenRectangleF b)
		{
			float maxLeft = Math.Max(a.Location.X, b.Location.X);
			float minRight = Math.Min(a.LastLocation.X, b.LastLocation.X);
			float maxTop = Math.Max(a.Location.Y, b.Location.Y);
			float minBottom = Math.Min(a.LastLocation.Y, b.LastLocation.Y);

			// Edge-touching inputs give a zero-size rectangle on the shared edge; only disjoint
			// inputs give Empty.
			return minRight >= maxLeft && minBottom >= maxTop ? new TelvarenRectangleF(maxLeft, maxTop, minRight - maxLeft, minBottom - maxTop) : Empty;
		}

		/// <summary>
		/// Finds the union of two rectangles (the smallest rectangle that contains both).
		/// </summary>
		public static TelvarenRectangleF Union(TelvarenRectangleF a, TelvarenRectangleF b)
		{
			float minLeft = Math.Min(Math.Min(a.Location.X, a.LastLocation.X), Math.Min(b.Location.X, b.LastLocation.X));
			float minTop = Math.Min(Math.Min(a.Location.Y, a.LastLocation.Y), Math.Min(b.Location.Y, b.LastLocation.Y));
			float maxRight = Math.Max(Math.Max(a.Location.X, a.LastLocation.X), Math.Max(b.Location.X, b.LastLocation.X));
			float maxBottom = Math.Max(Math.Max(a.Location.Y, a.LastLocation.Y), Math.Max(b.Location.Y, b.LastLocation.Y));

			// Empty is not skipped, so it pulls the union toward the origin.
			return new TelvarenRectangleF(minLeft, minTop, maxRight - minLeft, maxBottom - minTop);
		}

		/// <summary>
		/// Finds the union of a rectangle and a point (the smallest rectangle that contains both).
		/// </summary>
		public static TelvarenRectangleF Union(TelvarenRectangleF a, TelvarenVector2F b)
		{
			float minLeft = Math.Min(Math.Min(a.Location.X, a.LastLocation.X), b.X);
			float minTop = Math.Min(Math.Min(a.Location.Y, a.LastLocation.Y), b.Y);
			float maxRight = Math.Max(Math.Max(a.Location.X, a.LastLocation.X), b.X);
			float maxBottom = Math.Max(Math.Max(a.Location.Y, a.LastLocation.Y), b.Y);

			// (0,0,2,2) with the point (5,-1) gives (0,-1,5,3).
			return new TelvarenRectangleF(minLeft, minTop, maxRight - minLeft, maxBottom - minTop);
		}

		/// <summary>
		/// Removes matching parts of the rectangles (a - b).
		/// </summary>
		/// <returns>
		/// An array of the parts of 'a' that don't overlap 'b' (the returned array do not overlap).
		/// </returns>
		public static TelvarenRectangleF[] Subtract(TelvarenRectangleF a, TelvarenRectangleF b)
		{
			TelvarenRectangleF intersect = Intersect(a, b);
			// Touching inputs give a zero-size intersection that is not Empty unless it sits at
			// the origin. The pieces below then cover all of a.
			if (intersect.IsEmpty)
			{
				return new[] { a };
			}
			if (intersect == a)
			{
				// Full coverage returns null rather than an empty array.
				return null;
			}

			// Pieces share edges with the intersection and with each other but no area.
			var rectangles = new TelvarenRectangleF[4];
			int count = 0;
			if (intersect.Location.Y > a.Location.Y)
			{
				rectangles[count++] = new TelvarenRectangleF(a.Location.X, a.Location.Y, a.Size.X, intersect.Location.Y - a.Location.Y);
			}
			if (intersect.Location.X > a.Location.X)
			{
				rectangles[count++] = new TelvarenRectangleF(a.Location.X, intersect.Location.Y, intersect.Location.X - a.Location.X, intersect.Size.Y);
			}
			if (a.LastLocation.X > intersect.LastLocation.X)
			{
				rectangles[count++] = new TelvarenRectangleF(intersect.LastLocation.X, intersect.Location.Y, a.LastLocation.X - intersect.LastLocation.X, intersect.Size.Y);
			}
			if (a.LastLocation.Y > intersect.LastLocation.Y)
			{
				rectangles[count++] = new TelvarenRectangleF(a.Location.X, intersect.LastLocation.Y, a.Size.X, a.LastLocation.Y - intersect.LastLocation.Y);
			}
			if (count == 0)
			{
				return null;
			}
			if (count == 4)
			{
				return rectangles;
			}

			var returned = new TelvarenRectangleF[count];
			Array.Copy(rectangles, 0, returned, 0, count);
			return returned;
		}

		/// <summary>
		/// Grow the rectangle by the specified amount of pixels on all sides.
		/// </summary>
		/// <returns>Returns true if the rectangle was grown successfully,
		/// and false if the rectangle would be shrunk to less than zero size.</returns>
		/// <remarks>Negative values are allowed, and grow the rectangle's size
		/// symmetrically inward on top and bottom or left and right.</remarks>
		public bool Grow(float delta)
		{
			float newSizeX = 2 * delta;
			// The check runs before any field changes, so false leaves the rectangle as it was. As
			// with any struct method, calling it on a property's value changes only a copy.
			if (SizeX + newSizeX < 0 || SizeY + newSizeX < 0)
			{
				return false;
			}

			X -= delta;
			Y -= delta;
			SizeX += newSizeX;
			SizeY += newSizeX;
			return true;
		}

		/// <summary>
		/// Shrinks the rectangle by the specified amount of real units on all sides.
		/// </summary>
		/// <returns>Returns true if the rectangle was shrunk successfully, 
		/// and false if the rectangle would be shrunk to less than zero size.</returns>
		/// <remarks>Negative values are allowed, and shrink the rectangle's size
		/// symmetrically inward on top and bottom or left and right.</remarks>
		public bool Shrink(float delta)
		{
			return Grow(-delta);
		}

		/// <summary>
		/// Inflates a rectangle by the specified margin.
		/// Grows the rectangle by the value of the left or top part of the margin,
		/// and grows by the value of the right or bottom part of the margin.
		/// </summary>
		public static TelvarenRectangleF Inflate(TelvarenRectangleF rectangle, TelvarenThickness margin)
		{
			// Each side moves outward by its own margin, with no size check: (10,10,20,20) with
			// Left 1, Top 2, Right 3, Bottom 4 gives (9,8,24,26). Negative margins move sides
			// inward and can make the size negative.
			return FromStartEnd(rectangle.X - margin.Left, rectangle.Y - margin.Top, rectangle.LastX + margin.Right, rectangle.LastY + margin.Bottom);
		}

		/// <summary>
		/// Returns a pixel-aligned rectangle that fully bounds the floating-point rectangle.
		/// </summary>
		public TelvarenRectangle Ceiling()
		{
			// The location is floored and the dropped fraction added to the size before rounding
			// up, so the far edge is never pulled in. (1.5,2.25,3,1) gives (1,2,4,2), covering 1
			// to 5 and 2 to 4.
			TelvarenVector2 pixelOffset = Location.Floor();
			TelvarenVector2F pixelFraction = Size + (Location - pixelOffset);
			return new TelvarenRectangle(pixelOffset, pixelFraction.Ceiling());
		}

		/// <summary>
		/// Returns a pixel-aligned rectangle that is fully contained within the floating-point rectangle.
		/// </summary>
		public TelvarenRectangle Floor()
		{
			// The location is rounded up and the lost part taken off the size before rounding
			// down: (1.5,2.25,3,1) gives (2,3,2,0). A span under one whole pixel can give a
			// negative size, e.g. X=1.5, SizeX=0.2 gives SizeX=-1.
			TelvarenVector2 pixelOffset = Location.Ceiling();
			TelvarenVector2F pixelFraction = Size + (Location - pixelOffset);
			return new TelvarenRectangle(pixelOffset, pixelFraction.Floor());
		}

		/// <summary>
		/// Returns a pixel-aligned rectangle that corresponds to the floating-point rectangle.
		/// </summary>
		public TelvarenRectangle Round()
		{
			// Both corners are rounded separately, so rectangles sharing an edge still share it
			// after rounding. The size may then differ from the rounded size: X=0.4, SizeX=1.2
			// gives X=0, SizeX=2.
			TelvarenVector2 location = Location.Round();
			TelvarenVector2 lastLocation = LastLocation.Round();

			return TelvarenRectangle.FromStartEnd(location.X, location.Y, lastLocation.X, lastLocation.Y);
		}

		/// <summary>
		/// Confines a point to the boundaries of the rectangle.
		/// </summary>
		public TelvarenVector2F Confine(TelvarenVector2F point)
		{
			// This uses the closed range, consistent with Contains in this type.
			return new TelvarenVector2F(Math.Max(X, Math.Min(LastX, point.X)), Math.Max(Y, Math.Min(LastY, point.Y)));
		}

		#endregion Static properties and methods
	}
}
