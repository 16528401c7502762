namespace Cognex.VisionProUI.Controls.Properties {
    public partial class Resources {
        
        public static string RkResultLimitEditNominal {
            get {
                return ResourceManager.GetString("RkResultLimitEditNominal", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditNoResults {
            get {
                return ResourceManager.GetString("RkResultLimitEditNoResults", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditPass {
            get {
                return ResourceManager.GetString("RkResultLimitEditPass", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditReject {
            get {
                return ResourceManager.GetString("RkResultLimitEditReject", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditRejectHigh {
            get {
                return ResourceManager.GetString("RkResultLimitEditRejectHigh", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditRejectLow {
            get {
                return ResourceManager.GetString("RkResultLimitEditRejectLow", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditSamples {
            get {
                return ResourceManager.GetString("RkResultLimitEditSamples", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditStatus {
            get {
                return ResourceManager.GetString("RkResultLimitEditStatus", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditStdDev {
            get {
                return ResourceManager.GetString("RkResultLimitEditStdDev", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditValue {
            get {
                return ResourceManager.GetString("RkResultLimitEditValue", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditWarn {
            get {
                return ResourceManager.GetString("RkResultLimitEditWarn", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditWarnHigh {
            get {
                return ResourceManager.GetString("RkResultLimitEditWarnHigh", resourceCulture);
            }
        }
        
        public static string RkResultLimitEditWarnLow {
            get {
                return ResourceManager.GetString("RkResultLimitEditWarnLow", resourceCulture);
            }
        }
        
        public static string RkResultsTitle {
            get {
                return ResourceManager.GetString("RkResultsTitle", resourceCulture);
            }
        }
        
        public static string RkRightBoundTip {
            get {
                return ResourceManager.GetString("RkRightBoundTip", resourceCulture);
            }
        }
        
        public static string RkRightMarginLabel {
            get {
                return ResourceManager.GetString("RkRightMarginLabel", resourceCulture);
            }
        }
        
        public static string RkROIModeToolTip {
            get {
                return ResourceManager.GetString("RkROIModeToolTip", resourceCulture);
            }
        }
        
        public static string RkSaveDialogFilter {
            get {
                return ResourceManager.GetString("RkSaveDialogFilter", resourceCulture);
            }
        }
        
        public static string RkSaveError {
            get {
                return ResourceManager.GetString("RkSaveError", resourceCulture);
            }
        }
        
        public static string RkSaveImage {
            get {
                return ResourceManager.GetString("RkSaveImage", resourceCulture);
            }
        }
        
        public static string RkSaveMinimumTool {
            get {
                return ResourceManager.GetString("RkSaveMinimumTool", resourceCulture);
            }
        }
        
        public static string RkSaveWholeTool {
            get {
                return ResourceManager.GetString("RkSaveWholeTool", resourceCulture);
            }
        }
        
        public static string RkScaleAndOffsetGroupBoxCaption {
            get {
                return ResourceManager.GetString("RkScaleAndOffsetGroupBoxCaption", resourceCulture);
            }
        }
        
        public static string RkScanLengthMmLbl {
            get {
                return ResourceManager.GetString("RkScanLengthMmLbl", resourceCulture);
            }
        }
        
        public static string RkScanLengthMmTip {
            get {
                return ResourceManager.GetString("RkScanLengthMmTip", resourceCulture);
            }
        }
        
        public static string RkScanLengthPixelLbl {
            get {
                return ResourceManager.GetString("RkScanLengthPixelLbl", resourceCulture);
            }
        }
        
        public static string RkScanLengthPixelTip {
            get {
                return ResourceManager.GetString("RkScanLengthPixelTip", resourceCulture);
            }
        }
        
        public static string RkSE2chCol {
            get {
                return ResourceManager.GetString("RkSE2chCol", resourceCulture);
            }
        }
        
        public static string RkSE2chDesc {
            get {
                return ResourceManager.GetString("RkSE2chDesc", resourceCulture);
            }
        }
        
        public static string RkSE2chLine {
            get {
                return ResourceManager.GetString("RkSE2chLine", resourceCulture);
            }
        }
        
        public static string RkSE2miBuild {
            get {
                return ResourceManager.GetString("RkSE2miBuild", resourceCulture);
            }
        }
        
        public static string RkSE2miBuildMode {
            get {
                return ResourceManager.GetString("RkSE2miBuildMode", resourceCulture);
            }
        }
        
        public static string RkSE2miBuildModeDebug {
            get {
                return ResourceManager.GetString("RkSE2miBuildModeDebug", resourceCulture);
            }
        }
        
        public static string RkSE2miBuildModeRelease {
            get {
                return ResourceManager.GetString("RkSE2miBuildModeRelease", resourceCulture);
            }
        }
        
        public static string RkSE2miCopy {
            get {
                return ResourceManager.GetString("RkSE2miCopy", resourceCulture);
            }
        }
        
        public static string RkSE2miCut {
            get {
                return ResourceManager.GetString("RkSE2miCut", resourceCulture);
            }
        }
        
        public static string RkSE2miDeleteScript {
            get {
                return ResourceManager.GetString("RkSE2miDeleteScript", resourceCulture);
            }
        }
        
        public static string RkSE2miEdit {
            get {
                return ResourceManager.GetString("RkSE2miEdit", resourceCulture);
            }
        }
        
        public static string RkSE2miExit {
            get {
                return ResourceManager.GetString("RkSE2miExit", resourceCulture);
            }
        }
        
        public static string RkSE2miFile {
            get {
                return ResourceManager.GetString("RkSE2miFile", resourceCulture);
            }
        }
        
        public static string RkSE2miFind {
            get {
                return ResourceManager.GetString("RkSE2miFind", resourceCulture);
            }
        }
        
        public static string RkSE2miGoto {
            get {
                return ResourceManager.GetString("RkSE2miGoto", resourceCulture);
            }
        }
        
        public static string RkSE2miOpen {
            get {
                return ResourceManager.GetString("RkSE2miOpen", resourceCulture);
            }
        }
        
        public static string RkSE2miPageSetup {
            get {
                return ResourceManager.GetString("RkSE2miPageSetup", resourceCulture);
            }
        }
        
        public static string RkSE2miPaste {
            get {
                return ResourceManager.GetString("RkSE2miPaste", resourceCulture);
            }
        }
        
        public static string RkSE2miPrint {
            get {
                return ResourceManager.GetString("RkSE2miPrint", resourceCulture);
            }
        }
        
        public static string RkSE2miPrintPreview {
            get {
                return ResourceManager.GetString("RkSE2miPrintPreview", resourceCulture);
            }
        }
        
        public static string RkSE2miReadFromTool {
            get {
                return ResourceManager.GetString("RkSE2miReadFromTool", resourceCulture);
            }
        }
        
        public static string RkSE2miRedo {
            get {
                return ResourceManager.GetString("RkSE2miRedo", resourceCulture);
            }
        }
        
        public static string RkSE2miReferences {
            get {
                return ResourceManager.GetString("RkSE2miReferences", resourceCulture);
            }
        }
        
        public static string RkSE2miRefresh {
            get {
                return ResourceManager.GetString("RkSE2miRefresh", resourceCulture);
            }
        }
        
        public static string RkSE2miReplace {
            get {
                return ResourceManager.GetString("RkSE2miReplace", resourceCulture);
            }
        }
        
        public static string RkSE2miRestoreScript {
            get {
                return ResourceManager.GetString("RkSE2miRestoreScript", resourceCulture);
            }
        }
        
        public static string RkSE2miSaveAs {
            get {
                return ResourceManager.GetString("RkSE2miSaveAs", resourceCulture);
            }
        }
        
        public static string RkSE2miScript {
            get {
                return ResourceManager.GetString("RkSE2miScript", resourceCulture);
            }
        }
        
        public static string RkSE2miSearch {
            get {
                return ResourceManager.GetString("RkSE2miSearch", resourceCulture);
            }
        }
        
        public static string RkSE2miSelectAll {
            get {
                return ResourceManager.GetString("RkSE2miSelectAll", resourceCulture);
            }
        }
        
        public static string RkSE2miUndo {
            get {
                return ResourceManager.GetString("RkSE2miUndo", resourceCulture);
            }
        }
        
        public static string RkSE2miWriteToTool {
            get {
                return ResourceManager.GetString("RkSE2miWriteToTool", resourceCulture);
            }
        }
        
        public static string RkSE2MsgDelText {
            get {
                return ResourceManager.GetString("RkSE2MsgDelText", resourceCulture);
            }
        }
        
        public static string RkSE2MsgDelTitle {
            get {
                return ResourceManager.GetString("RkSE2MsgDelTitle", resourceCulture);
            }
        }
        
        public static string RkSE2MsgRefrText {
            get {
                return ResourceManager.GetString("RkSE2MsgRefrText", resourceCulture);
            }
        }
        
        public static string RkSE2MsgRefrTitle {
            get {
                return ResourceManager.GetString("RkSE2MsgRefrTitle", resourceCulture);
            }
        }
        
        public static string RkSE2MsgUndoText {
            get {
                return ResourceManager.GetString("RkSE2MsgUndoText", resourceCulture);
            }
        }
        
        public static string RkSE2MsgUndoTitle {
            get {
                return ResourceManager.GetString("RkSE2MsgUndoTitle", resourceCulture);
            }
        }
        
        public static string RkSE2tpMessages {
            get {
                return ResourceManager.GetString("RkSE2tpMessages", resourceCulture);
            }
        }
        
        public static string RkSE2tsbHelp {
            get {
                return ResourceManager.GetString("RkSE2tsbHelp", resourceCulture);
            }
        }
        
        public static string RkSEAddRmRef {
            get {
                return ResourceManager.GetString("RkSEAddRmRef", resourceCulture);
            }
        }
        
        public static string RkSEAdvance {
            get {
                return ResourceManager.GetString("RkSEAdvance", resourceCulture);
            }
        }
        
        public static string RkSEbtnAddRef {
            get {
                return ResourceManager.GetString("RkSEbtnAddRef", resourceCulture);
            }
        }
        
        public static string RkSEbtnClear {
            get {
                return ResourceManager.GetString("RkSEbtnClear", resourceCulture);
            }
        }
        
        public static string RkSEbtnCompile {
            get {
                return ResourceManager.GetString("RkSEbtnCompile", resourceCulture);
            }
        }
        
        public static string RkSEbtnRefresh {
            get {
                return ResourceManager.GetString("RkSEbtnRefresh", resourceCulture);
            }
        }
        
        public static string RkSEbtnUndo {
            get {
                return ResourceManager.GetString("RkSEbtnUndo", resourceCulture);
            }
        }
        
        public static string RkSECheckInterface {
            get {
                return ResourceManager.GetString("RkSECheckInterface", resourceCulture);
            }
        }
        
        public static string RkSEClearScript {
            get {
                return ResourceManager.GetString("RkSEClearScript", resourceCulture);
            }
        }
        
        public static string RkSECompile {
            get {
                return ResourceManager.GetString("RkSECompile", resourceCulture);
            }
        }
        
        public static string RkSEError {
            get {
                return ResourceManager.GetString("RkSEError", resourceCulture);
            }
        }
        
        public static string RkSegmentGeometry {
            get {
                return ResourceManager.GetString("RkSegmentGeometry", resourceCulture);
            }
        }
        
        public static string RkSegmentNumHeader {
            get {
                return ResourceManager.GetString("RkSegmentNumHeader", resourceCulture);
            }
        }
        
        public static string RkSegmentNumToolTip {
            get {
                return ResourceManager.GetString("RkSegmentNumToolTip", resourceCulture);
            }
        }
        
        public static string RkSegmentType {
            get {
                return ResourceManager.GetString("RkSegmentType", resourceCulture);
            }
        }
        
        public static string RkSelectCalibratedSpace2D {
            get {
                return ResourceManager.GetString("RkSelectCalibratedSpace2D", resourceCulture);
            }
        }
        
        public static string RkSelectCalibratedSpace2DTip {
            get {
                return ResourceManager.GetString("RkSelectCalibratedSpace2DTip", resourceCulture);
            }
        }
        
        public static string RkSelectedSpace {
            get {
                return ResourceManager.GetString("RkSelectedSpace", resourceCulture);
            }
        }
        
        public static string RkSELine {
            get {
                return ResourceManager.GetString("RkSELine", resourceCulture);
            }
        }
        
        public static string RkSerialGigEGUI {
            get {
                return ResourceManager.GetString("RkSerialGigEGUI", resourceCulture);
            }
        }
        
        public static string RkSerialNumberLabelGUI {
            get {
                return ResourceManager.GetString("RkSerialNumberLabelGUI", resourceCulture);
            }
        }
        
        public static string RkSETitle {
            get {
                return ResourceManager.GetString("RkSETitle", resourceCulture);
            }
        }
        
        public static string RkSetRegion {
            get {
                return ResourceManager.GetString("RkSetRegion", resourceCulture);
            }
        }
        
        public static string RkSEUndo {
            get {
                return ResourceManager.GetString("RkSEUndo", resourceCulture);
            }
        }
        
        public static string RkShowHlpGiveUp {
            get {
                return ResourceManager.GetString("RkShowHlpGiveUp", resourceCulture);
            }
        }
        
        public static string RkShowHlpUnableDsp {
            get {
                return ResourceManager.GetString("RkShowHlpUnableDsp", resourceCulture);
            }
        }
        
        public static string RkShowToolTips {
            get {
                return ResourceManager.GetString("RkShowToolTips", resourceCulture);
            }
        }
        
        public static string RkSimpleColorBlueLabel {
            get {
                return ResourceManager.GetString("RkSimpleColorBlueLabel", resourceCulture);
            }
        }
        
        public static string RkSimpleColorFromRegionCouldNotUpdate {
            get {
                return ResourceManager.GetString("RkSimpleColorFromRegionCouldNotUpdate", resourceCulture);
            }
        }
        
        public static string RkSimpleColorFromRegionError {
            get {
                return ResourceManager.GetString("RkSimpleColorFromRegionError", resourceCulture);
            }
        }
        
        public static string RkSimpleColorGreenLabel {
            get {
                return ResourceManager.GetString("RkSimpleColorGreenLabel", resourceCulture);
            }
        }
        
        public static string RkSimpleColorHueLabel {
            get {
                return ResourceManager.GetString("RkSimpleColorHueLabel", resourceCulture);
            }
        }
        
        public static string RkSimpleColorIntensityLabel {
            get {
                return ResourceManager.GetString("RkSimpleColorIntensityLabel", resourceCulture);
            }
        }
        
        public static string RkSimpleColorNameLabel {
            get {
                return ResourceManager.GetString("RkSimpleColorNameLabel", resourceCulture);
            }
        }
        
        public static string RkSimpleColorNameTip {
            get {
                return ResourceManager.GetString("RkSimpleColorNameTip", resourceCulture);
            }
        }
        
        public static string RkSimpleColorPanelTip {
            get {
                return ResourceManager.GetString("RkSimpleColorPanelTip", resourceCulture);
            }
        }
        
        public static string RkSimpleColorPlane0Tip {
            get {
                return ResourceManager.GetString("RkSimpleColorPlane0Tip", resourceCulture);
            }
        }
        
        public static string RkSimpleColorPlane1Tip {
            get {
                return ResourceManager.GetString("RkSimpleColorPlane1Tip", resourceCulture);
            }
        }
        
        public static string RkSimpleColorPlane2Tip {
            get {
                return ResourceManager.GetString("RkSimpleColorPlane2Tip", resourceCulture);
            }
        }
        
        public static string RkSimpleColorRedLabel {
            get {
                return ResourceManager.GetString("RkSimpleColorRedLabel", resourceCulture);
            }
        }
        
        public static string RkSimpleColorSaturationLabel {
            get {
                return ResourceManager.GetString("RkSimpleColorSaturationLabel", resourceCulture);
            }
        }
        
        public static string RkSimpleColorSpaceHSI {
            get {
                return ResourceManager.GetString("RkSimpleColorSpaceHSI", resourceCulture);
            }
        }
        
        public static string RkSimpleColorSpaceLabel {
            get {
                return ResourceManager.GetString("RkSimpleColorSpaceLabel", resourceCulture);
            }
        }
        
        public static string RkSimpleColorSpaceRGB {
            get {
                return ResourceManager.GetString("RkSimpleColorSpaceRGB", resourceCulture);
            }
        }
        
        public static string RkSimpleColorSpaceTip {
            get {
                return ResourceManager.GetString("RkSimpleColorSpaceTip", resourceCulture);
            }
        }
        
        public static string RkSimulatedEncoderCmbItem {
            get {
                return ResourceManager.GetString("RkSimulatedEncoderCmbItem", resourceCulture);
            }
        }
        
        public static string RkSSNLabelDuplicate {
            get {
                return ResourceManager.GetString("RkSSNLabelDuplicate", resourceCulture);
            }
        }
        
        public static string RkSSNLabelNormal {
            get {
                return ResourceManager.GetString("RkSSNLabelNormal", resourceCulture);
            }
        }
        
        public static string RkSSNLabelNotInTree {
            get {
                return ResourceManager.GetString("RkSSNLabelNotInTree", resourceCulture);
            }
        }
        
        public static string RkSSNTipCurrentSSN {
            get {
                return ResourceManager.GetString("RkSSNTipCurrentSSN", resourceCulture);
            }
        }
        
        public static string RkSSNTipNoSubject {
            get {
                return ResourceManager.GetString("RkSSNTipNoSubject", resourceCulture);
            }
        }
        
        public static string RkSSNUseInputImageSpace {
            get {
                return ResourceManager.GetString("RkSSNUseInputImageSpace", resourceCulture);
            }
        }
        
        public static string RkSSNUsePixelSpace {
            get {
                return ResourceManager.GetString("RkSSNUsePixelSpace", resourceCulture);
            }
        }
        
        public static string RkSSNUseRootSpace {
            get {
                return ResourceManager.GetString("RkSSNUseRootSpace", resourceCulture);
            }
        }
        
        public static string RkSSNUseScreenSpace {
            get {
                return ResourceManager.GetString("RkSSNUseScreenSpace", resourceCulture);
            }
        }
        
        public static string RkStandardCmbItem {
            get {
                return ResourceManager.GetString("RkStandardCmbItem", resourceCulture);
            }
        }
        
        public static string RkStartClosed {
            get {
                return ResourceManager.GetString("RkStartClosed", resourceCulture);
            }
        }
        
        public static string RkStartClosed_Short {
            get {
                return ResourceManager.GetString("RkStartClosed_Short", resourceCulture);
            }
        }
        
        public static string RkStartConnected {
            get {
                return ResourceManager.GetString("RkStartConnected", resourceCulture);
            }
        }
        
        public static string RkStartConnected_Short {
            get {
                return ResourceManager.GetString("RkStartConnected_Short", resourceCulture);
            }
        }
        
        public static string RkStartOnEncoderCountLbl {
            get {
                return ResourceManager.GetString("RkStartOnEncoderCountLbl", resourceCulture);
            }
        }
        
        public static string RkStartX {
            get {
                return ResourceManager.GetString("RkStartX", resourceCulture);
            }
        }
        
        public static string RkStartY {
            get {
                return ResourceManager.GetString("RkStartY", resourceCulture);
            }
        }
        
        public static string RkStatusBar1 {
            get {
                return ResourceManager.GetString("RkStatusBar1", resourceCulture);
            }
        }
        
        public static string RkStatusLbl {
            get {
                return ResourceManager.GetString("RkStatusLbl", resourceCulture);
            }
        }
        
        public static string RkStepsPerLineLbl {
            get {
                return ResourceManager.GetString("RkStepsPerLineLbl", resourceCulture);
            }
        }
        
        public static string RkStepsPerLineTip {
            get {
                return ResourceManager.GetString("RkStepsPerLineTip", resourceCulture);
            }
        }
        
        public static string RKStrobedCmbItem {
            get {
                return ResourceManager.GetString("RKStrobedCmbItem", resourceCulture);
            }
        }
        
        public static string RkSubjectPropertyMissingError {
            get {
                return ResourceManager.GetString("RkSubjectPropertyMissingError", resourceCulture);
            }
        }
        
        public static string RkSubPixelGrid {
            get {
                return ResourceManager.GetString("RkSubPixelGrid", resourceCulture);
            }
        }
        
        public static string RktabPageDSSeriesGUI {
            get {
                return ResourceManager.GetString("RktabPageDSSeriesGUI", resourceCulture);
            }
        }
        
        public static string RktabPageFireWireGUI {
            get {
                return ResourceManager.GetString("RktabPageFireWireGUI", resourceCulture);
            }
        }
        
        public static string RktabPageGenTL {
            get {
                return ResourceManager.GetString("RktabPageGenTL", resourceCulture);
            }
        }
        
        public static string RktabPageLineScanGUI {
            get {
                return ResourceManager.GetString("RktabPageLineScanGUI", resourceCulture);
            }
        }
        
        public static string RktabPageLookupTableGUI {
            get {
                return ResourceManager.GetString("RktabPageLookupTableGUI", resourceCulture);
            }
        }
        
        public static string RktabPageMiscGUI {
            get {
                return ResourceManager.GetString("RktabPageMiscGUI", resourceCulture);
            }
        }
        
        public static string RktabPageRegionGUI {
            get {
                return ResourceManager.GetString("RktabPageRegionGUI", resourceCulture);
            }
        }
        
        public static string RktabPageSettingsCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktabPageSettingsCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktabPageSettingsGUI {
            get {
                return ResourceManager.GetString("RktabPageSettingsGUI", resourceCulture);
            }
        }
        
        public static string RktabPageStrobeTriggerGUI {
            get {
                return ResourceManager.GetString("RktabPageStrobeTriggerGUI", resourceCulture);
            }
        }
        
        public static string RktbbElectricCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbElectricCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbFloatingDisplayCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbFloatingDisplayCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbFloatingResultsCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbFloatingResultsCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbHelpCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbHelpCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbLocalDisplayCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbLocalDisplayCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbObjectEditorToolTipText {
            get {
                return ResourceManager.GetString("RktbbObjectEditorToolTipText", resourceCulture);
            }
        }
        
        public static string RktbbOpenCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbOpenCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbProtect {
            get {
                return ResourceManager.GetString("RktbbProtect", resourceCulture);
            }
        }
        
        public static string RktbbRerunCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbRerunCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbResetCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbResetCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbRunCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbRunCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbSaveAsCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbSaveAsCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbSaveCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbSaveCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktbbToolTipsCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RktbbToolTipsCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RktDisplay {
            get {
                return ResourceManager.GetString("RktDisplay", resourceCulture);
            }
        }
        
        public static string RkTextGigEFeature {
            get {
                return ResourceManager.GetString("RkTextGigEFeature", resourceCulture);
            }
        }
        
        public static string RkTextGigEHostAddr {
            get {
                return ResourceManager.GetString("RkTextGigEHostAddr", resourceCulture);
            }
        }
        
        public static string RkTextGigEIPAddr {
            get {
                return ResourceManager.GetString("RkTextGigEIPAddr", resourceCulture);
            }
        }
        
        public static string RkTextGigEValue {
            get {
                return ResourceManager.GetString("RkTextGigEValue", resourceCulture);
            }
        }
        
        public static string RkTimer1 {
            get {
                return ResourceManager.GetString("RkTimer1", resourceCulture);
            }
        }
        
        public static string RkTipAcquireDirection {
            get {
                return ResourceManager.GetString("RkTipAcquireDirection", resourceCulture);
            }
        }
        
        public static string RkTipAutoCorrectOrder {
            get {
                return ResourceManager.GetString("RkTipAutoCorrectOrder", resourceCulture);
            }
        }
        
        public static string RkTipDegRad {
            get {
                return ResourceManager.GetString("RkTipDegRad", resourceCulture);
            }
        }
        
        public static string RkTipIgnoreMissedTrigger {
            get {
                return ResourceManager.GetString("RkTipIgnoreMissedTrigger", resourceCulture);
            }
        }
        
        public static string RkTipIgnoreTooFastEncoder {
            get {
                return ResourceManager.GetString("RkTipIgnoreTooFastEncoder", resourceCulture);
            }
        }
        
        public static string RkTipShowInputImage {
            get {
                return ResourceManager.GetString("RkTipShowInputImage", resourceCulture);
            }
        }
        
        public static string RkTipTriggerSignal {
            get {
                return ResourceManager.GetString("RkTipTriggerSignal", resourceCulture);
            }
        }
        
        public static string RkTipUnitToggle {
            get {
                return ResourceManager.GetString("RkTipUnitToggle", resourceCulture);
            }
        }
        
        public static string RkToolBarButtonHelp {
            get {
                return ResourceManager.GetString("RkToolBarButtonHelp", resourceCulture);
            }
        }
        
        public static string RkToolBarButtonShowToolTips {
            get {
                return ResourceManager.GetString("RkToolBarButtonShowToolTips", resourceCulture);
            }
        }
        
        public static string RkToolRegionEditPathErr {
            get {
                return ResourceManager.GetString("RkToolRegionEditPathErr", resourceCulture);
            }
        }
        
        public static string RkTouch {
            get {
                return ResourceManager.GetString("RkTouch", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearAspectRatio {
            get {
                return ResourceManager.GetString("RkTransform2DLinearAspectRatio", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearScaling {
            get {
                return ResourceManager.GetString("RkTransform2DLinearScaling", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearTipAspectRatio {
            get {
                return ResourceManager.GetString("RkTransform2DLinearTipAspectRatio", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearTipRotation {
            get {
                return ResourceManager.GetString("RkTransform2DLinearTipRotation", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearTipScaling {
            get {
                return ResourceManager.GetString("RkTransform2DLinearTipScaling", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearTipSkew {
            get {
                return ResourceManager.GetString("RkTransform2DLinearTipSkew", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearTipTranslationX {
            get {
                return ResourceManager.GetString("RkTransform2DLinearTipTranslationX", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearTipTranslationY {
            get {
                return ResourceManager.GetString("RkTransform2DLinearTipTranslationY", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearTranslationX {
            get {
                return ResourceManager.GetString("RkTransform2DLinearTranslationX", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearTranslationY {
            get {
                return ResourceManager.GetString("RkTransform2DLinearTranslationY", resourceCulture);
            }
        }
        
        public static string RkTransform2DLinearYX {
            get {
                return ResourceManager.GetString("RkTransform2DLinearYX", resourceCulture);
            }
        }
        
        public static string RkTransportTimeoutGUI {
            get {
                return ResourceManager.GetString("RkTransportTimeoutGUI", resourceCulture);
            }
        }
        
        public static string RkTransportTimeoutTip {
            get {
                return ResourceManager.GetString("RkTransportTimeoutTip", resourceCulture);
            }
        }
        
        public static string RkTriggerEnabled {
            get {
                return ResourceManager.GetString("RkTriggerEnabled", resourceCulture);
            }
        }
        
        public static string RkTriggerEnabledDesc {
            get {
                return ResourceManager.GetString("RkTriggerEnabledDesc", resourceCulture);
            }
        }
        
        public static string RkTriggerTypeGUI {
            get {
                return ResourceManager.GetString("RkTriggerTypeGUI", resourceCulture);
            }
        }
        
        public static string RkTriggerTypeTip {
            get {
                return ResourceManager.GetString("RkTriggerTypeTip", resourceCulture);
            }
        }
        
        public static string RkTypeGroupBoxCaption {
            get {
                return ResourceManager.GetString("RkTypeGroupBoxCaption", resourceCulture);
            }
        }
        
        public static string RkUnknownNodeAnchor {
            get {
                return ResourceManager.GetString("RkUnknownNodeAnchor", resourceCulture);
            }
        }
        
        public static string RkUnsupportedAlternateSpace {
            get {
                return ResourceManager.GetString("RkUnsupportedAlternateSpace", resourceCulture);
            }
        }
        
        public static string RkUnsupportedImageException {
            get {
                return ResourceManager.GetString("RkUnsupportedImageException", resourceCulture);
            }
        }
        
        public static string RkUpdateTitleCogLiveDisplay {
            get {
                return ResourceManager.GetString("RkUpdateTitleCogLiveDisplay", resourceCulture);
            }
        }
        
        public static string RkUseBottomDetectionZoneLbl {
            get {
                return ResourceManager.GetString("RkUseBottomDetectionZoneLbl", resourceCulture);
            }
        }
        
        public static string RkUseBottomDetectionZoneLblTip {
            get {
                return ResourceManager.GetString("RkUseBottomDetectionZoneLblTip", resourceCulture);
            }
        }
        
        public static string RkUseDefaultScales {
            get {
                return ResourceManager.GetString("RkUseDefaultScales", resourceCulture);
            }
        }
        
        public static string RkUseDefaultScalesTip {
            get {
                return ResourceManager.GetString("RkUseDefaultScalesTip", resourceCulture);
            }
        }
        
        public static string RkValueGigEGUI {
            get {
                return ResourceManager.GetString("RkValueGigEGUI", resourceCulture);
            }
        }
        
        public static string RkVendorIDLabelGUI {
            get {
                return ResourceManager.GetString("RkVendorIDLabelGUI", resourceCulture);
            }
        }
        
        public static string RkVendorNameLabelGUI {
            get {
                return ResourceManager.GetString("RkVendorNameLabelGUI", resourceCulture);
            }
        }
        
        public static string RkVPPFileFilter {
            get {
                return ResourceManager.GetString("RkVPPFileFilter", resourceCulture);
            }
        }
        
        public static string RkWarnNetworkError {
            get {
                return ResourceManager.GetString("RkWarnNetworkError", resourceCulture);
            }
        }
        
        public static string RkWarnQueueFull {
            get {
                return ResourceManager.GetString("RkWarnQueueFull", resourceCulture);
            }
        }
        
        public static string RkWarnUnknown {
            get {
                return ResourceManager.GetString("RkWarnUnknown", resourceCulture);
            }
        }
    }
}
