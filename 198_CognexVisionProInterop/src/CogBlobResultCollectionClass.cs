/*
 * Wraps a native collection of blob results so managed code can enumerate them with foreach, find
 * where a given result sits, and clone or persist the whole set. Elements are CogBlobResult
 * interfaces, and FindItem compares them in native code, so the COM object decides whether two
 * wrappers count as the same result. No event source is declared, so this class offers no
 * collection events to subscribe to.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport, FCanCreate and this Guid let new CogBlobResultCollectionClass() create the
    /// coclass through COM. ClassInterfaceType.None leaves the listed interfaces as the only ways
    /// in.
    /// </summary>
    [ComImport]
    [Guid("87F1D780-9A39-413D-9B29-F03654990830")]
    [SuppressUnmanagedCodeSecurity]
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CogBlobResultCollectionClass : ICogBlobResultCollection, CogBlobResultCollection, ICogObject, ICogPersistArchive, IPersistStream, IPersist, System.Collections.IEnumerable {

        /// <summary>
        /// DISPID_NEWENUM (-4) plus the custom marshaler turn the native IEnumVARIANT into a
        /// managed IEnumerator, so foreach works; elements arrive typed as object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The int position is computed natively, and the COM object sets what comes back for a
        /// result that is not in the collection.
        /// </summary>
        [DispId(0x01022008)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int FindItem([In, MarshalAs(UnmanagedType.Interface)] CogBlobResult Item);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern object get_Tag();

        /// <summary>
        /// let_Tag and set_Tag are the COM propput and propputref setters of Tag, and the value
        /// travels as a VARIANT.
        /// </summary>
        [SpecialName, MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// The Options default is a raw value cast to CogPersistOptionConstants, and it is fixed
        /// into each call site when the caller is built.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xffffff);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [MethodImplAttribute(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();

        [SpecialName, MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In] bool pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is a COM BOOL carried as int; a nonzero value asks that the dirty state be
        /// cleared after saving.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Serves calls made through an IPersist reference, since IPersistStream and IPersist each
        /// declare GetClassID.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }
}
