// Stand-in of the 3D engine's native layer that part 267's tool wrappers call (the engine is not rebuilt here): the
// engine's parameter and result objects as opaque blocks of the size the wrappers allocate, the module functions that
// allocate, construct, copy, destroy and serialize them, and a clear refusal wherever the engine would compute.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

/// <summary>The 3D circle fitter's parameters: its robust-fit settings.</summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct cc3DCircleFitParams
{
    public int RobustFitTechnique;
    public double DistanceThreshold;
    public double Assurance;
    public double WorstCaseProportionOutliers;
}

/// <summary>The 3D circle fitter's result: its residuals (the fitted shape and point indices only the engine gives).</summary>
[StructLayout(LayoutKind.Sequential, Size = 824)]
public struct cc3DCircleFitResult
{
    public double ResidualsPhys3DRms;
    public double ResidualsPhys3DMax;
}

/// <summary>The 3D line fitter's parameters: its robust-fit settings.</summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct cc3DLineFitParams
{
    public int RobustFitTechnique;
    public double DistanceThreshold;
    public double Assurance;
    public double WorstCaseProportionOutliers;
}

/// <summary>The 3D line fitter's result: its residuals (the fitted shape and point indices only the engine gives).</summary>
[StructLayout(LayoutKind.Sequential, Size = 256)]
public struct cc3DLineFitResult
{
    public double ResidualsPhys3DRms;
    public double ResidualsPhys3DMax;
}

/// <summary>The 3D plane fitter's parameters: its robust-fit settings.</summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct cc3DPlaneFitParams
{
    public int RobustFitTechnique;
    public double DistanceThreshold;
    public double Assurance;
    public double WorstCaseProportionOutliers;
}

/// <summary>The 3D plane fitter's result: its residuals (the fitted shape and point indices only the engine gives).</summary>
[StructLayout(LayoutKind.Sequential, Size = 256)]
public struct cc3DPlaneFitResult
{
    public double ResidualsPhys3DRms;
    public double ResidualsPhys3DMax;
}

/// <summary>The cylinder fitter's definitions.</summary>
public static class cc3DCylinderFit2DDefs
{
    /// <summary>How the cylinder is fitted.</summary>
    public enum FitMode
    {
        cc3DCylinderFit2DDefs_FitMode_eLeastSquaresComputeRadiusAndHeight = 0,
        cc3DCylinderFit2DDefs_FitMode_eLeastSquaresUseSpecifiedRadiusAndHeight = 1,
    }
}

/// <summary>The cylinder fitter's parameters: the radius, height and fit mode the wrapper sets.</summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct cc3DCylinderFit2DParams
{
    public double Radius;
    public double Height;
    public double Tolerance;
    public cc3DCylinderFit2DDefs.FitMode Mode;
}

/// <summary>The cylinder fitter's result: found flag and residuals (the cylinder only the engine gives), with the
/// member functions the wrapper calls.</summary>
[StructLayout(LayoutKind.Sequential, Size = 1040)]
public unsafe struct cc3DCylinderFit2DResult
{
    public int Found;
    public double ResidualsPhys3DRms;
    public double ResidualsPhys3DMax;
    public double ResidualsRaw2DRms;
    public double ResidualsRaw2DMax;
    public static void* @new(uint size) => Module1.@new(size);
    public static void delete(cc3DCylinderFit2DResult* memory, uint size) => Module1.delete(memory, size);
    public static cc3DCylinderFit2DResult* CT(cc3DCylinderFit2DResult* self) => Module1.Construct(self);
    public static cc3DCylinderFit2DResult* CT(cc3DCylinderFit2DResult* self, cc3DCylinderFit2DResult* other) => Module1.Copy(self, other);
    /// <summary>Destroys the result; a non-zero flag frees its memory too.</summary>
    public static void Dstr(cc3DCylinderFit2DResult* self, int flags) { if ((flags & 1) != 0) Module1.delete(self); }
    public static void DSZ_ctor(string name, cc3DCylinderFit2DResult* self, SerializationInfo info, StreamingContext ctxt) => Module1.ReadBytes(name, self, info);
    public static void DSZ_get(string name, cc3DCylinderFit2DResult* self, SerializationInfo info, StreamingContext ctxt) => Module1.WriteBytes(name, self, info);
}

