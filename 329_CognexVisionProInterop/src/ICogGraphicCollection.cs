/*
 * Declares two COM views of an index-only collection of ICogGraphic objects. ICogGraphicCollection
 * is a dual interface with enumeration, position lookup, removal, reordering, clearing and
 * insertion by integer index. ICogGraphicCollection_Disp is a hidden dispatch interface that
 * repeats those members and adds Count, a default indexer and further object members. The
 * collection members use the same DispIds as in ICogGraphicChildren, so a late-bound caller uses
 * the same IDs for either collection.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("63B021C9-6566-471C-A7B0-003F7DCEFE36"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), SuppressUnmanagedCodeSecurity]
    public interface ICogGraphicCollection : IEnumerable
    {
        /// <summary>
        /// Declared with new over IEnumerable.GetEnumerator so that the COM enumerator on DispId -4
        /// comes back through the custom marshaler as a .NET IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1022008)]
        int FindItem([In, MarshalAs(UnmanagedType.Interface)] ICogGraphic Item);
        /// <summary>
        /// Unlike the keyed children collection, positions here are plain integers, both here and
        /// in the indexer. No key can be passed.
        /// </summary>
        [DispId(0x1022001), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1022002)]
        void Move([In] int FromIndex, [In] int ToIndex);
        [DispId(0x1022003), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Index defaults to -1 and is forwarded unchanged when omitted. The item goes across as a
        /// COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1022004)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] ICogGraphic Item, [In] int Index = -1);
    }

    /// <summary>
    /// Each inherited member is redeclared with new, because a COM-imported interface gets no
    /// vtable slots from its bases. Slot order is the declaration order below, so moving a member
    /// would misroute calls.
    /// </summary>
    [ComImport, Guid("D0FEC7DD-3F6E-11D3-8CEB-006008C06765"), InterfaceType(ComInterfaceType.InterfaceIsDual), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface ICogGraphicCollection_Disp : ICogGraphicCollection, IEnumerable
    {
        [TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(0x1022007)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 marks the default member, so late-bound code can index the collection without
        /// naming the property.
        /// </summary>
        [DispId(0)]
        ICogGraphic this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        new int FindItem([MarshalAs(UnmanagedType.Interface), In] ICogGraphic Item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Move([In] int FromIndex, [In] int ToIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Add([MarshalAs(UnmanagedType.Interface), In] ICogGraphic Item, [In] int Index = -1);
        [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)]
        string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        /// <summary>
        /// The ProgID or class ID string goes in as a BSTR. The result comes back as a raw
        /// IUnknown-based object that the caller must cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);

        /// <summary>
        /// Tag passes any value as a VARIANT both ways, and let_Tag below is a separate put method
        /// in the same form.
        /// </summary>
        object Tag { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);
        [DispId(0x100B011)]
        bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
