// The window messages' structures and codes with which the tree view (CogTreeView) custom-draws its nodes; no part
// of this namespace held them (the framework's own NativeMethods is internal to it).
using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation.Internal
{
    internal static class NativeMethods
    {
        public const int NM_CUSTOMDRAW = -12;
        public const int CDDS_PREPAINT = 0x00000001;
        public const int CDDS_ITEMPREPAINT = 0x00010001;
        public const int CDRF_NOTIFYITEMDRAW = 0x00000020;

        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NMCUSTOMDRAW
        {
            public NMHDR hdr;
            public int dwDrawStage;
            public IntPtr hdc;
            public RECT rc;
            private IntPtr itemSpec;
            public int uItemState;
            public IntPtr lItemlParam;

            /// <summary>The item being drawn (a tree item's handle).</summary>
            public long dwItemSpec { get { return itemSpec.ToInt64(); } }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NMTVCUSTOMDRAW
        {
            public NMCUSTOMDRAW nmcd;
            public int clrText;
            public int clrTextBk;
            public int iLevel;
        }
    }
}
