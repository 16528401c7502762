#pragma warning disable 1591

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this interface as dual. Calls go
    /// through the vtable in declaration order, so reordering members would send calls to the wrong
    /// native slots. SuppressUnmanagedCodeSecurity drops the unmanaged-code permission demand on
    /// each call.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("72B2A44A-C730-11D5-BFAB-006008BE1019")]
    public interface ICogOutputLines_Disp : global::Cognex.VisionPro.Interop.ICogOutputLines
    {
        /// <summary>
        /// The custom marshaler turns the native IEnumVARIANT into a managed IEnumerator, so
        /// foreach works over the collection. The new modifier hides the base interface's member of
        /// the same name, and FRestricted hides the member from scripting clients.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        new global::System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId gives the member number used when the object is reached through IDispatch rather
        /// than through the vtable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16916487)]
        int Count
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId 0 marks this indexer as the COM default member, so late-bound callers can index
        /// the object directly. The returned element crosses as an interface pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        CogOutputLine this[[global::System.Runtime.InteropServices.In()] int Index]
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The item is passed in as an interface pointer. The native object decides the returned
        /// int, and this code shows nothing about the value for a missing item.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FindItem([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] CogOutputLine Item);
        /// <summary>
        /// SpecialName makes this the get half of a parameterized COM property that C# cannot
        /// declare by name. Callers invoke it as a method with both arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        int get_GroupValue([global::System.Runtime.InteropServices.In()] int FirstIndex, [global::System.Runtime.InteropServices.In()] int NumberOfBits);
        /// <summary>
        /// Setter paired with get_GroupValue. It takes the same two leading arguments, and the new
        /// value goes last as pVal, matching the COM property-put convention.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_GroupValue([global::System.Runtime.InteropServices.In()] int FirstIndex, [global::System.Runtime.InteropServices.In()] int NumberOfBits, [global::System.Runtime.InteropServices.In()] int pVal);
        /// <summary>
        /// The native BSTR result is marshaled into a managed string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalComputerName();
        /// <summary>
        /// Redeclared with new so this interface keeps its own slot for Clone. The result comes
        /// back as the base object interface, so callers cast it to use it as a collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.ICogObject Clone();
        /// <summary>
        /// The identifier string crosses as a BSTR. The result comes back as a raw IUnknown wrapped
        /// in a managed object, so callers must cast it to a known interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In()] string ProgIDOrClassID);
        
        /// <summary>
        /// Struct marshaling carries the value as a VARIANT in both directions, so any type a
        /// VARIANT can hold can be stored and read back.
        /// </summary>
        object Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Separate by-value put for Tag. With it, both the by-value and the by-reference put of
        /// the one COM property can be reached, the second through the property's set accessor.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void let_Tag([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object pVal);
    }

    /// <summary>
    /// This is a pure IUnknown interface with no IDispatch support, so only vtable order matters
    /// and late-bound callers cannot reach it.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A4FB84C4-E965-44B3-A532-089A79D662BF")]
    public interface ICogPersistArchive
    {
        /// <summary>
        /// Options defaults to the all-options constant, so callers that omit it persist everything
        /// the flags cover.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Persist([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogArchive Archive, [global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogPersistOptionConstants Options = global::Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        /// <summary>
        /// Takes no arguments and returns nothing, so any failure surfaces only as a COM exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PreLoad();
        /// <summary>
        /// With no MarshalAs, the bool crosses in the COM interface default form, a VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PostLoad([global::System.Runtime.InteropServices.In()] bool CreatedDuringLoad);
    }

    /// <summary>
    /// The type library flags this interface as dual, but it is declared IUnknown-based, so managed
    /// calls go through the vtable only.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("1278D75D-E3A8-4714-B651-9867245EF1E6")]
    public interface ICogPictureDisp
    {
        /// <summary>
        /// Picture is passed as a raw IUnknown. HotX and HotY are optional and become -1 when
        /// omitted, so CopyFrom(pic) sends (pic, -1, -1).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        void CopyFrom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] [global::System.Runtime.InteropServices.In()] object Picture, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional] [global::System.Runtime.InteropServices.DefaultParameterValue(-1)] int HotX, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional] [global::System.Runtime.InteropServices.DefaultParameterValue(-1)] int HotY);
    }

    /// <summary>
    /// A managed COM interface does not inherit its base's vtable slots, so this derived interface
    /// has to redeclare CopyFrom to expose it.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("BF00FC30-8C3D-4D0A-AB5D-3173E1E92390")]
    public interface ICogPictureDisp_Disp : global::Cognex.VisionPro.Interop.ICogPictureDisp
    {
        /// <summary>
        /// Redeclaration with new that takes the derived interface's own first slot. Its signature
        /// and defaults must match the base declaration, or the native call would be marshaled
        /// differently.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void CopyFrom([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] [global::System.Runtime.InteropServices.In()] object Picture, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional] [global::System.Runtime.InteropServices.DefaultParameterValue(-1)] int HotX, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional] [global::System.Runtime.InteropServices.DefaultParameterValue(-1)] int HotY);
    }

    /// <summary>
    /// Dual interface by default, with no InterfaceType given. Member order fixes the vtable layout
    /// and the DispIds fix the late-bound numbers, so neither may change.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("95C942AD-DD8C-11D3-9733-0060089571FC")]
    public interface ICogPointMarker
    {
        /// <summary>
        /// Sets all four values in one native call. The size is passed as a whole count, unlike the
        /// three doubles.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16879720)]
        void SetCenterRotationSize([global::System.Runtime.InteropServices.In()] double X, [global::System.Runtime.InteropServices.In()] double Y, [global::System.Runtime.InteropServices.In()] double Rotation, [global::System.Runtime.InteropServices.In()] int SizeInScreenPixels);
        /// <summary>
        /// Returns the same four values that SetCenterRotationSize takes, through out parameters.
        /// Optional marks them as optional to late-bound clients, but C# callers must still supply
        /// every out argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16879721)]
        void GetCenterRotationSize([global::System.Runtime.InteropServices.Optional] out double X, [global::System.Runtime.InteropServices.Optional] out double Y, [global::System.Runtime.InteropServices.Optional] out double Rotation, [global::System.Runtime.InteropServices.Optional] out int SizeInScreenPixels);
        /// <summary>
        /// The transform is passed as an interface pointer and the result comes back as one.
        /// CopyFlags defaults to the copy-all constant when omitted.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16879796)]
        global::Cognex.VisionPro.Interop.CogPointMarker MapLinear([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogTransform2DLinear Transform, [global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// Same flag default as MapLinear, so Copy() is Copy(cogCopyShapeAll). The marker comes
        /// back as an interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16879832)]
        global::Cognex.VisionPro.Interop.CogPointMarker Copy([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
    }
}
#pragma warning restore 1591
