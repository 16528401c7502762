namespace Cognex.Telvaren.InSight {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

    internal class Strings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Telvaren.InSight.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AboveImage {
            get {
                return ResourceManager.GetString("AboveImage", resourceCulture);
            }
        }
        
        internal static string AreYouSure {
            get {
                return ResourceManager.GetString("AreYouSure", resourceCulture);
            }
        }
        
        internal static string AsSpecifiedInJob {
            get {
                return ResourceManager.GetString("AsSpecifiedInJob", resourceCulture);
            }
        }
        
        internal static string AuthorizationDiffUserError {
            get {
                return ResourceManager.GetString("AuthorizationDiffUserError", resourceCulture);
            }
        }
        
        internal static string AuthorizationFailed {
            get {
                return ResourceManager.GetString("AuthorizationFailed", resourceCulture);
            }
        }
        
        internal static string AuthorizationLogonFailed {
            get {
                return ResourceManager.GetString("AuthorizationLogonFailed", resourceCulture);
            }
        }
        
        internal static string AuthorizationUserPasswordInvalid {
            get {
                return ResourceManager.GetString("AuthorizationUserPasswordInvalid", resourceCulture);
            }
        }
        
        internal static string AuthorizationUserPrivError {
            get {
                return ResourceManager.GetString("AuthorizationUserPrivError", resourceCulture);
            }
        }
        
        internal static string Authorize {
            get {
                return ResourceManager.GetString("Authorize", resourceCulture);
            }
        }
        
        internal static string AuthorizeNoValuesError {
            get {
                return ResourceManager.GetString("AuthorizeNoValuesError", resourceCulture);
            }
        }
        
        internal static string AuthorizeValuesIncorrect {
            get {
                return ResourceManager.GetString("AuthorizeValuesIncorrect", resourceCulture);
            }
        }
        
        internal static string AutomaticallySegmentingTheCharacters {
            get {
                return ResourceManager.GetString("AutomaticallySegmentingTheCharacters", resourceCulture);
            }
        }
        
        internal static string BelowImage {
            get {
                return ResourceManager.GetString("BelowImage", resourceCulture);
            }
        }
        
        internal static string Centered {
            get {
                return ResourceManager.GetString("Centered", resourceCulture);
            }
        }
        
        internal static string ChooseANewLabelFor0 {
            get {
                return ResourceManager.GetString("ChooseANewLabelFor0", resourceCulture);
            }
        }
        
        internal static string ChooseANewLabelForTheSelectedSegment {
            get {
                return ResourceManager.GetString("ChooseANewLabelForTheSelectedSegment", resourceCulture);
            }
        }
        
        internal static string ChooseBestResult {
            get {
                return ResourceManager.GetString("ChooseBestResult", resourceCulture);
            }
        }
        
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        internal static string CloseOcvSegmentsNotAddedMessage {
            get {
                return ResourceManager.GetString("CloseOcvSegmentsNotAddedMessage", resourceCulture);
            }
        }
        
        internal static string CloseOcvSegmentsNotAddedQuery {
            get {
                return ResourceManager.GetString("CloseOcvSegmentsNotAddedQuery", resourceCulture);
            }
        }
        
        internal static string ConfigureCustomView {
            get {
                return ResourceManager.GetString("ConfigureCustomView", resourceCulture);
            }
        }
        
        internal static string ConfigureSensor {
            get {
                return ResourceManager.GetString("ConfigureSensor", resourceCulture);
            }
        }
        
        internal static string ConfirmCancelOcvImageEditMessage {
            get {
                return ResourceManager.GetString("ConfirmCancelOcvImageEditMessage", resourceCulture);
            }
        }
        
        internal static string ConfirmCancelOcvImageEditQuery {
            get {
                return ResourceManager.GetString("ConfirmCancelOcvImageEditQuery", resourceCulture);
            }
        }
        
        internal static string ConfirmDeleteAllOcvMessage {
            get {
                return ResourceManager.GetString("ConfirmDeleteAllOcvMessage", resourceCulture);
            }
        }
        
        internal static string ConfirmDeleteOcvCharacterMessage {
            get {
                return ResourceManager.GetString("ConfirmDeleteOcvCharacterMessage", resourceCulture);
            }
        }
        
        internal static string ConfirmDeleteOcvInstanceMessage {
            get {
                return ResourceManager.GetString("ConfirmDeleteOcvInstanceMessage", resourceCulture);
            }
        }
        
        internal static string ConfirmDeleteOcvSegmentMessage {
            get {
                return ResourceManager.GetString("ConfirmDeleteOcvSegmentMessage", resourceCulture);
            }
        }
        
        internal static string ConfirmSetJobLocationDefaults {
            get {
                return ResourceManager.GetString("ConfirmSetJobLocationDefaults", resourceCulture);
            }
        }
        
        internal static string CurrentImage {
            get {
                return ResourceManager.GetString("CurrentImage", resourceCulture);
            }
        }
        
        internal static string DefaultOcvFontName {
            get {
                return ResourceManager.GetString("DefaultOcvFontName", resourceCulture);
            }
        }
        
        internal static string DeleteAllRecords {
            get {
                return ResourceManager.GetString("DeleteAllRecords", resourceCulture);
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
        
        internal static string EnterPassword {
            get {
                return ResourceManager.GetString("EnterPassword", resourceCulture);
            }
        }
        
        internal static string EnterTheNetworkDomain {
            get {
                return ResourceManager.GetString("EnterTheNetworkDomain", resourceCulture);
            }
        }
        
        internal static string EnterTheNetworkPassword {
            get {
                return ResourceManager.GetString("EnterTheNetworkPassword", resourceCulture);
            }
        }
        
        internal static string EnterTheNetworkUserName {
            get {
                return ResourceManager.GetString("EnterTheNetworkUserName", resourceCulture);
            }
        }
        
        internal static string EnterTheRemovableStorageFolder {
            get {
                return ResourceManager.GetString("EnterTheRemovableStorageFolder", resourceCulture);
            }
        }
        
        internal static string EnterTheStorageLocationToLoadTheJobs {
            get {
                return ResourceManager.GetString("EnterTheStorageLocationToLoadTheJobs", resourceCulture);
            }
        }
        
        internal static string EnterTheUSBFolder {
            get {
                return ResourceManager.GetString("EnterTheUSBFolder", resourceCulture);
            }
        }
        
        internal static string EnterUserName {
            get {
                return ResourceManager.GetString("EnterUserName", resourceCulture);
            }
        }
        
        internal static string err7731 {
            get {
                return ResourceManager.GetString("err7731", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string FailedToResetAdminPassword {
            get {
                return ResourceManager.GetString("FailedToResetAdminPassword", resourceCulture);
            }
        }
        
        internal static string InSight {
            get {
                return ResourceManager.GetString("InSight", resourceCulture);
            }
        }
        
        internal static string InSight1700 {
            get {
                return ResourceManager.GetString("InSight1700", resourceCulture);
            }
        }
        
        internal static string InSight2000 {
            get {
                return ResourceManager.GetString("InSight2000", resourceCulture);
            }
        }
        
        internal static string InSight3400 {
            get {
                return ResourceManager.GetString("InSight3400", resourceCulture);
            }
        }
        
        internal static string InSight500 {
            get {
                return ResourceManager.GetString("InSight500", resourceCulture);
            }
        }
        
        internal static string InSight7000 {
            get {
                return ResourceManager.GetString("InSight7000", resourceCulture);
            }
        }
        
        internal static string InSightAdvantageEngine {
            get {
                return ResourceManager.GetString("InSightAdvantageEngine", resourceCulture);
            }
        }
        
        internal static string InSightEmulator {
            get {
                return ResourceManager.GetString("InSightEmulator", resourceCulture);
            }
        }
        
        internal static string InSightEZ100 {
            get {
                return ResourceManager.GetString("InSightEZ100", resourceCulture);
            }
        }
        
        internal static string InSightEZ700 {
            get {
                return ResourceManager.GetString("InSightEZ700", resourceCulture);
            }
        }
        
        internal static string InSightMicro {
            get {
                return ResourceManager.GetString("InSightMicro", resourceCulture);
            }
        }
        
        internal static string InSightVS20 {
            get {
                return ResourceManager.GetString("InSightVS20", resourceCulture);
            }
        }
        
        internal static string InSightVS70 {
            get {
                return ResourceManager.GetString("InSightVS70", resourceCulture);
            }
        }
        
        internal static string InSightVS80 {
            get {
                return ResourceManager.GetString("InSightVS80", resourceCulture);
            }
        }
        
        internal static string InSightYaskawa {
            get {
                return ResourceManager.GetString("InSightYaskawa", resourceCulture);
            }
        }
        
        internal static string InvalidCharactersInFileName {
            get {
                return ResourceManager.GetString("InvalidCharactersInFileName", resourceCulture);
            }
        }
        
        internal static string InvalidFileNameLength {
            get {
                return ResourceManager.GetString("InvalidFileNameLength", resourceCulture);
            }
        }
        
        internal static string InvalidTrainStringLength {
            get {
                return ResourceManager.GetString("InvalidTrainStringLength", resourceCulture);
            }
        }
        
        internal static string InvalidValueType {
            get {
                return ResourceManager.GetString("InvalidValueType", resourceCulture);
            }
        }
        
        internal static string ItemIsNotWritable {
            get {
                return ResourceManager.GetString("ItemIsNotWritable", resourceCulture);
            }
        }
        
        internal static string JobManagementSettings {
            get {
                return ResourceManager.GetString("JobManagementSettings", resourceCulture);
            }
        }
        
        internal static string LocationContainsInvalidChars {
            get {
                return ResourceManager.GetString("LocationContainsInvalidChars", resourceCulture);
            }
        }
        
        internal static string LocationReferencesParentFolder {
            get {
                return ResourceManager.GetString("LocationReferencesParentFolder", resourceCulture);
            }
        }
        
        internal static string LowerLeft {
            get {
                return ResourceManager.GetString("LowerLeft", resourceCulture);
            }
        }
        
        internal static string LowerRight {
            get {
                return ResourceManager.GetString("LowerRight", resourceCulture);
            }
        }
        
        internal static string MacAddressNotSpecified {
            get {
                return ResourceManager.GetString("MacAddressNotSpecified", resourceCulture);
            }
        }
        
        internal static string MediaLocation {
            get {
                return ResourceManager.GetString("MediaLocation", resourceCulture);
            }
        }
        
        internal static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        internal static string MissingTags {
            get {
                return ResourceManager.GetString("MissingTags", resourceCulture);
            }
        }
        
        internal static string MotoSight {
            get {
                return ResourceManager.GetString("MotoSight", resourceCulture);
            }
        }
        
        internal static string Network {
            get {
                return ResourceManager.GetString("Network", resourceCulture);
            }
        }
        
        internal static string NetworkPasswordWasNotChanged {
            get {
                return ResourceManager.GetString("NetworkPasswordWasNotChanged", resourceCulture);
            }
        }
        
        internal static string NextToImage {
            get {
                return ResourceManager.GetString("NextToImage", resourceCulture);
            }
        }
        
        internal static string NextToImageRight {
            get {
                return ResourceManager.GetString("NextToImageRight", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneExportError {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneExportError", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneImportError {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneImportError", resourceCulture);
            }
        }
        
        internal static string OcvChooseFontName {
            get {
                return ResourceManager.GetString("OcvChooseFontName", resourceCulture);
            }
        }
        
        internal static string OcvConfusionWarning {
            get {
                return ResourceManager.GetString("OcvConfusionWarning", resourceCulture);
            }
        }
        
        internal static string OcvConfusionWarnings {
            get {
                return ResourceManager.GetString("OcvConfusionWarnings", resourceCulture);
            }
        }
        
        internal static string OcvEditRegionsText {
            get {
                return ResourceManager.GetString("OcvEditRegionsText", resourceCulture);
            }
        }
        
        internal static string OcvEditRegionText {
            get {
                return ResourceManager.GetString("OcvEditRegionText", resourceCulture);
            }
        }
        
        internal static string OcvEnterFontText {
            get {
                return ResourceManager.GetString("OcvEnterFontText", resourceCulture);
            }
        }
        
        internal static string OcvErr5000 {
            get {
                return ResourceManager.GetString("OcvErr5000", resourceCulture);
            }
        }
        
        internal static string OcvErr5001 {
            get {
                return ResourceManager.GetString("OcvErr5001", resourceCulture);
            }
        }
        
        internal static string OcvNodesCharacters {
            get {
                return ResourceManager.GetString("OcvNodesCharacters", resourceCulture);
            }
        }
        
        internal static string OcvNodesInstances {
            get {
                return ResourceManager.GetString("OcvNodesInstances", resourceCulture);
            }
        }
        
        internal static string OcvRebuildModelImageWarningMessage {
            get {
                return ResourceManager.GetString("OcvRebuildModelImageWarningMessage", resourceCulture);
            }
        }
        
        internal static string OcvRebuildModelImageWarningQuery {
            get {
                return ResourceManager.GetString("OcvRebuildModelImageWarningQuery", resourceCulture);
            }
        }
        
        internal static string OcvRelabelEditedCharWarningMessage {
            get {
                return ResourceManager.GetString("OcvRelabelEditedCharWarningMessage", resourceCulture);
            }
        }
        
        internal static string OcvRelabelEditedCharWarningQuery {
            get {
                return ResourceManager.GetString("OcvRelabelEditedCharWarningQuery", resourceCulture);
            }
        }
        
        internal static string Progress {
            get {
                return ResourceManager.GetString("Progress", resourceCulture);
            }
        }
        
        internal static string ReenterTheNetworkPassword {
            get {
                return ResourceManager.GetString("ReenterTheNetworkPassword", resourceCulture);
            }
        }
        
        internal static string RemovableMedia {
            get {
                return ResourceManager.GetString("RemovableMedia", resourceCulture);
            }
        }
        
        internal static string SearchingForSettingsWhichProduceMatchingRegions {
            get {
                return ResourceManager.GetString("SearchingForSettingsWhichProduceMatchingRegions", resourceCulture);
            }
        }
        
        internal static string Sensor {
            get {
                return ResourceManager.GetString("Sensor", resourceCulture);
            }
        }
        
        internal static string StepFinish_AbortConfirmation {
            get {
                return ResourceManager.GetString("StepFinish_AbortConfirmation", resourceCulture);
            }
        }
        
        internal static string StepFinish_Aborted {
            get {
                return ResourceManager.GetString("StepFinish_Aborted", resourceCulture);
            }
        }
        
        internal static string StepFinish_Completed {
            get {
                return ResourceManager.GetString("StepFinish_Completed", resourceCulture);
            }
        }
        
        internal static string StepFinish_NewDescriptionLabel {
            get {
                return ResourceManager.GetString("StepFinish_NewDescriptionLabel", resourceCulture);
            }
        }
        
        internal static string StepFinish_OnlineMessage {
            get {
                return ResourceManager.GetString("StepFinish_OnlineMessage", resourceCulture);
            }
        }
        
        internal static string StepFinish_OnlineMessageConfirmation {
            get {
                return ResourceManager.GetString("StepFinish_OnlineMessageConfirmation", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_AbortError {
            get {
                return ResourceManager.GetString("StepFinish_Status_AbortError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_ChangesPending {
            get {
                return ResourceManager.GetString("StepFinish_Status_ChangesPending", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_Completed {
            get {
                return ResourceManager.GetString("StepFinish_Status_Completed", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_ConfigFailed {
            get {
                return ResourceManager.GetString("StepFinish_Status_ConfigFailed", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_ConnectingToNativeMode {
            get {
                return ResourceManager.GetString("StepFinish_Status_ConnectingToNativeMode", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_CouldNotConnect {
            get {
                return ResourceManager.GetString("StepFinish_Status_CouldNotConnect", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_GettingNetSettings {
            get {
                return ResourceManager.GetString("StepFinish_Status_GettingNetSettings", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_GoingOffline {
            get {
                return ResourceManager.GetString("StepFinish_Status_GoingOffline", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_GoingOfflineError {
            get {
                return ResourceManager.GetString("StepFinish_Status_GoingOfflineError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_GoingOnline {
            get {
                return ResourceManager.GetString("StepFinish_Status_GoingOnline", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_Initializing {
            get {
                return ResourceManager.GetString("StepFinish_Status_Initializing", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_InvalidAccountError {
            get {
                return ResourceManager.GetString("StepFinish_Status_InvalidAccountError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_IOError {
            get {
                return ResourceManager.GetString("StepFinish_Status_IOError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_IPConfigSuccessful {
            get {
                return ResourceManager.GetString("StepFinish_Status_IPConfigSuccessful", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_ManualRebootRequest {
            get {
                return ResourceManager.GetString("StepFinish_Status_ManualRebootRequest", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_OnlineAbortedError {
            get {
                return ResourceManager.GetString("StepFinish_Status_OnlineAbortedError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_OnlineError {
            get {
                return ResourceManager.GetString("StepFinish_Status_OnlineError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_RebootError {
            get {
                return ResourceManager.GetString("StepFinish_Status_RebootError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_ReconnectingToNativeMode {
            get {
                return ResourceManager.GetString("StepFinish_Status_ReconnectingToNativeMode", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_SendingConfig {
            get {
                return ResourceManager.GetString("StepFinish_Status_SendingConfig", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_SendingNetConfig {
            get {
                return ResourceManager.GetString("StepFinish_Status_SendingNetConfig", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_SendingSoftReset {
            get {
                return ResourceManager.GetString("StepFinish_Status_SendingSoftReset", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_VerifyError {
            get {
                return ResourceManager.GetString("StepFinish_Status_VerifyError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_WaitingForBootComplete {
            get {
                return ResourceManager.GetString("StepFinish_Status_WaitingForBootComplete", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_WaitingForManualReboot {
            get {
                return ResourceManager.GetString("StepFinish_Status_WaitingForManualReboot", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_WaitingForOtherInsight {
            get {
                return ResourceManager.GetString("StepFinish_Status_WaitingForOtherInsight", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_WaitingForReboot {
            get {
                return ResourceManager.GetString("StepFinish_Status_WaitingForReboot", resourceCulture);
            }
        }
        
        internal static string StepFinish_Verify_InvalidDHCPError {
            get {
                return ResourceManager.GetString("StepFinish_Verify_InvalidDHCPError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Verify_InvalidDHCPError_Disabled {
            get {
                return ResourceManager.GetString("StepFinish_Verify_InvalidDHCPError_Disabled", resourceCulture);
            }
        }
        
        internal static string StepFinish_Verify_InvalidDHCPError_Enabled {
            get {
                return ResourceManager.GetString("StepFinish_Verify_InvalidDHCPError_Enabled", resourceCulture);
            }
        }
        
        internal static string StepFinish_Verify_InvalidDNSError {
            get {
                return ResourceManager.GetString("StepFinish_Verify_InvalidDNSError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Verify_InvalidDomainError {
            get {
                return ResourceManager.GetString("StepFinish_Verify_InvalidDomainError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Verify_InvalidGatewayError {
            get {
                return ResourceManager.GetString("StepFinish_Verify_InvalidGatewayError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Verify_InvalidHostNameError {
            get {
                return ResourceManager.GetString("StepFinish_Verify_InvalidHostNameError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Verify_InvalidIPError {
            get {
                return ResourceManager.GetString("StepFinish_Verify_InvalidIPError", resourceCulture);
            }
        }
        
        internal static string StepFinish_Verify_InvalidSubnetError {
            get {
                return ResourceManager.GetString("StepFinish_Verify_InvalidSubnetError", resourceCulture);
            }
        }
        
        internal static string StepSendAdminPasswordReset {
            get {
                return ResourceManager.GetString("StepSendAdminPasswordReset", resourceCulture);
            }
        }
        
        internal static string StorageLocation {
            get {
                return ResourceManager.GetString("StorageLocation", resourceCulture);
            }
        }
        
        internal static string StoredImages {
            get {
                return ResourceManager.GetString("StoredImages", resourceCulture);
            }
        }
        
        internal static string TagDoesNotHaveAnAction {
            get {
                return ResourceManager.GetString("TagDoesNotHaveAnAction", resourceCulture);
            }
        }
        
        internal static string TagIsReadOnly {
            get {
                return ResourceManager.GetString("TagIsReadOnly", resourceCulture);
            }
        }
        
        internal static string TagNotFound {
            get {
                return ResourceManager.GetString("TagNotFound", resourceCulture);
            }
        }
        
        internal static string TheTwoPasswordsDidNotMatch {
            get {
                return ResourceManager.GetString("TheTwoPasswordsDidNotMatch", resourceCulture);
            }
        }
        
        internal static string ThisFeatureIsNotYetSupported {
            get {
                return ResourceManager.GetString("ThisFeatureIsNotYetSupported", resourceCulture);
            }
        }
        
        internal static string TrainFont {
            get {
                return ResourceManager.GetString("TrainFont", resourceCulture);
            }
        }
        
        internal static string UnableToAuthorize {
            get {
                return ResourceManager.GetString("UnableToAuthorize", resourceCulture);
            }
        }
        
        internal static string UnableToChangeJob {
            get {
                return ResourceManager.GetString("UnableToChangeJob", resourceCulture);
            }
        }
        
        internal static string UpperLeft {
            get {
                return ResourceManager.GetString("UpperLeft", resourceCulture);
            }
        }
        
        internal static string UpperRight {
            get {
                return ResourceManager.GetString("UpperRight", resourceCulture);
            }
        }
        
        internal static string USB {
            get {
                return ResourceManager.GetString("USB", resourceCulture);
            }
        }
        
        internal static string WaitingForNewResults {
            get {
                return ResourceManager.GetString("WaitingForNewResults", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