/// <summary>The camera calibration: the region of the raw image it was calibrated in (the rest only the engine gives).</summary>
public struct cc3DCameraCalib
{
    public dg CalibRoiRaw2D;
}

/// <summary>The camera calibrator's parameters (opaque).</summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
public struct cc3DCameraCalibParams { }

/// <summary>A native z-value buffer (opaque).</summary>
public struct NorbelorZBuffer { }

/// <summary>The camera calibration's result: its counts and overall residuals (the per-camera and per-pose
/// results only the engine gives).</summary>
[StructLayout(LayoutKind.Sequential, Size = 144)]
public struct cc3DCameraCalibResult
{
    public int NumCameras;
    public int NumCalPlatePoses;
    public double OverallResidualsRaw2DRms;
    public double OverallResidualsRaw2DMax;
    public double OverallResidualsPhys3DRms;
    public double OverallResidualsPhys3DMax;
}

/// <summary>A camera's intrinsic calibration parameters (opaque).</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct ccCalib2ParamsIntrinsic { }

/// <summary>The calibration validation's result: the calibration result it holds.</summary>
public struct cc3DValidateCameraCalibResult
{
    public cc3DCameraCalibResult CameraCalibResult;
}

/// <summary>The calibration validator's definitions.</summary>
public static class cc3DValidateCameraCalibDefs
{
    /// <summary>How the feature positions are constrained.</summary>
    public enum FeaturePositionsConstraints { eDefault = 0 }
}

/// <summary>The calibration validator's parameters: the feature positions' constraint.</summary>
public struct cc3DValidateCameraCalibParams
{
    public cc3DValidateCameraCalibDefs.FeaturePositionsConstraints Constraints;
}

/// <summary>An integer pair (x, y).</summary>
public struct ccIPair
{
    public int X;
    public int Y;
}

/// <summary>An integer rectangle: origin and size.</summary>
public struct dg
{
    public ccIPair Origin;
    public int Width;
    public int Height;
}

/// <summary>A real pair (x, y).</summary>
public struct NativePair
{
    public double X;
    public double Y;
}

/// <summary>A real rectangle: origin and size, with a flag for the null rectangle.</summary>
public struct NativeRectangle
{
    public NativePair Origin;
    public double Width;
    public double Height;
    public int IsNull;
}

/// <summary>The hand-eye calibration's result: whether the camera moved with the hand.</summary>
public struct cc3DHandEyeCalibrationResult
{
    public int IsCameraMoving;
}

/// <summary>The hand-eye calibration's run parameters: the plate rectangle for computing residuals.</summary>
public struct cc3DHandEyeCalibrationRunParams
{
    public NativeRectangle PlateRectangleForResidualComputing;
}

/// <summary>The simple robust pose estimation's parameters: the feature counts and residual thresholds.</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct cc3DRobustPoseEstimationParamsSimple
{
    public int MinNumOfFeaturesModel3DFromAtLeast2Cameras;
    public int MinNumOfFeaturesModel3D;
    public double ResidualsPhys3DRmsThreshold;
    public double ResidualsPhys3DMaxThreshold;
}

/// <summary>The part corresponder that uses 2D poses (opaque), with the member functions the wrapper calls.</summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
public unsafe struct cc3DPartCorresponderUsing2DPoses
{
    public static void* @new(uint size) => Module1.@new(size);
    public static void delete(cc3DPartCorresponderUsing2DPoses* memory, uint size) => Module1.delete(memory, size);
    public static cc3DPartCorresponderUsing2DPoses* CT(cc3DPartCorresponderUsing2DPoses* self) => Module1.Construct(self);
    public static cc3DPartCorresponderUsing2DPoses* CT(cc3DPartCorresponderUsing2DPoses* self, cc3DPartCorresponderUsing2DPoses* other) => Module1.Copy(self, other);
    /// <summary>Destroys the object; a set low bit frees its memory too.</summary>
    public static void Dstr(cc3DPartCorresponderUsing2DPoses* self, int flags) { if ((flags & 1) != 0) Module1.delete(self); }
    public static void DSZ_ctor(string name, cc3DPartCorresponderUsing2DPoses* self, SerializationInfo info, StreamingContext ctxt) => Module1.ReadBytes(name, self, info);
    public static void DSZ_get(string name, cc3DPartCorresponderUsing2DPoses* self, SerializationInfo info, StreamingContext ctxt) => Module1.WriteBytes(name, self, info);
}

