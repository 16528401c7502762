using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Cognex.InSight.Internal.Imports;
using Cognex.InSight.Controls.Display.CalibrateGrid;
using Cognex.InSight.Internal.Util;

namespace Cognex.InSight.Internal {
	/// <summary>
	/// Wraps the native image calibration methods.
	/// </summary>
	public class SolmetorCalibrateGrid : IDisposable {
		/// <summary>
		/// One entry of the neighbor table, narrowed from the native neighbor record. The casts
		/// truncate silently, so native values outside the short or byte range wrap instead of
		/// failing.
		/// </summary>
		public struct NeighborInfo {
			public short Index;
			public short Distance;
			public byte Angle;

			internal NeighborInfo( ImageCalibrationNeighborInfoList.Neighbor neighbor) {
				Index = (short)neighbor.Index;
				Distance = (short)neighbor.Distance;
				Angle = (byte)neighbor.Angle;
			}
		}

		readonly SolmetorSafeHandle mCalibrator;

		/// <summary>
		/// Loads the native library before any P/Invoke call made by this type can run.
		/// </summary>
		static SolmetorCalibrateGrid() {
			NativeDll.ExtractAndLoad();
		}

		/// <summary>
		/// Creates a new instance of the algorithm.
		/// </summary>
		public SolmetorCalibrateGrid() {
			IntPtr newHandle = new IntPtr();
			// A failed create throws here, before any safe handle exists, so nothing is left to
			// release.
			ImageCalibration.Create(ref newHandle).ThrowIfFailed(CalibrateErrorMessage);
			mCalibrator = new SolmetorSafeHandle(newHandle, ImageCalibration.Release);
		}

		public void Dispose() {
			mCalibrator.Dispose();
			GC.SuppressFinalize( this);
		}

		/// <summary>
		/// Builds the exception text from the native status code, so failures from every
		/// calibration call share one message format.
		/// </summary>
		private static String CalibrateErrorMessage(Status status) {
			return String.Format(Strings.CalibrateGrid_CalibrationFailedErrorCode, status.Value);
		}

		/// <summary>
		/// Copies a native feature list into rows of (ImageX, ImageY, WorldX, WorldY). The caller
		/// still owns the list and must release it.
		/// </summary>
		private static Double[,] CopyFeatureListToArray(IntPtr featureList) {
			Int32 count = 0;

			Status status = ImageCalibrationFeatureList.GetCount(featureList, ref count);
			status.ThrowIfFailed(CalibrateErrorMessage);

			// An empty list gives a 0x0 array, not 0x4, so callers must check GetLength(0) rather
			// than relying on the column count.
			if (count == 0) {
				return new Double[0, 0];
			}

			Double[,] result = new Double[count, 4];
			for (Int32 i = 0; i < count; i++) {
				ImageCalibration.Feature feature = new ImageCalibration.Feature();
				status = ImageCalibrationFeatureList.GetFeature(featureList, i, ref feature);
				status.ThrowIfFailed(CalibrateErrorMessage);

				result[i, 0] = feature.Image.X;
				result[i, 1] = feature.Image.Y;
				result[i, 2] = feature.World.X;
				result[i, 3] = feature.World.Y;
			}

			return result;
		}

		/// <summary>
		/// Copies the native neighbor table into a rectangular array of NeighborCount rows by
		/// MaxNeighborsPerFeature columns.
		/// </summary>
		private static NeighborInfo[,] CopyNeighborInfoToArray(IntPtr neighborList) {
			Int32 NeighborCount = 0;
			Int32 MaxNeighborsPerFeature = 0;

			Status status = ImageCalibrationNeighborInfoList.GetSize(neighborList, ref NeighborCount, ref MaxNeighborsPerFeature);
			status.ThrowIfFailed(CalibrateErrorMessage);

			if (NeighborCount == 0) {
				return new NeighborInfo[0, 0];
			}

			NeighborInfo[,] result = new NeighborInfo[NeighborCount, MaxNeighborsPerFeature];
			for (Int32 i = 0; i < NeighborCount; i++) {
				for (Int32 j = 0; j < MaxNeighborsPerFeature; j++) {

					ImageCalibrationNeighborInfoList.Neighbor neighbor = new ImageCalibrationNeighborInfoList.Neighbor();
					// The status of this call is not checked, so a failed read leaves the zeroed
					// default neighbor in that cell.
					ImageCalibrationNeighborInfoList.GetNeighborInfo(neighborList, i, j, ref neighbor);

					result[i, j] = new NeighborInfo(neighbor);
				}
			}

			return result;
		}


