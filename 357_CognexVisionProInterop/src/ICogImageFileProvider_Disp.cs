/*
 * Extends the provider contract with read-only state about the open file and its images, and with
 * a pair of calls that suspend and resume event delivery. It also redeclares the provider's own
 * methods.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Security;

    /// <summary>
    /// TypeLibType 4112 combines the dispatchable and hidden flags.
    /// </summary>
    [TypeLibType(4112)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("4E29778E-C413-46C0-BF10-796B010A48D8")]
    [ComImport()]
    public interface ICogImageFileProvider_Disp : ICogImageFileProvider
    {

        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(16916487)]
        new int Count
        {
            get;
        }

        /// <summary>
        /// DispId 0 makes the indexer the default member, so late-bound callers reach an image by
        /// index without naming a property.
        /// </summary>
        [DispId(0)]
        new ICogImage this[

            [In()] int Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// FileName, OpenMode, FileTypes and Description are getter-only. The string values come
        /// back as BSTRs and are converted to managed strings.
        /// </summary>
        [DispId(16883769)]
        new string FileName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(16883768)]
        new CogImageFileModeConstants OpenMode
        {
            get;
        }

        [DispId(16883719)]
        new string FileTypes
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(16883720)]
        new string Description
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The methods carry no DispId in this interface, unlike the same methods in
        /// ICogImageFileProvider. EventDeliverySuspended is returned as an int rather than a bool.
        /// </summary>
        new void Open(
            [MarshalAs(UnmanagedType.BStr), In()] string FileName, 
            [In()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);

        new void Close();

        new void Append(
            [MarshalAs(UnmanagedType.Interface), In()] ICogImage NewImage);

        new void Delete(
            [In()] ref int[] ImageIndices);

        new void SuspendEventDelivery();

        new void ResumeAndFireEvent();

        [DispId(16789511)]
        new int EventDeliverySuspended
        {
            get;
        }
    }
}
