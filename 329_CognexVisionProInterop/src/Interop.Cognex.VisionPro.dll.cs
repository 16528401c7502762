/*
 * Declares managed views of COM interfaces so that .NET code can call a native vision library
 * through runtime-callable wrappers. Each member is a ComImport InternalCall with
 * MethodCodeType.Runtime, so it has no managed body: the runtime forwards every call to the COM
 * object's vtable slot, or to the given DispId when the call is late-bound. The _Disp interfaces
 * derive from a base interface but still redeclare members, because COM interop builds an
 * interface's vtable only from the members declared on that interface, in declaration order.
 * Strings cross as BSTRs and object values as IUnknown or VARIANT. Member order, GUIDs and DispIds
 * must match the native type library.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;

    /// <summary>
    /// No InterfaceType is given, so the runtime uses the default dual layout. Slots follow the
    /// order below, so inserting or moving a member shifts every later call onto a different native
    /// function.
    /// </summary>
    [ComImport(), SuppressUnmanagedCodeSecurity(), Guid(@"C170BE19-8FC1-47FA-A904-CCDEA893899E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface ICogFitLine_Disp : ICogFitLine {
        /// <summary>
        /// The getter and the setter each take a slot, in the order they are written.
        /// </summary>
        [DispId(0x102C10E)]
        int NumPoints { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// IndexerName makes the compiler emit get_X and set_X, so this indexer binds to the native
        /// indexed property X. For example, fit[2] reads X at index 2. Any bounds check on the
        /// index is done by the COM object.
        /// </summary>
        [IndexerName(@"X"), DispId(0x102C10F)]
        double this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// C# has no named parameterized properties, and X already uses the only int-keyed indexer.
        /// So Y is exposed as raw SpecialName accessor methods that callers invoke directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        double get_Y([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void set_Y([In] int Index, [In] double pVal);

        [DispId(0x102C111)]
        int NumToIgnore { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddPoint([In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPoint([In] int Index, [In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeletePoint([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);

        /// <summary>
        /// The default "." is compiled into each call site, so editing it here changes only callers
        /// that are rebuilt. The result comes back as an interface pointer wrapped in a
        /// runtime-callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogFitLineResult Execute([MarshalAs(UnmanagedType.BStr), In] string SelectedSpaceName = ".");

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        /// <summary>
        /// The returned IUnknown arrives as a plain object. Casting it to a COM interface makes the
        /// wrapper perform a QueryInterface, which fails if the native object lacks that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);

        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT in both directions.
        /// </summary>
        object Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// This let accessor sits beside the property's set accessor, matching the type library's
        /// two put forms for Tag. It can only be called as a method, and it takes its own slot
        /// right after the property.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);

        [DispId(0x100B011)]
        bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResumeAndFireEvent();

        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// This interface is declared InterfaceIsIUnknown, so managed calls go through the vtable and
    /// never use the DispId on CopyFrom.
    /// </summary>
    [ComImport(), SuppressUnmanagedCodeSecurity(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid(@"F85F96A4-C100-485F-B788-6A678FF0E371"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    public interface ICogFontDisp {
        /// <summary>
        /// The source is passed as raw IUnknown, so any COM object can be handed in. Whether it is
        /// accepted is decided natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60010000)]
        void CopyFrom([MarshalAs(UnmanagedType.IUnknown), In] object Font);
    }

    /// <summary>
    /// CopyFrom is repeated so this interface has its own slot for it. Without the redeclaration
    /// the interface would expose no callable member of its own.
    /// </summary>
    [ComImport(), TypeLibType(TypeLibTypeFlags.FHidden), Guid(@"E909AB0D-D908-43D0-B32E-B7071EFF0C83"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), SuppressUnmanagedCodeSecurity()]
    public interface ICogFontDisp_Disp : ICogFontDisp {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CopyFrom([MarshalAs(UnmanagedType.IUnknown), In] object Font);
    }

    /// <summary>
    /// Both methods work over an IStream passed as an interface pointer. The formatter reads from
    /// or writes to whatever that stream object provides.
    /// </summary>
    [ComImport(), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden), Guid(@"22DA07C9-2D98-11D3-8CEB-006008C06765"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), SuppressUnmanagedCodeSecurity()]
    public interface ICogFormatter {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Serialize([MarshalAs(UnmanagedType.Interface), In] IStream Stream, [MarshalAs(UnmanagedType.IUnknown), In] object Obj, [In] CogPersistOptionConstants Options, [MarshalAs(UnmanagedType.BStr), Optional, In] string SubFormat);

        /// <summary>
        /// The result comes back as IUnknown and needs a cast to a concrete interface. Warnings is
        /// returned as a BSTR out parameter next to the result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object Deserialize([MarshalAs(UnmanagedType.Interface), In] IStream Stream, [MarshalAs(UnmanagedType.IUnknown), Optional, In] object Existing, [Optional, In] CogPersistOptionConstants Options, [MarshalAs(UnmanagedType.BStr), Optional, In] string SubFormat, [MarshalAs(UnmanagedType.BStr), Optional] out string Warnings);
    }

    /// <summary>
    /// No InterfaceType is given, so the default dual layout applies and managed calls bind to the
    /// vtable slots in this order.
    /// </summary>
    [ComImport(), TypeLibType((TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)), Guid(@"667C6427-AC9F-4E88-B4C7-C171EAB6602B"), SuppressUnmanagedCodeSecurity()]
    public interface ICogFrameGrabber {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001A09)]
        int Status([In] bool Cached);

        /// <summary>
        /// Each camera filter is a separate BSTR argument. The result is a native string
        /// collection, wrapped as CogStringCollection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10010F8)]
        CogStringCollection GetAvailableVideoFormatOptions([In] CogAcqVideoFormatOptionConstants RequestedOptions, [MarshalAs(UnmanagedType.BStr), Optional, In] string CameraManufacturer, [MarshalAs(UnmanagedType.BStr), Optional, In] string CameraModel, [MarshalAs(UnmanagedType.BStr), Optional, In] string CameraResolution, [MarshalAs(UnmanagedType.BStr), Optional, In] string CameraDriveType, [MarshalAs(UnmanagedType.BStr), Optional, In] string CameraOptions);

        /// <summary>
        /// This is a read-only parameterized property. C# cannot name one, so callers call
        /// get_SupportsPixelFormat(format) as a method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001088), SpecialName]
        bool get_SupportsPixelFormat([In] CogAcqFifoPixelFormatConstants Format);

        /// <summary>
        /// The defaults (8Grey pixel format, port 0, AutoPrepare true) are baked into each caller
        /// at compile time, so changing them here affects only rebuilt callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001044)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogAcqFifo CreateAcqFifo([MarshalAs(UnmanagedType.BStr), In] string VideoFormat, [In] CogAcqFifoPixelFormatConstants FifoType = CogAcqFifoPixelFormatConstants.cogAcqFifoPixelFormat8Grey, [In] int CameraPort = 0, [In] bool AutoPrepare = true);

        /// <summary>
        /// Other is passed as an interface pointer, and the comparison itself happens natively.
        /// </summary>
        [DispId(0x1001099), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SameHardware([MarshalAs(UnmanagedType.Interface), In] CogFrameGrabber Other);

        [DispId(0x1001114), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Disconnect([In] bool AllowRecovery);
    }

    /// <summary>
    /// The only member is a read-only getter, so this interface's vtable has one slot of its own.
    /// </summary>
    [ComImport(), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), Guid(@"46E76767-F4A5-4844-B9B2-5FB31502BF36"), SuppressUnmanagedCodeSecurity()]
    public interface ICogFrameGrabberCVM_Disp : ICogFrameGrabberCVM {
        [DispId(0x1001032)]
        int CVMID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Name is returned as a BSTR, which the marshaler converts to a managed string and frees.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), Guid(@"B9DFDD84-36BC-4637-A1C4-87A502E08017"), SuppressUnmanagedCodeSecurity(), ComImport()]
    public interface ICogFrameGrabberModule_Disp : ICogFrameGrabberModule {
        [DispId(0x100104A)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// The base interface's members are repeated here, interleaved with Name, SerialNumber, Index
    /// and the other getters. That interleaved order is the native vtable layout, so members must
    /// not be regrouped or sorted.
    /// </summary>
    [ComImport(), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid(@"1BD50E77-F53B-432D-B3BF-AE3A3B87BA2D"), SuppressUnmanagedCodeSecurity()]
    public interface ICogFrameGrabber_Disp : ICogFrameGrabber {
        [DispId(0x1001047)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x100109A)]
        string SerialNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// This redeclaration has no DispId. Managed calls use its slot on this interface, not the
        /// one on the base interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Status([In] bool Cached);

        [DispId(0x1001048)]
        int Index { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x1001042)]
        CogStringCollection AvailableVideoFormats { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogStringCollection GetAvailableVideoFormatOptions([In] CogAcqVideoFormatOptionConstants RequestedOptions, [MarshalAs(UnmanagedType.BStr), Optional, In] string CameraManufacturer, [MarshalAs(UnmanagedType.BStr), Optional, In] string CameraModel, [MarshalAs(UnmanagedType.BStr), Optional, In] string CameraResolution, [MarshalAs(UnmanagedType.BStr), Optional, In] string CameraDriveType, [MarshalAs(UnmanagedType.BStr), Optional, In] string CameraOptions);

        /// <summary>
        /// IndexerName yields get_NumCameraPorts, so grabber[format] returns the port count for
        /// that video format string.
        /// </summary>
        [IndexerName(@"NumCameraPorts"), DispId(0x100109B)]
        int this[[MarshalAs(UnmanagedType.BStr), In] string VideoFormat] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x1001045)]
        int NumVideoChannels { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_SupportsPixelFormat([In] CogAcqFifoPixelFormatConstants Format);

        /// <summary>
        /// The same caller-side defaults apply as on the base declaration. Both copies need to stay
        /// in step for callers on either interface to pass the same values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ICogAcqFifo CreateAcqFifo([MarshalAs(UnmanagedType.BStr), In] string VideoFormat, [In] CogAcqFifoPixelFormatConstants FifoType = CogAcqFifoPixelFormatConstants.cogAcqFifoPixelFormat8Grey, [In] int CameraPort = 0, [In] bool AutoPrepare = true);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SameHardware([MarshalAs(UnmanagedType.Interface), In] CogFrameGrabber Other);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Disconnect([In] bool AllowRecovery);

        [DispId(0x1001115)]
        string UniqueID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// The interface derives from IEnumerable so that foreach works over the wrapper. GetEnumerator
    /// is redeclared with new so that it takes this interface's first slot and carries the custom
    /// marshaler.
    /// </summary>
    [TypeLibType((TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)), Guid(@"85B26E66-C122-11D2-AD0F-006097FE57F1"), ComImport(), SuppressUnmanagedCodeSecurity()]
    public interface ICogFrameGrabbers : IEnumerable {
        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the returned
        /// native IEnumVARIANT as a managed IEnumerator, which foreach then walks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// FindItem returns an int position for Item. The value for an item not in the collection
        /// is defined natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1022008)]
        int FindItem([MarshalAs(UnmanagedType.Interface), In] CogFrameGrabber Item);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001A0A)]
        void Refresh();
    }

    /// <summary>
    /// The base members are repeated with new so each has a slot on this interface. Count and the
    /// indexer sit between them in native order.
    /// </summary>
    [ComImport, TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)), Guid(@"7A4D9198-C122-11D2-AD0F-006097FE57F1"), SuppressUnmanagedCodeSecurity()]
    public interface ICogFrameGrabbers_Disp : ICogFrameGrabbers {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(0x1022007)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// DispId 0 is the standard default-member id, so late-bound callers reach this indexer
        /// without naming it. Index validation happens in the COM object.
        /// </summary>
        [DispId(0)]
        CogFrameGrabber this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new int FindItem([MarshalAs(UnmanagedType.Interface), In] CogFrameGrabber Item);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Refresh();

        /// <summary>
        /// The object members that follow repeat the same tail as on the fit-line interface, here
        /// placed after the collection members. Their slots depend on that placement.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);

        /// <summary>
        /// As on the fit-line interface, Tag crosses as a VARIANT both when read and when written.
        /// </summary>
        object Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// This let accessor takes the slot after the Tag property, so it must stay directly behind
        /// it.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);
    }
}
