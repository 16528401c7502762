/*
 * Exposes a creatable COM scorer to managed code through extern stubs that the runtime forwards to
 * the unmanaged object. It takes the same five-double settings as the other one-sided scorer, so
 * the two have the same signature, and it shares that scorer's scoring, cloning, persistence and
 * event-control members. The wrapper keeps no state between calls.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System;

    /// <summary>
    /// SuppressUnmanagedCodeSecurity removes the unmanaged-code permission stack walk from each
    /// call through this class, which cuts the cost of every forwarded call.
    /// </summary>
    [Guid("9001F64A-3977-44F0-B14B-B9A939D51276"), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ClassInterface((short) 0), TypeLibType((short) 2)]
    [ComImport]
    public class CogCaliperScorerSizeDiffNormClass : ICogCaliperScorerOneSided, CogCaliperScorerSizeDiffNorm, ICogChangeEvent_Event, ICogCaliperScorer, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        [DispId(0x101301a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Scores([In] int NumEdges);
        /// <summary>
        /// Late-bound callers reach these members by the DispIds 0x1013096 and 0x1013097. The
        /// two-sided scorer class uses other ids for its ten-value versions, so the ids cannot be
        /// swapped between scorer kinds.
        /// </summary>
        [DispId(0x1013096), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1013097)]
        public virtual extern void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICogCaliperScorer.Scores([In] int NumEdges);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        /// <summary>
        /// The copy comes back typed only as ICogObject, so a caller that needs the scorer members
        /// has to cast the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)][SpecialName]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// When Options is left out, the compiler writes 0xffffff into the call site; the wrapper
        /// does not store this value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 0xffffff);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// pcbSize receives a 64-bit byte count split into the two halves of _ULARGE_INTEGER.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Returns the object's raw int rather than a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }
}
