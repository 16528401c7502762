/*
 * Defines the two barcode processing modes as integers 0 and 1; each member's remarks are pulled
 * from CognexBarcode.merged.xml by an XPath keyed on the enum and constant name.
 */
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Barcode
{

    [CogDocSummaryAttribute("Enumeration of CogBarcode processing modes.")]
    [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeProcessingModeConstants""]/CONTENT' />")]
    public enum CogBarcodeProcessingModeConstants {

        #region Member variables
                /// <summary>
                /// Standard is 0, so an unassigned field or default value of this type reads as
                /// Standard.
                /// </summary>
                [CogDocSummaryAttribute("Process using standard mode.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeProcessingModeConstants""]/constant[@name=""cogBarcodeProcessingModeStandard""]/CONTENT' />")]Standard = 0,
        [CogDocSummaryAttribute("Process using Max mode.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeProcessingModeConstants""]/constant[@name=""cogBarcodeProcessingModeMax""]/CONTENT' />")]Max = 1,
        #endregion
    }

}
