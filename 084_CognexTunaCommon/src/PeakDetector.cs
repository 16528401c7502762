/*
 * Turns a 16-bit-per-pixel image into a profile with one point per column. GetProfileFrom2DImage
 * picks a path by image height. For two specific heights it reads peaks embedded in the image
 * through DecodePeakFunctions. Otherwise DetectPeak finds the brightest row in each column, and
 * GetSaturationInfo grades its intensity against a threshold.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;

namespace Cognex.Tuna.Common
{
	public class PeakDetector
	{
		private static readonly float _dummySubpixel;

		public static float DummySubpixel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _dummySubpixel;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<PeakInfo> DetectPeak(BitmapSource raw)
		{
			int pixelWidth = raw.PixelWidth;
			int pixelHeight = raw.PixelHeight;
			int num = pixelWidth * 2;
			// The buffer assumes 2 bytes per pixel, stored row after row, and the loop below
			// indexes it that way.
			byte[] array = new byte[num * pixelHeight];
			raw.CopyPixels(array, num, 0);
			List<PeakInfo> list = new List<PeakInfo>();
			for (int i = 0; i < pixelWidth; i++)
			{
				int num2 = 0;
				int num3 = 0;
				// The last two rows are left out of the scan. The strict > keeps the first row on
				// ties, and an all-zero column yields row 0 with intensity 0.
				for (int j = 0; j < pixelHeight - 2; j++)
				{
					byte b = array[j * pixelWidth * 2 + i * 2];
					byte b2 = array[j * pixelWidth * 2 + i * 2 + 1];
					int num4 = b + b2 * 256;
					if (num4 > num2)
					{
						num2 = num4;
						num3 = j;
					}
				}
				// DummySubpixel (0.25) is added to the row, so a peak at row 12 reports 12.25; the
				// flag is set only when the maximum is exactly 255.
				list.Add(new PeakInfo(i, num3 + DummySubpixel, num2, num2 == 255));
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ProfileModel GetProfileFrom2DImage(BitmapSource raw, int thr, double xRes, double yRes)
		{
			List<ProfilePoint> list2 = new List<ProfilePoint>();
			// Decoded points keep the raw column and row with SatInfo 1 and ignore thr, xRes and
			// yRes. Columns without a peak become an all-zero point, which IsValid treats as
			// invalid.
			if (raw.PixelHeight == 726 || raw.PixelHeight == 1466)
			{
				List<PeakInfo> list = DecodePeakFunctions.DecodeEmbeddedPeak(raw);
				foreach (PeakInfo item in list)
				{
					if (item != null)
					{
						list2.Add(new ProfilePoint(item.Col, item.Row, 1, item.Intensity));
					}
					else
					{
						list2.Add(new ProfilePoint(0.0, 0.0, 0, 0));
					}
				}
				return new ProfileModel(list2);
			}
			foreach (PeakInfo item2 in DetectPeak(raw))
			{
				// Detected points are scaled by xRes and yRes, so column 10 with xRes 0.5 gives X
				// = 5.0.
				list2.Add(new ProfilePoint((item2.Col * xRes), (item2.Row * yRes), GetSaturationInfo(item2.Intensity, thr), (byte)item2.Intensity));
			}
			return new ProfileModel(list2);
		}

		/// <summary>
		/// The checks run in order. With thr 50: 40 gives 0, 55 gives 1, 100 gives 4, 250 gives 6
		/// and 255 gives 7. With thr 250, the value 255 falls below thr + 10 and gives 1, not 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetSaturationInfo(double raw, double thr)
		{
			int result;
			if (raw < thr)
			{
				result = 0;
			}
			else if (raw < thr + 10.0)
			{
				result = 1;
			}
			else if (raw >= 255.0)
			{
				result = 7;
			}
			else if (raw > 245.0)
			{
				result = 6;
			}
			else
			{
				result = 4;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PeakDetector()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static PeakDetector()
		{
			_dummySubpixel = 0.25f;
		}
	}
}
