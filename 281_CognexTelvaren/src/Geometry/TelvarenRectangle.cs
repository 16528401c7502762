#region Using directives

using System;
using System.Drawing;
using System.Globalization;
using Cognex.Telvaren.Serialization;

#endregion Using directives

namespace Cognex.Telvaren.Geometry
{
	/// <summary>
	/// Represents (integer) coordinates in the X,Y plane.
	/// </summary>
	[TelvarenSerializable(1003)]
	public struct TelvarenRectangle
	{
		/// <summary>
		/// The upper left corner of the rectangle.
		/// </summary>
		[TelvarenNonSerialized]
		public TelvarenVector2 Location;

		/// <summary>
		/// The size of the rectangle.
		/// </summary>
		[TelvarenNonSerialized]
		public TelvarenVector2 Size;

		public TelvarenRectangle(int locationX, int locationY, int sizeX, int sizeY)
		{
			Location.X = locationX;
			Location.Y = locationY;
			Size.X = sizeX;
			Size.Y = sizeY;
		}

		public TelvarenRectangle(TelvarenVector2 location, TelvarenVector2 size)
		{
			Location = location;
			Size = size;
		}

		public TelvarenRectangle(TelvarenVector2 size)
		{
			Location.X = 0;
			Location.Y = 0;
			Size = size;
		}

		/// <summary>
		/// lastX and lastY are exclusive ends, as LastX returns them: x=2, lastX=10 gives SizeX=8.
		/// An end before the start gives a negative size, which is kept as is.
		/// </summary>
		public static TelvarenRectangle FromStartEnd(int x, int y, int lastX, int lastY)
		{
			return new TelvarenRectangle(x, y, lastX - x, lastY - y);
		}

		public static implicit operator TelvarenRectangle(Rectangle rect)
		{
			return new TelvarenRectangle(rect.X, rect.Y, rect.Width, rect.Height);
		}

		public static implicit operator Rectangle(TelvarenRectangle rect)
		{
			return new Rectangle(rect.X, rect.Y, rect.SizeX, rect.SizeY);
		}

		public static implicit operator RectangleF(TelvarenRectangle rect)
		{
			return new RectangleF(rect.X, rect.Y, rect.SizeX, rect.SizeY);
		}

		#region Public properties

		/// <summary>
		/// Gets or sets the X coordinate of the upper left corner of the bounding rectangle.
		/// </summary>
		public int X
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
		public int Y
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
		public int SizeX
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
		public int SizeY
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
		public int LastX
		{
			get
			{
				// This is one past the last pixel column, since ContainsX excludes it: X=2,
				// SizeX=3 gives LastX=5 for columns 2 to 4.
				return Location.X + Size.X;
			}
		}

		/// <summary>
		/// Gets the Y coordinate of the lower right corner of the bounding rectangle.
		/// </summary>
		public int LastY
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
		public TelvarenVector2 LastLocation
		{
			get
			{
				return Location + Size;
			}
		}

		/// <summary>
		/// Gets the center of the rectangle (rounded down if necessary).
		/// </summary>
		[TelvarenNonSerialized]
		public TelvarenVector2 Center
		{
			get
			{
				// Integer division truncates toward zero: X=1, LastX=4 gives 2, while X=-3,
				// LastX=0 gives -1.
				return new TelvarenVector2((X + LastX) / 2, (Y + LastY) / 2);
			}
		}

		#endregion Public properties

		#region Public methods

		public static bool operator ==(TelvarenRectangle first, TelvarenRectangle second)
		{
			return first.Location == second.Location && first.Size == second.Size;
		}

		public static bool operator !=(TelvarenRectangle first, TelvarenRectangle second)
		{
			return !(first == second);
		}

		public override bool Equals(object obj)
		{
			return obj is TelvarenRectangle && this == (TelvarenRectangle)obj;
		}

		public bool Equals(TelvarenRectangle other, int delta)
		{
			// Each component may differ by up to delta inclusive, independently of the other.
			return Location.Equals(other.Location, delta) && Size.Equals(other.Size, delta);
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
				// A zero-size rectangle away from the origin is not empty. Intersect returns this
				// value only for disjoint inputs or a touch at the origin.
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
				// A negative size does not count as zero size.
				return Size.X == 0 || Size.Y == 0;
			}
		}

