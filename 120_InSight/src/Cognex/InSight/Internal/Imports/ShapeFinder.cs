using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal.Util;

namespace Cognex.InSight.Internal.Imports {
    /// <summary>
    /// The entry points of the native shape finder. A results handle from Run is released through
    /// ShapeFinderResultSet.
    /// </summary>
    internal static class ShapeFinder {
        /// <summary>
        /// The native parameter struct; field order and types must match the native side.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct Parameters {
            public Single Width;
            public Single Aspect;
            public Single Overlap;
            public Int32 NumberToFind;
            [MarshalAs(UnmanagedType.I4)] public Boolean ScoreUsingClutter;
            public Single Angle;
            public Single Elasticity;
            public Single AcceptThreshold;
            public SolmetorShapeKind ShapeType;
            public SolmetorShapePolarity Polarity;
            public Single ScaleLowPercent;
            public Single ScaleHighPercent;
            public Single AngleLowDegrees;
            public Single AngleHighDegrees;
        }

        static ShapeFinder() {
            NativeDll.ExtractAndLoad();
        }

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ShapeFinder_Create", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status Create(ref IntPtr handle);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ShapeFinder_Release", CallingConvention = CallingConvention.Cdecl)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        public static extern Status Release(ref IntPtr handle);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ShapeFinder_GetParameters", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status GetParameters(IntPtr handle, ref Parameters parameters);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ShapeFinder_SetParameters", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SetParameters(IntPtr handle, ref Parameters parameters);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ShapeFinder_Run", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status Run(IntPtr handle, IntPtr imageHandle, ref IntPtr resultsHandle);
    }

    /// <summary>
    /// The shapes one run of the native shape finder found; indexes lie in [0, count) from GetCount.
    /// </summary>
    internal static class ShapeFinderResultSet {
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct Result {
            public Single CenterX;
            public Single CenterY;
            public Single Width;
            public Single Height;
            public Single Angle;
            public SolmetorShapeKind ShapeType;
        }

        static ShapeFinderResultSet() {
            NativeDll.ExtractAndLoad();
        }

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ShapeFinderResultSet_Release", CallingConvention = CallingConvention.Cdecl)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        public static extern Status Release(ref IntPtr handle);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ShapeFinderResultSet_GetCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status GetCount(IntPtr handle, ref Int32 count);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ShapeFinderResultSet_GetResult", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status GetResult(IntPtr handle, Int32 index, ref Result result);
    }
}
