namespace Cognex.InSight.Resources {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class InSight {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal InSight() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.InSight.Resources.InSight", typeof(InSight).Assembly);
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
        
        internal static string AccessLevel {
            get {
                return ResourceManager.GetString("AccessLevel", resourceCulture);
            }
        }
        
        internal static string AccountLocked {
            get {
                return ResourceManager.GetString("AccountLocked", resourceCulture);
            }
        }
        
        internal static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }
        
        internal static string ActionMultipleActionsForShortcutKeyException {
            get {
                return ResourceManager.GetString("ActionMultipleActionsForShortcutKeyException", resourceCulture);
            }
        }
        
        internal static string AttemptToWriteToAAReadonlyCell {
            get {
                return ResourceManager.GetString("AttemptToWriteToAAReadonlyCell", resourceCulture);
            }
        }
        
        internal static string BusyInSightMsg {
            get {
                return ResourceManager.GetString("BusyInSightMsg", resourceCulture);
            }
        }
        
        internal static string BusyMessageBoxMsg {
            get {
                return ResourceManager.GetString("BusyMessageBoxMsg", resourceCulture);
            }
        }
        
        internal static string CaliperHighContrast {
            get {
                return ResourceManager.GetString("CaliperHighContrast", resourceCulture);
            }
        }
        
        internal static string CaliperLargerSizes {
            get {
                return ResourceManager.GetString("CaliperLargerSizes", resourceCulture);
            }
        }
        
        internal static string CaliperLowContrast {
            get {
                return ResourceManager.GetString("CaliperLowContrast", resourceCulture);
            }
        }
        
        internal static string CaliperPositionEitherSideOfTheRegion {
            get {
                return ResourceManager.GetString("CaliperPositionEitherSideOfTheRegion", resourceCulture);
            }
        }
        
        internal static string CaliperPositionEitherSideOfTheRegionNormalized {
            get {
                return ResourceManager.GetString("CaliperPositionEitherSideOfTheRegionNormalized", resourceCulture);
            }
        }
        
        internal static string CaliperPositionInRegionCenter {
            get {
                return ResourceManager.GetString("CaliperPositionInRegionCenter", resourceCulture);
            }
        }
        
        internal static string CaliperPositionInRegionCenterNormalized {
            get {
                return ResourceManager.GetString("CaliperPositionInRegionCenterNormalized", resourceCulture);
            }
        }
        
        internal static string CaliperPositionLeftSide {
            get {
                return ResourceManager.GetString("CaliperPositionLeftSide", resourceCulture);
            }
        }
        
        internal static string CaliperPositionLeftSideNormalized {
            get {
                return ResourceManager.GetString("CaliperPositionLeftSideNormalized", resourceCulture);
            }
        }
        
        internal static string CaliperPositionRightSide {
            get {
                return ResourceManager.GetString("CaliperPositionRightSide", resourceCulture);
            }
        }
        
        internal static string CaliperPositionRightSideNormalized {
            get {
                return ResourceManager.GetString("CaliperPositionRightSideNormalized", resourceCulture);
            }
        }
        
        internal static string CaliperSizesClosestToPixels {
            get {
                return ResourceManager.GetString("CaliperSizesClosestToPixels", resourceCulture);
            }
        }
        
        internal static string CaliperSizesFurthestFromPixels {
            get {
                return ResourceManager.GetString("CaliperSizesFurthestFromPixels", resourceCulture);
            }
        }
        
        internal static string CaliperSmallerSizes {
            get {
                return ResourceManager.GetString("CaliperSmallerSizes", resourceCulture);
            }
        }
        
        internal static string CaliperStraddle {
            get {
                return ResourceManager.GetString("CaliperStraddle", resourceCulture);
            }
        }
        
        internal static string CantSetDependentParameter {
            get {
                return ResourceManager.GetString("CantSetDependentParameter", resourceCulture);
            }
        }
        
        internal static string FENVAVELCertificateMismatch {
            get {
                return ResourceManager.GetString("FENVAVELCertificateMismatch", resourceCulture);
            }
        }
        
        internal static string FENVAVELErrorParsingConfigurationValue {
            get {
                return ResourceManager.GetString("FENVAVELErrorParsingConfigurationValue", resourceCulture);
            }
        }
        
        internal static string FENVAVELErrorReadingConfigurationValue {
            get {
                return ResourceManager.GetString("FENVAVELErrorReadingConfigurationValue", resourceCulture);
            }
        }
        
        internal static string FENVAVELErrorWritingConfigurationValue {
            get {
                return ResourceManager.GetString("FENVAVELErrorWritingConfigurationValue", resourceCulture);
            }
        }
        
        internal static string FENVAVELGenericError {
            get {
                return ResourceManager.GetString("FENVAVELGenericError", resourceCulture);
            }
        }
        
        internal static string FENVAVELLocalUserCacheNotFoundCaption {
            get {
                return ResourceManager.GetString("FENVAVELLocalUserCacheNotFoundCaption", resourceCulture);
            }
        }
        
        internal static string FENVAVELLocalUserCacheNotFoundMessage {
            get {
                return ResourceManager.GetString("FENVAVELLocalUserCacheNotFoundMessage", resourceCulture);
            }
        }
        
        internal static string FENVAVELLocalUserLoginFailedException {
            get {
                return ResourceManager.GetString("FENVAVELLocalUserLoginFailedException", resourceCulture);
            }
        }
        