		/// <summary>
		/// Extracts certainty features from an image.
		/// </summary>
		/// <param name="image">The image to extract features from. Should be the image from the previous acquisition.</param>
		/// <param name="imageOffsetX">The relative position, on the current pose, that corresponds to pixel (0, 0) on the image. This should match ImageOffsetX in the previous acquisition.</param>
		/// <param name="imageOffsetY">The relative position, on the current pose, that corresponds to pixel (0, 0) on the image. This should match ImageOffsetY in the previous acquisition.</param>
		/// <param name="regionPoints">Points of a rectangle or parallelogram within which the grid should be assumed to be located in the image.</param>
		/// <param name="gridType">Whether the grid is rectilinear, perspective, or unknown.</param>
		/// <param name="gridPitchX">The pitch, or distance between the center of one cell of the grid to the center of the next cell in the X axis. Required for rectilinear grids. Optional for perspective grids.</param>
		/// <param name="gridPitchY">The pitch, or distance between the center of one cell of the grid to the center of the next cell in the Y axis. Required for rectilinear grids. Optional for perspective grids.</param>
		/// <param name="gridUnit">Whether the grid pitch is measured in inches or millimeters. Required for rectilinear grids. Optional for perspective grids.</param>
		/// <returns>A two-dimensional array of image-to-world feature correlations (ImageX, ImageY, WorldX, WorldY).</returns>
		public Double[,] ExtractFeatures(Bitmap image, Int32 imageOffsetX, Int32 imageOffsetY, IList<PointF> regionPoints, SolmetorCalibrateGridType gridType, ref Double gridPitchX, ref Double gridPitchY, ref SolmetorCalibrateGridUnit gridUnit) {
			if (image == null)
				throw new ArgumentException("bitmap");

			// A zero pitch is allowed here, since the pitch is passed by ref and may be
			// rewritten by the native side.
			if (gridPitchX < 0) {
				throw new ArgumentOutOfRangeException("gridPitchX", gridPitchX, "The pitch must not be negative.");
			}
			if (gridPitchY < 0) {
				throw new ArgumentOutOfRangeException("gridPitchY", gridPitchY, "The pitch must not be negative.");
			}

			// At least three points are needed to describe the region, since a rectangle or
			// parallelogram can be given by three corners.
			if (regionPoints == null || regionPoints.Count < 3)
				throw new ArgumentException("regionPoints");

			ImageCalibration.Point[] roi = regionPoints.Select(pt => new ImageCalibration.Point { X = pt.X, Y = pt.Y }).ToArray<ImageCalibration.Point>();

			using (BitmapBuffer buffer = BitmapBuffer.FromBitmap(image)) {
				var f = new IntPtr();

				Status status = ImageCalibration.ExtractFeatures(mCalibrator.Handle, buffer.Handle, imageOffsetX, imageOffsetY, roi.Length, roi, gridType, ref gridPitchX, ref gridPitchY, ref gridUnit, ref f);
				// The feature list is wrapped before the status is checked, so any handle the
				// native side returned is released even when the call failed.
				using (var featureList = new SolmetorSafeHandle(f, ImageCalibrationFeatureList.Release)) {
					status.ThrowIfFailed(CalibrateErrorMessage);

					// The array is copied while the handle is still alive; after the using block
					// ends the native list is gone.
					return CopyFeatureListToArray(f);
				}
			}
		}


		/// <summary>
		/// Gets the internal list of neighbor information generated by the calibration algorithm. Valid until the image or grid type is changed.
		/// </summary>
		/// <returns>A two-dimensional array of neighbor info structures (Index, Distance, Angle). Because of how this is implemented internally for speed, the index field is not the "object index" in the same sense as for most other SOLMETOR tools. Instead it is the index within an internal data structure.</returns>
		public NeighborInfo[,] GetNeighborInfo() {
			IntPtr neighborListHandle = new IntPtr();

			Status status = ImageCalibration.GetNeighborInfo(mCalibrator.Handle, ref neighborListHandle);

			NeighborInfo[,] result;

			// The same pattern as above: take ownership first, then throw on failure, so the
			// returned list is never leaked.
			using (new SolmetorSafeHandle(neighborListHandle, ImageCalibrationNeighborInfoList.Release)) {
				status.ThrowIfFailed(CalibrateErrorMessage);

				result = CopyNeighborInfoToArray(neighborListHandle);
			}

			return result;
		}

