namespace Cognex.VisionPro.ImageProcessing
{
    using System;
    using Cognex.VisionPro.Implementation.Internal;
    /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionCurrentRecordConstants"]/CONTENT' /></remarks>
    /// <summary>Enumeration of data that can be included in the tool's CurrentRecord.</summary>
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionCurrentRecordConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of data that can be included in the tool's CurrentRecord.")]
    [Flags]
    public enum CogCopyRegionCurrentRecordConstants {
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionCurrentRecordConstants"]/constant[@name="cogCopyRegionCurrentRecordNone"]/CONTENT' /></remarks>
        /// <summary>Do not include any records in the CurrentRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionCurrentRecordConstants\"]/constant[@name=\"cogCopyRegionCurrentRecordNone\"]/CONTENT' />")]
        [CogDocSummary("Do not include any records in the CurrentRecord.")]
        None = 0,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionCurrentRecordConstants"]/constant[@name="cogCopyRegionCurrentRecordInputImage"]/CONTENT' /></remarks>
        /// <summary>Include the input image in the CurrentRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionCurrentRecordConstants\"]/constant[@name=\"cogCopyRegionCurrentRecordInputImage\"]/CONTENT' />")]
        [CogDocSummary("Include the input image in the CurrentRecord.")]
        InputImage = 1,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionCurrentRecordConstants"]/constant[@name="cogCopyRegionCurrentRecordRegion"]/CONTENT' /></remarks>
        /// <summary>Include the (interactive) region to be processed on the InputImage in the CurrentRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionCurrentRecordConstants\"]/constant[@name=\"cogCopyRegionCurrentRecordRegion\"]/CONTENT' />")]
        [CogDocSummary("Include the (interactive) region to be processed on the InputImage in the CurrentRecord.")]
        Region = 2,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionCurrentRecordConstants"]/constant[@name="cogCopyRegionCurrentRecordDestinationImage"]/CONTENT' /></remarks>
        /// <summary>Include the destination image in the CurrentRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionCurrentRecordConstants\"]/constant[@name=\"cogCopyRegionCurrentRecordDestinationImage\"]/CONTENT' />")]
        [CogDocSummary("Include the destination image in the CurrentRecord.")]
        DestinationImage = 4,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionCurrentRecordConstants"]/constant[@name="cogCopyRegionCurrentRecordAll"]/CONTENT' /></remarks>
        /// <summary>Include all possible records in the CurrentRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionCurrentRecordConstants\"]/constant[@name=\"cogCopyRegionCurrentRecordAll\"]/CONTENT' />")]
        [CogDocSummary("Include all possible records in the CurrentRecord.")]
        All = -1
    }

    /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordConstants"]/CONTENT' /></remarks>
    /// <summary>Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.</summary>
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.")]
    [Flags]
    public enum CogCopyRegionLastRunRecordConstants {
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordConstants"]/constant[@name="cogCopyRegionLastRunRecordNone"]/CONTENT' /></remarks>
        /// <summary>Do not include any of the non-diagnostic data in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordConstants\"]/constant[@name=\"cogCopyRegionLastRunRecordNone\"]/CONTENT' />")]
        [CogDocSummary("Do not include any of the non-diagnostic data in the LastRunRecord.")]
        None = 0,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordConstants"]/constant[@name="cogCopyRegionLastRunRecordOutputImage"]/CONTENT' /></remarks>
        /// <summary>Include in the LastRunRecord a reference to the OutputImage.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordConstants\"]/constant[@name=\"cogCopyRegionLastRunRecordOutputImage\"]/CONTENT' />")]
        [CogDocSummary("Include in the LastRunRecord a reference to the OutputImage.")]
        OutputImage = 1,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordConstants"]/constant[@name="cogCopyRegionLastRunRecordDestinationRegion"]/CONTENT' /></remarks>
        /// <summary>Generate a record containing the Region mapped into the output image.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordConstants\"]/constant[@name=\"cogCopyRegionLastRunRecordDestinationRegion\"]/CONTENT' />")]
        [CogDocSummary("Generate a record containing the Region mapped into the output image.")]
        DestinationRegion = 2,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordConstants"]/constant[@name="cogCopyRegionLastRunRecordAll"]/CONTENT' /></remarks>
        /// <summary>Include all of the non-diagnostic data in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordConstants\"]/constant[@name=\"cogCopyRegionLastRunRecordAll\"]/CONTENT' />")]
        [CogDocSummary("Include all of the non-diagnostic data in the LastRunRecord.")]
        All = -1
    }

