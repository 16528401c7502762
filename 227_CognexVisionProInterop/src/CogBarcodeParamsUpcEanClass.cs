/*
 * Provides the managed handle for a COM object holding UPC/EAN barcode parameters, covering
 * creation, cloning, persistence and change notification. CogBarcodeParamsUpcEan is the interface
 * that callers use; its CoClass attribute ties it to CogBarcodeParamsUpcEanClass, so new on the
 * interface creates the class registered under the class GUID. All class members are extern and
 * InternalCall, so the runtime hands every call to COM. Subscribers receive change events via
 * ICogChangeEvent_Event, which ComSourceInterfaces links to ICogChangeEvent.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    //***************************************************************************
    // CogBarcodeParamsUpcEan
    //***************************************************************************
    [
        CoClass(typeof(CogBarcodeParamsUpcEanClass)),
        Guid("CB11C909-6624-4D86-BC68-F763A3BA7CDE"),
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        SuppressUnmanagedCodeSecurity,
    ]
    public interface CogBarcodeParamsUpcEan :
    ICogBarcodeParamsUpcEan,
    ICogChangeEvent_Event
    {
    }

    /// <summary>
    /// ClassInterfaceType.None suppresses a generated class interface, so callers go through the
    /// listed interfaces alone.
    /// </summary>
    [
        ComImport,
        Guid("77BD763F-F966-43B2-8254-223006034A95"),
        ClassInterface(ClassInterfaceType.None),
        ComSourceInterfaces(typeof(ICogChangeEvent)),
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        SuppressUnmanagedCodeSecurity,
    ]
    public class CogBarcodeParamsUpcEanClass :
    ICogBarcodeParamsUpcEan,
    CogBarcodeParamsUpcEan,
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
        /// The ProgID or class ID travels as a BSTR, and the created object returns as a bare
        /// IUnknown inside object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Values cross the COM boundary as VARIANTs in both directions.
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
        /// Without an explicit Options argument, cogPersistOptionAll is passed.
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
        /// fClearDirty is a COM BOOL carried as int, so any nonzero value means true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Reached only through an IPersist reference; the public GetClassID serves every other
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// Having no setter, this value changes only through the suspend and resume methods above.
        /// </summary>
        public virtual extern int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