/// <summary>The shape projector's parameters (opaque).</summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
public struct cc3DShapeProjectParams { }

/// <summary>The graphic properties of projected shapes (opaque).</summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
public struct ccGraphicProps { }

/// <summary>The 2D line fitter's result: found flag and residuals (the fitted segment only the engine gives).</summary>
[StructLayout(LayoutKind.Sequential, Size = 272)]
public struct cc3DLineFit2DResult
{
    public int Found;
    public double ResidualsRaw2DRms;
    public double ResidualsRaw2DMax;
    public double ResidualsPhys3DRms;
    public double ResidualsPhys3DMax;
    public double MinDeltaResidualsRaw2DRms;
    public double MinDeltaResidualsRaw2DMax;
    public double MinDeltaResidualsPhys3DRms;
    public double MinDeltaResidualsPhys3DMax;
}

/// <summary>The 2D line fitter's parameters.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct cc3DLineFit2DParams
{
    public double Value;
}

/// <summary>The 2D circle fitter's definitions.</summary>
public static class cc3DCircleFit2DDefs
{
    /// <summary>How the circle is fitted.</summary>
    public enum FitMode
    {
        LeastSquaresComputeRadius = 0,
        LeastSquaresUseSpecifiedRadius = 1,
    }
}

/// <summary>The 2D circle fitter's result: its residuals (the fitted circle only the engine gives).</summary>
[StructLayout(LayoutKind.Sequential, Size = 784)]
public struct cc3DCircleFit2DResult
{
    public double ResidualsRaw2DRms;
    public double ResidualsRaw2DMax;
    public double ResidualsPhys3DRms;
    public double ResidualsPhys3DMax;
}

/// <summary>The 2D circle fitter's parameters: the radius and the fit mode.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct cc3DCircleFit2DParams
{
    public double Radius;
    public cc3DCircleFit2DDefs.FitMode Mode;
}

/// <summary>An image warp (the lens distortion correction's map; opaque).</summary>
[StructLayout(LayoutKind.Sequential, Size = 400)]
public struct ccImageWarp { }

public static unsafe partial class Module1
{
    /// <summary>The message of every call that needs the 3D engine's computing.</summary>
    public const string No3DEngine = "The 3D engine is not available here.";

