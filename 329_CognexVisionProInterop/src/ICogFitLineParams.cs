/*
 * Declares the COM interface for the input points of a line fit, which managed code uses to read
 * and edit a point list held by a native object. Each call goes through the runtime's COM interop.
 * Members must keep their declared order, because that order fixes the vtable slots.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk on every call
    /// into the native object.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("88E73CF0-227C-4B12-A49C-91078ADA12D4")]
    public interface ICogFitLineParams {
        /// <summary>
        /// get_Y and set_Y share one DispId, so they form the getter and setter of a single indexed
        /// dispatch property Y, keyed by point index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x102C110)]
        double get_Y([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x102C110)]
        void set_Y([In] int Index, [In] double pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x102C141)]
        void AddPoint([In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x102C142)]
        void SetPoint([In] int Index, [In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x102C143)]
        void DeletePoint([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x102C144)]
        void GetPoint([In] int Index, [Optional, Out] out double X, [Optional, Out] out double Y);
    }
}
