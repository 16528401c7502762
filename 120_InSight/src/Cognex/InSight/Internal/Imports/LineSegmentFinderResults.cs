using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal.Imports
{
    /// <summary>
    ///     Native functions for the line segment finder results.
    /// </summary>
    internal static class LineSegmentFinderResults
    {
        /// <summary>
        ///     Release the line segment finder results using the native code.
        /// </summary>
        /// <param name="handle">Handle of line segment finder results.</param>
        [DllImport("Cognex.InSight.Internal.Native.dll",
                   EntryPoint = "LineSegmentFinderResults_Release",
                   CallingConvention = CallingConvention.Cdecl)]
        [System.Runtime.ConstrainedExecution.ReliabilityContract(
            System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
            System.Runtime.ConstrainedExecution.Cer.Success)]
        public extern static Int32 Release(ref IntPtr handle);

        /// <summary>
        ///     Returns the number of line segments in the line segment finder results.
        /// </summary>
        /// <param name="handle">Handle to the line segment finder results.</param>
        /// <param name="count">The number of line segments found.</param>
        [DllImport("Cognex.InSight.Internal.Native.dll",
                   EntryPoint = "LineSegmentFinderResults_GetCount",
                   CallingConvention = CallingConvention.Cdecl)]
        public extern static Int32 GetCount(IntPtr handle,
                                            ref Int32 count);

        /// <summary>
        /// Layout and Pack = 8 must match the native line-segment struct that GetResult fills by
        /// reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct LineSegment
        {
            /// <summary>
            /// Segment runs from (X0, Y0) to (X1, Y1).
            /// </summary>
            public int Number;
            public float X0;
            public float Y0;
            public float X1;
            public float Y1;
        }

        /// <summary>
        ///     Populates the specified result with the specified data at the specified index.
        /// </summary>
        /// <param name="handle">Handle to the line segment finder results.</param>
        /// <param name="index">The index of the line segment found.</param>
        /// <param name="result">The line segment results.</param>
        [DllImport("Cognex.InSight.Internal.Native.dll",
                   EntryPoint = "LineSegmentFinderResults_GetResult",
                   CallingConvention = CallingConvention.Cdecl)]
        public extern static Int32 GetResult(IntPtr handle, int index, ref LineSegment result);
    }
}
