/*
 * Exposes a COM class for a 2D transform that combines perspective, radial and linear terms, so
 * managed code can create it with new and call it through any of the interfaces it lists. Every
 * member is an extern InternalCall stub that the runtime forwards to the COM object named by the
 * Guid attribute, so no managed logic runs here. Results, errors and side effects all come from
 * that object. Its fifteen parameters are written together by SetPerspectiveRadialLinearParams and
 * read back in the same order by GetPerspectiveRadialLinearParams.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// ComSourceInterfaces names ICogChangeEvent as the outgoing event interface, given as a
    /// null-separated list ending in a double null, and this is what lets managed handlers attach
    /// through ICogChangeEvent_Event. FCanCreate lets the object be created directly, and
    /// ClassInterfaceType.None means it exposes no class interface of its own.
    /// </summary>
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CBCB585B-259A-4134-9A77-63BBE85FACD3")]
    [ComImport]
    public class CogTransform2DPerspectiveAndRadialClass : ICogTransform2DPerspectiveAndRadial, CogTransform2DPerspectiveAndRadial, ICogChangeEvent_Event, ICogTransform2D, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        /// <summary>
        /// Takes a ProgID or class ID as a BSTR and returns the created object as a raw IUnknown,
        /// so the caller must cast it to the interface it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Declared with ResumeAndFireEvent below; neither stub tracks calls, so how the two
        /// interact is decided entirely by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// SpecialName marks this as the by-value setter of the Tag property, and
        /// UnmanagedType.Struct sends the value as a VARIANT, so it must be of a type that converts
        /// to one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// Options defaults to cogPersistOptionAll when omitted, so callers that want anything
        /// narrower must pass a value explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        /// <summary>
        /// Explicit IPersist implementation, reached only through an IPersist reference; it calls
        /// into the same instance as the public GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// Follows IPersistStream: fClearDirty is a COM BOOL carried as int, and a nonzero value
        /// asks the object to clear its dirty state after writing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// DispId fixes the dispatch ID used for late-bound calls; the mapped coordinates come back
        /// through the two out parameters, not a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838720)]
        public virtual extern void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double[] MapPoints([In] ref double[] InputXY);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogTransform2DLinear LinearTransform([In] double X, [In] double Y);

        /// <summary>
        /// Explicit ICogTransform2D version, bound only when the object is held as ICogTransform2D;
        /// class-typed callers reach the public MapPoint instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTransform2D.MapPoint([In] double X, [In] double Y, [Optional, Out] out double MappedX, [Optional, Out] out double MappedY);

        /// <summary>
        /// FromPoints is passed by reference as a two-dimensional array, and the RMS error of the
        /// fit comes back through the out parameter alongside the returned linear transform.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear BestFitLinearTransform([In] ref double[,] FromPoints, [Optional, Out] out double RMSError);

        /// <summary>
        /// Copy and Invert return the concrete perspective-and-radial type, while Compose, like
        /// ComposeBase, takes and returns the general ICogTransform2D.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031200)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DPerspectiveAndRadial Copy();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031201)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D Compose([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031202)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DPerspectiveAndRadial Invert();

        /// <summary>
        /// Each Base variant types its result as ICogTransform2D, so callers working against the
        /// general interface need no cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D CopyBase();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D ComposeBase([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D InvertBase();

        /// <summary>
        /// Writes all fifteen parameters in one call: eight perspective terms, the radial term,
        /// five linear terms and the Inverted flag. Each has a matching entry in
        /// CogTransform2DPerspectiveAndRadialStateIDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031205)]
        public virtual extern void SetPerspectiveRadialLinearParams([In] double Pxx, [In] double Pxy, [In] double Pxc, [In] double Pyx, [In] double Pyy, [In] double Pyc, [In] double Pdx, [In] double Pdy, [In] double RadialK, [In] double Scaling, [In] double Aspect, [In] double Skew, [In] double TranslationX, [In] double TranslationY, [In] bool Inverted);

        /// <summary>
        /// Returns the same fifteen values through out parameters, in the setter's argument order,
        /// so they can be passed straight back to SetPerspectiveRadialLinearParams.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031206)]
        public virtual extern void GetPerspectiveRadialLinearParams([Optional, Out] out double Pxx, [Optional, Out] out double Pxy, [Optional, Out] out double Pxc, [Optional, Out] out double Pyx, [Optional, Out] out double Pyy, [Optional, Out] out double Pyc, [Optional, Out] out double Pdx, [Optional, Out] out double Pdy, [Optional, Out] out double RadialK, [Optional, Out] out double Scaling, [Optional, Out] out double Aspect, [Optional, Out] out double Skew, [Optional, Out] out double TranslationX, [Optional, Out] out double TranslationY, [Optional, Out] out bool Inverted);

        /// <summary>
        /// Tolerance defaults to 0 when omitted; the test for the given point is carried out by the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031208)]
        public virtual extern bool Singular([In] double X, [In] double Y, [In] double Tolerance = 0);
    }
}
