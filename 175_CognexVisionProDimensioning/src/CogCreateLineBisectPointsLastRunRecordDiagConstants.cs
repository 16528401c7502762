/*
 * Diagnostic flags for a line-bisect-points tool's LastRunRecord. They cover the input image by
 * reference or as a deep copy, copies of the two point graphics, and the result line. Members are
 * ORed into one mask, and an item is recorded when its bit is set.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Named bits are 0, 2, 4, 5 and 6, and bits 1 and 3 belong to no member. For example, image by
    /// reference plus output line is 1 | 64 = 65, which ToString renders as "InputImageByReference,
    /// OutputLine".
    /// </summary>
    [Flags]
    [CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordDiagConstants\"]/CONTENT' />")]
    public enum CogCreateLineBisectPointsLastRunRecordDiagConstants
    {
        /// <summary>
        /// Zero requests no diagnostics. Test it by equality, since HasFlag(None) is true for any
        /// mask.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineBisectPointsLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0,
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineBisectPointsLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 1 << 0,
        /// <summary>
        /// Value 4 does not overlap value 1, so both image options can sit in one mask.
        /// </summary>
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineBisectPointsLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 1 << 2,
#pragma warning disable 1584,1591
        /// <summary>
        /// The points use bits 4 and 5 (16 and 32) here but 2 and 4 in the CurrentRecord mask.
        /// Casting a value of one enum to the other therefore changes its meaning.
        /// </summary>
        [CogDocSummary("Include a copy of the given start-point graphic in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineBisectPointsLastRunRecordDiagStartPoint\"]/CONTENT' />")]
        StartPoint = 1 << 4,
        [CogDocSummary("Include a copy of the given end-point graphic in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineBisectPointsLastRunRecordDiagEndPoint\"]/CONTENT' />")]
        EndPoint = 1 << 5,
#pragma warning restore 1584,1591
        /// <summary>
        /// Every named item together is 1 + 4 + 16 + 32 + 64 = 117, which differs from All.
        /// </summary>
        [CogDocSummary("Include the result line graphic in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineBisectPointsLastRunRecordDiagOutputLine\"]/CONTENT' />")]
        OutputLine = 1 << 6,
        /// <summary>
        /// -1 sets all 32 bits, so each item tests as present.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineBisectPointsLastRunRecordDiagAll\"]/CONTENT' />")]
        All = -1
    }
}
