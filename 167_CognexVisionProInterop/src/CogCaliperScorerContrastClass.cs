/*
 * Declares the managed proxy for a native COM contrast caliper scorer, and every member is an
 * extern InternalCall stub that forwards to the COM instance. It joins the one-sided scorer's XY
 * parameter set and scoring call with generic object, archive and IStream persistence. It also
 * takes in the change-event and delivery-suspension interfaces. Parameters are written and read as
 * one group of five doubles, and the native object holds them along with the changed flag.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.CodeDom.Compiler;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// TypeLibType 2 is the can-create flag. ComSourceInterfaces names ICogChangeEvent as the
    /// outgoing interface in a null-terminated list, which is why the class also implements
    /// ICogChangeEvent_Event for .NET event subscription.
    /// </summary>
    [ComImport, ClassInterface((short) 0), SuppressUnmanagedCodeSecurity, Guid("D205F99A-29E4-46F0-88DC-76EA3C53BD39"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), TypeLibType((short) 2)]
    public class CogCaliperScorerContrastClass : ICogCaliperScorerOneSided, CogCaliperScorerContrast, ICogChangeEvent_Event, ICogCaliperScorer, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        [DispId(0x101301a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Scores([In] int NumEdges);
        /// <summary>
        /// All five values go in one call, so changing one means passing the other four as well.
        /// GetXYParameters returns them in the same order.
        /// </summary>
        [DispId(0x1013096), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1);
        /// <summary>
        /// Returns the five values through out parameters, in the order SetXYParameters takes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1013097)]
        public virtual extern void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);

        /// <summary>
        /// This explicit implementation fills the ICogCaliperScorer slot, so a call through that
        /// base interface also reaches the native Scores.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICogCaliperScorer.Scores([In] int NumEdges);
        [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();
        [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 0xffffff);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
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

        /// <summary>
        /// IPersistStream derives from IPersist, so this explicit implementation fills the IPersist
        /// slot as well.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        /// <summary>
        /// The suspension members come from the event-configuration interface, and
        /// get_EventDeliverySuspended returns an int rather than a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }
}
