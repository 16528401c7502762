/*
 * Defines bit flags that choose which items the color match tool places in its CurrentRecord.
 * Members combine with bitwise OR, so InputImage | Region gives 3, and None (0) selects nothing.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System;

namespace Cognex.VisionPro.ColorMatch
{
    [Flags]
    [CogDocSummary("Enumeration of data that can be included in the tool's CurrentRecord.")]
    public enum CogColorMatchCurrentRecordConstants
    {
        [CogDocSummary("Do not include any records in the CurrentRecord.")]
        None = 0,

        [CogDocSummary("Include the input image in the CurrentRecord.")]
        InputImage = 1,

        [CogDocSummary("Include the region to be processed in the CurrentRecord.")]
        Region = 2,

        [CogDocSummary("For Cognex internal usage.")]
        CogInternalUseBit1 = 0x04,

        [CogDocSummary("For Cognex internal usage.")]
        CogInternalUseBit2 = 0x08,

        /// <summary>
        /// All is -1, which has every bit set, so it also turns on both internal-use bits and any
        /// bit not named here.
        /// </summary>
        [CogDocSummary("Include all possible records in the CurrentRecord.")]
        All = -1
    }
}
