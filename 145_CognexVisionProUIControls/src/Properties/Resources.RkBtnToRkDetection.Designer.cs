namespace Cognex.VisionProUI.Controls.Properties {
    public partial class Resources {
        
        public static string RkBtnGigEWrite {
            get {
                return ResourceManager.GetString("RkBtnGigEWrite", resourceCulture);
            }
        }
        
        public static string RkBtnInvert {
            get {
                return ResourceManager.GetString("RkBtnInvert", resourceCulture);
            }
        }
        
        public static string RkBtnInvert_Click {
            get {
                return ResourceManager.GetString("RkBtnInvert_Click", resourceCulture);
            }
        }
        
        public static string RkbtnInvertGUI {
            get {
                return ResourceManager.GetString("RkbtnInvertGUI", resourceCulture);
            }
        }
        
        public static string RkBtnLiveDisplay {
            get {
                return ResourceManager.GetString("RkBtnLiveDisplay", resourceCulture);
            }
        }
        
        public static string RkbtnOK {
            get {
                return ResourceManager.GetString("RkbtnOK", resourceCulture);
            }
        }
        
        public static string RKbtnRefresh {
            get {
                return ResourceManager.GetString("RKbtnRefresh", resourceCulture);
            }
        }
        
        public static string RkBtnReset {
            get {
                return ResourceManager.GetString("RkBtnReset", resourceCulture);
            }
        }
        
        public static string RkbtnResetGUI {
            get {
                return ResourceManager.GetString("RkbtnResetGUI", resourceCulture);
            }
        }
        
        public static string RkBufferPrequeueCountGUI {
            get {
                return ResourceManager.GetString("RkBufferPrequeueCountGUI", resourceCulture);
            }
        }
        
        public static string RkBusNumberLabelGUI {
            get {
                return ResourceManager.GetString("RkBusNumberLabelGUI", resourceCulture);
            }
        }
        
        public static string RkCalibratedSpaceName2D {
            get {
                return ResourceManager.GetString("RkCalibratedSpaceName2D", resourceCulture);
            }
        }
        
        public static string RkCalibratedSpaceName2DTip {
            get {
                return ResourceManager.GetString("RkCalibratedSpaceName2DTip", resourceCulture);
            }
        }
        
        public static string RkCalibratedSpaceName3D {
            get {
                return ResourceManager.GetString("RkCalibratedSpaceName3D", resourceCulture);
            }
        }
        
        public static string RkCalibratedSpaceName3DTip {
            get {
                return ResourceManager.GetString("RkCalibratedSpaceName3DTip", resourceCulture);
            }
        }
        
        public static string RkCalibrationFileLoadFailed {
            get {
                return ResourceManager.GetString("RkCalibrationFileLoadFailed", resourceCulture);
            }
        }
        
        public static string RkCalibrationFileLoadSuccess {
            get {
                return ResourceManager.GetString("RkCalibrationFileLoadSuccess", resourceCulture);
            }
        }
        
        public static string RkCalibrationTabGUI {
            get {
                return ResourceManager.GetString("RkCalibrationTabGUI", resourceCulture);
            }
        }
        
        public static string RkCameraBandwidthLabelGUI {
            get {
                return ResourceManager.GetString("RkCameraBandwidthLabelGUI", resourceCulture);
            }
        }
        
        public static string RkCameraBandwidthNumBoxToolTip {
            get {
                return ResourceManager.GetString("RkCameraBandwidthNumBoxToolTip", resourceCulture);
            }
        }
        
        public static string RkCameraInformationGroupBoxGUI {
            get {
                return ResourceManager.GetString("RkCameraInformationGroupBoxGUI", resourceCulture);
            }
        }
        
        public static string RkCameraModeIntensityCmbItem {
            get {
                return ResourceManager.GetString("RkCameraModeIntensityCmbItem", resourceCulture);
            }
        }
        
        public static string RkCameraModeIntwGraphCmbItem {
            get {
                return ResourceManager.GetString("RkCameraModeIntwGraphCmbItem", resourceCulture);
            }
        }
        
        public static string RkCameraModeLbl {
            get {
                return ResourceManager.GetString("RkCameraModeLbl", resourceCulture);
            }
        }
        
        public static string RkCameraModelLabelGUI {
            get {
                return ResourceManager.GetString("RkCameraModelLabelGUI", resourceCulture);
            }
        }
        
        public static string RkCameraModeRangeAndGreyCmbItem {
            get {
                return ResourceManager.GetString("RkCameraModeRangeAndGreyCmbItem", resourceCulture);
            }
        }
        
        public static string RkCameraModeRangeCmbItem {
            get {
                return ResourceManager.GetString("RkCameraModeRangeCmbItem", resourceCulture);
            }
        }
        
        public static string RkCameraModeTip {
            get {
                return ResourceManager.GetString("RkCameraModeTip", resourceCulture);
            }
        }
        
        public static string RkCameraSetupTabItm {
            get {
                return ResourceManager.GetString("RkCameraSetupTabItm", resourceCulture);
            }
        }
        
        public static string RkCameraSetupTabTip {
            get {
                return ResourceManager.GetString("RkCameraSetupTabTip", resourceCulture);
            }
        }
        
        public static string RkCamerLbl {
            get {
                return ResourceManager.GetString("RkCamerLbl", resourceCulture);
            }
        }
        
        public static string RkCamInfoGigEGUI {
            get {
                return ResourceManager.GetString("RkCamInfoGigEGUI", resourceCulture);
            }
        }
        
        public static string RkCancel {
            get {
                return ResourceManager.GetString("RkCancel", resourceCulture);
            }
        }
        
        public static string RkCannotAddNode {
            get {
                return ResourceManager.GetString("RkCannotAddNode", resourceCulture);
            }
        }
        
        public static string RkCannotInsertBetweenTwoConnectedSegments {
            get {
                return ResourceManager.GetString("RkCannotInsertBetweenTwoConnectedSegments", resourceCulture);
            }
        }
        
        public static string RkCboCogLinkCameraVideoFormat {
            get {
                return ResourceManager.GetString("RkCboCogLinkCameraVideoFormat", resourceCulture);
            }
        }
        
        public static string RkCboConversion {
            get {
                return ResourceManager.GetString("RkCboConversion", resourceCulture);
            }
        }
        
        public static string RkcboConversion0GUI {
            get {
                return ResourceManager.GetString("RkcboConversion0GUI", resourceCulture);
            }
        }
        
        public static string RkcboConversion1GUI {
            get {
                return ResourceManager.GetString("RkcboConversion1GUI", resourceCulture);
            }
        }
        
        public static string RkcboConversion2GUI {
            get {
                return ResourceManager.GetString("RkcboConversion2GUI", resourceCulture);
            }
        }
        
        public static string RkcboConversion3GUI {
            get {
                return ResourceManager.GetString("RkcboConversion3GUI", resourceCulture);
            }
        }
        
        public static string RkcboConversion4GUI {
            get {
                return ResourceManager.GetString("RkcboConversion4GUI", resourceCulture);
            }
        }
        
        public static string RkCboEncoderPort {
            get {
                return ResourceManager.GetString("RkCboEncoderPort", resourceCulture);
            }
        }
        
        public static string RkCboEncoderPortSetupToolTip {
            get {
                return ResourceManager.GetString("RkCboEncoderPortSetupToolTip", resourceCulture);
            }
        }
        
        public static string RkCboFrameGrabbers {
            get {
                return ResourceManager.GetString("RkCboFrameGrabbers", resourceCulture);
            }
        }
        
        public static string RkCboPorts {
            get {
                return ResourceManager.GetString("RkCboPorts", resourceCulture);
            }
        }
        
        public static string RkCboResolution {
            get {
                return ResourceManager.GetString("RkCboResolution", resourceCulture);
            }
        }
        
        public static string RkcboResolution0GUI {
            get {
                return ResourceManager.GetString("RkcboResolution0GUI", resourceCulture);
            }
        }
        
        public static string RkcboResolution1GUI {
            get {
                return ResourceManager.GetString("RkcboResolution1GUI", resourceCulture);
            }
        }
        
        public static string RkcboResolution2GUI {
            get {
                return ResourceManager.GetString("RkcboResolution2GUI", resourceCulture);
            }
        }
        
        public static string RkCboSampleX {
            get {
                return ResourceManager.GetString("RkCboSampleX", resourceCulture);
            }
        }
        
        public static string RkCboSampleY {
            get {
                return ResourceManager.GetString("RkCboSampleY", resourceCulture);
            }
        }
        
        public static string RkCboSyncModel {
            get {
                return ResourceManager.GetString("RkCboSyncModel", resourceCulture);
            }
        }
        
        public static string RkCboSyncModelExternalPixelDrive {
            get {
                return ResourceManager.GetString("RkCboSyncModelExternalPixelDrive", resourceCulture);
            }
        }
        
        public static string RkCboSyncModelExternalPixelSync {
            get {
                return ResourceManager.GetString("RkCboSyncModelExternalPixelSync", resourceCulture);
            }
        }
        
        public static string RkCboSyncModelExternalPLLComposite {
            get {
                return ResourceManager.GetString("RkCboSyncModelExternalPLLComposite", resourceCulture);
            }
        }
        
        public static string RkCboSyncModelExternalPLLDrive {
            get {
                return ResourceManager.GetString("RkCboSyncModelExternalPLLDrive", resourceCulture);
            }
        }
        
        public static string RkCboSyncModelExternalPLLSync {
            get {
                return ResourceManager.GetString("RkCboSyncModelExternalPLLSync", resourceCulture);
            }
        }
        
        public static string RkCboSyncModelInternalComposite {
            get {
                return ResourceManager.GetString("RkCboSyncModelInternalComposite", resourceCulture);
            }
        }
        
        public static string RkCboSyncModelInternalDrive {
            get {
                return ResourceManager.GetString("RkCboSyncModelInternalDrive", resourceCulture);
            }
        }
        
        public static string RkcboTriggerSignal0GUI {
            get {
                return ResourceManager.GetString("RkcboTriggerSignal0GUI", resourceCulture);
            }
        }
        
        public static string RkcboTriggerSignal1GUI {
            get {
                return ResourceManager.GetString("RkcboTriggerSignal1GUI", resourceCulture);
            }
        }
        
        public static string RkCenterLabel {
            get {
                return ResourceManager.GetString("RkCenterLabel", resourceCulture);
            }
        }
        
        public static string RkCheckFrameGrabber1 {
            get {
                return ResourceManager.GetString("RkCheckFrameGrabber1", resourceCulture);
            }
        }
        
        public static string RkCheckFrameGrabber2 {
            get {
                return ResourceManager.GetString("RkCheckFrameGrabber2", resourceCulture);
            }
        }
        
        public static string RkchkAutoCorrectOrder {
            get {
                return ResourceManager.GetString("RkchkAutoCorrectOrder", resourceCulture);
            }
        }
        
        public static string RkChkDigitalHighGain {
            get {
                return ResourceManager.GetString("RkChkDigitalHighGain", resourceCulture);
            }
        }
        
        public static string RkchkDigitalHighGainGUI {
            get {
                return ResourceManager.GetString("RkchkDigitalHighGainGUI", resourceCulture);
            }
        }
        
        public static string RkChkHorzReadoutReversed {
            get {
                return ResourceManager.GetString("RkChkHorzReadoutReversed", resourceCulture);
            }
        }
        
        public static string RkchkHorzReadoutReversedGUI {
            get {
                return ResourceManager.GetString("RkchkHorzReadoutReversedGUI", resourceCulture);
            }
        }
        
        public static string RkChkIgnoreBECBA {
            get {
                return ResourceManager.GetString("RkChkIgnoreBECBA", resourceCulture);
            }
        }
        
        public static string RkchkIgnoreBECBAGUI {
            get {
                return ResourceManager.GetString("RkchkIgnoreBECBAGUI", resourceCulture);
            }
        }
        
        public static string RkChkIgnoreMissedTrigger {
            get {
                return ResourceManager.GetString("RkChkIgnoreMissedTrigger", resourceCulture);
            }
        }
        
        public static string RkChkIgnoreTooFastEncoder {
            get {
                return ResourceManager.GetString("RkChkIgnoreTooFastEncoder", resourceCulture);
            }
        }
        
        public static string RkChkOutlierPixelCorrectionEnabled {
            get {
                return ResourceManager.GetString("RkChkOutlierPixelCorrectionEnabled", resourceCulture);
            }
        }
        
        public static string RkchkOutlierPixelCorrectionEnabledGUI {
            get {
                return ResourceManager.GetString("RkchkOutlierPixelCorrectionEnabledGUI", resourceCulture);
            }
        }
        
        public static string RkChkPositiveAcquireDirection {
            get {
                return ResourceManager.GetString("RkChkPositiveAcquireDirection", resourceCulture);
            }
        }
        
        public static string RkchkPositiveAcquireDirectionGUI {
            get {
                return ResourceManager.GetString("RkchkPositiveAcquireDirectionGUI", resourceCulture);
            }
        }
        
        public static string RkChkPositiveTestEncoderDirection {
            get {
                return ResourceManager.GetString("RkChkPositiveTestEncoderDirection", resourceCulture);
            }
        }
        
        public static string RkchkPositiveTestEncoderDirectionGUI {
            get {
                return ResourceManager.GetString("RkchkPositiveTestEncoderDirectionGUI", resourceCulture);
            }
        }
        
        public static string RkChkPulseHigh {
            get {
                return ResourceManager.GetString("RkChkPulseHigh", resourceCulture);
            }
        }
        
        public static string RkchkPulseHighGUI {
            get {
                return ResourceManager.GetString("RkchkPulseHighGUI", resourceCulture);
            }
        }
        
        public static string RkChkResetCounterOnHardwareTrigger {
            get {
                return ResourceManager.GetString("RkChkResetCounterOnHardwareTrigger", resourceCulture);
            }
        }
        
        public static string RkchkResetCounterOnHardwareTriggerGUI {
            get {
                return ResourceManager.GetString("RkchkResetCounterOnHardwareTriggerGUI", resourceCulture);
            }
        }
        
        public static string RkChkRowColumnCalibrationEnabled {
            get {
                return ResourceManager.GetString("RkChkRowColumnCalibrationEnabled", resourceCulture);
            }
        }
        
        public static string RkchkRowColumnCalibrationEnabledGUI {
            get {
                return ResourceManager.GetString("RkchkRowColumnCalibrationEnabledGUI", resourceCulture);
            }
        }
        
        public static string RkchkShowEnv {
            get {
                return ResourceManager.GetString("RkchkShowEnv", resourceCulture);
            }
        }
        
        public static string RkChkStrobeEnabled {
            get {
                return ResourceManager.GetString("RkChkStrobeEnabled", resourceCulture);
            }
        }
        
        public static string RkchkStrobeEnabledGUI {
            get {
                return ResourceManager.GetString("RkchkStrobeEnabledGUI", resourceCulture);
            }
        }
        
        public static string RkChkTimeout {
            get {
                return ResourceManager.GetString("RkChkTimeout", resourceCulture);
            }
        }
        
        public static string RkchkTimeoutGUI {
            get {
                return ResourceManager.GetString("RkchkTimeoutGUI", resourceCulture);
            }
        }
        
        public static string RkChkTriggerFromEncoder {
            get {
                return ResourceManager.GetString("RkChkTriggerFromEncoder", resourceCulture);
            }
        }
        
        public static string RkchkTriggerFromEncoderGUI {
            get {
                return ResourceManager.GetString("RkchkTriggerFromEncoderGUI", resourceCulture);
            }
        }
        
        public static string RkChkTriggerLowToHigh {
            get {
                return ResourceManager.GetString("RkChkTriggerLowToHigh", resourceCulture);
            }
        }
        
        public static string RkchkTriggerLowToHighGUI {
            get {
                return ResourceManager.GetString("RkchkTriggerLowToHighGUI", resourceCulture);
            }
        }
        
        public static string RkChkUpdateDynamically {
            get {
                return ResourceManager.GetString("RkChkUpdateDynamically", resourceCulture);
            }
        }
        
        public static string RkchkUpdateDynamicallyGUI {
            get {
                return ResourceManager.GetString("RkchkUpdateDynamicallyGUI", resourceCulture);
            }
        }
        
        public static string RkChkUpdateDynamicallySetupToolTip {
            get {
                return ResourceManager.GetString("RkChkUpdateDynamicallySetupToolTip", resourceCulture);
            }
        }
        
        public static string RkChkUseSingleChannel {
            get {
                return ResourceManager.GetString("RkChkUseSingleChannel", resourceCulture);
            }
        }
        
        public static string RkchkUseSingleChannelGUI {
            get {
                return ResourceManager.GetString("RkchkUseSingleChannelGUI", resourceCulture);
            }
        }
        
        public static string RkChkUseTestEncoder {
            get {
                return ResourceManager.GetString("RkChkUseTestEncoder", resourceCulture);
            }
        }
        
        public static string RkchkUseTestEncoderGUI {
            get {
                return ResourceManager.GetString("RkchkUseTestEncoderGUI", resourceCulture);
            }
        }
        
        public static string RkChkVertReadoutReversed {
            get {
                return ResourceManager.GetString("RkChkVertReadoutReversed", resourceCulture);
            }
        }
        
        public static string RkchkVertReadoutReversedGUI {
            get {
                return ResourceManager.GetString("RkchkVertReadoutReversedGUI", resourceCulture);
            }
        }
        
        public static string RkChooseFile {
            get {
                return ResourceManager.GetString("RkChooseFile", resourceCulture);
            }
        }
        
        public static string RkChooseFolder {
            get {
                return ResourceManager.GetString("RkChooseFolder", resourceCulture);
            }
        }
        
        public static string RkChooseIdbFile {
            get {
                return ResourceManager.GetString("RkChooseIdbFile", resourceCulture);
            }
        }
        
        public static string RkChooseIdbFolder {
            get {
                return ResourceManager.GetString("RkChooseIdbFolder", resourceCulture);
            }
        }
        
        public static string RkCircleCenterX {
            get {
                return ResourceManager.GetString("RkCircleCenterX", resourceCulture);
            }
        }
        
        public static string RkCircleCenterY {
            get {
                return ResourceManager.GetString("RkCircleCenterY", resourceCulture);
            }
        }
        
        public static string RkCircleFitInImage {
            get {
                return ResourceManager.GetString("RkCircleFitInImage", resourceCulture);
            }
        }
        
        public static string RkCircleRadius {
            get {
                return ResourceManager.GetString("RkCircleRadius", resourceCulture);
            }
        }
        
        public static string RkCircleTipCenterX {
            get {
                return ResourceManager.GetString("RkCircleTipCenterX", resourceCulture);
            }
        }
        
        public static string RkCircleTipCenterY {
            get {
                return ResourceManager.GetString("RkCircleTipCenterY", resourceCulture);
            }
        }
        
        public static string RkCircleTipFitInImage {
            get {
                return ResourceManager.GetString("RkCircleTipFitInImage", resourceCulture);
            }
        }
        
        public static string RkCircleTipRadius {
            get {
                return ResourceManager.GetString("RkCircleTipRadius", resourceCulture);
            }
        }
        
        public static string RkClearImageTip {
            get {
                return ResourceManager.GetString("RkClearImageTip", resourceCulture);
            }
        }
        
        public static string RkCloseCmdCogFloatingPropertyBrowser {
            get {
                return ResourceManager.GetString("RkCloseCmdCogFloatingPropertyBrowser", resourceCulture);
            }
        }
        
        public static string RkClosestCmbItem {
            get {
                return ResourceManager.GetString("RkClosestCmbItem", resourceCulture);
            }
        }
        
        public static string RkClosingPleaseWait {
            get {
                return ResourceManager.GetString("RkClosingPleaseWait", resourceCulture);
            }
        }
        
        public static string RkCmdEncoderCounterReset {
            get {
                return ResourceManager.GetString("RkCmdEncoderCounterReset", resourceCulture);
            }
        }
        
        public static string RkCmdEncoderCounterReset_Click {
            get {
                return ResourceManager.GetString("RkCmdEncoderCounterReset_Click", resourceCulture);
            }
        }
        
        public static string RkcmdEncoderCounterResetGUI {
            get {
                return ResourceManager.GetString("RkcmdEncoderCounterResetGUI", resourceCulture);
            }
        }
        
        public static string RkCogColorBlack {
            get {
                return ResourceManager.GetString("RkCogColorBlack", resourceCulture);
            }
        }
        
        public static string RkCogColorBlue {
            get {
                return ResourceManager.GetString("RkCogColorBlue", resourceCulture);
            }
        }
        
        public static string RkCogColorCustom {
            get {
                return ResourceManager.GetString("RkCogColorCustom", resourceCulture);
            }
        }
        
        public static string RkCogColorCyan {
            get {
                return ResourceManager.GetString("RkCogColorCyan", resourceCulture);
            }
        }
        
        public static string RkCogColorDarkGreen {
            get {
                return ResourceManager.GetString("RkCogColorDarkGreen", resourceCulture);
            }
        }
        
        public static string RkCogColorDarkGrey {
            get {
                return ResourceManager.GetString("RkCogColorDarkGrey", resourceCulture);
            }
        }
        
        public static string RkCogColorDarkRed {
            get {
                return ResourceManager.GetString("RkCogColorDarkRed", resourceCulture);
            }
        }
        
        public static string RkCogColorGreen {
            get {
                return ResourceManager.GetString("RkCogColorGreen", resourceCulture);
            }
        }
        
        public static string RkCogColorGrey {
            get {
                return ResourceManager.GetString("RkCogColorGrey", resourceCulture);
            }
        }
        
        public static string RkCogColorLightGrey {
            get {
                return ResourceManager.GetString("RkCogColorLightGrey", resourceCulture);
            }
        }
        
        public static string RkCogColorMagenta {
            get {
                return ResourceManager.GetString("RkCogColorMagenta", resourceCulture);
            }
        }
        
        public static string RkCogColorOrange {
            get {
                return ResourceManager.GetString("RkCogColorOrange", resourceCulture);
            }
        }
        
        public static string RkCogColorPurple {
            get {
                return ResourceManager.GetString("RkCogColorPurple", resourceCulture);
            }
        }
        
        public static string RkCogColorRed {
            get {
                return ResourceManager.GetString("RkCogColorRed", resourceCulture);
            }
        }
        
        public static string RkCogColorWhite {
            get {
                return ResourceManager.GetString("RkCogColorWhite", resourceCulture);
            }
        }
        
        public static string RkCogColorYellow {
            get {
                return ResourceManager.GetString("RkCogColorYellow", resourceCulture);
            }
        }
        
        public static string RkCogEditGridAddException {
            get {
                return ResourceManager.GetString("RkCogEditGridAddException", resourceCulture);
            }
        }
        
        public static string RkCogEditGridInsertException {
            get {
                return ResourceManager.GetString("RkCogEditGridInsertException", resourceCulture);
            }
        }
        
        public static string RkCogEditGridMoveException {
            get {
                return ResourceManager.GetString("RkCogEditGridMoveException", resourceCulture);
            }
        }
        
        public static string RkCogEditGridRemoveException {
            get {
                return ResourceManager.GetString("RkCogEditGridRemoveException", resourceCulture);
            }
        }
        
        public static string RkCogFloatingPropertyBrowser {
            get {
                return ResourceManager.GetString("RkCogFloatingPropertyBrowser", resourceCulture);
            }
        }
        
        public static string RkCogPickVideoFormatArgumentException {
            get {
                return ResourceManager.GetString("RkCogPickVideoFormatArgumentException", resourceCulture);
            }
        }
        
        public static string RkcogPropertyTreeCaptionCogFloatingPropertyBrowser {
            get {
                return ResourceManager.GetString("RkcogPropertyTreeCaptionCogFloatingPropertyBrowser", resourceCulture);
            }
        }
        
        public static string RkcolAsmName {
            get {
                return ResourceManager.GetString("RkcolAsmName", resourceCulture);
            }
        }
        
        public static string RkColorBlack {
            get {
                return ResourceManager.GetString("RkColorBlack", resourceCulture);
            }
        }
        
        public static string RkColorBlue {
            get {
                return ResourceManager.GetString("RkColorBlue", resourceCulture);
            }
        }
        
        public static string RkColorCyan {
            get {
                return ResourceManager.GetString("RkColorCyan", resourceCulture);
            }
        }
        
        public static string RkColorDarkGreen {
            get {
                return ResourceManager.GetString("RkColorDarkGreen", resourceCulture);
            }
        }
        
        public static string RkColorDarkGrey {
            get {
                return ResourceManager.GetString("RkColorDarkGrey", resourceCulture);
            }
        }
        
        public static string RkColorDarkRed {
            get {
                return ResourceManager.GetString("RkColorDarkRed", resourceCulture);
            }
        }
        
        public static string RkColoredTuneTip {
            get {
                return ResourceManager.GetString("RkColoredTuneTip", resourceCulture);
            }
        }
        
        public static string RkColorGreen {
            get {
                return ResourceManager.GetString("RkColorGreen", resourceCulture);
            }
        }
        
        public static string RkColorGrey {
            get {
                return ResourceManager.GetString("RkColorGrey", resourceCulture);
            }
        }
        
        public static string RkColorLightGrey {
            get {
                return ResourceManager.GetString("RkColorLightGrey", resourceCulture);
            }
        }
        
        public static string RkColorMagenta {
            get {
                return ResourceManager.GetString("RkColorMagenta", resourceCulture);
            }
        }
        
        public static string RkColormapMenu {
            get {
                return ResourceManager.GetString("RkColormapMenu", resourceCulture);
            }
        }
        
        public static string RkColorOrange {
            get {
                return ResourceManager.GetString("RkColorOrange", resourceCulture);
            }
        }
        
        public static string RkColorPickerDropdownItemCustom {
            get {
                return ResourceManager.GetString("RkColorPickerDropdownItemCustom", resourceCulture);
            }
        }
        
        public static string RkColorPurple {
            get {
                return ResourceManager.GetString("RkColorPurple", resourceCulture);
            }
        }
        
        public static string RkColorRed {
            get {
                return ResourceManager.GetString("RkColorRed", resourceCulture);
            }
        }
        
        public static string RkColorWhite {
            get {
                return ResourceManager.GetString("RkColorWhite", resourceCulture);
            }
        }
        
        public static string RkColorYellow {
            get {
                return ResourceManager.GetString("RkColorYellow", resourceCulture);
            }
        }
        
        public static string RkcolPath {
            get {
                return ResourceManager.GetString("RkcolPath", resourceCulture);
            }
        }
        
        public static string RkConContourFitInImage {
            get {
                return ResourceManager.GetString("RkConContourFitInImage", resourceCulture);
            }
        }
        
        public static string RkConContourTipFitInImage {
            get {
                return ResourceManager.GetString("RkConContourTipFitInImage", resourceCulture);
            }
        }
        
        public static string RkContactUsWebLink {
            get {
                return ResourceManager.GetString("RkContactUsWebLink", resourceCulture);
            }
        }
        
        public static string RkContourGridEndFlagsHeader {
            get {
                return ResourceManager.GetString("RkContourGridEndFlagsHeader", resourceCulture);
            }
        }
        
        public static string RkContourGridEndFlagsToolTip {
            get {
                return ResourceManager.GetString("RkContourGridEndFlagsToolTip", resourceCulture);
            }
        }
        
        public static string RkContourGridEndXHeader {
            get {
                return ResourceManager.GetString("RkContourGridEndXHeader", resourceCulture);
            }
        }
        
        public static string RkContourGridEndXToolTip {
            get {
                return ResourceManager.GetString("RkContourGridEndXToolTip", resourceCulture);
            }
        }
        
        public static string RkContourGridEndYHeader {
            get {
                return ResourceManager.GetString("RkContourGridEndYHeader", resourceCulture);
            }
        }
        
        public static string RkContourGridEndYToolTip {
            get {
                return ResourceManager.GetString("RkContourGridEndYToolTip", resourceCulture);
            }
        }
        
        public static string RkContourGridStartFlagsHeader {
            get {
                return ResourceManager.GetString("RkContourGridStartFlagsHeader", resourceCulture);
            }
        }
        
        public static string RkContourGridStartFlagsToolTip {
            get {
                return ResourceManager.GetString("RkContourGridStartFlagsToolTip", resourceCulture);
            }
        }
        
        public static string RkContourGridStartXHeader {
            get {
                return ResourceManager.GetString("RkContourGridStartXHeader", resourceCulture);
            }
        }
        
        public static string RkContourGridStartXToolTip {
            get {
                return ResourceManager.GetString("RkContourGridStartXToolTip", resourceCulture);
            }
        }
        
        public static string RkContourGridStartYHeader {
            get {
                return ResourceManager.GetString("RkContourGridStartYHeader", resourceCulture);
            }
        }
        
        public static string RkContourGridStartYToolTip {
            get {
                return ResourceManager.GetString("RkContourGridStartYToolTip", resourceCulture);
            }
        }
        
        public static string RkContrastValuelbl {
            get {
                return ResourceManager.GetString("RkContrastValuelbl", resourceCulture);
            }
        }
        
        public static string RkControllerIDLabelGUI {
            get {
                return ResourceManager.GetString("RkControllerIDLabelGUI", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesAspectRatio {
            get {
                return ResourceManager.GetString("RkCoordinateAxesAspectRatio", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesScaleX {
            get {
                return ResourceManager.GetString("RkCoordinateAxesScaleX", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesScaleY {
            get {
                return ResourceManager.GetString("RkCoordinateAxesScaleY", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesScreenRatio {
            get {
                return ResourceManager.GetString("RkCoordinateAxesScreenRatio", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesScreenXLen {
            get {
                return ResourceManager.GetString("RkCoordinateAxesScreenXLen", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTip3Points {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTip3Points", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipAspectRatio {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipAspectRatio", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipCornerXX {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipCornerXX", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipCornerXY {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipCornerXY", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipCornerYX {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipCornerYX", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipCornerYY {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipCornerYY", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipLengthX {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipLengthX", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipOrigin {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipOrigin", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipOriginX {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipOriginX", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipOriginY {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipOriginY", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipScaleX {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipScaleX", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipScaleY {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipScaleY", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipScreenRatio {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipScreenRatio", resourceCulture);
            }
        }
        
        public static string RkCoordinateAxesTipScreenXLen {
            get {
                return ResourceManager.GetString("RkCoordinateAxesTipScreenXLen", resourceCulture);
            }
        }
        
        public static string RkDecreaseTouchDist {
            get {
                return ResourceManager.GetString("RkDecreaseTouchDist", resourceCulture);
            }
        }
        
        public static string RkDeg {
            get {
                return ResourceManager.GetString("RkDeg", resourceCulture);
            }
        }
        
        public static string RkDeSkewTip {
            get {
                return ResourceManager.GetString("RkDeSkewTip", resourceCulture);
            }
        }
        
        public static string RkDetectionSensitivityLbl {
            get {
                return ResourceManager.GetString("RkDetectionSensitivityLbl", resourceCulture);
            }
        }
    }
}
