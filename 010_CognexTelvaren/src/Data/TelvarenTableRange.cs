/*
 * Describes a rectangular block of cells by its two corner locations and answers size,
 * containment, overlap and clamping questions about it. Columns and Rows count inclusively from
 * Location to LastLocation, so a one-cell range is 1 by 1. The containment tests accept corners in
 * either order. Intersect and GetNearest treat Location as the top-left corner and LastLocation as
 * the bottom-right one.
 */
using System;
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.Data
{
	public struct TelvarenTableRange
	{
		public TelvarenTableLocation Location;
		public TelvarenTableLocation LastLocation;

		public static TelvarenTableRange Empty
		{
			// The corners (0,0) and (-1,-1) make Columns and Rows both 0, which is the shape
			// IsEmpty tests for; Intersect returns this value when two ranges do not overlap.
			get { return new TelvarenTableRange(new TelvarenTableLocation(0, 0), new TelvarenTableLocation(-1, -1)); }
		}

		public int Columns
		{
			get { return LastLocation.Column - Location.Column + 1; }
		}
		public int Rows
		{
			get { return LastLocation.Row - Location.Row + 1; }
		}
		public bool IsEmpty
		{
			// Only the exact zero-by-zero shape counts as empty; a range with reversed corners has
			// negative counts and is not empty here.
			get { return Columns == 0 && Rows == 0; }
		}

		public TelvarenTableRange(TelvarenTableLocation location, TelvarenTableLocation lastLocation)
			: this()
		{
			Location = location;
			LastLocation = lastLocation;
		}

		public TelvarenTableRange(TelvarenTableLocation location)
			: this(location, location)
		{
		}

		public TelvarenTableRange(int column, int row)
			: this(new TelvarenTableLocation(column, row))
		{
		}

		// Operator Equals
		public static bool operator ==(TelvarenTableRange a, TelvarenTableRange b)
		{
			return a.Location == b.Location && a.LastLocation == b.LastLocation;
		}

		// Operator Not Equals
		public static bool operator !=(TelvarenTableRange a, TelvarenTableRange b)
		{
			return !(a == b);
		}

		// Equals
		/// <summary>
		/// Equals
		/// </summary>
		/// <param name="obj">
		/// If obj is a TelvarenTableRange object, it compares the Location and LastLocation of each object.
		/// Otherwise, it returns false.
		/// </param>
		/// <returns></returns>
		public override bool Equals(Object obj)
		{
			return obj is TelvarenTableRange && (TelvarenTableRange)obj == (this);
		}

		// GetHashCode
		public override int GetHashCode()
		{
			// Hashes only the start corner: equal ranges still hash alike, and ranges that share a
			// start collide.
			return Location.GetHashCode();
		}


		/// <summary>
		/// ToString formats the table range in A1:B2 format, or A1 when both locations are the same.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (Location == LastLocation)
			{
				return Location.ToString();
			}
			return Location.ToString() + ":" + LastLocation.ToString();
		}

		/// <summary>
		/// Determine if the given TelvarenTableLocation is contained within the 
		///		TelvarenTableRange
		/// </summary>
		/// <param name="location"></param>
		/// <returns></returns>
		public bool Contains(TelvarenTableLocation location)
		{
			return ContainsRow(location.Row) && ContainsColumn(location.Column);
		}

		public bool Contains(TelvarenTableRange range)
		{
			// An empty range is tested by its start corner alone, since its LastLocation lies
			// before that corner.
			if (range.IsEmpty) return Contains(range.Location);
			return Contains(range.Location) && Contains(range.LastLocation);
		}

		public bool ContainsColumn(int column)
		{
			// An empty range contains nothing.
			if (IsEmpty) return false;

			// Accepts reversed corners, so C1:A1 contains column B just as A1:C1 does.
			if (LastLocation.Column >= Location.Column)
			{
				return column >= Location.Column && column <= LastLocation.Column;
			}

			return column <= Location.Column && column >= LastLocation.Column;
		}

		public bool ContainsRow(int row)
		{
			if (IsEmpty) return false;

			if (LastLocation.Row >= Location.Row)
			{
				return row >= Location.Row && row <= LastLocation.Row;
			}
			return row <= Location.Row && row >= LastLocation.Row;
		}

		/// <summary>
		/// Intersection
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static TelvarenTableRange Intersect(TelvarenTableRange a, TelvarenTableRange b)
		{
			// The overlap takes the larger start and the smaller end on each axis. A1:C3 and B2:D4
			// give columns 1..2 and rows 2..3, which is B2:C3.
			int startColumn = System.Math.Max(a.Location.Column, b.Location.Column);
			int endColumn = System.Math.Min(a.LastLocation.Column, b.LastLocation.Column);

			int startRow = System.Math.Max(a.Location.Row, b.Location.Row);
			int endRow = System.Math.Min(a.LastLocation.Row, b.LastLocation.Row);

			if (endColumn >= startColumn && endRow >= startRow)
			{
				return new TelvarenTableRange(new TelvarenTableLocation(startColumn, startRow),
										new TelvarenTableLocation(endColumn, endRow));
			}

			return Empty;
		}

		public TelvarenTableLocation GetNearest(TelvarenTableLocation location)
		{
			// location is a copy, so the caller's value is untouched. Each axis is clamped into
			// the range: E9 against A1:C3 becomes C3.
			if (location.Column > LastLocation.Column) location.Column = LastLocation.Column;
			if (location.Column < Location.Column) location.Column = Location.Column;
			if (location.Row > LastLocation.Row) location.Row = LastLocation.Row;
			if (location.Row < Location.Row) location.Row = Location.Row;
			return location;
		}
	}
}
