namespace Cognex.VisionPro.CalibFix
{
    /// <summary>
    /// Null results carry two meanings here, so check them with care.
    /// UndistortedCalibrationImageMask and OutputImageMask return null both before they are
    /// computed and when the computed mask has no 'Don't Care' pixels. A null mask after a run
    /// therefore means every output pixel was filled; it does not mean the run failed.
    /// </summary>
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Interface containing the nonlinear warping parameters needed for checkerboard calibration.  It also provides the warping results that are available prior to runtime.")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/CONTENT' />")]
    public interface ICogCalibCheckerboardWarpParams
    {
        //
        // Summary:
        //     The maximum error allowed during image warping, measured in pixels of the calibration
        //     image. It limits the error between a mathematically perfect warping and the (much
        //     faster) one implemented by this object. Smaller values yield more accurate warping.
        //
        // Returns:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="WarpMaxErrorInPixels"]/parameter[@retval="1"]/CONTENT'
        //     />
        //
        // Exceptions:
        //   T:Cognex.VisionPro.CogServerCommunicationException:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="WarpMaxErrorInPixels"]/exception[@cref="Txmog"]/CONTENT'
        //     />
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="WarpMaxErrorInPixels"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpMaxErrorInPixels\"]/EVENTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpMaxErrorInPixels\"]/ERROR_HRESULTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The maximum error allowed during image warping, measured in pixels of the calibration image.  It limits the error between a mathematically perfect warping and the (much faster) one implemented by this object.  Smaller values yield more accurate warping.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpMaxErrorInPixels\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpMaxErrorInPixels\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        double WarpMaxErrorInPixels { get; set; }
        //
        // Summary:
        //     Rectangle of the undistorted calibration image that specifies what pixels will
        //     be present in the warped (runtime) output image. If the rectangle is Nothing,
        //     all the pixels of the undistorted image will be output. It must be in '.', '@',
        //     or '#' space.
        //
        // Returns:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="WarpDestinationRectangle"]/parameter[@retval="1"]/CONTENT'
        //     />
        //
        // Exceptions:
        //   T:Cognex.VisionPro.CogServerCommunicationException:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="WarpDestinationRectangle"]/exception[@cref="Txmog"]/CONTENT'
        //     />
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="WarpDestinationRectangle"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpDestinationRectangle\"]/EVENTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Rectangle of the undistorted calibration image that specifies what pixels will be present in the warped (runtime) output image.  If the rectangle is Nothing, all the pixels of the undistorted image will be output.  It must be in '.', '@', or '#' space.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpDestinationRectangle\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpDestinationRectangle\"]/ERROR_HRESULTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpDestinationRectangle\"]/CONTENT' />")]
        CogRectangle WarpDestinationRectangle { get; set; }
        //
        // Summary:
        //     Specifies an additional scaling factor to be applied during warping. For example,
        //     a value of 2 means that the undistorted image will be approximately twice as high
        //     and twice as wide as the input image.
        //
        // Returns:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpScaling\"]/parameter[@retval=\"1\"]/CONTENT'
        //     />
        //
        // Exceptions:
        //   T:Cognex.VisionPro.CogServerCommunicationException:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="WarpScaling"]/exception[@cref="Txmog"]/CONTENT'
        //     />
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="WarpScaling"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpScaling\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpScaling\"]/ERROR_HRESULTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpScaling\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpScaling\"]/EVENTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Specifies an additional scaling factor to be applied during warping.  For example, a value of 2 means that the undistorted image will be approximately twice as high and twice as wide as the input image.")]
        double WarpScaling { get; set; }
        //
        // Summary:
        //     Specifies the rotation, in radians, of the output image. It is the pixel-space
        //     angle from the x-axis of the output image to the x-axis of raw calibrated space.
        //     This property allows you to rotate the image during warping.
        //
        // Returns:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpRotation\"]/parameter[@retval=\"1\"]/CONTENT'
        //     />
        //
        // Exceptions:
        //   T:Cognex.VisionPro.CogServerCommunicationException:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="WarpRotation"]/exception[@cref="Txmog"]/CONTENT'
        //     />
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="WarpRotation"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpRotation\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpRotation\"]/EVENTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Specifies the rotation, in radians, of the output image.  It is the pixel-space angle from the x-axis of the output image to the x-axis of raw calibrated space.  This property allows you to rotate the image during warping.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpRotation\"]/CONTENT' />")]
        [global::Cognex.VisionPro.CogPropertyTypeAdapter(typeof(global::Cognex.VisionPro.CogRadian))]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"WarpRotation\"]/ERROR_HRESULTS' />")]
        double WarpRotation { get; set; }
        //
        // Summary:
        //     Returns the undistorted calibration image, if it has been computed. Otherwise,
        //     returns Nothing. This image is produced by warping the entire calibration image
        //     (ignoring the WarpDestinationRectangle).
        //
        // Returns:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"UndistortedCalibrationImage\"]/parameter[@retval=\"1\"]/CONTENT'
        //     />
        //
        // Exceptions:
        //   T:Cognex.VisionPro.CogServerCommunicationException:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="UndistortedCalibrationImage"]/exception[@cref="Txmog"]/CONTENT'
        //     />
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="UndistortedCalibrationImage"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"UndistortedCalibrationImage\"]/EVENTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"UndistortedCalibrationImage\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns the undistorted calibration image, if it has been computed.  Otherwise, returns Nothing.  This image is produced by warping the entire calibration image (ignoring the WarpDestinationRectangle).")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"UndistortedCalibrationImage\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"UndistortedCalibrationImage\"]/ERROR_HRESULTS' />")]
        ICogImage UndistortedCalibrationImage { get; }
        //
        // Summary:
        //     Returns the undistorted calibration image mask, if it has been computed and
        //     contains any 'Don't Care' pixels. Otherwise, returns Nothing. 'Don't Care' pixels
        //     (value = 0) in this mask identify unfilled locations in the undistorted calibration
        //     image.
        //
        // Returns:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"UndistortedCalibrationImageMask\"]/parameter[@retval=\"1\"]/CONTENT'
        //     />
        //
        // Exceptions:
        //   T:Cognex.VisionPro.CogServerCommunicationException:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="UndistortedCalibrationImageMask"]/exception[@cref="Txmog"]/CONTENT'
        //     />
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="UndistortedCalibrationImageMask"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"UndistortedCalibrationImageMask\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"UndistortedCalibrationImageMask\"]/ERROR_HRESULTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"UndistortedCalibrationImageMask\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"UndistortedCalibrationImageMask\"]/EVENTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns the undistorted calibration image mask, if it has been computed and contains any 'Don't Care' pixels.  Otherwise, returns Nothing.  'Don't Care' pixels (value = 0) in this mask identify unfilled locations in the undistorted calibration image.")]
        CogImage8Grey UndistortedCalibrationImageMask { get; }
        //
        // Summary:
        //     Returns the output image mask, if it has been computed and contains any 'Don't
        //     Care' pixels. Otherwise, returns Nothing. 'Don't Care' pixels (value = 0) in this
        //     mask identify unfilled locations in the runtime output image.
        //
        // Returns:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"OutputImageMask\"]/parameter[@retval=\"1\"]/CONTENT'
        //     />
        //
        // Exceptions:
        //   T:Cognex.VisionPro.CogServerCommunicationException:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="OutputImageMask"]/exception[@cref="Txmog"]/CONTENT'
        //     />
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="OutputImageMask"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"OutputImageMask\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"OutputImageMask\"]/EVENTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"OutputImageMask\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns the output image mask, if it has been computed and contains any 'Don't Care' pixels.  Otherwise, returns Nothing.  'Don't Care' pixels (value = 0) in this mask identify unfilled locations in the runtime output image.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"OutputImageMask\"]/ERROR_HRESULTS' />")]
        CogImage8Grey OutputImageMask { get; }
        //
        // Summary:
        //     Returns the 2-D linear transformation that maps points from calibrated space into
        //     the root (@) space of the output image, if it has been computed. Otherwise, returns
        //     Nothing. The transform is computed by calling Calibrate.
        //
        // Returns:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetOutputImageRootFromCalibratedTransform\"]/parameter[@retval=\"1\"]/CONTENT'
        //     />
        //
        // Exceptions:
        //   T:Cognex.VisionPro.CogServerCommunicationException:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="GetOutputImageRootFromCalibratedTransform"]/exception[@cref="Txmog"]/CONTENT'
        //     />
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="GetOutputImageRootFromCalibratedTransform"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocReturnsAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetOutputImageRootFromCalibratedTransform\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetOutputImageRootFromCalibratedTransform\"]/EVENTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetOutputImageRootFromCalibratedTransform\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetOutputImageRootFromCalibratedTransform\"]/ERROR_HRESULTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns the 2-D linear transformation that maps points from calibrated space into the root (@) space of the output image, if it has been computed.  Otherwise, returns Nothing.  The transform is computed by calling Calibrate.")]
        CogTransform2DLinear GetOutputImageRootFromCalibratedTransform();
        //
        // Summary:
        //     Returns a 2-D warping transform that maps points from pixel space of an output
        //     image - one created by calling Execute with the current params - into pixel space
        //     of the given input image. Returns Nothing if this object is uncalibrated or in
        //     linear mode.
        //
        // Parameters:
        //   inputImage:
        //     (In) <include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetInputPixelFromOutputPixelTransform\"]/parameter[@name="InputImage"]/CONTENT'
        //     />
        //
        // Returns:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetInputPixelFromOutputPixelTransform\"]/parameter[@retval=\"1\"]/CONTENT'
        //     />
        //
        // Exceptions:
        //   T:Cognex.VisionPro.CogServerCommunicationException:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="GetInputPixelFromOutputPixelTransform"]/exception[@cref="Txmog"]/CONTENT'
        //     />
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibCheckerboardWarpParams"]/function[@vbname="GetInputPixelFromOutputPixelTransform"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetInputPixelFromOutputPixelTransform\"]/ERROR_HRESULTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a 2-D warping transform that maps points from pixel space of an output image - one created by calling Execute with the current params - into pixel space of the given input image.  Returns Nothing if this object is uncalibrated or in linear mode.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("inputImage", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetInputPixelFromOutputPixelTransform\"]/parameter[@name=\"InputImage\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocEventAttribute("Txmog", "<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetInputPixelFromOutputPixelTransform\"]/EVENTS' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocReturnsAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetInputPixelFromOutputPixelTransform\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardWarpParams\"]/function[@vbname=\"GetInputPixelFromOutputPixelTransform\"]/CONTENT' />")]
        ICogTransform2D GetInputPixelFromOutputPixelTransform(ICogImage inputImage);
    }
}
