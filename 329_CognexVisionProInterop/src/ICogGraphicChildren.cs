/*
 * Declares two COM views of a keyed collection of ICogGraphicParentChild items.
 * ICogGraphicChildren is a dual interface with lookup by item or key, key get and set by index,
 * removal by key or index, reordering, clearing and insertion. ICogGraphicChildren_Disp is a
 * hidden dispatch interface that repeats those members and adds a count, a default indexer and
 * further object members. The runtime forwards every call to the native object, and no managed
 * code runs in between.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// A dual COM interface takes its vtable slots from declaration order. Reordering, removing or
    /// inserting a member here would send calls to the wrong native method.
    /// </summary>
    [ComImport, Guid("F82F37A3-B159-4B32-A6B8-4B296E1B8EC1"), InterfaceType(ComInterfaceType.InterfaceIsDual), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ICogGraphicChildren : IEnumerable
    {
        /// <summary>
        /// Redeclares IEnumerable.GetEnumerator on DispId -4, the standard enumerator ID. The
        /// custom marshaler turns the returned IEnumVARIANT into a .NET IEnumerator, so foreach
        /// works over the collection.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")][DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        [DispId(0x1022008), MethodImpl(MethodImplOptions.InternalCall)]
        int FindItem([MarshalAs(UnmanagedType.Interface), In] ICogGraphicParentChild Item);
        /// <summary>
        /// get_Key and set_Key share DispId 0x1022005. Late-bound callers therefore see them as the
        /// read and write halves of one indexed Key property.
        /// </summary>
        [DispId(0x1022005), MethodImpl(MethodImplOptions.InternalCall), SpecialName][return: MarshalAs(UnmanagedType.BStr)]
        string get_Key([In] int Index);
        [DispId(0x1022006), MethodImpl(MethodImplOptions.InternalCall)]
        int FindKey([MarshalAs(UnmanagedType.BStr), In] string Key);
        /// <summary>
        /// KeyOrIndex is marshaled as a VARIANT, so a string key or an integer index can go through
        /// the same argument.
        /// </summary>
        [DispId(0x1022001), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);
        [DispId(0x1022002), MethodImpl(MethodImplOptions.InternalCall)]
        void Move([In] int FromIndex, [In] int ToIndex);
        [DispId(0x1022003), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [DispId(0x1022005), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_Key([In] int Index, [MarshalAs(UnmanagedType.BStr), In] string pvarRet);
        /// <summary>
        /// Key is marked Optional and Index defaults to -1, so callers may pass only the item. When
        /// Index is omitted, the -1 is passed to the native method unchanged.
        /// </summary>
        [DispId(0x1022004), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface), In] ICogGraphicParentChild Item, [MarshalAs(UnmanagedType.BStr), Optional, In] string Key, [In] int Index = -1);
    }

    /// <summary>
    /// A COM-imported interface gets no vtable slots from its bases. That is why each inherited
    /// member is redeclared with new, and the slot order comes only from the declarations below.
    /// Count and the indexer sit between GetEnumerator and FindItem.
    /// </summary>
    [ComImport, Guid("CE321A4F-F2F9-486A-93FD-0967A684C38B"), InterfaceType(ComInterfaceType.InterfaceIsDual), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface ICogGraphicChildren_Disp : ICogGraphicChildren, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(0x1022007)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this the default member. As with Remove, the key or index travels as a
        /// VARIANT, and the item travels as an interface pointer on both get and set.
        /// </summary>
        [DispId(0)]
        ICogGraphicParentChild this[[MarshalAs(UnmanagedType.Struct), In] object KeyOrIndex] { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        new int FindItem([MarshalAs(UnmanagedType.Interface), In] ICogGraphicParentChild Item);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        new string get_Key([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new int FindKey([In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Remove([In, MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Move([In] int FromIndex, [In] int ToIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Clear();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        new void set_Key([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string pvarRet);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Add([MarshalAs(UnmanagedType.Interface), In] ICogGraphicParentChild Item, [MarshalAs(UnmanagedType.BStr), Optional, In] string Key, [In] int Index = -1);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        /// <summary>
        /// The new object comes back as a bare IUnknown-based object, so the caller must cast it to
        /// the interface it needs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Tag carries any value as a VARIANT in both directions. let_Tag is a separate put method
        /// taking the same VARIANT form.
        /// </summary>
        object Tag { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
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
