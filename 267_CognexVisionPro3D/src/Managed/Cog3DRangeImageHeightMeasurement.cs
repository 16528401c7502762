// The height measurement of a range image region against a plane, which the engine halves of the height and
// volume calculators did and no part holds: the calculators' Execute over a plane, and the filling of their
// results and pixel counts (their SetFromCVT) from the measurement. Each visible pixel of the region that the
// calculator's mask does not cover (non-zero mask pixels are left out, as the volume calculator describes its
// mask) is taken from the image's pixel space ("#": x, y, the stored height) into its selected 3D space ("."),
// and its height is its signed distance from the plane, positive on the calculator's PlaneSide.
using System;
using System.Collections.Generic;
using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
	/// <summary>The heights and pixel counts of one run of a height or volume calculator.</summary>
	internal class Cog3DRangeImageHeightMeasurement
	{
		/// <summary>The number of histogram bins (between the least and the greatest height).</summary>
		internal const int HistogramBins = 256;

		internal int NumRegionBoundingBoxPixels;
		internal int NumCarePixels;
		internal int NumVisibleCarePixels;
		internal int NumUsedPixels;
		internal double[] Heights;
		/// <summary>The area, on the plane, that one pixel covers.</summary>
		internal double PixelArea;
		internal CogImage8Grey UsedPixelsImage;
		internal int UsedPixelsImageX;
		internal int UsedPixelsImageY;
		internal double LowTailFrac;
		internal double HighTailFrac;
		internal double StdDevMult;
		internal bool IncludeHistogram;

		/// <summary>
		/// Measures the heights of rangeImage's pixels inside region (the whole image where it is null) and
		/// outside mask, against plane (in the image's selected 3D space); a visible pixel is used where use
		/// accepts its height; the used pixels' points are added to usedPoints where it is given (the plane estimator).
		/// </summary>
		internal static Cog3DRangeImageHeightMeasurement Measure(CogImage16Range rangeImage, ICogRegion region, Cog3DPlane plane,
			Cog3DPlaneSideConstants planeSide, CogImage8Grey mask, int maskOffsetX, int maskOffsetY, bool computeDiagImage,
			Func<double, bool> use, List<Cog3DVect3> usedPoints = null)
		{
			if (rangeImage == null) throw new ArgumentNullException("rangeImage");
			if (plane == null) throw new ArgumentNullException("plane");
			if (!rangeImage.Allocated) throw new ArgumentException("The range image is not allocated.", "rangeImage");

			int x0 = 0, y0 = 0, x1 = rangeImage.Width, y1 = rangeImage.Height;
			ICogShape pixelRegion = null;
			if (region != null)
			{
				pixelRegion = region.Map(rangeImage.GetTransform("#", region.SelectedSpaceName), CogCopyShapeConstants.GeometryOnly);
				CogRectangle box = pixelRegion.EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
				x0 = Math.Max(x0, (int)Math.Floor(box.X));
				y0 = Math.Max(y0, (int)Math.Floor(box.Y));
				x1 = Math.Min(x1, (int)Math.Ceiling(box.X + box.Width));
				y1 = Math.Min(y1, (int)Math.Ceiling(box.Y + box.Height));
			}
			Cog3DRangeImageHeightMeasurement m = new Cog3DRangeImageHeightMeasurement();
			int width = Math.Max(0, x1 - x0), height = Math.Max(0, y1 - y0);
			m.NumRegionBoundingBoxPixels = width * height;
			m.UsedPixelsImageX = x0;
			m.UsedPixelsImageY = y0;
			if (computeDiagImage && width > 0 && height > 0)
				m.UsedPixelsImage = new CogImage8Grey(width, height);

			ICog3DTransform selectedFromPixel = rangeImage.GetTransform3D(".", "#");
			Cog3DVect3 n = plane.Normal;
			Cog3DVect3 origin = selectedFromPixel.MapPoint(new Cog3DVect3(0, 0, 0));
			Cog3DVect3 a = selectedFromPixel.MapPoint(new Cog3DVect3(1, 0, 0)) - origin;
			Cog3DVect3 b = selectedFromPixel.MapPoint(new Cog3DVect3(0, 1, 0)) - origin;
			m.PixelArea = Math.Abs(n.X * (a.Y * b.Z - a.Z * b.Y) + n.Y * (a.Z * b.X - a.X * b.Z) + n.Z * (a.X * b.Y - a.Y * b.X));
			double sign = planeSide == Cog3DPlaneSideConstants.DecreasingPlaneNormal ? -1.0 : 1.0;
			List<double> heights = new List<double>();
			for (int y = y0; y < y1; y++)
			{
				for (int x = x0; x < x1; x++)
				{
					if (pixelRegion != null && pixelRegion.DistanceToPoint(x + 0.5, y + 0.5) > 0)
						continue;
					if (mask != null)
					{
						int mx = x - maskOffsetX, my = y - maskOffsetY;
						if (mx >= 0 && my >= 0 && mx < mask.Width && my < mask.Height && mask.GetPixel(mx, my) != 0)
							continue;
					}
					m.NumCarePixels++;
					bool visible;
					ushort value = rangeImage.GetPixel(x, y, out visible);
					if (!visible)
						continue;
					m.NumVisibleCarePixels++;
					Cog3DVect3 p = selectedFromPixel.MapPoint(new Cog3DVect3(x, y, value));
					double h = sign * (n.X * p.X + n.Y * p.Y + n.Z * p.Z - plane.Offset);
					if (!use(h))
						continue;
					m.NumUsedPixels++;
					heights.Add(h);
					if (usedPoints != null)
						usedPoints.Add(p);
					if (m.UsedPixelsImage != null)
						m.UsedPixelsImage.SetPixel(x - x0, y - y0, 255);
				}
			}
			m.Heights = heights.ToArray();
			Array.Sort(m.Heights);
			return m;
		}

		/// <summary>The height below which the fraction frac of the sorted heights lie.</summary>
		internal double Quantile(double frac)
		{
			int i = (int)Math.Floor(frac * (Heights.Length - 1) + 0.5);
			return Heights[Math.Max(0, Math.Min(Heights.Length - 1, i))];
		}
	}

	public partial class Cog3DRangeImageHeightCalculator
	{
		/// <summary>
		/// The height statistics of rangeImage's pixels inside region (the whole image where it is null)
		/// against plane, a plane in the image's selected 3D space.
		/// </summary>
		public Cog3DRangeImageHeightCalculatorResult Execute(CogImage16Range rangeImage, ICogRegion region, Cog3DPlane plane)
		{
			Cog3DRangeImageHeightMeasurement m = Cog3DRangeImageHeightMeasurement.Measure(rangeImage, region, plane, mPlaneSide,
				mInputImageMask, mInputImageMaskOffsetX, mInputImageMaskOffsetY, mComputePixelCountsDiagImage,
				h => !mHeightRangeFilterEnabled || ((h >= mHeightRangeFilterLow && h <= mHeightRangeFilterHigh)
					== (mHeightRangeFilterMode == Cog3DHeightRangeFilterModeConstants.IncludeValuesInRange)));
			if (m.NumUsedPixels == 0)
				throw new Cog3DException("No pixel of the range image was used to compute heights.");
			m.LowTailFrac = mLowTailFrac;
			m.HighTailFrac = mHighTailFrac;
			m.StdDevMult = mStdDevMult;
			m.IncludeHistogram = mIncludeHistogramInResult;
			return new Cog3DRangeImageHeightCalculatorResult(m, m.UsedPixelsImageX, m.UsedPixelsImageY, mStdDevMult, rangeImage);
		}
	}

	public partial class Cog3DRangeImageHeightCalculatorResult
	{
		/// <summary>Fills the statistics, histogram, pixel counts and used-pixels image from m.</summary>
		private void SetFromCVT(Cog3DRangeImageHeightMeasurement m, CogImage16Range inputImage)
		{
			double[] h = m.Heights;
			double sum = 0, sumSq = 0;
			foreach (double v in h) { sum += v; sumSq += v * v; }
			mMean = sum / h.Length;
			double variance = Math.Max(0.0, sumSq / h.Length - mMean * mMean);
			mMinimum = h[0];
			mMaximum = h[h.Length - 1];
			mMedian = h.Length % 2 == 1 ? h[h.Length / 2] : (h[h.Length / 2 - 1] + h[h.Length / 2]) / 2;
			mLowTail = m.Quantile(m.LowTailFrac);
			mHighTail = m.Quantile(1.0 - m.HighTailFrac);
			mMeanPlusStdDevMult = mMean + m.StdDevMult * Math.Sqrt(variance);
			if (m.IncludeHistogram)
			{
				int bins = Cog3DRangeImageHeightMeasurement.HistogramBins;
				mHistogramHeightFromBinOffset = mMinimum;
				mHistogramHeightFromBinScale = mMaximum > mMinimum ? (mMaximum - mMinimum) / (bins - 1) : 1.0;
				mHistogram = new int[bins];
				foreach (double v in h)
					mHistogram[(int)((v - mHistogramHeightFromBinOffset) / mHistogramHeightFromBinScale + 0.5)]++;
			}
			mPixelCounts = new Cog3DRangeImagePixelCounts(m);
			mPixelCountsDiagImage = m.UsedPixelsImage;
		}
	}

	public partial class Cog3DRangeImageVolumeCalculator
	{
		/// <summary>
		/// The volume between plane (in the image's selected 3D space) and rangeImage's pixels inside region
		/// (the whole image where it is null) on the PlaneSide of it, leaving out heights below MinimumHeightThreshold.
		/// </summary>
		public Cog3DRangeImageVolumeCalculatorResult Execute(CogImage16Range rangeImage, ICogRegion region, Cog3DPlane plane)
		{
			Cog3DRangeImageHeightMeasurement m = Cog3DRangeImageHeightMeasurement.Measure(rangeImage, region, plane, mPlaneSide,
				mInputImageMask, mInputImageMaskOffsetX, mInputImageMaskOffsetY, mComputePixelCountsDiagImage,
				h => h > 0 && h >= mMinimumHeightThreshold);
			return new Cog3DRangeImageVolumeCalculatorResult(m, m.UsedPixelsImageX, m.UsedPixelsImageY, rangeImage);
		}
	}

	public partial class Cog3DRangeImageVolumeCalculatorResult
	{
		/// <summary>Fills the volume (each used pixel's height times the area it covers), the pixel counts and image from m.</summary>
		private void SetFromCVT(Cog3DRangeImageHeightMeasurement m, CogImage16Range inputImage)
		{
			double sum = 0;
			foreach (double v in m.Heights) sum += v;
			mVolume = sum * m.PixelArea;
			mPixelCounts = new Cog3DRangeImagePixelCounts(m);
			mPixelCountsDiagImage = m.UsedPixelsImage;
		}
	}

	public partial class Cog3DRangeImagePixelCounts
	{
		private void SetFromCVT(Cog3DRangeImageHeightMeasurement m)
		{
			mNumRegionBoundingBoxPixels = m.NumRegionBoundingBoxPixels;
			mNumCarePixels = m.NumCarePixels;
			mNumVisibleCarePixels = m.NumVisibleCarePixels;
			mNumUsedPixels = m.NumUsedPixels;
		}
	}

	/// <summary>The code-analysis suppression texts the volume calculator's members name (no part held them).</summary>
	internal static class CogVproSuppressMessage
	{
		internal const string Microsoft_Design = "Microsoft.Design";
		internal const string Microsoft_Design_0 = "";
		internal const string Microsoft_Design_1 = "";
		internal const string Microsoft_Design_Justification_0 = "";
		internal const string Microsoft_Design_Justification_1 = "";
	}
}
