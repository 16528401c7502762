namespace Cognex.InSight.Controls.Display.Resources
{
    using System;
    
    
    internal partial class InSightDisplay {
        
        internal static string DefaultLevelsAlreadyExist {
            get {
                return ResourceManager.GetString("DefaultLevelsAlreadyExist", resourceCulture);
            }
        }
        
        internal static string Definition {
            get {
                return ResourceManager.GetString("Definition", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string DeleteMask {
            get {
                return ResourceManager.GetString("DeleteMask", resourceCulture);
            }
        }
        
        internal static string DeletePathSegment {
            get {
                return ResourceManager.GetString("DeletePathSegment", resourceCulture);
            }
        }
        
        internal static string DeleteRecordFolderImagesWarning {
            get {
                return ResourceManager.GetString("DeleteRecordFolderImagesWarning", resourceCulture);
            }
        }
       
        internal static string DES {
            get {
                return ResourceManager.GetString("DES", resourceCulture);
            }
        }
        
        internal static string DescriptionColumn {
            get {
                return ResourceManager.GetString("DescriptionColumn", resourceCulture);
            }
        }
        
        internal static string Destination {
            get {
                return ResourceManager.GetString("Destination", resourceCulture);
            }
        }
        
        internal static string Destination_Ports {
            get {
                return ResourceManager.GetString("Destination_Ports", resourceCulture);
            }
        }
        
        internal static string DeviceAddress {
            get {
                return ResourceManager.GetString("DeviceAddress", resourceCulture);
            }
        }
        
        internal static string DeviceAnnunciator {
            get {
                return ResourceManager.GetString("DeviceAnnunciator", resourceCulture);
            }
        }
        
        internal static string DeviceCounterValue {
            get {
                return ResourceManager.GetString("DeviceCounterValue", resourceCulture);
            }
        }
        
        internal static string DeviceDataRegister {
            get {
                return ResourceManager.GetString("DeviceDataRegister", resourceCulture);
            }
        }
        
        internal static string DeviceExtensionRegister {
            get {
                return ResourceManager.GetString("DeviceExtensionRegister", resourceCulture);
            }
        }
        
        internal static string DeviceFileBlockRegister {
            get {
                return ResourceManager.GetString("DeviceFileBlockRegister", resourceCulture);
            }
        }
        
        internal static string DeviceFileRegister {
            get {
                return ResourceManager.GetString("DeviceFileRegister", resourceCulture);
            }
        }
        
        internal static string DeviceHostTableEntry {
            get {
                return ResourceManager.GetString("DeviceHostTableEntry", resourceCulture);
            }
        }
        
        internal static string DeviceInputRelay {
            get {
                return ResourceManager.GetString("DeviceInputRelay", resourceCulture);
            }
        }
        
        internal static string DeviceInSightSensor {
            get {
                return ResourceManager.GetString("DeviceInSightSensor", resourceCulture);
            }
        }
        
        internal static string DeviceInternalRelay {
            get {
                return ResourceManager.GetString("DeviceInternalRelay", resourceCulture);
            }
        }
        
        internal static string DeviceLatchRelay {
            get {
                return ResourceManager.GetString("DeviceLatchRelay", resourceCulture);
            }
        }
        
        internal static string DeviceLinkRegister {
            get {
                return ResourceManager.GetString("DeviceLinkRegister", resourceCulture);
            }
        }
        
        internal static string DeviceLinkRelay {
            get {
                return ResourceManager.GetString("DeviceLinkRelay", resourceCulture);
            }
        }
        
        internal static string DeviceNameColumn {
            get {
                return ResourceManager.GetString("DeviceNameColumn", resourceCulture);
            }
        }
        
        internal static string DeviceOrIpAddress {
            get {
                return ResourceManager.GetString("DeviceOrIpAddress", resourceCulture);
            }
        }

        internal static string DeviceOutputRelay {
            get {
                return ResourceManager.GetString("DeviceOutputRelay", resourceCulture);
            }
        }
        
        internal static string DeviceStateRelay {
            get {
                return ResourceManager.GetString("DeviceStateRelay", resourceCulture);
            }
        }
        
        internal static string DeviceTimerValue {
            get {
                return ResourceManager.GetString("DeviceTimerValue", resourceCulture);
            }
        }
        
        internal static string DeviceUnknown {
            get {
                return ResourceManager.GetString("DeviceUnknown", resourceCulture);
            }
        }
        
        internal static string DiaplyConnectionUnableToConnect {
            get {
                return ResourceManager.GetString("DiaplyConnectionUnableToConnect", resourceCulture);
            }
        }
        
        internal static string Differential_Quadrature {
            get {
                return ResourceManager.GetString("Differential_Quadrature", resourceCulture);
            }
        }
        
        internal static string DirectoryServerCertificateIsInvalid {
            get {
                return ResourceManager.GetString("DirectoryServerCertificateIsInvalid", resourceCulture);
            }
        }

        internal static string DisableAutomaticScrolling {
            get {
                return ResourceManager.GetString("DisableAutomaticScrolling", resourceCulture);
            }
        }

        internal static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }

        internal static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }
        
        internal static string DiscreteInputDialogTitle {
            get {
                return ResourceManager.GetString("DiscreteInputDialogTitle", resourceCulture);
            }
        }
        
        internal static string DiscreteInputSettingsDialogHelpTopic {
            get {
                return ResourceManager.GetString("DiscreteInputSettingsDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string DiscreteIOSettings {
            get {
                return ResourceManager.GetString("DiscreteIOSettings", resourceCulture);
            }
        }
        
        internal static string DiscreteOutputDetailsDialogTitle {
            get {
                return ResourceManager.GetString("DiscreteOutputDetailsDialogTitle", resourceCulture);
            }
        }
        
        internal static string DiscreteOutputDetailsHelpTopic {
            get {
                return ResourceManager.GetString("DiscreteOutputDetailsHelpTopic", resourceCulture);
            }
        }
        
        internal static string DiscreteOutputDialogTitle {
            get {
                return ResourceManager.GetString("DiscreteOutputDialogTitle", resourceCulture);
            }
        }
        
        internal static string DiscreteOutputLineSignalUndefined {
            get {
                return ResourceManager.GetString("DiscreteOutputLineSignalUndefined", resourceCulture);
            }
        }
        
        internal static string DiscreteOutputSettingsDialogHelpTopic {
            get {
                return ResourceManager.GetString("DiscreteOutputSettingsDialogHelpTopic", resourceCulture);
            }
        }

        internal static string Display_CellDataFileFilter
        {
            get
            {
                return ResourceManager.GetString("Display.CellDataFileFilter", resourceCulture);
            }
        }

        internal static string Displayable4SideAdjustmentFormat {
            get {
                return ResourceManager.GetString("Displayable4SideAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableChainAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableChainAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableCircleAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableCircleAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableCircleResizeAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableCircleResizeAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableCrossAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableCrossAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableFixtureAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableFixtureAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableInputChainAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableInputChainAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableLineAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableLineAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableOffsetAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableOffsetAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableParallelogramAdjustmentString {
            get {
                return ResourceManager.GetString("DisplayableParallelogramAdjustmentString", resourceCulture);
            }
        }
        
        internal static string DisplayableParallelogramAngleAdjustmentFormatString {
            get {
                return ResourceManager.GetString("DisplayableParallelogramAngleAdjustmentFormatString", resourceCulture);
            }
        }
        
        internal static string DisplayablePolygonAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayablePolygonAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableRegionAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableRegionAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableRegionCurveAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableRegionCurveAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableRegionResizeAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableRegionResizeAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableScreenRectangleAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableScreenRectangleAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableTorusAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableTorusAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableTorusInnerRadiusAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableTorusInnerRadiusAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayableTorusOuterRadiusAdjustmentFormat {
            get {
                return ResourceManager.GetString("DisplayableTorusOuterRadiusAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string DisplayConnectionConnectingTo {
            get {
                return ResourceManager.GetString("DisplayConnectionConnectingTo", resourceCulture);
            }
        }
        
        internal static string DisplayConnectionWaitingToReconnect {
            get {
                return ResourceManager.GetString("DisplayConnectionWaitingToReconnect", resourceCulture);
            }
        }
        
        internal static string DisplayControllerClickToInsertReference {
            get {
                return ResourceManager.GetString("DisplayControllerClickToInsertReference", resourceCulture);
            }
        }
        
        internal static string DisplayControllerOpcTagStatus {
            get {
                return ResourceManager.GetString("DisplayControllerOpcTagStatus", resourceCulture);
            }
        }
        
        internal static string DisplayControllerSelectionContainsLockedCellsTooltip {
            get {
                return ResourceManager.GetString("DisplayControllerSelectionContainsLockedCellsTooltip", resourceCulture);
            }
        }
        
        internal static string DisplayEditBitmapFilesFilter {
            get {
                return ResourceManager.GetString("DisplayEditBitmapFilesFilter", resourceCulture);
            }
        }
        internal static string DisplayEditOpenImageFilter {
            get {
                return ResourceManager.GetString("DisplayEditOpenImageFilter", resourceCulture);
            }
        }
        
        internal static string DisplayEditOpenJobFilter {
            get {
                return ResourceManager.GetString("DisplayEditOpenJobFilter", resourceCulture);
            }
        }
        
        internal static string DisplayEditConfirmationPasswordError {
            get
            {
                return ResourceManager.GetString("DisplayEditConfirmationPasswordError", resourceCulture);
            }
        }
        
        internal static string DisplayEditConfirmPasswordTitle {
            get
            {
                return ResourceManager.GetString("DisplayEditConfirmPasswordTitle", resourceCulture);
            }
        }
        
        internal static string DisplayEditPasswordToUnprotectJob {
            get
            {
                return ResourceManager.GetString("DisplayEditPasswordToUnprotectJob", resourceCulture);
            }
        }
        
        internal static string DisplayEditProtectJobTitle {
            get
            {
                return ResourceManager.GetString("DisplayEditProtectJobTitle", resourceCulture);
            }
        }

        internal static string DisplayEditReenterPasswordToConfirm {
            get
            {
                return ResourceManager.GetString("DisplayEditReenterPasswordToConfirm", resourceCulture);
            }
        }
        
        internal static string DisplayScrollGrid
        {
            get
            {
                return ResourceManager.GetString("DisplayScrollGrid", resourceCulture);
            }
        }
        
        internal static string DisplayScrollImage
        {
            get
            {
                return ResourceManager.GetString("DisplayScrollImage", resourceCulture);
            }
        }
        
        internal static string DomainNameError {
            get {
                return ResourceManager.GetString("DomainNameError", resourceCulture);
            }
        }
        
        internal static string DoNotUseSymbolicTag {
            get {
                return ResourceManager.GetString("DoNotUseSymbolicTag", resourceCulture);
            }
        }
        
        internal static string DoNotUseWatchCell {
            get {
                return ResourceManager.GetString("DoNotUseWatchCell", resourceCulture);
            }
        }
        
        internal static string EasyBuilderLegacyJobFENVAVELError {
            get {
                return ResourceManager.GetString("EasyBuilderLegacyJobFENVAVELError", resourceCulture);
            }
        }
       
        internal static string EasyBuilderRecordPlaybackDialogHelpTopic {
            get {
                return ResourceManager.GetString("EasyBuilderRecordPlaybackDialogHelpTopic", resourceCulture);
            }
        }

        internal static string EasyBuilderTags {
            get {
                return ResourceManager.GetString("EasyBuilderTags", resourceCulture);
            }
        }

        internal static string EasyViewSettingsDialogHelpTopic {
            get {
                return ResourceManager.GetString("EasyViewSettingsDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string EasyViewWithImageViewName {
            get {
                return ResourceManager.GetString("EasyViewWithImageViewName", resourceCulture);
            }
        }
        
        internal static string EasyViewWithoutImageViewName {
            get {
                return ResourceManager.GetString("EasyViewWithoutImageViewName", resourceCulture);
            }
        }
        
        internal static string EdgeProChartOffsetLabel {
            get {
                return ResourceManager.GetString("EdgeProChartOffsetLabel", resourceCulture);
            }
        }
        
        internal static string EdgeProChartScoreLabel {
            get {
                return ResourceManager.GetString("EdgeProChartScoreLabel", resourceCulture);
            }
        }
        
        internal static string EditableGraphicAngleFormat {
            get {
                return ResourceManager.GetString("EditableGraphicAngleFormat", resourceCulture);
            }
        }
        
        internal static string EditableGraphicCenterAdjustmentFormat {
            get {
                return ResourceManager.GetString("EditableGraphicCenterAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string EditableGraphicLocationAdjustmentFormat {
            get {
                return ResourceManager.GetString("EditableGraphicLocationAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string EditableGraphicPointFormat {
            get {
                return ResourceManager.GetString("EditableGraphicPointFormat", resourceCulture);
            }
        }
        
        internal static string EditableGraphicRotationAdjustmentFormat {
            get {
                return ResourceManager.GetString("EditableGraphicRotationAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string EditableGraphicSizeAdjustmentFormat {
            get {
                return ResourceManager.GetString("EditableGraphicSizeAdjustmentFormat", resourceCulture);
            }
        }
        
        internal static string EditableGraphicSizeFormat {
            get {
                return ResourceManager.GetString("EditableGraphicSizeFormat", resourceCulture);
            }
        }
        
        internal static string EditCustomPrivilegeTitle {
            get {
                return ResourceManager.GetString("EditCustomPrivilegeTitle", resourceCulture);
            }
        }
        
        internal static string EditEasyBuilderTag {
            get {
                return ResourceManager.GetString("EditEasyBuilderTag", resourceCulture);
            }
        }
        
        internal static string EditedImageSavePromptCaption {
            get {
                return ResourceManager.GetString("EditedImageSavePromptCaption", resourceCulture);
            }
        }
        
        internal static string EditedImageSavePromptMessage {
            get {
                return ResourceManager.GetString("EditedImageSavePromptMessage", resourceCulture);
            }
        }

        internal static string EditScriptDialogTitle {
            get {
                return ResourceManager.GetString("EditScriptDialogTitle", resourceCulture);
            }
        }

        internal static string Eighth {
            get {
                return ResourceManager.GetString("Eighth", resourceCulture);
            }
        }
        
        internal static string EipService {
            get {
                return ResourceManager.GetString("EipService", resourceCulture);
            }
        }
        
        internal static string EmulatorRestartRequired {
            get {
                return ResourceManager.GetString("EmulatorRestartRequired", resourceCulture);
            }
        }
        
        internal static string EmulatorRestartTitle {
            get {
                return ResourceManager.GetString("EmulatorRestartTitle", resourceCulture);
            }
        }
        
        internal static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        internal static string EnableExpression {
            get {
                return ResourceManager.GetString("EnableExpression", resourceCulture);
            }
        }
        
        internal static string EnableOff {
            get {
                return ResourceManager.GetString("EnableOff", resourceCulture);
            }
        }
        
        internal static string EnableOn {
            get {
                return ResourceManager.GetString("EnableOn", resourceCulture);
            }
        }
        
        internal static string EncoderNotConfigured {
            get {
                return ResourceManager.GetString("EncoderNotConfigured", resourceCulture);
            }
        }
        
        internal static string EncoderSetup {
            get {
                return ResourceManager.GetString("EncoderSetup", resourceCulture);
            }
        }
        
        internal static string Encryption {
            get {
                return ResourceManager.GetString("Encryption", resourceCulture);
            }
        }
        
        internal static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        internal static string EntireJob {
            get {
                return ResourceManager.GetString("EntireJob", resourceCulture);
            }
        }
        
        internal static string EnumeratorGroupName {
            get {
                return ResourceManager.GetString("EnumeratorGroupName", resourceCulture);
            }
        }
        
        internal static string EraseFillEdgesBrushText {
            get {
                return ResourceManager.GetString("EraseFillEdgesBrushText", resourceCulture);
            }
        }
        
        internal static string EraseMaskAreaBrushText {
            get {
                return ResourceManager.GetString("EraseMaskAreaBrushText", resourceCulture);
            }
        }
        
        internal static string Error_UnableToSetExpression {
            get {
                return ResourceManager.GetString("Error.UnableToSetExpression", resourceCulture);
            }
        }
        
        internal static string ErrorCaption {
            get {
                return ResourceManager.GetString("ErrorCaption", resourceCulture);
            }
        }
        
        internal static string ErrorDuringPlayback {
            get {
                return ResourceManager.GetString("ErrorDuringPlayback", resourceCulture);
            }
        }
        
        internal static string ErrorOccuredJobSize {
            get {
                return ResourceManager.GetString("ErrorOccuredJobSize", resourceCulture);
            }
        }
        
        internal static string ErrorOccurredActiveCellsLimit {
            get {
                return ResourceManager.GetString("ErrorOccurredActiveCellsLimit", resourceCulture);
            }
        }
        
        internal static string ErrorOccurredJobSize {
            get {
                return ResourceManager.GetString("ErrorOccurredJobSize", resourceCulture);
            }
        }
        
        internal static string ErrorStringUnknownError {
            get {
                return ResourceManager.GetString("ErrorStringUnknownError", resourceCulture);
            }
        }
        
        internal static string ErrorWhilePrinting {
            get {
                return ResourceManager.GetString("ErrorWhilePrinting", resourceCulture);
            }
        }
        
        internal static string ErrorWhileRecording {
            get {
                return ResourceManager.GetString("ErrorWhileRecording", resourceCulture);
            }
        }
        
        internal static string ErrorWhileSavingImages {
            get {
                return ResourceManager.GetString("ErrorWhileSavingImages", resourceCulture);
            }
        }
        
        internal static string Even {
            get {
                return ResourceManager.GetString("Even", resourceCulture);
            }
        }
        
        internal static string ExportScript {
            get {
                return ResourceManager.GetString("ExportScript", resourceCulture);
            }
        }
        
        internal static string ExposureStartDisplay {
            get {
                return ResourceManager.GetString("ExposureStartDisplay", resourceCulture);
            }
        }
        
        internal static string Expression {
            get {
                return ResourceManager.GetString("Expression", resourceCulture);
            }
        }
        
        internal static string Expression1 {
            get {
                return ResourceManager.GetString("Expression1", resourceCulture);
            }
        }
        
        internal static string Fail {
            get {
                return ResourceManager.GetString("Fail", resourceCulture);
            }
        }
        
        internal static string FailedToGetRecordFolderFiles {
            get {
                return ResourceManager.GetString("FailedToGetRecordFolderFiles", resourceCulture);
            }
        }
        
        internal static string FailedToSaveAllImages {
            get {
                return ResourceManager.GetString("FailedToSaveAllImages", resourceCulture);
            }
        }
        
        internal static string FailResults {
            get {
                return ResourceManager.GetString("FailResults", resourceCulture);
            }
        }
        
        internal static string FailResultsToolTip {
            get {
                return ResourceManager.GetString("FailResultsToolTip", resourceCulture);
            }
        }
        
        internal static string FailureToSendIpsecCommandToThisPc {
            get {
                return ResourceManager.GetString("FailureToSendIpsecCommandToThisPc", resourceCulture);
            }
        }

        internal static string Faulty {
            get {
                return ResourceManager.GetString("Faulty", resourceCulture);
            }
        }

        internal static string FillEdgesBrushText {
            get {
                return ResourceManager.GetString("FillEdgesBrushText", resourceCulture);
            }
        }
        
        internal static string FindCircleDefaultToolName {
            get {
                return ResourceManager.GetString("FindCircleDefaultToolName", resourceCulture);
            }
        }
        
        internal static string FindDialogDataNotFound {
            get {
                return ResourceManager.GetString("FindDialogDataNotFound", resourceCulture);
            }
        }

        internal static string FindDialogHelpTopic {
            get {
                return ResourceManager.GetString("FindDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string FindDialogTitle {
            get {
                return ResourceManager.GetString("FindDialogTitle", resourceCulture);
            }
        }
        
        internal static string FindLineDefaultToolName {
            get {
                return ResourceManager.GetString("FindLineDefaultToolName", resourceCulture);
            }
        }

        internal static string FirmwareUpdate_MessageTitle {
            get {
                return ResourceManager.GetString("FirmwareUpdate.MessageTitle", resourceCulture);
            }
        }

        internal static string FirmwareUpdate_NoFirmware {
            get {
                return ResourceManager.GetString("FirmwareUpdate.NoFirmware", resourceCulture);
            }
        }

        internal static string FirstFixture {
            get {
                return ResourceManager.GetString("FirstFixture", resourceCulture);
            }
        }
        
        internal static string FirstImage {
            get {
                return ResourceManager.GetString("FirstImage", resourceCulture);
            }
        }
        
        internal static string FirstMaskImage {
            get {
                return ResourceManager.GetString("FirstMaskImage", resourceCulture);
            }
        }
        
        internal static string Fixed {
            get {
                return ResourceManager.GetString("Fixed", resourceCulture);
            }
        }
        
        internal static string FixedInput {
            get {
                return ResourceManager.GetString("FixedInput", resourceCulture);
            }
        }
        
        internal static string FixedOutput {
            get {
                return ResourceManager.GetString("FixedOutput", resourceCulture);
            }
        }
        
        internal static string FlawDetectDefectListHeaderCol {
            get {
                return ResourceManager.GetString("FlawDetectDefectListHeaderCol", resourceCulture);
            }
        }
        
        internal static string FlawDetectDefectListHeaderContrast {
            get {
                return ResourceManager.GetString("FlawDetectDefectListHeaderContrast", resourceCulture);
            }
        }
        
        internal static string FlawDetectDefectListHeaderHeight {
            get {
                return ResourceManager.GetString("FlawDetectDefectListHeaderHeight", resourceCulture);
            }
        }
        
        internal static string FlawDetectDefectListHeaderNumber {
            get {
                return ResourceManager.GetString("FlawDetectDefectListHeaderNumber", resourceCulture);
            }
        }
        
        internal static string FlawDetectDefectListHeaderRow {
            get {
                return ResourceManager.GetString("FlawDetectDefectListHeaderRow", resourceCulture);
            }
        }
        
        internal static string FlawDetectDefectListHeaderSize {
            get {
                return ResourceManager.GetString("FlawDetectDefectListHeaderSize", resourceCulture);
            }
        }
        
        internal static string FlawDetectDefectListHeaderType {
            get {
                return ResourceManager.GetString("FlawDetectDefectListHeaderType", resourceCulture);
            }
        }
        
        internal static string FlawDetectDefectListHeaderWidth {
            get {
                return ResourceManager.GetString("FlawDetectDefectListHeaderWidth", resourceCulture);
            }
        }
        
        internal static string FlawDetectDefectTypeArea {
            get {
                return ResourceManager.GetString("FlawDetectDefectTypeArea", resourceCulture);
            }
        }
        
        internal static string FlawDetectDefectTypeExtraEdge {
            get {
                return ResourceManager.GetString("FlawDetectDefectTypeExtraEdge", resourceCulture);
            }
        }
       
        internal static string FlawDetectDefectTypeMissingEdge {
            get {
                return ResourceManager.GetString("FlawDetectDefectTypeMissingEdge", resourceCulture);
            }
        }
       
        internal static string FlawDetectionDefectListTitle {
            get {
                return ResourceManager.GetString("FlawDetectionDefectListTitle", resourceCulture);
            }
        }
        
        internal static string FlawDetectionEditMaskTitle {
            get {
                return ResourceManager.GetString("FlawDetectionEditMaskTitle", resourceCulture);
            }
        }
        
        internal static string FlawDetectionHelpTopic {
            get {
                return ResourceManager.GetString("FlawDetectionHelpTopic", resourceCulture);
            }
        }
        
        internal static string FocusPositionOfSavedAsTheCameraDefault {
            get {
                return ResourceManager.GetString("FocusPositionOfSavedAsTheCameraDefault", resourceCulture);
            }
        }
        
        internal static string Folder {
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }
        
        internal static string FolderDoesNotExist {
            get {
                return ResourceManager.GetString("FolderDoesNotExist", resourceCulture);
            }
        }
        
        internal static string FolderHasInvalidFormat {
            get {
                return ResourceManager.GetString("FolderHasInvalidFormat", resourceCulture);
            }
        }
        
        internal static string FolderNameIsTooLong {
            get {
                return ResourceManager.GetString("FolderNameIsTooLong", resourceCulture);
            }
        }
        
        internal static string FolderPathCannotBeEmptyString {
            get {
                return ResourceManager.GetString("FolderPathCannotBeEmptyString", resourceCulture);
            }
        }
        
        internal static string FomratCellsFontStyleBold {
            get {
                return ResourceManager.GetString("FomratCellsFontStyleBold", resourceCulture);
            }
        }
        
        internal static string FomratCellsFontStyleBoldItalic {
            get {
                return ResourceManager.GetString("FomratCellsFontStyleBoldItalic", resourceCulture);
            }
        }
        
        internal static string FomratCellsFontStyleItalic {
            get {
                return ResourceManager.GetString("FomratCellsFontStyleItalic", resourceCulture);
            }
        }
        
        internal static string FomratCellsFontStyleRegular {
            get {
                return ResourceManager.GetString("FomratCellsFontStyleRegular", resourceCulture);
            }
        }
        
        internal static string FormatCellsDialogHelpTopic {
            get {
                return ResourceManager.GetString("FormatCellsDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string FormatCellsErrorCaption {
            get {
                return ResourceManager.GetString("FormatCellsErrorCaption", resourceCulture);
            }
        }
        
        internal static string FormatCellsFontNotValid {
            get {
                return ResourceManager.GetString("FormatCellsFontNotValid", resourceCulture);
            }
        }
        
        internal static string FormatCellsFontSizeNotValid {
            get {
                return ResourceManager.GetString("FormatCellsFontSizeNotValid", resourceCulture);
            }
        }
        
        internal static string FormatCellsFontStyleNotValid {
            get {
                return ResourceManager.GetString("FormatCellsFontStyleNotValid", resourceCulture);
            }
        }

        internal static string FormatInputBuffer_Bit {
            get {
                return ResourceManager.GetString("FormatInputBuffer.Bit", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_ByteSwappedString {
            get {
                return ResourceManager.GetString("FormatInputBuffer.ByteSwappedString", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_ByteSwappedStringWithLength {
            get {
                return ResourceManager.GetString("FormatInputBuffer.ByteSwappedStringWithLength", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_EasyBuilder_MaximumNumberReached {
            get {
                return ResourceManager.GetString("FormatInputBuffer.EasyBuilder.MaximumNumberReached", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_EasyBuilder_MaximumNumberReachedCaption {
            get {
                return ResourceManager.GetString("FormatInputBuffer.EasyBuilder.MaximumNumberReachedCaption", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_Float32 {
            get {
                return ResourceManager.GetString("FormatInputBuffer.Float32", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_Int16 {
            get {
                return ResourceManager.GetString("FormatInputBuffer.Int16", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_Int32 {
            get {
                return ResourceManager.GetString("FormatInputBuffer.Int32", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_Int64 {
            get {
                return ResourceManager.GetString("FormatInputBuffer.Int64", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_Int8 {
            get {
                return ResourceManager.GetString("FormatInputBuffer.Int8", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_String {
            get {
                return ResourceManager.GetString("FormatInputBuffer.String", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_StringWithLength {
            get {
                return ResourceManager.GetString("FormatInputBuffer.StringWithLength", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_UInt16 {
            get {
                return ResourceManager.GetString("FormatInputBuffer.UInt16", resourceCulture);
            }
        }
        
        internal static string FormatInputBuffer_UInt8 {
            get {
                return ResourceManager.GetString("FormatInputBuffer.UInt8", resourceCulture);
            }
        }
        
        internal static string FormatInputBufferDialogHelpTopic {
            get {
                return ResourceManager.GetString("FormatInputBufferDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string FormatInputBufferTooManyItemsCaption {
            get {
                return ResourceManager.GetString("FormatInputBufferTooManyItemsCaption", resourceCulture);
            }
        }
        
        internal static string FormatInputBufferTooManyItemsMsg {
            get {
                return ResourceManager.GetString("FormatInputBufferTooManyItemsMsg", resourceCulture);
            }
        }

        internal static string FormatOutputBufferDialogHelpTopic {
            get {
                return ResourceManager.GetString("FormatOutputBufferDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string FormatOutputBufferTooManyItemsCaption {
            get {
                return ResourceManager.GetString("FormatOutputBufferTooManyItemsCaption", resourceCulture);
            }
        }
        
        internal static string FormatOutputBufferTooManyItemsMsg {
            get {
                return ResourceManager.GetString("FormatOutputBufferTooManyItemsMsg", resourceCulture);
            }
        }

    }
}
