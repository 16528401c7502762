/*
 * Lists the RSS symbology variants as integer values such that TypeAll equals the bitwise union of
 * the three single variants; each member's remarks are included from the merged XML file by enum
 * and constant name.
 */
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Barcode
{

    [CogDocSummaryAttribute("Enumeration of Barcode RSS symbology types.")]
    [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeRSSTypeConstants""]/CONTENT' />")]
    public enum CogBarcodeRSSTypeConstants {

        #region Member variables
                [CogDocSummaryAttribute("Barcode RSS symbology type RSS-14.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeRSSTypeConstants""]/constant[@name=""cogBarcodeRSSType14""]/CONTENT' />")]Type14 = 1,
        [CogDocSummaryAttribute("Barcode RSS symbology type RSS Limited.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeRSSTypeConstants""]/constant[@name=""cogBarcodeRSSTypeLimited""]/CONTENT' />")]TypeLimited = 2,
        [CogDocSummaryAttribute("Barcode RSS symbology type RSS Composite.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeRSSTypeConstants""]/constant[@name=""cogBarcodeRSSType2DComposite""]/CONTENT' />")]Type2DComposite = 8,
        /// <summary>
        /// 11 is 1 | 2 | 8, the three members above. The enum has no [Flags] attribute, so a mixed
        /// value such as 3 prints as the number rather than as member names, and no member is 0.
        /// </summary>
        [CogDocSummaryAttribute("Barcode RSS symbology type All.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeRSSTypeConstants""]/constant[@name=""cogBarcodeRSSTypeAll""]/CONTENT' />")]TypeAll = 11,
        #endregion
    }

}
