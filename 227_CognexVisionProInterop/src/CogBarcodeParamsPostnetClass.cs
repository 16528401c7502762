/*
 * Exposes a Postnet barcode parameter object that lives in COM, so managed code can create, clone,
 * persist and watch it. The CogBarcodeParamsPostnet interface carries a CoClass attribute naming
 * CogBarcodeParamsPostnetClass, so writing new on the interface creates the class behind the
 * class's GUID. Every member of the class is extern and marked InternalCall, so the runtime
 * forwards each call to the COM object and no managed body runs. Change notifications reach
 * subscribers through ICogChangeEvent_Event, which works because ComSourceInterfaces names
 * ICogChangeEvent as the event source.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    //***************************************************************************
    // CogBarcodeParamsPostnet
    //***************************************************************************
    [
        CoClass(typeof(CogBarcodeParamsPostnetClass)),
        Guid("994224A7-E00F-46A0-88C0-EB6376B27149"),
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        SuppressUnmanagedCodeSecurity,
    ]
    public interface CogBarcodeParamsPostnet :
    ICogBarcodeParamsPostnet,
    ICogChangeEvent_Event
    {
    }

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the object
    /// only through the interfaces listed below.
    /// </summary>
    [
        ComImport,
        Guid("886590E9-5996-459F-96B0-12005F7BC8CF"),
        ClassInterface(ClassInterfaceType.None),
        ComSourceInterfaces(typeof(ICogChangeEvent)),
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        SuppressUnmanagedCodeSecurity,
    ]
    public class CogBarcodeParamsPostnetClass :
    ICogBarcodeParamsPostnet,
    CogBarcodeParamsPostnet,
    ICogChangeEvent_Event,
    ICogObject,
    ICogPersistArchive,
    IPersistStream,
    IPersist,
    ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// The argument goes out as a BSTR and may hold either a ProgID or a class ID; the result
        /// comes back as a raw IUnknown wrapped in object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Both accessors marshal the value as a VARIANT, so any value that a VARIANT can carry can
        /// be stored here.
        /// </summary>
        public virtual extern object Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Callers that leave out Options pass cogPersistOptionAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        public virtual extern bool HasChanged
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is a COM BOOL passed as int, so any nonzero value counts as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// This explicit implementation answers only calls made through an IPersist reference;
        /// every other caller reaches the public GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// The property has a getter and no setter, so the suspended state changes only through the
        /// two methods above, not by assignment.
        /// </summary>
        public virtual extern int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
