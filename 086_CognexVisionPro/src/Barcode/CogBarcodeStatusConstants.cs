/*
 * Enumerates the analysis status codes a barcode result can report, from Okay at 0 through
 * LinesNotFound at 12 with no gaps. Each member's summary states the condition, and its remarks
 * are included from the merged XML file by constant name. The type has no [Flags] attribute and
 * its codes are consecutive integers, so one value names one condition.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Barcode
{

    [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/CONTENT' />")]
    [CogDocSummaryAttribute("Analysis status values for Barcode.")]
    public enum CogBarcodeStatusConstants {

        #region Member variables
                /// <summary>
                /// Okay is 0, so default(CogBarcodeStatusConstants) and an unassigned field both
                /// read as success, not as an unknown state.
                /// </summary>
                [CogDocSummaryAttribute("Analysis was complete and successful.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusOkay""]/CONTENT' />")]Okay = 0,
        [CogDocSummaryAttribute("The finder pattern for this symbol was not found.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusFinderPatternNotFound""]/CONTENT' />")]FinderPatternNotFound = 1,
        /// <summary>
        /// Values 1 and 2 show why these codes cannot be combined: FinderPatternNotFound |
        /// StartStopPatternNotComplete gives 3, which reads as ChecksumFailed.
        /// </summary>
        [CogDocSummaryAttribute("The start/stop pattern for this symbol is not complete.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusStartStopPatternNotComplete""]/CONTENT' />")]StartStopPatternNotComplete = 2,
        [CogDocSummaryAttribute("The checksum for this symbol is incorrect.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusChecksumFailed""]/CONTENT' />")]ChecksumFailed = 3,
        /// <summary>
        /// DegradedSymbol (4) covers both unrecognized characters and low-confidence ones, so a
        /// caller cannot tell the two cases apart from this value alone.
        /// </summary>
        [CogDocSummaryAttribute("This symbol contains unrecognized characters or characters recognized with low confidence.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusDegradedSymbol""]/CONTENT' />")]DegradedSymbol = 4,
        [CogDocSummaryAttribute("The decoded string length is outside the user specified range.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusStringUnexpectedLength""]/CONTENT' />")]StringUnexpectedLength = 5,
        /// <summary>
        /// StringTruncated refers to MaxLength and NotAllSymbolsReported refers to NumToFind,
        /// settings outside this enum; by their summaries these two codes report that a limit was
        /// reached after decoding or finding, not that decoding failed.
        /// </summary>
        [CogDocSummaryAttribute("The decoded string is longer than MaxLength and has been truncated.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusStringTruncated""]/CONTENT' />")]StringTruncated = 6,
        [CogDocSummaryAttribute("More than NumToFind symbols were found.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusNotAllSymbolsReported""]/CONTENT' />")]NotAllSymbolsReported = 7,
        [CogDocSummaryAttribute("An internal error occurred during symbol processing.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusInternalError""]/CONTENT' />")]
        InternalError = 8,
        [CogDocSummaryAttribute("The number of error bits detected in the 2D symbol is beyond the capacity of error correction.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusTooManyErrorBits""]/CONTENT' />")]TooManyErrorBits = 9,
        [CogDocSummaryAttribute("Version of the symbol could not be determined.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusSymbolVersionNotFound""]/CONTENT' />")]SymbolVersionNotFound = 10,
        [CogDocSummaryAttribute("The detected Row Address patterns of a 2D result are out of sequence.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusRowAddressPatternOutOfOrder""]/CONTENT' />")]RowAddressPatternOutOfOrder = 11,
        /// <summary>
        /// Because the codes run from 0 to 12 without gaps, the test 0 &lt;= value &lt;= 12 checks
        /// membership; any other integer, which a cast can still produce, has no member and prints
        /// as its number.
        /// </summary>
        [CogDocSummaryAttribute("The detected Row Address patterns of a 2D result cannot form data rows.")]
        [CogDocRemarksAttribute(@"<include file='CognexBarcode.merged.xml' path='//enum[@name=""CogBarcodeStatusConstants""]/constant[@name=""cogBarcodeStatusLinesNotFound""]/CONTENT' />")]LinesNotFound = 12,
        #endregion
    }
}
