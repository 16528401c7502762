namespace Cognex.VisionView.Platform.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.VisionView.Platform.Properties.Strings", typeof(Strings).Assembly);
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
        
        internal static string Abort {
            get {
                return ResourceManager.GetString("Abort", resourceCulture);
            }
        }
        
        internal static string AccessDenied {
            get {
                return ResourceManager.GetString("AccessDenied", resourceCulture);
            }
        }
        
        internal static string ActivationFailure {
            get {
                return ResourceManager.GetString("ActivationFailure", resourceCulture);
            }
        }
        
        internal static string ActivationIDIsInvalid {
            get {
                return ResourceManager.GetString("ActivationIDIsInvalid", resourceCulture);
            }
        }
        
        internal static string ActivationIDIsNotValidForDevice {
            get {
                return ResourceManager.GetString("ActivationIDIsNotValidForDevice", resourceCulture);
            }
        }
        
        internal static string AdministratorPasswordWasNotChanged {
            get {
                return ResourceManager.GetString("AdministratorPasswordWasNotChanged", resourceCulture);
            }
        }
        
        internal static string AllImages {
            get {
                return ResourceManager.GetString("AllImages", resourceCulture);
            }
        }
        
        internal static string AllSensors {
            get {
                return ResourceManager.GetString("AllSensors", resourceCulture);
            }
        }
        
        internal static string AppNotCompatible {
            get {
                return ResourceManager.GetString("AppNotCompatible", resourceCulture);
            }
        }
        
        internal static string AreYouSure {
            get {
                return ResourceManager.GetString("AreYouSure", resourceCulture);
            }
        }
        
        internal static string AtLeastOneOptionMustBeSelected {
            get {
                return ResourceManager.GetString("AtLeastOneOptionMustBeSelected", resourceCulture);
            }
        }
        
        internal static string AtLeastOneStatusForImageToDisplayMustBeSelected {
            get {
                return ResourceManager.GetString("AtLeastOneStatusForImageToDisplayMustBeSelected", resourceCulture);
            }
        }
        
        internal static string BacklightDimmingOff {
            get {
                return ResourceManager.GetString("BacklightDimmingOff", resourceCulture);
            }
        }
        
        internal static string BacklightInactivityTimeout_1 {
            get {
                return ResourceManager.GetString("BacklightInactivityTimeout_1", resourceCulture);
            }
        }
        
        internal static string BacklightIntensityTimeoutNever {
            get {
                return ResourceManager.GetString("BacklightIntensityTimeoutNever", resourceCulture);
            }
        }
        
        internal static string BackupFailureToBackupFeatures {
            get {
                return ResourceManager.GetString("BackupFailureToBackupFeatures", resourceCulture);
            }
        }
        
        internal static string BackupInternalError {
            get {
                return ResourceManager.GetString("BackupInternalError", resourceCulture);
            }
        }
        
        internal static string BackupRestoreRemovableMediaNotAvailable {
            get {
                return ResourceManager.GetString("BackupRestoreRemovableMediaNotAvailable", resourceCulture);
            }
        }
        
        internal static string BackupRestoreRestoreFromRemovableMedia {
            get {
                return ResourceManager.GetString("BackupRestoreRestoreFromRemovableMedia", resourceCulture);
            }
        }
        
        internal static string BackupToRemovableMedia {
            get {
                return ResourceManager.GetString("BackupToRemovableMedia", resourceCulture);
            }
        }
        
        internal static string BeforeCalibrationCanOccurTheSystemWillBeRestartedToApplyAllPendingChanges {
            get {
                return ResourceManager.GetString("BeforeCalibrationCanOccurTheSystemWillBeRestartedToApplyAllPendingChanges", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string ChangingTheseSettingsWillRequireTheSystemToRestart {
            get {
                return ResourceManager.GetString("ChangingTheseSettingsWillRequireTheSystemToRestart", resourceCulture);
            }
        }
        
        internal static string CogPlatformFeatureAuthorizationProblemUnableToInstallFeature {
            get {
                return ResourceManager.GetString("CogPlatformFeatureAuthorizationProblemUnableToInstallFeature", resourceCulture);
            }
        }
        
        internal static string CogPlatformFeatureFeatureIsPendingUninstall {
            get {
                return ResourceManager.GetString("CogPlatformFeatureFeatureIsPendingUninstall", resourceCulture);
            }
        }
        
        internal static string CogPlatformFeatureFeatureNotFoundToUninstall {
            get {
                return ResourceManager.GetString("CogPlatformFeatureFeatureNotFoundToUninstall", resourceCulture);
            }
        }
        
        internal static string CogPlatformFeatureFileCorrupted {
            get {
                return ResourceManager.GetString("CogPlatformFeatureFileCorrupted", resourceCulture);
            }
        }
        
        internal static string CogPlatformFeatureMoreInformation {
            get {
                return ResourceManager.GetString("CogPlatformFeatureMoreInformation", resourceCulture);
            }
        }
        
        internal static string CogPlatformFeatureNotCompatible {
            get {
                return ResourceManager.GetString("CogPlatformFeatureNotCompatible", resourceCulture);
            }
        }
        
        internal static string CogPlatformFeatureProblemOccurredUnableToInstallFeature {
            get {
                return ResourceManager.GetString("CogPlatformFeatureProblemOccurredUnableToInstallFeature", resourceCulture);
            }
        }
        
        internal static string CogPlatformFeatureStorageProblemUnableToInstallFeature {
            get {
                return ResourceManager.GetString("CogPlatformFeatureStorageProblemUnableToInstallFeature", resourceCulture);
            }
        }
        
        internal static string CogPlatformFeatureTheFeaturesFileNotFound {
            get {
                return ResourceManager.GetString("CogPlatformFeatureTheFeaturesFileNotFound", resourceCulture);
            }
        }
        
        internal static string CogPlatformStorageProblemUnableToInstallFeature {
            get {
                return ResourceManager.GetString("CogPlatformStorageProblemUnableToInstallFeature", resourceCulture);
            }
        }
        
        internal static string ContinueQuery {
            get {
                return ResourceManager.GetString("ContinueQuery", resourceCulture);
            }
        }
        
        internal static string CurrentImage {
            get {
                return ResourceManager.GetString("CurrentImage", resourceCulture);
            }
        }
        
        internal static string CurrentJobIs {
            get {
                return ResourceManager.GetString("CurrentJobIs", resourceCulture);
            }
        }
        
        internal static string DefaultSaveImagePrefix {
            get {
                return ResourceManager.GetString("DefaultSaveImagePrefix", resourceCulture);
            }
        }
        
        internal static string DefaultSystemAddress {
            get {
                return ResourceManager.GetString("DefaultSystemAddress", resourceCulture);
            }
        }
        
        internal static string DefaultSystemDisplayName {
            get {
                return ResourceManager.GetString("DefaultSystemDisplayName", resourceCulture);
            }
        }
        
        internal static string DeleteJobConfirm {
            get {
                return ResourceManager.GetString("DeleteJobConfirm", resourceCulture);
            }
        }
        
        internal static string Detecting {
            get {
                return ResourceManager.GetString("Detecting", resourceCulture);
            }
        }
        
        internal static string DetectWillClearWarning {
            get {
                return ResourceManager.GetString("DetectWillClearWarning", resourceCulture);
            }
        }
        
        internal static string DisplaySettingsHaveBeenChangedDoYouWishToKeepTheNewDisplaySettings {
            get {
                return ResourceManager.GetString("DisplaySettingsHaveBeenChangedDoYouWishToKeepTheNewDisplaySettings", resourceCulture);
            }
        }
        
        internal static string DoYouReallyWantToReplaceThisJob {
            get {
                return ResourceManager.GetString("DoYouReallyWantToReplaceThisJob", resourceCulture);
            }
        }
        
        internal static string EnterAdministratorPassword {
            get {
                return ResourceManager.GetString("EnterAdministratorPassword", resourceCulture);
            }
        }
        
        internal static string EnterANameForTheImage {
            get {
                return ResourceManager.GetString("EnterANameForTheImage", resourceCulture);
            }
        }
        
        internal static string EnterANameForTheImageSet {
            get {
                return ResourceManager.GetString("EnterANameForTheImageSet", resourceCulture);
            }
        }
        
        internal static string EnterANumberBetween {
            get {
                return ResourceManager.GetString("EnterANumberBetween", resourceCulture);
            }
        }
        
        internal static string EnteringRunMode {
            get {
                return ResourceManager.GetString("EnteringRunMode", resourceCulture);
            }
        }
        
        internal static string EnteringSetupMode {
            get {
                return ResourceManager.GetString("EnteringSetupMode", resourceCulture);
            }
        }
        
        internal static string EnterNewSensorUserNameOrEmpty {
            get {
                return ResourceManager.GetString("EnterNewSensorUserNameOrEmpty", resourceCulture);
            }
        }
        
        internal static string EnterTheAddressForThisSensor {
            get {
                return ResourceManager.GetString("EnterTheAddressForThisSensor", resourceCulture);
            }
        }
        
        internal static string EnterTheDisplayNameForThisSensor {
            get {
                return ResourceManager.GetString("EnterTheDisplayNameForThisSensor", resourceCulture);
            }
        }
        
        internal static string EnterTheDNSDomainName {
            get {
                return ResourceManager.GetString("EnterTheDNSDomainName", resourceCulture);
            }
        }
        
        internal static string EnterTheIpAddressOfAnAlternateDnsServer {
            get {
                return ResourceManager.GetString("EnterTheIpAddressOfAnAlternateDnsServer", resourceCulture);
            }
        }
        
        internal static string EnterTheIpAddressOfTheDefaultGateway {
            get {
                return ResourceManager.GetString("EnterTheIpAddressOfTheDefaultGateway", resourceCulture);
            }
        }
        
        internal static string EnterTheIpAddressOfThePrimaryDnsServer {
            get {
                return ResourceManager.GetString("EnterTheIpAddressOfThePrimaryDnsServer", resourceCulture);
            }
        }
        
        internal static string EnterTheLocationOnTheMediaToSaveImages {
            get {
                return ResourceManager.GetString("EnterTheLocationOnTheMediaToSaveImages", resourceCulture);
            }
        }
        
        internal static string EnterTheNetworkDomain {
            get {
                return ResourceManager.GetString("EnterTheNetworkDomain", resourceCulture);
            }
        }
        
        internal static string EnterTheNetworkLocationToSaveImages {
            get {
                return ResourceManager.GetString("EnterTheNetworkLocationToSaveImages", resourceCulture);
            }
        }
        
        internal static string EnterTheNetworkNameForThisVisionviewSystem {
            get {
                return ResourceManager.GetString("EnterTheNetworkNameForThisVisionviewSystem", resourceCulture);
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
        
        internal static string EnterTheNewAdministratorPassword {
            get {
                return ResourceManager.GetString("EnterTheNewAdministratorPassword", resourceCulture);
            }
        }
        
        internal static string EnterTheNewSensorPassword {
            get {
                return ResourceManager.GetString("EnterTheNewSensorPassword", resourceCulture);
            }
        }
        
        internal static string EnterTheStaticIpAddressForThisDevice {
            get {
                return ResourceManager.GetString("EnterTheStaticIpAddressForThisDevice", resourceCulture);
            }
        }
        
        internal static string EnterTheSubnetMask {
            get {
                return ResourceManager.GetString("EnterTheSubnetMask", resourceCulture);
            }
        }
        
        internal static string EnterTheUsbLocationToSaveImages {
            get {
                return ResourceManager.GetString("EnterTheUsbLocationToSaveImages", resourceCulture);
            }
        }
        
        internal static string EnterUserName {
            get {
                return ResourceManager.GetString("EnterUserName", resourceCulture);
            }
        }
        
        internal static string EnterUserPassword {
            get {
                return ResourceManager.GetString("EnterUserPassword", resourceCulture);
            }
        }
        
        internal static string Error_DuplicateSysAddress {
            get {
                return ResourceManager.GetString("Error_DuplicateSysAddress", resourceCulture);
            }
        }
        
        internal static string Error_SysNotDefined {
            get {
                return ResourceManager.GetString("Error_SysNotDefined", resourceCulture);
            }
        }
        
        internal static string ErrorSavingImage {
            get {
                return ResourceManager.GetString("ErrorSavingImage", resourceCulture);
            }
        }
        
        internal static string ErrorWritingImages {
            get {
                return ResourceManager.GetString("ErrorWritingImages", resourceCulture);
            }
        }
        
        internal static string ErrorWritingImagesFullDevice {
            get {
                return ResourceManager.GetString("ErrorWritingImagesFullDevice", resourceCulture);
            }
        }
        
        internal static string ErrorWritingImagesToDevice {
            get {
                return ResourceManager.GetString("ErrorWritingImagesToDevice", resourceCulture);
            }
        }
        
        internal static string ExistingSystemDetailsScreenCaption {
            get {
                return ResourceManager.GetString("ExistingSystemDetailsScreenCaption", resourceCulture);
            }
        }
        
        internal static string FailedToSaveAllImages {
            get {
                return ResourceManager.GetString("FailedToSaveAllImages", resourceCulture);
            }
        }
        
        internal static string FailedToSetNetworkPermissionsToSaveFile {
            get {
                return ResourceManager.GetString("FailedToSetNetworkPermissionsToSaveFile", resourceCulture);
            }
        }
        
        internal static string FilmStripOptionsAll {
            get {
                return ResourceManager.GetString("FilmStripOptionsAll", resourceCulture);
            }
        }
        
        internal static string Finish {
            get {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }
        
        internal static string FirstImageFileNameInTheSequence {
            get {
                return ResourceManager.GetString("FirstImageFileNameInTheSequence", resourceCulture);
            }
        }
        
        internal static string InvalidEntry {
            get {
                return ResourceManager.GetString("InvalidEntry", resourceCulture);
            }
        }
        
        internal static string InvalidPassword {
            get {
                return ResourceManager.GetString("InvalidPassword", resourceCulture);
            }
        }
        
        internal static string LicenseFileCorrupted {
            get {
                return ResourceManager.GetString("LicenseFileCorrupted", resourceCulture);
            }
        }
        
        internal static string LicenseInvalidActivationID {
            get {
                return ResourceManager.GetString("LicenseInvalidActivationID", resourceCulture);
            }
        }
        
        internal static string LicenseInvalidDevice {
            get {
                return ResourceManager.GetString("LicenseInvalidDevice", resourceCulture);
            }
        }
        
        internal static string LicenseNetworkErrorOccured {
            get {
                return ResourceManager.GetString("LicenseNetworkErrorOccured", resourceCulture);
            }
        }
        
        internal static string LicenseSaveError {
            get {
                return ResourceManager.GetString("LicenseSaveError", resourceCulture);
            }
        }
        
        internal static string LicensingFailure {
            get {
                return ResourceManager.GetString("LicensingFailure", resourceCulture);
            }
        }
        
        internal static string LoggedOff {
            get {
                return ResourceManager.GetString("LoggedOff", resourceCulture);
            }
        }
        
        internal static string LogOff {
            get {
                return ResourceManager.GetString("LogOff", resourceCulture);
            }
        }
        
        internal static string LogOffUser {
            get {
                return ResourceManager.GetString("LogOffUser", resourceCulture);
            }
        }
        
        internal static string LogOn {
            get {
                return ResourceManager.GetString("LogOn", resourceCulture);
            }
        }
        
        internal static string MediaLocation {
            get {
                return ResourceManager.GetString("MediaLocation", resourceCulture);
            }
        }
        
        internal static string Menu {
            get {
                return ResourceManager.GetString("Menu", resourceCulture);
            }
        }
        
        internal static string MissingActivationid {
            get {
                return ResourceManager.GetString("MissingActivationid", resourceCulture);
            }
        }
        
        internal static string MissingProductToRemove {
            get {
                return ResourceManager.GetString("MissingProductToRemove", resourceCulture);
            }
        }
        
        internal static string NetworkPasswordWasNotChanged {
            get {
                return ResourceManager.GetString("NetworkPasswordWasNotChanged", resourceCulture);
            }
        }
        
        internal static string NewSystemDetailsScreenCaption {
            get {
                return ResourceManager.GetString("NewSystemDetailsScreenCaption", resourceCulture);
            }
        }
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string NoRemoveableDriveDetected {
            get {
                return ResourceManager.GetString("NoRemoveableDriveDetected", resourceCulture);
            }
        }
        
        internal static string NotAllowed {
            get {
                return ResourceManager.GetString("NotAllowed", resourceCulture);
            }
        }
        
        internal static string OfflineAreYouSure {
            get {
                return ResourceManager.GetString("OfflineAreYouSure", resourceCulture);
            }
        }
        
        internal static string OfflineConfirm {
            get {
                return ResourceManager.GetString("OfflineConfirm", resourceCulture);
            }
        }
        
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string OnlineAreYouSure {
            get {
                return ResourceManager.GetString("OnlineAreYouSure", resourceCulture);
            }
        }
        
        internal static string OnlineConfirm {
            get {
                return ResourceManager.GetString("OnlineConfirm", resourceCulture);
            }
        }
        
        internal static string OperatorAccessDenied {
            get {
                return ResourceManager.GetString("OperatorAccessDenied", resourceCulture);
            }
        }
        
        internal static string OptionsAllSystems {
            get {
                return ResourceManager.GetString("OptionsAllSystems", resourceCulture);
            }
        }
        
        internal static string OptionsOneSystem {
            get {
                return ResourceManager.GetString("OptionsOneSystem", resourceCulture);
            }
        }
        
        internal static string PasswordOnlyNeedsPassword {
            get {
                return ResourceManager.GetString("PasswordOnlyNeedsPassword", resourceCulture);
            }
        }
        
        internal static string PleaseRestartApplication {
            get {
                return ResourceManager.GetString("PleaseRestartApplication", resourceCulture);
            }
        }
        
        internal static string Previous {
            get {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }
        
        internal static string PuttingSensorsOnline {
            get {
                return ResourceManager.GetString("PuttingSensorsOnline", resourceCulture);
            }
        }
        
        internal static string ReenterTheNetworkPassword {
            get {
                return ResourceManager.GetString("ReenterTheNetworkPassword", resourceCulture);
            }
        }
        
        internal static string ReenterTheNewAdministratorPassword {
            get {
                return ResourceManager.GetString("ReenterTheNewAdministratorPassword", resourceCulture);
            }
        }
        
        internal static string ReenterTheNewSensorPassword {
            get {
                return ResourceManager.GetString("ReenterTheNewSensorPassword", resourceCulture);
            }
        }
        
        internal static string Refreshing {
            get {
                return ResourceManager.GetString("Refreshing", resourceCulture);
            }
        }
        
        internal static string RemovableMedia {
            get {
                return ResourceManager.GetString("RemovableMedia", resourceCulture);
            }
        }
        
        internal static string RestartDevice {
            get {
                return ResourceManager.GetString("RestartDevice", resourceCulture);
            }
        }
        
        internal static string RestartTheApplication {
            get {
                return ResourceManager.GetString("RestartTheApplication", resourceCulture);
            }
        }
        
        internal static string RestoreAllSettingsToFactoryDefaults {
            get {
                return ResourceManager.GetString("RestoreAllSettingsToFactoryDefaults", resourceCulture);
            }
        }
        
        internal static string RestoreFromRemovableMedia {
            get {
                return ResourceManager.GetString("RestoreFromRemovableMedia", resourceCulture);
            }
        }
        
        internal static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }
        
        internal static string RevertingToOldSettingsInNSeconds {
            get {
                return ResourceManager.GetString("RevertingToOldSettingsInNSeconds", resourceCulture);
            }
        }
        
        internal static string TheVisionviewDemoIsClosing {
            get {
                return ResourceManager.GetString("TheVisionviewDemoIsClosing", resourceCulture);
            }
        }
        
        internal static string ThisBackupIsForADifferentProduct {
            get {
                return ResourceManager.GetString("ThisBackupIsForADifferentProduct", resourceCulture);
            }
        }
        
        internal static string TimeoutTransferringTheFeature {
            get {
                return ResourceManager.GetString("TimeoutTransferringTheFeature", resourceCulture);
            }
        }
        
        internal static string USBBackupRestoreMissingFileOrDirectory {
            get {
                return ResourceManager.GetString("USBBackupRestoreMissingFileOrDirectory", resourceCulture);
            }
        }
        
        internal static string UserNameDefault {
            get {
                return ResourceManager.GetString("UserNameDefault", resourceCulture);
            }
        }
        
        internal static string ValueOutOfRange {
            get {
                return ResourceManager.GetString("ValueOutOfRange", resourceCulture);
            }
        }
        
        internal static string VVPCApplicationIsExiting {
            get {
                return ResourceManager.GetString("VVPCApplicationIsExiting", resourceCulture);
            }
        }
        
        internal static string VVPCApplicationWillClose {
            get {
                return ResourceManager.GetString("VVPCApplicationWillClose", resourceCulture);
            }
        }
        
        internal static string VVPCConfirmExit {
            get {
                return ResourceManager.GetString("VVPCConfirmExit", resourceCulture);
            }
        }
    }
}