    /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordDiagConstants"]/CONTENT' /></remarks>
    /// <summary>Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.</summary>
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordDiagConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.")]
    [Flags]
    public enum CogCopyRegionLastRunRecordDiagConstants {
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordDiagConstants"]/constant[@name="cogCopyRegionLastRunRecordDiagNone"]/CONTENT' /></remarks>
        /// <summary>Do not include any of the diagnostic data in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordDiagConstants\"]/constant[@name=\"cogCopyRegionLastRunRecordDiagNone\"]/CONTENT' />")]
        [CogDocSummary("Do not include any of the diagnostic data in the LastRunRecord.")]
        None = 0,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordDiagConstants"]/constant[@name="cogCopyRegionLastRunRecordDiagInputImageByReference"]/CONTENT' /></remarks>
        /// <summary>Include a reference to the input image in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordDiagConstants\"]/constant[@name=\"cogCopyRegionLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
        InputImageByReference = 1,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordDiagConstants"]/constant[@name="cogCopyRegionLastRunRecordDiagInputImageDeepCopy"]/CONTENT' /></remarks>
        /// <summary>Include a deep copy of the input image in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordDiagConstants\"]/constant[@name=\"cogCopyRegionLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
        InputImageDeepCopy = 4,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordDiagConstants"]/constant[@name="cogCopyRegionLastRunRecordDiagRegion"]/CONTENT' /></remarks>
        /// <summary>Generate a record containing the Region.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordDiagConstants\"]/constant[@name=\"cogCopyRegionLastRunRecordDiagRegion\"]/CONTENT' />")]
        [CogDocSummary("Generate a record containing the Region.")]
        Region = 8,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordDiagConstants"]/constant[@name="cogCopyRegionLastRunRecordDiagAlignmentPoints"]/CONTENT' /></remarks>
        /// <summary>Generate records containing the input & destination alignment points (only if image alignment is used).</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordDiagConstants\"]/constant[@name=\"cogCopyRegionLastRunRecordDiagAlignmentPoints\"]/CONTENT' />")]
        [CogDocSummary("Generate records containing the input & destination alignment points (only if image alignment is used).")]
        AlignmentPoints = 16,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogCopyRegionLastRunRecordDiagConstants"]/constant[@name="cogCopyRegionLastRunRecordDiagAll"]/CONTENT' /></remarks>
        /// <summary>Include all of the diagnostic data in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionLastRunRecordDiagConstants\"]/constant[@name=\"cogCopyRegionLastRunRecordDiagAll\"]/CONTENT' />")]
        [CogDocSummary("Include all of the diagnostic data in the LastRunRecord.")]
        All = -1
    }

    /// <summary>Enumeration of available output image types.</summary>
    [CogDocSummary("Enumeration of available output image types.")]
    public enum CogCopyRegionOutputImageTypeConstants {
        /// <summary>If there is no input image, make the output a CogImage8Grey.</summary>
        [CogDocSummary("If there is no input image, make the output a CogImage8Grey.")]
        Grey = 0,
        /// <summary>If there is no input image, make the output a CogImage24PlanarColor with ColorSpace set to RGB.</summary>
        [CogDocSummary("If there is no input image, make the output a CogImage24PlanarColor with ColorSpace set to RGB.")]
        RGB = 1,
        /// <summary>If there is no input image, make the output a CogImage24PlanarColor with ColorSpace set to HSI.</summary>
        [CogDocSummary("If there is no input image, make the output a CogImage24PlanarColor with ColorSpace set to HSI.")]
        HSI = 2,
        /// <summary>If there is no input image, make the output a CogImage16Grey with Encoding set to Grey8.</summary>
        [CogDocSummary("If there is no input image, make the output a CogImage16Grey with Encoding set to Grey8.")]
        Grey8 = 7,
        /// <summary>If there is no input image, make the output a CogImage16Grey with Encoding set to Grey10.</summary>
        [CogDocSummary("If there is no input image, make the output a CogImage16Grey with Encoding set to Grey10.")]
        Grey10 = 3,
        /// <summary>If there is no input image, make the output a CogImage16Grey with Encoding set to Grey12.</summary>
        [CogDocSummary("If there is no input image, make the output a CogImage16Grey with Encoding set to Grey12.")]
        Grey12 = 4,
        /// <summary>If there is no input image, make the output a CogImage16Grey with Encoding set to Grey14.</summary>
        [CogDocSummary("If there is no input image, make the output a CogImage16Grey with Encoding set to Grey14.")]
        Grey14 = 5,
        /// <summary>If there is no input image, make the output a CogImage16Grey with Encoding set to Grey16.</summary>
        [CogDocSummary("If there is no input image, make the output a CogImage16Grey with Encoding set to Grey16.")]
        Grey16 = 6,
        /// <summary>If there is no input image, make the output a CogImage16Range.</summary>
        [CogDocSummary("If there is no input image, make the output a CogImage16Range.")]
        Range16 = 8
    }
}
