/*
 * Defines bit flags that choose which diagnostic data the color match tool keeps in its
 * LastRunRecord. Members combine with bitwise OR, so InputImageDeepCopy | Region gives 6.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System;

namespace Cognex.VisionPro.ColorMatch
{
    [Flags]
    [CogDocSummary("Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.")]
    public enum CogColorMatchLastRunRecordDiagConstants
    {
        [CogDocSummary("Do not include any of the diagnostic data in the LastRunRecord.")]
        None = 0,

        /// <summary>
        /// By-reference and deep copy are separate bits, so this enum does not stop both being set
        /// together.
        /// </summary>
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
        InputImageByReference = 1,

        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
        InputImageDeepCopy = 2,

        [CogDocSummary("Draw the region of the last run image.")]
        Region = 4,

        /// <summary>
        /// As -1, All sets every bit, which includes both input image flags at once.
        /// </summary>
        [CogDocSummary("Include all of the diagnostic data in the LastRunRecord.")]
        All = -1
    }
}
