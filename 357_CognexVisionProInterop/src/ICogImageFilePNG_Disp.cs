/*
 * Declares the dispatch interface for the PNG file object. It joins the provider's file state and
 * calls, and the event suspension calls, with general object members: cloning, creating another
 * COM object from a ProgID or class ID, a change flag, the local computer name and a VARIANT Tag.
 * Most members are getter-only or plain methods.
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
    [Guid("CA5F3D73-C512-4129-8280-9F6E74E61898")]
    [ComImport()]
    public interface ICogImageFilePNG_Disp : ICogImageFilePNG
    {

        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(16916487)]
        new int Count
        {
            get;
        }

        [DispId(0)]
        new ICogImage this[

            [In()] int Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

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

        /// <summary>
        /// The copy comes back typed as ICogObject rather than as this interface, so callers cast
        /// it to the interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ICogObject Clone();

        /// <summary>
        /// The argument is a ProgID or class ID string. The result is a raw IUnknown surfaced as
        /// object, which the caller must query or cast for a usable interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        new object CreateObject(
            [MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);

        /// <summary>
        /// HasChanged and Tag are the only read-write properties here. A bool in a COM interface
        /// method marshals as VARIANT_BOOL by default.
        /// </summary>
        [DispId(16822289)]
        new bool HasChanged
        {
            get;
            [param: In()]
            set;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetLocalComputerName();

        /// <summary>
        /// Tag holds any value as a VARIANT. let_Tag is a separate by-value assignment accessor
        /// beside the property setter, for callers that bind to the Let form.
        /// </summary>
        new object Tag
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: MarshalAs(UnmanagedType.Struct), In()]
            set;
        }

        [SpecialName()]
        new void let_Tag(
            [MarshalAs(UnmanagedType.Struct), In()] object pVal);
    }
}