		/// <summary>
		/// Gets an empty TelvarenRectangle (all values are 0).
		/// </summary>
		[CoverageExclude]
		public static TelvarenRectangle Empty
		{
			get
			{
				return new TelvarenRectangle();
			}
		}

		/// <summary>
		/// A rectangle with a width and height of Int32.MaxValue (i.e. infinity).
		/// </summary>
		[CoverageExclude]
		public static TelvarenRectangle Infinite
		{
			get
			{
				// It starts at the origin, so negative coordinates and Int32.MaxValue itself lie
				// outside it.
				return new TelvarenRectangle(0, 0, Int32.MaxValue, Int32.MaxValue);
			}
		}

		/// <summary>
		/// Determines if the provided point is inside the rectangle.
		/// </summary>
		/// <remarks>
		/// Points on the left edge or at the top of the rectangle are
		/// considered within the rectangle; points on the right edge or
		/// bottom are considered outside, because that is how points usually
		/// work (there's no fractional part to a pixel, it's either totally
		/// in or totally out).
		/// </remarks>
		public bool Contains(TelvarenVector2 location)
		{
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
		public bool Contains(TelvarenRectangle rectangle)
		{
			// The location corner is tested half-open through Contains and the far corner
			// inclusively. So (0,0,10,10) contains itself but not (10,0,0,5), and a rectangle of
			// zero size contains no rectangle.
			TelvarenVector2 last = rectangle.LastLocation;
			return
				Contains(rectangle.Location) &&
				(Location.X <= last.X) &&
				(last.X <= Location.X + Size.X) &&
				(Location.Y <= last.Y) &&
				(last.Y <= Location.Y + Size.Y);
		}

		/// <summary>
		/// Determines if the provided coordinates are inside the rectangle.
		/// </summary>
		/// <remarks>
		/// Points on the left edge or at the top of the rectangle are
		/// considered within the rectangle; points on the right edge or
		/// bottom are considered outside, because that is how points usually
		/// work (there's no fractional part to a pixel, it's either totally
		/// in or totally out).
		/// </remarks>
		public bool Contains(int x, int y)
		{
			return ContainsX(x) && ContainsY(y);
		}

		/// <summary>
		/// Determines if the provided Y coordinate is inside the rectangle.
		/// </summary>
		public bool ContainsY(int y)
		{
			return Location.Y <= y && y < Location.Y + Size.Y;
		}

		/// <summary>
		/// Determines if the provided X coordinate is inside the rectangle.
		/// </summary>
		public bool ContainsX(int x)
		{
			// This is the half-open range [X, LastX), so a zero or negative SizeX contains no x.
			return Location.X <= x && x < Location.X + Size.X;
		}

		/// <summary>
		/// Calculates the intersection between two rectangles.
		/// </summary>
		public static TelvarenRectangle Intersect(TelvarenRectangle a, TelvarenRectangle b)
		{
			int maxLeft = Math.Max(a.Location.X, b.Location.X);
			int minRight = Math.Min(a.LastLocation.X, b.LastLocation.X);
			int maxTop = Math.Max(a.Location.Y, b.Location.Y);
			int minBottom = Math.Min(a.LastLocation.Y, b.LastLocation.Y);

			// Edge-touching inputs pass the >= test and give a zero-size rectangle on the shared
			// edge; only disjoint inputs give Empty. (0,0,10,10) and (5,5,10,10) give (5,5,5,5).
			return minRight >= maxLeft && minBottom >= maxTop ? new TelvarenRectangle(maxLeft, maxTop, minRight - maxLeft, minBottom - maxTop) : Empty;
		}

		/// <summary>
		/// Finds the union of two rectangles (the smallest rectangle that contains both).
		/// </summary>
		public static TelvarenRectangle Union(TelvarenRectangle a, TelvarenRectangle b)
		{
			// Both corners of each input enter the min and max, so negative sizes are handled.
			// Empty is not skipped: Union((5,5,2,2), Empty) is (0,0,7,7).
			int minLeft = Math.Min(Math.Min(a.Location.X, a.LastLocation.X), Math.Min(b.Location.X, b.LastLocation.X));
			int minTop = Math.Min(Math.Min(a.Location.Y, a.LastLocation.Y), Math.Min(b.Location.Y, b.LastLocation.Y));
			int maxRight = Math.Max(Math.Max(a.Location.X, a.LastLocation.X), Math.Max(b.Location.X, b.LastLocation.X));
			int maxBottom = Math.Max(Math.Max(a.Location.Y, a.LastLocation.Y), Math.Max(b.Location.Y, b.LastLocation.Y));

			return new TelvarenRectangle(minLeft, minTop, maxRight - minLeft, maxBottom - minTop);
		}

		/// <summary>
		/// Removes matching parts of the rectangles (a - b).
		/// </summary>
		/// <returns>
		/// An array of the parts of 'a' that don't overlap 'b' (the returned array do not overlap).
		/// </returns>
		public static TelvarenRectangle[] Subtract(TelvarenRectangle a, TelvarenRectangle b)
		{
			TelvarenRectangle intersect = Intersect(a, b);
			// IsEmpty also tests location, so a zero-size overlap on a shared edge away from the
			// origin falls through. The pieces below then cover all of a.
			if (intersect.IsEmpty)
			{
				return new[] { a };
			}
			// When a is fully covered the result is null rather than an empty array, so callers
			// must check for null.
			if (intersect == a)
			{
				return null;
			}

			// Top and bottom bands span a's full width, while left and right strips span only the
			// intersection's height, so no pieces overlap. a=(0,0,10,10) minus (3,3,4,4) gives
			// (0,0,10,3), (0,3,3,4), (7,3,3,4) and (0,7,10,3).
			var rectangles = new TelvarenRectangle[4];
			int count = 0;
			if (intersect.Location.Y > a.Location.Y)
			{
				rectangles[count++] = new TelvarenRectangle(a.Location.X, a.Location.Y, a.Size.X, intersect.Location.Y - a.Location.Y);
			}
			if (intersect.Location.X > a.Location.X)
			{
				rectangles[count++] = new TelvarenRectangle(a.Location.X, intersect.Location.Y, intersect.Location.X - a.Location.X, intersect.Size.Y);
			}
			if (a.LastLocation.X > intersect.LastLocation.X)
			{
				rectangles[count++] = new TelvarenRectangle(intersect.LastLocation.X, intersect.Location.Y, a.LastLocation.X - intersect.LastLocation.X, intersect.Size.Y);
			}
			if (a.LastLocation.Y > intersect.LastLocation.Y)
			{
				rectangles[count++] = new TelvarenRectangle(a.Location.X, intersect.LastLocation.Y, a.Size.X, a.LastLocation.Y - intersect.LastLocation.Y);
			}
			// No piece remains outside the intersection, so this is reported the same way as full
			// coverage.
			if (count == 0)
			{
				return null;
			}
			// All four pieces fill the buffer, so it is returned without copying.
			if (count == 4)
			{
				return rectangles;
			}

			var returned = new TelvarenRectangle[count];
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
		public bool Grow(int delta)
		{
			// The check runs before any field changes, so a false result leaves the rectangle as
			// it was. (10,10,4,4).Grow(1) gives (9,9,6,6); Grow(-2) gives zero size and succeeds,
			// while Grow(-3) fails.
			int newSizeX = 2 * delta;
			if (SizeX + newSizeX < 0 || SizeY + newSizeX < 0)
			{
				return false;
			}

			// As a struct method this changes only the variable it is called on. Calling it on a
			// copy, such as a property's return value, has no lasting effect.
			X -= delta;
			Y -= delta;
			SizeX += newSizeX;
			SizeY += newSizeX;
			return true;
		}

		/// <summary>
		/// Shrinks the rectangle by the specified amount of pixels on all sides.
		/// </summary>
		/// <returns>Returns true if the rectangle was shrunk successfully, 
		/// and false if the rectangle would be shrunk to less than zero size.</returns>
		/// <remarks>Negative values are allowed, and shrink the rectangle's size
		/// symmetrically inward on top and bottom or left and right.</remarks>
		public bool Shrink(int delta)
		{
			return Grow(-delta);
		}

		/// <summary>
		/// Confines a point to the boundaries of the rectangle.
		/// </summary>
		public TelvarenVector2 Confine(TelvarenVector2 point)
		{
			// This clamps to the closed range [X, LastX], while Contains excludes LastX. So
			// (0,0,10,10) confines (15,-2) to (10,0), which Contains rejects.
			return new TelvarenVector2(Math.Max(X, Math.Min(LastX, point.X)), Math.Max(Y, Math.Min(LastY, point.Y)));
		}

		#endregion Static properties and methods
	}
}
