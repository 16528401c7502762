/*
 * Defines a [Flags] set of result graphics with one bit per kind, so callers combine members with
 * | and test them with & or HasFlag; None and All bound the set, and each member's remarks come
 * from the merged XML file.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Barcode
{

    [CogDocSummaryAttribute("Constants used to specify desired result graphics.")]
    [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeResultGraphicConstants""]/CONTENT' />")]
    [Flags]
    public enum CogBarcodeResultGraphicConstants {

        #region Member variables
                [CogDocSummaryAttribute("Draw no result graphics.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeResultGraphicConstants""]/constant[@name=""cogBarcodeResultGraphicNone""]/CONTENT' />")]None = 0,
        [CogDocSummaryAttribute("Turn on tip text for result graphics.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeResultGraphicConstants""]/constant[@name=""cogBarcodeResultGraphicTipText""]/CONTENT' />")]TipText = 0x01,
        [CogDocSummaryAttribute("Draw the center of the found symbol.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeResultGraphicConstants""]/constant[@name=""cogBarcodeResultGraphicCenter""]/CONTENT' />")]Center = 0x04,
        /// <summary>
        /// Bounds takes bit 0x02 even though it is listed after Center at 0x04; the bit values, not
        /// the listing order, decide what a combination means.
        /// </summary>
        [CogDocSummaryAttribute("Draw the bounding four-sided polygon of the found symbol.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeResultGraphicConstants""]/constant[@name=""cogBarcodeResultGraphicBounds""]/CONTENT' />")]Bounds = 0x02,
        /// <summary>
        /// All is -1, with every bit set, so it contains each member; TipText | Bounds | Center
        /// gives 7, not All, so compare with HasFlag rather than ==.
        /// </summary>
        [CogDocSummaryAttribute("Draw all result graphics.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeResultGraphicConstants""]/constant[@name=""cogBarcodeResultGraphicAll""]/CONTENT' />")]All = -1,
        #endregion
    }
}
