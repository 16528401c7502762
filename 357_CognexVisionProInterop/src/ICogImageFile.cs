/*
 * Declares a dual COM interface for an image file that callers open, enumerate, append to, delete
 * from and close; images can be deleted several at a time by an index array or one at a time by
 * index.
 */
namespace Cognex.VisionPro.Interop {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// For a ComImport interface, declaration order fixes the vtable slots the COM object expects,
    /// so members must not be reordered and nothing may be inserted between them.
    /// </summary>
    [ComImport()]
    [Guid("A136FDEB-2569-4BDF-9D81-B7D7C51C88F1")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogImageFile : System.Collections.IEnumerable {
        
        /// <summary>
        /// GetEnumerator is redeclared with new so that this version, with DispId -4 and the
        /// enumerator marshaler, is used instead of the plain IEnumerable one.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshale" +
            "r, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        new IEnumerator GetEnumerator();
        
        /// <summary>
        /// These DispIds differ from the ones ICogImageFileBMP gives the same names; Open is
        /// 16883732 here but 16883721 there, so late-bound callers must use the ids of the
        /// interface they actually hold.
        /// </summary>
        [DispId(16883732)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Open([In()] [MarshalAs(UnmanagedType.BStr)] string FileName, [In()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);
        
        [DispId(16883742)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        
        [DispId(16883743)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Append([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage NewImage);
        
        [DispId(16883809)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete([In()] ref int[] ImageIndices);
        
        /// <summary>
        /// DeleteImage takes a single index by value, unlike Delete, which takes a ref array that
        /// the call may replace.
        /// </summary>
        [DispId(16883810)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteImage([In()] int ImageIndex);
    }
}
