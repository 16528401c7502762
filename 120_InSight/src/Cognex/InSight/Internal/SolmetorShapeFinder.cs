/*
 * Runs the native shape finder on a bitmap and returns the found shapes as managed Shape objects.
 * The public properties forward to a SolmetorShapeFinderParameters copy. That copy is read from
 * the native tool on first access and then cached. Setters change only this managed copy and mark
 * it modified. Run pushes the copy to the native tool with SetParameters while it is marked
 * modified, then runs on a BitmapBuffer of the bitmap. It copies every result out before the
 * result-set handle is disposed.
 */
using System;
using System.Drawing;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal.Imports;
using Cognex.InSight.Internal.Util;

namespace Cognex.InSight.Internal {
	/// <summary>
	/// Class that wraps a copy of the underlying native ShapeFinder tool.
	/// </summary>
	public class SolmetorShapeFinder : IDisposable {

		/// <summary>
		/// Built from one native result, whose Width and Height become Size.
		/// </summary>
		public class Shape {
			internal Shape(Single centerX, Single centerY, Single sizeX, Single sizeY, Single angle, SolmetorShapeKind shapeType) {
				Center = new PointF(centerX, centerY);
				Size = new SizeF(sizeX, sizeY);
				Angle = angle;
				ShapeType = shapeType;
			}

			public PointF Center{ get; private set; }
			public SizeF Size{ get; private set; }
			public Single Angle{ get; private set; }

			public SolmetorShapeKind ShapeType { get; private set; }
		}

		readonly SolmetorSafeHandle mHandle;
		/// <summary>
		/// Null until Parameters is first read; from then on it holds the cached copy that every
		/// property reads and writes.
		/// </summary>
		private SolmetorShapeFinderParameters mWorkingParameters = null;

		public SolmetorShapeFinder() {
			IntPtr newHandle = new IntPtr();
			ShapeFinder.Create(ref newHandle).ThrowIfFailed();
			mHandle = new SolmetorSafeHandle(newHandle, ShapeFinder.Release);
		}

		public void Dispose() {
			mHandle.Dispose();
			GC.SuppressFinalize( this);
		}

		/// <summary>
		/// The first access calls GetParameters once and caches the result, so later gets and sets
		/// work on the cache and not on the native tool.
		/// </summary>
		private SolmetorShapeFinderParameters Parameters {
			get {
				if (mWorkingParameters == null) {
					ShapeFinder.Parameters parameters = new ShapeFinder.Parameters();
					ShapeFinder.GetParameters(mHandle.Handle, ref parameters).ThrowIfFailed();
					mWorkingParameters = new SolmetorShapeFinderParameters(parameters);
				}

				return mWorkingParameters;
			}
		}

		public Single Width {
			get { return Parameters.Width; }
			set { Parameters.Width = value; }
		}

		public Single Aspect {
			get { return Parameters.Aspect; }
			set { Parameters.Aspect = value; }
		}

		/// <summary>
		/// Size shares storage with Width and Aspect, so setting it overwrites both.
		/// </summary>
		public SizeF Size {
			get { return Parameters.Size; }
			set { Parameters.Size = value; }
		}

		public Single Overlap {
			get { return Parameters.Overlap; }
			set { Parameters.Overlap = value; }
		}

		public Single Angle {
			get { return Parameters.Angle; }
			set { Parameters.Angle = value; }
		}

		public Single Elasticity {
			get { return Parameters.Elasticity; }
			set { Parameters.Elasticity = value; }
		}

		public Single AcceptThreshold {
			get { return Parameters.AcceptThreshold; }
			set { Parameters.AcceptThreshold = value; }
		}

		public Single ScaleLowPercent {
			get { return Parameters.ScaleLowPercent; }
			set { Parameters.ScaleLowPercent = value; }
		}

		public Single ScaleHighPercent {
			get { return Parameters.ScaleHighPercent; }
			set { Parameters.ScaleHighPercent = value; }
		}

		public Single AngleLowDegrees {
			get { return Parameters.AngleLowDegrees; }
			set { Parameters.AngleLowDegrees = value; }
		}

		public Single AngleHighDegrees {
			get { return Parameters.AngleHighDegrees; }
			set { Parameters.AngleHighDegrees = value; }
		}

		public Int32 NumberToFind {
			get { return Parameters.NumberToFind; }
			set { Parameters.NumberToFind = value; }
		}

		public Boolean ScoreUsingClutter {
			get { return Parameters.ScoreUsingClutter; }
			set { Parameters.ScoreUsingClutter = value; }
		}

		public SolmetorShapeKind ShapeType {
			get { return Parameters.ShapeType; }
			set { Parameters.ShapeType = value; }
		}

		public SolmetorShapePolarity Polarity {
			get { return Parameters.Polarity; }
			set { Parameters.Polarity = value; }
		}

		public Shape[] Run(Bitmap bitmap) {
			// Apply the modified settings
			if (Parameters.Modified) {
				// Raw returns the struct by value, so this local copy is the one passed by ref to
				// the native side.
				ShapeFinder.Parameters parameters = Parameters.Raw;
				// The return status of SetParameters is checked.
				ShapeFinder.SetParameters(mHandle.Handle, ref parameters).ThrowIfFailed();
			}

			// Construct and use the detector
			using (BitmapBuffer buffer = BitmapBuffer.FromBitmap(bitmap)) {
				IntPtr resultsHandle = new IntPtr();

				Status runStatus = ShapeFinder.Run(mHandle.Handle, buffer.Handle, ref resultsHandle);
				runStatus.ThrowIfFailed();
				// The result-set handle is released when this block exits, after
				// CopyResultsToArray has copied everything or thrown.
				using (new SolmetorSafeHandle(resultsHandle, ShapeFinderResultSet.Release)) {
					return CopyResultsToArray(resultsHandle);
				}
			}
		}

		private Shape[] CopyResultsToArray(IntPtr resultsHandle) {
			Int32 resultCount = 0;
			Status resultCountStatus = ShapeFinderResultSet.GetCount(resultsHandle, ref resultCount);
			resultCountStatus.ThrowIfFailed();

			// Sized straight from the count; a count of zero gives an empty array without a
			// special case.
			Shape[] output = new Shape[resultCount];
			for (int i = 0; i < resultCount; i++) {
				ShapeFinderResultSet.Result result = new ShapeFinderResultSet.Result();
				resultCountStatus = ShapeFinderResultSet.GetResult(resultsHandle, i, ref result);
				resultCountStatus.ThrowIfFailed();

				output[i] = new Shape(result.CenterX, result.CenterY, result.Width, result.Height, result.Angle, result.ShapeType);
			}

			return output;
		}
	}
}
