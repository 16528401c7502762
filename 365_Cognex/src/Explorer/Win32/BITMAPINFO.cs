/*
 * Lays out the Win32 bitmap header fields in declared order, followed by one int colors field, so
 * the struct can be passed to native calls.
 */
using System.Security;
using System.Runtime.InteropServices;

namespace Cognex.Explorer.Win32
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct BITMAPINFO
	{
		public int biSize;
		public int biWidth;
		public int biHeight;
		public short biPlanes;
		public short biBitCount;
		public int biCompression;
		public int biSizeImage;
		public int biXPelsPerMeter;
		public int biYPelsPerMeter;
		public int biClrUsed;
		public int biClrImportant;
		public int colors;
	}
}
