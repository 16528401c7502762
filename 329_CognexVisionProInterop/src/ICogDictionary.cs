/*
 * Declares the managed view of a COM dictionary interface, so .NET code can call the native object
 * behind it. The runtime supplies every method body by forwarding each call through the interface
 * with this Guid. Strings cross as BSTRs, variant arguments cross as VARIANTs, and the font
 * members take a usage value that defaults to cogFontUsageDefault.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    /// <summary>
    /// Marked dual, so calls bind to vtable slots in declaration order. Reordering or inserting
    /// members shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity, Guid("203D511E-3982-11D5-BF9A-006008BE1019"), ComImport]
    public interface ICogDictionary
    {
        [DispId(16797712), MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string BaseName);
        [DispId(16797713), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        void InitHmod([In] long HModule, [Optional, In, MarshalAs(UnmanagedType.BStr)] string BaseName);
        [DispId(16797716), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetString([In] int ID);
        /// <summary>
        /// Arg1 is required, while Arg2 and Arg3 may be left out. C# passes an omitted object
        /// argument as Missing.Value, which the marshaler sends as a VARIANT meaning the parameter
        /// was not supplied.
        /// </summary>
        [DispId(16797717), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FormatString([In] int ID, [In, MarshalAs(UnmanagedType.Struct)] object Arg1, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg2, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg3);
        [DispId(16797719), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FontName([In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        [DispId(16797760), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        short get_FontCharset([In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        [DispId(16797761), MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateFont([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Font, [In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
    }
}
