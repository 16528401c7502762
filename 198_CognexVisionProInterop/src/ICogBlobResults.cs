/*
 * Declares the COM-imported interface for a whole set of blob results. It finds blobs as
 * top-level, children, siblings, parent or by integer ID, and renders the results as 8-bit grey
 * images. Every member is InternalCall and binds by declaration order to a slot of the native
 * object's vtable, so reordering the members breaks the calls. Collections, single blobs and
 * images come back as wrapped interface pointers, and most lookups take a Filtered flag that
 * defaults to true.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security;


    /// <summary>
    /// The GUID is the interface ID used in QueryInterface when a COM wrapper is cast to this type.
    /// It differs from the one on ICogBlobResults_Disp, so the two casts can succeed or fail
    /// separately.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("077229E4-7B6A-48D2-A541-6D18A0EDD599")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogBlobResults {

        /// <summary>
        /// C# properties cannot take parameters, apart from indexers, so the parameterized
        /// TopLevelBlobs getter is a SpecialName get_ method. Calling get_TopLevelBlobs() passes
        /// Filtered as true.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(16842795)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBlobResultCollection get_TopLevelBlobs(
            [System.Runtime.InteropServices.InAttribute()] bool Filtered = true);

        /// <summary>
        /// Passing Filtered as false asks for the collection without the filtering that the default
        /// true applies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842782)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBlobResultCollection GetChildren(
            [System.Runtime.InteropServices.InAttribute()] int BlobID,
            [System.Runtime.InteropServices.InAttribute()] bool Filtered = true);

        [System.Runtime.InteropServices.DispIdAttribute(16842783)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBlobResultCollection GetSiblings(
            [System.Runtime.InteropServices.InAttribute()] int BlobID,
            [System.Runtime.InteropServices.InAttribute()] bool Filtered = true);

        /// <summary>
        /// This returns a single result rather than a collection and has no Filtered argument, so
        /// the same call is used whether or not the blob was filtered.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842784)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBlobResult GetParent(
            [System.Runtime.InteropServices.InAttribute()] int BlobID);

        [System.Runtime.InteropServices.DispIdAttribute(16842794)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBlobResult GetBlobByID(
            [System.Runtime.InteropServices.InAttribute()] int BlobID);

        /// <summary>
        /// Both arguments have defaults, so CreateSegmentedImage() asks for the segmented image
        /// with StretchIt set to true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842877)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogImage8Grey CreateSegmentedImage(
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobSegmentedImageConstants WhichImage = Cognex.VisionPro.Interop.CogBlobSegmentedImageConstants.cogBlobSegmentedImage,
            [System.Runtime.InteropServices.InAttribute()] bool StretchIt = true);

        /// <summary>
        /// All three arguments have defaults, so CreateBlobImage() is the same as
        /// CreateBlobImage(true, true, 0). Background is passed as a plain int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842792)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogImage8Grey CreateBlobImage(
            [System.Runtime.InteropServices.InAttribute()] bool Filtered = true,
            [System.Runtime.InteropServices.InAttribute()] bool Viewable = true,
            [System.Runtime.InteropServices.InAttribute()] int Background = 0);
    }
}
