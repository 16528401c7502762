namespace Cognex.VisionPro.ImageProcessing
{
    using System;
    using System.Runtime.CompilerServices;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Utility.Internal;

    using Microsoft.Win32.SafeHandles;

    using ComTypes = System.Runtime.InteropServices.ComTypes;

    /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformSamplingModeConstants"]/CONTENT' /></remarks>
    /// <summary>Enumeration of affine transform sampling modes.</summary>
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformSamplingModeConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of affine transform sampling modes.")]
    public enum CogAffineTransformSamplingModeConstants {
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformSamplingModeConstants"]/constant[@name="cogAffineTransformSamplingModeBilinearInterpolation"]/CONTENT' /></remarks>
        /// <summary>Use bilinear interpolation.  NOTE: This affine sampling mode has been deprecated and will be unavailable in future releases.  Please use bilinear accurate mode instead.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformSamplingModeConstants\"]/constant[@name=\"cogAffineTransformSamplingModeBilinearInterpolation\"]/CONTENT' />")]
        [CogDocSummary("Use bilinear interpolation.  NOTE: This affine sampling mode has been deprecated and will be unavailable in future releases.  Please use bilinear accurate mode instead.")]
        BilinearInterpolation = 2,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformSamplingModeConstants"]/constant[@name="cogAffineTransformSamplingModeHighPrecision"]/CONTENT' /></remarks>
        /// <summary>Use high-precision interpolation.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformSamplingModeConstants\"]/constant[@name=\"cogAffineTransformSamplingModeHighPrecision\"]/CONTENT' />")]
        [CogDocSummary("Use high-precision interpolation.")]
        HighPrecision = 3,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformSamplingModeConstants"]/constant[@name="cogAffineTransformSamplingModeBilinearAccurate"]/CONTENT' /></remarks>
        /// <summary>Use bilinear accurate interpolation.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformSamplingModeConstants\"]/constant[@name=\"cogAffineTransformSamplingModeBilinearAccurate\"]/CONTENT' />")]
        [CogDocSummary("Use bilinear accurate interpolation.")]
        BilinearAccurate = 4
    }

    /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformClipModeConstants"]/CONTENT' /></remarks>
    /// <summary>Enumeration of affine transform clipping modes. These specify what to do if the affine region is clipped (i.e. not entirely within the input image).</summary>
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformClipModeConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of affine transform clipping modes. These specify what to do if the affine region is clipped (i.e. not entirely within the input image).")]
    public enum CogAffineTransformClipModeConstants {
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformClipModeConstants"]/constant[@name="cogAffineTransformClipModeZeroes"]/CONTENT' /></remarks>
        /// <summary>Fill fully-clipped pixels with zeroes and interpolate pixels near the edge of the image. Faster than the cogAffineTransformClipModeFill option but pixels near the edge of the image may have values in between zero and those of the input image.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformClipModeConstants\"]/constant[@name=\"cogAffineTransformClipModeZeroes\"]/CONTENT' />")]
        [CogDocSummary("Fill fully-clipped pixels with zeroes and interpolate pixels near the edge of the image. Faster than the cogAffineTransformClipModeFill option but pixels near the edge of the image may have values in between zero and those of the input image.")]
        Zeroes = 0,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformClipModeConstants"]/constant[@name="cogAffineTransformClipModeFill"]/CONTENT' /></remarks>
        /// <summary>Fill all clipped pixels with a constant value specified by the ClipFillValue property.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformClipModeConstants\"]/constant[@name=\"cogAffineTransformClipModeFill\"]/CONTENT' />")]
        [CogDocSummary("Fill all clipped pixels with a constant value specified by the ClipFillValue property.")]
        Fill = 1,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformClipModeConstants"]/constant[@name="cogAffineTransformClipModeError"]/CONTENT' /></remarks>
        /// <summary>Return an error if the region is clipped.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformClipModeConstants\"]/constant[@name=\"cogAffineTransformClipModeError\"]/CONTENT' />")]
        [CogDocSummary("Return an error if the region is clipped.")]
        Error = 2
    }

    /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformCurrentRecordConstants"]/CONTENT' /></remarks>
    /// <summary>Enumeration of data that can be included in the tool's CurrentRecord.</summary>
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformCurrentRecordConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of data that can be included in the tool's CurrentRecord.")]
    [Flags]
    public enum CogAffineTransformCurrentRecordConstants {
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformCurrentRecordConstants"]/constant[@name="cogAffineTransformCurrentRecordNone"]/CONTENT' /></remarks>
        /// <summary>Do not include any records in the CurrentRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformCurrentRecordConstants\"]/constant[@name=\"cogAffineTransformCurrentRecordNone\"]/CONTENT' />")]
        [CogDocSummary("Do not include any records in the CurrentRecord.")]
        None = 0,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformCurrentRecordConstants"]/constant[@name="cogAffineTransformCurrentRecordInputImage"]/CONTENT' /></remarks>
        /// <summary>Include the input image in the CurrentRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformCurrentRecordConstants\"]/constant[@name=\"cogAffineTransformCurrentRecordInputImage\"]/CONTENT' />")]
        [CogDocSummary("Include the input image in the CurrentRecord.")]
        InputImage = 1,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformCurrentRecordConstants"]/constant[@name="cogAffineTransformCurrentRecordRegion"]/CONTENT' /></remarks>
        /// <summary>Include the (interactive) region to be processed in the CurrentRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformCurrentRecordConstants\"]/constant[@name=\"cogAffineTransformCurrentRecordRegion\"]/CONTENT' />")]
        [CogDocSummary("Include the (interactive) region to be processed in the CurrentRecord.")]
        Region = 2,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformCurrentRecordConstants"]/constant[@name="cogAffineTransformCurrentRecordAll"]/CONTENT' /></remarks>
        /// <summary>Include all possible records in the CurrentRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformCurrentRecordConstants\"]/constant[@name=\"cogAffineTransformCurrentRecordAll\"]/CONTENT' />")]
        [CogDocSummary("Include all possible records in the CurrentRecord.")]
        All = -1
    }

    /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordConstants"]/CONTENT' /></remarks>
    /// <summary>Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.</summary>
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.")]
    [Flags]
    public enum CogAffineTransformLastRunRecordConstants {
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordConstants"]/constant[@name="cogAffineTransformLastRunRecordNone"]/CONTENT' /></remarks>
        /// <summary>Do not include any of the non-diagnostic data in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordConstants\"]/constant[@name=\"cogAffineTransformLastRunRecordNone\"]/CONTENT' />")]
        [CogDocSummary("Do not include any of the non-diagnostic data in the LastRunRecord.")]
        None = 0,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordConstants"]/constant[@name="cogAffineTransformLastRunRecordOutputImage"]/CONTENT' /></remarks>
        /// <summary>Include in the LastRunRecord a reference to the OutputImage.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordConstants\"]/constant[@name=\"cogAffineTransformLastRunRecordOutputImage\"]/CONTENT' />")]
        [CogDocSummary("Include in the LastRunRecord a reference to the OutputImage.")]
        OutputImage = 1,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordConstants"]/constant[@name="cogAffineTransformLastRunRecordOutputImageMask"]/CONTENT' /></remarks>
        /// <summary>Include in the LastRunRecord a reference to the OutputImageMask.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordConstants\"]/constant[@name=\"cogAffineTransformLastRunRecordOutputImageMask\"]/CONTENT' />")]
        [CogDocSummary("Include in the LastRunRecord a reference to the OutputImageMask.")]
        OutputImageMask = 2,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordConstants"]/constant[@name="cogAffineTransformLastRunRecordAll"]/CONTENT' /></remarks>
        /// <summary>Include all of the non-diagnostic data in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordConstants\"]/constant[@name=\"cogAffineTransformLastRunRecordAll\"]/CONTENT' />")]
        [CogDocSummary("Include all of the non-diagnostic data in the LastRunRecord.")]
        All = -1
    }

    /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordDiagConstants"]/CONTENT' /></remarks>
    /// <summary>Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.</summary>
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordDiagConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.")]
    [Flags]
    public enum CogAffineTransformLastRunRecordDiagConstants {
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordDiagConstants"]/constant[@name="cogAffineTransformLastRunRecordDiagNone"]/CONTENT' /></remarks>
        /// <summary>Do not include any of the diagnostic data in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordDiagConstants\"]/constant[@name=\"cogAffineTransformLastRunRecordDiagNone\"]/CONTENT' />")]
        [CogDocSummary("Do not include any of the diagnostic data in the LastRunRecord.")]
        None = 0,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordDiagConstants"]/constant[@name="cogAffineTransformLastRunRecordDiagInputImageByReference"]/CONTENT' /></remarks>
        /// <summary>Include a reference to the input image in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordDiagConstants\"]/constant[@name=\"cogAffineTransformLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
        InputImageByReference = 1,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordDiagConstants"]/constant[@name="cogAffineTransformLastRunRecordDiagInputImageDeepCopy"]/CONTENT' /></remarks>
        /// <summary>Include a deep copy of the input image in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordDiagConstants\"]/constant[@name=\"cogAffineTransformLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
        InputImageDeepCopy = 4,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordDiagConstants"]/constant[@name="cogAffineTransformLastRunRecordDiagRegion"]/CONTENT' /></remarks>
        /// <summary>Generate a record containing the Region.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordDiagConstants\"]/constant[@name=\"cogAffineTransformLastRunRecordDiagRegion\"]/CONTENT' />")]
        [CogDocSummary("Generate a record containing the Region.")]
        Region = 8,
        /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogAffineTransformLastRunRecordDiagConstants"]/constant[@name="cogAffineTransformLastRunRecordDiagAll"]/CONTENT' /></remarks>
        /// <summary>Include all of the diagnostic data in the LastRunRecord.</summary>
        [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogAffineTransformLastRunRecordDiagConstants\"]/constant[@name=\"cogAffineTransformLastRunRecordDiagAll\"]/CONTENT' />")]
        [CogDocSummary("Include all of the diagnostic data in the LastRunRecord.")]
        All = -1
    }
}
