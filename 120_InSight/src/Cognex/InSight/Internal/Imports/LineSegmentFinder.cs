/*
 * Binds the native line segment finder. Create writes a tool handle, Run takes that handle plus an
 * image handle and writes a result-set handle, and Release frees the tool handle. The static
 * constructor loads the native DLL before any call binds.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Util;

namespace Cognex.InSight.Internal.Imports {
    internal static class LineSegmentFinder {
        static LineSegmentFinder() {
            NativeDll.ExtractAndLoad();
        }

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "LineSegmentFinder_Create", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status Create(ref IntPtr handle);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "LineSegmentFinder_Release", CallingConvention = CallingConvention.Cdecl)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        public static extern Status Release(ref IntPtr handle);

        /// <summary>
        /// The wrapper frees the written results handle with LineSegmentFinderResultSet.Release.
        /// </summary>
        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "LineSegmentFinder_Run", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status Run(IntPtr handle, IntPtr imageHandle, ref IntPtr resultsHandle);
	}
}
