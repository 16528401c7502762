/*
 * Exposes a barcode result held by a COM object so that managed code can read it, draw it, clone
 * it and persist it. The CogBarcodeResult interface merges the plain, decoded and graded result
 * interfaces, and its CoClass attribute makes new on it create CogBarcodeResultClass. Every class
 * member is extern with InternalCall, so each call goes straight to COM. Unlike the parameter
 * classes, it names no event source and does not implement ICogChangeEvent_Event or the
 * event-delivery members, so it raises no change events.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    //***************************************************************************
    // CogBarcodeResult
    //***************************************************************************
    [
        CoClass(typeof(CogBarcodeResultClass)),
        Guid("9C1DD004-6BE0-4CD2-AB80-963700CE2CDD"),
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        SuppressUnmanagedCodeSecurity,
    ]
    public interface CogBarcodeResult :
    ICogBarcodeResult,
    ICogBarcodeResultDecoded,
    ICogBarcodeResultGraded
    {
    }

    /// <summary>
    /// No ComSourceInterfaces attribute is present here, so there is no COM event source for
    /// handlers to attach to.
    /// </summary>
    [
        ComImport,
        Guid("571FA044-B8AA-4661-BB32-2C7DFFDD049C"),
        ClassInterface(ClassInterfaceType.None),
        SuppressUnmanagedCodeSecurity,
    ]
    public class CogBarcodeResultClass :
    ICogBarcodeResult,
    CogBarcodeResult,
    ICogBarcodeResultDecoded,
    ICogBarcodeResultGraded,
    ICogObject,
    ICogPersistArchive,
    IPersistStream,
    IPersist
    {
        /// <summary>
        /// The fixed DispId 0x104909b lets late-bound callers reach this method by number;
        /// GraphicOptions chooses what goes into the returned composite shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x104909b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCompositeShape CreateResultGraphics([In] CogBarcodeResultGraphicConstants GraphicOptions);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// The ProgID or class ID goes out as a BSTR, and the object comes back as an IUnknown
        /// inside object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Both accessors marshal the value as a VARIANT.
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
        /// If Options is left out, cogPersistOptionAll is passed.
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
        /// Only calls through an IPersist reference arrive here; all others use the public
        /// GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }
}
