/*
 * Declares the TIFF image file COM interface. It repeats the provider's members with the same
 * dispatch IDs, in the same order, and then adds ReadTag. ReadTag returns a tag value for one
 * image in the file.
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
    [Guid("7A8FA7B2-1623-4D92-A164-79CD8C353E92")]
    [ComImport()]
    public interface ICogImageFileTIFF : ICogImageFileProvider
    {

        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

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

        /// <summary>
        /// ReadTag takes an image index and a numeric tag identifier and returns the value as a
        /// VARIANT. The managed result is therefore an object whose runtime type is set by the COM
        /// side.
        /// </summary>
        [DispId(16883738)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadTag(
            [In()] int ImageIndex, 
            [In()] int Tag);
    }
}
