namespace Cognex.VisionPro.PatInspect {
    using System;    
    using System.Drawing;
    using System.Security;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Internal;


    /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectNormalizationModeConstants"]/CONTENT' />
    [CogDocSummaryAttribute("Normalization modes that can be applied to the input image prior to performing the intensity difference operation with the trained pattern image.")]
    [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectNormalizationModeConstants\"]/CONTENT' />")]
	public enum CogPatInspectNormalizationModeConstants {
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectNormalizationModeConstants"]/constant[@name="cogPatInspectNormalizationModeIdentity"]/CONTENT' />
        [CogDocSummaryAttribute("No normalization is performed on the input image prior to performing the intensity difference operation.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectNormalizationModeConstants\"]/constant[@name=\"cogPatInspectNormalizationModeIdentity\"]/CONTENT' />")]
        Identity = 0,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectNormalizationModeConstants"]/constant[@name="cogPatInspectNormalizationModeHistogramEqualization"]/CONTENT' />
        [CogDocSummaryAttribute("Histogram equalization is performed on the input image prior to performing the intensity difference operation.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectNormalizationModeConstants\"]/constant[@name=\"cogPatInspectNormalizationModeHistogramEqualization\"]/CONTENT' />")]
        HistogramEqualization = 1,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectNormalizationModeConstants"]/constant[@name="cogPatInspectNormalizationModeMeanAndStdDev"]/CONTENT' />
        [CogDocSummaryAttribute("Mean and standard deviation equalization is performed on the input image prior to performing the intensity difference operation.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectNormalizationModeConstants\"]/constant[@name=\"cogPatInspectNormalizationModeMeanAndStdDev\"]/CONTENT' />")]
        MeanAndStdDev = 2,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectNormalizationModeConstants"]/constant[@name="cogPatInspectNormalizationModeMatchTails"]/CONTENT' />
        [CogDocSummaryAttribute("Tail matching equalization is performed on the input image prior to performing the intensity difference operation.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectNormalizationModeConstants\"]/constant[@name=\"cogPatInspectNormalizationModeMatchTails\"]/CONTENT' />")]
        MatchTails = 3,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectNormalizationModeConstants"]/constant[@name="cogPatInspectNormalizationModeRobustLineFit"]/CONTENT' />
        [CogDocSummaryAttribute("Robust line fit equalization is performed on the input image prior to performing the intensity on the input image.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectNormalizationModeConstants\"]/constant[@name=\"cogPatInspectNormalizationModeRobustLineFit\"]/CONTENT' />")]
        RobustLineFit = 4,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectNormalizationModeConstants"]/constant[@name="cogPatInspectNormalizationModeLocalCorrection"]/CONTENT' />
        [CogDocSummaryAttribute("Local correction equalization is performed on the input image prior to performing the intensity difference operation.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectNormalizationModeConstants\"]/constant[@name=\"cogPatInspectNormalizationModeLocalCorrection\"]/CONTENT' />")]
        LocalCorrection = 5,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectNormalizationModeConstants"]/constant[@name="cogPatInspectNormalizationModeLocalCorrectionEnhanced"]/CONTENT' />
        [CogDocSummaryAttribute("Enhanced local correction equalization is performed on the input image prior to performing the intensity difference operation.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectNormalizationModeConstants\"]/constant[@name=\"cogPatInspectNormalizationModeLocalCorrectionEnhanced\"]/CONTENT' />")]
        LocalCorrectionEnhanced = 6
    }

    /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectMatchImageConstants"]/CONTENT' />
    [CogDocSummaryAttribute("Enumeration of match images that can be generated by PatInspect.")]
    [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectMatchImageConstants\"]/CONTENT' />")]
    public enum CogPatInspectMatchImageConstants {  // note that bit values are not used
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectMatchImageConstants"]/constant[@name="cogPatInspectMatchImageNone"]/CONTENT' />
        [CogDocSummaryAttribute("No match images will be created.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectMatchImageConstants\"]/constant[@name=\"cogPatInspectMatchImageNone\"]/CONTENT' />")]
		None = 0,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectMatchImageConstants"]/constant[@name="cogPatInspectMatchImage"]/CONTENT' />
        [CogDocSummaryAttribute("The region of the run-time input image that matches the trained pattern image.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectMatchImageConstants\"]/constant[@name=\"cogPatInspectMatchImage\"]/CONTENT' />")]
        Image =  1,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectMatchImageConstants"]/constant[@name="cogPatInspectMatchImageNormalized"]/CONTENT' />
        [CogDocSummaryAttribute("The region of the run-time input image that matches the trained pattern image.  This match image is normalized based on the run-time normalization mode property of the pattern.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectMatchImageConstants\"]/constant[@name=\"cogPatInspectMatchImageNormalized\"]/CONTENT' />")]
        ImageNormalized =  2,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectMatchImageConstants"]/constant[@name="cogPatInspectMatchImageAll"]/CONTENT' />
        [CogDocSummaryAttribute("Create all match images.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectMatchImageConstants\"]/constant[@name=\"cogPatInspectMatchImageAll\"]/CONTENT' />")]
        All =  -1
    }

    /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/CONTENT' />
    [CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogPatInspectLastRunRecordDiagConstants {        
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagNone"]/CONTENT' />
        [CogDocSummaryAttribute("Do not include any diagnostic records in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagNone\"]/CONTENT' />")]
        None                                =  0,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagInputImageByReference"]/CONTENT' />
        [CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference               =  1,
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        [CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy                  =  1 << 2,   // 4
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagRegion"]/CONTENT' />
        [CogDocSummaryAttribute("Include a graphic for the inspection region on the last run input image and all all of the result images in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagRegion\"]/CONTENT' />")]
        Region                              =  1 << 4,   // 16
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagPose"]/CONTENT' />
        [CogDocSummaryAttribute("Include a graphic for the pose on the last run input image and all all of the result images in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagPose\"]/CONTENT' />")]
        Pose                                =  1 << 5,   // 32
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagMask"]/CONTENT' />
        [CogDocSummaryAttribute("Include a graphic representing the pattern's mask on all of the result images in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagMask\"]/CONTENT' />")]
        Mask                                =  1 << 6,   // 64
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagTrainImageDeepCopy"]/CONTENT' />
        [CogDocSummaryAttribute("Include a deep copy of the entire train image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagTrainImageDeepCopy\"]/CONTENT' />")]
        TrainImageDeepCopy                  =  1 << 12,  // 4096
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagPatternOrigin"]/CONTENT' />
        [CogDocSummaryAttribute("Include a graphic for the pattern origin to be displayed on the last run train image.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagPatternOrigin\"]/CONTENT' />")]
        PatternOrigin                       =  1 << 13,  // 8192
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagTrainRegion"]/CONTENT' />
        [CogDocSummaryAttribute("Include a clone of the train region to be displayed on the last run train image.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagTrainRegion\"]/CONTENT' />")]
        TrainRegion                         =  1 << 14,  // 16384
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagTrainImageMask"]/CONTENT' />
        [CogDocSummaryAttribute("Include a graphic representing the train image mask to be displayed over the last run train image.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagTrainImageMask\"]/CONTENT' />")]
        TrainImageMask                      =  1 << 15,  // 32768
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagTrainedPatternImage"]/CONTENT' />
        [CogDocSummaryAttribute("Include the trained pattern image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagTrainedPatternImage\"]/CONTENT' />")]
        TrainedPatternImage                 =  1 << 16,  // 65536
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagTrainedThresholdImage"]/CONTENT' />
        [CogDocSummaryAttribute("Include the trained threshold image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagTrainedThresholdImage\"]/CONTENT' />")]
        TrainedThresholdImage               =  1 << 17,  // 131072
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagTrainedPatternOrigin"]/CONTENT' />
        [CogDocSummaryAttribute("Include a non-interactive graphic representing the pattern origin on both the last run trained pattern image and the last run trained threshold image.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagTrainedPatternOrigin\"]/CONTENT' />")]
        TrainedPatternOrigin                =  1 << 20,  // 1048576
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagTrainedPatternRegion"]/CONTENT' />
        [CogDocSummaryAttribute("Include a non-interactive graphic representing the train region on both the last run trained pattern image and the last run trained threshold image.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagTrainedPatternRegion\"]/CONTENT' />")]
        TrainedPatternRegion                =  1 << 21,  // 2097152
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagTrainedPatternImageMask"]/CONTENT' />
        [CogDocSummaryAttribute("Include a graphic representing the trained image mask on the last run trained pattern image and the last run trained threshold image.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagTrainedPatternImageMask\"]/CONTENT' />")]
        TrainedPatternImageMask             =  1 << 22,  // 4194304
        /// <include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordDiagConstants"]/constant[@name="cogPatInspectLastRunRecordDiagAll"]/CONTENT' />
        [CogDocSummaryAttribute("Include all diagnostic records in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexPatInspect.merged.xml' path='//enum[@name=\"CogPatInspectLastRunRecordDiagConstants\"]/constant[@name=\"cogPatInspectLastRunRecordDiagAll\"]/CONTENT' />")]
        All                                 =  -1        // all bits
    }
}
