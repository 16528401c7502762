/*
 * Exposes a COM blob-results object to .NET. The class has no managed bodies or fields, so it
 * keeps no state of its own, and the runtime forwards every call to the COM object created from
 * the Guid on the class. The query methods take a blob ID or a Filtered flag and return
 * collections, single results or 8-bit grey images. The remaining members come from the record,
 * object, archive and stream persistence interfaces the class implements.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport with this Guid makes `new CogBlobResultsClass()` create the COM object, and
    /// FCanCreate marks it as creatable. ClassInterfaceType.None generates no class interface, so
    /// clients reach the object only through the listed interfaces. SuppressUnmanagedCodeSecurity
    /// skips the runtime's unmanaged-code permission stack walk on each call.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, Guid("3FB1A1FC-AC2D-480C-AE77-4F9E67BA16F0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class CogBlobResultsClass : ICogBlobResults, CogBlobResults, ICogRecordConstructor, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    {
        /// <summary>
        /// The dispatch IDs let late-bound IDispatch callers reach the query methods. The Filtered
        /// default of true is compiled into each caller that omits it, so changing it here only
        /// affects code rebuilt against this assembly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x101002b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern CogBlobResultCollection get_TopLevelBlobs([In] bool Filtered = true);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101001e)]
        public virtual extern CogBlobResultCollection GetChildren([In] int BlobID, [In] bool Filtered = true);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101001f)]
        public virtual extern CogBlobResultCollection GetSiblings([In] int BlobID, [In] bool Filtered = true);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1010020)]
        public virtual extern CogBlobResult GetParent([In] int BlobID);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101002a)]
        public virtual extern CogBlobResult GetBlobByID([In] int BlobID);
        /// <summary>
        /// Omitting WhichImage passes 0, which is cogBlobSegmentedImage, the first member of
        /// CogBlobSegmentedImageConstants. The other members select the image before morphology or
        /// before masking.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101007d)]
        public virtual extern CogImage8Grey CreateSegmentedImage([In] CogBlobSegmentedImageConstants WhichImage = 0, [In] bool StretchIt = true);
        /// <summary>
        /// Background is an int that defaults to 0, while Filtered and Viewable default to true.
        /// The returned interface pointer comes back wrapped in a runtime callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1010028)]
        public virtual extern CogImage8Grey CreateBlobImage([In] bool Filtered = true, [In] bool Viewable = true, [In] int Background = 0);
        /// <summary>
        /// The three ConstructRecord methods share one signature: the record goes in as an
        /// interface pointer, the key as a BSTR and Flags as a raw int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConstructRecordContent([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConstructRecordAnnotation([MarshalAs(UnmanagedType.Interface), In] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConstructRecordItems([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ICogRecordConstructor Copy();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetLocalComputerName();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The ProgID or class ID goes in as a BSTR and the result comes back as a bare IUnknown
        /// typed as object, so callers cast it to the interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag is marshaled as a VARIANT. let_Tag and set_Tag are the COM property-put and
        /// property-putref forms of the same property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xffffff);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        /// <summary>
        /// Load and Save work through a COM IStream. fClearDirty is an int because it maps to a COM
        /// BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// IPersist and IPersistStream are separate .NET interfaces here, so GetClassID is
        /// implemented twice, and this explicit form fills the IPersist slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }
}
