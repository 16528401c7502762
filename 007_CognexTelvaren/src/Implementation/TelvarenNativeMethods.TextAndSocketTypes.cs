/*
 * Declares value types and enumerations that mirror Windows API structures and constants for text
 * drawing, window show states, Toolhelp snapshots and Winsock socket options, in a form suited to
 * platform invoke marshalling. Only data shapes are here. Sequential layout places each field in
 * declaration order, so field order and sizes decide the native offsets, and adding, removing or
 * reordering a field moves every later one. Enum members reach native code as their plain integer
 * values.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Implementation
{
    // From: winsock2.h
    // From: Ws2def.h
    // From: Winuser.h
    // From: Wingdi.h
    // From: tlhelp32.h
    [SuppressUnmanagedCodeSecurity]
    [CLSCompliant(true)]
    [ComVisible(false)]
    public static partial class TelvarenNativeMethods
    {
        /// <summary>
        /// Two 32-bit ints in declaration order, 8 bytes in all; it is blittable, so it needs no
        /// marshalling conversion.
        /// </summary>
        [ComVisible(false)]
        public struct SIZE
        {
            public int cx;
            public int cy;
        }

        /// <summary>
        /// Integer show-window commands with consecutive values from 0 to 9; SW_HIDE is the only
        /// name that repeats a value.
        /// </summary>
        public enum SW : int
        {
            HIDE = 0,
            NORMAL = 1,
            MINIMIZED = 2,
            MAXIMIZED = 3,
            NOACTIVATE = 4,
            SHOW = 5,
            MINIMIZE = 6,
            SHOWMINNOACTIVE = 7,
            SHOWNA = 8,
            RESTORE = 9,
            /// <summary>
            /// Alias of HIDE with value 0, so Enum.ToString on 0 may return either name.
            /// </summary>
            SW_HIDE = HIDE
        }

        /// <summary>
        /// Bit flags that may be combined; for example, Process | Thread gives 6.
        /// </summary>
        [Flags]
        public enum SnapshotFlags : int
        {
            HeapList = 1,
            Process = 2,
            Thread = 4,
            Module = 8,
            Module32 = 16,
            /// <summary>
            /// 31 is 1+2+4+8+16, every flag above it combined; NoHeaps is not part of it.
            /// </summary>
            All = 31,
            /// <summary>
            /// 1 &lt;&lt; 30 is 0x40000000, a high bit kept apart from All.
            /// </summary>
            NoHeaps = 1 << 30
        }

        public enum SocketOptionLevel : int
        {
            /// <summary>
            /// 0xffff is 65535.
            /// </summary>
            SOL_SOCKET = 0xffff
        }

        /// <summary>
        /// Stored as int. The low values are single bits from 1 to 256, and the buffer and status
        /// options start at 4097 (0x1001).
        /// </summary>
        public enum SocketOptionName : int
        {
            SO_DEBUG = 1,
            SO_ACCEPTCONN = 2,
            SO_REUSEADDR = 4,
            SO_KEEPALIVE = 8,
            SO_DONTROUTE = 16,
            SO_BROADCAST = 32,
            SO_LINGER = 128,
            SO_OOBINLINE = 256,
            /// <summary>
            /// ~128 is the bitwise complement, -129 as an int, with every bit set except bit 7;
            /// likewise ~4 below is -5. ANDing either with most of the single-bit options gives a
            /// nonzero result, so compare them as whole values rather than testing them as masks.
            /// </summary>
            SO_DONTLINGER = ~128,
            SO_EXCLUSIVEADDRUSE = ~4,

            /// <summary>
            /// 4097 to 4104 are 0x1001 to 0x1008: SO_SNDBUF and SO_RCVBUF are adjacent at 0x1001
            /// and 0x1002, and SO_ERROR and SO_TYPE are adjacent at 0x1007 and 0x1008.
            /// </summary>
            SO_SNDBUF = 4097,
            SO_RCVBUF = 4098,
            SO_ERROR = 4103,
            SO_TYPE = 4104,
        }

        /// <summary>
        /// CharSet.Auto lets the marshaller choose the char width for the platform, two bytes on
        /// Unicode systems. The four char fields follow that choice, while the five byte fields
        /// stay one byte each.
        /// </summary>
        [ComVisible(false), CoverageExclude]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct TEXTMETRIC
        {
            /// <summary>
            /// Eleven int fields come first, 44 bytes, followed by the four chars and five bytes.
            /// </summary>
            public int tmHeight;
            public int tmAscent;
            public int tmDescent;
            public int tmInternalLeading;
            public int tmExternalLeading;
            public int tmAveCharWidth;
            public int tmMaxCharWidth;
            public int tmWeight;
            public int tmOverhang;
            public int tmDigitizedAspectX;
            public int tmDigitizedAspectY;
            public char tmFirstChar;
            public char tmLastChar;
            public char tmDefaultChar;
            public char tmBreakChar;
            public byte tmItalic;
            public byte tmUnderlined;
            public byte tmStruckOut;
            public byte tmPitchAndFamily;
            public byte tmCharSet;
        }

        /// <summary>
        /// CLSCompliant(false) is required because every field is uint, which is not CLS-compliant.
        /// Nine uints make 36 bytes, and by the Toolhelp convention dwSize must be set to the
        /// structure's size, for example with Marshal.SizeOf, before it is passed in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto), CLSCompliant(false), ComVisible(false)]
        public struct THREADENTRY32
        {
            public uint dwSize;
            public uint cntUsage;
            public uint th32ThreadID;
            public uint th32OwnerProcessID;
            public uint tpBasePri;
            public uint tpDeltaPri;
            public uint dwFlags;
            public uint th32AccessKey;
            public uint th32CurrentProcessID;
        }

        /// <summary>
        /// NoUpdateCP, Left and Top all share 0, so they mean the absence of bits and cannot be
        /// tested with &amp;. Center is 6, which contains the Right bit 2, and Baseline is 24,
        /// which contains the Bottom bit 8, so HasFlag(Right) is also true for Center. For example,
        /// Center | Baseline is 30.
        /// </summary>
        [Flags, ComVisible(false)]
        public enum TextAlign : int
        {
            NoUpdateCP	= 0,
            UpdateCP	= 1,
            Left 		= 0,
            Right		= 2,
            Center		= 6,
            Top   		= 0,
            Bottom		= 8,
            Baseline	= 24,
            RtlReading	= 256,
        }

        /// <summary>
        /// DT_TOP and DT_LEFT are 0, the result when no vertical or horizontal bit is given. For
        /// example, DT_CENTER | DT_VCENTER | DT_SINGLELINE is 0x25.
        /// </summary>
        [Flags, ComVisible(false)]
        public enum TextFormat : int
        {
            DT_TOP = 0x00000000,
            DT_LEFT = 0x00000000,
            DT_CENTER = 0x00000001,
            DT_RIGHT = 0x00000002,
            DT_VCENTER = 0x00000004,
            DT_BOTTOM = 0x00000008,
            DT_WORDBREAK = 0x00000010,
            DT_SINGLELINE = 0x00000020,
            DT_EXPANDTABS = 0x00000040,
            DT_TABSTOP = 0x00000080,
            DT_NOCLIP = 0x00000100,
            DT_EXTERNALLEADING = 0x00000200,
            DT_CALCRECT = 0x00000400,
            DT_NOPREFIX = 0x00000800,
            DT_INTERNAL = 0x00001000,
            DT_EDITCONTROL = 0x00002000,
            DT_PATH_ELLIPSIS = 0x00004000,
            DT_END_ELLIPSIS = 0x00008000,
            DT_MODIFYSTRING = 0x00010000,
            DT_RTLREADING = 0x00020000,
            DT_WORD_ELLIPSIS = 0x00040000
        }

        /// <summary>
        /// Every member is a single bit, so each combination is distinct; for example, Opaque |
        /// Clipped is 6.
        /// </summary>
        [Flags, ComVisible(false)]
        public enum TextOutFormat : int
        {
            Opaque			= 2,
            Clipped			= 4,
            GlyphIndex		= 16,
            RtlReading		= 128,
            NumericsLocal	= 1024,
            NumericsLatin	= 2048,
            IgnoreLanguage	= 4096,
            Pdy				= 8192
        }

        /// <summary>
        /// ChainLen is followed by seven int entries declared as separate fields instead of an
        /// array, which keeps the struct a fixed 32 bytes with no array marshalling.
        /// </summary>
        [ComVisible(false)]
        public struct WSAPROTOCOLCHAIN
        {
           public int ChainLen;
           public int ChainEntries;
           public int ChainEntries1;
           public int ChainEntries2;
           public int ChainEntries3;
           public int ChainEntries4;
           public int ChainEntries5;
           public int ChainEntries6;
        }

        /// <summary>
        /// No StructLayout is given, and C# structs default to sequential layout, so fields go in
        /// declaration order. With 4-byte alignment, the five leading ints take bytes 0 to 19,
        /// ProviderId sits at 20, dwCatalogEntryId at 36, ProtocolChain at 40, the eleven ints
        /// after it from 72, and szProtocol at 116.
        /// </summary>
        [ComVisible(false)]
        public struct WSAPROTOCOL_INFO
        {
           /// <summary>
           /// Most fields are private, so they only reserve space for the marshaller to fill;
           /// outside code can read just ProtocolChain and szProtocol.
           /// </summary>
           private int dwServiceFlags1;
           private int dwServiceFlags2;
           private int dwServiceFlags3;
           private int dwServiceFlags4;
           private int dwProviderFlags;
           private Guid ProviderId;
           private int dwCatalogEntryId;
           public WSAPROTOCOLCHAIN ProtocolChain;
           private int iVersion;
           private int iAddressFamily;
           private int iMaxSockAddr;
           private int iMinSockAddr;
           private int iSocketType;
           private int iProtocol;
           private int iProtocolMaxOffset;
           private int iNetworkByteOrder;
           private int iSecurityScheme;
           private int dwMessageSize;
           private int dwProviderReserved;

           /// <summary>
           /// szProtocol is the first of 256 consecutive char fields. Together with c00_1 through
           /// c15_15 (15 + 15×16 = 255 more) it forms one fixed buffer, and only its first
           /// character is public. With no CharSet given, the default Ansi setting marshals each
           /// char as one byte, so the buffer takes 256 bytes and the marshalled struct ends at
           /// byte 372.
           /// </summary>
           public char szProtocol;
           private char c00_1;
           private char c00_2;
           private char c00_3;
           private char c00_4;
           private char c00_5;
           private char c00_6;
           private char c00_7;
           private char c00_8;
           private char c00_9;
           private char c00_10;
           private char c00_11;
           private char c00_12;
           private char c00_13;
           private char c00_14;
           private char c00_15;
           private char c01_0;
           private char c01_1;
           private char c01_2;
           private char c01_3;
           private char c01_4;
           private char c01_5;
           private char c01_6;
           private char c01_7;
           private char c01_8;
           private char c01_9;
           private char c01_10;
           private char c01_11;
           private char c01_12;
           private char c01_13;
           private char c01_14;
           private char c01_15;
           private char c02_0;
           private char c02_1;
           private char c02_2;
           private char c02_3;
           private char c02_4;
           private char c02_5;
           private char c02_6;
           private char c02_7;
           private char c02_8;
           private char c02_9;
           private char c02_10;
           private char c02_11;
           private char c02_12;
           private char c02_13;
           private char c02_14;
           private char c02_15;
           private char c03_0;
           private char c03_1;
           private char c03_2;
           private char c03_3;
           private char c03_4;
           private char c03_5;
           private char c03_6;
           private char c03_7;
           private char c03_8;
           private char c03_9;
           private char c03_10;
           private char c03_11;
           private char c03_12;
           private char c03_13;
           private char c03_14;
           private char c03_15;
           private char c04_0;
           private char c04_1;
           private char c04_2;
           private char c04_3;
           private char c04_4;
           private char c04_5;
           private char c04_6;
           private char c04_7;
           private char c04_8;
           private char c04_9;
           private char c04_10;
           private char c04_11;
           private char c04_12;
           private char c04_13;
           private char c04_14;
           private char c04_15;
           private char c05_0;
           private char c05_1;
           private char c05_2;
           private char c05_3;
           private char c05_4;
           private char c05_5;
           private char c05_6;
           private char c05_7;
           private char c05_8;
           private char c05_9;
           private char c05_10;
           private char c05_11;
           private char c05_12;
           private char c05_13;
           private char c05_14;
           private char c05_15;
           private char c06_0;
           private char c06_1;
           private char c06_2;
           private char c06_3;
           private char c06_4;
           private char c06_5;
           private char c06_6;
           private char c06_7;
           private char c06_8;
           private char c06_9;
           private char c06_10;
           private char c06_11;
           private char c06_12;
           private char c06_13;
           private char c06_14;
           private char c06_15;
           private char c07_0;
           private char c07_1;
           private char c07_2;
           private char c07_3;
           private char c07_4;
           private char c07_5;
           private char c07_6;
           private char c07_7;
           private char c07_8;
           private char c07_9;
           private char c07_10;
           private char c07_11;
           private char c07_12;
           private char c07_13;
           private char c07_14;
           private char c07_15;
           private char c08_0;
           private char c08_1;
           private char c08_2;
           private char c08_3;
           private char c08_4;
           private char c08_5;
           private char c08_6;
           private char c08_7;
           private char c08_8;
           private char c08_9;
           private char c08_10;
           private char c08_11;
           private char c08_12;
           private char c08_13;
           private char c08_14;
           private char c08_15;
           private char c09_0;
           private char c09_1;
           private char c09_2;
           private char c09_3;
           private char c09_4;
           private char c09_5;
           private char c09_6;
           private char c09_7;
           private char c09_8;
           private char c09_9;
           private char c09_10;
           private char c09_11;
           private char c09_12;
           private char c09_13;
           private char c09_14;
           private char c09_15;
           private char c10_0;
           private char c10_1;
           private char c10_2;
           private char c10_3;
           private char c10_4;
           private char c10_5;
           private char c10_6;
           private char c10_7;
           private char c10_8;
           private char c10_9;
           private char c10_10;
           private char c10_11;
           private char c10_12;
           private char c10_13;
           private char c10_14;
           private char c10_15;
           private char c11_0;
           private char c11_1;
           private char c11_2;
           private char c11_3;
           private char c11_4;
           private char c11_5;
           private char c11_6;
           private char c11_7;
           private char c11_8;
           private char c11_9;
           private char c11_10;
           private char c11_11;
           private char c11_12;
           private char c11_13;
           private char c11_14;
           private char c11_15;
           private char c12_0;
           private char c12_1;
           private char c12_2;
           private char c12_3;
           private char c12_4;
           private char c12_5;
           private char c12_6;
           private char c12_7;
           private char c12_8;
           private char c12_9;
           private char c12_10;
           private char c12_11;
           private char c12_12;
           private char c12_13;
           private char c12_14;
           private char c12_15;
           private char c13_0;
           private char c13_1;
           private char c13_2;
           private char c13_3;
           private char c13_4;
           private char c13_5;
           private char c13_6;
           private char c13_7;
           private char c13_8;
           private char c13_9;
           private char c13_10;
           private char c13_11;
           private char c13_12;
           private char c13_13;
           private char c13_14;
           private char c13_15;
           private char c14_0;
           private char c14_1;
           private char c14_2;
           private char c14_3;
           private char c14_4;
           private char c14_5;
           private char c14_6;
           private char c14_7;
           private char c14_8;
           private char c14_9;
           private char c14_10;
           private char c14_11;
           private char c14_12;
           private char c14_13;
           private char c14_14;
           private char c14_15;
           private char c15_0;
           private char c15_1;
           private char c15_2;
           private char c15_3;
           private char c15_4;
           private char c15_5;
           private char c15_6;
           private char c15_7;
           private char c15_8;
           private char c15_9;
           private char c15_10;
           private char c15_11;
           private char c15_12;
           private char c15_13;
           private char c15_14;
           private char c15_15;
        };
    };
}
