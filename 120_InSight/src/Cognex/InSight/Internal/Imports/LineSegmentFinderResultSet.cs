using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Util;

namespace Cognex.InSight.Internal.Imports {
    /// <summary>
    /// The segments one run of the native line-segment finder found; indexes lie in [0, count) from GetCount.
    /// </summary>
    internal static class LineSegmentFinderResultSet {
        /// <summary>
        /// One segment, from (X0, Y0) to (X1, Y1); the layout must match the native struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct LineSegment {
            public Int32 Number;
            public Single X0;
            public Single Y0;
            public Single X1;
            public Single Y1;
        }

        static LineSegmentFinderResultSet() {
            NativeDll.ExtractAndLoad();
        }

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "LineSegmentFinderResultSet_Release", CallingConvention = CallingConvention.Cdecl)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        public static extern Status Release(ref IntPtr handle);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "LineSegmentFinderResultSet_GetCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status GetCount(IntPtr handle, ref Int32 count);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "LineSegmentFinderResultSet_GetResult", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status GetResult(IntPtr handle, Int32 index, ref LineSegment result);
    }
}
