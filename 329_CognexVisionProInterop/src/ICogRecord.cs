/*
 * Declares the dual COM interface of a record that takes content and holds a keyed, ordered
 * collection of CogRecord items. Items can be found by object or key, have their key read or
 * changed by index, be removed by key or index, moved, cleared and added. A record is set up
 * through Initialize, and AddNew creates an item from the same parameter list. Through
 * IEnumerable, a record can be used directly in foreach.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("de09d6ca-6cdb-4fc9-ad73-1393fe9d60c4"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ICogRecord : IEnumerable
    {
        [DispId(0x100e018), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void let_Content([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x100e033), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogRecord Copy();
        /// <summary>
        /// The custom marshaler turns the COM enumerator returned under DispId -4, the standard
        /// new-enumerator ID, into a .NET IEnumerator, which is what lets foreach consume a record;
        /// FRestricted hides the member from automation browsers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        IEnumerator GetEnumerator();
        [DispId(0x1022008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindItem([In, MarshalAs(UnmanagedType.Interface)] CogRecord Item);
        /// <summary>
        /// get_Key and set_Key share DispId 0x1022005 because they are the two halves of one
        /// indexed Key property, which C# cannot declare by name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x1022005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        string get_Key([In] int Index);
        [DispId(0x1022006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindKey([In, MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// KeyOrIndex is marshaled as a VARIANT, so either a string key or an int index can be
        /// passed through the same call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1022001)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);
        [DispId(0x1022002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Move([In] int FromIndex, [In] int ToIndex);
        [DispId(0x1022003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
        [DispId(0x1022005), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Key([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string pvarRet);
        /// <summary>
        /// Leaving out Index sends -1 to the COM object; what that position means is decided there.
        /// </summary>
        [DispId(0x1022004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] CogRecord Item, [In, Optional, DefaultParameterValue(-1)] int Index);
        /// <summary>
        /// Content travels as a by-reference VARIANT, and Annotation, Constructor and Flags are
        /// optional; AddNew below takes the same list and returns the CogRecord it creates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100e036)]
        void Initialize([In, MarshalAs(UnmanagedType.BStr)] string RecordKey, [In] CogRecordTypeConstants RecordType, [In] CogRecordUsageConstants RecordUsage, [In] bool ContentMutable, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Content, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Annotation, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRecordConstructor Constructor, [In, Optional] int Flags);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x100e037), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogRecord AddNew([In, MarshalAs(UnmanagedType.BStr)] string RecordKey, [In] CogRecordTypeConstants RecordType, [In] CogRecordUsageConstants RecordUsage, [In] bool ContentMutable, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Content, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Annotation, [Optional, In, MarshalAs(UnmanagedType.Interface)] ICogRecordConstructor Constructor, [Optional, In] int Flags);
    }
}
