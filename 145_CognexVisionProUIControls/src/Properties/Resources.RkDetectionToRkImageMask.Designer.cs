namespace Cognex.VisionProUI.Controls.Properties {
    public partial class Resources {
        
        public static string RkDetectionSensitivityTip {
            get {
                return ResourceManager.GetString("RkDetectionSensitivityTip", resourceCulture);
            }
        }
        
        public static string RkDirectionGroupBoxCaption {
            get {
                return ResourceManager.GetString("RkDirectionGroupBoxCaption", resourceCulture);
            }
        }
        
        public static string RkdisplayedNameCaptionCogFloatingPropertyBrowser {
            get {
                return ResourceManager.GetString("RkdisplayedNameCaptionCogFloatingPropertyBrowser", resourceCulture);
            }
        }
        
        public static string RkDisplayStatusBarMousePanelError {
            get {
                return ResourceManager.GetString("RkDisplayStatusBarMousePanelError", resourceCulture);
            }
        }
        
        public static string RkDisplayStatusBarPelPanel {
            get {
                return ResourceManager.GetString("RkDisplayStatusBarPelPanel", resourceCulture);
            }
        }
        
        public static string RkDisplayStatusBarPelPanel3D {
            get {
                return ResourceManager.GetString("RkDisplayStatusBarPelPanel3D", resourceCulture);
            }
        }
        
        public static string RkDisplayStatusBarTipDimensions {
            get {
                return ResourceManager.GetString("RkDisplayStatusBarTipDimensions", resourceCulture);
            }
        }
        
        public static string RkDisplayStatusBarTipDropDown {
            get {
                return ResourceManager.GetString("RkDisplayStatusBarTipDropDown", resourceCulture);
            }
        }
        
        public static string RkDisplayStatusBarTipMousePanel {
            get {
                return ResourceManager.GetString("RkDisplayStatusBarTipMousePanel", resourceCulture);
            }
        }
        
        public static string RkDisplayStatusBarTipPelPanel {
            get {
                return ResourceManager.GetString("RkDisplayStatusBarTipPelPanel", resourceCulture);
            }
        }
        
        public static string RkDisplayStatusBarTipZoomPanel {
            get {
                return ResourceManager.GetString("RkDisplayStatusBarTipZoomPanel", resourceCulture);
            }
        }
        
        public static string RkDisplayStatusBarValue {
            get {
                return ResourceManager.GetString("RkDisplayStatusBarValue", resourceCulture);
            }
        }
        
        public static string RkDisplayStatusBarZoomPanel {
            get {
                return ResourceManager.GetString("RkDisplayStatusBarZoomPanel", resourceCulture);
            }
        }
        
        public static string RkDisplayTitle {
            get {
                return ResourceManager.GetString("RkDisplayTitle", resourceCulture);
            }
        }
        
        public static string RkDisplayToolBarFitImage {
            get {
                return ResourceManager.GetString("RkDisplayToolBarFitImage", resourceCulture);
            }
        }
        
        public static string RkDisplayToolBarGrid {
            get {
                return ResourceManager.GetString("RkDisplayToolBarGrid", resourceCulture);
            }
        }
        
        public static string RkDisplayToolBarPan {
            get {
                return ResourceManager.GetString("RkDisplayToolBarPan", resourceCulture);
            }
        }
        
        public static string RkDisplayToolBarPointer {
            get {
                return ResourceManager.GetString("RkDisplayToolBarPointer", resourceCulture);
            }
        }
        
        public static string RkDisplayToolBarSubGrid {
            get {
                return ResourceManager.GetString("RkDisplayToolBarSubGrid", resourceCulture);
            }
        }
        
        public static string RkDisplayToolBarZoom100 {
            get {
                return ResourceManager.GetString("RkDisplayToolBarZoom100", resourceCulture);
            }
        }
        
        public static string RkDisplayToolBarZoomIn {
            get {
                return ResourceManager.GetString("RkDisplayToolBarZoomIn", resourceCulture);
            }
        }
        
        public static string RkDisplayToolBarZoomOut {
            get {
                return ResourceManager.GetString("RkDisplayToolBarZoomOut", resourceCulture);
            }
        }
        
        public static string RkDistancePerCycleLbl {
            get {
                return ResourceManager.GetString("RkDistancePerCycleLbl", resourceCulture);
            }
        }
        
        public static string RkDistancePerCycleTip {
            get {
                return ResourceManager.GetString("RkDistancePerCycleTip", resourceCulture);
            }
        }
        
        public static string RkEllipseFraction {
            get {
                return ResourceManager.GetString("RkEllipseFraction", resourceCulture);
            }
        }
        
        public static string RkEllipseRadiusX {
            get {
                return ResourceManager.GetString("RkEllipseRadiusX", resourceCulture);
            }
        }
        
        public static string RkEllipseRadiusY {
            get {
                return ResourceManager.GetString("RkEllipseRadiusY", resourceCulture);
            }
        }
        
        public static string RKEllipseTipRadiusX {
            get {
                return ResourceManager.GetString("RKEllipseTipRadiusX", resourceCulture);
            }
        }
        
        public static string RKEllipseTipRadiusY {
            get {
                return ResourceManager.GetString("RKEllipseTipRadiusY", resourceCulture);
            }
        }
        
        public static string RkEllipticalArc {
            get {
                return ResourceManager.GetString("RkEllipticalArc", resourceCulture);
            }
        }
        
        public static string RkEnableFieldCalibration {
            get {
                return ResourceManager.GetString("RkEnableFieldCalibration", resourceCulture);
            }
        }
        
        public static string RkEnableFieldCalibrationTip {
            get {
                return ResourceManager.GetString("RkEnableFieldCalibrationTip", resourceCulture);
            }
        }
        
        public static string RkEnableGraphicsLbl {
            get {
                return ResourceManager.GetString("RkEnableGraphicsLbl", resourceCulture);
            }
        }
        
        public static string RkEnableGraphicsTip {
            get {
                return ResourceManager.GetString("RkEnableGraphicsTip", resourceCulture);
            }
        }
        
        public static string RkEncoderCmbItem {
            get {
                return ResourceManager.GetString("RkEncoderCmbItem", resourceCulture);
            }
        }
        
        public static string RkEncoderCountLbl {
            get {
                return ResourceManager.GetString("RkEncoderCountLbl", resourceCulture);
            }
        }
        
        public static string RkEncoderDirectionLbl {
            get {
                return ResourceManager.GetString("RkEncoderDirectionLbl", resourceCulture);
            }
        }
        
        public static string RkEncoderDirectionTip {
            get {
                return ResourceManager.GetString("RkEncoderDirectionTip", resourceCulture);
            }
        }
        
        public static string RkEncoderGroupBoxCaption {
            get {
                return ResourceManager.GetString("RkEncoderGroupBoxCaption", resourceCulture);
            }
        }
        
        public static string RkEncoderlessCmbItem {
            get {
                return ResourceManager.GetString("RkEncoderlessCmbItem", resourceCulture);
            }
        }
        
        public static string RkEncoderResolutionLbl {
            get {
                return ResourceManager.GetString("RkEncoderResolutionLbl", resourceCulture);
            }
        }
        
        public static string RkEncoderSetupTabItm {
            get {
                return ResourceManager.GetString("RkEncoderSetupTabItm", resourceCulture);
            }
        }
        
        public static string RkEncoderSetupTabTip {
            get {
                return ResourceManager.GetString("RkEncoderSetupTabTip", resourceCulture);
            }
        }
        
        public static string RkEndClosed {
            get {
                return ResourceManager.GetString("RkEndClosed", resourceCulture);
            }
        }
        
        public static string RkEndConnected {
            get {
                return ResourceManager.GetString("RkEndConnected", resourceCulture);
            }
        }
        
        public static string RkEndX {
            get {
                return ResourceManager.GetString("RkEndX", resourceCulture);
            }
        }
        
        public static string RkEndY {
            get {
                return ResourceManager.GetString("RkEndY", resourceCulture);
            }
        }
        
        public static string RkEnterPassword {
            get {
                return ResourceManager.GetString("RkEnterPassword", resourceCulture);
            }
        }
        
        public static string RkEnterPasswordAgain {
            get {
                return ResourceManager.GetString("RkEnterPasswordAgain", resourceCulture);
            }
        }
        
        public static string RkErrorSaving {
            get {
                return ResourceManager.GetString("RkErrorSaving", resourceCulture);
            }
        }
        
        public static string RkErrorSavingColormap {
            get {
                return ResourceManager.GetString("RkErrorSavingColormap", resourceCulture);
            }
        }
        
        public static string RkErrorTune {
            get {
                return ResourceManager.GetString("RkErrorTune", resourceCulture);
            }
        }
        
        public static string RkExecuteGigEGUI {
            get {
                return ResourceManager.GetString("RkExecuteGigEGUI", resourceCulture);
            }
        }
        
        public static string RkExposureTimeLbl {
            get {
                return ResourceManager.GetString("RkExposureTimeLbl", resourceCulture);
            }
        }
        
        public static string RkExposureTimeUnit {
            get {
                return ResourceManager.GetString("RkExposureTimeUnit", resourceCulture);
            }
        }
        
        public static string RkFailedCreateSubject {
            get {
                return ResourceManager.GetString("RkFailedCreateSubject", resourceCulture);
            }
        }
        
        public static string RkFarthestCmbItem {
            get {
                return ResourceManager.GetString("RkFarthestCmbItem", resourceCulture);
            }
        }
        
        public static string RkFastCmbItem {
            get {
                return ResourceManager.GetString("RkFastCmbItem", resourceCulture);
            }
        }
        
        public static string RkFeatureAccessGigEGUI {
            get {
                return ResourceManager.GetString("RkFeatureAccessGigEGUI", resourceCulture);
            }
        }
        
        public static string RkFeatureGigEGUI {
            get {
                return ResourceManager.GetString("RkFeatureGigEGUI", resourceCulture);
            }
        }
        
        public static string RkFieldCalibrationDataFile {
            get {
                return ResourceManager.GetString("RkFieldCalibrationDataFile", resourceCulture);
            }
        }
        
        public static string RkFieldCalibrationDataFileTip {
            get {
                return ResourceManager.GetString("RkFieldCalibrationDataFileTip", resourceCulture);
            }
        }
        
        public static string RkFieldCalibrationParameters {
            get {
                return ResourceManager.GetString("RkFieldCalibrationParameters", resourceCulture);
            }
        }
        
        public static string RkFieldCalibrationParametersTip {
            get {
                return ResourceManager.GetString("RkFieldCalibrationParametersTip", resourceCulture);
            }
        }
        
        public static string RkfilterViewAllCogFloatingPropertyBrowser {
            get {
                return ResourceManager.GetString("RkfilterViewAllCogFloatingPropertyBrowser", resourceCulture);
            }
        }
        
        public static string RkfilterViewCaptionCogFloatingPropertyBrowser {
            get {
                return ResourceManager.GetString("RkfilterViewCaptionCogFloatingPropertyBrowser", resourceCulture);
            }
        }
        
        public static string RkfilterViewExpandCogFloatingPropertyBrowser {
            get {
                return ResourceManager.GetString("RkfilterViewExpandCogFloatingPropertyBrowser", resourceCulture);
            }
        }
        
        public static string RkfilterViewToolTipCogFloatingPropertyBrowser {
            get {
                return ResourceManager.GetString("RkfilterViewToolTipCogFloatingPropertyBrowser", resourceCulture);
            }
        }
        
        public static string RkfilterViewTypicalCogFloatingPropertyBrowser {
            get {
                return ResourceManager.GetString("RkfilterViewTypicalCogFloatingPropertyBrowser", resourceCulture);
            }
        }
        
        public static string RkFirmwareGigEGUI {
            get {
                return ResourceManager.GetString("RkFirmwareGigEGUI", resourceCulture);
            }
        }
        
        public static string RkFirstPixelLocationLbl {
            get {
                return ResourceManager.GetString("RkFirstPixelLocationLbl", resourceCulture);
            }
        }
        
        public static string RkFirstPixelLocationTip {
            get {
                return ResourceManager.GetString("RkFirstPixelLocationTip", resourceCulture);
            }
        }
        
        public static string RkFitCircle1013 {
            get {
                return ResourceManager.GetString("RkFitCircle1013", resourceCulture);
            }
        }
        
        public static string RkFitCircle1030 {
            get {
                return ResourceManager.GetString("RkFitCircle1030", resourceCulture);
            }
        }
        
        public static string RkFitCircle1057 {
            get {
                return ResourceManager.GetString("RkFitCircle1057", resourceCulture);
            }
        }
        
        public static string RkFitCircle1058 {
            get {
                return ResourceManager.GetString("RkFitCircle1058", resourceCulture);
            }
        }
        
        public static string RkFitCircle1059 {
            get {
                return ResourceManager.GetString("RkFitCircle1059", resourceCulture);
            }
        }
        
        public static string RkFitEllipse1015 {
            get {
                return ResourceManager.GetString("RkFitEllipse1015", resourceCulture);
            }
        }
        
        public static string RkFitEllipse1050 {
            get {
                return ResourceManager.GetString("RkFitEllipse1050", resourceCulture);
            }
        }
        
        public static string RkFitEllipse1057 {
            get {
                return ResourceManager.GetString("RkFitEllipse1057", resourceCulture);
            }
        }
        
        public static string RkFitEllipse1058 {
            get {
                return ResourceManager.GetString("RkFitEllipse1058", resourceCulture);
            }
        }
        
        public static string RkFitEllipse1059 {
            get {
                return ResourceManager.GetString("RkFitEllipse1059", resourceCulture);
            }
        }
        
        public static string RkFitImage {
            get {
                return ResourceManager.GetString("RkFitImage", resourceCulture);
            }
        }
        
        public static string RkFitImageAndGraphics {
            get {
                return ResourceManager.GetString("RkFitImageAndGraphics", resourceCulture);
            }
        }
        
        public static string RkFitLine1057 {
            get {
                return ResourceManager.GetString("RkFitLine1057", resourceCulture);
            }
        }
        
        public static string RkFitShape1003 {
            get {
                return ResourceManager.GetString("RkFitShape1003", resourceCulture);
            }
        }
        
        public static string RkFitShape1011 {
            get {
                return ResourceManager.GetString("RkFitShape1011", resourceCulture);
            }
        }
        
        public static string RkFitShape1016 {
            get {
                return ResourceManager.GetString("RkFitShape1016", resourceCulture);
            }
        }
        
        public static string RkFitShape1017 {
            get {
                return ResourceManager.GetString("RkFitShape1017", resourceCulture);
            }
        }
        
        public static string RkFitShape1018 {
            get {
                return ResourceManager.GetString("RkFitShape1018", resourceCulture);
            }
        }
        
        public static string RkFitShape1020 {
            get {
                return ResourceManager.GetString("RkFitShape1020", resourceCulture);
            }
        }
        
        public static string RkFitShape1022 {
            get {
                return ResourceManager.GetString("RkFitShape1022", resourceCulture);
            }
        }
        
        public static string RkFitShape1023 {
            get {
                return ResourceManager.GetString("RkFitShape1023", resourceCulture);
            }
        }
        
        public static string RkFitShape1024 {
            get {
                return ResourceManager.GetString("RkFitShape1024", resourceCulture);
            }
        }
        
        public static string RkFitShape1025 {
            get {
                return ResourceManager.GetString("RkFitShape1025", resourceCulture);
            }
        }
        
        public static string RkFitShape1026 {
            get {
                return ResourceManager.GetString("RkFitShape1026", resourceCulture);
            }
        }
        
        public static string RkFitShape1027 {
            get {
                return ResourceManager.GetString("RkFitShape1027", resourceCulture);
            }
        }
        
        public static string RkFitShape1028 {
            get {
                return ResourceManager.GetString("RkFitShape1028", resourceCulture);
            }
        }
        
        public static string RkFitShape1029 {
            get {
                return ResourceManager.GetString("RkFitShape1029", resourceCulture);
            }
        }
        
        public static string RkFitShape1031 {
            get {
                return ResourceManager.GetString("RkFitShape1031", resourceCulture);
            }
        }
        
        public static string RkFitShape1032 {
            get {
                return ResourceManager.GetString("RkFitShape1032", resourceCulture);
            }
        }
        
        public static string RkFitShape1034 {
            get {
                return ResourceManager.GetString("RkFitShape1034", resourceCulture);
            }
        }
        
        public static string RkFitShape1035 {
            get {
                return ResourceManager.GetString("RkFitShape1035", resourceCulture);
            }
        }
        
        public static string RkFitShape1036 {
            get {
                return ResourceManager.GetString("RkFitShape1036", resourceCulture);
            }
        }
        
        public static string RkFitShape1037 {
            get {
                return ResourceManager.GetString("RkFitShape1037", resourceCulture);
            }
        }
        
        public static string RkFitShape1038 {
            get {
                return ResourceManager.GetString("RkFitShape1038", resourceCulture);
            }
        }
        
        public static string RkFitShape1039 {
            get {
                return ResourceManager.GetString("RkFitShape1039", resourceCulture);
            }
        }
        
        public static string RkFitShape1040 {
            get {
                return ResourceManager.GetString("RkFitShape1040", resourceCulture);
            }
        }
        
        public static string RkFitShape1041 {
            get {
                return ResourceManager.GetString("RkFitShape1041", resourceCulture);
            }
        }
        
        public static string RkFitShape1042 {
            get {
                return ResourceManager.GetString("RkFitShape1042", resourceCulture);
            }
        }
        
        public static string RkFitShape1043 {
            get {
                return ResourceManager.GetString("RkFitShape1043", resourceCulture);
            }
        }
        
        public static string RkFitShape1046 {
            get {
                return ResourceManager.GetString("RkFitShape1046", resourceCulture);
            }
        }
        
        public static string RkFitShape1047 {
            get {
                return ResourceManager.GetString("RkFitShape1047", resourceCulture);
            }
        }
        
        public static string RkFitShape1048 {
            get {
                return ResourceManager.GetString("RkFitShape1048", resourceCulture);
            }
        }
        
        public static string RkFitShape1101 {
            get {
                return ResourceManager.GetString("RkFitShape1101", resourceCulture);
            }
        }
        
        public static string RkFitShape1102 {
            get {
                return ResourceManager.GetString("RkFitShape1102", resourceCulture);
            }
        }
        
        public static string RkFlagNone {
            get {
                return ResourceManager.GetString("RkFlagNone", resourceCulture);
            }
        }
        
        public static string RkFlagNone_Short {
            get {
                return ResourceManager.GetString("RkFlagNone_Short", resourceCulture);
            }
        }
        
        public static string RkFloatResultNotImpl {
            get {
                return ResourceManager.GetString("RkFloatResultNotImpl", resourceCulture);
            }
        }
        
        public static string RkFlushFifo {
            get {
                return ResourceManager.GetString("RkFlushFifo", resourceCulture);
            }
        }
        
        public static string RkFps {
            get {
                return ResourceManager.GetString("RkFps", resourceCulture);
            }
        }
        
        public static string RKGhostFifoInWizard {
            get {
                return ResourceManager.GetString("RKGhostFifoInWizard", resourceCulture);
            }
        }
        
        public static string RkGigECustomProperties {
            get {
                return ResourceManager.GetString("RkGigECustomProperties", resourceCulture);
            }
        }
        
        public static string RkGreyTuneTip {
            get {
                return ResourceManager.GetString("RkGreyTuneTip", resourceCulture);
            }
        }
        
        public static string RkGridFeatureColumnHeader {
            get {
                return ResourceManager.GetString("RkGridFeatureColumnHeader", resourceCulture);
            }
        }
        
        public static string RkGridValueColumnHeader {
            get {
                return ResourceManager.GetString("RkGridValueColumnHeader", resourceCulture);
            }
        }
        
        public static string RkGrpCamerCalibrationEnabled {
            get {
                return ResourceManager.GetString("RkGrpCamerCalibrationEnabled", resourceCulture);
            }
        }
        
        public static string RkgrpCamerCalibrationEnabledGUI {
            get {
                return ResourceManager.GetString("RkgrpCamerCalibrationEnabledGUI", resourceCulture);
            }
        }
        
        public static string RkgrpEncoderCounterGUI {
            get {
                return ResourceManager.GetString("RkgrpEncoderCounterGUI", resourceCulture);
            }
        }
        
        public static string RkgrpEncoderSettingsGUI {
            get {
                return ResourceManager.GetString("RkgrpEncoderSettingsGUI", resourceCulture);
            }
        }
        
        public static string RkgrpGenTLFeatures {
            get {
                return ResourceManager.GetString("RkgrpGenTLFeatures", resourceCulture);
            }
        }
        
        public static string RkgrpGenTLInfo {
            get {
                return ResourceManager.GetString("RkgrpGenTLInfo", resourceCulture);
            }
        }
        
        public static string RkgrpGenTLTransferSettingsGUI {
            get {
                return ResourceManager.GetString("RkgrpGenTLTransferSettingsGUI", resourceCulture);
            }
        }
        
        public static string RkgrpImageBufferGUI {
            get {
                return ResourceManager.GetString("RkgrpImageBufferGUI", resourceCulture);
            }
        }
        
        public static string RkGrpOffsetClamp {
            get {
                return ResourceManager.GetString("RkGrpOffsetClamp", resourceCulture);
            }
        }
        
        public static string RkgrpOffsetClampGUI {
            get {
                return ResourceManager.GetString("RkgrpOffsetClampGUI", resourceCulture);
            }
        }
        
        public static string RkGrpReadoutDirection {
            get {
                return ResourceManager.GetString("RkGrpReadoutDirection", resourceCulture);
            }
        }
        
        public static string RkgrpReadoutDirectionGUI {
            get {
                return ResourceManager.GetString("RkgrpReadoutDirectionGUI", resourceCulture);
            }
        }
        
        public static string RkgrpRegionGUI {
            get {
                return ResourceManager.GetString("RkgrpRegionGUI", resourceCulture);
            }
        }
        
        public static string RkgrpStepsPerLineGUI {
            get {
                return ResourceManager.GetString("RkgrpStepsPerLineGUI", resourceCulture);
            }
        }
        
        public static string RkGrpSubSampling {
            get {
                return ResourceManager.GetString("RkGrpSubSampling", resourceCulture);
            }
        }
        
        public static string RkgrpSubSamplingGUI {
            get {
                return ResourceManager.GetString("RkgrpSubSamplingGUI", resourceCulture);
            }
        }
        
        public static string RkgrpTriggerModeGUI {
            get {
                return ResourceManager.GetString("RkgrpTriggerModeGUI", resourceCulture);
            }
        }
        
        public static string RkHelpCheckInternet {
            get {
                return ResourceManager.GetString("RkHelpCheckInternet", resourceCulture);
            }
        }
        
        public static string RkHelpFile {
            get {
                return ResourceManager.GetString("RkHelpFile", resourceCulture);
            }
        }
        
        public static string RkHelpUnableToOpen {
            get {
                return ResourceManager.GetString("RkHelpUnableToOpen", resourceCulture);
            }
        }
        
        public static string RkHighDynamicRangeLbl {
            get {
                return ResourceManager.GetString("RkHighDynamicRangeLbl", resourceCulture);
            }
        }
        
        public static string RkHighDynamicRangeTip {
            get {
                return ResourceManager.GetString("RkHighDynamicRangeTip", resourceCulture);
            }
        }
        
        public static string RkImageGroupBoxCaption {
            get {
                return ResourceManager.GetString("RkImageGroupBoxCaption", resourceCulture);
            }
        }
        
        public static string RkImageMaskAffineRectangleSelect {
            get {
                return ResourceManager.GetString("RkImageMaskAffineRectangleSelect", resourceCulture);
            }
        }
        
        public static string RkImageMaskAllFiles {
            get {
                return ResourceManager.GetString("RkImageMaskAllFiles", resourceCulture);
            }
        }
        
        public static string RkImageMaskApply {
            get {
                return ResourceManager.GetString("RkImageMaskApply", resourceCulture);
            }
        }
        
        public static string RkImageMaskBitmapFiles {
            get {
                return ResourceManager.GetString("RkImageMaskBitmapFiles", resourceCulture);
            }
        }
        
        public static string RkImageMaskBrush {
            get {
                return ResourceManager.GetString("RkImageMaskBrush", resourceCulture);
            }
        }
        
        public static string RkImageMaskBrushColor {
            get {
                return ResourceManager.GetString("RkImageMaskBrushColor", resourceCulture);
            }
        }
        
        public static string RkImageMaskBrushSize {
            get {
                return ResourceManager.GetString("RkImageMaskBrushSize", resourceCulture);
            }
        }
        
        public static string RkImageMaskCannotEnableDisplayNull {
            get {
                return ResourceManager.GetString("RkImageMaskCannotEnableDisplayNull", resourceCulture);
            }
        }
        
        public static string RkImageMaskCarePixel {
            get {
                return ResourceManager.GetString("RkImageMaskCarePixel", resourceCulture);
            }
        }
        
        public static string RkImageMaskCogToolPaletteButtonCannotBeCheckOnClick {
            get {
                return ResourceManager.GetString("RkImageMaskCogToolPaletteButtonCannotBeCheckOnClick", resourceCulture);
            }
        }
        
        public static string RkImageMaskCommandInvokerNotInitialized {
            get {
                return ResourceManager.GetString("RkImageMaskCommandInvokerNotInitialized", resourceCulture);
            }
        }
        
        public static string RkImageMaskDisplayFrozenError {
            get {
                return ResourceManager.GetString("RkImageMaskDisplayFrozenError", resourceCulture);
            }
        }
        
        public static string RkImageMaskDontCarePixel {
            get {
                return ResourceManager.GetString("RkImageMaskDontCarePixel", resourceCulture);
            }
        }
        
        public static string RkImageMaskDrawColorButtonTooltip {
            get {
                return ResourceManager.GetString("RkImageMaskDrawColorButtonTooltip", resourceCulture);
            }
        }
        
        public static string RkImageMaskEditorFormCaption {
            get {
                return ResourceManager.GetString("RkImageMaskEditorFormCaption", resourceCulture);
            }
        }
        
        public static string RkImageMaskEllipseSelect {
            get {
                return ResourceManager.GetString("RkImageMaskEllipseSelect", resourceCulture);
            }
        }
        
        public static string RkImageMaskEndBeforeStartError {
            get {
                return ResourceManager.GetString("RkImageMaskEndBeforeStartError", resourceCulture);
            }
        }
        
        public static string RkImageMaskFileDialogCaption {
            get {
                return ResourceManager.GetString("RkImageMaskFileDialogCaption", resourceCulture);
            }
        }
        
        public static string RkImageMaskFileOpen {
            get {
                return ResourceManager.GetString("RkImageMaskFileOpen", resourceCulture);
            }
        }
        
        public static string RkImageMaskFileOpenError {
            get {
                return ResourceManager.GetString("RkImageMaskFileOpenError", resourceCulture);
            }
        }
        
        public static string RkImageMaskFileSaveAs {
            get {
                return ResourceManager.GetString("RkImageMaskFileSaveAs", resourceCulture);
            }
        }
        
        public static string RkImageMaskFileSaveError {
            get {
                return ResourceManager.GetString("RkImageMaskFileSaveError", resourceCulture);
            }
        }
        
        public static string RkImageMaskFillColor {
            get {
                return ResourceManager.GetString("RkImageMaskFillColor", resourceCulture);
            }
        }
        
        public static string RkImageMaskFillCurrentSelection {
            get {
                return ResourceManager.GetString("RkImageMaskFillCurrentSelection", resourceCulture);
            }
        }
        
        public static string RkImageMaskFillMaskMenuItemText {
            get {
                return ResourceManager.GetString("RkImageMaskFillMaskMenuItemText", resourceCulture);
            }
        }
        
        public static string RkImageMaskFillMaskMenuItemTooltip {
            get {
                return ResourceManager.GetString("RkImageMaskFillMaskMenuItemTooltip", resourceCulture);
            }
        }
        
        public static string RkImageMaskFitToImage {
            get {
                return ResourceManager.GetString("RkImageMaskFitToImage", resourceCulture);
            }
        }
        
        public static string RkImageMaskICogToolPaletteToolButtonObjectMustSubclassToolStripMenuItem {
            get {
                return ResourceManager.GetString("RkImageMaskICogToolPaletteToolButtonObjectMustSubclassToolStripMenuItem", resourceCulture);
            }
        }
        
        public static string RkImageMaskInvalidMaskImageFile {
            get {
                return ResourceManager.GetString("RkImageMaskInvalidMaskImageFile", resourceCulture);
            }
        }
        
        public static string RkImageMaskInvalidMouseCommandArgs {
            get {
                return ResourceManager.GetString("RkImageMaskInvalidMouseCommandArgs", resourceCulture);
            }
        }
        
        public static string RkImageMaskLargeBrush {
            get {
                return ResourceManager.GetString("RkImageMaskLargeBrush", resourceCulture);
            }
        }
        
        public static string RkImageMaskLargestBrush {
            get {
                return ResourceManager.GetString("RkImageMaskLargestBrush", resourceCulture);
            }
        }
        
        public static string RkImageMaskMaskOffsetAndSizeSetting {
            get {
                return ResourceManager.GetString("RkImageMaskMaskOffsetAndSizeSetting", resourceCulture);
            }
        }
        
        public static string RkImageMaskOffsetInPixels {
            get {
                return ResourceManager.GetString("RkImageMaskOffsetInPixels", resourceCulture);
            }
        }
        
        public static string RkImageMaskPaste {
            get {
                return ResourceManager.GetString("RkImageMaskPaste", resourceCulture);
            }
        }
        
        public static string RkImageMaskPencil {
            get {
                return ResourceManager.GetString("RkImageMaskPencil", resourceCulture);
            }
        }
        
        public static string RkImageMaskPencilColor {
            get {
                return ResourceManager.GetString("RkImageMaskPencilColor", resourceCulture);
            }
        }
        
        public static string RkImageMaskRectangleSelect {
            get {
                return ResourceManager.GetString("RkImageMaskRectangleSelect", resourceCulture);
            }
        }
        
        public static string RkImageMaskShapeProperties {
            get {
                return ResourceManager.GetString("RkImageMaskShapeProperties", resourceCulture);
            }
        }
        
        public static string RkImageMaskShowShapeControl {
            get {
                return ResourceManager.GetString("RkImageMaskShowShapeControl", resourceCulture);
            }
        }
        
        public static string RkImageMaskSizeInPixels {
            get {
                return ResourceManager.GetString("RkImageMaskSizeInPixels", resourceCulture);
            }
        }
        
        public static string RkImageMaskSmallBrush {
            get {
                return ResourceManager.GetString("RkImageMaskSmallBrush", resourceCulture);
            }
        }
        
        public static string RkImageMaskSmallestBrush {
            get {
                return ResourceManager.GetString("RkImageMaskSmallestBrush", resourceCulture);
            }
        }
        
        public static string RkImageMaskTiffFiles {
            get {
                return ResourceManager.GetString("RkImageMaskTiffFiles", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipChangeMaskOffsetAndSize {
            get {
                return ResourceManager.GetString("RkImageMaskTipChangeMaskOffsetAndSize", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipCopy {
            get {
                return ResourceManager.GetString("RkImageMaskTipCopy", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipCut {
            get {
                return ResourceManager.GetString("RkImageMaskTipCut", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipEraseMask {
            get {
                return ResourceManager.GetString("RkImageMaskTipEraseMask", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipFillCurrentSelection {
            get {
                return ResourceManager.GetString("RkImageMaskTipFillCurrentSelection", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipFitToImage {
            get {
                return ResourceManager.GetString("RkImageMaskTipFitToImage", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipMaskHeight {
            get {
                return ResourceManager.GetString("RkImageMaskTipMaskHeight", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipMaskWidth {
            get {
                return ResourceManager.GetString("RkImageMaskTipMaskWidth", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipOffsetX {
            get {
                return ResourceManager.GetString("RkImageMaskTipOffsetX", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipOffsetY {
            get {
                return ResourceManager.GetString("RkImageMaskTipOffsetY", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipOpenImageMask {
            get {
                return ResourceManager.GetString("RkImageMaskTipOpenImageMask", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipPasteApply {
            get {
                return ResourceManager.GetString("RkImageMaskTipPasteApply", resourceCulture);
            }
        }
        
        public static string RkImageMaskTipPasteCancel {
            get {
                return ResourceManager.GetString("RkImageMaskTipPasteCancel", resourceCulture);
            }
        }
    }
}
