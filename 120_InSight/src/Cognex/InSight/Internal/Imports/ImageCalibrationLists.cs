using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Util;

namespace Cognex.InSight.Internal.Imports {
    /// <summary>
    /// A list of grid calibration features (image and world points) that the native calibrator returns.
    /// </summary>
    internal static class ImageCalibrationFeatureList {
        static ImageCalibrationFeatureList() {
            NativeDll.ExtractAndLoad();
        }

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibrationFeatureList_Release", CallingConvention = CallingConvention.Cdecl)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        public static extern Status Release(ref IntPtr handle);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibrationFeatureList_GetCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status GetCount(IntPtr handle, ref Int32 count);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibrationFeatureList_GetFeature", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status GetFeature(IntPtr handle, Int32 index, ref ImageCalibration.Feature feature);
    }

    /// <summary>
    /// The neighbor table of the features the native calibrator found: for each feature, up to
    /// MaxNeighborsPerFeature neighbors.
    /// </summary>
    internal static class ImageCalibrationNeighborInfoList {
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct Neighbor {
            public Int32 Index;
            public Int32 Distance;
            public Int32 Angle;
        }

        static ImageCalibrationNeighborInfoList() {
            NativeDll.ExtractAndLoad();
        }

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibrationNeighborInfoList_Release", CallingConvention = CallingConvention.Cdecl)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        public static extern Status Release(ref IntPtr handle);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibrationNeighborInfoList_GetSize", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status GetSize(IntPtr handle, ref Int32 neighborCount, ref Int32 maxNeighborsPerFeature);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibrationNeighborInfoList_GetNeighborInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status GetNeighborInfo(IntPtr handle, Int32 featureIndex, Int32 neighborIndex, ref Neighbor neighbor);
    }
}
