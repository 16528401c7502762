// The plane estimator of a range image, which no part holds (the engine's half is not here): a least-squares plane
// fit over 3D points of the range image. For the Area fit method they are the visible pixels of the region that the
// mask does not cover (non-zero mask pixels are left out, as for the height calculator,
// Cog3DRangeImageHeightMeasurement.cs); for the Points method one point a run-params point, whose height is looked
// up at its pixel (SinglePixel), as the mean (Neighborhood) or the median (NeighborhoodMedian) of the visible
// pixels of the neighbourhood box around it. Each point is taken from the image's pixel space ("#": x, y, the stored
// height) into its selected 3D space ("."); the plane goes through their centroid, normal to the direction in
// which they spread least, its normal turned to the PlaneDirection side of pixel space Z.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public class Cog3DRangeImagePlaneEstimator : CogSerializableChangedEventBase
	{
		public const long SfFitMethod = 1L;
		public const long SfZLookupMethod = 2L;
		public const long SfNeighborhoodSizeXInPixels = 4L;
		public const long SfNeighborhoodSizeYInPixels = 8L;
		public const long SfInputImageMask = 16L;
		public const long SfInputImageMaskOffsetX = 32L;
		public const long SfInputImageMaskOffsetY = 64L;
		public const long SfSelectedIndex = 128L;
		public const long SfPlaneDirection = 256L;
		// The point flags are the ones 201's plane estimator edit tests.
		public const long SfNumPoints = 512L;
		public const long SfPointX = 1024L;
		public const long SfPointY = 2048L;
		// The flags of the settings 201's edit binds besides (the next free bits).
		public const long SfTimeout = 4096L;
		public const long SfTimeoutEnabled = 8192L;
		public const long SfRobustFitParameters = 16384L;
		public const long SfRegionMode = 32768L;

		private Cog3DRangeImagePlaneEstimatorFitMethodConstants mFitMethod = Cog3DRangeImagePlaneEstimatorFitMethodConstants.Area;
		private Cog3DRangeImagePlaneEstimatorZLookupMethodConstants mZLookupMethod = Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.SinglePixel;
		private Cog3DRangeImagePlaneEstimatorPlaneDirectionConstants mPlaneDirection = Cog3DRangeImagePlaneEstimatorPlaneDirectionConstants.PositivePixelSpaceZ;
		private int mNeighborhoodSizeXInPixels = 3, mNeighborhoodSizeYInPixels = 3;
		private CogImage8Grey mInputImageMask;
		private int mInputImageMaskOffsetX, mInputImageMaskOffsetY;
		private int mSelectedIndex = -1;
		private readonly List<double> mPointsX = new List<double>(), mPointsY = new List<double>();
		private double mTimeout = 1000.0;
		private bool mTimeoutEnabled;
		private Cog3DRobustFitParameters mRobustFitParameters = new Cog3DRobustFitParameters();
		private CogRegionModeConstants mRegionMode = CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask;

		public Cog3DRangeImagePlaneEstimator() { }

		/// <summary>A copy of other (the mask with its pixels).</summary>
		public Cog3DRangeImagePlaneEstimator(Cog3DRangeImagePlaneEstimator other)
		{
			if (other == null) throw new ArgumentNullException("other");
			mFitMethod = other.mFitMethod; mZLookupMethod = other.mZLookupMethod; mPlaneDirection = other.mPlaneDirection;
			mNeighborhoodSizeXInPixels = other.mNeighborhoodSizeXInPixels; mNeighborhoodSizeYInPixels = other.mNeighborhoodSizeYInPixels;
			if (other.mInputImageMask != null) mInputImageMask = (CogImage8Grey)other.mInputImageMask.Copy(CogImageCopyModeConstants.CopyPixels);
			mInputImageMaskOffsetX = other.mInputImageMaskOffsetX; mInputImageMaskOffsetY = other.mInputImageMaskOffsetY;
			mSelectedIndex = other.mSelectedIndex;
			mPointsX.AddRange(other.mPointsX); mPointsY.AddRange(other.mPointsY);
			mTimeout = other.mTimeout; mTimeoutEnabled = other.mTimeoutEnabled; mRegionMode = other.mRegionMode;
			if (other.mRobustFitParameters != null) mRobustFitParameters = new Cog3DRobustFitParameters(other.mRobustFitParameters);
		}

		protected Cog3DRangeImagePlaneEstimator(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public Cog3DRangeImagePlaneEstimatorFitMethodConstants FitMethod
		{
			get { return mFitMethod; }
			set { if (value == mFitMethod) return; mFitMethod = value; OnChanged(SfFitMethod); }
		}

		public Cog3DRangeImagePlaneEstimatorZLookupMethodConstants ZLookupMethod
		{
			get { return mZLookupMethod; }
			set { if (value == mZLookupMethod) return; mZLookupMethod = value; OnChanged(SfZLookupMethod); }
		}

		public Cog3DRangeImagePlaneEstimatorPlaneDirectionConstants PlaneDirection
		{
			get { return mPlaneDirection; }
			set { if (value == mPlaneDirection) return; mPlaneDirection = value; OnChanged(SfPlaneDirection); }
		}

		public int NeighborhoodSizeXInPixels
		{
			get { return mNeighborhoodSizeXInPixels; }
			set { if (value < 1) throw new ArgumentOutOfRangeException("value"); if (value == mNeighborhoodSizeXInPixels) return; mNeighborhoodSizeXInPixels = value; OnChanged(SfNeighborhoodSizeXInPixels); }
		}

		public int NeighborhoodSizeYInPixels
		{
			get { return mNeighborhoodSizeYInPixels; }
			set { if (value < 1) throw new ArgumentOutOfRangeException("value"); if (value == mNeighborhoodSizeYInPixels) return; mNeighborhoodSizeYInPixels = value; OnChanged(SfNeighborhoodSizeYInPixels); }
		}

		/// <summary>Pixels where the mask is not zero are left out of the Area fit (the caller's image, not copied).</summary>
		public CogImage8Grey InputImageMask
		{
			get { return mInputImageMask; }
			set { if ((object)value == (object)mInputImageMask) return; mInputImageMask = value; OnChanged(SfInputImageMask); }
		}

		public int InputImageMaskOffsetX
		{
			get { return mInputImageMaskOffsetX; }
			set { if (value == mInputImageMaskOffsetX) return; mInputImageMaskOffsetX = value; OnChanged(SfInputImageMaskOffsetX); }
		}

		public int InputImageMaskOffsetY
		{
			get { return mInputImageMaskOffsetY; }
			set { if (value == mInputImageMaskOffsetY) return; mInputImageMaskOffsetY = value; OnChanged(SfInputImageMaskOffsetY); }
		}

		/// <summary>The longest a run may take, in milliseconds, where TimeoutEnabled.</summary>
		public double Timeout
		{
			get { return mTimeout; }
			set { if (value < 0) throw new ArgumentOutOfRangeException("value"); if (value == mTimeout) return; mTimeout = value; OnChanged(SfTimeout); }
		}

		public bool TimeoutEnabled
		{
			get { return mTimeoutEnabled; }
			set { if (value == mTimeoutEnabled) return; mTimeoutEnabled = value; OnChanged(SfTimeoutEnabled); }
		}

		/// <summary>How the points are fitted: all of them, or the inliers of adaptive RANSAC.</summary>
		public Cog3DRobustFitParameters RobustFitParameters
		{
			get { return mRobustFitParameters; }
			set { if ((object)value == (object)mRobustFitParameters) return; mRobustFitParameters = value; OnChanged(SfRobustFitParameters); }
		}

		/// <summary>PixelAlignedBoundingBox fits the Area method over the whole pixel-aligned box of the region.</summary>
		public CogRegionModeConstants RegionMode
		{
			get { return mRegionMode; }
			set { if (value == mRegionMode) return; mRegionMode = value; OnChanged(SfRegionMode); }
		}

		/// <summary>The point the user has selected (-1 for none).</summary>
		public int SelectedIndex
		{
			get { return mSelectedIndex; }
			set { if (value < -1 || value >= mPointsX.Count) throw new ArgumentOutOfRangeException("value"); if (value == mSelectedIndex) return; mSelectedIndex = value; OnChanged(SfSelectedIndex); }
		}

		/// <summary>The points of the Points fit method, in the input image's selected 2D space.</summary>
		public int NumPoints { get { return mPointsX.Count; } }

		public double GetPointX(int index) { return mPointsX[index]; }
		public double GetPointY(int index) { return mPointsY[index]; }

		public void SetPoint(int index, double x, double y)
		{
			if (index < 0 || index >= mPointsX.Count) throw new ArgumentOutOfRangeException("index");
			long flags = (mPointsX[index] != x ? SfPointX : 0) | (mPointsY[index] != y ? SfPointY : 0);
			mPointsX[index] = x; mPointsY[index] = y;
			if (flags != 0) OnChanged(flags);
		}

		public void SetPointX(int index, double x) { SetPoint(index, x, GetPointY(index)); }
		public void SetPointY(int index, double y) { SetPoint(index, GetPointX(index), y); }

		public void AddPoint(double x, double y)
		{
			mPointsX.Add(x); mPointsY.Add(y);
			OnChanged(SfNumPoints | SfPointX | SfPointY);
		}

		public void DeletePoint(int index)
		{
			if (index < 0 || index >= mPointsX.Count) throw new ArgumentOutOfRangeException("index");
			mPointsX.RemoveAt(index); mPointsY.RemoveAt(index);
			long flags = SfNumPoints | SfPointX | SfPointY;
			if (mSelectedIndex >= mPointsX.Count) { mSelectedIndex = mPointsX.Count - 1; flags |= SfSelectedIndex; }
			OnChanged(flags);
		}

		/// <summary>Fits the plane to inputImage (a range image) in region (the whole image where it is null; the Area method only).</summary>
		public Cog3DRangeImagePlaneEstimatorResult Execute(ICogImage inputImage, ICogRegion region)
		{
			if (inputImage == null) throw new ArgumentNullException("inputImage");
			CogImage16Range rangeImage = inputImage as CogImage16Range;
			if (rangeImage == null) throw new ArgumentException("The plane estimator needs a range image.", "inputImage");
			if (!rangeImage.Allocated) throw new ArgumentException("The range image is not allocated.", "inputImage");
			DateTime start = DateTime.UtcNow;
			ICog3DTransform selectedFromPixel = rangeImage.GetTransform3D(".", "#");
			List<Cog3DVect3> points = new List<Cog3DVect3>();
			if (mFitMethod == Cog3DRangeImagePlaneEstimatorFitMethodConstants.Points)
			{
				ICogTransform2D pixelFromSelected = rangeImage.GetTransform("#", ".");
				for (int i = 0; i < mPointsX.Count; i++)
				{
					double px, py, z;
					pixelFromSelected.MapPoint(mPointsX[i], mPointsY[i], out px, out py);
					if (LookUpZ(rangeImage, px, py, out z))
						points.Add(selectedFromPixel.MapPoint(new Cog3DVect3(px, py, z)));
				}
			}
			else
			{
				if (region != null && mRegionMode == CogRegionModeConstants.PixelAlignedBoundingBox)
				{
					CogRectangle box = region.Map(rangeImage.GetTransform("#", region.SelectedSpaceName), CogCopyShapeConstants.GeometryOnly).EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
					box.SetXYWidthHeight(Math.Floor(box.X), Math.Floor(box.Y), Math.Ceiling(box.X + box.Width) - Math.Floor(box.X), Math.Ceiling(box.Y + box.Height) - Math.Floor(box.Y));
					box.SelectedSpaceName = "#";
					region = box;
				}
				Cog3DRangeImageHeightMeasurement.Measure(rangeImage, region, new Cog3DPlane(), Cog3DPlaneSideConstants.IncreasingPlaneNormal,
					mInputImageMask, mInputImageMaskOffsetX, mInputImageMaskOffsetY, false, h => true, points);
			}
			Cog3DVect3 pixelZ = selectedFromPixel.MapPoint(new Cog3DVect3(0, 0, 1)) - selectedFromPixel.MapPoint(new Cog3DVect3(0, 0, 0));
			CheckTimeout(start);
			if (mRobustFitParameters != null && mRobustFitParameters.RobustFitTechnique == Cog3DRobustFitTechniqueConstants.AdaptiveRANSAC)
				points = RansacInliers(points, start);
			double rms;
			Cog3DPlane plane = FitPlane(points, pixelZ * (mPlaneDirection == Cog3DRangeImagePlaneEstimatorPlaneDirectionConstants.NegativePixelSpaceZ ? -1.0 : 1.0), out rms);
			return new Cog3DRangeImagePlaneEstimatorResult(plane, points.Count, rms);
		}

		private void CheckTimeout(DateTime start)
		{
			if (mTimeoutEnabled && (DateTime.UtcNow - start).TotalMilliseconds > mTimeout)
				throw new Cognex.VisionPro.Exceptions.CogTimeoutExpiredException("The plane estimator took longer than its timeout.");
		}

		/// <summary>
		/// Adaptive RANSAC: planes through three points drawn at random (a fixed seed, so runs repeat); the one with the
		/// most points within DistanceThreshold wins. The number of draws is the one that reaches Assurance for the
		/// worst-case share of outliers, lowered as better planes show a smaller share; the fit is then made over the
		/// winner's inliers (over all points where no plane has three).
		/// </summary>
		private List<Cog3DVect3> RansacInliers(List<Cog3DVect3> points, DateTime start)
		{
			if (points.Count < 3) return points;
			Cog3DRobustFitParameters p = mRobustFitParameters;
			double trials = DrawsNeeded(1 - p.WorstCaseProportionOutliers, p.Assurance);
			Random random = new Random(0);
			List<Cog3DVect3> best = null;
			for (int t = 0; t < trials; t++)
			{
				CheckTimeout(start);
				int i = random.Next(points.Count), j = random.Next(points.Count - 1), k = random.Next(points.Count - 2);
				if (j >= i) j++;
				if (k >= Math.Min(i, j)) k++;
				if (k >= Math.Max(i, j)) k++;
				Cog3DVect3 a = points[i], u = points[j] - a, v = points[k] - a;
				Cog3DVect3 n = new Cog3DVect3(u.Y * v.Z - u.Z * v.Y, u.Z * v.X - u.X * v.Z, u.X * v.Y - u.Y * v.X);
				double length = Math.Sqrt(n.X * n.X + n.Y * n.Y + n.Z * n.Z);
				if (length == 0) continue;
				List<Cog3DVect3> inliers = new List<Cog3DVect3>();
				foreach (Cog3DVect3 q in points)
					if (Math.Abs(n.X * (q.X - a.X) + n.Y * (q.Y - a.Y) + n.Z * (q.Z - a.Z)) / length <= p.DistanceThreshold) inliers.Add(q);
				if (best != null && inliers.Count <= best.Count) continue;
				best = inliers;
				trials = Math.Min(trials, DrawsNeeded((double)best.Count / points.Count, p.Assurance));
			}
			return best != null && best.Count >= 3 ? best : points;
		}

		/// <summary>The draws of three points that find one of inliers only with the given assurance (1 where all are inliers).</summary>
		private static double DrawsNeeded(double inlierShare, double assurance)
		{
			double allInliers = Math.Pow(inlierShare, 3);
			if (allInliers >= 1) return 1;
			if (allInliers <= 0) return 100000;
			return Math.Min(100000, Math.Ceiling(Math.Log(1 - assurance) / Math.Log(1 - allInliers)));
		}

		/// <summary>The height at the pixel of (px, py), by the Z lookup method; false where no pixel there is visible.</summary>
		private bool LookUpZ(CogImage16Range image, double px, double py, out double z)
		{
			int w = mZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.SinglePixel ? 1 : mNeighborhoodSizeXInPixels;
			int h = mZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.SinglePixel ? 1 : mNeighborhoodSizeYInPixels;
			int x0 = (int)Math.Floor(px - (w - 1) / 2.0), y0 = (int)Math.Floor(py - (h - 1) / 2.0);
			List<double> values = new List<double>();
			for (int y = Math.Max(0, y0); y < Math.Min(image.Height, y0 + h); y++)
				for (int x = Math.Max(0, x0); x < Math.Min(image.Width, x0 + w); x++)
				{
					bool visible;
					ushort value = image.GetPixel(x, y, out visible);
					if (visible) values.Add(value);
				}
			z = 0;
			if (values.Count == 0) return false;
			values.Sort();
			if (mZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.NeighborhoodMedian)
				z = values.Count % 2 == 1 ? values[values.Count / 2] : (values[values.Count / 2 - 1] + values[values.Count / 2]) / 2;
			else
			{
				foreach (double v in values) z += v;
				z /= values.Count;
			}
			return true;
		}

		/// <summary>
		/// The least-squares plane of the points (the one that makes the sum of their squared distances least): through
		/// their centroid, its normal the eigenvector of the least eigenvalue of their scatter matrix, turned to side;
		/// rms is the root of the mean squared distance.
		/// </summary>
		internal static Cog3DPlane FitPlane(IList<Cog3DVect3> points, Cog3DVect3 side, out double rms)
		{
			if (points.Count < 3) throw new Cog3DException("At least three points are needed to estimate a plane.");
			double cx = 0, cy = 0, cz = 0;
			foreach (Cog3DVect3 p in points) { cx += p.X; cy += p.Y; cz += p.Z; }
			cx /= points.Count; cy /= points.Count; cz /= points.Count;
			double[,] a = new double[3, 3];
			foreach (Cog3DVect3 p in points)
			{
				double[] d = { p.X - cx, p.Y - cy, p.Z - cz };
				for (int i = 0; i < 3; i++)
					for (int j = 0; j < 3; j++)
						a[i, j] += d[i] * d[j];
			}
			double[,] v = { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
			// Jacobi rotations zero the off-diagonal elements; v gathers the rotations (its columns are the eigenvectors).
			for (int sweep = 0; sweep < 50; sweep++)
			{
				double off = Math.Abs(a[0, 1]) + Math.Abs(a[0, 2]) + Math.Abs(a[1, 2]);
				if (off <= 1e-15 * (Math.Abs(a[0, 0]) + Math.Abs(a[1, 1]) + Math.Abs(a[2, 2])) || off == 0) break;
				for (int p = 0; p < 2; p++)
					for (int q = p + 1; q < 3; q++)
					{
						if (a[p, q] == 0) continue;
						double theta = (a[q, q] - a[p, p]) / (2 * a[p, q]);
						double t = Math.Sign(theta == 0 ? 1 : theta) / (Math.Abs(theta) + Math.Sqrt(theta * theta + 1));
						double c = 1 / Math.Sqrt(t * t + 1), s = t * c;
						for (int k = 0; k < 3; k++)
						{
							double akp = a[k, p], akq = a[k, q];
							a[k, p] = c * akp - s * akq; a[k, q] = s * akp + c * akq;
						}
						for (int k = 0; k < 3; k++)
						{
							double apk = a[p, k], aqk = a[q, k];
							a[p, k] = c * apk - s * aqk; a[q, k] = s * apk + c * aqk;
						}
						for (int k = 0; k < 3; k++)
						{
							double vkp = v[k, p], vkq = v[k, q];
							v[k, p] = c * vkp - s * vkq; v[k, q] = s * vkp + c * vkq;
						}
					}
			}
			int least = 0;
			for (int i = 1; i < 3; i++) if (a[i, i] < a[least, least]) least = i;
			Cog3DVect3 normal = new Cog3DVect3(v[0, least], v[1, least], v[2, least]);
			if (normal.X * side.X + normal.Y * side.Y + normal.Z * side.Z < 0) normal = normal * -1.0;
			Cog3DPlane plane = new Cog3DPlane(new Cog3DVect3(cx, cy, cz), normal);
			double sumSq = 0;
			foreach (Cog3DVect3 p in points)
			{
				double dist = plane.Normal.X * p.X + plane.Normal.Y * p.Y + plane.Normal.Z * p.Z - plane.Offset;
				sumSq += dist * dist;
			}
			rms = Math.Sqrt(sumSq / points.Count);
			return plane;
		}
	}

	public partial class Cog3DRangeImagePlaneEstimatorResult
	{
		/// <summary>The result of a fit: the plane, the number of points it was fitted to and their RMS distance from it.</summary>
		internal Cog3DRangeImagePlaneEstimatorResult(Cog3DPlane plane, int numPointsUsed, double residualsRMS)
		{
			m3DPlane = plane;
			mNumInliers = numPointsUsed;
			mResidualsRMS = residualsRMS;
			mTilt = new CogRadian(plane.GetTilt());
			mRotation = new CogRadian(plane.GetRotation());
			mNormal = plane.Normal;
			mOffset = plane.Offset;
		}
	}
}
