/*
 * Defines the shared COM contract for image file objects. A file is opened by name in a mode,
 * which is cogImageFileModeRead when the mode is omitted. Append adds images, Delete removes them
 * by index, and Close ends use of the file. Enumeration is bridged from the COM enumerator to a
 * managed one.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Security;

    /// <summary>
    /// TypeLibType 4288 combines the dual, non-extensible and dispatchable flags, so callers can
    /// bind either by vtable or through IDispatch.
    /// </summary>
    [TypeLibType(4288)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("7ED6B616-8E69-4B2A-B004-2C21B0CB76FA")]
    [ComImport()]
    public interface ICogImageFileProvider : IEnumerable
    {

        /// <summary>
        /// DispId -4 marks the COM new-enum member. The custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator so that foreach works on the object.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(16883721)]
        void Open(
            [MarshalAs(UnmanagedType.BStr), In()] string FileName, 
            [In()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);
        [DispId(16883722)]
        void Close();
        [DispId(16883723)]
        void Append(
            [MarshalAs(UnmanagedType.Interface), In()] ICogImage NewImage);
        /// <summary>
        /// The indices arrive as a ref array, which COM interop passes as a SAFEARRAY by default.
        /// </summary>
        [DispId(16883808)]
        void Delete(
            [In()] ref int[] ImageIndices);
    }
}
