using System.Drawing;
using System.Runtime.InteropServices;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro;

/// <summary>
/// Interface that describes a rectangular array of pixels.
/// </summary>
/// <remarks>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/CONTENT' />
/// </remarks>
[CogDocSummary("Interface that describes a rectangular array of pixels.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/CONTENT' />")]
public interface ICogImage : ICogChangedEvent {

    /// <summary>
    /// Whether there is pixel data associated with this image.
    /// </summary>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Allocated"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Allocated"]/CONTENT' />
    /// </remarks>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Allocated"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Allocated"]/ERROR_HRESULTS' />
    /// </exception>
    [CogDocSummary("Whether there is pixel data associated with this image.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Allocated\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Allocated\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Allocated\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Allocated\"]/ERROR_HRESULTS' />")]
    bool Allocated { [return: MarshalAs(UnmanagedType.U1)] get; }
    
    /// <summary>
    /// Width of the image.
    /// </summary>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Width"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Width"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Width"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Width"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Width of the image.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Width\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Width\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Width\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Width\"]/CONTENT' />")]
    [CogFilterThreshold(CogFilterThresholdConstants.Expanded)]
    int Width { get; }

    /// <summary>
    /// Height of the image.
    /// </summary>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Height"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Height"]/CONTENT' />
    /// </remarks>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Height"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Height"]/ERROR_HRESULTS' />
    /// </exception>
    [CogDocSummary("Height of the image.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Height\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Height\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Height\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Height\"]/ERROR_HRESULTS' />")]
    [CogFilterThreshold(CogFilterThresholdConstants.Expanded)]
    int Height { get; }

    /// <summary>
    /// Returns/sets the name of the coordinate space to be used by tools which process this image.
    /// </summary>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="SelectedSpaceName"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <remarks>
    /// <para><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="SelectedSpaceName"]/CONTENT' /></para>
    /// </remarks>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="SelectedSpaceName"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="SelectedSpaceName"]/ERROR_HRESULTS' />
    /// </exception>
    [CogDocSummary("Returns/sets the name of the coordinate space to be used by tools which process this image.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"SelectedSpaceName\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"SelectedSpaceName\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"SelectedSpaceName\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"SelectedSpaceName\"]/ERROR_HRESULTS' />")]
    string SelectedSpaceName { get; set; }

    /// <summary>
    /// Returns/sets the tree of all named coordinate spaces for this image.  The tree provides
    /// advanced functions for managing coordinate spaces.
    /// </summary>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="CoordinateSpaceTree"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="CoordinateSpaceTree"]/CONTENT' />
    /// </remarks>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="CoordinateSpaceTree"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="CoordinateSpaceTree"]/ERROR_HRESULTS' />
    /// </exception>
    [CogDocSummary("Returns/sets the tree of all named coordinate spaces for this image.  The tree provides advanced functions for managing coordinate spaces.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"CoordinateSpaceTree\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"CoordinateSpaceTree\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"CoordinateSpaceTree\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"CoordinateSpaceTree\"]/ERROR_HRESULTS' />")]
    CogCoordinateSpaceTree CoordinateSpaceTree { get; set; }

