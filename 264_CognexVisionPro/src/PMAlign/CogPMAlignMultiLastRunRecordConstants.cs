/*
 * Flags enum whose bits choose which non-diagnostic data a tool adds to its LastRunRecord. Values
 * are combined with bitwise OR and tested by masking.
 */
#pragma warning disable 1685
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 1572
#pragma warning disable 1570
#pragma warning disable 618
using System;
using System.Drawing.Design;
using System.Xml.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ToolBlock;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
    /// <summary>
    /// The non-diagnostic data that can be included in the tool's LastRunRecord.
    /// </summary>
    [Flags()]
    [CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    public enum CogPMAlignMultiLastRunRecordConstants
    {
        /// <summary>
        /// Zero sets no bit, so HasFlag(None) is true for every value; test for None by comparing
        /// for equality instead.
        /// </summary>
        [CogDocSummary("Do not include any of the non-diagnostic data in the LastRunRecord.")]
        None = 0,
        /// <summary>
        /// Each member from here on is a distinct single bit, so combinations stay unambiguous:
        /// TipText | ResultsOrigin is 3, and only those two bits are set.
        /// </summary>
        [CogDocSummary("Turn on tip text for result graphics.")]
        TipText = 1 << 0,
        [CogDocSummary("Include the origin of each result in the LastRunRecord.")]
        ResultsOrigin = 1 << 1,
        [CogDocSummary("Include the match region of each result in the LastRunRecord.")]
        ResultsMatchRegion = 1 << 2,
        [CogDocSummary("Include the coordinate axes of each result in the LastRunRecord.")]
        ResultsCoordinateAxes = 1 << 3,
        [CogDocSummary("Include the matching shape models of each result in the LastRunRecord.")]
        ResultsMatchShapeModels = 1 << 4,
        /// <summary>
        /// In a 32-bit signed int, -1 sets every bit, so All contains every flag above; for example
        /// All &amp; ResultsMatchRegion equals ResultsMatchRegion, which is 4.
        /// </summary>
        [CogDocSummary("Include all of the non-diagnostic data in the LastRunRecord.")]
        All = -1,
    }
}
#pragma warning restore 1572
#pragma warning restore 1573
#pragma warning restore 1591
#pragma warning restore 1685
