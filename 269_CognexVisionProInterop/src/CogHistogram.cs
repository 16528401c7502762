/*
 * Declares a COM-imported histogram object and three flag enums that choose what goes into its
 * records. Every method on CogHistogramClass is an extern InternalCall stub, so the runtime
 * forwards each call to the COM object named by the class GUID, and no method has a managed body.
 * Execute takes an image and an optional region and returns a CogHistogramResult, whose class is
 * declared in CogHistogramResult.cs. The other members cover cloning, tagging, persistence through
 * an archive or an IStream, and change-event control.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    #region Coclass

    /// <summary>
    /// ClassInterface None means no class interface is generated, so members are reached only
    /// through the listed interfaces. ComSourceInterfaces links handlers added through
    /// ICogChangeEvent_Event to the object's ICogChangeEvent connection point.
    /// SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk on each call.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("D8196E74-C04D-4326-B237-7E7AA722C270")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [SuppressUnmanagedCodeSecurity]
    public class CogHistogramClass : ICogHistogram, CogHistogram, ICogChangeEvent_Event, ICogHistogramParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        /// <summary>
        /// Region is marked Optional, so callers may leave it out. No PreserveSig is set, so a
        /// failing HRESULT from the COM side comes back as an exception rather than as a return
        /// value.
        /// </summary>
        [DispId(16863804)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogHistogramResult Execute([In][MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [Optional][In][MarshalAs(UnmanagedType.Interface)] ICogRegion Region);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        /// <summary>
        /// let_Tag and set_Tag are two separate setters for Tag, and each marshals the value as a
        /// VARIANT, as get_Tag does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Leaving Options out passes (CogPersistOptionConstants)16777215, which is 0x00FFFFFF: the
        /// low 24 bits are set and the top 8 are clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)16777215);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// Under the IPersistStream contract, a nonzero fClearDirty asks the object to clear its
        /// dirty state once the save completes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// This explicit IPersist implementation and the public GetClassID are separate entries,
        /// and each is forwarded to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }

    #endregion

    #region Enum

    /// <summary>
    /// The named values are distinct single bits, so they combine with |. For example, InputImage |
    /// InputImageMask gives 0x1 | 0x8 = 0x9.
    /// </summary>
    public enum CogHistogramCurrentRecordConstants
    {
        cogHistogramCurrentRecordNone = 0x00000000,
        cogHistogramCurrentRecordInputImage = 0x00000001,
        cogHistogramCurrentRecordRegion = 0x00000002,
        cogHistogramCurrentRecordInputImageMask = 0x00000008,
        /// <summary>
        /// unchecked is needed because 0xffffffff is a uint literal above int.MaxValue. The cast
        /// gives -1 with every bit set, so All also covers bits that no member names.
        /// </summary>
        cogHistogramCurrentRecordAll = unchecked((int)0xffffffff),
    }

    public enum CogHistogramLastRunRecordConstants
    {
        cogHistogramLastRunRecordNone = 0x00000000,
        cogHistogramLastRunRecordHistogram = 0x00000001,
        cogHistogramLastRunRecordCumulativeHistogram = 0x00000002,
        cogHistogramLastRunRecordMean = 0x00000004,
        cogHistogramLastRunRecordMedian = 0x00000008,
        cogHistogramLastRunRecordAll = unchecked((int)0xffffffff),
    }

    /// <summary>
    /// InputImageByReference (0x1) and InputImageDeepCopy (0x4) are separate bits, so one value can
    /// hold both.
    /// </summary>
    public enum CogHistogramLastRunRecordDiagConstants
    {
        cogHistogramLastRunRecordDiagNone = 0x00000000,
        cogHistogramLastRunRecordDiagInputImageByReference = 0x00000001,
        cogHistogramLastRunRecordDiagInputImageDeepCopy = 0x00000004,
        cogHistogramLastRunRecordDiagRegion = 0x00000100,
        cogHistogramLastRunRecordDiagInputImageMask = 0x00001000,
        cogHistogramLastRunRecordDiagAll = unchecked((int)0xffffffff),
    }
    #endregion
}
