/*
 * Declares the dual COM interface of a rigid 2D transform. It lets managed code set and read
 * rotation and translation, map points, vectors and angles, and obtain copies, inverses, rigid
 * compositions and a CogTransform2DLinear. Each member carries a fixed DispId, so it is reachable
 * both by vtable slot and by IDispatch number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Members bind by declaration position, so the order below must not change.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("9CCF9EA7-FDA6-4453-9879-0F5B43BF9D51")]
    public interface ICogTransform2DRigid
    {
        /// <summary>
        /// Tolerance defaults to 0.0, so omitting it passes zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100F076)]
        bool Identity([In] double Tolerance = 0.0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100F040)]
        void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x100F078)]
        CogTransform2DRigid Copy();

        /// <summary>
        /// Compose accepts and returns only CogTransform2DRigid. Combining with another transform
        /// kind needs the base-interface ComposeBase form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x100F079)]
        CogTransform2DRigid Compose([In][MarshalAs(UnmanagedType.Interface)] CogTransform2DRigid RightSide);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x100F07A)]
        CogTransform2DRigid Invert();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100F07B)]
        void MapVector([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100F07C)]
        void SetRotationTranslation([In] double Rotation, [In] double TranslationX, [In] double TranslationY);

        /// <summary>
        /// The three outputs come back through out parameters in the same order
        /// SetRotationTranslation takes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100F07D)]
        void GetRotationTranslation([Optional] out double Rotation, [Optional] out double TranslationX, [Optional] out double TranslationY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100F07F)]
        double MapAngle([In] double Angle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x100F080)]
        CogTransform2DLinear GetLinearTransform();
    }
}
