/*
 * Declares the native entry points of the grid calibration engine and the two point and feature
 * structs it exchanges with managed code. The wrapper creates one calibrator handle with Create.
 * It then passes that handle to ExtractFeatures, GetNeighborInfo, AnalyzeFeatures, the two
 * AcceptFeatures calls and Calibrate, and frees it with Release. Each call returns a Status. List
 * results come back through ref IntPtr handles, which the wrapper frees with the matching list
 * Release.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Cognex.InSight.Controls.Display.CalibrateGrid;
using Cognex.InSight.Internal.Util;

namespace Cognex.InSight.Internal.Imports {
    internal static class ImageCalibration {
        /// <summary>
        /// Two doubles laid out in order with 8-byte packing, so an array of these marshals as a
        /// flat run of X, Y pairs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct Point {
            public Double X;
            public Double Y;
        }

        /// <summary>
        /// Image comes before World in memory; the wrapper copies them in that order into columns
        /// ImageX, ImageY, WorldX, WorldY.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct Feature {
            public Point Image;
            public Point World;
        }

        /// <summary>
        /// Runs before the first use of any member of this class, so the native DLL is extracted
        /// and loaded before a DllImport call binds to it.
        /// </summary>
        static ImageCalibration() {
            NativeDll.ExtractAndLoad();
        }

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibration_Create", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status Create(ref IntPtr handle);

        /// <summary>
        /// The reliability contract lets a safe handle call this from a constrained execution
        /// region when it frees the calibrator.
        /// </summary>
        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibration_Release", CallingConvention = CallingConvention.Cdecl)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        public static extern Status Release(ref IntPtr handle);

        /// <summary>
        /// The pitch and unit values are passed by ref, so the native side can write them back, and
        /// the wrapper lets a zero pitch through for that reason.
        /// </summary>
        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibration_ExtractFeatures", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status ExtractFeatures(
              IntPtr handle
            , IntPtr imageHandle
            , Int32 imageOffsetX
            , Int32 imageOffsetY
            , Int32 regionPointCount
            , [MarshalAs(UnmanagedType.LPArray)] Point[] regionPoints
            , [MarshalAs(UnmanagedType.I4)] SolmetorCalibrateGridType gridType
            , ref Double gridPitchX
            , ref Double gridPitchY
            , [MarshalAs(UnmanagedType.I4)]  ref SolmetorCalibrateGridUnit gridUnit
            , ref IntPtr featuresHandle);

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibration_GetNeighborInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status GetNeighborInfo(
            IntPtr handle
            , ref IntPtr neighborListHandle);

        /// <summary>
        /// The feature indices cross as 16-bit values; the wrapper narrows its Int32 arguments to
        /// Int16.
        /// </summary>
        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibration_AnalyzeFeatures", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status AnalyzeFeatures(
            IntPtr handle
            , IntPtr imageHandle
            , Int16 originIndex
            , Int16 xAxisIndex
            , Int16 yAxisIndex
            , ref IntPtr featureListHandle
        );

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibration_AcceptFeaturesWithUnknownMotion", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status AcceptFeaturesWithUnknownMotion(
            IntPtr handle
            , Int32 poseNumber
        );

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibration_AcceptFeaturesWithKnownMotion", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status AcceptFeaturesWithKnownMotion(
            IntPtr handle
            , Int32 poseNumber
            , Double poseX
            , Double poseY
            , Double poseAngle
        );

        [DllImport("Cognex.InSight.Internal.Native.dll", EntryPoint = "ImageCalibration_Calibrate", CallingConvention = CallingConvention.Cdecl)]
        public static extern Status Calibrate(
            IntPtr handle
            , [MarshalAs(UnmanagedType.I4)]  SolmetorCalibrateGridMotion motion
            , [MarshalAs(UnmanagedType.I4)]  SolmetorCalibrateDistortionModel distortionModel
            , ref double overallRmsResiduals
            , ref double overallMaxResiduals
            , ref IntPtr featureListHandle
        );
	}
}
