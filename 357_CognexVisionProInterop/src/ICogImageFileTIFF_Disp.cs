/*
 * Declares the dispatch interface for the TIFF file object. It holds the provider's state and file
 * calls, ReadTag, the event suspension calls and the general object members. The members appear in
 * the same order as in the PNG dispatch interface, except that ReadTag sits between Delete and
 * SuspendEventDelivery. Unlike that interface, many accessors here carry MethodImpl attributes
 * that mark their bodies as supplied by the runtime.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Security;

    [TypeLibType(4112)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("E3C10F8A-B4D4-4871-9813-CD5F90100D14")]
    [ComImport()]
    public interface ICogImageFileTIFF_Disp : ICogImageFileTIFF
    {

        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(16916487)]
        new int Count
        {
            // InternalCall with MethodCodeType.Runtime marks this getter as implemented by the
            // runtime rather than by IL, so the call goes straight through the runtime's COM
            // interop layer.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(0)]
        new ICogImage this[

            [In()] int Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(16883769)]
        new string FileName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(16883768)]
        new CogImageFileModeConstants OpenMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(16883719)]
        new string FileTypes
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(16883720)]
        new string Description
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// When Mode is left out, Open uses cogImageFileModeRead, so a one-argument call opens the
        /// file in that mode.
        /// </summary>
        new void Open(
            [MarshalAs(UnmanagedType.BStr), In()] string FileName, 
            [In()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);
        new void Close();
        new void Append(
            [MarshalAs(UnmanagedType.Interface), In()] ICogImage NewImage);
        new void Delete(
            [In()] ref int[] ImageIndices);

        /// <summary>
        /// ReadTag is redeclared here without the DispId it has in ICogImageFileTIFF.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        new object ReadTag(
            [In()] int ImageIndex, 
            [In()] int Tag);

        new void SuspendEventDelivery();

        new void ResumeAndFireEvent();

        /// <summary>
        /// EventDeliverySuspended comes back as an int, and its getter is runtime-implemented like
        /// the other read-only getters in this interface.
        /// </summary>
        [DispId(16789511)]
        new int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        new ICogObject Clone();

        [return: MarshalAs(UnmanagedType.IUnknown)]
        new object CreateObject(
            [MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);

        /// <summary>
        /// Only the setter carries the runtime MethodImpl attribute; the getter has none.
        /// </summary>
        [DispId(16822289)]
        new bool HasChanged
        {
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetLocalComputerName();

        new object Tag
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Struct), In()]
            set;
        }

        /// <summary>
        /// SpecialName lets tools treat let_Tag as an accessor-style member. Like the Tag setter,
        /// it is marked runtime-implemented.
        /// </summary>
        [SpecialName(), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void let_Tag(
            [MarshalAs(UnmanagedType.Struct), In()] object pVal);
    }
}
