/*
 * Bit flags that pick which inputs a graphic-label tool keeps in its CurrentRecord, combined with
 * bitwise OR.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    [Flags]
    [CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    public enum CogCreateGraphicLabelCurrentRecordConstants
    {
        None = 0,
        [CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
        InputImage = 1 << 0,
        [CogDocSummary("Include a reference to the input graphic label in the CurrentRecord.")]
        InputGraphicLabel = 1 << 1,
        /// <summary>
        /// -1 sets every bit, so All covers InputImage (1) and InputGraphicLabel (2).
        /// </summary>
        All = -1
    }
}
