/*
 * Bit flags that choose which items the one-image processing tool puts in its CurrentRecord. Only
 * bits 0 and 1 are named, so the meaningful combinations are None (0), InputImage (1), Region (2)
 * and both together (3). These values match the InputImage and Region members of
 * CogHistogramCurrentRecordConstants, which additionally names InputImageMask at 8.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using System;
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageCurrentRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogIPOneImageCurrentRecordConstants {

        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageCurrentRecordConstants\"]/constant[@name=\"cogIPOneImageCurrentRecordNone\"]/CONTENT' />")]
        [CogDocSummaryAttribute(@"Do not include any records in the CurrentRecord.")]
        None = 0,

        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageCurrentRecordConstants\"]/constant[@name=\"cogIPOneImageCurrentRecordInputImage\"]/CONTENT' />")]
        [CogDocSummaryAttribute(@"Include the input image in the CurrentRecord.")]
        InputImage = 1,

        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageCurrentRecordConstants\"]/constant[@name=\"cogIPOneImageCurrentRecordRegion\"]/CONTENT' />")]
        [CogDocSummaryAttribute(@"Include the (interactive) region to be used for image processing in the CurrentRecord.")]
        Region = 1 << 1,

        /// <summary>
        /// ~0 is -1 as an int, so All &amp; InputImage and All &amp; Region are both nonzero, but
        /// All does not equal 3, the OR of the two named flags.
        /// </summary>
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageCurrentRecordConstants\"]/constant[@name=\"cogIPOneImageCurrentRecordAll\"]/CONTENT' />")]
        [CogDocSummaryAttribute(@"Include all possible records in the CurrentRecord.")]
        /// <summary>
        /// Include all possible records in the CurrentRecord.
        /// </summary>
        All = ~0x0
    }
}
