using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
namespace Cognex.VisionPro {
    /// <summary>
    /// Enumeration of possible modes that the shape polarization operator can use for combining the original shape polarities with the polarities derived from the image.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogShapePolarizeCombineModeConstants""]/CONTENT' />")]
    [CogDocSummaryAttribute("Enumeration of possible modes that the shape polarization operator can use for combining the original shape polarities with the polarities derived from the image.")]
    public enum CogShapePolarizeCombineModeConstants {
        /// <summary>
        /// Set output shape polarities based on polarities derived from image, completely ignoring original shape polarities.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogShapePolarizeCombineModeConstants""]/constant[@name=""cogShapePolarizeCombineModeIgnoreOriginal""]/CONTENT' />")]
        [CogDocSummaryAttribute("Set output shape polarities based on polarities derived from image, completely ignoring original shape polarities.")]
        IgnoreOriginal,
        /// <summary>
        /// Use original shape polarities when the original shape polarities and polarities derived from the image are both defined but contradictory.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogShapePolarizeCombineModeConstants""]/constant[@name=""cogShapePolarizeCombineModeOriginalPrecedence""]/CONTENT' />")]
        [CogDocSummaryAttribute("Use original shape polarities when the original shape polarities and polarities derived from the image are both defined but contradictory.")]
        OriginalPrecedence,
        /// <summary>
        /// Use polarities derived from the image when the original shape polarities and polarities derived from the image are both defined but contradictory.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogShapePolarizeCombineModeConstants""]/constant[@name=""cogShapePolarizeCombineModeImagePrecedence""]/CONTENT' />")]
        [CogDocSummaryAttribute("Use polarities derived from the image when the original shape polarities and polarities derived from the image are both defined but contradictory.")]
        ImagePrecedence,
        /// <summary>
        /// Assign undefined polarities when the original shape polarities and polarities derived from the image are both defined but contradictory.
        /// </summary>
        [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogShapePolarizeCombineModeConstants""]/constant[@name=""cogShapePolarizeCombineModeSetUndefined""]/CONTENT' />")]
        [CogDocSummaryAttribute("Assign undefined polarities when the original shape polarities and polarities derived from the image are both defined but contradictory.")]
        SetUndefined
    }
}
