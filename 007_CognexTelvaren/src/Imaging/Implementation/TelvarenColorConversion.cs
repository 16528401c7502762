using System;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Imaging.Implementation
{
	/// <summary>
	/// Contains methods to convert pixel formats.  The implementation
	/// is a combination of table lookup and bit shifting for maximum
	/// performance.
	/// </summary>

	[Serializable()]
	unsafe public static class TelvarenColorConversion
	{
		/// <summary>
		/// Builds every lookup table once. The values come from GDI's own conversion, so results
		/// match what the platform's drawing produces.
		/// </summary>
		static unsafe TelvarenColorConversion()
		{
			__c8to5 = (byte*)Marshal.AllocCoTaskMem(256).ToPointer();
			__c8to6 = (byte*)Marshal.AllocCoTaskMem(256).ToPointer();
			__c5to8 = (byte*)Marshal.AllocCoTaskMem(32).ToPointer();
			__c6to8 = (byte*)Marshal.AllocCoTaskMem(64).ToPointer();
			__c8to565 = (short*)Marshal.AllocCoTaskMem(256 * 2).ToPointer();
			// One gray byte for each of the 65536 possible 16-bit 5-6-5 values.
			__c565to8 = (byte*)Marshal.AllocCoTaskMem(256 * 256).ToPointer();

			TelvarenNativeMethods.BITMAPINFO bitmapInfo = new TelvarenNativeMethods.BITMAPINFO(new TelvarenVector2F(1F, 1F), TelvarenPixelFormat.Format16bppRgb565, null);
			IntPtr bits = IntPtr.Zero;
			IntPtr hBitmap = TelvarenNativeMethods.CreateDIBSection(IntPtr.Zero, ref bitmapInfo,
				0, out bits, IntPtr.Zero, 0);
			if (hBitmap == IntPtr.Zero)
				throw new InvalidOperationException("Unable to create a bitmap for TelvarenPixelConverter initialization");

			IntPtr hDC = TelvarenNativeMethods.CreateCompatibleDC(IntPtr.Zero);
			// Selecting the bitmap into the DC makes SetPixel and GetPixel act on its single
			// pixel, which bits points to.
			TelvarenNativeMethods.SelectObject(hDC, hBitmap);

			//Start with 8->X
			ushort* bmPtr = (ushort*)bits.ToPointer();
			for (ushort temp = 0; temp < 256; temp++)
			{
				// Puts the same level in all three channels, e.g. 0x80 gives 0x808080.
				int val = (int)temp | ((int)temp << 8) | ((int)temp << 16);
				TelvarenNativeMethods.SetPixel(hDC, 0, 0, val);
				// Reads back what GDI stored: the low 5 bits and the 6 bits at 5..10.
				__c8to5[temp] = (byte)(*bmPtr & 0x001F);
				__c8to6[temp] = (byte)((*bmPtr & 0x07E0) >> 5);
			}

			for (ushort temp = 0; temp < 32; temp++)
			{
				*bmPtr = (ushort)temp;
				// Writing the raw field and reading it back with GetPixel gives GDI's 8-bit
				// expansion. Byte 2 of a COLORREF is blue, which matches the low 5-bit field
				// written above.
				int val = TelvarenNativeMethods.GetPixel(hDC, 0, 0);
				__c5to8[temp] = (byte)((val & 0x00FF0000) >> 16);
			}

			for (ushort temp = 0; temp < 64; temp++)
			{
				*bmPtr = (ushort)(temp << 5);
				int val = TelvarenNativeMethods.GetPixel(hDC, 0, 0);
				__c6to8[temp] = (byte)((val & 0x0000FF00) >> 8);
			}

			//We are done with GDI by now
			TelvarenNativeMethods.DeleteDC(hDC);
			// The DC is deleted first, so the bitmap is no longer selected into it when it is
			// deleted.
			TelvarenNativeMethods.DeleteBitmap(hBitmap);

			// The counter is a byte, so the loop runs down from 255 to 1 rather than up to 256.
			// Entry 0 is set after the loop.
			for (byte temp = 0xFF; temp > 0; temp--)
			{
				byte i1 = __c8to5[temp];
				byte i2 = __c8to5[temp];
				byte i3 = __c8to5[temp];
				byte i4 = (byte)((i3 << 1) | ((i3 & 0x10) >> 4));
				__c8to565[temp] = (short)((i1 << 11) | (i4 << 5) | i2);
			}
			__c8to565[0] = 0x0000;

			// An int counter, because a short counter could not reach 0x10000. The (short) cast
			// turns values above 0x7FFF negative, and the converter reads them back as ushort.
			for (int i = 0; i < 0x10000; i++)
			{
				TelvarenColor co = new TelvarenColor(Rgb565ToRgb888((short)i));
				__c565to8[i] = co.Brightness;
			}
		}

		static readonly unsafe byte* __c8to5;
		static readonly unsafe byte* __c8to6;
		static readonly unsafe byte* __c5to8;
		static readonly unsafe byte* __c6to8;
		static readonly unsafe short* __c8to565;
		static readonly unsafe byte* __c565to8;

		internal unsafe static short* GrayscaleTo565Table { get { return __c8to565; } }

		public static unsafe short Rgb888ToRgb565(int rgb888)
		{
			// Byte 3 (alpha) is ignored. 0xFF8040 gives r 0xFF, g 0x80, b 0x40.
			byte r = (byte)(rgb888 >> 16);
			byte g = (byte)(rgb888 >> 8);
			byte b = (byte)(rgb888);

			byte val5 = __c8to5[r];
			byte val6 = __c8to6[g];
			byte val5b = __c8to5[b];

			short ret = (short)((val5 << 11) | (val6 << 5) | val5b);
			return ret;
		}

		public static unsafe byte Rgb565ToGray8(short rgb565)
		{
			// The ushort cast maps negative inputs to indexes 0x8000..0xFFFF instead of before the
			// table.
			return __c565to8[(ushort)rgb565];
		}

		public static unsafe int Rgb565ToRgb888(short rgb565)
		{
			// Casting to ushort before the shift stops sign extension. 0xF800 gives 31, which
			// stays inside the 32-entry table.
			byte c5 = (byte)((ushort)rgb565 >> 11);
			byte c6 = (byte)((rgb565 & 0x07E0) >> 5);
			byte c5b = (byte)(rgb565 & 0x001F);

			byte r = __c5to8[c5];
			byte g = __c6to8[c6];
			byte b = __c5to8[c5b];

			int ret = (r << 16) | (g << 8) | b;
			return ret;
		}

		public static unsafe short Gs8ToRgb565(byte gs8)
		{
			return __c8to565[gs8];
		}

		/// <summary>
		/// Convert a System.Drawing.Color value to a GDI value.
		/// </summary>
		/// <param name="color">The color to convert.</param>
		/// <returns>The GDI value of the color.</returns>
		public static int ColorToGdi(System.Drawing.Color color)
		{
			return ArgbToGdi(color.ToArgb());
		}

		/// <summary>
		/// Convert a GDI value to a System.Drawing.Color value.
		/// </summary>
		/// <param name="value">The GDI value.</param>
		/// <returns>The System.Drawing.Color corresponding to the GDI value,
		/// with an alpha byte of 255.</returns>
		public static System.Drawing.Color GdiToColor(int value)
		{
			return System.Drawing.Color.FromArgb(GdiToArgb(value));
		}

		/// <summary>
		/// Convert a GDI color to an ARGB color.
		/// </summary>
		/// <param name="value">The GDI color value.</param>
		/// <returns>The ARGB equivalent of the GDI value.</returns>
		public static int GdiToArgb(int value)
		{
			// Swaps bytes 0 and 2 and forces alpha to 255. GDI 0x00FF0000 becomes 0xFF0000FF.
			return unchecked((int)0xFF000000) |
				((value & 0x000000FF) << 16) |
				(value & 0x0000FF00) |
				((value & 0x00FF0000) >> 16);
		}

		/// <summary>
		/// Convert an ARGB color to a GDI color.
		/// </summary>
		/// <param name="value">The ARGB color value.</param>
		/// <returns>The GDI color value of the ARGB color.</returns>
		public static int ArgbToGdi(int value)
		{
			// Swaps bytes 0 and 2 and drops alpha. 0xFF123456 becomes 0x00563412.
			return ((value & 0x000000FF) << 16) |
				(value & 0x0000FF00) |
				((value & 0x00FF0000) >> 16);
		}
	}
}
