/*
 * Lists the UPC/EAN variants, including the two add-on lengths, as distinct single bits from 0x01
 * to 0x20, each written in hex as its own bit; each member's remarks come from the merged XML file
 * by constant name.
 */
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Barcode
{
    [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeUpcEanTypeConstants""]/CONTENT' />")]
    [CogDocSummaryAttribute("Enumeration of symbology UPC/EAN.")]
    public enum CogBarcodeUpcEanTypeConstants {

        #region Member variables
                /// <summary>
                /// There is no zero member, so default(CogBarcodeUpcEanTypeConstants) is 0 and has
                /// no name.
                /// </summary>
                [CogDocSummaryAttribute("Barcode UPC/EAN symbology type Add On 2.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeUpcEanTypeConstants""]/constant[@name=""cogBarcodeUpcEanTypeAddOn2""]/CONTENT' />")]AddOn2 = 0x01,
        [CogDocSummaryAttribute("Barcode UPC/EAN symbology type Add On 5.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeUpcEanTypeConstants""]/constant[@name=""cogBarcodeUpcEanTypeAddOn5""]/CONTENT' />")]AddOn5 = 0x02,
        [CogDocSummaryAttribute("Barcode UPC/EAN symbology type EAN13.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeUpcEanTypeConstants""]/constant[@name=""cogBarcodeUpcEanTypeEAN13""]/CONTENT' />")]EAN13 = 0x04,
        [CogDocSummaryAttribute("Barcode UPC/EAN symbology type EAN8.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeUpcEanTypeConstants""]/constant[@name=""cogBarcodeUpcEanTypeEAN8""]/CONTENT' />")]EAN8 = 0x08,
        [CogDocSummaryAttribute("Barcode UPC/EAN symbology type UPCE.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeUpcEanTypeConstants""]/constant[@name=""cogBarcodeUpcEanTypeUPCE""]/CONTENT' />")]UPCE = 0x10,
        /// <summary>
        /// The values are single bits, but the enum has no [Flags] attribute: EAN13 | UPCA is 0x24,
        /// or 36, which ToString prints as 36 rather than as member names, while tests such as
        /// (value &amp; EAN8) != 0 still work.
        /// </summary>
        [CogDocSummaryAttribute("Barcode UPC/EAN symbology type UPCA.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeUpcEanTypeConstants""]/constant[@name=""cogBarcodeUpcEanTypeUPCA""]/CONTENT' />")]UPCA = 0x20,
        #endregion
    }
}
