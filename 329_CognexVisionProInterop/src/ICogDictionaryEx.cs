/*
 * Declares a hidden, restricted COM interface that repeats the dictionary's string and font calls.
 * It adds language properties, a help-file indexer and buffer-based string loading. Because it
 * derives from IUnknown only, callers reach it by casting the COM object, and every call binds to
 * vtable slots in the order written here. The DispId values on its properties play no part in that
 * binding.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    using System.Text;

    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FRestricted), Guid("203D511F-3982-11D5-BF9A-006008BE1019"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, SuppressUnmanagedCodeSecurity]
    public interface ICogDictionaryEx
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.BStr), In] string BaseName);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        void InitHmod([In] long HModule, [MarshalAs(UnmanagedType.BStr), Optional, In] string BaseName);
        [DispId(16797714)]
        string LanguageAbbrev { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(16797715)]
        CogLanguageIDConstants LanguageID { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetString([In] int ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FormatString([In] int ID, [MarshalAs(UnmanagedType.Struct), In] object Arg1, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg2, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg3);
        /// <summary>
        /// IndexerName makes this indexer appear to other .NET languages as a property named
        /// HelpFile, while C# reads it with dict[contextId].
        /// </summary>
        [IndexerName("HelpFile"), DispId(16797718)]
        string this[[In, Optional] int ContextID] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FontName([In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        short get_FontCharset([In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateFont([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Font, [In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        /// <summary>
        /// The marshaler gives native code a buffer sized from the StringBuilder's capacity, so
        /// BufLen must not exceed that capacity. For example, create new StringBuilder(256) and
        /// pass BufLen 256, then read the text from Buf after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadStringBuf([In] int ID, [MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder Buf, [In] int BufLen);
        /// <summary>
        /// Unlike FormatString, the arguments here are plain wide strings rather than variants. Any
        /// argument left out is passed as default(string), which crosses as a null pointer, and the
        /// same capacity rule for Buf and BufLen applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FormatStringBuf([In] int ID, [MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder Buf, [In] int BufLen, [In, Optional, MarshalAs(UnmanagedType.LPWStr)] string Arg1, [In, Optional, MarshalAs(UnmanagedType.LPWStr)] string Arg2, [Optional, In, MarshalAs(UnmanagedType.LPWStr)] string Arg3);
    }
}