    /// <summary>
    /// Transformation that maps points into pixel space ("#") from the root space ("@").
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="PixelFromRootTransform"]/CONTENT' />
    /// </remarks>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="PixelFromRootTransform"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="PixelFromRootTransform"]/ERROR_HRESULTS' />
    /// </exception>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="PixelFromRootTransform"]/EVENTS' />
    /// </permission>
    [CogDocSummary("Transformation that maps points into pixel space (\"#\") from the root space (\"@\").")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"PixelFromRootTransform\"]/CONTENT' />")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"PixelFromRootTransform\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"PixelFromRootTransform\"]/ERROR_HRESULTS' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"PixelFromRootTransform\"]/EVENTS' />")]
    ICogTransform2D PixelFromRootTransform { get; set; }

    /// <summary>
    /// Initialize the image with (undefined) pixel data of the given width and height.
    /// This method may not be called more than once.
    /// </summary>
    /// <param name="width"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Allocate"]/parameter[@name="Width"]/CONTENT' /></param>
    /// <param name="height"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Allocate"]/parameter[@name="Height"]/CONTENT' /></param>
    /// <returns><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Allocate"]/parameter[@retval="1"]/CONTENT' /></returns>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Allocate"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Allocate"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="Allocate"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Initialize the image with (undefined) pixel data of the given width and height. This method may not be called more than once.")]
    [CogDocParam("width", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Allocate\"]/parameter[@name=\"Width\"]/CONTENT' />")]
    [CogDocParam("height", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Allocate\"]/parameter[@name=\"Height\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Allocate\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Allocate\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Allocate\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"Allocate\"]/CONTENT' />")]
    void Allocate(int width, int height);

    /// <summary>
    /// Create a copy of this image in a new image.
    /// Pixels may be shared between images by specifying CopyMode=cogImageCopyModeSharePixels.
    /// </summary>
    /// <param name="copyMode"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="CopyBase"]/parameter[@name="CopyMode"]/CONTENT' /></param>
    /// <returns><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="CopyBase"]/parameter[@retval="1"]/CONTENT' /></returns>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="CopyBase"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="CopyBase"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="CopyBase"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Create a copy of this image in a new image. Pixels may be shared between images by specifying CopyMode=cogImageCopyModeSharePixels.")]
    [CogDocParam("copyMode", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"CopyBase\"]/parameter[@name=\"CopyMode\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"CopyBase\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"CopyBase\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"CopyBase\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"CopyBase\"]/CONTENT' />")]
    ICogImage CopyBase(CogImageCopyModeConstants copyMode);

    /// <summary>
    /// Returns a transform that maps points from the 'From' coordinate space to the 'To' space.
    /// The special string "." is accepted as an alias for the SelectedSpaceName of this image.
    /// </summary>
    /// <param name="fromSpaceName"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="GetTransform"]/parameter[@name="FromSpaceName"]/CONTENT' /></param>
    /// <param name="toSpaceName"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="GetTransform"]/parameter[@name="ToSpaceName"]/CONTENT' /></param>
    /// <returns><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="GetTransform"]/parameter[@retval="1"]/CONTENT' /></returns>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="GetTransform"]/CONTENT' />
    /// </remarks>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="GetTransform"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage"]/function[@vbname="GetTransform"]/ERROR_HRESULTS' />
    /// </exception>
    [CogDocSummary("Returns a transform that maps points from the 'From' coordinate space to the 'To' space.  The special string \".\" is accepted as an alias for the SelectedSpaceName of this image.")]
    [CogDocParam("fromSpaceName", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"GetTransform\"]/parameter[@name=\"FromSpaceName\"]/CONTENT' />")]
    [CogDocParam("toSpaceName", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"GetTransform\"]/parameter[@name=\"ToSpaceName\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"GetTransform\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"GetTransform\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"GetTransform\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage\"]/function[@vbname=\"GetTransform\"]/ERROR_HRESULTS' />")]
    ICogTransform2D GetTransform(string toSpaceName, string fromSpaceName);

    /// <summary>
    /// Returns a 24-bit RGB Windows bitmap created from this image,
    /// regardless of the type of this image.
    /// </summary>
    /// <returns>The 24-bit RGB Windows bitmap.</returns>
    [CogDocSummary("Returns a 24-bit RGB Windows bitmap created from this image, regardless of the type of this image.")]
    [CogDocReturns("The 24-bit RGB Windows bitmap.")]
    Bitmap ToBitmap();

    /// <summary>
    /// Creates a scaled version of this image.  The dimensions of the returned
    /// image (in pixels) are specified by the width and height arguments.
    /// The scaling is performed using bilinear interpolation.
    /// </summary>
    /// <param name="width">Width in pixels of the desired output image.</param>
    /// <param name="height">Height in pixels of the desired output image.</param>
    /// <returns>The scaled image.</returns>
    [CogDocSummary("Creates a scaled version of this image. The dimensions of the returned image (in pixels) are specified by the width and height arguments. The scaling is performed using bilinear interpolation.")]
    [CogDocParam("width", "Width in pixels of the desired output image.")]
    [CogDocParam("height", "Height in pixels of the desired output image.")]
    [CogDocReturns("The scaled image.")]
    ICogImage ScaleImage(int width, int height);
}