    /// <summary>Allocates native memory (zeroed).</summary>
    public static void* @new(ulong size)
    {
        IntPtr p = Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1UL));
        byte* b = (byte*)p;
        for (ulong i = 0; i < size; i++) b[i] = 0;
        return (void*)p;
    }

    /// <summary>Frees memory allocated with @new.</summary>
    public static void delete(void* memory, ulong size) => delete(memory);

    internal static T* Construct<T>(T* self) where T : unmanaged
    {
        if (self != null) *self = default(T);
        return self;
    }

    internal static T* Copy<T>(T* self, T* other) where T : unmanaged
    {
        if (self != null) *self = other != null ? *other : default(T);
        return self;
    }

    /// <summary>Stores the object's bytes under its type name.</summary>
    internal static void WriteBytes<T>(string name, T* self, SerializationInfo info) where T : unmanaged
    {
        if (self == null || info == null) return;
        byte[] bytes = new byte[sizeof(T)];
        Marshal.Copy((IntPtr)self, bytes, 0, bytes.Length);
        info.AddValue(name, bytes);
    }

    /// <summary>Restores the object's bytes stored under its type name, if they were stored.</summary>
    internal static void ReadBytes<T>(string name, T* self, SerializationInfo info) where T : unmanaged
    {
        if (self == null || info == null) return;
        foreach (SerializationEntry e in info)
        {
            if (e.Name == name && e.Value is byte[] bytes && bytes.Length == sizeof(T))
            {
                Marshal.Copy(bytes, 0, (IntPtr)self, bytes.Length);
                return;
            }
        }
    }

    /// <summary>Work of the engine (estimating a pose, projecting a shape): refused.</summary>
    public static void Engine3DCompute(string what)
    {
        throw new InvalidOperationException(what + ": " + No3DEngine);
    }

    /// <summary>What only the engine's fit puts into a result (the fitted shape, the point indices): refused.</summary>
    public static T Engine3DResult<T>(void* result)
    {
        if (result == null) throw new ArgumentNullException("result");
        throw new InvalidOperationException(No3DEngine);
    }

    // Constructors (default and copy) of the fitters' parameters and results. A new parameter object holds the
    // robust-fit defaults: all points, distance 1, assurance 0.99, half outliers (those of the managed settings).
    public static cc3DCircleFitParams* eue(cc3DCircleFitParams* self)
    {
        if (self != null) *self = new cc3DCircleFitParams { DistanceThreshold = 1.0, Assurance = 0.99, WorstCaseProportionOutliers = 0.5 };
        return self;
    }

    public static cc3DLineFitParams* eto(cc3DLineFitParams* self)
    {
        if (self != null) *self = new cc3DLineFitParams { DistanceThreshold = 1.0, Assurance = 0.99, WorstCaseProportionOutliers = 0.5 };
        return self;
    }

    public static cc3DPlaneFitParams* etw(cc3DPlaneFitParams* self)
    {
        if (self != null) *self = new cc3DPlaneFitParams { DistanceThreshold = 1.0, Assurance = 0.99, WorstCaseProportionOutliers = 0.5 };
        return self;
    }

    public static cc3DCircleFitResult* dra(cc3DCircleFitResult* self) => Construct(self);
    public static cc3DCircleFitResult* dra(cc3DCircleFitResult* self, cc3DCircleFitResult* other) => Copy(self, other);
    public static cc3DLineFitResult* drb(cc3DLineFitResult* self) => Construct(self);
    public static cc3DLineFitResult* drb(cc3DLineFitResult* self, cc3DLineFitResult* other) => Copy(self, other);
    public static cc3DPlaneFitResult* drc(cc3DPlaneFitResult* self) => Construct(self);
    public static cc3DPlaneFitResult* drc(cc3DPlaneFitResult* self, cc3DPlaneFitResult* other) => Copy(self, other);

    /// <summary>Constructs the cylinder fitter's parameters from a radius, height, tolerance and fit mode.</summary>
    public static cc3DCylinderFit2DParams* evf(cc3DCylinderFit2DParams* self, double radius, double height, double tolerance, cc3DCylinderFit2DDefs.FitMode mode)
    {
        if (self != null)
        {
            *self = default(cc3DCylinderFit2DParams);
            self->Radius = radius;
            self->Height = height;
            self->Tolerance = tolerance;
            self->Mode = mode;
        }
        return self;
    }

    /// <summary>Sets the cylinder fitter's fit mode.</summary>
    public static void evi(cc3DCylinderFit2DParams* self, cc3DCylinderFit2DDefs.FitMode mode)
    {
        if (self != null) self->Mode = mode;
    }

    // Destructors of the results (they hold nothing of their own here).
    public static void eul(cc3DCircleFitResult* self) { }
    public static void etv(cc3DLineFitResult* self) { }
    public static void eud(cc3DPlaneFitResult* self) { }

    // Serialization: restore (constructor) and store (GetObjectData) the object's bytes.
    public static void dvt(string name, cc3DCircleFitResult* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dvu(string name, cc3DCircleFitResult* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dvv(string name, cc3DCircleFitParams* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dvw(string name, cc3DCircleFitParams* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dvx(string name, cc3DLineFitResult* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dvy(string name, cc3DLineFitResult* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dvz(string name, cc3DLineFitParams* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dwa(string name, cc3DLineFitParams* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dwb(string name, cc3DPlaneFitResult* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dwc(string name, cc3DPlaneFitResult* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dwd(string name, cc3DPlaneFitParams* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dwe(string name, cc3DPlaneFitParams* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dwj(string name, cc3DCylinderFit2DParams* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dwk(string name, cc3DCylinderFit2DParams* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);

    // Scalar-deleting destructors: a set low bit frees the memory too.
    public static void exi(cc3DCameraCalib* self, uint flags) { if ((flags & 1) != 0) delete(self); }
    public static void exf(ccCalib2ParamsIntrinsic* self, uint flags) { if ((flags & 1) != 0) delete(self); }
    public static void exl(cc3DCameraCalibResult* self, uint flags) { if ((flags & 1) != 0) delete(self); }
    public static void exr(cc3DValidateCameraCalibResult* self, uint flags) { if ((flags & 1) != 0) delete(self); }
    public static void esy(cc3DCameraCalibParams* self) { }

    // Copy constructors.
    public static ccCalib2ParamsIntrinsic* frx(ccCalib2ParamsIntrinsic* self, ccCalib2ParamsIntrinsic* other) => Copy(self, other);
    public static cc3DCameraCalibResult* eqc(cc3DCameraCalibResult* self, cc3DCameraCalibResult* other) => Copy(self, other);
    public static cc3DRobustPoseEstimationParamsSimple* evo(cc3DRobustPoseEstimationParamsSimple* self) => Construct(self);

    /// <summary>Copy-constructs a calibration validation result.</summary>
    public static cc3DValidateCameraCalibResult* NewValidateCameraCalibResult(cc3DValidateCameraCalibResult* self, cc3DValidateCameraCalibResult* other) => Copy(self, other);

    /// <summary>The calibration result that a validation result holds.</summary>
    public static cc3DCameraCalibResult* eqp(cc3DValidateCameraCalibResult* self) => self == null ? null : &self->CameraCalibResult;

    /// <summary>Sets the camera calibrator's telecentric z-values: that needs the engine's calibration.</summary>
    public static void gxv(cc3DCameraCalibParams* self, NorbelorZBuffer* zs) => throw new InvalidOperationException(No3DEngine);

    // Pixel rectangles.
    // A pixel rectangle (the library's ccPelRect) has dg's layout; it is taken as void* since that type is internal to
    // the library.
    public static void eoy(void* self, int x, int y, int width, int height)
    {
        dg* rect = (dg*)self;
        rect->Origin.X = x; rect->Origin.Y = y; rect->Width = width; rect->Height = height;
    }
    public static ccIPair* ezl(dg* self) => &self->Origin;
    public static int* ezb(ccIPair* self) => &self->X;
    public static int* ezc(ccIPair* self) => &self->Y;
    public static int ezm(dg* self) => self->Width;
    public static int ezn(dg* self) => self->Height;

    // Real rectangles.
    public static void InitRectangle(NativeRectangle* self) { *self = default(NativeRectangle); self->IsNull = 1; }
    public static void InitRectangle(NativeRectangle* self, double x, double y, double width, double height)
    {
        *self = default(NativeRectangle);
        self->Origin.X = x; self->Origin.Y = y; self->Width = width; self->Height = height;
    }
    public static bool IsRectangleNull(NativeRectangle* self) => self->IsNull != 0;
    public static NativePair* RectangleOrigin(NativeRectangle* self) => &self->Origin;
    public static double* PairX(NativePair* self) => &self->X;
    public static double* PairY(NativePair* self) => &self->Y;
    public static double RectangleWidth(NativeRectangle* self) => self->Width;
    public static double RectangleHeight(NativeRectangle* self) => self->Height;

    // The calibration validator's parameters.
    public static cc3DValidateCameraCalibParams* NewValidateCameraCalibParams(cc3DValidateCameraCalibParams* self, cc3DValidateCameraCalibDefs.FeaturePositionsConstraints constraints)
    {
        if (self != null) self->Constraints = constraints;
        return self;
    }
    public static void RestoreValidateCameraCalibParams(string name, cc3DValidateCameraCalibParams* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void StoreValidateCameraCalibParams(string name, cc3DValidateCameraCalibParams* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void duy(string name, cc3DCameraCalibParams* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dwl(string name, cc3DRobustPoseEstimationParamsSimple* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dwm(string name, cc3DRobustPoseEstimationParamsSimple* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);

    // The shape projector's parameters and graphic properties.
    public static cc3DShapeProjectParams* NewShapeProjectParams(cc3DShapeProjectParams* self) => Construct(self);
    public static ccGraphicProps* NewGraphicPropsVector(ccGraphicProps* self, int count) => Construct(self);
    public static void RestoreShapeProjectParams(string name, cc3DShapeProjectParams* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void StoreShapeProjectParams(string name, cc3DShapeProjectParams* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void RestoreGraphicProps(string name, ccGraphicProps* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void StoreGraphicProps(string name, ccGraphicProps* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);

    // The 2D line and circle fitters and the image warp.
    public static cc3DLineFit2DResult* dqo(cc3DLineFit2DResult* self) => Construct(self);
    public static cc3DLineFit2DResult* dqo(cc3DLineFit2DResult* self, cc3DLineFit2DResult* other) => Copy(self, other);
    public static cc3DCircleFit2DResult* dqq(cc3DCircleFit2DResult* self) => Construct(self);
    public static cc3DLineFit2DParams* euu(cc3DLineFit2DParams* self, double value)
    {
        if (self != null) self->Value = value;
        return self;
    }
    public static cc3DCircleFit2DParams* eum(cc3DCircleFit2DParams* self, double radius, cc3DCircleFit2DDefs.FitMode mode)
    {
        if (self != null) { *self = default(cc3DCircleFit2DParams); self->Radius = radius; self->Mode = mode; }
        return self;
    }
    public static void euo(cc3DCircleFit2DParams* self, cc3DCircleFit2DDefs.FitMode mode) { if (self != null) self->Mode = mode; }
    public static ccImageWarp* fkq(ccImageWarp* self) => Construct(self);
    public static ccImageWarp* fkq(ccImageWarp* self, ccImageWarp* other) => Copy(self, other);
    public static void fkr(ccImageWarp* self) { }
    /// <summary>True when two image warps hold the same bytes.</summary>
    public static bool fku(ccImageWarp* a, ccImageWarp* b)
    {
        if (a == null || b == null) return a == b;
        byte* x = (byte*)a, y = (byte*)b;
        for (int i = 0; i < sizeof(ccImageWarp); i++) if (x[i] != y[i]) return false;
        return true;
    }
    public static void dvh(string name, cc3DLineFit2DResult* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dvi(string name, cc3DLineFit2DResult* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dvj(string name, cc3DLineFit2DParams* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dvk(string name, cc3DLineFit2DParams* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dvl(string name, cc3DCircleFit2DResult* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dvm(string name, cc3DCircleFit2DResult* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dvn(string name, cc3DCircleFit2DParams* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dvo(string name, cc3DCircleFit2DParams* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);
    public static void dvp(string name, ccImageWarp* self, SerializationInfo info, StreamingContext ctxt) => ReadBytes(name, self, info);
    public static void dvq(string name, ccImageWarp* self, SerializationInfo info, StreamingContext ctxt) => WriteBytes(name, self, info);

    /// <summary>True when two results have the same inlier indices and the same outlier indices.</summary>
    public static bool dqz(List<int> inliersA, List<int> inliersB, List<int> outliersA, List<int> outliersB)
    {
        return SameIndices(inliersA, inliersB) && SameIndices(outliersA, outliersB);
    }

    private static bool SameIndices(List<int> a, List<int> b)
    {
        if (a == null || b == null) return a == b;
        if (a.Count != b.Count) return false;
        for (int i = 0; i < a.Count; i++)
            if (a[i] != b[i]) return false;
        return true;
    }
}
