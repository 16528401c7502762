namespace Cognex.VisionProUI.Controls.Properties {
    public partial class Resources {
        
        public static string RkImageMaskTipPasteOK {
            get {
                return ResourceManager.GetString("RkImageMaskTipPasteOK", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipRedo {
            get {
                return ResourceManager.GetString("RkImageMaskTipRedo", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipSaveAs {
            get {
                return ResourceManager.GetString("RkImageMaskTipSaveAs", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipSaveImageMask {
            get {
                return ResourceManager.GetString("RkImageMaskTipSaveImageMask", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipShapeProperties {
            get {
                return ResourceManager.GetString("RkImageMaskTipShapeProperties", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipUndo {
            get {
                return ResourceManager.GetString("RkImageMaskTipUndo", resourceCulture);
            }
        }
        
        public static string RkImageMaskToolDropDownButtonCaption {
            get {
                return ResourceManager.GetString("RkImageMaskToolDropDownButtonCaption", resourceCulture);
            }
        }
        
        public static string RkImageMaskToolTip {
            get {
                return ResourceManager.GetString("RkImageMaskToolTip", resourceCulture);
            }
        }
        
        public static string RkImageMaskTransactionsCannotOverlap {
            get {
                return ResourceManager.GetString("RkImageMaskTransactionsCannotOverlap", resourceCulture);
            }
        }
        
        public static string RkImageSourceFrameRate {
            get {
                return ResourceManager.GetString("RkImageSourceFrameRate", resourceCulture);
            }
        }
        
        public static string RkImageTransferParamsGUI {
            get {
                return ResourceManager.GetString("RkImageTransferParamsGUI", resourceCulture);
            }
        }
        
        public static string RkIncreaseTouchDist {
            get {
                return ResourceManager.GetString("RkIncreaseTouchDist", resourceCulture);
            }
        }
        
        public static string RkIndicatorMaximum {
            get {
                return ResourceManager.GetString("RkIndicatorMaximum", resourceCulture);
            }
        }
        
        public static string RkInfoBoxExpandedInformation {
            get {
                return ResourceManager.GetString("RkInfoBoxExpandedInformation", resourceCulture);
            }
        }
        
        public static string RkInfoBoxExpandedInforTooltip {
            get {
                return ResourceManager.GetString("RkInfoBoxExpandedInforTooltip", resourceCulture);
            }
        }
        
        public static string RkInteractiveDOFDisableTip {
            get {
                return ResourceManager.GetString("RkInteractiveDOFDisableTip", resourceCulture);
            }
        }
        
        public static string RkInvalidDoubleTapZoomCycleLength {
            get {
                return ResourceManager.GetString("RkInvalidDoubleTapZoomCycleLength", resourceCulture);
            }
        }
        
        public static string RkInvalidDoubleTapZoomSensitivity {
            get {
                return ResourceManager.GetString("RkInvalidDoubleTapZoomSensitivity", resourceCulture);
            }
        }
        
        public static string RkInvalidFile {
            get {
                return ResourceManager.GetString("RkInvalidFile", resourceCulture);
            }
        }
        
        public static string RkInvalidSensitivity {
            get {
                return ResourceManager.GetString("RkInvalidSensitivity", resourceCulture);
            }
        }
        
        public static string RKInvalidZoneMessage {
            get {
                return ResourceManager.GetString("RKInvalidZoneMessage", resourceCulture);
            }
        }
        
        public static string RKInvalidZoneTitle {
            get {
                return ResourceManager.GetString("RKInvalidZoneTitle", resourceCulture);
            }
        }
        
        public static string RkIPAddressGigEGUI {
            get {
                return ResourceManager.GetString("RkIPAddressGigEGUI", resourceCulture);
            }
        }
        
        public static string RkiPanel01CogToolEditControlBase {
            get {
                return ResourceManager.GetString("RkiPanel01CogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RkiPanel0CogToolEditControlBase {
            get {
                return ResourceManager.GetString("RkiPanel0CogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RkiPanel1CogToolEditControlBase {
            get {
                return ResourceManager.GetString("RkiPanel1CogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RkiPanel2CogToolEditControlBase {
            get {
                return ResourceManager.GetString("RkiPanel2CogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RkiPanel31CogToolEditControlBase {
            get {
                return ResourceManager.GetString("RkiPanel31CogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RkiPanel3CogToolEditControlBase {
            get {
                return ResourceManager.GetString("RkiPanel3CogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RkiPanelCogToolEditControlBase {
            get {
                return ResourceManager.GetString("RkiPanelCogToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RkLabelChannelCount {
            get {
                return ResourceManager.GetString("RkLabelChannelCount", resourceCulture);
            }
        }
        
        public static string RkLabelChannelCountGUI {
            get {
                return ResourceManager.GetString("RkLabelChannelCountGUI", resourceCulture);
            }
        }
        
        public static string RkLabelPCELabelGUI {
            get {
                return ResourceManager.GetString("RkLabelPCELabelGUI", resourceCulture);
            }
        }
        
        public static string RkLabelSerialNumber {
            get {
                return ResourceManager.GetString("RkLabelSerialNumber", resourceCulture);
            }
        }
        
        public static string RkLabelSerialNumberGUI {
            get {
                return ResourceManager.GetString("RkLabelSerialNumberGUI", resourceCulture);
            }
        }
        
        public static string RkLaserModeLbl {
            get {
                return ResourceManager.GetString("RkLaserModeLbl", resourceCulture);
            }
        }
        
        public static string RkLaserModeTip {
            get {
                return ResourceManager.GetString("RkLaserModeTip", resourceCulture);
            }
        }
        
        public static string RkLaserToLensCaption {
            get {
                return ResourceManager.GetString("RkLaserToLensCaption", resourceCulture);
            }
        }
        
        public static string RkLaserWarningLbl {
            get {
                return ResourceManager.GetString("RkLaserWarningLbl", resourceCulture);
            }
        }
        
        public static string RkLatencyLevelGUI {
            get {
                return ResourceManager.GetString("RkLatencyLevelGUI", resourceCulture);
            }
        }
        
        public static string RkLatencyLevelTip {
            get {
                return ResourceManager.GetString("RkLatencyLevelTip", resourceCulture);
            }
        }
        
        public static string RkLaunchAcqWizardBtn {
            get {
                return ResourceManager.GetString("RkLaunchAcqWizardBtn", resourceCulture);
            }
        }
        
        public static string RkLaunchAcqWizardTip {
            get {
                return ResourceManager.GetString("RkLaunchAcqWizardTip", resourceCulture);
            }
        }
        
        public static string RkLblBrightness {
            get {
                return ResourceManager.GetString("RkLblBrightness", resourceCulture);
            }
        }
        
        public static string RklblBrightnessGUI {
            get {
                return ResourceManager.GetString("RklblBrightnessGUI", resourceCulture);
            }
        }
        
        public static string RkLblCameraPort {
            get {
                return ResourceManager.GetString("RkLblCameraPort", resourceCulture);
            }
        }
        
        public static string RklblCameraPortGUI {
            get {
                return ResourceManager.GetString("RklblCameraPortGUI", resourceCulture);
            }
        }
        
        public static string RkLblChannelCount {
            get {
                return ResourceManager.GetString("RkLblChannelCount", resourceCulture);
            }
        }
        
        public static string RkLblCogLinkCamera {
            get {
                return ResourceManager.GetString("RkLblCogLinkCamera", resourceCulture);
            }
        }
        
        public static string RklblCogLinkCameraGUI {
            get {
                return ResourceManager.GetString("RklblCogLinkCameraGUI", resourceCulture);
            }
        }
        
        public static string RkLblCogLinkCameraVideoFormat {
            get {
                return ResourceManager.GetString("RkLblCogLinkCameraVideoFormat", resourceCulture);
            }
        }
        
        public static string RklblCogLinkCameraVideoFormatGUI {
            get {
                return ResourceManager.GetString("RklblCogLinkCameraVideoFormatGUI", resourceCulture);
            }
        }
        
        public static string RkLblContrast {
            get {
                return ResourceManager.GetString("RkLblContrast", resourceCulture);
            }
        }
        
        public static string RklblContrastGUI {
            get {
                return ResourceManager.GetString("RklblContrastGUI", resourceCulture);
            }
        }
        
        public static string RkLblDelay {
            get {
                return ResourceManager.GetString("RkLblDelay", resourceCulture);
            }
        }
        
        public static string RklblDelayGUI {
            get {
                return ResourceManager.GetString("RklblDelayGUI", resourceCulture);
            }
        }
        
        public static string RkLblEncoderCount {
            get {
                return ResourceManager.GetString("RkLblEncoderCount", resourceCulture);
            }
        }
        
        public static string RkLblEncoderCounter {
            get {
                return ResourceManager.GetString("RkLblEncoderCounter", resourceCulture);
            }
        }
        
        public static string RklblEncoderCounterGUI {
            get {
                return ResourceManager.GetString("RklblEncoderCounterGUI", resourceCulture);
            }
        }
        
        public static string RkLblEncoderOffset {
            get {
                return ResourceManager.GetString("RkLblEncoderOffset", resourceCulture);
            }
        }
        
        public static string RklblEncoderOffsetGUI {
            get {
                return ResourceManager.GetString("RklblEncoderOffsetGUI", resourceCulture);
            }
        }
        
        public static string RkLblEncoderPort {
            get {
                return ResourceManager.GetString("RkLblEncoderPort", resourceCulture);
            }
        }
        
        public static string RklblEncoderPortGUI {
            get {
                return ResourceManager.GetString("RklblEncoderPortGUI", resourceCulture);
            }
        }
        
        public static string RklblEncoderResolutionGUI {
            get {
                return ResourceManager.GetString("RklblEncoderResolutionGUI", resourceCulture);
            }
        }
        
        public static string RkLblExposure {
            get {
                return ResourceManager.GetString("RkLblExposure", resourceCulture);
            }
        }
        
        public static string RklblExposureGUI {
            get {
                return ResourceManager.GetString("RklblExposureGUI", resourceCulture);
            }
        }
        
        public static string RklblFrameGrabbers {
            get {
                return ResourceManager.GetString("RklblFrameGrabbers", resourceCulture);
            }
        }
        
        public static string RklblFrameGrabbersGUI {
            get {
                return ResourceManager.GetString("RklblFrameGrabbersGUI", resourceCulture);
            }
        }
        
        public static string RklblGenTLFeature {
            get {
                return ResourceManager.GetString("RklblGenTLFeature", resourceCulture);
            }
        }
        
        public static string RklblGenTLName {
            get {
                return ResourceManager.GetString("RklblGenTLName", resourceCulture);
            }
        }
        
        public static string RklblGenTLNumberOfBuffersGUI {
            get {
                return ResourceManager.GetString("RklblGenTLNumberOfBuffersGUI", resourceCulture);
            }
        }
        
        public static string RklblGenTLReducedLatency {
            get {
                return ResourceManager.GetString("RklblGenTLReducedLatency", resourceCulture);
            }
        }
        
        public static string RklblGenTLSerial {
            get {
                return ResourceManager.GetString("RklblGenTLSerial", resourceCulture);
            }
        }
        
        public static string RklblGenTLTransport {
            get {
                return ResourceManager.GetString("RklblGenTLTransport", resourceCulture);
            }
        }
        
        public static string RklblGenTLValue {
            get {
                return ResourceManager.GetString("RklblGenTLValue", resourceCulture);
            }
        }
        
        public static string RklblGigEReducedLatency {
            get {
                return ResourceManager.GetString("RklblGigEReducedLatency", resourceCulture);
            }
        }
        
        public static string RklblHIPUnitsGUI {
            get {
                return ResourceManager.GetString("RklblHIPUnitsGUI", resourceCulture);
            }
        }
        
        public static string RkLblMasterClockFrequency {
            get {
                return ResourceManager.GetString("RkLblMasterClockFrequency", resourceCulture);
            }
        }
        
        public static string RklblMasterClockFrequencyGUI {
            get {
                return ResourceManager.GetString("RklblMasterClockFrequencyGUI", resourceCulture);
            }
        }
        
        public static string RklblOutputPixFormatGUI {
            get {
                return ResourceManager.GetString("RklblOutputPixFormatGUI", resourceCulture);
            }
        }
        
        public static string RklblPCELabel {
            get {
                return ResourceManager.GetString("RklblPCELabel", resourceCulture);
            }
        }
        
        public static string RkLblPulseDuration {
            get {
                return ResourceManager.GetString("RkLblPulseDuration", resourceCulture);
            }
        }
        
        public static string RklblPulseDurationGUI {
            get {
                return ResourceManager.GetString("RklblPulseDurationGUI", resourceCulture);
            }
        }
        
        public static string RkLblRegionHeight {
            get {
                return ResourceManager.GetString("RkLblRegionHeight", resourceCulture);
            }
        }
        
        public static string RklblRegionHeightGUI {
            get {
                return ResourceManager.GetString("RklblRegionHeightGUI", resourceCulture);
            }
        }
        
        public static string RkLblRegionOriginX {
            get {
                return ResourceManager.GetString("RkLblRegionOriginX", resourceCulture);
            }
        }
        
        public static string RklblRegionOriginXGUI {
            get {
                return ResourceManager.GetString("RklblRegionOriginXGUI", resourceCulture);
            }
        }
        
        public static string RkLblRegionOriginY {
            get {
                return ResourceManager.GetString("RkLblRegionOriginY", resourceCulture);
            }
        }
        
        public static string RklblRegionOriginYGUI {
            get {
                return ResourceManager.GetString("RklblRegionOriginYGUI", resourceCulture);
            }
        }
        
        public static string RkLblRegionWidth {
            get {
                return ResourceManager.GetString("RkLblRegionWidth", resourceCulture);
            }
        }
        
        public static string RklblRegionWidthGUI {
            get {
                return ResourceManager.GetString("RklblRegionWidthGUI", resourceCulture);
            }
        }
        
        public static string RklblROIModeGUI {
            get {
                return ResourceManager.GetString("RklblROIModeGUI", resourceCulture);
            }
        }
        
        public static string RkLblSerialNumber {
            get {
                return ResourceManager.GetString("RkLblSerialNumber", resourceCulture);
            }
        }
        
        public static string RklblStartOnCountGUI {
            get {
                return ResourceManager.GetString("RklblStartOnCountGUI", resourceCulture);
            }
        }
        
        public static string RkLblStep16ths {
            get {
                return ResourceManager.GetString("RkLblStep16ths", resourceCulture);
            }
        }
        
        public static string RklblStep16thsGUI {
            get {
                return ResourceManager.GetString("RklblStep16thsGUI", resourceCulture);
            }
        }
        
        public static string RklblStepsGUI {
            get {
                return ResourceManager.GetString("RklblStepsGUI", resourceCulture);
            }
        }
        
        public static string RkLblSubSamplingSampleX {
            get {
                return ResourceManager.GetString("RkLblSubSamplingSampleX", resourceCulture);
            }
        }
        
        public static string RklblSubSamplingSampleXGUI {
            get {
                return ResourceManager.GetString("RklblSubSamplingSampleXGUI", resourceCulture);
            }
        }
        
        public static string RkLblSubSamplingSampleY {
            get {
                return ResourceManager.GetString("RkLblSubSamplingSampleY", resourceCulture);
            }
        }
        
        public static string RklblSubSamplingSampleYGUI {
            get {
                return ResourceManager.GetString("RklblSubSamplingSampleYGUI", resourceCulture);
            }
        }
        
        public static string RkLblSyncModel {
            get {
                return ResourceManager.GetString("RkLblSyncModel", resourceCulture);
            }
        }
        
        public static string RklblSyncModelGUI {
            get {
                return ResourceManager.GetString("RklblSyncModelGUI", resourceCulture);
            }
        }
        
        public static string RkLblTriggerDelay {
            get {
                return ResourceManager.GetString("RkLblTriggerDelay", resourceCulture);
            }
        }
        
        public static string RklblTriggerDelayGUI {
            get {
                return ResourceManager.GetString("RklblTriggerDelayGUI", resourceCulture);
            }
        }
        
        public static string RkLblTriggerMinimumPeriod {
            get {
                return ResourceManager.GetString("RkLblTriggerMinimumPeriod", resourceCulture);
            }
        }
        
        public static string RklblTriggerMinimumPeriodGUI {
            get {
                return ResourceManager.GetString("RklblTriggerMinimumPeriodGUI", resourceCulture);
            }
        }
        
        public static string RkLblTriggerMinWidth {
            get {
                return ResourceManager.GetString("RkLblTriggerMinWidth", resourceCulture);
            }
        }
        
        public static string RklblTriggerMinWidthGUI {
            get {
                return ResourceManager.GetString("RklblTriggerMinWidthGUI", resourceCulture);
            }
        }
        
        public static string RkLblTriggerSettlingTime {
            get {
                return ResourceManager.GetString("RkLblTriggerSettlingTime", resourceCulture);
            }
        }
        
        public static string RklblTriggerSettlingTimeGUI {
            get {
                return ResourceManager.GetString("RklblTriggerSettlingTimeGUI", resourceCulture);
            }
        }
        
        public static string RklblTriggerSignalGUI {
            get {
                return ResourceManager.GetString("RklblTriggerSignalGUI", resourceCulture);
            }
        }
        
        public static string RklblUGainGUI {
            get {
                return ResourceManager.GetString("RklblUGainGUI", resourceCulture);
            }
        }
        
        public static string RklblUnit {
            get {
                return ResourceManager.GetString("RklblUnit", resourceCulture);
            }
        }
        
        public static string RkLblUpdateInterval {
            get {
                return ResourceManager.GetString("RkLblUpdateInterval", resourceCulture);
            }
        }
        
        public static string RklblUpdateIntervalGUI {
            get {
                return ResourceManager.GetString("RklblUpdateIntervalGUI", resourceCulture);
            }
        }
        
        public static string RklblVGainGUI {
            get {
                return ResourceManager.GetString("RklblVGainGUI", resourceCulture);
            }
        }
        
        public static string RkLblVideoFormats {
            get {
                return ResourceManager.GetString("RkLblVideoFormats", resourceCulture);
            }
        }
        
        public static string RklblVideoFormatsGUI {
            get {
                return ResourceManager.GetString("RklblVideoFormatsGUI", resourceCulture);
            }
        }
        
        public static string RkLeftBoundTip {
            get {
                return ResourceManager.GetString("RkLeftBoundTip", resourceCulture);
            }
        }
        
        public static string RkLeftMarginLabel {
            get {
                return ResourceManager.GetString("RkLeftMarginLabel", resourceCulture);
            }
        }
        
        public static string RkLengthUnitMillimeter {
            get {
                return ResourceManager.GetString("RkLengthUnitMillimeter", resourceCulture);
            }
        }
        
        public static string RkLensToLaserCaption {
            get {
                return ResourceManager.GetString("RkLensToLaserCaption", resourceCulture);
            }
        }
        
        public static string RkLineFindingModeLbl {
            get {
                return ResourceManager.GetString("RkLineFindingModeLbl", resourceCulture);
            }
        }
        
        public static string RkLineFindingModeTip {
            get {
                return ResourceManager.GetString("RkLineFindingModeTip", resourceCulture);
            }
        }
        
        public static string RKLineFrequencyLbl {
            get {
                return ResourceManager.GetString("RKLineFrequencyLbl", resourceCulture);
            }
        }
        
        public static string RKLineFrequencyTip {
            get {
                return ResourceManager.GetString("RKLineFrequencyTip", resourceCulture);
            }
        }
        
        public static string RkLineScanTab {
            get {
                return ResourceManager.GetString("RkLineScanTab", resourceCulture);
            }
        }
        
        public static string RkLineSegment {
            get {
                return ResourceManager.GetString("RkLineSegment", resourceCulture);
            }
        }
        
        public static string RkLinkZonesLbl {
            get {
                return ResourceManager.GetString("RkLinkZonesLbl", resourceCulture);
            }
        }
        
        public static string RkLinkZonesTip {
            get {
                return ResourceManager.GetString("RkLinkZonesTip", resourceCulture);
            }
        }
        
        public static string RkLoadAcqFifoTool {
            get {
                return ResourceManager.GetString("RkLoadAcqFifoTool", resourceCulture);
            }
        }
        
        public static string RkLoadedSuccessfully {
            get {
                return ResourceManager.GetString("RkLoadedSuccessfully", resourceCulture);
            }
        }
        
        public static string RkLoadFailed {
            get {
                return ResourceManager.GetString("RkLoadFailed", resourceCulture);
            }
        }
        
        public static string RKLookupTableTab {
            get {
                return ResourceManager.GetString("RKLookupTableTab", resourceCulture);
            }
        }
        
        public static string RkMAcqFifo {
            get {
                return ResourceManager.GetString("RkMAcqFifo", resourceCulture);
            }
        }
        
        public static string RkMaintainImageRegion {
            get {
                return ResourceManager.GetString("RkMaintainImageRegion", resourceCulture);
            }
        }
        
        public static string RkMaxCmbItem {
            get {
                return ResourceManager.GetString("RkMaxCmbItem", resourceCulture);
            }
        }
        
        public static string RkMaxLineFreqLbl {
            get {
                return ResourceManager.GetString("RkMaxLineFreqLbl", resourceCulture);
            }
        }
        
        public static string RkMaxLineFreqTip {
            get {
                return ResourceManager.GetString("RkMaxLineFreqTip", resourceCulture);
            }
        }
        
        public static string RkMaxLineFreqUnit {
            get {
                return ResourceManager.GetString("RkMaxLineFreqUnit", resourceCulture);
            }
        }
        
        public static string RkMenu_ClickCogPopupMenu {
            get {
                return ResourceManager.GetString("RkMenu_ClickCogPopupMenu", resourceCulture);
            }
        }
        
        public static string RkMenuBounds {
            get {
                return ResourceManager.GetString("RkMenuBounds", resourceCulture);
            }
        }
        
        public static string RkMidX {
            get {
                return ResourceManager.GetString("RkMidX", resourceCulture);
            }
        }
        
        public static string RkMidY {
            get {
                return ResourceManager.GetString("RkMidY", resourceCulture);
            }
        }
        
        public static string RkMillisecondsToolEditControlBase {
            get {
                return ResourceManager.GetString("RkMillisecondsToolEditControlBase", resourceCulture);
            }
        }
        
        public static string RkMiscTab {
            get {
                return ResourceManager.GetString("RkMiscTab", resourceCulture);
            }
        }
        
        public static string RkMnuAppendEllipticalArc {
            get {
                return ResourceManager.GetString("RkMnuAppendEllipticalArc", resourceCulture);
            }
        }
        
        public static string RkMnuAppendLineSegment {
            get {
                return ResourceManager.GetString("RkMnuAppendLineSegment", resourceCulture);
            }
        }
        
        public static string RkMnuInsertEllipticalArc {
            get {
                return ResourceManager.GetString("RkMnuInsertEllipticalArc", resourceCulture);
            }
        }
        
        public static string RkMnuInsertLineSegment {
            get {
                return ResourceManager.GetString("RkMnuInsertLineSegment", resourceCulture);
            }
        }
        
        public static string RkModelGigEGUI {
            get {
                return ResourceManager.GetString("RkModelGigEGUI", resourceCulture);
            }
        }
        
        public static string RkMotionInputLbl {
            get {
                return ResourceManager.GetString("RkMotionInputLbl", resourceCulture);
            }
        }
        
        public static string RkMotionInputTip {
            get {
                return ResourceManager.GetString("RkMotionInputTip", resourceCulture);
            }
        }
        
        public static string RkMotionSpeedLbl {
            get {
                return ResourceManager.GetString("RkMotionSpeedLbl", resourceCulture);
            }
        }
        
        public static string RkMotionSpeedTip {
            get {
                return ResourceManager.GetString("RkMotionSpeedTip", resourceCulture);
            }
        }
        
        public static string RkmTipTextCogElectricProvider {
            get {
                return ResourceManager.GetString("RkmTipTextCogElectricProvider", resourceCulture);
            }
        }
        
        public static string RkNeedTwoColorsException {
            get {
                return ResourceManager.GetString("RkNeedTwoColorsException", resourceCulture);
            }
        }
        
        public static string RkNextNavigationBtn {
            get {
                return ResourceManager.GetString("RkNextNavigationBtn", resourceCulture);
            }
        }
        
        public static string RkNextNavigationTip {
            get {
                return ResourceManager.GetString("RkNextNavigationTip", resourceCulture);
            }
        }
        
        public static string RkNoCameraLink {
            get {
                return ResourceManager.GetString("RkNoCameraLink", resourceCulture);
            }
        }
        
        public static string RkNodeNotFound {
            get {
                return ResourceManager.GetString("RkNodeNotFound", resourceCulture);
            }
        }
        
        public static string RkNodeNumberLabelGUI {
            get {
                return ResourceManager.GetString("RkNodeNumberLabelGUI", resourceCulture);
            }
        }
        
        public static string RkNoFrameGrabber1 {
            get {
                return ResourceManager.GetString("RkNoFrameGrabber1", resourceCulture);
            }
        }
        
        public static string RkNoFrameGrabber2 {
            get {
                return ResourceManager.GetString("RkNoFrameGrabber2", resourceCulture);
            }
        }
        
        public static string RkNoFrameGrabberWithPCE {
            get {
                return ResourceManager.GetString("RkNoFrameGrabberWithPCE", resourceCulture);
            }
        }
        
        public static string RkNoImageException {
            get {
                return ResourceManager.GetString("RkNoImageException", resourceCulture);
            }
        }
        
        public static string RkNotAccessFromView {
            get {
                return ResourceManager.GetString("RkNotAccessFromView", resourceCulture);
            }
        }
        
        public static string RkNotAvailableGigEGUI {
            get {
                return ResourceManager.GetString("RkNotAvailableGigEGUI", resourceCulture);
            }
        }
        
        public static string RkNotContain {
            get {
                return ResourceManager.GetString("RkNotContain", resourceCulture);
            }
        }
        
        public static string RkNotCreateIdbFifo {
            get {
                return ResourceManager.GetString("RkNotCreateIdbFifo", resourceCulture);
            }
        }
        
        public static string RkNotHaveAncestor {
            get {
                return ResourceManager.GetString("RkNotHaveAncestor", resourceCulture);
            }
        }
        
        public static string RkNoToolAttached {
            get {
                return ResourceManager.GetString("RkNoToolAttached", resourceCulture);
            }
        }
        
        public static string RkNotSetNewIdbFileName {
            get {
                return ResourceManager.GetString("RkNotSetNewIdbFileName", resourceCulture);
            }
        }
        
        public static string RkNullImage {
            get {
                return ResourceManager.GetString("RkNullImage", resourceCulture);
            }
        }
        
        public static string RkNumBrightness {
            get {
                return ResourceManager.GetString("RkNumBrightness", resourceCulture);
            }
        }
        
        public static string RkNumContrast {
            get {
                return ResourceManager.GetString("RkNumContrast", resourceCulture);
            }
        }
        
        public static string RkNumEncoderOffset {
            get {
                return ResourceManager.GetString("RkNumEncoderOffset", resourceCulture);
            }
        }
        
        public static string RkNumEncoderUpdateInterval {
            get {
                return ResourceManager.GetString("RkNumEncoderUpdateInterval", resourceCulture);
            }
        }
        
        public static string RkNumEncoderUpdateIntervalSetupToolTip {
            get {
                return ResourceManager.GetString("RkNumEncoderUpdateIntervalSetupToolTip", resourceCulture);
            }
        }
        
        public static string RkNumExposure {
            get {
                return ResourceManager.GetString("RkNumExposure", resourceCulture);
            }
        }
        
        public static string RkNumHardwareBuffers {
            get {
                return ResourceManager.GetString("RkNumHardwareBuffers", resourceCulture);
            }
        }
        
        public static string RkNumMasterClockFrequency {
            get {
                return ResourceManager.GetString("RkNumMasterClockFrequency", resourceCulture);
            }
        }
        
        public static string RkNumRegionX {
            get {
                return ResourceManager.GetString("RkNumRegionX", resourceCulture);
            }
        }
        
        public static string RkNumRegionY {
            get {
                return ResourceManager.GetString("RkNumRegionY", resourceCulture);
            }
        }
        
        public static string RkNumStartAcqOnEncoderCount {
            get {
                return ResourceManager.GetString("RkNumStartAcqOnEncoderCount", resourceCulture);
            }
        }
        
        public static string RkNumStep16hs {
            get {
                return ResourceManager.GetString("RkNumStep16hs", resourceCulture);
            }
        }
        
        public static string RkNumStep16hsSetupToolTip {
            get {
                return ResourceManager.GetString("RkNumStep16hsSetupToolTip", resourceCulture);
            }
        }
        
        public static string RkNumSteps {
            get {
                return ResourceManager.GetString("RkNumSteps", resourceCulture);
            }
        }
        
        public static string RkNumStepsSetupToolTip {
            get {
                return ResourceManager.GetString("RkNumStepsSetupToolTip", resourceCulture);
            }
        }
        
        public static string RkNumStrobeDelay {
            get {
                return ResourceManager.GetString("RkNumStrobeDelay", resourceCulture);
            }
        }
        
        public static string RkNumStrobePulseDuration {
            get {
                return ResourceManager.GetString("RkNumStrobePulseDuration", resourceCulture);
            }
        }
        
        public static string RkNumTimeout {
            get {
                return ResourceManager.GetString("RkNumTimeout", resourceCulture);
            }
        }
        
        public static string RkNumTriggerDelay {
            get {
                return ResourceManager.GetString("RkNumTriggerDelay", resourceCulture);
            }
        }
        
        public static string RkNumTriggerMinPeriod {
            get {
                return ResourceManager.GetString("RkNumTriggerMinPeriod", resourceCulture);
            }
        }
        
        public static string RkNumTriggerMinWidth {
            get {
                return ResourceManager.GetString("RkNumTriggerMinWidth", resourceCulture);
            }
        }
        
        public static string RkNumTriggerSettlingTime {
            get {
                return ResourceManager.GetString("RkNumTriggerSettlingTime", resourceCulture);
            }
        }
        
        public static string RkNumUGain {
            get {
                return ResourceManager.GetString("RkNumUGain", resourceCulture);
            }
        }
        
        public static string RkNumVGain {
            get {
                return ResourceManager.GetString("RkNumVGain", resourceCulture);
            }
        }
        
        public static string RkObservedColor {
            get {
                return ResourceManager.GetString("RkObservedColor", resourceCulture);
            }
        }
        
        public static string RkObservedColorTip {
            get {
                return ResourceManager.GetString("RkObservedColorTip", resourceCulture);
            }
        }
        
        public static string RkOffCmbItem {
            get {
                return ResourceManager.GetString("RkOffCmbItem", resourceCulture);
            }
        }
        
        public static string RkOnCmbItem {
            get {
                return ResourceManager.GetString("RkOnCmbItem", resourceCulture);
            }
        }
        
        public static string RkOpeningPleaseWait {
            get {
                return ResourceManager.GetString("RkOpeningPleaseWait", resourceCulture);
            }
        }
        
        public static string RkOriginXLbl {
            get {
                return ResourceManager.GetString("RkOriginXLbl", resourceCulture);
            }
        }
        
        public static string RkOriginXTip {
            get {
                return ResourceManager.GetString("RkOriginXTip", resourceCulture);
            }
        }
        
        public static string RkPacketSizeGUI {
            get {
                return ResourceManager.GetString("RkPacketSizeGUI", resourceCulture);
            }
        }
        
        public static string RkPacketSizeTip {
            get {
                return ResourceManager.GetString("RkPacketSizeTip", resourceCulture);
            }
        }
        
        public static string RkPacketSizeUnitGUI {
            get {
                return ResourceManager.GetString("RkPacketSizeUnitGUI", resourceCulture);
            }
        }
        
        public static string RkPan {
            get {
                return ResourceManager.GetString("RkPan", resourceCulture);
            }
        }
        
        public static string RkPeakDetectionModeLbl {
            get {
                return ResourceManager.GetString("RkPeakDetectionModeLbl", resourceCulture);
            }
        }
        
        public static string RkPeakDetectionModeTip {
            get {
                return ResourceManager.GetString("RkPeakDetectionModeTip", resourceCulture);
            }
        }
        
        public static string RkPeakWidthLbl {
            get {
                return ResourceManager.GetString("RkPeakWidthLbl", resourceCulture);
            }
        }
    }
}
