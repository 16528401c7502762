/*
 * Wraps a creatable COM scorer whose settings take twice as many values as the one-sided scorers:
 * SetXYParameters sends ten doubles, the plain set plus an H-suffixed set, and GetXYParameters
 * returns all ten. Every member is an extern stub that the runtime forwards to the unmanaged
 * object, with no state kept on the managed side. Scoring, tagging, archive and stream
 * persistence, and change-event control all act on that one object.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System;

    [Guid("DA4B14B5-DA23-4FAD-AFE2-2106AD1B5C1E"), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), TypeLibType((short) 2), ClassInterface((short) 0)]
    [ComImport]
    public class CogCaliperScorerSizeDiffNormAsymClass : ICogCaliperScorerTwoSided, CogCaliperScorerSizeDiffNormAsym, ICogChangeEvent_Event, ICogCaliperScorer, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101301a)]
        public virtual extern bool Scores([In] int NumEdges);
        /// <summary>
        /// All ten values travel in a single call, in the order the parameter list gives them;
        /// swapping the plain and H-suffixed groups would not be caught by the compiler, because
        /// every value is a double.
        /// </summary>
        [DispId(0x1013099), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1, [In] double X0H, [In] double X1H, [In] double XCH, [In] double Y0H, [In] double Y1H);
        [DispId(0x101309a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1, [Optional] out double X0H, [Optional] out double X1H, [Optional] out double XCH, [Optional] out double Y0H, [Optional] out double Y1H);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICogCaliperScorer.Scores([In] int NumEdges);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        /// <summary>
        /// let_Tag and set_Tag are the two COM put forms of the Tag property, by value and by
        /// reference. The object is marshalled as a VARIANT on the way in, and get_Tag returns a
        /// VARIANT converted back to object.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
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
        /// <summary>
        /// fClearDirty is a COM BOOL passed as an int, so any nonzero value asks the object to
        /// clear its dirty state once the stream has been written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// IPersistStream and IPersist each have their own GetClassID slot in interop, so this
        /// explicit copy sits beside the public one; both write the CLSID into pClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Returns the raw int that the object reports; the wrapper does not convert it to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }
}
