/*
 * Exposes a native COM record object to managed code as an interface whose members have no managed
 * bodies: each call is forwarded by the runtime to the COM object. A record carries a key, a type,
 * a usage, a mutability flag, content and an annotation, plus a keyed and indexed collection of
 * child records. It also has members for copying, cloning, change tracking and event suspension.
 * The MarshalAs attributes convert every argument and result: strings travel as BSTRs, object
 * values as VARIANTs, and records as COM interface pointers. The runtime builds the vtable from
 * declaration order, so members must stay in the native interface's order or calls reach the wrong
 * slot.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    
    /// <summary>
    /// The Guid is the interface ID queried when a COM object is cast to this type. FHidden keeps
    /// the interface out of type browsers, and SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk on each call.
    /// </summary>
    [Guid("08B92A07-AEAA-11D4-BF7E-006008BE1019")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden|TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogRecord_Disp : ICogRecord
    {
        /// <summary>
        /// DispIds are the numbers that late-bound IDispatch callers use to name a member;
        /// early-bound calls go by vtable slot instead.
        /// </summary>
        [DispId(16834580)]
        string RecordKey { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(16834581)]
        CogRecordTypeConstants RecordType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        
        [DispId(16834582)]
        CogRecordUsageConstants RecordUsage { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        
        [DispId(16834583)]
        bool ContentMutable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        
        /// <summary>
        /// Content has both this property and let_Content below. In imported type libraries the
        /// setter maps to the by-reference put and the let_ method to the by-value put, and these
        /// are separate native entry points.
        /// </summary>
        object Content { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Content([In] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [DispId(16834585)]
        string Annotation { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Copy returns a CogRecord, while Clone further down returns an ICogObject that must be
        /// cast before record members can be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRecord Copy();
        
        /// <summary>
        /// The custom marshaler wraps the native IEnumVARIANT as an IEnumerator, so the collection
        /// can be walked with foreach. FRestricted hides this member from script clients.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        
        [DispId(16916487)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// DispId 0 makes this indexer the default member for late-bound callers. KeyOrIndex is
        /// sent as a VARIANT, so the value's own type, such as string or integer, reaches the
        /// native side unchanged.
        /// </summary>
        [DispId(0)]
        CogRecord this[[In] [MarshalAs(UnmanagedType.Struct)] object KeyOrIndex] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FindItem([In] [MarshalAs(UnmanagedType.Interface)] CogRecord Item);
        
        /// <summary>
        /// Key takes an index argument, which a C# property cannot express, so its getter and
        /// set_Key below appear as separately named methods. set_Key receives the new value in
        /// pvarRet.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Key([In] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FindKey([In] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] [MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Move([In] int FromIndex, [In] int ToIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_Key([In] int Index, [In] [MarshalAs(UnmanagedType.BStr)] string pvarRet);
        
        /// <summary>
        /// Leaving out Index passes -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] CogRecord Item, [In] int Index = -1);
        
        /// <summary>
        /// Content is passed by reference as a VARIANT. For an omitted optional argument, the C#
        /// compiler supplies Type.Missing for object parameters and the type's default for the
        /// others, for example 0 for Flags and null for the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In] [MarshalAs(UnmanagedType.BStr)] string RecordKey, [In] CogRecordTypeConstants RecordType, [In] CogRecordUsageConstants RecordUsage, [In] bool ContentMutable, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Content, [In] [Optional] [MarshalAs(UnmanagedType.BStr)] string Annotation, [In] [Optional] [MarshalAs(UnmanagedType.Interface)] ICogRecordConstructor Constructor, [In] [Optional] int Flags);
        
        /// <summary>
        /// Takes the same parameter list, in the same order, as Initialize, and returns a CogRecord
        /// interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRecord AddNew([In] [MarshalAs(UnmanagedType.BStr)] string RecordKey, [In] CogRecordTypeConstants RecordType, [In] CogRecordUsageConstants RecordUsage, [In] bool ContentMutable, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Content, [In] [Optional] [MarshalAs(UnmanagedType.BStr)] string Annotation, [In] [Optional] [MarshalAs(UnmanagedType.Interface)] ICogRecordConstructor Constructor, [In] [Optional] int Flags);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        
        /// <summary>
        /// The result is marshaled as a plain IUnknown, so the caller gets a generic COM object and
        /// must cast it to the interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Like Content, Tag pairs its setter (by-reference put) with a separate let_Tag method
        /// (by-value put).
        /// </summary>
        object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [DispId(16822289)]
        bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// This property is read-only and typed int, not bool.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
