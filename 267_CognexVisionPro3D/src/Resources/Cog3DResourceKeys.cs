namespace Cognex.VisionPro3D.Resources
{
// ReSharper disable InconsistentNaming

    /// <summary>
    /// Resource keys used to retrieve localized string resources.
    /// </summary>
    public class Cog3DResourceKeys
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public Cog3DResourceKeys()
        {
        }

        /// <summary>
        /// The string resource key for the name of the help file.
        /// </summary>
        public static string RkHelpFile = "RkHelpFile";

        // *************************************************************************************
        // Resources used in exceptions

        /// <summary>
        /// Error message for input not being a range image.
        /// </summary>
        public static string RkRangeImageOnly = "RkRangeImageOnly";

        /// <summary>
        /// Error message for input having unsupported image type.
        /// </summary>
        public static string RkBadImageType = "RkBadImageType";

        /// <summary>
        /// Error message for an input being an invalid member of an enum.
        /// </summary>
        public static string RkInvalidArgEnum_1 = "RkInvalidArgEnum_1";

        /// <summary>
        /// Error message for residuals RMS threshold invalid.
        /// </summary>
        public static string RkInvalidResidualsRMSThreshold = "RkInvalidResidualsRMSThreshold";

        /// <summary>
        /// Error message for neighborhood size X in pixels invalid.
        /// </summary>
        public static string RkInvalidNeighborhoodSizeXInPixels = "RkInvalidNeighborhoodSizeXInPixels";

        /// <summary>
        /// Error message for neighborhood size Y in pixels invalid.
        /// </summary>
        public static string RkInvalidNeighborhoodSizeYInPixels = "RkInvalidNeighborhoodSizeYInPixels";

        /// <summary>
        /// Error message for invalid number of points.
        /// </summary>
        public static string RkInvalidNumPoints = "RkInvalidNumPoints";

        /// <summary>
        /// Error message for invalid pixel location lookup method for selected fitting method. pixel is default.
        /// </summary>
        public static string RkInvalidZLookupMethodForFitMethod = "RkInvalidZLookupMethodForFitMethod";

        /// <summary>
        /// Error message for non-null Points set before plane has been computed.
        /// </summary>
        public static string RkStrPoints = "RkStrPoints";

        /// <summary>
        /// Error message for an input image mask that's incompatible with input image.
        /// </summary>
        public static string RkInputImageMask = "RkInputImageMask";

        /// <summary>
        /// Error message for accessing result that is not available because plane has not been computed.
        /// </summary>
        public static string RkPlaneNotComputed = "RkPlaneNotComputed";

        /// <summary>
        /// Error message for a location that's outside the input image.
        /// </summary>
        public static string RkLocationOutsideImage = "RkLocationOutsideImage";

        /// <summary>
        /// Error message for insufficient number of locations where platform fitting can be done.
        /// </summary>
        public static string RkInsufficientPixelLocations = "RkInsufficientPixelLocations";

        /// <summary>
        /// Error message for insufficient number of visible locations where platform fitting can be done.
        /// </summary>
        public static string RkInsufficientVisiblePixelLocations = "RkInsufficientVisiblePixelLocations";

        /// <summary>
        /// Error message for collinear points (can't find a plane).
        /// </summary>
        public static string RkCollinearPoints = "RkCollinearPoints";

        /// <summary>
        /// Error message for root mean squared residual error above CogTransform3DFitStatusConstants.RMS_THRESHOLD_EXCEEDED_DEFAULT_PERCENTILE_THRESHOLD.
        /// </summary>
        public static string RkRMSResidualAboveThreshold = "RkRMSResidualAboveThreshold";

        /// <summary>
        /// Error message for an empty GenericControlResult.
        /// </summary>
        public static string RkEmptyGCR = "RkEmptyGCR";

        /// <summary>
        /// Error message for unmapped failure.
        /// </summary>
        public static string RkUnmappedFailure = "RkUnmappedFailure";

        /// <summary>
        /// Error message for internal errors.
        /// </summary>
        public static string RkInternal = "RkInternal";

        /// <summary>
        /// Error message for a weight threshold less than zero.
        /// </summary>
        public static string RkWeightThresholdInvalid = "RkWeightThresholdInvalid";

        /// <summary>
        /// Error message for invalid polarity.
        /// </summary>
        public static string RkPolarityInvalid = "RkPolarityInvalid";

        /// <summary>
        /// Error message for invalid sort type.
        /// </summary>
        public static string RkSortTypeInvalid = "RkSortTypeInvalid";

        /// <summary>
        /// Error message for filter size less than two.
        /// </summary>
        public static string RkFilterSizeInvalid = "RkFilterSizeInvalid";

         /// <summary>
        /// Error message for filter size greater than half the number of weight or height data values.
        /// </summary>
        public static string RkDataSelectionInvalid = "RkDataSelectionInvalid";

        /// <summary>
        /// Error message for number of weight and height data values mismatch.
        /// </summary>
        public static string RkWeightAndHeightDataMismatch = "RkWeightAndHeightDataMismatch";

        /// <summary>
        /// Error message for a max weight less than zero.
        /// </summary>
        public static string RkMaxWeightInvalid = "RkMaxWeightInvalid";

        /// <summary>
        /// Error message for a sample count being less than two.
        /// </summary>
        public static string RkSampleCountInvalid = "RkSampleCountInvalid";

        /// <summary>
        /// Error message for a vector with zero length.
        /// </summary>
        public static string RkInvalidSamplingVector = "RkInvalidSamplingVector";

        /// <summary>
        /// Error message for a sharpness threshold less than zero.
        /// </summary>
        public static string RkSharpnessThresholdInvalid = "RkSharpnessThresholdInvalid";

        /// <summary>
        /// Error message for a search angle that falls outside -pi to pi.
        /// </summary>
        public static string RkSortAngleInvalid = "RkSortAngleInvalid";

        /// <summary>
        /// Error message for a sobel filter length less than three.
        /// </summary>
        public static string RkFilterLengthInvalid = "RkFilterLengthInvalid";

        /// <summary>
        /// Error message for an unrecognized corner type.
        /// </summary>
        public static string RkCornerTypeInvalid = "RkCornerTypeInvalid";

        /// <summary>
        /// Error message for a line fit spacing that is less than 0.0.
        /// </summary>
        public static string RkLineFitSpacingInvalid = "RkLineFitSpacingInvalid";

        /// <summary>
        /// Error message for a line fit length less than two.
        /// </summary>
        public static string RkLineFitLengthInvalid = "RkLineFitLengthInvalid";

        /// <summary>
        /// Error message for maximum samples gap in pixels less than zero.
        /// </summary>
        public static string RkMaxIgnoreMissingPixelGapInvalid = "RkMaxIgnoreMissingPixelGapInvalid";

        /// <summary>
        /// Error message for unrecgonized minimum corner size.
        /// </summary>
        public static string RkMinCornerAngleInvalid = "RkMinCornerAngleInvalid";

        /// <summary>
        /// Error message if input operator of the type line segment not found.
        /// </summary>
        public static string RkLineSegmentNotFound = "RkLineSegmentNotFound";

        /// <summary>
        /// Error message if input operator of the type point not found.
        /// </summary>
        public static string RkPointNotFound = "RkPointNotFound";

        /// <summary>
        /// The string resource key for the error message when the non-linear transform passed to the transform chain.
        /// </summary>
        public static string RkTransformNotLinear = "RkTransformNotLinear";

        /// <summary>
        /// Error message for unrecgonized profile type.
        /// </summary>
        public static string RkProfileInvalid = "RkProfileInvalid";

        /// <summary>
        /// Error message for error in operator parent collection null.
        /// </summary>
        public static string RkOperatorParentCollectionNull = "RkOperatorParentCollectionNull";

        /// <summary>
        /// Error message for error in operator collection is null.
        /// </summary>
        public static string RkOperatorMultiCollection = "RkOperatorMultiCollection";

        /// <summary>
        /// Error message for input operators collection doesn't have the operator.
        /// </summary>
        public static string RkOperatorsNotFound = "RkOperatorsNotFound";

        /// <summary>
        /// Error message for profile space tree is empty.
        /// </summary>
        public static string RkProfileSpaceTreeEmpty = "RkProfileSpaceTreeEmpty";

        /// <summary>
        /// Error message if the input region are too small.
        /// </summary>
        public static string RkRegionTooSmall = "RkRegionTooSmall";

        /// <summary>
        /// Error message when profile is not found in the profile space tree.
        /// </summary>
        public static string RkSSNNotInProfileSpaceTree = "RkSSNNotInProfileSpaceTree";

        /// <summary>
        /// Error message if profile space count to be deleted is same as the original count.
        /// </summary>
        public static string RkCannotDeleteLastRegion = "RkCannotDeleteLastRegion";

        /// <summary>
        /// Error message if name is null, empty or white space.
        /// </summary>
        public static string RkNameIsNullOrWhiteSpace = "RkNameIsNullOrWhiteSpace";

        /// <summary>
        /// Error message if input name is not unique.
        /// </summary>
        public static string RkNameIsNotUnique = "RkNameIsNotUnique";

        /// <summary>
        /// Error message if input region is outside image.
        /// </summary>
        public static string RkRegionOutsideImage = "RkRegionOutsideImage";

        /// <summary>
        /// Error message if reference profile is invalid.
        /// </summary>
        public static string RkReferenceProfileInvalid = "RkReferenceProfileInvalid";

        /// <summary>
        /// Error message if height threshold is invalid.
        /// </summary>
        public static string RkHeightThresholdInvalid = "RkHeightThresholdInvalid";

        /// <summary>
        /// Error message if maximum fill length is invalid.
        /// </summary>
        public static string RkMaxFillLengthInvalid = "RkMaxFillLengthInvalid";

        /// <summary>
        /// Error message if line set is invalid.
        /// </summary>
         public static string RkLineSetInvalid = "RkLineSetInvalid";

        /// <summary>
        /// Error message for invalid cross-section.
        /// </summary>
        public static string RkCrossSectionInvalid = "RkCrossSectionInvalid";

        /// <summary>
        /// Error message for accessing cross-section results when they have not been computed.
        /// </summary>
        public static string RkCrossSectionResultNotComputed = "RkCrossSectionResultNotComputed";

        /// <summary>
        /// Error message for accessing cross-section results when no samples are found.
        /// </summary>
        public static string RkCrossSectionResultNoSamples = "RkCrossSectionResultNoSamples";

        /// <summary>
        /// Error message for an invalid operator of type line segment.
        /// </summary>
        public static string RkInvalidOpratorTypeLineSegment = "RkInvalidOpratorTypeLineSegment";

        /// <summary>
        /// Error message when an input operator is already in the list.
        /// </summary>
        public static string RkInputOperatorAlreadyInTheList = "RkInputOperatorAlreadyInTheList";

        /// <summary>
        /// Error message when an input operator is of the wrong type(e.g.not a point when point needed).
        /// </summary>
        public static string RkInputOperatorWrongType = "RkInputOperatorWrongType";

        /// <summary>
        /// Error message when an input operator does not exist and hence cannot be deleted.
        /// </summary>
        public static string RkInputOperatorDoesNotExist = "RkInputOperatorDoesNotExist";

        /// <summary>
        /// Error message for input operator of the type area not found.
        /// </summary>
        public static string RkAreaOperatorNotFound = "RkAreaOperatorNotFound";

        /// <summary>
        /// Error message if input operator of the type circle not found.
        /// </summary>
        public static string RkCircleNotFound = "RkCircleNotFound";

        /// <summary>
        /// Error message for reference profile being invalid.
        /// </summary>
        public static string RkAreaReferenceProfile = "RkAreaReferenceProfile";

        /// <summary>
        /// Error message for area threshold being invalid.
        /// </summary>
        public static string RkAreaThreshold = "RkAreaThreshold";

        /// <summary>
        /// Error message for one or more input images missing.
        /// </summary>
        public static string RkStitchOneOrMoreInputImagesMissing = "RkStitchOneOrMoreInputImagesMissing";

        /// <summary>
        /// Error message indicating stitch has no output specified and hence has no results to offer.
        /// </summary>
        public static string RkStitchNoOutputEnabled = "RkStitchNoOutputEnabled";

        /// <summary>
        /// Error message indicating that greylevel images were requested as an output, but no input greylevel images were provided.
        /// </summary>
        public static string RkStitchGreyInputMissing = "RkStitchGreyInputMissing";

        /// <summary>
        /// Error message indicating that some of the input Cog3DImageTransformSets or iamge vectors are of different size (number of Cog3DRTransformSets should match the number of image vector pairs).
        /// </summary>
        public static string RkStitchInputStructureInvalid = "RkStitchInputStructureInvalid";

        /// <summary>
        /// Error message indicating that some ranges in some client space units differ from other ranges in their units: this is expected to occur after first pass using CogStitch3D.EstimateOutputScaling.
        /// </summary>
        public static string RkStitchInputImageScalingInconsistent = "RkStitchInputImageScalingInconsistent";

        /// <summary>
        /// Error message indicating that the shared sapce name does not exist in any 3D input (this error may not be deterministic, depending upon imaging order).
        /// </summary>
        public static string RkStitchSharedSpaceName3DMissing_1 = "RkStitchSharedSpaceName3DMissing_1";

        /// <summary>
        /// Error message indicating that the CogStitch3DOutputSpace's Source is not present in any of the sensor-to-client space transforms in CogStitch3D's InputRangeAndGreyImageSet.ImageTransformSet.
        /// </summary>
        public static string RkStitchOutputSpaceSourceMissing_1 = "RkStitchOutputSpaceSourceMissing_1";

        /// <summary>
        /// Error message indicating that one or more of the client space names used by the inputs to CogStitch3D was missing and hence no working client space could be estimated.
        /// </summary>
        public static string RkStitchOutputSpaceName3DMissing_2 = "RkStitchOutputSpaceName3DMissing_2";

        /// <summary>
        /// Error message indicating that a different number of range and greylevel images were provided to CogStitch3D.InputRangeAndGreyImageSet.
        /// </summary>
        public static string RkStitchInputRangeAndGreySizeMismatch = "RkStitchInputRangeAndGreySizeMismatch";

        /// <summary>
        /// Error message indicating that greylevel images were requested, but could not be computed (most probably because range image client 3D space was inconsistent with the ImageTransformSet's sensor space).
        /// </summary>
        public static string RkStitchGreyRequestedButNotComputed = "RkStitchGreyRequestedButNotComputed";

        /// <summary>
        /// Error message indicating that range images were requested, but could not be computed (most probably because the Input.ImageTransformSet's client space was not inverse-linear).
        /// </summary>
        public static string RkStitchRangeRequestedButNotComputed = "RkStitchRangeRequestedButNotComputed";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchOutputImageWidthInvalid = "RkStitchOutputImageWidthInvalid";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchOutputImageHeightInvalid = "RkStitchOutputImageHeightInvalid";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderPeakImageYScaleZero = "RkStitchRenderPeakImageYScaleZero";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderClient3DFromDstImage3DIsDegenerate = "RkStitchRenderClient3DFromDstImage3DIsDegenerate";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderDstClient3DFromSrcClient3DIsDegenerate = "RkStitchRenderDstClient3DFromSrcClient3DIsDegenerate";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderRangeImage3DFromClient3DIsDegenerate = "RkStitchRenderRangeImage3DFromClient3DIsDegenerate";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderScaleZero = "RkStitchRenderScaleZero";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderNullDstRect = "RkStitchRenderNullDstRect";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderInvalidEnvelopeMode = "RkStitchRenderInvalidEnvelopeMode";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderInvalidFacetSelectionMode = "RkStitchRenderInvalidFacetSelectionMode";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderBox3DFromClient3DIsDegenerate = "RkStitchRenderBox3DFromClient3DIsDegenerate";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderClient3DFromRangeImage3DIsDegenerate = "RkStitchRenderClient3DFromRangeImage3DIsDegenerate";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderUnboundGreyImage = "RkStitchRenderUnboundGreyImage";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderComputeGreylevelImageFalse = "RkStitchRenderComputeGreylevelImageFalse";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderEmptyVector = "RkStitchRenderEmptyVector";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderNonPositiveSubsamplingFactor = "RkStitchRenderNonPositiveSubsamplingFactor";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderSensor3DFromClient3DIsDegenerate = "RkStitchRenderSensor3DFromClient3DIsDegenerate";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderInconsistentGreylevelImageParam = "RkStitchRenderInconsistentGreylevelImageParam";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderEmptyAcquisitionZRange = "RkStitchRenderEmptyAcquisitionZRange";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderMinZLevelGreaterThanMaxZLevel = "RkStitchRenderMinZLevelGreaterThanMaxZLevel";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchRenderNoCarePixelFound = "RkStitchRenderNoCarePixelFound";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldEmptySourceVector = "RkStitchMeldEmptySourceVector";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldNumberOfImagesMismatch = "RkStitchMeldNumberOfImagesMismatch";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldInvalidImageMeldMode = "RkStitchMeldInvalidImageMeldMode";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldUnboundSourceImage = "RkStitchMeldUnboundSourceImage";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldUnboundGreyImages = "RkStitchMeldUnboundGreyImages";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldNegativeZConsistencyDistance = "RkStitchMeldNegativeZConsistencyDistance";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldNotImplemented = "RkStitchMeldNotImplemented";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldPriorityVectorSizeMismatch = "RkStitchMeldPriorityVectorSizeMismatch";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldInvalidImagePriorityIndex = "RkStitchMeldInvalidImagePriorityIndex";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldDuplicateImagePriorityIndex = "RkStitchMeldDuplicateImagePriorityIndex";

        /// <summary>
        /// Error message indicating some input parameters were out of spec.
        /// </summary>
        public static string RkStitchMeldNegativeImagePriorityIndex = "RkStitchMeldNegativeImagePriorityIndex";

        /// <summary>
        /// Error message for undefined CogTransform3DSpaceToOutputStringConstants.SpaceToOutput.
        /// </summary>
        public static string RkSpaceToOutputInvalid = "RkSpaceToOutputInvalid";

        /// <summary>
        /// Error message for undefined CogTransform3DSpaceSelectionStringConstants.SpaceSelection.
        /// </summary>
        public static string RkSpaceSelectionInvalid = "RkSpaceSelectionInvalid";

        /// <summary>
        /// Error message for undefined CogTransform3DDuplicateSelectionStringConstants.DuplicateSelection.
        /// </summary>
        public static string RkDuplicateSelectionInvalid = "RkDuplicateSelectionInvalid";

        /// <summary>
        /// Error message indicating a non-empty string was not entered.
        /// </summary>
        public static string RkNameIsNullEmptyOrWhiteSpace = "RkNameIsNullEmptyOrWhiteSpace";

        /// <summary>
        /// Error message indicating a non-linear transform was provided, where a linear transform was required.
        /// </summary>
        public static string RkNonLinear3DTransform = "RkNonLinear3DTransform";

        /// <summary>
        /// The error message indicating that a pose model cannot be trained using too few alignment vectors.
        /// </summary>
        public static string RkCannotTrainTooFewPoints = "RkCannotTrainTooFewPoints";

        /// <summary>
        /// The error message indicating that a pose model cannot be run using too few alignment vectors.
        /// </summary>
        public static string RkCannotRunTooFewPoints = "RkCannotRunTooFewPoints";

        /// <summary>
        /// The error message indicating that the vector grid search found an invalid grid index.
        /// </summary>
        public static string RkPointCloudGridIndexOverflow = "RkPointCloudGridIndexOverflow";

        /// <summary>
        /// The error message indicating an invalid bounding box generation algorithm.
        /// </summary>
        public static string RkInvalidBoundingBoxGenerationAlgorithm = "RkInvalidBoundingBoxGenerationAlgorithm";

        /// <summary>
        /// Error message for using an invalid combination of scoring mode and clutter multiplier: must use clutter multiplier (default) for all scoring modes, except Mirror.
        /// </summary>
        public static string RkInvalidScoringModeAndClutterMultCombo = "RkInvalidScoringModeAndClutterMultCombo";

        /// <summary>
        /// The error message indicating processor is deficient.
        /// </summary>
        public static string RkCPUIsDeficient_1 = "RkCPUIsDeficient_1";

    // ReSharper restore InconsistentNaming
    }
}