        internal static string FENVAVELLoginFailedException {
            get {
                return ResourceManager.GetString("FENVAVELLoginFailedException", resourceCulture);
            }
        }
        
        internal static string FENVAVELServerDown {
            get {
                return ResourceManager.GetString("FENVAVELServerDown", resourceCulture);
            }
        }
        
        internal static string FENVAVELServerNotFound {
            get {
                return ResourceManager.GetString("FENVAVELServerNotFound", resourceCulture);
            }
        }
        
        internal static string FENVAVELUserHasNoAssignedPermissions {
            get {
                return ResourceManager.GetString("FENVAVELUserHasNoAssignedPermissions", resourceCulture);
            }
        }
        
        internal static string FENVAVELUserHasNoAssignedPermissionsISE {
            get {
                return ResourceManager.GetString("FENVAVELUserHasNoAssignedPermissionsISE", resourceCulture);
            }
        }
        
        internal static string CellHasNoActionToPerform {
            get {
                return ResourceManager.GetString("CellHasNoActionToPerform", resourceCulture);
            }
        }
        
        internal static string CellIsErr {
            get {
                return ResourceManager.GetString("CellIsErr", resourceCulture);
            }
        }
        
        internal static string Chart {
            get {
                return ResourceManager.GetString("Chart", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_Comments {
            get {
                return ResourceManager.GetString("CogNamerAttribute.Comments", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_Description {
            get {
                return ResourceManager.GetString("CogNamerAttribute.Description", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_DeviceType {
            get {
                return ResourceManager.GetString("CogNamerAttribute.DeviceType", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_GroupName {
            get {
                return ResourceManager.GetString("CogNamerAttribute.GroupName", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_InsightFirmwareUpgradeProgramVersion {
            get {
                return ResourceManager.GetString("CogNamerAttribute.InsightFirmwareUpgradeProgramVersion", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_InsightSecurityBits {
            get {
                return ResourceManager.GetString("CogNamerAttribute.InsightSecurityBits", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_IpAddress {
            get {
                return ResourceManager.GetString("CogNamerAttribute.IpAddress", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_LanguageId {
            get {
                return ResourceManager.GetString("CogNamerAttribute.LanguageId", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_MacAddress {
            get {
                return ResourceManager.GetString("CogNamerAttribute.MacAddress", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_ModelNumber {
            get {
                return ResourceManager.GetString("CogNamerAttribute.ModelNumber", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_Name {
            get {
                return ResourceManager.GetString("CogNamerAttribute.Name", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_NetworkSettings {
            get {
                return ResourceManager.GetString("CogNamerAttribute.NetworkSettings", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_OrderingNumber {
            get {
                return ResourceManager.GetString("CogNamerAttribute.OrderingNumber", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_SerialNumber {
            get {
                return ResourceManager.GetString("CogNamerAttribute.SerialNumber", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_Services {
            get {
                return ResourceManager.GetString("CogNamerAttribute.Services", resourceCulture);
            }
        }
        
        internal static string CogNamerAttribute_SoftwareVersion {
            get {
                return ResourceManager.GetString("CogNamerAttribute.SoftwareVersion", resourceCulture);
            }
        }
        
        internal static string CompositeMaximumSubregions {
            get {
                return ResourceManager.GetString("CompositeMaximumSubregions", resourceCulture);
            }
        }
        
        internal static string CompositeOperation_Add {
            get {
                return ResourceManager.GetString("CompositeOperation_Add", resourceCulture);
            }
        }
        
        internal static string CompositeOperation_Subtract {
            get {
                return ResourceManager.GetString("CompositeOperation_Subtract", resourceCulture);
            }
        }
        
        internal static string CompositeShapeType_Annulus {
            get {
                return ResourceManager.GetString("CompositeShapeType_Annulus", resourceCulture);
            }
        }
        
        internal static string CompositeShapeType_Circle {
            get {
                return ResourceManager.GetString("CompositeShapeType_Circle", resourceCulture);
            }
        }
        
        internal static string CompositeShapeType_Polygon {
            get {
                return ResourceManager.GetString("CompositeShapeType_Polygon", resourceCulture);
            }
        }
        
        internal static string CompositeShapeType_Region {
            get {
                return ResourceManager.GetString("CompositeShapeType_Region", resourceCulture);
            }
        }
        
        internal static string ConnectFailed {
            get {
                return ResourceManager.GetString("ConnectFailed", resourceCulture);
            }
        }
        
        internal static string ConnectionDenied {
            get {
                return ResourceManager.GetString("ConnectionDenied", resourceCulture);
            }
        }
        
        internal static string CurrentImage {
            get {
                return ResourceManager.GetString("CurrentImage", resourceCulture);
            }
        }
        
        internal static string SolmetorGraphic_Locked {
            get {
                return ResourceManager.GetString("SolmetorGraphic.Locked", resourceCulture);
            }
        }
        
        internal static string DataChannelConnect {
            get {
                return ResourceManager.GetString("DataChannelConnect", resourceCulture);
            }
        }
        
        internal static string DeviceNotSupported {
            get {
                return ResourceManager.GetString("DeviceNotSupported", resourceCulture);
            }
        }
        
        internal static string EdgeModeEdgePair {
            get {
                return ResourceManager.GetString("EdgeModeEdgePair", resourceCulture);
            }
        }
        
        internal static string EdgeModeSingleEdge {
            get {
                return ResourceManager.GetString("EdgeModeSingleEdge", resourceCulture);
            }
        }
        
        internal static string EditClassicUserInFENVAVELModeMessage {
            get {
                return ResourceManager.GetString("EditClassicUserInFENVAVELModeMessage", resourceCulture);
            }
        }
        
        internal static string ExpressionException {
            get {
                return ResourceManager.GetString("ExpressionException", resourceCulture);
            }
        }
        
        internal static string False {
            get {
                return ResourceManager.GetString("False", resourceCulture);
            }
        }
        
        internal static string FileAlreadyExists {
            get {
                return ResourceManager.GetString("FileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string FileNameLengthError {
            get {
                return ResourceManager.GetString("FileNameLengthError", resourceCulture);
            }
        }
        
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        internal static string FileNotFoundException {
            get {
                return ResourceManager.GetString("FileNotFoundException", resourceCulture);
            }
        }
        
        internal static string FileOperationFailedException {
            get {
                return ResourceManager.GetString("FileOperationFailedException", resourceCulture);
            }
        }
        
        internal static string FileOperationInProgress {
            get {
                return ResourceManager.GetString("FileOperationInProgress", resourceCulture);
            }
        }
        
        internal static string FileReadFailed {
            get {
                return ResourceManager.GetString("FileReadFailed", resourceCulture);
            }
        }
        
        internal static string FileStoreFailed {
            get {
                return ResourceManager.GetString("FileStoreFailed", resourceCulture);
            }
        }
        
        internal static string FileTransferError {
            get {
                return ResourceManager.GetString("FileTransferError", resourceCulture);
            }
        }
        
        internal static string FirmwareNotSupported {
            get {
                return ResourceManager.GetString("FirmwareNotSupported", resourceCulture);
            }
        }
        
        internal static string FirmwareVersionNotSupported {
            get {
                return ResourceManager.GetString("FirmwareVersionNotSupported", resourceCulture);
            }
        }
        
        internal static string FloatingPoint {
            get {
                return ResourceManager.GetString("FloatingPoint", resourceCulture);
            }
        }
        
        internal static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        internal static string FtpConnect {
            get {
                return ResourceManager.GetString("FtpConnect", resourceCulture);
            }
        }
        
        internal static string Function_HelpKeyword {
            get {
                return ResourceManager.GetString("Function.HelpKeyword", resourceCulture);
            }
        }
        
        internal static string Function_Operators {
            get {
                return ResourceManager.GetString("Function.Operators", resourceCulture);
            }
        }
        
        internal static string FunctionHelpKeyword {
            get {
                return ResourceManager.GetString("FunctionHelpKeyword", resourceCulture);
            }
        }
        
        internal static string FunctionNotSupported {
            get {
                return ResourceManager.GetString("FunctionNotSupported", resourceCulture);
            }
        }
        
        internal static string HostVersionArgumentException {
            get {
                return ResourceManager.GetString("HostVersionArgumentException", resourceCulture);
            }
        }
        
        internal static string ImageMagnification {
            get {
                return ResourceManager.GetString("ImageMagnification", resourceCulture);
            }
        }
        
        internal static string ImageToEmulatorException {
            get {
                return ResourceManager.GetString("ImageToEmulatorException", resourceCulture);
            }
        }
        
        internal static string InsertErrorCaption {
            get {
                return ResourceManager.GetString("InsertErrorCaption", resourceCulture);
            }
        }
        
        internal static string InSightLocked {
            get {
                return ResourceManager.GetString("InSightLocked", resourceCulture);
            }
        }
        
        internal static string InSightLockedException {
            get {
                return ResourceManager.GetString("InSightLockedException", resourceCulture);
            }
        }
        
        internal static string InsightSensorMustBeRestarted {
            get {
                return ResourceManager.GetString("InsightSensorMustBeRestarted", resourceCulture);
            }
        }
        
        internal static string InSightSocket {
            get {
                return ResourceManager.GetString("InSightSocket", resourceCulture);
            }
        }
        
        internal static string InsufficientBlankColumns {
            get {
                return ResourceManager.GetString("InsufficientBlankColumns", resourceCulture);
            }
        }
        
        internal static string InsufficientBlankRows {
            get {
                return ResourceManager.GetString("InsufficientBlankRows", resourceCulture);
            }
        }
        
        internal static string InsufficientReadPermissions {
            get {
                return ResourceManager.GetString("InsufficientReadPermissions", resourceCulture);
            }
        }
        
        internal static string InsufficientWritePermissions {
            get {
                return ResourceManager.GetString("InsufficientWritePermissions", resourceCulture);
            }
        }
        
        internal static string Integer {
            get {
                return ResourceManager.GetString("Integer", resourceCulture);
            }
        }
        
        internal static string InternalConnect {
            get {
                return ResourceManager.GetString("InternalConnect", resourceCulture);
            }
        }
        
        internal static string InternalError {
            get {
                return ResourceManager.GetString("InternalError", resourceCulture);
            }
        }
        
        internal static string InternalSystemError {
            get {
                return ResourceManager.GetString("InternalSystemError", resourceCulture);
            }
        }
        
        internal static string InvalidCell {
            get {
                return ResourceManager.GetString("InvalidCell", resourceCulture);
            }
        }
        
        internal static string InvalidExpression {
            get {
                return ResourceManager.GetString("InvalidExpression", resourceCulture);
            }
        }
        
        internal static string InvalidFilename {
            get {
                return ResourceManager.GetString("InvalidFilename", resourceCulture);
            }
        }
        
        internal static string InvalidHostName {
            get {
                return ResourceManager.GetString("InvalidHostName", resourceCulture);
            }
        }
        
        internal static string InvalidIOType {
            get {
                return ResourceManager.GetString("InvalidIOType", resourceCulture);
            }
        }
        
        internal static string InvalidLicenseFile {
            get {
                return ResourceManager.GetString("InvalidLicenseFile", resourceCulture);
            }
        }
        
        internal static string InvalidLogonException {
            get {
                return ResourceManager.GetString("InvalidLogonException", resourceCulture);
            }
        }
        
        internal static string InvalidPassword {
            get {
                return ResourceManager.GetString("InvalidPassword", resourceCulture);
            }
        }
        
        internal static string InvalidSensorName {
            get {
                return ResourceManager.GetString("InvalidSensorName", resourceCulture);
            }
        }
        
        internal static string InvalidUsername {
            get {
                return ResourceManager.GetString("InvalidUsername", resourceCulture);
            }
        }
        
        internal static string InvalidValue {
            get {
                return ResourceManager.GetString("InvalidValue", resourceCulture);
            }
        }
        
        internal static string InvalidVersion {
            get {
                return ResourceManager.GetString("InvalidVersion", resourceCulture);
            }
        }
        
        internal static string InvalidVersionString {
            get {
                return ResourceManager.GetString("InvalidVersionString", resourceCulture);
            }
        }
        
        internal static string InvalidWizardDataTitle {
            get {
                return ResourceManager.GetString("InvalidWizardDataTitle", resourceCulture);
            }
        }
        
        internal static string IOLineNotSupported {
            get {
                return ResourceManager.GetString("IOLineNotSupported", resourceCulture);
            }
        }
        
        internal static string IOParameterNotSupported {
            get {
                return ResourceManager.GetString("IOParameterNotSupported", resourceCulture);
            }
        }
        
        internal static string IPAddressBroadcastHostError {
            get {
                return ResourceManager.GetString("IPAddressBroadcastHostError", resourceCulture);
            }
        }
        
        internal static string IPAddressFirstOctetError {
            get {
                return ResourceManager.GetString("IPAddressFirstOctetError", resourceCulture);
            }
        }
        
        internal static string IPAddressNotSpecified {
            get {
                return ResourceManager.GetString("IPAddressNotSpecified", resourceCulture);
            }
        }
        
        internal static string IPAddressZeroHostError {
            get {
                return ResourceManager.GetString("IPAddressZeroHostError", resourceCulture);
            }
        }
        
        internal static string IspEncodingConversionOverflow {
            get {
                return ResourceManager.GetString("IspEncodingConversionOverflow", resourceCulture);
            }
        }
        
        internal static string IspEncodingLanguageNotSupported {
            get {
                return ResourceManager.GetString("IspEncodingLanguageNotSupported", resourceCulture);
            }
        }
        
        internal static string IspEncodingSpecifiedLanguageNotSupported {
            get {
                return ResourceManager.GetString("IspEncodingSpecifiedLanguageNotSupported", resourceCulture);
            }
        }
        
        internal static string JobInfoColumnWidthException {
            get {
                return ResourceManager.GetString("JobInfoColumnWidthException", resourceCulture);
            }
        }
        
        internal static string JobInfoRowHeightException {
            get {
                return ResourceManager.GetString("JobInfoRowHeightException", resourceCulture);
            }
        }
        
        internal static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }
        
        internal static string LastFailedImage {
            get {
                return ResourceManager.GetString("LastFailedImage", resourceCulture);
            }
        }
        
        internal static string LiveAcquisitionException {
            get {
                return ResourceManager.GetString("LiveAcquisitionException", resourceCulture);
            }
        }
        
        internal static string LoadCompleteFailure {
            get {
                return ResourceManager.GetString("LoadCompleteFailure", resourceCulture);
            }
        }
        
        internal static string LoadCompleteSuccess {
            get {
                return ResourceManager.GetString("LoadCompleteSuccess", resourceCulture);
            }
        }
        
        internal static string LocalConnection {
            get {
                return ResourceManager.GetString("LocalConnection", resourceCulture);
            }
        }
        
        internal static string LowLightMode {
            get {
                return ResourceManager.GetString("LowLightMode", resourceCulture);
            }
        }
        
        internal static string MemberOfSolmetorSupportedTools {
            get {
                return ResourceManager.GetString("MemberOfSolmetorSupportedTools", resourceCulture);
            }
        }
        
        internal static string NativeModeResponseException {
            get {
                return ResourceManager.GetString("NativeModeResponseException", resourceCulture);
            }
        }
        
        internal static string NativeModeTimeoutException {
            get {
                return ResourceManager.GetString("NativeModeTimeoutException", resourceCulture);
            }
        }
        
        internal static string NeedConnectCompleted {
            get {
                return ResourceManager.GetString("NeedConnectCompleted", resourceCulture);
            }
        }
        
        internal static string NetworkException {
            get {
                return ResourceManager.GetString("NetworkException", resourceCulture);
            }
        }
        
        internal static string NetworkMonitor_CogNamerErrorCode_ErrorInsufficientPrivilege {
            get {
                return ResourceManager.GetString("NetworkMonitor.CogNamerErrorCode.ErrorInsufficientPrivilege", resourceCulture);
            }
        }
        
        internal static string NetworkMonitor_CogNamerErrorCode_ErrorInvalidNetworkSettings {
            get {
                return ResourceManager.GetString("NetworkMonitor.CogNamerErrorCode.ErrorInvalidNetworkSettings", resourceCulture);
            }
        }
        
        internal static string NetworkMonitor_CogNamerErrorCode_ErrorInvalidPassword {
            get {
                return ResourceManager.GetString("NetworkMonitor.CogNamerErrorCode.ErrorInvalidPassword", resourceCulture);
            }
        }
        
        internal static string NetworkMonitor_CogNamerErrorCode_ErrorInvalidUsername {
            get {
                return ResourceManager.GetString("NetworkMonitor.CogNamerErrorCode.ErrorInvalidUsername", resourceCulture);
            }
        }
        
        internal static string NetworkMonitor_CogNamerErrorCode_ErrorMissingRequiredRecord {
            get {
                return ResourceManager.GetString("NetworkMonitor.CogNamerErrorCode.ErrorMissingRequiredRecord", resourceCulture);
            }
        }
        
        internal static string NetworkMonitor_CogNamerErrorCode_ErrorUnsupportedCommand {
            get {
                return ResourceManager.GetString("NetworkMonitor.CogNamerErrorCode.ErrorUnsupportedCommand", resourceCulture);
            }
        }
        
        internal static string NetworkMonitor_CogNamerErrorCode_Failed {
            get {
                return ResourceManager.GetString("NetworkMonitor.CogNamerErrorCode.Failed", resourceCulture);
            }
        }
        
        internal static string NetworkMonitor_ResponseNotReceived {
            get {
                return ResourceManager.GetString("NetworkMonitor.ResponseNotReceived", resourceCulture);
            }
        }
        
        internal static string NoResponse {
            get {
                return ResourceManager.GetString("NoResponse", resourceCulture);
            }
        }
        
        internal static string NotAuthorized {
            get {
                return ResourceManager.GetString("NotAuthorized", resourceCulture);
            }
        }
        
        internal static string NotConnectedException {
            get {
                return ResourceManager.GetString("NotConnectedException", resourceCulture);
            }
        }
        
        internal static string NotLicensedException {
            get {
                return ResourceManager.GetString("NotLicensedException", resourceCulture);
            }
        }
        
        internal static string NotOfflineException {
            get {
                return ResourceManager.GetString("NotOfflineException", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneAddAutoSegmentTask {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneAddAutoSegmentTask", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneAutoSegmentTask {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneAutoSegmentTask", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneManualSegmentTask {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneManualSegmentTask", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneUnexpectedError {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneUnexpectedError", resourceCulture);
            }
        }
        
        internal static string Operators {
            get {
                return ResourceManager.GetString("Operators", resourceCulture);
            }
        }
        
        internal static string ParameterLengthExceeded {
            get {
                return ResourceManager.GetString("ParameterLengthExceeded", resourceCulture);
            }
        }
        
        internal static string PolygonMaximumPoints {
            get {
                return ResourceManager.GetString("PolygonMaximumPoints", resourceCulture);
            }
        }
        
        internal static string PolygonMinimumPoints {
            get {
                return ResourceManager.GetString("PolygonMinimumPoints", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescAll {
            get {
                return ResourceManager.GetString("PrivilegeDescAll", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescFENVAVEL {
            get {
                return ResourceManager.GetString("PrivilegeDescFENVAVEL", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescCDSACCOUNTMANAGEMENT {
            get {
                return ResourceManager.GetString("PrivilegeDescCDSACCOUNTMANAGEMENT", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescCDSMANAGE {
            get {
                return ResourceManager.GetString("PrivilegeDescCDSMANAGE", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescCDSSERVERSETTINGS {
            get {
                return ResourceManager.GetString("PrivilegeDescCDSSERVERSETTINGS", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescIS {
            get {
                return ResourceManager.GetString("PrivilegeDescIS", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescIS2AUTH {
            get {
                return ResourceManager.GetString("PrivilegeDescIS2AUTH", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISCFG {
            get {
                return ResourceManager.GetString("PrivilegeDescISCFG", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISCFGJOB {
            get {
                return ResourceManager.GetString("PrivilegeDescISCFGJOB", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISCSTMALL {
            get {
                return ResourceManager.GetString("PrivilegeDescISCSTMALL", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISE {
            get {
                return ResourceManager.GetString("PrivilegeDescISE", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISECFG {
            get {
                return ResourceManager.GetString("PrivilegeDescISECFG", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISEDITJOB {
            get {
                return ResourceManager.GetString("PrivilegeDescISEDITJOB", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISEEXIT {
            get {
                return ResourceManager.GetString("PrivilegeDescISEEXIT", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISEJOBEDITOR {
            get {
                return ResourceManager.GetString("PrivilegeDescISEJOBEDITOR", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISEMNT {
            get {
                return ResourceManager.GetString("PrivilegeDescISEMNT", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISEOPS {
            get {
                return ResourceManager.GetString("PrivilegeDescISEOPS", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISETESTRUN {
            get {
                return ResourceManager.GetString("PrivilegeDescISETESTRUN", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISFILE {
            get {
                return ResourceManager.GetString("PrivilegeDescISFILE", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISIMAGE {
            get {
                return ResourceManager.GetString("PrivilegeDescISIMAGE", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISJOB {
            get {
                return ResourceManager.GetString("PrivilegeDescISJOB", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISMNT {
            get {
                return ResourceManager.GetString("PrivilegeDescISMNT", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISOPENFILE {
            get {
                return ResourceManager.GetString("PrivilegeDescISOPENFILE", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISOPENJOB {
            get {
                return ResourceManager.GetString("PrivilegeDescISOPENJOB", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISOPS {
            get {
                return ResourceManager.GetString("PrivilegeDescISOPS", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISSAVE {
            get {
                return ResourceManager.GetString("PrivilegeDescISSAVE", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISSAVEALL {
            get {
                return ResourceManager.GetString("PrivilegeDescISSAVEALL", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISSAVEJOBAS {
            get {
                return ResourceManager.GetString("PrivilegeDescISSAVEJOBAS", resourceCulture);
            }
        }
        
        internal static string PrivilegeDescISWRITEFILE {
            get {
                return ResourceManager.GetString("PrivilegeDescISWRITEFILE", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameAll {
            get {
                return ResourceManager.GetString("PrivilegeNameAll", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameFENVAVEL {
            get {
                return ResourceManager.GetString("PrivilegeNameFENVAVEL", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameCDSACCOUNTMANAGEMENT {
            get {
                return ResourceManager.GetString("PrivilegeNameCDSACCOUNTMANAGEMENT", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameCDSMANAGE {
            get {
                return ResourceManager.GetString("PrivilegeNameCDSMANAGE", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameCDSSERVERSETTINGS {
            get {
                return ResourceManager.GetString("PrivilegeNameCDSSERVERSETTINGS", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameIS {
            get {
                return ResourceManager.GetString("PrivilegeNameIS", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameIS2AUTH {
            get {
                return ResourceManager.GetString("PrivilegeNameIS2AUTH", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISCFG {
            get {
                return ResourceManager.GetString("PrivilegeNameISCFG", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISCFGJOB {
            get {
                return ResourceManager.GetString("PrivilegeNameISCFGJOB", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISCSTMALL {
            get {
                return ResourceManager.GetString("PrivilegeNameISCSTMALL", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISE {
            get {
                return ResourceManager.GetString("PrivilegeNameISE", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISECFG {
            get {
                return ResourceManager.GetString("PrivilegeNameISECFG", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISEDITJOB {
            get {
                return ResourceManager.GetString("PrivilegeNameISEDITJOB", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISEEXIT {
            get {
                return ResourceManager.GetString("PrivilegeNameISEEXIT", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISEJOBEDITOR {
            get {
                return ResourceManager.GetString("PrivilegeNameISEJOBEDITOR", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISEMNT {
            get {
                return ResourceManager.GetString("PrivilegeNameISEMNT", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISEOPS {
            get {
                return ResourceManager.GetString("PrivilegeNameISEOPS", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISETESTRUN {
            get {
                return ResourceManager.GetString("PrivilegeNameISETESTRUN", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISFILE {
            get {
                return ResourceManager.GetString("PrivilegeNameISFILE", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISIMAGE {
            get {
                return ResourceManager.GetString("PrivilegeNameISIMAGE", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISJOB {
            get {
                return ResourceManager.GetString("PrivilegeNameISJOB", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISMNT {
            get {
                return ResourceManager.GetString("PrivilegeNameISMNT", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISOPENFILE {
            get {
                return ResourceManager.GetString("PrivilegeNameISOPENFILE", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISOPENJOB {
            get {
                return ResourceManager.GetString("PrivilegeNameISOPENJOB", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISOPS {
            get {
                return ResourceManager.GetString("PrivilegeNameISOPS", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISSAVE {
            get {
                return ResourceManager.GetString("PrivilegeNameISSAVE", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISSAVEALL {
            get {
                return ResourceManager.GetString("PrivilegeNameISSAVEALL", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISSAVEJOBAS {
            get {
                return ResourceManager.GetString("PrivilegeNameISSAVEJOBAS", resourceCulture);
            }
        }
        
        internal static string PrivilegeNameISWRITEFILE {
            get {
                return ResourceManager.GetString("PrivilegeNameISWRITEFILE", resourceCulture);
            }
        }
        
        internal static string ProtectedCell {
            get {
                return ResourceManager.GetString("ProtectedCell", resourceCulture);
            }
        }
        
        internal static string RequiresJobFile {
            get {
                return ResourceManager.GetString("RequiresJobFile", resourceCulture);
            }
        }
        
        internal static string RQMemoryAllocation {
            get {
                return ResourceManager.GetString("RQMemoryAllocation", resourceCulture);
            }
        }
        
        internal static string SaveCompleteFailure {
            get {
                return ResourceManager.GetString("SaveCompleteFailure", resourceCulture);
            }
        }
        
        internal static string SaveCompleteSuccess {
            get {
                return ResourceManager.GetString("SaveCompleteSuccess", resourceCulture);
            }
        }
        
        internal static string SaveJobTimoutOccurredError {
            get {
                return ResourceManager.GetString("SaveJobTimoutOccurredError", resourceCulture);
            }
        }
        
        internal static string SensorAlreadyConnectedException {
            get {
                return ResourceManager.GetString("SensorAlreadyConnectedException", resourceCulture);
            }
        }
        
        internal static string ServerConnect {
            get {
                return ResourceManager.GetString("ServerConnect", resourceCulture);
            }
        }
        
        internal static string ServerNotConnected {
            get {
                return ResourceManager.GetString("ServerNotConnected", resourceCulture);
            }
        }
        
        internal static string SetPropertyError {
            get {
                return ResourceManager.GetString("SetPropertyError", resourceCulture);
            }
        }
        
        internal static string SetValueFailed {
            get {
                return ResourceManager.GetString("SetValueFailed", resourceCulture);
            }
        }
        
        internal static string SingleArgFail {
            get {
                return ResourceManager.GetString("SingleArgFail", resourceCulture);
            }
        }
        
        internal static string SingleArgPass {
            get {
                return ResourceManager.GetString("SingleArgPass", resourceCulture);
            }
        }
        
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        internal static string String {
            get {
                return ResourceManager.GetString("String", resourceCulture);
            }
        }
        
        internal static string SubnetMaskInvalidForIpClassError {
            get {
                return ResourceManager.GetString("SubnetMaskInvalidForIpClassError", resourceCulture);
            }
        }
        
        internal static string SubnetMaskNotContiguousError {
            get {
                return ResourceManager.GetString("SubnetMaskNotContiguousError", resourceCulture);
            }
        }
        
        internal static string TagHandlerNullTagNotAllowedException {
            get {
                return ResourceManager.GetString("TagHandlerNullTagNotAllowedException", resourceCulture);
            }
        }
        
        internal static string TagHandlerTagsNotSupportedException {
            get {
                return ResourceManager.GetString("TagHandlerTagsNotSupportedException", resourceCulture);
            }
        }
        
        internal static string TagIsAnAction {
            get {
                return ResourceManager.GetString("TagIsAnAction", resourceCulture);
            }
        }
        
        internal static string TimeoutValue {
            get {
                return ResourceManager.GetString("TimeoutValue", resourceCulture);
            }
        }
        
        internal static string ToolStatus {
            get {
                return ResourceManager.GetString("ToolStatus", resourceCulture);
            }
        }
        
        internal static string True {
            get {
                return ResourceManager.GetString("True", resourceCulture);
            }
        }
        
        internal static string UnableToCompleteAction {
            get {
                return ResourceManager.GetString("UnableToCompleteAction", resourceCulture);
            }
        }
        
        internal static string UndoActionAutoFitColumn {
            get {
                return ResourceManager.GetString("UndoActionAutoFitColumn", resourceCulture);
            }
        }
        
        internal static string UndoActionAutoFitColumns {
            get {
                return ResourceManager.GetString("UndoActionAutoFitColumns", resourceCulture);
            }
        }
        
        internal static string UndoActionAutoFitRow {
            get {
                return ResourceManager.GetString("UndoActionAutoFitRow", resourceCulture);
            }
        }
        
        internal static string UndoActionAutoFitRows {
            get {
                return ResourceManager.GetString("UndoActionAutoFitRows", resourceCulture);
            }
        }
        
        internal static string UndoActionCellState {
            get {
                return ResourceManager.GetString("UndoActionCellState", resourceCulture);
            }
        }
        
        internal static string UndoActionClear {
            get {
                return ResourceManager.GetString("UndoActionClear", resourceCulture);
            }
        }
        
        internal static string UndoActionClearAll {
            get {
                return ResourceManager.GetString("UndoActionClearAll", resourceCulture);
            }
        }
        
        internal static string UndoActionClearOPCTags {
            get {
                return ResourceManager.GetString("UndoActionClearOPCTags", resourceCulture);
            }
        }
        
        internal static string UndoActionColumnWidth {
            get {
                return ResourceManager.GetString("UndoActionColumnWidth", resourceCulture);
            }
        }
        
        internal static string UndoActionDeleteCell {
            get {
                return ResourceManager.GetString("UndoActionDeleteCell", resourceCulture);
            }
        }
        
        internal static string UndoActionDeleteCells {
            get {
                return ResourceManager.GetString("UndoActionDeleteCells", resourceCulture);
            }
        }
        
        internal static string UndoActionDeleteColumn {
            get {
                return ResourceManager.GetString("UndoActionDeleteColumn", resourceCulture);
            }
        }
        
        internal static string UndoActionDeleteColumns {
            get {
                return ResourceManager.GetString("UndoActionDeleteColumns", resourceCulture);
            }
        }
        
        internal static string UndoActionDeleteRow {
            get {
                return ResourceManager.GetString("UndoActionDeleteRow", resourceCulture);
            }
        }
        
        internal static string UndoActionDeleteRows {
            get {
                return ResourceManager.GetString("UndoActionDeleteRows", resourceCulture);
            }
        }
        
        internal static string UndoActionExpression {
            get {
                return ResourceManager.GetString("UndoActionExpression", resourceCulture);
            }
        }
        
        internal static string UndoActionGraphicChange {
            get {
                return ResourceManager.GetString("UndoActionGraphicChange", resourceCulture);
            }
        }
        
        internal static string UndoActionHideColumn {
            get {
                return ResourceManager.GetString("UndoActionHideColumn", resourceCulture);
            }
        }
        
        internal static string UndoActionHideColumns {
            get {
                return ResourceManager.GetString("UndoActionHideColumns", resourceCulture);
            }
        }
        
        internal static string UndoActionHideRow {
            get {
                return ResourceManager.GetString("UndoActionHideRow", resourceCulture);
            }
        }
        
        internal static string UndoActionHideRows {
            get {
                return ResourceManager.GetString("UndoActionHideRows", resourceCulture);
            }
        }
        
        internal static string UndoActionInsertCell {
            get {
                return ResourceManager.GetString("UndoActionInsertCell", resourceCulture);
            }
        }
        
        internal static string UndoActionInsertCells {
            get {
                return ResourceManager.GetString("UndoActionInsertCells", resourceCulture);
            }
        }
        
        internal static string UndoActionInsertColumn {
            get {
                return ResourceManager.GetString("UndoActionInsertColumn", resourceCulture);
            }
        }
        
        internal static string UndoActionInsertColumns {
            get {
                return ResourceManager.GetString("UndoActionInsertColumns", resourceCulture);
            }
        }
        
        internal static string UndoActionInsertRow {
            get {
                return ResourceManager.GetString("UndoActionInsertRow", resourceCulture);
            }
        }
        
        internal static string UndoActionInsertRows {
            get {
                return ResourceManager.GetString("UndoActionInsertRows", resourceCulture);
            }
        }
        
        internal static string UndoActionOPCTag {
            get {
                return ResourceManager.GetString("UndoActionOPCTag", resourceCulture);
            }
        }
        
        internal static string UndoActionOPCTagChanges {
            get {
                return ResourceManager.GetString("UndoActionOPCTagChanges", resourceCulture);
            }
        }
        
        internal static string UndoActionPaste {
            get {
                return ResourceManager.GetString("UndoActionPaste", resourceCulture);
            }
        }
        
        internal static string UndoActionPropertySheet {
            get {
                return ResourceManager.GetString("UndoActionPropertySheet", resourceCulture);
            }
        }
        
        internal static string UndoActionRowHeight {
            get {
                return ResourceManager.GetString("UndoActionRowHeight", resourceCulture);
            }
        }
        
        internal static string UndoActionUnhideColumn {
            get {
                return ResourceManager.GetString("UndoActionUnhideColumn", resourceCulture);
            }
        }
        
        internal static string UndoActionUnhideColumns {
            get {
                return ResourceManager.GetString("UndoActionUnhideColumns", resourceCulture);
            }
        }
        
        internal static string UndoActionUnhideRow {
            get {
                return ResourceManager.GetString("UndoActionUnhideRow", resourceCulture);
            }
        }
        
        internal static string UndoActionUnhideRows {
            get {
                return ResourceManager.GetString("UndoActionUnhideRows", resourceCulture);
            }
        }
        
        internal static string UndoClearEasybuilderTag {
            get {
                return ResourceManager.GetString("UndoClearEasybuilderTag", resourceCulture);
            }
        }
        
        internal static string UndoHandlerClearComments {
            get {
                return ResourceManager.GetString("UndoHandlerClearComments", resourceCulture);
            }
        }
        
        internal static string UndoHandlerClearFormats {
            get {
                return ResourceManager.GetString("UndoHandlerClearFormats", resourceCulture);
            }
        }
        
        internal static string UndoHandlerClearPermission {
            get {
                return ResourceManager.GetString("UndoHandlerClearPermission", resourceCulture);
            }
        }
        
        internal static string UndoHandlerFormatCells {
            get {
                return ResourceManager.GetString("UndoHandlerFormatCells", resourceCulture);
            }
        }
        
        internal static string UndoHandlerInsertComments {
            get {
                return ResourceManager.GetString("UndoHandlerInsertComments", resourceCulture);
            }
        }
        
        internal static string UndoHandlerRedoText {
            get {
                return ResourceManager.GetString("UndoHandlerRedoText", resourceCulture);
            }
        }
        
        internal static string UndoHandlerTagsNotSupported {
            get {
                return ResourceManager.GetString("UndoHandlerTagsNotSupported", resourceCulture);
            }
        }
        
        internal static string UndoHandlerUndoText {
            get {
                return ResourceManager.GetString("UndoHandlerUndoText", resourceCulture);
            }
        }
        
        internal static string UndoInsertEasybuilderTag {
            get {
                return ResourceManager.GetString("UndoInsertEasybuilderTag", resourceCulture);
            }
        }
        
        internal static string UndoScriptEdit {
            get {
                return ResourceManager.GetString("UndoScriptEdit", resourceCulture);
            }
        }
        
        internal static string UnexpectedSensorResponse {
            get {
                return ResourceManager.GetString("UnexpectedSensorResponse", resourceCulture);
            }
        }
        
        internal static string UnknownCellType {
            get {
                return ResourceManager.GetString("UnknownCellType", resourceCulture);
            }
        }
        
        internal static string UnlicensedCell {
            get {
                return ResourceManager.GetString("UnlicensedCell", resourceCulture);
            }
        }
        
        internal static string UpdateCustomPrivilege {
            get {
                return ResourceManager.GetString("UpdateCustomPrivilege", resourceCulture);
            }
        }
        
        internal static string UserNeedsFullAccess {
            get {
                return ResourceManager.GetString("UserNeedsFullAccess", resourceCulture);
            }
        }
        
        internal static string ViewActiveRangeException {
            get {
                return ResourceManager.GetString("ViewActiveRangeException", resourceCulture);
            }
        }
        
        internal static string ViewActiveRangeExceptionMessage {
            get {
                return ResourceManager.GetString("ViewActiveRangeExceptionMessage", resourceCulture);
            }
        }
        
        internal static string ViewCurrentLocationException {
            get {
                return ResourceManager.GetString("ViewCurrentLocationException", resourceCulture);
            }
        }
        
        internal static string ViewCurrentLocationExceptionMessage {
            get {
                return ResourceManager.GetString("ViewCurrentLocationExceptionMessage", resourceCulture);
            }
        }
        
        internal static string ViewNotCurrent {
            get {
                return ResourceManager.GetString("ViewNotCurrent", resourceCulture);
            }
        }
        
        internal static string XmlResponseError {
            get {
                return ResourceManager.GetString("XmlResponseError", resourceCulture);
            }
        }
    }
}
