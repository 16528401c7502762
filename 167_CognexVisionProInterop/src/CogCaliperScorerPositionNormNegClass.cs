/*
 * Lets managed code create and drive a COM scorer object as if it were a class. Every member is an
 * extern InternalCall stub, so the runtime forwards each call to the unmanaged object and turns
 * failing HRESULTs into exceptions; the wrapper itself holds no fields. The scorer settings go in
 * as five doubles through SetXYParameters and come back through GetXYParameters, and Scores takes
 * an edge count. The remaining members forward cloning, tagging, archive and stream persistence,
 * and change-event control to that same object.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System;

    /// <summary>
    /// The Guid is the CLSID that the runtime activates when this class is constructed with new.
    /// TypeLibType 2 is FCanCreate, and ClassInterface 0 is None, so no extra class interface is
    /// generated. ComSourceInterfaces names the event source as a null-terminated list, which is
    /// what lets handlers be attached through ICogChangeEvent_Event.
    /// </summary>
    [TypeLibType((short) 2), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ClassInterface((short) 0), Guid("7BA490D1-A46E-43D2-AEBC-79950A996BC2"), SuppressUnmanagedCodeSecurity]
    [ComImport]
    public class CogCaliperScorerPositionNormNegClass : ICogCaliperScorerOneSided, CogCaliperScorerPositionNormNeg, ICogChangeEvent_Event, ICogCaliperScorer, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101301a)]
        public virtual extern bool Scores([In] int NumEdges);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1013096)]
        public virtual extern void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1);
        /// <summary>
        /// [Optional] only lets COM and late-bound callers leave arguments out; a C# caller still
        /// has to supply all five out variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1013097)]
        public virtual extern void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);
        /// <summary>
        /// Calls made through an ICogCaliperScorer reference land here, on that interface's own
        /// vtable slot, rather than on the public Scores above; both paths reach the same unmanaged
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICogCaliperScorer.Scores([In] int NumEdges);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 0xffffff);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        /// <summary>
        /// Suspend and resume are forwarded as separate calls, and the wrapper keeps no counter of
        /// its own, so pairing them is left to the caller and the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }
}
