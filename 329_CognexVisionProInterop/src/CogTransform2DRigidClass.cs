/*
 * Exposes a COM class for a rigid 2D transform that is set by a rotation and an X and Y
 * translation. It offers point, vector and angle mapping, composition, inversion, stream
 * persistence and change events. Every member is an extern InternalCall stub that the runtime
 * forwards to the COM object named by the Guid, so no managed logic runs here.
 * SetRotationTranslation and GetRotationTranslation write and read the three values together, and
 * CogTransform2DRigidStateIDs lists one ID per value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// Same attribute set as the perspective-and-radial class: the object can be created directly,
    /// exposes no class interface, and uses ICogChangeEvent as the outgoing event interface behind
    /// ICogChangeEvent_Event.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [Guid("8DD61F38-134F-4D54-9CFC-149D40B9BAB5")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class CogTransform2DRigidClass : ICogTransform2DRigid, CogTransform2DRigid, ICogChangeEvent_Event, ICogTransform2D, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        /// <summary>
        /// Tolerance defaults to 0 when omitted; the comparison is carried out by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838774)]
        public virtual extern bool Identity([In] double Tolerance = 0);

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
        /// class-typed callers reach the public MapPoint above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTransform2D.MapPoint([In] double X, [In] double Y, [Optional, Out] out double MappedX, [Optional, Out] out double MappedY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear BestFitLinearTransform([In] ref double[,] FromPoints, [Optional, Out] out double RMSError);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838776)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DRigid Copy();

        /// <summary>
        /// Unlike ComposeBase, the right side here must itself be a CogTransform2DRigid, and the
        /// result stays typed as rigid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838777)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DRigid Compose([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DRigid RightSide);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838778)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DRigid Invert();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D CopyBase();

        /// <summary>
        /// Accepts any ICogTransform2D as the right side and returns the general interface, for
        /// callers that mix transform kinds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogTransform2D ComposeBase([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D InvertBase();

        /// <summary>
        /// Has its own DispId, separate from MapPoint's; like MapPoint, it returns its result
        /// through the two out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838779)]
        public virtual extern void MapVector([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);

        /// <summary>
        /// Sets all three values in one call; each has an entry in CogTransform2DRigidStateIDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838780)]
        public virtual extern void SetRotationTranslation([In] double Rotation, [In] double TranslationX, [In] double TranslationY);

        /// <summary>
        /// Reads back the three values in the same order that SetRotationTranslation takes them.
        /// </summary>
        [DispId(16838781)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRotationTranslation([Optional, Out] out double Rotation, [Optional, Out] out double TranslationX, [Optional, Out] out double TranslationY);

        /// <summary>
        /// Maps a single angle and returns the result directly, rather than through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838783)]
        public virtual extern double MapAngle([In] double Angle);

        /// <summary>
        /// Unlike LinearTransform, this takes no point argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838784)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear GetLinearTransform();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// Returns the created object as a raw IUnknown, so the caller must cast it to the
        /// interface it expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// SpecialName marks this as the Tag property's by-value setter, and the value is sent as a
        /// VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Options defaults to cogPersistOptionAll when omitted.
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
        /// Explicit IPersist implementation, reached only through an IPersist reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is a COM BOOL carried as int; per IPersistStream, a nonzero value asks the
        /// object to clear its dirty state after writing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Declared with ResumeAndFireEvent below; neither stub tracks calls, so their interaction
        /// is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
