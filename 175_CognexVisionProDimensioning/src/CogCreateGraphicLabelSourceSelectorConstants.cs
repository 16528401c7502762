/*
 * Names the one source a graphic-label tool takes its output text from. The type has no [Flags]
 * attribute and its values run 0 to 5 in sequence, so members are compared for equality rather
 * than combined as bits.
 */
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    [CogDocSummary("Enumeration to specify the source of the text in the output graphic label.")]
    public enum CogCreateGraphicLabelSourceSelectorConstants
    {
        /// <summary>
        /// As the zero value, this is what a default-initialized field of this type holds.
        /// </summary>
        [CogDocSummary("Simply reproduce the Text field from the InputGraphicLabel.")]
        InputGraphicLabelText = 0,
        [CogDocSummary("Convert the InputBoolean property to a string.")]
        InputBoolean = 1,
        [CogDocSummary("Convert the InputDouble property to a string.")]
        InputDouble = 2,
        [CogDocSummary("Convert the InputInteger property to a string.")]
        InputInteger = 3,
        [CogDocSummary("Convert the InputToolResultConstant property to a string.")]
        InputToolResultConstant = 4,
        /// <summary>
        /// Unlike InputGraphicLabelText, this uses the label text as a pattern rather than copying
        /// it.
        /// </summary>
        [CogDocSummary("Use InputGraphicLabel.Text as a formatting string.")]
        Formatted = 5,
    }
}
