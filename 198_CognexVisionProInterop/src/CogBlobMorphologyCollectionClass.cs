/*
 * Wraps a native COM collection of blob morphology operation codes so managed code can create it,
 * edit it, enumerate it with foreach and persist it. Every member is an extern call that the
 * runtime forwards to the COM object, so what happens on a bad index or a duplicate item is
 * decided natively. Items are CogBlobMorphologyConstants values. Managed handlers can receive
 * collection events through the ICogCollectionEvents source, and the object saves and loads both
 * through a CogArchive and through the standard IPersistStream contract.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// With ComImport and this Guid, new CogBlobMorphologyCollectionClass() asks COM to create the
    /// coclass with that CLSID. ClassInterfaceType.None means no class interface is generated, and
    /// SuppressUnmanagedCodeSecurity skips the code access security stack walk on each native call.
    /// </summary>
    [ComImport]
    [Guid("C71B799F-B7E3-4274-81A7-8BFD0AE13DC6")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogBlobMorphologyCollectionClass : ICogBlobMorphologyCollection, CogBlobMorphologyCollection, ICogCollectionEvents_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, System.Collections.IEnumerable {

        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM, and the custom marshaler wraps the native
        /// IEnumVARIANT in a managed IEnumerator, which is what makes foreach work on this object.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(0x01022008)]
        public virtual extern int FindItem([In] CogBlobMorphologyConstants Item);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(0x01022001)]
        public virtual extern void Remove([In] int Index);

        [DispId(0x01022002)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Move([In] int FromIndex, [In] int ToIndex);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(0x01022003)]
        public virtual extern void Clear();

        /// <summary>
        /// The default Index of -1 is fixed into each call site when the caller is built, so
        /// changing it here reaches only callers that are rebuilt.
        /// </summary>
        [DispId(0x01022004)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In] CogBlobMorphologyConstants Item, [In] int Index = -1);

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern ICogObject Clone();

        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [SpecialName, MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();

        /// <summary>
        /// let_Tag and set_Tag are the COM propput and propputref setters of Tag; both pass the
        /// value as a VARIANT, the same form get_Tag returns.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xffffff);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [MethodImplAttribute(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();

        [MethodImplAttribute(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is a COM BOOL carried as int; under IPersistStream a nonzero value asks the
        /// object to clear its dirty state after saving.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// IPersistStream and IPersist both declare GetClassID; this explicit implementation
        /// answers calls made through an IPersist reference, and the public method above serves the
        /// rest.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        [MethodImplAttribute(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }
}
