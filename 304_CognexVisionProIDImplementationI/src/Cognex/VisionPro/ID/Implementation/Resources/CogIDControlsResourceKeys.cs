/*
 * A table of string constants used as resource keys, which callers pass to LocalizeString to fetch
 * display text for the ID editors. Each value equals its own field name, so every key is distinct
 * and a literal at a call site can be traced to its field by search. In the editors shown, a key
 * ending in Tip goes to the tool-tip component, and the matching key without it sets the control's
 * Text. This pattern covers Transmit Start/Stop, Full ASCII Mode, the Data Matrix options and Data
 * Transmission.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionPro.ID.Implementation.Resources
{
    /// <summary>
    /// CA1506 is the Code Analysis class-coupling rule; this attribute silences it for this type
    /// only and does not change run-time behaviour.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class CogIDControlsResourceKeys
    {
        /// <summary>
        /// The fields are const, so their text is copied into each calling assembly at compile
        /// time; a changed value reaches callers only after they are rebuilt.
        /// </summary>
        public const String RkHelpFile = "RkHelpFile";
        public const String RkBrowsigatorID = "RkBrowsigatorID";
        /// <summary>
        /// None of the four RkTab keys has a Tip partner in this class.
        /// </summary>
        public const String RkTabSettings = "RkTabSettings";
        public const String RkTabRegion = "RkTabRegion";
        public const String RkTabGraphics = "RkTabGraphics";
        public const String RkTabResults = "RkTabResults";


        /// <summary>
        /// Seven keys in this block have a partner with Tip appended in the block starting at
        /// RkNumToFindTip: RkSymbologies, RkNumToFind, RkTimeout, RkDecodedStringCodePage,
        /// RkProcessingMode, RkAllowIdenticalSymbols and RkAllowPartialResults. The rest have none.
        /// </summary>
        public const String RkSettingsI2Of5 = "RkSettingsI2Of5";
        public const String RkSymbologies = "RkSymbologies";
        public const String RkNumToFind = "RkNumToFind";
        public const String RkTimeout = "RkTimeout";
        public const String RkTimeoutUnits = "RkTimeoutUnits";
        public const String RkDecodedStringCodePage = "RkDecodedStringCodePage";
        public const String RkProcessingMode = "RkProcessingMode";
        /// <summary>
        /// Nine code-page keys follow; each is only a distinct string, and nothing in this class
        /// links it to an encoding.
        /// </summary>
        public const String RkCodePage1252 = "RkCodePage1252";
        public const String RkCodePage932 = "RkCodePage932";
        public const String RkCodePage949 = "RkCodePage949";
        public const String RkCodePage936 = "RkCodePage936";
        public const String RkCodePage65001 = "RkCodePage65001";
        public const String RkCodePage1200 = "RkCodePage1200";
        public const String RkCodePage1201 = "RkCodePage1201";
        public const String RkCodePage12000 = "RkCodePage12000";
        public const String RkCodePage12001 = "RkCodePage12001";
        /// <summary>
        /// Three processing-mode keys, which like the code-page keys have no Tip partners.
        /// </summary>
        public const String RkProcessingModeQuick = "RkProcessingModeQuick";
        public const String RkProcessingModeMax = "RkProcessingModeMax";
        public const String RkProcessingModeHotbars = "RkProcessingModeHotbars";
        public const String RkAllowIdenticalSymbols = "RkAllowIdenticalSymbols";
        public const String RkAllowPartialResults = "RkAllowPartialResults";

        public const String RkSymbologySettings = "RkSymbologySettings";
        /// <summary>
        /// Fifteen keys, each formed as RkCogID plus a suffix. They differ from similar keys later,
        /// such as RkPostnet and RkDataBar, which have other values and so fetch other strings.
        /// </summary>
        public const String RkCogIDI2Of5 = "RkCogIDI2Of5";
        public const String RkCogIDCode39 = "RkCogIDCode39";
        public const String RkCogIDCode128 = "RkCogIDCode128";
        public const String RkCogIDUpcEan = "RkCogIDUpcEan";
        public const String RkCogIDFourState = "RkCogIDFourState";
        public const String RkCogIDPostnet = "RkCogIDPostnet";
        public const String RkCogIDPlanet = "RkCogIDPlanet";
        public const String RkCogIDDataBar = "RkCogIDDataBar";
        public const String RkCogIDCode93 = "RkCogIDCode93";
        public const String RkCogIDCodabar = "RkCogIDCodabar";
        public const String RkCogIDPharmacode = "RkCogIDPharmacode";
        public const String RkCogIDPDF417 = "RkCogIDPDF417";
        public const String RkCogIDDataMatrix = "RkCogIDDataMatrix";
        public const String RkCogIDQRCode = "RkCogIDQRCode";
        public const String RkCogIDEANUCCComposite = "RkCogIDEANUCCComposite";

        /// <summary>
        /// RkUnknown is a separate key from RkUnknownSymbology and RkUnknownSymbologySubtype below.
        /// </summary>
        public const String RkUnknown = "RkUnknown";
        public const String RkTrue = "RkTrue";
        public const String RkFalse = "RkFalse";
        public const String RkDarkOnLight = "RkDarkOnLight";
        public const String RkLightOnDark = "RkLightOnDark";
        public const String RkEither = "RkEither";

        /// <summary>
        /// These two pair with RkDiagnosticGraphicsTip and RkLastRunRecordDiagEnableTip.
        /// </summary>
        public const String RkDiagnosticGraphics = "RkDiagnosticGraphics";
        public const String RkLastRunRecordDiagEnable = "RkLastRunRecordDiagEnable";

        /// <summary>
        /// These three pair in order with RkWithCopyTip, RkWithoutCopyTip and RkNoneTip;
        /// RkChecksumNoneTip has no base key of its own name.
        /// </summary>
        public const String RkWithCopy = "RkWithCopy";
        public const String RkWithoutCopy = "RkWithoutCopy";
        public const String RkNone = "RkNone";

        /// <summary>
        /// Each of these three has a Tip partner placed after RkResultGraphicsTip, which itself has
        /// no base key in this class.
        /// </summary>
        public const String RkShowInputImage = "RkShowInputImage";
        public const String RkShowLocatedBoundingPolygons = "RkShowLocatedBoundingPolygons";
        public const String RkShowLocatedCenters = "RkShowLocatedCenters";

        public const String RkNumResults = "RkNumResults";
        public const String RkResultsStatusOKay = "RkResultsStatusOKay";
        public const String RkResultsStatusTimedOut = "RkResultsStatusTimedOut";
        public const String RkResult = "RkResult";
        public const String RkID = "RkID";
        public const String RkSymbology = "RkSymbology";
        public const String RkSubtype = "RkSubtype";
        public const String RkDecodedString = "RkDecodedString";
        public const String RkStatus = "RkStatus";
        public const String RkCenterX = "RkCenterX";
        public const String RkCenterY = "RkCenterY";
        public const String RkAngle = "RkAngle";
        public const String RkPPM = "RkPPM";
        /// <summary>
        /// RkBounds0X through RkBounds3Y are eight keys, an X and a Y for each index from 0 to 3.
        /// </summary>
        public const String RkBounds0X = "RkBounds0X";
        public const String RkBounds0Y = "RkBounds0Y";
        public const String RkBounds1X = "RkBounds1X";
        public const String RkBounds1Y = "RkBounds1Y";
        public const String RkBounds2X = "RkBounds2X";
        public const String RkBounds2Y = "RkBounds2Y";
        public const String RkBounds3X = "RkBounds3X";
        public const String RkBounds3Y = "RkBounds3Y";

        public const String RkUnknownSymbology = "RkUnknownSymbology";
        public const String RkUnknownSymbologySubtype = "RkUnknownSymbologySubtype";

        public const String RkNumToFindTip = "RkNumToFindTip";
        public const String RkTimeoutTip = "RkTimeoutTip";
        /// <summary>
        /// RkNumTimeoutTip has no key named RkNumTimeout, unlike every other Tip key in this block.
        /// </summary>
        public const String RkNumTimeoutTip = "RkNumTimeoutTip";
        public const String RkAllowIdenticalSymbolsTip = "RkAllowIdenticalSymbolsTip";
        public const String RkProcessingModeTip = "RkProcessingModeTip";
        public const String RkDecodedStringCodePageTip = "RkDecodedStringCodePageTip";
        public const String RkSymbologiesTip = "RkSymbologiesTip";
        public const String RkAllowPartialResultsTip = "RkAllowPartialResultsTip";
        public const String RkDiagnosticGraphicsTip = "RkDiagnosticGraphicsTip";
        public const String RkLastRunRecordDiagEnableTip = "RkLastRunRecordDiagEnableTip";

        public const String RkWithCopyTip = "RkWithCopyTip";
        public const String RkWithoutCopyTip = "RkWithoutCopyTip";
        public const String RkNoneTip = "RkNoneTip";

        public const String RkResultGraphicsTip = "RkResultGraphicsTip";
        public const String RkShowLocatedBoundingPolygonsTip = "RkShowLocatedBoundingPolygonsTip";
        public const String RkShowLocatedCentersTip = "RkShowLocatedCentersTip";
        public const String RkShowInputImageTip = "RkShowInputImageTip";

        /// <summary>
        /// RkVerifyAndTransmit and RkVerify pair with Tip keys below, while RkChecksumCharacter has
        /// none.
        /// </summary>
        public const String RkChecksumCharacter = "RkChecksumCharacter";
        public const String RkVerifyAndTransmit = "RkVerifyAndTransmit";
        public const String RkVerify = "RkVerify";

        public const String RkVerifyAndTransmitTip = "RkVerifyAndTransmitTip";
        public const String RkChecksumNoneTip = "RkChecksumNoneTip";
        public const String RkVerifyTip = "RkVerifyTip";
        /// <summary>
        /// The min and max length keys each have a Tip partner just below.
        /// </summary>
        public const String RkMinLength = "RkMinLength";
        public const String RkMaxLength = "RkMaxLength";
        public const String RkMinLengthTip = "RkMinLengthTip";
        public const String RkMaxLengthTip = "RkMaxLengthTip";

        /// <summary>
        /// Used by the Code 39 editor: the plain key sets the check box text and the Tip key sets
        /// its tool tip.
        /// </summary>
        public const String RkFullASCIIMode = "RkFullASCIIMode";
        public const String RkFullASCIIModeTip = "RkFullASCIIModeTip";

        public const String RkExpandUPCEtoEAN13 = "RkExpandUPCEtoEAN13";
        public const String RkAddOnEnabled = "RkAddOnEnabled";
        public const String RkUPCEUsingNumberSystem1 = "RkUPCEUsingNumberSystem1";
        public const String RkEAN8AddOnValid = "RkEAN8AddOnValid";
        /// <summary>
        /// The fourteen keys from RkAddOn2 to RkUPCEAndAddOn5 have no Tip partners; only the four
        /// option keys above them do.
        /// </summary>
        public const String RkAddOn2 = "RkAddOn2";
        public const String RkAddOn5 = "RkAddOn5";
        public const String RkEAN8 = "RkEAN8";
        public const String RkEAN8AndAddOn2 = "RkEAN8AndAddOn2";
        public const String RkEAN8AndAddOn5 = "RkEAN8AndAddOn5";
        public const String RkEAN13 = "RkEAN13";
        public const String RkEAN13AndAddOn2 = "RkEAN13AndAddOn2";
        public const String RkEAN13AndAddOn5 = "RkEAN13AndAddOn5";
        public const String RkUPCA = "RkUPCA";
        public const String RkUPCAAndAddOn2 = "RkUPCAAndAddOn2";
        public const String RkUPCAAndAddOn5 = "RkUPCAAndAddOn5";
        public const String RkUPCE = "RkUPCE";
        public const String RkUPCEAndAddOn2 = "RkUPCEAndAddOn2";
        public const String RkUPCEAndAddOn5 = "RkUPCEAndAddOn5";

        public const String RkExpandUPCEtoEAN13Tip = "RkExpandUPCEtoEAN13Tip";
        public const String RkUPCEUsingNumberSystem1Tip = "RkUPCEUsingNumberSystem1Tip";
        public const String RkAddOnEnabledTip = "RkAddOnEnabledTip";
        public const String RkEAN8AddOnValidTip = "RkEAN8AddOnValidTip";

        /// <summary>
        /// RkFourStateType is the only key in this group with a Tip partner; the four type keys
        /// have none.
        /// </summary>
        public const String RkFourStateType = "RkFourStateType";
        public const String RkAustraliaPost = "RkAustraliaPost";
        public const String RkUPU = "RkUPU";
        public const String RkJapanPost = "RkJapanPost";
        public const String RkIntelligentMailBarcode = "RkIntelligentMailBarcode";
        public const String RkFourStateTypeTip = "RkFourStateTypeTip";

        /// <summary>
        /// Likewise only RkDataBarType has a Tip partner here; Rk2DComposite is the one key in the
        /// class with a digit right after Rk.
        /// </summary>
        public const String RkDataBarType = "RkDataBarType";
        public const String RkDataBar = "RkDataBar";
        public const String RkLimited = "RkLimited";
        public const String RkExpanded = "RkExpanded";
        public const String RkAll = "RkAll";
        public const String Rk2DComposite = "Rk2DComposite";
        public const String RkDataBarTypeTip = "RkDataBarTypeTip";

        public const String RkTransmitChecksumChar = "RkTransmitChecksumChar";
        public const String RkTransmitChecksumCharTip = "RkTransmitChecksumCharTip";

        /// <summary>
        /// Used by the Codabar editor for its check box text and tool tip.
        /// </summary>
        public const String RkTransmitStartStop = "RkTransmitStartStop";
        public const String RkTransmitStartStopTip = "RkTransmitStartStopTip";

        public const String RkPDF417Type = "RkPDF417Type";
        public const String RkMicroPDF417 = "RkMicroPDF417";
        public const String RkPDF417AndMicroPDF417 = "RkPDF417AndMicroPDF417";
        public const String RkPDF417TypeTip = "RkPDF417TypeTip";

        /// <summary>
        /// The Data Matrix editor passes this same text as a literal instead of naming the field,
        /// so a search for the field misses that use; it has no Tip partner.
        /// </summary>
        public const String RkOverrideTrainedParams = "RkOverrideTrainedParams";
        /// <summary>
        /// Both have Tip partners just below and are used by the Data Matrix editor for its two
        /// check boxes.
        /// </summary>
        public const String RkIgnorePolarity = "RkIgnorePolarity";
        public const String RkFlexibleGridSize = "RkFlexibleGridSize";
        public const String RkTrain = "RkTrain";
        public const String RkUntrain = "RkUntrain";

        public const String RkIgnorePolarityTip = "RkIgnorePolarityTip";
        public const String RkFlexibleGridSizeTip = "RkFlexibleGridSizeTip";
        /// <summary>
        /// RkQRModelTip is declared here, apart from RkQRModel in the next group; RkTrain pairs
        /// with RkTrainTip, while RkUntrain has none.
        /// </summary>
        public const String RkQRModelTip = "RkQRModelTip";
        public const String RkTrainTip = "RkTrainTip";

        public const String RkQRModel = "RkQRModel";
        public const String RkModel1 = "RkModel1";
        public const String RkModel2 = "RkModel2";
        public const String RkMicro = "RkMicro";
        public const String RkModel2AndMicro = "RkModel2AndMicro";
        public const String RkQRModelAll = "RkQRModelAll";

        public const String RkMaxGridSize = "RkMaxGridSize";
        public const String RkMaxGridSizeTip = "RkMaxGridSizeTip";

        /// <summary>
        /// Only these three setting keys have Tip partners; the seven value keys that follow do
        /// not.
        /// </summary>
        public const String RkOrientation = "RkOrientation";
        public const String RkHorizontalDirection = "RkHorizontalDirection";
        public const String RkVerticalDirection = "RkVerticalDirection";
        public const String RkHorizontal = "RkHorizontal";
        public const String RkVertical = "RkVertical";
        public const String RkAny = "RkAny";
        public const String RkLeftToRight = "RkLeftToRight";
        public const String RkRightToLeft = "RkRightToLeft";
        public const String RkTopToBottom = "RkTopToBottom";
        public const String RkBottomToTop = "RkBottomToTop";

        public const String RkOrientationTip = "RkOrientationTip";
        public const String RkHorizontalDirectionTip = "RkHorizontalDirectionTip";
        public const String RkVerticalDirectionTip = "RkVerticalDirectionTip";

        /// <summary>
        /// Eight keys end in Col, and none of them has a Tip partner.
        /// </summary>
        public const String RkTrainedData = "RkTrainedData";
        public const String RkPolarityCol = "RkPolarityCol";
        public const String RkMirroredCol = "RkMirroredCol";
        public const String RkQRModelCol = "RkQRModelCol";
        public const String RkGridSizeCol = "RkGridSizeCol";
        public const String RkRowsCol = "RkRowsCol";
        public const String RkColumnsCol = "RkColumnsCol";
        public const String RkECCLevelCol = "RkECCLevelCol";
        public const String RkOperatingModeCol = "RkOperatingModeCol";

        /// <summary>
        /// Used by the composite editor: RkDataTransmission sets the label text, its Tip key serves
        /// both tool tips, and the two value keys fill the Hashtable stored in the combo box Tag.
        /// </summary>
        public const String RkDataTransmission = "RkDataTransmission";
        public const String RkLinearAnd2D = "RkLinearAnd2D";
        public const String RkLinearOnly = "RkLinearOnly";
        public const String RkDataTransmissionTip = "RkDataTransmissionTip";
        public const String RkFailedToDecode = "RkFailedToDecode";
        public const String RkInternalError = "RkInternalError";

        /// <summary>
        /// RkPostnet differs from RkCogIDPostnet above; only RkPostnetType has a Tip partner.
        /// </summary>
        public const String RkPostnet = "RkPostnet";
        public const String RkCepnet = "RkCepnet";
        public const String RkPostnetType = "RkPostnetType";
        public const String RkPostnetTypeTip = "RkPostnetTypeTip";

        /// <summary>
        /// Nineteen grade and metric keys with no Tip partners. RkProcessControlMetrics and its Tip
        /// key, which follow them, are used by the Data Matrix editor for both its label and its
        /// combo box.
        /// </summary>
        public const String RkOverallGrade = "RkOverallGrade";
        public const String RkModulation = "RkModulation";
        public const String RkAxialNonUniformity = "RkAxialNonUniformity";
        public const String RkPrintGrowth = "RkPrintGrowth";
        public const String RkUEC = "RkUEC";
        public const String RkSymbolContrast = "RkSymbolContrast";
        public const String RkFixedPatternDamage = "RkFixedPatternDamage";
        public const String RkGridNonUniformity = "RkGridNonUniformity";
        public const String RkExtremeReflectance = "RkExtremeReflectance";
        public const String RkReflectanceMargin = "RkReflectanceMargin";
        public const String RkSignalToNoiseRatio = "RkSignalToNoiseRatio";
        public const String RkHorizontalMarkGrowth = "RkHorizontalMarkGrowth";
        public const String RkVerticalMarkGrowth = "RkVerticalMarkGrowth";
        public const String RkDataMatrixCellWidth = "RkDataMatrixCellWidth";
        public const String RkDataMatrixCellHeight = "RkDataMatrixCellHeight";
        public const String RkHorizontalMarkMisplacement = "RkHorizontalMarkMisplacement";
        public const String RkVerticalMarkMisplacement = "RkVerticalMarkMisplacement";
        public const String RkCellDefects = "RkCellDefects";
        public const String RkFinderPatternDefects = "RkFinderPatternDefects";
        public const String RkProcessControlMetrics = "RkProcessControlMetrics";
        public const String RkProcessControlMetricsTip = "RkProcessControlMetricsTip";

    };
}
