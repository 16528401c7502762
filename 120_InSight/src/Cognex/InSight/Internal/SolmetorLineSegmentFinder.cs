/*
 * Runs the native line segment finder on a bitmap, or on a rectangle of it, and returns the
 * segments as managed objects. The constructor creates one native tool handle, held in a
 * SolmetorSafeHandle until Dispose. Each Run wraps the bitmap region in a BitmapBuffer and calls
 * the native Run. It then copies every segment out of the native result set before that set's
 * handle is disposed. A failing Status throws through ThrowIfFailed.
 */
using System;
using System.Drawing;
using Cognex.InSight.Internal.Imports;
using Cognex.InSight.Internal.Util;

namespace Cognex.InSight.Internal {
	/// <summary>
	/// Class that wraps a copy of the underlying native LineSegmentFinder tool.
	/// </summary>
	public class SolmetorLineSegmentFinder : IDisposable {

		/// <summary>
		/// A managed copy of one native segment; StartPoint is (X0, Y0) and EndPoint is (X1, Y1),
		/// built anew on each read.
		/// </summary>
		public class LineSegment {
			internal LineSegment(LineSegmentFinderResultSet.LineSegment seg) {
				Number = seg.Number;
				X0 = seg.X0;
				X1 = seg.X1;
				Y0 = seg.Y0;
				Y1 = seg.Y1;
			}

			public Int32 Number{ get; private set; }
			public PointF StartPoint {
				get { return new PointF(X0, Y0); }
			}
			public PointF EndPoint {
				get { return new PointF(X1, Y1); }
			}
			public Single X0{ get; private set; }
			public Single Y0{ get; private set; }
			public Single X1{ get; private set; }
			public Single Y1{ get; private set; }
		}

		readonly SolmetorSafeHandle mHandle;

		public SolmetorLineSegmentFinder() {
			IntPtr newHandle = new IntPtr();
			LineSegmentFinder.Create(ref newHandle).ThrowIfFailed();
			mHandle = new SolmetorSafeHandle(newHandle, LineSegmentFinder.Release);
		}

		public void Dispose() {
			mHandle.Dispose();
			GC.SuppressFinalize( this);
		}

		public LineSegment[] Run(Bitmap bitmap, Rectangle region) {
			// Construct the image
			using (BitmapBuffer image = BitmapBuffer.FromBitmap(bitmap, region)) {

				// Run the native routine
				IntPtr results = new IntPtr();
				Status runStatus = LineSegmentFinder.Run(mHandle.Handle, image.Handle, ref results);
				runStatus.ThrowIfFailed();

				// Copy the results from the native result set to a C# array;
				// the handle releases the native result set afterwards.
				using (new SolmetorSafeHandle(results, LineSegmentFinderResultSet.Release)) {
					return CopyResultsToArray(results);
				}
			}
		}

		/// <summary>
		/// Covers the whole bitmap: a 640×480 bitmap gives the region (0, 0, 640, 480).
		/// </summary>
		public LineSegment[] Run(System.Drawing.Bitmap bitmap) {
			Rectangle area = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			return Run(bitmap, area);
		}

		private static LineSegment[] CopyResultsToArray(IntPtr resultsHandle) {
			Int32 count = 0;
			Status countStatus = LineSegmentFinderResultSet.GetCount(resultsHandle, ref count);
			countStatus.ThrowIfFailed();

			// An empty result set gives an empty array, not null.
			if (count == 0) {
				return new LineSegment[0];
			}

			LineSegment[] results = new LineSegment[count];
			for (int i = 0; i < count; i++) {
				LineSegmentFinderResultSet.LineSegment rs = new LineSegmentFinderResultSet.LineSegment();
				countStatus = LineSegmentFinderResultSet.GetResult(resultsHandle, i, ref rs);
				countStatus.ThrowIfFailed();
				results[i] = new LineSegment(rs);
			}

			return results;
		}
	}
}
