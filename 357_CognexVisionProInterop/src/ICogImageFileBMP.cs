/*
 * Declares the dual COM interface for BMP image files, which extends ICogImageFileProvider and
 * restates its enumerate, open, close, append and delete operations.
 */
namespace Cognex.VisionPro.Interop {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// As with any ComImport interface, declaration order sets the vtable slots, so these members
    /// must stay in this order.
    /// </summary>
    [ComImport()]
    [Guid("0CA8EEAB-494F-4CC8-AFC9-49F296C85DD6")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogImageFileBMP : ICogImageFileProvider {

        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshale" +
            "r, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        new IEnumerator GetEnumerator();
        
        /// <summary>
        /// These DispIds run from 16883721 for Open to 16883808 for Delete and match those of the
        /// same public members on CogImageFileTIFFClass, so late-bound code can reach either kind
        /// of file by the same ids.
        /// </summary>
        [DispId(16883721)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Open([In()] [MarshalAs(UnmanagedType.BStr)] string FileName, [In()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);
        
        [DispId(16883722)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        
        [DispId(16883723)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Append([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage NewImage);
        
        /// <summary>
        /// ImageIndices is passed by ref, so the caller's variable may hold a different array after
        /// the call.
        /// </summary>
        [DispId(16883808)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete([In()] ref int[] ImageIndices);
    }
}
