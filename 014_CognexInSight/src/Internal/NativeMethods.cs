/*
 * Declares P/Invoke entry points into the Windows CE coredll library for GDI drawing, device
 * contexts, regions, text, windows and timing, plus GetIpAddrTable from Iphlpapi, together with
 * the structs and enums those calls marshal. A few managed wrappers sit over private imports. They
 * convert between the RECT/POINT structs and System.Drawing types, retry DIB section creation
 * under a lock, and read the IP address table into an array using two native calls. The bitmap
 * header types can write themselves to a BinaryWriter in file order, and BITMAPFILEHEADER derives
 * its offset and size fields from a BITMAPINFO. Twips-per-pixel values are read lazily from the
 * screen DC and kept in static fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;

namespace Cognex.InSight.Internal
{
	[System.Security.SuppressUnmanagedCodeSecurity]
	[ComVisible(false)]
	class NativeMethods
	{
		/// <summary>
		/// Value for the iUsage/fuColorUse argument of the DIB calls below; BI_RGB and BI_BITFIELDS
		/// are values for BITMAPINFOHEADER.biCompression.
		/// </summary>
		public const int DIB_RGB_COLORS = 0;
		public const int BI_RGB = 0;
		public const int BI_BITFIELDS = 3;

		#region Misc Win32 API

		#region Cursor
		[DllImport("CoreDll.dll", EntryPoint = "SetCursor")]
		public static extern IntPtr SetCursor(IntPtr hCursor);
		#endregion

		#region struct POINT
		[ComVisible(false)]
		public struct POINT
		{
			/// <summary>
			/// Two sequential ints, the same layout as System.Drawing.Point, so the two convert
			/// field for field in either direction.
			/// </summary>
			public int x;
			public int y;

			public POINT(Point p)
			{
				x = p.X;
				y = p.Y;
			}

			public static implicit operator Point(POINT p)
			{
				return new Point(p.x, p.y);
			}
		}
		#endregion //struct POINT

		#region struct RECT
		/// <summary>
		/// Stores edges (Left, Top, Right, Bottom) rather than origin and size, matching the Win32
		/// RECT layout that the native calls fill or read.
		/// </summary>
		[ComVisible(false)]
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;

			/// <summary>
			/// Derived from the edges: RECT(10, 20, 110, 70) gives Width 100 and Height 50; an
			/// inverted rectangle gives a negative value.
			/// </summary>
			public int Width
			{
				get { return Right - Left; }
			}

			public int Height
			{
				get { return Bottom - Top; }
			}

			public RECT(int left, int top, int right, int bottom)
			{
				Left = left;
				Top = top;
				Right = right;
				Bottom = bottom;
			}

			public RECT(Rectangle rectangle)
			{
				Left = rectangle.Left;
				Top = rectangle.Top;
				Right = rectangle.Right;
				Bottom = rectangle.Bottom;
			}

			/// <summary>
			/// Prints in the same {X=,Y=,Width=,Height=} form as Rectangle, with each number
			/// formatted for the current culture.
			/// </summary>
			public override string ToString()
			{
				return "{X=" + Left.ToString(CultureInfo.CurrentCulture) +
					",Y=" + Top.ToString(CultureInfo.CurrentCulture) +
					",Width=" + Width.ToString(CultureInfo.CurrentCulture) +
					",Height=" + Height.ToString(CultureInfo.CurrentCulture) + "}";
			}

			/// <summary>
			/// Rebuilds the Rectangle from Width and Height, so the Rectangle's Right and Bottom
			/// equal this RECT's Right and Bottom.
			/// </summary>
			public static implicit operator Rectangle(RECT r)
			{
				return new Rectangle(r.Left, r.Top, r.Width, r.Height);
			}
		}
		#endregion //struct RECT

		#region GDI Object API
		[StructLayout(LayoutKind.Sequential)]
		[ComVisible(false)]
		public struct XFORM
		{
			/// <summary>
			/// Matrix.Elements returns {m11, m12, m21, m22, dx, dy}, which maps one to one onto the
			/// XFORM fields; a null matrix yields the identity transform with no translation.
			/// </summary>
			public XFORM(System.Drawing.Drawing2D.Matrix t)
			{
				if (null != t)
				{
					float[] elements = t.Elements;

					eM11 = elements[0];
					eM12 = elements[1];
					eM21 = elements[2];
					eM22 = elements[3];
					eDx = elements[4];
					eDy = elements[5];
				}
				else
				{
					eM11 = 1.0f;
					eM12 = 0.0f;
					eM21 = 0.0f;
					eM22 = 1.0f;
					eDx = 0.0f;
					eDy = 0.0f;
				}
			}

			public float eM11;
			public float eM12;
			public float eM21;
			public float eM22;
			public float eDx;
			public float eDy;
		}
		#region enum GraphicsMode
		[ComVisible(false)]
		public enum GraphicsMode
		{
			GM_COMPATIBLE = 1,
			GM_ADVANCED = 2
		}
		#endregion //enum GraphicsMode
		[DllImport("CoreDll.dll", EntryPoint = "SetWorldTransform")]
		public static extern bool SetWorldTransform(IntPtr hdc, ref XFORM lpXform);
		[DllImport("CoreDll.dll", EntryPoint = "GetWorldTransform")]
		public static extern bool GetWorldTransform(IntPtr hdc, out XFORM lpXform);
		[DllImport("CoreDll.dll", EntryPoint = "SetGraphicsMode")]
		public static extern int SetGraphicsMode(IntPtr hdc, GraphicsMode Mode);

		[DllImport("CoreDll.dll", EntryPoint = "SelectClipRgn")]
		public static extern int SelectClipRgn(IntPtr hdc, IntPtr hrgn);

		/// <summary>
		/// The returned region handles are GDI objects; they are released with DeleteObject once no
		/// longer selected or combined.
		/// </summary>
		[DllImport("CoreDll.dll", EntryPoint = "CreateRectRgn")]
		public static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

		[DllImport("CoreDll.dll", EntryPoint = "CreatePolygonRgn")]
		public static extern IntPtr CreatePolygonRgn(POINT[] lppt, int cPoints, int fnPolyFillMode);

		#region enum RGN
		[ComVisible(false)]
		public enum RGN
		{
			/// <summary>Creates the intersection of the combine and current regions.</summary>
			AND = 1,
			COPY = 5,
			/// <summary>Combines the parts of <i>hrgnSrc1</i> that are not part of <i>hrgnSrc2</i>.</summary>
			DIFF = 4,
			/// <summary>Creates the union of two combined regions.</summary>
			OR = 2,
			/// <summary>Creates the union of two combined regions except for any overlapping areas.</summary>
			XOR = 3
		}
		#endregion //enum CombineRgn
		/// <summary>
		/// hrgnDest must already be a valid region; the result of combining hrgnSrc1 and hrgnSrc2
		/// with the chosen RGN mode is written into it.
		/// </summary>
		[DllImport("CoreDll.dll", EntryPoint = "CombineRgn")]
		public static extern int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, RGN fnCombineMode);

		[DllImport("CoreDll.dll", EntryPoint = "GetRgnBox")]
		public static extern IntPtr GetRgnBox(IntPtr hrgn, out RECT lprc);
		#endregion //GDI Object API

		#region Drawing
		#region enum RasterOp
		[ComVisible(false)]
		public enum RasterOp
		{
			/// <summary>
			/// dest = 
			/// source
			/// </summary>
			SRCCOPY = 13369376,

			/// <summary>
			/// dest = 
			/// source OR dest
			/// </summary>
			SRCPAINT = 15597702,

			/// <summary>
			/// dest = 
			/// source AND dest
			/// </summary>
			SRCAND = 8913094,

			/// <summary>
			/// dest =
			/// source XOR dest
			/// </summary>
			SRCINVERT = 6684742,

			/// <summary>
			/// dest =
			/// source AND (NOT dest )
			/// </summary>
			SRCERASE = 4457256,

			/// <summary>
			/// dest =
			/// (NOT source)
			/// </summary>
			NOTSRCCOPY = 3342344,

			/// <summary>
			/// dest =
			/// (NOT source) AND (NOT dest) 
			/// </summary>
			NOTSRCERASE = 1114278,

			/// <summary>
			/// dest =
			/// (source AND pattern)
			/// </summary>
			MERGECOPY = 12583114,

			/// <summary>
			/// dest =
			/// (NOT source) OR dest 
			/// </summary>
			MERGEPAINT = 12255782,

			/// <summary>
			/// dest =
			/// pattern 
			/// </summary>
			PATCOPY = 15728673,

			/// <summary>
			/// dest =
			/// DPSnoo 
			/// </summary>
			PATPAINT = 16452105,

			/// <summary>
			/// dest =
			/// pattern XOR dest
			/// </summary>
			PATINVERT = 5898313,

			/// <summary>
			/// dest =
			/// (NOT dest) 
			/// </summary>
			DSTINVERT = 5570569,

			/// <summary>
			/// dest =
			/// BLACK 
			/// </summary>
			BLACKNESS = 66,

			/// <summary>
			/// dest =
			/// WHITE 
			/// </summary>
			WHITENESS = 16711778
		}
		#endregion
		/// <summary>
		/// lpBits points at raw pixel rows laid out as described by lpBitsInfo; the header is
		/// passed by reference, so the whole BITMAPINFO block is marshalled.
		/// </summary>
		[DllImport("CoreDll.dll", EntryPoint = "StretchDIBits")]
		public static extern int StretchDIBits(IntPtr hdc, int XDest, int YDest, int nDestWidth, int nDestHeight,
			  int XSrc, int YSrc, int nSrcWidth, int nSrcHeight, IntPtr lpBits, ref BITMAPINFO lpBitsInfo, int iUsage, RasterOp dwRop);

		[DllImport("CoreDll.dll", EntryPoint = "SetDIBits")]
		public static extern int SetDIBits(IntPtr hdc, IntPtr hbmp, int uStartScan, int cScanLines, IntPtr lpvBits, ref BITMAPINFO lpbmi, int fuColorUse);

		[DllImport("CoreDll.dll", EntryPoint = "SetDIBitsToDevice")]
		public static extern int SetDIBitsToDevice(IntPtr hdc, int XDest, int YDest, int dwWidth, int dwHeight, int XSrc, int YSrc, int uStartScan,
			  int cScanLines, IntPtr lpvBits, ref BITMAPINFO lpbmi, int fuColorUse);

		[DllImport("CoreDll.dll", EntryPoint = "SetBrushOrgEx")]
		public static extern bool SetBrushOrgEx(IntPtr hdc, int nXOrg, int nYOrg, IntPtr lpptZero);

		[DllImport("CoreDll.dll", EntryPoint = "BitBlt")]
		public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, RasterOp dwRop);

		[DllImport("CoreDll.dll", EntryPoint = "StretchBlt")]
		public static extern bool StretchBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest,
									int nHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, RasterOp dwRop);

		[DllImport("CoreDll.dll", EntryPoint = "TransparentBlt")]
		public static extern bool TransparentBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest,
									int hHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, int crTransparent);

		/// <summary>
		/// The low values select a line style, while the higher bits select end cap, join and
		/// cosmetic or geometric type; one member from each group is OR-ed together. Several
		/// members equal 0, so those defaults cannot be detected by testing bits.
		/// </summary>
		[FlagsAttribute]
		[ComVisible(false)]
		public enum PS
		{
			PS_SOLID = 0,
			PS_DASH = 1,
			PS_DOT = 2,
			PS_DASHDOT = 3,
			PS_DASHDOTDOT = 4,
			PS_NULL = 5,
			PS_INSIDEFRAME = 6,
			PS_USERSTYLE = 7,
			PS_ALTERNATE = 8,
			PS_ENDCAP_ROUND = 0,
			PS_ENDCAP_SQUARE = 0x00000100,
			PS_ENDCAP_FLAT = 0x00000200,
			PS_JOIN_ROUND = 0,
			PS_JOIN_BEVEL = 0x00001000,
			PS_JOIN_MITER = 0x00002000,
			PS_COSMETIC = 0,
			PS_GEOMETRIC = 0x00010000
		}

		/// <summary>
		/// Three ints matching the Win32 LOGBRUSH; lbColor uses the 0x00BBGGRR layout produced by
		/// ColorToGdi.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		[ComVisible(false)]
		public struct LOGBRUSH
		{
			public int lbStyle;
			public int lbColor;
			public int lbHatch;
		}

		/// <summary>
		/// lpStyle may be null when dwStyleCount is 0; a user style supplies the dash and gap
		/// lengths in that array.
		/// </summary>
		[DllImport("CoreDll.dll", EntryPoint = "ExtCreatePen")]
		public static extern IntPtr ExtCreatePen(PS dwPenStyle, int dwWidth, ref LOGBRUSH lplb, int dwStyleCount, int[] lpStyle);

		#region struct BITMAPINFOHEADER
		/// <summary>
		/// Size = 40 matches StreamedSize; the eleven fields sum to nine ints and two shorts, 36 +
		/// 4 = 40 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 40)]
		[ComVisible(false)]
		public struct BITMAPINFOHEADER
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

			public const int StreamedSize = 40;
			/// <summary>
			/// Writes the fields in declaration order, little-endian, with no padding, producing
			/// exactly StreamedSize bytes as they appear in a .bmp file.
			/// </summary>
			public void Write(BinaryWriter bw)
			{
				bw.Write(biSize);
				bw.Write(biWidth);
				bw.Write(biHeight);
				bw.Write(biPlanes);
				bw.Write(biBitCount);
				bw.Write(biCompression);
				bw.Write(biSizeImage);
				bw.Write(biXPelsPerMeter);
				bw.Write(biYPelsPerMeter);
				bw.Write(biClrUsed);
				bw.Write(biClrImportant);
			}
		}
		#endregion //struct BITMAPINFOHEADER

		#region struct BITMAPINFO
		/// <summary>
		/// bmiColors0 plus the 255 private fields after it reserve 256 four-byte colour-table
		/// entries directly after the header, so an 8-bit palette fits inline when the struct is
		/// passed by reference to the DIB calls.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 44)]
		[ComVisible(false)]
		public struct BITMAPINFO
		{
			public BITMAPINFOHEADER bmiHeader;
			public int bmiColors0;       //RGBQ colors;
			private readonly int b01;
			private readonly int b02;
			private readonly int b03;
			private readonly int b04;
			private readonly int b05;
			private readonly int b06;
			private readonly int b07;
			private readonly int b08;
			private readonly int b09;
			private readonly int b0a;
			private readonly int b0b;
			private readonly int b0c;
			private readonly int b0d;
			private readonly int b0e;
			private readonly int b0f;
			private readonly int b10;
			private readonly int b11;
			private readonly int b12;
			private readonly int b13;
			private readonly int b14;
			private readonly int b15;
			private readonly int b16;
			private readonly int b17;
			private readonly int b18;
			private readonly int b19;
			private readonly int b1a;
			private readonly int b1b;
			private readonly int b1c;
			private readonly int b1d;
			private readonly int b1e;
			private readonly int b1f;
			private readonly int b20;
			private readonly int b21;
			private readonly int b22;
			private readonly int b23;
			private readonly int b24;
			private readonly int b25;
			private readonly int b26;
			private readonly int b27;
			private readonly int b28;
			private readonly int b29;
			private readonly int b2a;
			private readonly int b2b;
			private readonly int b2c;
			private readonly int b2d;
			private readonly int b2e;
			private readonly int b2f;
			private readonly int b30;
			private readonly int b31;
			private readonly int b32;
			private readonly int b33;
			private readonly int b34;
			private readonly int b35;
			private readonly int b36;
			private readonly int b37;
			private readonly int b38;
			private readonly int b39;
			private readonly int b3a;
			private readonly int b3b;
			private readonly int b3c;
			private readonly int b3d;
			private readonly int b3e;
			private readonly int b3f;
			private readonly int b40;
			private readonly int b41;
			private readonly int b42;
			private readonly int b43;
			private readonly int b44;
			private readonly int b45;
			private readonly int b46;
			private readonly int b47;
			private readonly int b48;
			private readonly int b49;
			private readonly int b4a;
			private readonly int b4b;
			private readonly int b4c;
			private readonly int b4d;
			private readonly int b4e;
			private readonly int b4f;
			private readonly int b50;
			private readonly int b51;
			private readonly int b52;
			private readonly int b53;
			private readonly int b54;
			private readonly int b55;
			private readonly int b56;
			private readonly int b57;
			private readonly int b58;
			private readonly int b59;
			private readonly int b5a;
			private readonly int b5b;
			private readonly int b5c;
			private readonly int b5d;
			private readonly int b5e;
			private readonly int b5f;
			private readonly int b60;
			private readonly int b61;
			private readonly int b62;
			private readonly int b63;
			private readonly int b64;
			private readonly int b65;
			private readonly int b66;
			private readonly int b67;
			private readonly int b68;
			private readonly int b69;
			private readonly int b6a;
			private readonly int b6b;
			private readonly int b6c;
			private readonly int b6d;
			private readonly int b6e;
			private readonly int b6f;
			private readonly int b70;
			private readonly int b71;
			private readonly int b72;
			private readonly int b73;
			private readonly int b74;
			private readonly int b75;
			private readonly int b76;
			private readonly int b77;
			private readonly int b78;
			private readonly int b79;
			private readonly int b7a;
			private readonly int b7b;
			private readonly int b7c;
			private readonly int b7d;
			private readonly int b7e;
			private readonly int b7f;
			private readonly int b80;
			private readonly int b81;
			private readonly int b82;
			private readonly int b83;
			private readonly int b84;
			private readonly int b85;
			private readonly int b86;
			private readonly int b87;
			private readonly int b88;
			private readonly int b89;
			private readonly int b8a;
			private readonly int b8b;
			private readonly int b8c;
			private readonly int b8d;
			private readonly int b8e;
			private readonly int b8f;
			private readonly int b90;
			private readonly int b91;
			private readonly int b92;
			private readonly int b93;
			private readonly int b94;
			private readonly int b95;
			private readonly int b96;
			private readonly int b97;
			private readonly int b98;
			private readonly int b99;
			private readonly int b9a;
			private readonly int b9b;
			private readonly int b9c;
			private readonly int b9d;
			private readonly int b9e;
			private readonly int b9f;
			private readonly int ba0;
			private readonly int ba1;
			private readonly int ba2;
			private readonly int ba3;
			private readonly int ba4;
			private readonly int ba5;
			private readonly int ba6;
			private readonly int ba7;
			private readonly int ba8;
			private readonly int ba9;
			private readonly int baa;
			private readonly int bab;
			private readonly int bac;
			private readonly int bad;
			private readonly int bae;
			private readonly int baf;
			private readonly int bb0;
			private readonly int bb1;
			private readonly int bb2;
			private readonly int bb3;
			private readonly int bb4;
			private readonly int bb5;
			private readonly int bb6;
			private readonly int bb7;
			private readonly int bb8;
			private readonly int bb9;
			private readonly int bba;
			private readonly int bbb;
			private readonly int bbc;
			private readonly int bbd;
			private readonly int bbe;
			private readonly int bbf;
			private readonly int bc0;
			private readonly int bc1;
			private readonly int bc2;
			private readonly int bc3;
			private readonly int bc4;
			private readonly int bc5;
			private readonly int bc6;
			private readonly int bc7;
			private readonly int bc8;
			private readonly int bc9;
			private readonly int bca;
			private readonly int bcb;
			private readonly int bcc;
			private readonly int bcd;
			private readonly int bce;
			private readonly int bcf;
			private readonly int bd0;
			private readonly int bd1;
			private readonly int bd2;
			private readonly int bd3;
			private readonly int bd4;
			private readonly int bd5;
			private readonly int bd6;
			private readonly int bd7;
			private readonly int bd8;
			private readonly int bd9;
			private readonly int bda;
			private readonly int bdb;
			private readonly int bdc;
			private readonly int bdd;
			private readonly int bde;
			private readonly int bdf;
			private readonly int be0;
			private readonly int be1;
			private readonly int be2;
			private readonly int be3;
			private readonly int be4;
			private readonly int be5;
			private readonly int be6;
			private readonly int be7;
			private readonly int be8;
			private readonly int be9;
			private readonly int bea;
			private readonly int beb;
			private readonly int bec;
			private readonly int bed;
			private readonly int bee;
			private readonly int bef;
			private readonly int bf0;
			private readonly int bf1;
			private readonly int bf2;
			private readonly int bf3;
			private readonly int bf4;
			private readonly int bf5;
			private readonly int bf6;
			private readonly int bf7;
			private readonly int bf8;
			private readonly int bf9;
			private readonly int bfa;
			private readonly int bfb;
			private readonly int bfc;
			private readonly int bfd;
			private readonly int bfe;
			private readonly int bff;

			/// <summary>
			/// Byte length of the header plus colour table as written to a stream. With biClrUsed
			/// 256 it is 40 + 256 * 4 = 1064; with biClrUsed 0 or negative it counts one four-byte
			/// entry, 40 + 4 = 44.
			/// </summary>
			public int StreamedSize
			{
				get
				{
					if (bmiHeader.biClrUsed > 0)
					{
						return BITMAPINFOHEADER.StreamedSize +
						bmiHeader.biClrUsed * 4;
					}
					else
					{
						return BITMAPINFOHEADER.StreamedSize + 4;
					}
				}
			}
		}
		#endregion //struct BITMAPINFO

		#region struct BITMAPFILEHEADER		
		/// <summary>
		/// Declared as a class, so it is passed by reference. Write emits the 14-byte packed form
		/// rather than the padded in-memory layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		[ComVisible(false)]
		public class BITMAPFILEHEADER
		{
			private const short fBitmapFileDesignator = 0x4d42;  // "BM"

			public const int StreamedSize = 14;
			public short bfType;
			public int bfSize;
			public short bfReserved1;
			public short bfReserved2;
			public int bfOffBits;
			public BITMAPFILEHEADER()
			{
			}

			/// <summary>
			/// Fills in a file header for the bitmap described by info. bfOffBits is 14 + 40 = 54
			/// bytes plus 4 bytes per colour-table entry in biClrUsed. bfSize counts this 14-byte header,
			/// info.StreamedSize and the pixel bytes. nBytesPerPixel uses integer division, so a
			/// biBitCount below 8 gives 0 bytes per pixel.
			/// </summary>
			public BITMAPFILEHEADER(BITMAPINFO info)
			{
				bfType = fBitmapFileDesignator;
				bfReserved1 = 0;
				bfReserved2 = 0;
				bfOffBits = StreamedSize + BITMAPINFOHEADER.StreamedSize +
					(info.bmiHeader.biClrUsed > 0 ? info.bmiHeader.biClrUsed * 4 : 0);
				int nBytesPerPixel = (((int)info.bmiHeader.biBitCount) / 8);
				// Pads each row up to a multiple of 4 bytes. For biWidth 3 at 24 bits: 3 bytes per
				// pixel gives 9 bytes, (4 - 9 % 4) % 4 = 3 padding, so 12 bytes per row. A
				// biHeight of -2 then gives nDIBSize 24.
				int nDIBPadding = (4 - (info.bmiHeader.biWidth * nBytesPerPixel) % 4) % 4;
				int nWidthBytes = (nBytesPerPixel * info.bmiHeader.biWidth) + nDIBPadding;
				//Need to use abs of biHeight because top-down bitmaps have a negative height 
				int nDIBSize = Math.Abs(info.bmiHeader.biHeight) * nWidthBytes;
				// Uses info.StreamedSize, so a header with biClrUsed 0 contributes 44 bytes here
				// while bfOffBits above adds no colour-table bytes for it.
				bfSize = StreamedSize + info.StreamedSize + nDIBSize;
			}

			/// <summary>
			/// Writes 2 + 4 + 2 + 2 + 4 = 14 bytes, matching StreamedSize.
			/// </summary>
			public void Write(BinaryWriter bw)
			{
				bw.Write(bfType);
				bw.Write(bfSize);
				bw.Write(bfReserved1);
				bw.Write(bfReserved2);
				bw.Write(bfOffBits);
			}
		}
		#endregion //struct BITMAPFILEHEADER
		[DllImport("CoreDll.dll", EntryPoint = "CreateDIBSection")]
		private static extern IntPtr _CreateDIBSection(IntPtr hdc, ref BITMAPINFO pbmi, int iUsage, out IntPtr ppvBits, IntPtr hSection, int dwOffset);

		/// <summary>
		/// Calls the native CreateDIBSection up to 10 times and stops at the first non-zero handle.
		/// If every attempt fails it returns IntPtr.Zero, and ppvBits keeps whatever the last
		/// native call wrote.
		/// </summary>
		public static IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO pbmi, int iUsage, out IntPtr ppvBits, IntPtr hSection, int dwOffset)
		{
			IntPtr hbm = IntPtr.Zero;
			ppvBits = IntPtr.Zero;
			int maxTries = 10, nTries = 0;
			// Locking on the type object means every caller of this wrapper in the process waits
			// for any in-progress attempt, including its forced collections.
			lock (typeof(NativeMethods))
			{
				// in some samples the CreateDIBSection would fail because of insufficient resources so
				// we will retry for a short while to see if it will succeed after another GC sweep or
				// some other thread returns and terminates....
				for (nTries = 0; nTries < maxTries; nTries++)
				{
					hbm = _CreateDIBSection(hdc, ref pbmi, iUsage, out ppvBits, hSection, dwOffset);
					if (hbm != IntPtr.Zero)
						break;
					else
					{
						// WaitForPendingFinalizers blocks until the finalizers queued by this
						// collection have run, so any handles they release are freed before the
						// next attempt.
						GC.Collect();
						GC.WaitForPendingFinalizers();
					}
				}
			}
			return hbm;
		}

		[DllImport("CoreDll.dll", EntryPoint = "SetPixel")]
		public static extern int SetPixel(IntPtr hdc, int X, int Y, int crColor);

		[DllImport("CoreDll.dll", EntryPoint = "GetPixel")]
		public static extern int GetPixel(IntPtr hdc, int nXPos, int nYPos);
		#endregion

		#region DC - Device Context
		#region enum DeviceCapsIndex
		[ComVisible(false)]
		public enum DeviceCapsIndex
		{
			DRIVERVERSION = 0,  /* Device driver version					*/
			TECHNOLOGY = 2,  /* Device classification					*/
			HORZSIZE = 4,  /* Horizontal size in millimeters			*/
			VERTSIZE = 6,  /* Vertical size in millimeters				*/
			HORZRES = 8,  /* Horizontal width in pixels				*/
			VERTRES = 10,  /* Vertical width in pixels					*/
			BITSPIXEL = 12,  /* Number of bits per pixel					*/
			PLANES = 14,  /* Number of planes							*/
			NUMBRUSHES = 16,  /* Number of brushes the device has			*/
			NUMPENS = 18,  /* Number of pens the device has				*/
			NUMMARKERS = 20,  /* Number of markers the device has			*/
			NUMFONTS = 22,  /* Number of fonts the device has			*/
			NUMCOLORS = 24,  /* Number of colors the device supports		*/
			PDEVICESIZE = 26,  /* Size required for device descriptor		*/
			CURVECAPS = 28,  /* Curve capabilities						*/
			LINECAPS = 30,  /* Line capabilities						*/
			POLYGONALCAPS = 32,  /* Polygonal capabilities					*/
			TEXTCAPS = 34,  /* Text capabilities						*/
			CLIPCAPS = 36,  /* Clipping capabilities						*/
			RASTERCAPS = 38,  /* Bitblt capabilities						*/
			ASPECTX = 40,  /* Length of the X leg						*/
			ASPECTY = 42,  /* Length of the Y leg						*/
			ASPECTXY = 44,  /* Length of the hypotenuse					*/
			LOGPIXELSX = 88,  /* Logical pixels/inch in X					*/
			LOGPIXELSY = 90,  /* Logical pixels/inch in Y					*/
			SIZEPALETTE = 104,  /* Number of entries in physical palette		*/
			NUMRESERVED = 106,  /* Number of reserved entries in palette		*/
			COLORRES = 108,  /* Actual color resolution					*/

			/* Printing related DeviceCaps.	 These replace the appropriate	Escapes*/

			PHYSICALWIDTH = 110, /* Physical Width in device units			*/
			PHYSICALHEIGHT = 111, /* Physical Height in device units 			*/
			PHYSICALOFFSETX = 112, /* Physical Printable Area x margin 			*/
			PHYSICALOFFSETY = 113, /* Physical Printable Area y margin 			*/
			SCALINGFACTORX = 114, /* Scaling factor x 						*/
			SCALINGFACTORY = 115, /* Scaling factor y 						*/

			/* Display driver specific */
			VREFRESH = 116,  /* Current vertical refresh rate of the display device (for displays only) in Hz*/
			DESKTOPVERTRES = 117,  /* Vertical height of entire desktop in pixels*/
			DESKTOPHORZRES = 118,  /* Horizontal width of entire desktop in pixels*/
			BLTALIGNMENT = 119,  /* Preferred blt alignment					*/

			/* New CE 4.0 */

			SHADEBLENDCAPS = 120, /* Shading/blending capabilities			*/
			COLORMGMTCAPS = 121, /* Color management capabilities			*/
		}
		#endregion //enum DeviceCapsIndex

		[DllImport("CoreDll.dll", EntryPoint = "GetDeviceCaps")]
		public static extern int GetDeviceCaps(IntPtr hdc, DeviceCapsIndex nIndex);
		#endregion

		#region Compat Bitmap
		[DllImport("CoreDll.dll", EntryPoint = "CreateCompatibleBitmap")]
		public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

		[DllImport("CoreDll.dll", EntryPoint = "CreateCompatibleDC")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);
		#endregion

		#region GetDC ReleaseDC GetCursorPos
		[DllImport("CoreDll.dll", EntryPoint = "GetDC")]
		public static extern IntPtr GetDC(IntPtr hwnd);

		[DllImport("CoreDll.dll", EntryPoint = "GetCursorPos")]
		private static extern bool GetCursorPos(out POINT lpPoint);
		/// <summary>
		/// Ignores the native return value and converts the filled POINT straight to a Point.
		/// </summary>
		public static Point GetCursorPos()
		{
			POINT p; GetCursorPos(out p);
			return (Point)p;
		}

		[DllImport("CoreDll.dll", EntryPoint = "ReleaseDC")]
		public static extern bool ReleaseDC(IntPtr hwnd, IntPtr hdc);

		[DllImport("CoreDll.dll", EntryPoint = "DeleteDC")]
		public static extern bool DeleteDC(IntPtr hdc);

		[DllImport("CoreDll.dll", EntryPoint = "SaveDC")]
		public static extern bool SaveDC(IntPtr hdc);

		[DllImport("CoreDll.dll", EntryPoint = "RestoreDC")]
		public static extern bool RestoreDC(IntPtr hdc, int nSavedDC);
		#endregion

		#region DC Drawing Functions - Draw Lines/Ellipse
		[DllImport("CoreDll.dll", EntryPoint = "LineTo")]
		public static extern bool LineTo(IntPtr hdc, int nXEnd, int nYEnd);

		[DllImport("CoreDll.dll", EntryPoint = "MoveToEx")]
		public static extern bool MoveToEx(IntPtr hdc, int X, int Y, IntPtr lpPoint);

		[DllImport("CoreDll.dll", EntryPoint = "Ellipse")]
		public static extern bool Ellipse(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

		[DllImport("CoreDll.dll", EntryPoint = "Arc")]
		public static extern bool Arc(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nXStartArc, int nYStartArc, int nXEndArc, int nYEndArc);

		[DllImport("CoreDll.dll", EntryPoint = "AngleArc")]
		public static extern bool AngleArc(IntPtr hdc, int X, int Y, int dwRadius, float eStartAngle, float eSweepAngle);
		#endregion

		#region Pens/Brushes/Fonts
		[DllImport("CoreDll.dll", EntryPoint = "CreatePen")]
		public static extern IntPtr CreatePen(int fnPenStyle, int nWidth, int crColor);

		[DllImport("CoreDll.dll", EntryPoint = "CreateSolidBrush")]
		public static extern IntPtr CreateSolidBrush(int crColor);

		[DllImport("CoreDll.dll", EntryPoint = "DeleteObject")]
		public static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// Packs into the GDI 0x00BBGGRR order and drops alpha; R=0x12, G=0x34, B=0x56 gives
		/// 0x563412.
		/// </summary>
		public static int ColorToGdi(Color color)
		{
			return (color.B << 16) | (color.G << 8) | color.R;
		}

		/// <summary>
		/// Reverses ColorToGdi: 0x563412 yields R=0x12, G=0x34, B=0x56. The top byte is ignored,
		/// and Color.FromArgb with three arguments gives full opacity.
		/// </summary>
		public static Color GdiToColor(int gdiColor)
		{
			return Color.FromArgb(gdiColor & 0xFF, (gdiColor & 0xFF00) >> 8, (gdiColor & 0xFF0000) >> 16);
		}

		[ComVisible(false)]
		public enum LogFontQuality : byte
		{
			DEFAULT_QUALITY = 0,
			DRAFT_QUALITY = 1,
			PROOF_QUALITY = 2,
			NONANTIALIASED_QUALITY = 3,
			ANTIALIASED_QUALITY = 4,
			CLEARTYPE_QUALITY = 5
		}

		/// <summary>
		/// Declared as a class, so CreateFontIndirect receives a pointer to it without a ref
		/// modifier. CharSet.Auto decides the string width, and lfFaceName is marshalled inline as
		/// a fixed 32-character buffer.
		/// </summary>
		[ComVisible(false)]
		[StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class LOGFONT
		{
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;

			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;

			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public LogFontQuality lfQuality;
			public byte lfPitchAndFamily;

			/// string used is TrueType compliant font name.
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName;
		}
		[DllImport("CoreDll.dll", EntryPoint = "CreateFontIndirect")]
		public static extern IntPtr CreateFontIndirect(LOGFONT lf);
		#endregion

		#region select obj / FillRect
		[DllImport("CoreDll.dll", EntryPoint = "FillRect")]
		public static extern int FillRect(IntPtr hDC, ref RECT lprc, IntPtr hbr);

		[DllImport("CoreDll.dll", EntryPoint = "SelectObject")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);
		#endregion

		#region Text
		#region struct SIZE
		[StructLayout(LayoutKind.Sequential)]
		[ComVisible(false)]
		public struct SIZE
		{
			/// <summary>
			/// Width of a rectangle.
			/// </summary>
			public int cx;

			/// <summary>
			/// Heigth of a rectangle.
			/// </summary>
			public int cy;
		}
		#endregion //struct SIZE

		/// <summary>
		/// With no EntryPoint given, the runtime looks up the export by the method name itself.
		/// </summary>
		[DllImport("CoreDll.dll")]
		public static extern bool GetTextExtentPoint32(IntPtr hdc, string lpString, int cbString, out SIZE lpSize);

		#region enum DT
		/// <summary>
		/// DT_TOP and DT_LEFT are both 0, and the other members are single bits combined with OR. A
		/// value with no alignment bit set therefore means top-left.
		/// </summary>
		[FlagsAttribute]
		[ComVisible(false)]
		public enum TextFormat
		{
			// Horizontal Justification
			DT_TOP = 0x00000000,
			DT_LEFT = 0x00000000,
			DT_CENTER = 0x00000001,
			DT_RIGHT = 0x00000002,
			// Vertical Justification
			DT_VCENTER = 0x00000004,
			DT_BOTTOM = 0x00000008,
			// Layout
			DT_WORDBREAK = 0x00000010,  //Automatic wordwrapping
			DT_SINGLELINE = 0x00000020,  //Single line of text only
			DT_EXPANDTABS = 0x00000040,
			DT_TABSTOP = 0x00000080,  //Tabs at 8. (wParam&0x000f0000)>>16 = tab width if dwBaseUnits!=0
			DT_NOCLIP = 0x00000100,  //Don't clip!
			DT_EXTERNALLEADING = 0x00000200,
			DT_CALCRECT = 0x00000400,  //Compute lpRect!! return height
			DT_NOPREFIX = 0x00000800,  //Turn off '&' interpretation
			DT_INTERNAL = 0x00001000,  //Use font for height & width

			DT_EDITCONTROL = 0x00002000,  //Reduce width to EDITTEXT width

			DT_PATH_ELLIPSIS = 0x00004000,
			DT_END_ELLIPSIS = 0x00008000,
			DT_MODIFYSTRING = 0x00010000,
			DT_RTLREADING = 0x00020000,

			DT_WORD_ELLIPSIS = 0x00040000
		}
		#endregion

		/// <summary>
		/// Passing -1 as nCount tells DrawText that the string is null-terminated. With DT_CALCRECT
		/// it measures and updates lpRect instead of drawing.
		/// </summary>
		[DllImport("CoreDll.dll")]
		public static extern int DrawText(IntPtr hDC, string lpString, int nCount, ref RECT lpRect, TextFormat uFormat);
		#region enum TextOutFormat
		[FlagsAttribute]
		[ComVisible(false)]
		public enum TextOutFormat
		{
			/// <summary>
			/// The background color as specified by the function uses the SetBkColor currently background mode to fill the rectangle.
			/// </summary>
			Opaque = 0x0002,             /* ETO_OPAQUE */

			/// <summary>
			/// Text is to be clipped to the rectangle.
			/// </summary>
			Clipped = 0x0004,             /* ETO_CLIPPED */

			GlyphIndex = 0x0010,                  /* ETO_GLYPH_INDEX */
			RtlReading = 0x0080,                  /* ETO_RTLREADING */
			NumericsLocal = 0x0400,                  /* ETO_NUMERICSLOCAL */
			NumericsLatin = 0x0800,                  /* ETO_NUMERICSLATIN */
			IgnoreLanguage = 0x1000,                  /* ETO_IGNORELANGUAGE */
			Pdy = 0x2000,                  /* ETO_PDY */
		}
		#endregion
		// if lpDX is not null, it must have at LEAST cbCount entries

		[DllImport("CoreDll.dll", EntryPoint = "ExtTextOut")]
		public static extern bool ExtTextOut(IntPtr hdc, int X, int Y, ETO fuOptions, ref RECT lprc, string lpString, int cbCount, IntPtr lpDx);

		/// <summary>
		/// Both overloads bind to the same export. This one takes the TextOutFormat flags and a
		/// managed int[] of character advances, while the one above takes ETO flags and a raw
		/// pointer.
		/// </summary>
		[DllImport("CoreDll.dll", EntryPoint = "ExtTextOut")]
		public static extern bool ExtTextOut(IntPtr hdc, int X, int Y, TextOutFormat fuOptions, ref RECT lprc, string lpString, int cbCount, int[] lpDx);

		/// <summary>
		/// Each member has the same numeric value as its counterpart in TextOutFormat, so either
		/// enum produces the same native flags.
		/// </summary>
		[ComVisible(false)]
		[FlagsAttribute]
		public enum ETO
		{
			ETO_CLIPPED = 4,
			ETO_NUMERICSLATIN = 2048,
			ETO_NUMERICSLOCAL = 1024,
			ETO_OPAQUE = 2,
		}

		[DllImport("CoreDll.dll", EntryPoint = "AddFontMemResourceEx")]
		public unsafe static extern IntPtr AddFontMemResourceEx(byte* pbFont, int cbFont, IntPtr pdv, ref int pcFonts);

		#region enum TA
		/// <summary>
		/// Center (0x006) contains the Right bit (0x002), and Baseline (0x018) contains the Bottom
		/// bit (0x008). Masking for Right or Bottom alone also matches Center or Baseline.
		/// </summary>
		[FlagsAttribute]
		[ComVisible(false)]
		public enum TextAlign
		{
			NoUpdateCP = 0x000,
			UpdateCP = 0x001,

			Left = 0x000,
			Right = 0x002,
			Center = 0x006,

			Top = 0x000,
			Bottom = 0x008,
			Baseline = 0x018,

			//The following value requires language code page support on the system, otherwise it defaults to zero
			RtlReading = 0x100
		}
		#endregion
		[DllImport("CoreDll.dll", EntryPoint = "SetTextAlign")]
		public static extern int SetTextAlign(IntPtr hdc, TextAlign fMode);
		[DllImport("CoreDll.dll", EntryPoint = "GetTextAlign")]
		public static extern TextAlign GetTextAlign(IntPtr hdc);

		[DllImport("CoreDll.dll", EntryPoint = "SetTextColor")]
		public static extern int SetTextColor(IntPtr hdc, int crColor);

		[DllImport("CoreDll.dll", EntryPoint = "SetBkColor")]
		public static extern int SetBkColor(IntPtr hdc, int crColor);

		#region enum R2
		/// <summary>
		/// R2_NOT inverts the destination pixels, so drawing the same shape twice restores what was
		/// under it. R2_COPYPEN draws in the pen colour.
		/// </summary>
		[ComVisible(false)]
		public enum R2
		{
			R2_COPYPEN = 13,
			R2_NOT = 6
		}
		#endregion //enum R2
		[DllImport("CoreDll.dll", EntryPoint = "SetROP2")]
		public static extern int SetROP2(IntPtr hdc, R2 fnDrawMode);

		#region enum BkMode
		[ComVisible(false)]
		public enum BkMode
		{
			TRANSPARENT = 1,
			OPAQUE = 2,
		}
		#endregion //enum BkMode
		[DllImport("CoreDll.dll", EntryPoint = "SetBkMode")]
		public static extern int SetBkMode(IntPtr hdc, BkMode iBkMode);
		#endregion

		#region PolyLine Functions
		/// <summary>
		/// System.Drawing.Point is two sequential ints, so a pinned Point array can be passed where
		/// the native call expects POINT pointers. lpdwPolyPoints lists how many points each of the
		/// cCount polylines uses.
		/// </summary>
		[DllImport("CoreDll.dll", EntryPoint = "PolyPolyline")]
		public unsafe static extern bool PolyPolyline(IntPtr hdc, Point* lppt, int* lpdwPolyPoints, int cCount);

		[DllImport("CoreDll.dll", EntryPoint = "Polyline")]
		public unsafe static extern bool Polyline(IntPtr hdc, Point* lppt, uint cPoints);

		#endregion
		#region struct BLENDFUNCTION
		/// <summary>
		/// Four bytes passed by value to AlphaBlend. AlphaFormat is private and exposed only
		/// through SourceAlpha.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		[ComVisible(false)]
		public struct BLENDFUNCTION
		{
			public byte BlendOp;
			public byte BlendFlags;
			public byte SourceConstantAlpha;
			private byte AlphaFormat;
			/// <summary>
			/// Maps true to 1 and false to 0. Any non-zero AlphaFormat reads back as true.
			/// </summary>
			public bool SourceAlpha
			{
				get
				{
					return (AlphaFormat!=0);
				}
				set
				{
					AlphaFormat = value ? (byte)1 : (byte)0;
				}
			}
		}
		#endregion //struct BLENDFUNCTION
		[DllImport("CoreDll.dll", EntryPoint = "AlphaBlend")]
		public static extern bool AlphaBlend(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, BLENDFUNCTION blendFunction);
		#endregion

		#region GetWindowRect etc
		[DllImport("CoreDll.dll", EntryPoint = "InvalidateRect")]
		private static extern bool InvalidateRect(IntPtr hWnd, ref RECT lpRect, bool bErase);

		[DllImport("CoreDll.dll", EntryPoint = "InvalidateRect")]
		private static extern bool InvalidateRect(IntPtr hWnd, IntPtr lpRect, bool bErase);

		/// <summary>
		/// Passes a null rectangle pointer, which makes the native call invalidate the whole client
		/// area.
		/// </summary>
		public static void InvalidateRect(IntPtr hWnd, bool eraseBackground)
		{
			InvalidateRect(hWnd, IntPtr.Zero, eraseBackground);
		}

		/// <summary>
		/// Converts the managed Rectangle to edge form before the native call, so its Right and
		/// Bottom become the RECT edges.
		/// </summary>
		public static void InvalidateRect(IntPtr hWnd, Rectangle rectangle, bool eraseBackground)
		{
			RECT tmp = new RECT(rectangle);
			InvalidateRect(hWnd, ref tmp, eraseBackground);
		}

		[DllImport("CoreDll.dll", EntryPoint = "GetClientRect")]
		private static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);
		/// <summary>
		/// Ignores the native return value. On failure the returned Rectangle is built from
		/// whatever the out RECT holds.
		/// </summary>
		public static Rectangle GetClientRect(IntPtr hWnd)
		{
			RECT r;
			GetClientRect(hWnd, out r);
			return (Rectangle)r;
		}

		[DllImport("CoreDll.dll", EntryPoint = "GetWindowRect")]
		private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);
		public static Rectangle GetWindowRect(IntPtr hWnd)
		{
			RECT r;
			GetWindowRect(hWnd, out r);
			return (Rectangle)r;
		}
		#endregion

		#region SetFocus GetFocus
		[DllImport("CoreDll.dll", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus_(IntPtr hWnd);
		/// <summary>
		/// Returns true only when the native call returns a non-zero handle. That handle is the
		/// previously focused window, which is discarded.
		/// </summary>
		public static bool SetFocus(IntPtr hWnd)
		{
			return SetFocus_(hWnd) != IntPtr.Zero;
		}

		[DllImport("CoreDll.dll", EntryPoint = "GetFocus")]
		public static extern IntPtr GetFocus();
		#endregion

		#region GetWindowLong / SetWindow Long
		#region +Params Constants
		/// <summary>
		/// Negative indexes for GetWindowLong/SetWindowLong that select the window style or the
		/// parent/owner handle rather than extra window bytes.
		/// </summary>
		public const int GWL_STYLE = -16;   //[ A window ]
		public const int GWL_HWNDPARENT = -8; //[ A window ] params: handle to new parent, returns old
		#endregion

		[DllImport("CoreDll.dll", EntryPoint = "GetWindowLong")]
		public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("CoreDll.dll", EntryPoint = "SetWindowLong")]
		public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		/// <summary>
		/// Same export as the int overload, for storing a handle value such as a new parent under
		/// GWL_HWNDPARENT.
		/// </summary>
		[DllImport("CoreDll.dll", EntryPoint = "SetWindowLong")]
		public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
		#endregion

		[DllImport("CoreDll.dll", EntryPoint = "FindWindow")]
		public static extern IntPtr FindWindow(string className, string windowName);

		#region GetWindow ModuleFileName + GetWindowThreadProcessId
		[DllImport("CoreDll.dll", EntryPoint = "GetWindowModuleFileName")]
		public static extern int GetWindowModuleFileName(IntPtr hwnd, [Out] char[] lpszFileName, int cchFileNameMax);

		[DllImport("CoreDll.dll", EntryPoint = "GetWindowThreadProcessId")]
		public static extern int GetWindowThreadProcessId(IntPtr hWnd, ref int lpdwProcessId);
		#endregion

		#region Performance Counter
		[DllImport("CoreDll.dll", EntryPoint = "QueryPerformanceCounter")]
		public static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

		[DllImport("CoreDll.dll", EntryPoint = "QueryPerformanceFrequency")]
		public static extern bool QueryPerformanceFrequency(out long lpPerformanceFrequency);
		#endregion

		#region GetObject - GetObjectType
		/// <summary>
		/// Filled by GetObject for a bitmap handle. bmBits is non-zero only when the bitmap's pixel
		/// memory is directly accessible, as with a DIB section.
		/// </summary>
		[ComVisible(false)]
		public struct BITMAP
		{
			public int bmType;
			public int bmWidth;
			public int bmHeight;
			public int bmWidthBytes;
			public short bmPlanes;
			public short bmBitsPixel;
			public System.IntPtr bmBits;
		}

		[DllImport("CoreDll.dll", EntryPoint = "GetObject")]
		public static extern IntPtr GetObject(IntPtr hGdiObj, int cbBuffer, out BITMAP lpvObject);
		#endregion

		#region Twips per pixel (VSCrollBar Helper)
		/// <summary>
		/// Zero marks "not yet computed". Each getter calls InitTwipsPerPixel while its own field
		/// is still 0.0.
		/// </summary>
		private static double sTwipsPerPixelX = 0.0, sTwipsPerPixelY = 0.0;

		/// <summary>
		/// Reads both axes from the screen DC in one pass, so calling either getter fills both
		/// fields. If any step throws, both fall back to 15.
		/// </summary>
		private static void InitTwipsPerPixel()
		{
			try
			{
				IntPtr hdc = GetDC(IntPtr.Zero);
				// 1440 twips per inch divided by pixels per inch: 96 dpi gives 15.0 twips per
				// pixel, 120 dpi gives 12.0.
				sTwipsPerPixelX = (double)(1440) / GetDeviceCaps(hdc, DeviceCapsIndex.LOGPIXELSX);
				sTwipsPerPixelY = (double)(1440) / GetDeviceCaps(hdc, DeviceCapsIndex.LOGPIXELSY);
				ReleaseDC(IntPtr.Zero, hdc);
			}
			catch (Exception)
			{
				sTwipsPerPixelX = sTwipsPerPixelY = 15;  // 1440 twips/inch / 96 pixels/inch = 15 twips/pixel
			}
		}
		public static double TwipsPerPixelX
		{
			get
			{
				if (sTwipsPerPixelX == 0.0)
					InitTwipsPerPixel();

				return sTwipsPerPixelX;
			}
		}
		public static double TwipsPerPixelY
		{
			get
			{
				if (sTwipsPerPixelY == 0.0)
					InitTwipsPerPixel();

				return sTwipsPerPixelY;
			}
		}
		#endregion //Twips per pixel (VSCrollBar Helper)

		#region BeginPaint
		/// <summary>
		/// The eight trailing ints fill the reserved area of the native structure. bool fields
		/// marshal as 4-byte Win32 BOOLs by default.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		[ComVisible(false)]
		public struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public bool fErase;
			public RECT rcPaint;
			public bool fRestore;
			public bool fIncUpdate;
			public int reserved1, reserved2, reserved3, reserved4, reserved5, reserved6, reserved7, reserved8;
		}
		/// <summary>
		/// BeginPaint and EndPaint are used as a pair on the same PAINTSTRUCT. The hdc it returns
		/// is valid only until EndPaint is called.
		/// </summary>
		[DllImport("CoreDll.dll", EntryPoint = "BeginPaint")]
		[ComVisible(false)]
		public static extern IntPtr BeginPaint(IntPtr hWnd, [In, Out] ref PAINTSTRUCT lpPaint);
		#endregion

		#region EndPaint
		[DllImport("CoreDll.dll", EntryPoint = "EndPaint")]
		[ComVisible(false)]
		public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint);
		#endregion

		#region Ip Adapter Info
		/// <summary>
		/// Win32 error codes that GetIpAddressTable compares against the result of GetIpAddrTable.
		/// </summary>
		private abstract class IPConfigConst
		{
			public const int ERROR_INSUFFICIENT_BUFFER = 122;
			public const int ERROR_BUFFER_OVERFLOW = 111;
			public const int ERROR_SUCCESS = 0;
		}

		/// <summary>
		/// Mirrors one row of the native IP address table: five uints and two ushorts, 24 bytes
		/// each. The rows are read back-to-back using Marshal.SizeOf of this type.
		/// </summary>
		internal struct IpAddressRow
		{
			public uint dwAddr;
			public uint dwIndex;
			public uint dwMask;
			public uint dwBCastAddr;
			public uint dwReasmSize;
			public ushort unused1;
			public ushort unused2;

			/// <summary>
			/// The argument is never read; this constructor only sets every field to zero.
			/// </summary>
			public IpAddressRow(bool unused)
			{
				dwAddr = 0;
				dwIndex = 0;
				dwMask = 0;
				dwBCastAddr = 0;
				dwReasmSize = 0;
				unused1 = 0;
				unused2 = 0;
			}
		}

		#region GetIpAddrTable prototype
		[DllImport("Iphlpapi.dll", EntryPoint = "GetIpAddrTable", CharSet = CharSet.Auto)]
		private static extern int GetIpAddrTable(IntPtr table, ref uint size, bool sort);
		#endregion

		/// <summary>
		/// Returns one entry per row of the native IP address table, sorted by the native call. It
		/// returns null when the size query gives any code other than success or insufficient
		/// buffer, or when the second call fails.
		/// </summary>
		internal static IpAddressRow[] GetIpAddressTable()
		{
			IpAddressRow[] retvalue = null;
			uint len = 0;
			// A null buffer with len 0 makes the native call write the required byte count into
			// len.
			int ret = GetIpAddrTable(IntPtr.Zero, ref len, true); //Call the first time to get the length
			switch (ret)
			{
				case IPConfigConst.ERROR_INSUFFICIENT_BUFFER:
				case IPConfigConst.ERROR_SUCCESS:
					// The unmanaged buffer is owned here and released in the finally block below,
					// whichever way the try block exits.
					IntPtr buffer = Marshal.AllocHGlobal((int)len);  // Allocate memory after knowing the length
					try
					{
						ret = GetIpAddrTable(buffer, ref len, true); // This fetches data from the network stack
						if (ret != IPConfigConst.ERROR_SUCCESS)
						{
							// Returning from inside the try block still runs the finally block, so
							// the buffer is freed on this path too.
							return null;          // process error..return null array
						}
						// The buffer starts with a 4-byte row count, followed immediately by count
						// rows of IpAddressRow.
						int count = Marshal.ReadInt32(buffer);
						int RowPtr = (int)buffer + 4;
						retvalue = new IpAddressRow[count];
						for (int row = 0; row < count; row++)
						{
							retvalue[row] = (IpAddressRow)Marshal.PtrToStructure((IntPtr)RowPtr, typeof(IpAddressRow));
							RowPtr += Marshal.SizeOf(typeof(IpAddressRow));
						}
					}
					finally
					{
						Marshal.FreeHGlobal(buffer);  // finally free up the memory. 
					}
					break;
				// Any other result, including ERROR_BUFFER_OVERFLOW, skips allocation and leaves
				// retvalue null.
				default:
					break;
			}
			return retvalue;
		}
		#endregion
	}
}
