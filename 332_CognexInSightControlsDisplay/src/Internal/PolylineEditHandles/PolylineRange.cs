using System.Linq;
using System.Collections.Generic;
using System;

namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
	/// <summary>
	/// Represents a subset of a polyline's points.
	/// </summary>
	public class PolylineRange
	{
		/// <summary>
		/// Empty polyline range.
		/// </summary>
		public static PolylineRange Empty()
		{
			// Backed by a zero-point polyline that is not closed, so every query on it sees
			// PointCount 0.
			return new PolylineRange(new EmptyPolyline(), 0, 0);
		}

		/// <summary>
		/// Create polyline range from starting point and distance to sweep.
		/// </summary>
		/// <param name="polyline">polyline (to edit).</param>
		/// <param name="startIndex">initial point in range.</param>
		/// <param name="sweepDistance">number of point to select, wrapping around as needed.</param>
		/// <returns>polyline range.</returns>
		public static PolylineRange FromStartAndSweep(IPolylineShape polyline, int startIndex, int sweepDistance)
		{
			return new PolylineRange(polyline, startIndex, sweepDistance);
		}

		/// <summary>
		/// Create polyline range from starting point, ending point, and sweep direction.
		/// </summary>
		/// <param name="polyline">polyline (to edit).</param>
		/// <param name="startIndex">initial point in range.</param>
		/// <param name="endIndex">final point in range.</param>
		/// <param name="positiveSweep">if true, sweep direction is assumed to be positive (increasing index), otherwise it is assumed to be negative (decreasing index).</param>
		/// <returns>polyline range</returns>
		public static PolylineRange FromStartAndEndIndex(IPolylineShape polyline, int startIndex, int endIndex, bool positiveSweep)
		{
			// A sweep counts signed steps from start to end; the sign gives the direction, and
			// wrapping past the last point is folded into the sign adjustment below.
			var distance = (endIndex - startIndex);
			if (positiveSweep && distance < 0)
			{
				// Example: 10 points, start 8, end 2, positive sweep: 2 - 8 = -6 becomes 4,
				// covering 8, 9, 0, 1.
				distance += polyline.PointCount;
			}
			else if (!positiveSweep && distance > 0)
			{
				// Example: 10 points, start 2, end 8, negative sweep: 6 becomes -4, covering 2, 1,
				// 0, 9.
				distance -= polyline.PointCount;
			}
			return new PolylineRange(polyline, startIndex, distance);
		}

		/// <summary>
		/// Create polyline range from starting point and ending point.
		/// </summary>
		/// <param name="polyline">polyline (to edit).</param>
		/// <param name="startIndex">initial point in range.</param>
		/// <param name="endIndex">final point in range.</param>
		/// <returns>polyline range</returns>
		/// <remarks>Assumes a positive sweep direction if end index is &gt;= start index, negative sweep otherwise.</remarks>
		public static PolylineRange FromStartAndEndIndex(IPolylineShape polyline, int startIndex, int endIndex)
		{
			// Equal indices count as a positive sweep of zero, which yields an empty range.
			var positiveSweep = startIndex <= endIndex;
			return FromStartAndEndIndex(polyline, startIndex, endIndex, positiveSweep);
		}

		/// <summary>
		/// Update the start index of an existing polyline range.
		/// </summary>
		/// <param name="range">existing range.</param>
		/// <param name="startIndex">new start index.</param>
		/// <returns>updated polyline range.</returns>
		public static PolylineRange UpdateStart(PolylineRange range, int startIndex)
		{
			if (range.mPolyline.IsClosed)
			{
				var pointCount = range.mPolyline.PointCount;
				var distance = range.EndIndex - startIndex;
				// The other way round the ring to the same end: a negative distance gets one lap
				// added and a non-negative one loses a lap. Example: 10 points, distance -3 gives
				// 7 and distance 3 gives -7.
				var tipDistance = distance < 0 ? distance + pointCount : distance - pointCount;

				var diffDistance = distance - range.SweepDistance;
				var diffTipDistance = tipDistance - range.SweepDistance;

				// Keeps whichever direction changes the current sweep least, so dragging a range
				// end past the wrap point does not suddenly flip it around the ring.
				if (Math.Abs(diffDistance) < Math.Abs(diffTipDistance))
				{
					return FromStartAndSweep(range.mPolyline, startIndex, distance);
				}
				else if (Math.Abs(diffDistance) > Math.Abs(diffTipDistance))
				{
					return FromStartAndSweep(range.mPolyline, startIndex, tipDistance);
				}
				else // fifty fifty choice
				{
					// On a tie, staying in the existing sweep direction is preferred.
					if (Math.Sign(distance) == Math.Sign(range.SweepDistance))
					{
						return FromStartAndSweep(range.mPolyline, startIndex, distance);
					}
					else
					{
						return FromStartAndSweep(range.mPolyline, startIndex, tipDistance);
					}
				}
			}
			// Open polylines cannot wrap, so the sweep direction comes only from index order.
			return FromStartAndEndIndex(range.mPolyline, startIndex, range.EndIndex);
		}

		/// <summary>
		/// Update the ending index of an existing polyline range.
		/// </summary>
		/// <param name="range">existing range.</param>
		/// <param name="endIndex">new end index.</param>
		/// <returns>updated polyline range.</returns>
		public static PolylineRange UpdateEnd(PolylineRange range, int endIndex)
		{
			if (range.mPolyline.IsClosed)
			{
				var pointCount = range.mPolyline.PointCount;
				// Same choice as UpdateStart, with the start fixed and the end moving.
				var distance = endIndex - range.StartIndex;
				var tipDistance = (distance < 0) ? distance + pointCount : distance - pointCount;

				var diffDistance = distance - range.SweepDistance;
				var diffTipDistance = tipDistance - range.SweepDistance;

				if (Math.Abs(diffDistance) < Math.Abs(diffTipDistance))
				{
					return FromStartAndSweep(range.mPolyline, range.StartIndex, distance);
				}
				else if (Math.Abs(diffDistance) > Math.Abs(diffTipDistance))
				{
					return FromStartAndSweep(range.mPolyline, range.StartIndex, tipDistance);
				}
				else // fifty fifty choice
				{
					if (Math.Sign(distance) == Math.Sign(range.SweepDistance))
					{
						return FromStartAndSweep(range.mPolyline, range.StartIndex, distance);
					}
					else
					{
						return FromStartAndSweep(range.mPolyline, range.StartIndex, tipDistance);
					}
				}

			}
			return FromStartAndEndIndex(range.mPolyline, range.StartIndex, endIndex);
		}


		public override string ToString()
		{
			return String.Format("Range = ({0} -> {1}) : Sweep = {2}", StartIndex, EndIndex, SweepDistance);
		}

		/// <summary>
		/// Starting index of this range.
		/// </summary>
		public int StartIndex { get { return mStartIndex; } }

		/// <summary>
		/// Ending index of this range.
		/// </summary>
		public int EndIndex
		{
			get
			{
				var end = StartIndex + SweepDistance;
				// A single wrap correction only; this assumes the sweep magnitude never exceeds
				// the point count. The empty range has zero points, so its end stays at 0.
				if (end >= mPolyline.PointCount)
				{
					end -= mPolyline.PointCount;
				}
				else if (end < 0)
				{
					end += mPolyline.PointCount;
				}
				return end;
			}
		}

		/// <summary>
		/// Number of points this represents.
		/// </summary>
		public int SweepDistance { get { return mSweepDistance; } }

		/// <summary>
		/// Check whether this range contains a vertex at an arbitrary index.
		/// </summary>
		/// <param name="index">vertex index to check.</param>
		/// <returns>true if the vertex is in the range.</returns>
		public bool InRange(int index)
		{
			var start = StartIndex;
			var end = EndIndex;

			// adjust order so that sweep direction is taken into account.
			if (SweepDistance < 0)
			{
				start = EndIndex;
				end = StartIndex;
			}
			if (mPolyline.IsClosed && start > end)
			{
				// A closed range that wraps past the last index covers the two tail pieces, e.g.
				// 8..2 of 10 covers 8, 9, 0 and 1.
				return index >= start || index < end;
			}
			else
			{
				// The end index is exclusive, matching EnumerateIndices without includeEndIndex.
				return start <= index && index < end;
			}

		}

		/// <summary>
		/// Enumerate the indices covered by this range.
		/// </summary>
		/// <param name="includeEndIndex">if true, the indices will be extended to include the ending point.</param>
		/// <returns>enumeration of indices.</returns>
		public IEnumerable<int> EnumerateIndices(bool includeEndIndex = false)
		{
			var count = SweepDistance;
			if (includeEndIndex)
			{
				// Extends the count by one step away from zero in the sweep direction; a zero
				// sweep stays zero even when the end is requested.
				count += Math.Sign(count);
			}

			if (count > 0)
			{
				for (var index = 0; index < count; index++)
				{
					yield return AdjustVertexIndex(StartIndex + index);
				}
			}
			else if (count < 0)
			{
				// Counts downward for a negative sweep, visiting start, start-1 and so on.
				for (var index = 0; index > count; index--)
				{
					yield return AdjustVertexIndex(StartIndex + index);
				}
			}
		}

		/// <summary>
		/// Adjust a vertex index to ensure it is within the bounds of the polyline.
		/// </summary>
		/// <param name="index">Vertex index to inspect.</param>
		/// <returns>Index.</returns>
		/// <remarks>Adjustment is only performed on closed polylines.</remarks>
		private int AdjustVertexIndex(int index)
		{
			if (mPolyline.IsClosed)
			{
				// Only one wrap is corrected, which is enough while |sweep| is at most the point
				// count; open polylines return indices unchanged, so they may fall outside
				// 0..PointCount-1.
				if (index >= mPolyline.PointCount)
				{
					index -= mPolyline.PointCount;
				}
				else if (index < 0)
				{
					index += mPolyline.PointCount;
				}
			}
			return index;
		}

		/// <summary>
		/// Internal ctor.
		/// </summary>
		/// <param name="polyline">host polyline.</param>
		/// <param name="startIndex">starting index.</param>
		/// <param name="sweepDistance">number of points in range.</param>
		private PolylineRange(IPolylineShape polyline, int startIndex, int sweepDistance)
		{
			mPolyline = polyline;
			mStartIndex = startIndex;
			mSweepDistance = sweepDistance;
		}

		/// <summary>
		/// Host polyline shape.
		/// </summary>
		private readonly IPolylineShape mPolyline;

		/// <summary>
		/// Starting index.
		/// </summary>
		private readonly int mStartIndex;

		/// <summary>
		/// Number of points in range.
		/// </summary>
		private readonly int mSweepDistance;

		/// <summary>
		/// Implementation of a polyline with zero points.
		/// </summary>
		private class EmptyPolyline : IPolylineShape
		{
			bool IPolylineShape.IsClosed { get { return false; } }
			int IPolylineShape.PointCount { get { return 0; } }
			System.Drawing.RectangleF IPolylineShape.BoundingBox { get { return System.Drawing.RectangleF.Empty; } }
			Cognex.InSight.SolmetorImageLocation IPolylineShape.GetPoint(int pointIndex) { return Cognex.InSight.SolmetorImageLocation.NaN; }
			ISolmetorEditableDisplayGraphic IPolylineShape.Graphic { get { return null; } }
		}

		/// <summary>
		/// enable debug messages for task stuff in this class.
		/// </summary>
		private static readonly bool mDebugMessages = false;
	}
}
