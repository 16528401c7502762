/*
 * Exposes a COM-created CAD file object to .NET. Every method is an extern runtime call that the
 * CLR forwards to the underlying COM object, so no managed logic runs here. Strings cross as
 * BSTRs, and results come back as COM interface wrappers for graphic, string and shape-model
 * collections. Persistence goes through both the library's archive interfaces and the standard
 * IPersistStream contract, and change notifications come from the ICogChangeEvent source
 * interface.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    /// <summary>
    /// The Guid is the COM class ID used to create the object. ClassInterfaceType.None means
    /// callers reach it only through the listed interfaces, and the double-null-terminated string
    /// names the event source interface.
    /// </summary>
    [Guid("20F7A67D-52AB-49FB-A66A-205702B23561"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), ComImport, SuppressUnmanagedCodeSecurity]
    public class CogCADFileClass : ICogCADFile, CogCADFile, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        [DispId(0x104800a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Close();
        /// <summary>
        /// The returned interface pointer is wrapped by the runtime as a CogGraphicCollection, and
        /// the layer and group variants below take their name as an input BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x104800d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern CogGraphicCollection GetShapes();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x104800e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern CogGraphicCollection GetShapesFromALayer([MarshalAs(UnmanagedType.BStr), In] string LayerName);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x104800f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern CogGraphicCollection GetShapesFromAGroup([MarshalAs(UnmanagedType.BStr), In] string GroupName);
        [DispId(0x1048009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Open([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetLocalComputerName();
        /// <summary>
        /// Clone returns the general ICogObject interface, so callers must cast the result back to
        /// a CAD file interface to use the CAD members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// When Options is omitted, C# supplies cogPersistOptionAll at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PreLoad();
        /// <summary>
        /// CreateObject returns a raw IUnknown as object, so the caller chooses which interface to
        /// cast it to.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x104800b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern CogStringCollection GetLayers();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x104800c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern CogStringCollection GetGroups();
        /// <summary>
        /// GetClassID appears twice, here and as the explicit IPersist.GetClassID below, because
        /// IPersistStream and IPersist each declare a method with this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        /// <summary>
        /// Load and Save take a COM IStream. In Save, fClearDirty is an int used as a Win32 BOOL,
        /// and a nonzero value asks the object to clear its dirty state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// The shape-model methods mirror the GetShapes family but return ICogShapeModelCollection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1048010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ICogShapeModelCollection GetShapeModels();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1048011), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ICogShapeModelCollection GetShapeModelsFromALayer([MarshalAs(UnmanagedType.BStr), In] string LayerName);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1048012), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ICogShapeModelCollection GetShapeModelsFromAGroup([MarshalAs(UnmanagedType.BStr), In] string GroupName);
        /// <summary>
        /// let_Tag is the COM property-put form of a Tag setter. SpecialName marks it as an
        /// accessor, and the value is marshaled as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPersist.GetClassID(out Guid pClassID);
        /// <summary>
        /// ResumeAndFireEvent and SuspendEventDelivery implement ICogChangeEventConfiguration, the
        /// control side of the ICogChangeEvent source named on the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
    }
}
