/*
 * Declares a hidden dispatchable dictionary interface that brings together three groups of
 * members. These are the dictionary calls, the language and help-file members also found on
 * ICogDictionaryEx, and general object members for event suspension, cloning, object creation from
 * a ProgID or CLSID string, and a variant Tag. Every body forwards to the COM object. The
 * interface has no InterfaceType attribute, so it is treated as dual and its slot order follows
 * the declaration order here.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity, Guid("31749CCB-C7A0-11D3-BF42-006008BE1019"), ComImport]
    public interface ICogDictionary_Disp : ICogDictionary
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string BaseName);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void InitHmod([In] long HModule, [Optional, In, MarshalAs(UnmanagedType.BStr)] string BaseName);
        [DispId(16797714)]
        string LanguageAbbrev { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(16797715)]
        CogLanguageIDConstants LanguageID { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetString([In] int ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FormatString([In] int ID, [In, MarshalAs(UnmanagedType.Struct)] object Arg1, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg2, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg3);
        [IndexerName("HelpFile"), DispId(16797718)]
        string this[[In, Optional] int ContextID] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FontName([In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        short get_FontCharset([In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateFont([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Font, [In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        /// <summary>
        /// The value comes back as a plain int, so compare it with zero rather than expecting a
        /// bool.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        /// <summary>
        /// The result is marshaled as a bare IUnknown, so callers cast it to the COM interface they
        /// need. That cast performs a QueryInterface and throws InvalidCastException when the
        /// object lacks the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag is marshaled as a VARIANT in both directions, so it can hold any COM-compatible
        /// value. let_Tag is a separate SpecialName entry under the same name, and callers invoke
        /// it directly as a method.
        /// </summary>
        object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
    }
}