		/// <summary>
		/// Analyzes features relative to three chosen feature indices, using the same row layout as
		/// ExtractFeatures.
		/// </summary>
		public Double[,] AnalyzeFeatures(System.Drawing.Bitmap image, Int32 originIndex, Int32 xAxisIndex, Int32 yAxisIndex) {
			if (image == null) {
				throw new ArgumentException("image");
			}

			// Only negative indices are rejected. Values above Int16.MaxValue wrap when narrowed,
			// for example 40000 becomes -25536.
			if (originIndex < 0) {
				throw new ArgumentOutOfRangeException("originIndex", originIndex, "Invalid feature index.");
			}
			if (xAxisIndex < 0) {
				throw new ArgumentOutOfRangeException("xAxisIndex", xAxisIndex, "Invalid feature index.");
			}
			if (yAxisIndex < 0) {
				throw new ArgumentOutOfRangeException("yAxisIndex", yAxisIndex, "Invalid feature index.");
			}

			using (BitmapBuffer buffer = BitmapBuffer.FromBitmap(image)) {
				IntPtr angularFeatureListHandle = new IntPtr();

				Status status = ImageCalibration.AnalyzeFeatures(mCalibrator.Handle, buffer.Handle, (Int16)originIndex, (Int16)xAxisIndex, (Int16)yAxisIndex, ref angularFeatureListHandle);
				using (new SolmetorSafeHandle(angularFeatureListHandle, ImageCalibrationFeatureList.Release)) {
					status.ThrowIfFailed(CalibrateErrorMessage);

					return CopyFeatureListToArray(angularFeatureListHandle);
				}
			}
		}

		/// <summary>
		/// Tell the calibration algorithm to use the most recently extracted, or recalculated, set of certainty features.
		/// </summary>
		/// <param name="poseNumber">task.ImageNum at the time the features were extracted from.</param>
		/// <param name="poseX">rpose.X from the SetCalibrationPoseRelative command.</param>
		/// <param name="poseY">rpose.Y from the SetCalibrationPoseRelative command.</param>
		/// <param name="poseAngle">rpose.R from the SetCalibrationPoseRelative command.</param>
		public void AcceptFeatures(Int32 poseNumber, Double poseX, Double poseY, Double poseAngle) {
			Status status = ImageCalibration.AcceptFeaturesWithKnownMotion(mCalibrator.Handle, poseNumber, poseX, poseY, poseAngle);
			status.ThrowIfFailed(CalibrateErrorMessage);
		}

		/// <summary>
		/// Tell the calibration algorithm to use the most recently extracted, or recalculated, set of certainty features.
		/// </summary>
		/// <param name="poseNumber">task.ImageNum at the time the features were extracted from.</param>
		public void AcceptFeatures(Int32 poseNumber) {
			Status status = ImageCalibration.AcceptFeaturesWithUnknownMotion(mCalibrator.Handle, poseNumber);
			status.ThrowIfFailed(CalibrateErrorMessage);
		}

		/// <summary>
		/// Attempts to calibrate image to world and world to image mappings with the accepted features.
		/// </summary>
		/// <param name="motionCapability">The motion of the part during calibration</param>
		/// <param name="distortionModel">The type of lens distortion model to use for interpolation.</param>
		/// <param name="overallRmsResiduals">Gets the overall RMS residuals. This is a measure of how well the image-to-world transform maps the accepted features. It does not include the data cause by feature position inaccuracy.</param>
		/// <param name="overallMaxResiduals">Gets the overall max residuals. This is a measure of how well the image-to-world transform maps the accepted features. It does not include the data cause by feature position inaccuracy.</param>
		/// <returns>A two-dimensional array of image-to-world feature correlations (ImageX, ImageY, WorldX, WorldY).</returns>
		public Double[,] Calibrate(SolmetorCalibrateGridMotion motionCapability, SolmetorCalibrateDistortionModel distortionModel, ref Double overallRmsResiduals, ref Double overallMaxResiduals) {
			IntPtr resultsList = new IntPtr();
			Status status = ImageCalibration.Calibrate(mCalibrator.Handle, motionCapability, distortionModel, ref overallRmsResiduals, ref overallMaxResiduals, ref resultsList);

			Double[,] results;
			using (new SolmetorSafeHandle(resultsList, ImageCalibrationFeatureList.Release)) {
				status.ThrowIfFailed(CalibrateErrorMessage);

				results = CopyFeatureListToArray(resultsList);
			}

			return results;
		}

	}
}
