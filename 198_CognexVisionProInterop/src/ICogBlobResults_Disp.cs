/*
 * Declares the COM interface for a blob result set that extends ICogBlobResults with a Blobs
 * indexer and members for cloning, creating objects by identifier, a VARIANT Tag and a HasChanged
 * flag. A ComImport interface's vtable is built only from its own declarations, so it redeclares
 * the ICogBlobResults lookups and image builders after the Blobs indexer. The full order of the
 * list sets the slots, and calls made through this type bind to these redeclared entries.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security;


    /// <summary>
    /// This GUID names a separate native interface from ICogBlobResults, so a wrapper that supports
    /// one may not support the other.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4112)))]
    [System.Runtime.InteropServices.GuidAttribute("C04E5E03-AC2D-480C-AE77-4F9E67BA16F0")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogBlobResults_Disp : ICogBlobResults {

        /// <summary>
        /// This is the type's only indexer, under the name Blobs, read as results[filtered]. It
        /// returns a wrapped collection interface.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Blobs")]
        [System.Runtime.InteropServices.DispIdAttribute(16842805)]
        Cognex.VisionPro.Interop.CogBlobResultCollection this[
            [System.Runtime.InteropServices.InAttribute()] bool Filtered = true] {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// This redeclaration has the same signature as the ICogBlobResults member and hides it. It
        /// occupies its own slot here, and Filtered again defaults to true.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBlobResultCollection get_TopLevelBlobs(
            [System.Runtime.InteropServices.InAttribute()] bool Filtered = true);

        /// <summary>
        /// Takes the parent blob's integer ID. Filtered defaults to true, as in the other lookups.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBlobResultCollection GetChildren(
            [System.Runtime.InteropServices.InAttribute()] int BlobID,
            [System.Runtime.InteropServices.InAttribute()] bool Filtered = true);

        /// <summary>
        /// Same argument pattern as GetChildren: an integer ID plus a Filtered flag that defaults
        /// to true.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBlobResultCollection GetSiblings(
            [System.Runtime.InteropServices.InAttribute()] int BlobID,
            [System.Runtime.InteropServices.InAttribute()] bool Filtered = true);

        /// <summary>
        /// Returns one wrapped result and takes no Filtered flag.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBlobResult GetParent(
            [System.Runtime.InteropServices.InAttribute()] int BlobID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBlobResult GetBlobByID(
            [System.Runtime.InteropServices.InAttribute()] int BlobID);

        /// <summary>
        /// The defaults match the ICogBlobResults declaration, so omitting both arguments behaves
        /// the same through either interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogImage8Grey CreateSegmentedImage(
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobSegmentedImageConstants WhichImage = Cognex.VisionPro.Interop.CogBlobSegmentedImageConstants.cogBlobSegmentedImage,
            [System.Runtime.InteropServices.InAttribute()] bool StretchIt = true);

        /// <summary>
        /// Omitting the arguments is the same as CreateBlobImage(true, true, 0).
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogImage8Grey CreateBlobImage(
            [System.Runtime.InteropServices.InAttribute()] bool Filtered = true,
            [System.Runtime.InteropServices.InAttribute()] bool Viewable = true,
            [System.Runtime.InteropServices.InAttribute()] int Background = 0);

        /// <summary>
        /// The returned BSTR becomes a managed string, and the marshaler frees the native copy.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalComputerName();

        /// <summary>
        /// The copy comes back as ICogObject, so reaching the result-set members again needs a
        /// cast, which queries the copy for that interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();

        /// <summary>
        /// The identifier is sent as a BSTR and the result comes back as a raw IUnknown in an
        /// object. A cast to a specific interface performs the QueryInterface and can throw
        /// InvalidCastException.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// The object is marshaled as a VARIANT in both directions, and this property has no
        /// DispId.
        /// </summary>
        object Tag {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// This is a separate slot that takes the same VARIANT as the Tag setter, and it has to
        /// stay between Tag and HasChanged to keep the slot order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void let_Tag(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// This DispId is the same value HasChanged uses on ICogBlobResult_Disp. The getter and
        /// setter both forward directly to the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16822289)]
        bool HasChanged {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
