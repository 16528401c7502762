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
