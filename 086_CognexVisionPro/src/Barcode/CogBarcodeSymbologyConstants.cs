/*
 * Enumerates the barcode symbologies as consecutive integers from I2Of5 at 0 to PDF417 at 11.
 * Families with variants, UpcEan and RSS, take a single value here; the UPC/EAN and RSS type
 * enumerations in this namespace list their variants separately, and nothing in these declarations
 * links the two by value.
 */
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Barcode
{
    [CogDocSummaryAttribute("Enumeration of Barcode symbologies.")]
    [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeSymbologyConstants""]/CONTENT' />")]
    public enum CogBarcodeSymbologyConstants {

        #region Member variables
                /// <summary>
                /// I2Of5 is 0, so a default or unassigned symbology reads as Interleaved 2 of 5; no
                /// member stands for no symbology.
                /// </summary>
                [CogDocSummaryAttribute("The Interleaved 2 of 5 linear symbology.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeSymbologyConstants""]/constant[@name=""cogBarcodeSymbologyI2Of5""]/CONTENT' />")]I2Of5 = 0,
        /// <summary>
        /// With no [Flags] attribute and consecutive values, members cannot be combined: Code39 |
        /// Code128 gives 3, which reads as UpcEan.
        /// </summary>
        [CogDocSummaryAttribute("The Code 39 linear symbology.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeSymbologyConstants""]/constant[@name=""cogBarcodeSymbologyCode39""]/CONTENT' />")]Code39 = 1,
        [CogDocSummaryAttribute("The Code 128 linear symbology.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeSymbologyConstants""]/constant[@name=""cogBarcodeSymbologyCode128""]/CONTENT' />")]Code128 = 2,
        [CogDocSummaryAttribute("The UPC/EAN linear symbologies.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeSymbologyConstants""]/constant[@name=""cogBarcodeSymbologyUpcEan""]/CONTENT' />")]
        UpcEan = 3,
        [CogDocSummaryAttribute("The 4-State symbologies.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeSymbologyConstants""]/constant[@name=""cogBarcodeSymbologyFourState""]/CONTENT' />")]
        FourState = 4,
        [CogDocSummaryAttribute("The POSTNET symbology.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeSymbologyConstants""]/constant[@name=""cogBarcodeSymbologyPostnet""]/CONTENT' />")]
        Postnet = 5,
        [CogDocSummaryAttribute("The PLANET symbology.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeSymbologyConstants""]/constant[@name=""cogBarcodeSymbologyPlanet""]/CONTENT' />")]
        Planet = 6,
        /// <summary>
        /// RSS and the RSS type constants use unrelated numbering: RSS type 8 is Type2DComposite,
        /// while symbology 8 is Code93, so a value of one enum cast to the other names a different
        /// thing.
        /// </summary>
        [CogDocSummaryAttribute("The RSS symbologies.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeSymbologyConstants""]/constant[@name=""cogBarcodeSymbologyRSS""]/CONTENT' />")]
        RSS = 7,
        [CogDocSummaryAttribute("The Code93 symbology.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeSymbologyConstants""]/constant[@name=""cogBarcodeSymbologyCode93""]/CONTENT' />")]
        Code93 = 8,
        /// <summary>
        /// Codabar, Pharmacode and PDF417 carry only a summary attribute, with no remarks include
        /// into the merged XML file.
        /// </summary>
        [CogDocSummaryAttribute("The Codabar symbology.")]
        Codabar = 9,
        [CogDocSummaryAttribute("The Pharmacode symbology.")]
        Pharmacode = 10,
        [CogDocSummaryAttribute("The PDF417 symbology.")]
        PDF417 = 11,
        #endregion
    }

}
