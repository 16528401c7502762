using System;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Implementation
{
    // The native types that the other pieces of TelvarenNativeMethods pass to and take from
    // Windows (CE and desktop): wingdi.h, tlhelp32.h, winsock2.h, winuser.h. Layouts as in the
    // native headers (the 32-bit CE layouts, like THREADENTRY32 beside them); the GDI ones as
    // Cognex.InSight.Internal.NativeMethods declares them.
    public static partial class TelvarenNativeMethods
    {
        /// <summary>GlobalMemoryStatus: eight DWORDs, 32 bytes.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORYSTATUS
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
        }

        /// <summary>The flags of CreateToolhelp32Snapshot (TH32CS_SNAP...).</summary>
        public static class Snap
        {
            public const int Heaplist = 0x00000001;
            public const int Process = 0x00000002;
            public const int Thread = 0x00000004;
            public const int Module = 0x00000008;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto), CLSCompliant(false)]
        public struct PROCESSENTRY32
        {
            public uint dwSize;
            public uint cntUsage;
            public uint th32ProcessID;
            public uint th32DefaultHeapID;
            public uint th32ModuleID;
            public uint cntThreads;
            public uint th32ParentProcessID;
            public int pcPriClassBase;
            public uint dwFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szExeFile;
            public uint th32MemoryBase;
            public uint th32AccessKey;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto), CLSCompliant(false)]
        public struct MODULEENTRY32
        {
            public uint dwSize;
            public uint th32ModuleID;
            public uint th32ProcessID;
            public uint GlblcntUsage;
            public uint ProccntUsage;
            public IntPtr modBaseAddr;
            public uint modBaseSize;
            public IntPtr hModule;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szModule;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szExePath;
            public uint dwFlags;
        }

        /// <summary>The kinds of heap block in HEAPENTRY32.dwFlags.</summary>
        [CLSCompliant(false)]
        public enum HeapFlags : uint
        {
            LF32_FIXED = 0x00000001,
            LF32_FREE = 0x00000002,
            LF32_MOVEABLE = 0x00000004
        }

        [StructLayout(LayoutKind.Sequential), CLSCompliant(false)]
        public struct HEAPLISTENTRY32
        {
            public uint dwSize;
            public uint th32ProcessID;
            public uint th32HeapID;
            public uint dwFlags;
        }

        [StructLayout(LayoutKind.Sequential), CLSCompliant(false)]
        public struct HEAPENTRY32
        {
            public uint dwSize;
            public IntPtr hHandle;
            public uint dwAddress;
            public uint dwBlockSize;
            public HeapFlags dwFlags;
            public uint dwLockCount;
            public uint dwResvd;
            public uint th32ProcessID;
            public uint th32HeapID;
        }

        /// <summary>
        /// A Winsock fd_set: the count, then up to 64 socket handles. The count takes the width of
        /// a handle (on 64-bit Windows the array is aligned to 8 bytes after the 4-byte count), so
        /// the handles start at IntPtr.Size. The class holds only a fixed buffer, so it is blittable
        /// and select writes its answer straight into it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public sealed unsafe class FD_SET
        {
            public const int FD_SETSIZE = 64;

            private struct Storage
            {
                public fixed byte Bytes[8 + FD_SETSIZE * 8];
            }

            private Storage _data;

            public FD_SET(IntPtr[] sockets)
            {
                foreach (IntPtr socket in sockets)
                    Add(socket);
            }

            public int Count
            {
                get { fixed (byte* p = _data.Bytes) return *(int*)p; }
                private set { fixed (byte* p = _data.Bytes) *(IntPtr*)p = new IntPtr(value); }
            }

            private IntPtr this[int index]
            {
                get { fixed (byte* p = _data.Bytes) return ((IntPtr*)(p + IntPtr.Size))[index]; }
                set { fixed (byte* p = _data.Bytes) ((IntPtr*)(p + IntPtr.Size))[index] = value; }
            }

            public void Clear()
            {
                Count = 0;
            }

            public void Add(IntPtr socket)
            {
                if (Contains(socket))
                    return;
                int count = Count;
                if (count == FD_SETSIZE)
                    throw new InvalidOperationException("An fd_set holds at most 64 sockets.");
                this[count] = socket;
                Count = count + 1;
            }

            public bool Contains(IntPtr socket)
            {
                int count = Count;
                for (int i = 0; i < count; i++)
                {
                    if (this[i] == socket)
                        return true;
                }
                return false;
            }
        }

        /// <summary>The commands of ioctlsocket.</summary>
        public enum IOCTL_SOCKET_CMD : int
        {
            FIONREAD = 0x4004667F,
            FIONBIO = unchecked((int)0x8004667E)
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WSABUF
        {
            public int len;
            public IntPtr buf;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WSAOVERLAPPED
        {
            public IntPtr Internal;
            public IntPtr InternalHigh;
            public int Offset;
            public int OffsetHigh;
            public IntPtr hEvent;
        }

        /// <summary>The flags of mouse_event (MOUSEEVENTF_...).</summary>
        [Flags]
        public enum MouseFlags : int
        {
            Move = 0x0001,
            LeftDown = 0x0002,
            LeftUp = 0x0004,
            Absolute = 0x8000
        }

        /// <summary>The flags of keybd_event (KEYEVENTF_...).</summary>
        [Flags]
        public enum KeybdFlags : int
        {
            KEYEVENTF_KEYUP = 0x0002
        }

        public enum GdiStockObjects : int
        {
            NullBrush = 5,
            NullPen = 8,
            DefaultGuiFont = 17
        }

        /// <summary>The object types of GetObjectType (OBJ_...).</summary>
        public enum GdiObjectType : int
        {
            Pen = 1,
            Brush = 2,
            Font = 6,
            Bitmap = 7,
            Region = 8
        }

        /// <summary>TEXTMETRIC.tmPitchAndFamily bits.</summary>
        [Flags]
        public enum PitchAndFamily : byte
        {
            TMPF_TRUETYPE = 0x04
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct ABC
        {
            public int abcA;
            public int abcB;
            public int abcC;
        }

        public enum GraphicsMode : int
        {
            GM_COMPATIBLE = 1,
            GM_ADVANCED = 2,
            Advanced = GM_ADVANCED
        }

        /// <summary>The combine modes of CombineRgn.</summary>
        public enum RGN : int
        {
            RGN_AND = 1,
            RGN_OR = 2,
            RGN_XOR = 3,
            RGN_DIFF = 4,
            RGN_COPY = 5,
            OR = RGN_OR
        }

        public enum RasterOp : int
        {
            SRCCOPY = 0x00CC0020,
            SourceCopy = SRCCOPY
        }

        /// <summary>The mix modes of SetROP2.</summary>
        public enum R2 : int
        {
            R2_NOT = 6,
            R2_XORPEN = 7,
            R2_COPYPEN = 13
        }

        public enum BkMode : int
        {
            TRANSPARENT = 1,
            OPAQUE = 2
        }

        /// <summary>The options of ExtTextOut.</summary>
        [Flags]
        public enum ETO : int
        {
            ETO_OPAQUE = 0x0002,
            ETO_CLIPPED = 0x0004
        }

        /// <summary>The indexes of GetDeviceCaps.</summary>
        public enum DeviceCapsIndex : int
        {
            LOGPIXELSX = 88,
            LOGPIXELSY = 90,
            HORZRES = 8,
            VERTRES = 10,
            BITSPIXEL = 12
        }

        /// <summary>The pen styles of ExtCreatePen (PS_...).</summary>
        [Flags]
        public enum PS : int
        {
            PS_SOLID = 0,
            PS_DASH = 1,
            PS_DOT = 2,
            PS_DASHDOT = 3,
            PS_DASHDOTDOT = 4,
            PS_ENDCAP_SQUARE = 0x00000100,
            PS_GEOMETRIC = 0x00010000,
            PS_JOIN_MITER = 0x00002000,
            ENDCAP_SQUARE = PS_ENDCAP_SQUARE,
            GEOMETRIC = PS_GEOMETRIC,
            JOIN_MITER = PS_JOIN_MITER
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct LOGBRUSH
        {
            public int lbStyle;
            public int lbColor;
            public int lbHatch;
        }

        public enum LogFontQuality : byte
        {
            NONANTIALIASED_QUALITY = 3,
            ANTIALIASED_QUALITY = 4
        }

        /// <summary>A class, so CreateFontIndirect receives it by reference.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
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
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName;
        }

        /// <summary>The blend of AlphaBlend: four bytes, passed by value.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>What GetObject returns for a bitmap.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct BITMAP
        {
            public int bmType;
            public int bmWidth;
            public int bmHeight;
            public int bmWidthBytes;
            public short bmPlanes;
            public short bmBitsPixel;
            public IntPtr bmBits;
        }

        /// <summary>
        /// A BITMAPINFOHEADER and its colour table: a palette of up to 256 packed RGB values for
        /// formats of 8 bits or less, or the three colour masks of a 5-6-5 format.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct BITMAPINFO
        {
            private const int BI_RGB = 0;
            private const int BI_BITFIELDS = 3;

            public BITMAPINFOHEADER bmiHeader;
            private fixed int bmiColors[256];

            /// <summary>
            /// Describes a bitmap of the given size and format; a top-down bitmap (the default) has
            /// its first row at the top, as the image buffers keep their rows.
            /// </summary>
            public BITMAPINFO(TelvarenVector2F size, TelvarenPixelFormat pixelFormat, int[] palette, bool topDown = true)
            {
                bmiHeader = new BITMAPINFOHEADER();
                int bitCount = BitCount(pixelFormat);
                int width = (int)Math.Round(size.X);
                int height = (int)Math.Round(size.Y);
                bmiHeader.biSize = BITMAPINFOHEADER.StreamedSize;
                bmiHeader.biWidth = width;
                bmiHeader.biHeight = topDown ? -height : height;
                bmiHeader.biPlanes = 1;
                bmiHeader.biBitCount = (short)bitCount;
                bmiHeader.biSizeImage = ((width * bitCount + 31) / 32 * 4) * height;
                if (bitCount == 16)
                {
                    bmiHeader.biCompression = BI_BITFIELDS;
                    bmiColors[0] = 0xF800;
                    bmiColors[1] = 0x07E0;
                    bmiColors[2] = 0x001F;
                }
                else
                {
                    bmiHeader.biCompression = BI_RGB;
                }
                if (bitCount <= 8)
                {
                    int colors = 1 << bitCount;
                    if (palette != null && palette.Length < colors)
                        colors = palette.Length;
                    bmiHeader.biClrUsed = colors;
                    for (int i = 0; i < colors; i++)
                        bmiColors[i] = palette != null ? palette[i] & 0xFFFFFF : (i * 255 / ((1 << bitCount) - 1)) * 0x010101;
                }
            }

            /// <summary>The number of entries in the colour table.</summary>
            private int ColorCount
            {
                get
                {
                    if (bmiHeader.biCompression == BI_BITFIELDS)
                        return 3;
                    if (bmiHeader.biBitCount > 8)
                        return bmiHeader.biClrUsed;
                    return bmiHeader.biClrUsed > 0 ? bmiHeader.biClrUsed : 1 << bmiHeader.biBitCount;
                }
            }

            /// <summary>The bytes of the header and its colour table in a file.</summary>
            public int StreamedSize
            {
                get { return BITMAPINFOHEADER.StreamedSize + ColorCount * 4; }
            }

            /// <summary>The pixel format of the bitmap's bit count, or Unknown.</summary>
            public TelvarenPixelFormat PixelFormat
            {
                get
                {
                    switch (bmiHeader.biBitCount)
                    {
                        case 1: return TelvarenPixelFormat.Format1bppMonochrome;
                        case 8: return TelvarenPixelFormat.Format8bppIndexed;
                        case 16: return TelvarenPixelFormat.Format16bppRgb565;
                        case 24: return TelvarenPixelFormat.Format24bppRgb;
                        case 32: return TelvarenPixelFormat.Format32bppRgb;
                        default: return TelvarenPixelFormat.Unknown;
                    }
                }
            }

            /// <summary>The colour table as packed RGB values.</summary>
            public int[] GetPalette()
            {
                int[] palette = new int[bmiHeader.biBitCount <= 8 ? ColorCount : 0];
                for (int i = 0; i < palette.Length; i++)
                    palette[i] = bmiColors[i] & 0xFFFFFF;
                return palette;
            }

            /// <summary>Reads the header and the colour table; the reader is then at the pixels.</summary>
            public void Read(BinaryReader br)
            {
                bmiHeader.Read(br);
                if (bmiHeader.biSize > BITMAPINFOHEADER.StreamedSize)
                    br.ReadBytes(bmiHeader.biSize - BITMAPINFOHEADER.StreamedSize);
                int count = ColorCount;
                if (count > 256)
                    throw new InvalidDataException("The bitmap's colour table is too large.");
                for (int i = 0; i < count; i++)
                    bmiColors[i] = br.ReadInt32();
            }

            public void Write(BinaryWriter bw)
            {
                bmiHeader.Write(bw);
                int count = ColorCount;
                for (int i = 0; i < count; i++)
                    bw.Write(bmiColors[i]);
            }

            internal static int BitCount(TelvarenPixelFormat pixelFormat)
            {
                switch (pixelFormat)
                {
                    case TelvarenPixelFormat.Format1bppMonochrome:
                    case TelvarenPixelFormat.Binary:
                        return 1;
                    case TelvarenPixelFormat.Format8bppGrayscale:
                    case TelvarenPixelFormat.Format8bppIndexed:
                    case TelvarenPixelFormat.Format8BppIndexed:
                    case TelvarenPixelFormat.Format8bpp:
                    case TelvarenPixelFormat.BPP8_INDEXED:
                    case TelvarenPixelFormat.Index8bppRgb:
                    case TelvarenPixelFormat.Alpha8bpp:
                    case TelvarenPixelFormat.Gms8:
                    case TelvarenPixelFormat.Gray8:
                    case TelvarenPixelFormat.Grey8:
                    case TelvarenPixelFormat.Gs8:
                        return 8;
                    case TelvarenPixelFormat.Format16bppRgb565:
                    case TelvarenPixelFormat.Rgb565:
                        return 16;
                    case TelvarenPixelFormat.Format24bppRgb:
                    case TelvarenPixelFormat.Format24RGB:
                    case TelvarenPixelFormat.Format24bppRgb888:
                    case TelvarenPixelFormat.Rgb24:
                    case TelvarenPixelFormat.Rgb888:
                    case TelvarenPixelFormat.RGB:
                    case TelvarenPixelFormat.bbpp24:
                        return 24;
                    case TelvarenPixelFormat.Format32bppRgb:
                    case TelvarenPixelFormat.Format32bppARgb:
                    case TelvarenPixelFormat.Format32bppArgb888:
                    case TelvarenPixelFormat.Format32bppPArgb:
                    case TelvarenPixelFormat.ARGB32:
                    case TelvarenPixelFormat.Argb8888:
                    case TelvarenPixelFormat.Argb32BGRA_NonPremultiplied:
                    case TelvarenPixelFormat.Argb32bppPremultiplied:
                    case TelvarenPixelFormat.Bpp32Argb:
                    case TelvarenPixelFormat.Rgb8888:
                    case TelvarenPixelFormat.Rgb888X:
                    case TelvarenPixelFormat.Rgb888x:
                    case TelvarenPixelFormat.Device:   // the screen's format: 32 bits a pixel here
                        return 32;
                    default:
                        throw new ArgumentException("Unsupported pixel format: " + pixelFormat);
                }
            }
        }

        /// <summary>The 14-byte header of a bitmap file.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public class BITMAPFILEHEADER
        {
            /// <summary>'B' then 'M' when written little-endian.</summary>
            private const short BitmapFileDesignator = 0x4d42;

            public const int StreamedSize = 14;
            public short bfType;
            public int bfSize;
            public short bfReserved1;
            public short bfReserved2;
            public int bfOffBits;

            public BITMAPFILEHEADER()
            {
            }

            /// <summary>The header of a file holding the bitmap that info describes: the pixels follow the colour table.</summary>
            public BITMAPFILEHEADER(BITMAPINFO info)
            {
                bfType = BitmapFileDesignator;
                bfOffBits = StreamedSize + info.StreamedSize;
                int bytesPerRow = (info.bmiHeader.biWidth * info.bmiHeader.biBitCount + 31) / 32 * 4;
                bfSize = bfOffBits + bytesPerRow * Math.Abs(info.bmiHeader.biHeight);
            }

            public void Read(BinaryReader br)
            {
                bfType = br.ReadInt16();
                if (bfType != BitmapFileDesignator)
                    throw new InvalidDataException("The stream does not hold a bitmap file.");
                bfSize = br.ReadInt32();
                bfReserved1 = br.ReadInt16();
                bfReserved2 = br.ReadInt16();
                bfOffBits = br.ReadInt32();
            }

            public void Write(BinaryWriter bw)
            {
                bw.Write(bfType);
                bw.Write(bfSize);
                bw.Write(bfReserved1);
                bw.Write(bfReserved2);
                bw.Write(bfOffBits);
            }
        }
    }
}
