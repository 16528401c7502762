/*
 * Declares the PNG image file COM interface. It repeats every provider member with the provider's
 * dispatch IDs and adds none, so a PNG file object is driven through the same open, append, delete
 * and close calls as any provider.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Security;

    [TypeLibType(4288)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("FE20CD5F-1925-43A8-BAF2-BCFE4F8A553C")]
    [ComImport()]
    public interface ICogImageFilePNG : ICogImageFileProvider
    {

        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// These repeated members must stay in the provider's order. A ComImport interface lays out
        /// its vtable from its own declarations in sequence and takes no slots from its base
        /// interface.
        /// </summary>
        [DispId(16883721)]
        new void Open(
            [MarshalAs(UnmanagedType.BStr), In()] string FileName, 
            [In()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);

        [DispId(16883722)]
        new void Close();

        [DispId(16883723)]
        new void Append(
            [MarshalAs(UnmanagedType.Interface), In()] ICogImage NewImage);

        [DispId(16883808)]
        new void Delete(
            [In()] ref int[] ImageIndices);
    }
}
