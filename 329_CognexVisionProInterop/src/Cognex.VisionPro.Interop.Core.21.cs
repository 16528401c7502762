/*
 * Declares managed bindings for COM interfaces exposed by a native vision library: a keyed
 * collection, its event sink, a richer dispatch view of that collection, and a composite shape
 * that can be copied or mapped through a linear transform. None of the members has a body, because
 * the runtime forwards each call to the underlying COM object and converts arguments as the
 * MarshalAs attributes specify. Object parameters marked Struct travel as VARIANTs and strings
 * marked BStr travel as BSTRs. The seven delegates mirror the event interface one to one, so the
 * collection's COM events can be surfaced as .NET events.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System;


    /// <summary>
    /// Dual interface with no InterfaceType attribute, so the runtime binds it through the default
    /// dual layout and maps vtable slots in declaration order; reordering, inserting or removing
    /// members here would misroute calls. Extending IEnumerable lets a foreach loop iterate the
    /// collection directly.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("B1359841-3FFE-4E32-96C1-4DF0912F9322")]
    [TypeLibTypeAttribute((short)((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)
                    | TypeLibTypeFlags.FDual))]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogCollection : System.Collections.IEnumerable {

        /// <summary>
        /// DispId -4 is the standard COM new-enumerator slot; the custom marshaler wraps the
        /// returned IEnumVARIANT in a managed IEnumerator, and the Restricted flag hides the member
        /// from scripting browsers.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc((short)(TypeLibFuncFlags.FRestricted))]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes this the default member, so a late-bound caller writing coll(x) reaches
        /// it; KeyOrIndex is a VARIANT, which is how one parameter can carry either a string key or
        /// an integer position.
        /// </summary>
        [SpecialName()]
        [DispId(0)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Item([In()][MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);

        /// <summary>
        /// The item is passed as a VARIANT and matched on the COM side; the meaning of the returned
        /// int, including the value for a missing item, is defined by the COM object.
        /// </summary>
        [DispId(16916488)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int FindItem([In()][MarshalAs(UnmanagedType.Struct)] object Item);

        [DispId(16916486)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int FindKey([In()][MarshalAs(UnmanagedType.BStr)] string Key);

        /// <summary>
        /// Like get_Item, accepts either a key or an index in the same VARIANT argument.
        /// </summary>
        [DispId(16916481)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Remove([In()][MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);

        /// <summary>
        /// Both positions are plain ints with no marshaling attribute, so they pass straight
        /// through as 32-bit values.
        /// </summary>
        [DispId(16916482)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Move([In()]int FromIndex, [In()]int ToIndex);

        [DispId(16916483)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// let_Item and set_Item share DispId 0 with get_Item, following the COM convention of
        /// separate value-assignment and reference-assignment forms of the default property; the
        /// value travels in pvarRet despite its name.
        /// </summary>
        [SpecialName()]
        [DispId(0)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void let_Item([In()][MarshalAs(UnmanagedType.Struct)] object KeyOrIndex, [In()][MarshalAs(UnmanagedType.Struct)] object pvarRet);

        [SpecialName()]
        [DispId(0)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_Item([In()][MarshalAs(UnmanagedType.Struct)] object KeyOrIndex, [In()][MarshalAs(UnmanagedType.Struct)] object pvarRet);

        /// <summary>
        /// Key is optional and Index defaults to -1, so Add(item) is a valid call from C#; how -1
        /// and a missing key are interpreted is decided by the COM collection.
        /// </summary>
        [DispId(16916484)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([In()][MarshalAs(UnmanagedType.Struct)] object Item, [Optional()][In()][MarshalAs(UnmanagedType.BStr)] string Key, [In()]
        int Index=-1);
    }

    /// <summary>
    /// Pure IDispatch interface, so the source object invokes these handlers by DispId rather than
    /// by vtable slot, and member order here does not matter.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("D0A741BB-F6A1-4DEE-BFFB-B6EA9CF2DDC6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogCollectionEvents {

        /// <summary>
        /// PreserveSig keeps the signature exactly as written, so no HRESULT is turned into an
        /// exception when a handler is invoked.
        /// </summary>
        [DispId(1152)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ItemAdded([In()]int Index);

        [DispId(1153)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ItemMoved([In()]int FromIndex, [In()]int ToIndex);

        [DispId(1154)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cleared();

        /// <summary>
        /// OldItem hands the removed element to the sink as a VARIANT, so handlers can still
        /// inspect it after removal.
        /// </summary>
        [DispId(1157)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ItemRemoved([In()]int Index, [In()][MarshalAs(UnmanagedType.Struct)] object OldItem);

        /// <summary>
        /// Index names the slot whose content was replaced, and OldItem carries the previous value.
        /// </summary>
        [DispId(1156)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ItemReplaced([In()]int Index, [In()][MarshalAs(UnmanagedType.Struct)] object OldItem);

        [DispId(1155)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyChanged([In()]int Index);

        /// <summary>
        /// StateID and FunctionalArea are raw ints whose meanings are defined by the native
        /// library.
        /// </summary>
        [DispId(7456)]
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Change([In()]int StateID, [In()][MarshalAs(UnmanagedType.Struct)] object Value, [In()]int FunctionalArea);
    }

    /// <summary>
    /// Each of the seven delegates matches the parameter list of one ICogCollectionEvents method,
    /// so an event wrapper can forward calls unchanged; ComVisible(false) keeps them out of any
    /// exported type library.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICogCollectionEvents_ChangeEventHandler([In()]int StateID, [In()][MarshalAs(UnmanagedType.Struct)] object Value, [In()]int FunctionalArea);

    [ComVisible(false)]
    public delegate void ICogCollectionEvents_ClearedEventHandler();

    [ComVisible(false)]
    public delegate void ICogCollectionEvents_ItemAddedEventHandler([In()]int Index);

    [ComVisible(false)]
    public delegate void ICogCollectionEvents_ItemMovedEventHandler([In()]int FromIndex, [In()]int ToIndex);

    [ComVisible(false)]
    public delegate void ICogCollectionEvents_ItemRemovedEventHandler([In()]int Index, [In()][MarshalAs(UnmanagedType.Struct)] object OldItem);

    [ComVisible(false)]
    public delegate void ICogCollectionEvents_ItemReplacedEventHandler([In()]int Index, [In()][MarshalAs(UnmanagedType.Struct)] object OldItem);

    [ComVisible(false)]
    public delegate void ICogCollectionEvents_KeyChangedEventHandler([In()]int Index);

    /// <summary>
    /// Hidden dispatch view that inherits ICogCollection and adds count, key access, cloning,
    /// tagging, change tracking and event suspension. Redeclared members hide the inherited ones
    /// with the same signatures.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("700ED982-2D98-11D3-8CEB-006008C06765")]
    [TypeLibTypeAttribute((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden))]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogCollection_Disp : ICogCollection {

        /// <summary>
        /// Redeclares the enumerator with the same custom marshaler, so foreach works on a
        /// reference typed as this interface.
        /// </summary>
        [TypeLibFunc((short)(TypeLibFuncFlags.FRestricted))]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 16916487 falls between the collection DispIds used above, keeping it bound to the
        /// same COM object's property table.
        /// </summary>
        [DispId(16916487)]
        int Count { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        [SpecialName()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Item([In()][MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int FindItem([In()][MarshalAs(UnmanagedType.Struct)] object Item);

        /// <summary>
        /// IndexerName turns this C# indexer into a property named Key, so iface[i] reads or writes
        /// the key string at position i as a BSTR.
        /// </summary>
        [IndexerName("Key")]
        [DispId(16916485)]
        string this[[In()]int Index] { [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int FindKey([In()][MarshalAs(UnmanagedType.BStr)] string Key);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Remove([In()][MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Move([In()]int FromIndex, [In()]int ToIndex);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clear();

        [SpecialName()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void let_Item([In()][MarshalAs(UnmanagedType.Struct)] object KeyOrIndex, [In()][MarshalAs(UnmanagedType.Struct)] object pvarRet);

        [SpecialName()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_Item([In()][MarshalAs(UnmanagedType.Struct)] object KeyOrIndex, [In()][MarshalAs(UnmanagedType.Struct)] object pvarRet);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([In()][MarshalAs(UnmanagedType.Struct)] object Item, [Optional()][In()][MarshalAs(UnmanagedType.BStr)] string Key, [In()]
        int Index = -1);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();

        /// <summary>
        /// Takes a ProgID or a class ID in string form and returns the created object as a raw
        /// IUnknown wrapped in a managed object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In()][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Tag holds an arbitrary VARIANT; let_Tag below is the value-assignment form alongside
        /// this property's setter.
        /// </summary>
        object Tag {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;

            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [SpecialName()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void let_Tag([In()][MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Boolean with no MarshalAs attribute, so it uses the runtime's default Boolean marshaling
        /// for this interface.
        /// </summary>
        [DispId(16822289)]
        Boolean HasChanged {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In()]
        set; }

        /// <summary>
        /// Call SuspendEventDelivery before ResumeAndFireEvent; the pair brackets a batch of
        /// changes so that events are held while suspended and delivered on resume.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// Read-only and typed int, unlike HasChanged; its values are defined by the COM object.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }


    }

    /// <summary>
    /// Dual shape interface whose two members each return a CogCompositeShape, one plain and one
    /// passed through a linear transform.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("90A998B8-E25B-4FBB-B223-AE04483387DD")]
    [TypeLibTypeAttribute((short)((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)
                    | TypeLibTypeFlags.FDual))]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogCompositeShape {

        /// <summary>
        /// Transform is passed as an interface pointer; CopyFlags defaults to cogCopyShapeAll, so
        /// MapLinear(t) requests a full copy mapped through t.
        /// </summary>
        [DispId(16879781)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogCompositeShape MapLinear([In()][MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogTransform2DLinear Transform, [In()]
        Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// Same CopyFlags default as MapLinear, so Copy() with no argument asks for every part of
        /// the shape.
        /// </summary>
        [DispId(16879782)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogCompositeShape Copy([In()]
        Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
    }
}
