/*
 * Exposes a COM dictionary coclass to .NET through extern InternalCall stubs that the runtime
 * forwards to the COM object. Init takes a path and base name and InitHmod takes a module handle.
 * GetString and FormatString return entries by integer ID, and the font members report or update
 * fonts for a given usage. ICogDictionaryEx is implemented explicitly and adds a language ID, a
 * language abbreviation and a context-keyed indexer. LoadStringBuf and FormatStringBuf write into
 * caller-supplied StringBuilder buffers instead of returning BSTRs.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;
    using stdole;

    /// <summary>
    /// Uses the same COM import pattern as the tool class, with ICogChangeEvent as the event source
    /// interface and this Guid as the CLSID that new uses.
    /// </summary>
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, SuppressUnmanagedCodeSecurity, Guid("CE8B6334-C7A0-11D3-BF42-006008BE1019"), ClassInterface(ClassInterfaceType.None)]
    public class CogDictionaryClass : ICogDictionary, CogDictionary, ICogChangeEvent_Event, ICogChangeEventConfiguration, ICogDictionaryEx, ICogObject
    {

        [DispId(0x01005010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string BaseName);
        /// <summary>
        /// FHidden hides this method from type-library browsers. HModule is a C# long, so it always
        /// crosses as 64 bits, and BaseName may be omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x01005011)]
        public virtual extern void InitHmod([In] long HModule, [Optional, In, MarshalAs(UnmanagedType.BStr)] string BaseName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x01005014)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetString([In] int ID);
        /// <summary>
        /// The arguments cross as VARIANTs; when Arg2 or Arg3 is left out, the C# compiler supplies
        /// the value, not this class.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x01005015)]
        public virtual extern string FormatString([In] int ID, [In, MarshalAs(UnmanagedType.Struct)] object Arg1, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg2, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg3);
        /// <summary>
        /// SpecialName marks get_FontName and get_FontCharset as accessors of parameterized
        /// properties, which C# can only expose as methods; omitting Usage passes
        /// cogFontUsageDefault.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x01005017), SpecialName] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_FontName([In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        [DispId(0x01005040), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern short get_FontCharset([In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        /// <summary>
        /// Takes the font as a stdole IFontDisp for the given usage and defaults to
        /// cogFontUsageDefault.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x01005041)]
        public virtual extern void UpdateFont([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] IFontDisp Font, [In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// These explicit ICogDictionaryEx members answer calls made through that interface,
        /// separately from the public members above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICogDictionaryEx.Init([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string BaseName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICogDictionaryEx.InitHmod([In] long HModule, [Optional, In, MarshalAs(UnmanagedType.BStr)] string BaseName);
        extern string ICogDictionaryEx.LanguageAbbrev { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// LanguageID has both a getter and a setter, while LanguageAbbrev only has a getter.
        /// </summary>
        extern CogLanguageIDConstants ICogDictionaryEx.LanguageID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern string ICogDictionaryEx.GetString([In] int ID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string ICogDictionaryEx.FormatString([In] int ID, [In, MarshalAs(UnmanagedType.Struct)] object Arg1, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg2, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg3);
        /// <summary>
        /// ContextID is optional, so when it is left out the C# compiler fills in the value; the
        /// entry comes back as a BSTR.
        /// </summary>
        extern string ICogDictionaryEx.this[[In, Optional] int ContextID] { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICogDictionaryEx.UpdateFont([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] IFontDisp Font, [In] CogFontUsageConstants Usage = CogFontUsageConstants.cogFontUsageDefault);
        /// <summary>
        /// The marshaller gives the native side a buffer sized from Buf's capacity, so BufLen
        /// should not exceed that capacity; the text is copied back as UTF-16 when the call
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadStringBuf([In] int ID, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder Buf, [In] int BufLen);
        /// <summary>
        /// Unlike FormatString, the arguments here are plain UTF-16 strings rather than VARIANTs,
        /// and the result lands in Buf under the same capacity rule as LoadStringBuf.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FormatStringBuf([In] int ID, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder Buf, [In] int BufLen, [Optional, In, MarshalAs(UnmanagedType.LPWStr)] string Arg1, [Optional, In, MarshalAs(UnmanagedType.LPWStr)] string Arg2, [Optional, In, MarshalAs(UnmanagedType.LPWStr)] string Arg3);
        [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// Returns the new object as a raw IUnknown, which must be cast to a concrete interface
        /// before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);
        /// <summary>
        /// This is the let form of the Tag setter, with the value marshalled as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);
    }
}
