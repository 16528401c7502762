/*
 * Reads per-column peak records packed into the bottom two rows of a 16-bit-per-pixel image. It
 * returns one entry per column, with null where a column has no peak.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Cognex.Tuna.Common
{
	public static class DecodePeakFunctions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<PeakInfo> DecodeEmbeddedPeak(BitmapSource raw)
		{
			int pixelWidth = raw.PixelWidth;
			int num = pixelWidth * 2;
			byte[] array = new byte[num * 2];
			// The two rows are copied into one buffer and read as a single stream of 4 bytes per
			// column, so a column's record may sit in either row.
			raw.CopyPixels(new Int32Rect(0, raw.PixelHeight - 2, pixelWidth, 2), array, num, 0);
			List<PeakInfo> list = new List<PeakInfo>();
			for (int i = 0; i < pixelWidth; i++)
			{
				byte b = array[i * 4];
				byte b2 = array[i * 4 + 1];
				// Bytes 0 and 1 form a little-endian row value in sixteenths of a pixel: 0x20,
				// 0x03 gives 800 / 16 = 50.0.
				float num2 = (float)(b + b2 * 256) / 16f;
				byte b3 = array[i * 4 + 2];
				b2 = array[i * 4 + 3];
				// Bit 2 of byte 3 is the flag, and bits 0 and 1 are the top bits of a 10-bit
				// intensity. For byte 3 = 5, the flag is set and the intensity is byte 2 + 256.
				bool flag = (b2 & 4) != 0;
				b2 = (byte)(b2 & 3);
				int num3 = b3 + b2 * 256;
				if (num3 == 0)
				{
					// A zero intensity adds null instead of skipping the column, so the list index
					// stays equal to the column index.
					list.Add(null);
				}
				else
				{
					list.Add(new PeakInfo(i, num2, num3, flag));
				}
			}
			return list;
		}
	}
}
