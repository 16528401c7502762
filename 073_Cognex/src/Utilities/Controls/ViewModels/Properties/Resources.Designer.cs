namespace Cognex.Utilities.Controls.ViewModels.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings (only the entries that
    ///   the code reads; the texts are in Resources.resx beside this file).
    /// </summary>
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Cognex.Utilities.Controls.ViewModels.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string APossibleDuplicateIPProblemExistsTheAttemptTo {
            get {
                return ResourceManager.GetString("APossibleDuplicateIPProblemExistsTheAttemptTo", resourceCulture);
            }
        }

        public static string AuthenticationFailure {
            get {
                return ResourceManager.GetString("AuthenticationFailure", resourceCulture);
            }
        }

        public static string CNSCertificate {
            get {
                return ResourceManager.GetString("CNSCertificate", resourceCulture);
            }
        }

        public static string ConfigureSecureConnection {
            get {
                return ResourceManager.GetString("ConfigureSecureConnection", resourceCulture);
            }
        }

        public static string ConfirmInstallCnsCa {
            get {
                return ResourceManager.GetString("ConfirmInstallCnsCa", resourceCulture);
            }
        }

        public static string ConfirmUsingCertificateIssueToAnotherAddress {
            get {
                return ResourceManager.GetString("ConfirmUsingCertificateIssueToAnotherAddress", resourceCulture);
            }
        }

        public static string ConfirmUsingInvalidCustomCertificate {
            get {
                return ResourceManager.GetString("ConfirmUsingInvalidCustomCertificate", resourceCulture);
            }
        }

        public static string CouldNotLoadMultiSyncConfiguration {
            get {
                return ResourceManager.GetString("CouldNotLoadMultiSyncConfiguration", resourceCulture);
            }
        }

        public static string CouldNotRetrieveUpdateFile {
            get {
                return ResourceManager.GetString("CouldNotRetrieveUpdateFile", resourceCulture);
            }
        }

        public static string CouldNotUnpackUpdateFile {
            get {
                return ResourceManager.GetString("CouldNotUnpackUpdateFile", resourceCulture);
            }
        }

        public static string CustomCertificate {
            get {
                return ResourceManager.GetString("CustomCertificate", resourceCulture);
            }
        }

        public static string CustomCertificateAdvancedWarning {
            get {
                return ResourceManager.GetString("CustomCertificateAdvancedWarning", resourceCulture);
            }
        }

        public static string DefaultChildDeviceName {
            get {
                return ResourceManager.GetString("DefaultChildDeviceName", resourceCulture);
            }
        }

        public static string DefaultGatewayAddressMustBeOnSameSubnetAsTheIP {
            get {
                return ResourceManager.GetString("DefaultGatewayAddressMustBeOnSameSubnetAsTheIP", resourceCulture);
            }
        }

        public static string DefaultMacAddress {
            get {
                return ResourceManager.GetString("DefaultMacAddress", resourceCulture);
            }
        }

        public static string DeviceRestartedConnectionSecurityIsSetTo0 {
            get {
                return ResourceManager.GetString("DeviceRestartedConnectionSecurityIsSetTo0", resourceCulture);
            }
        }

        public static string DeviceWasntFoundPleaseCheckYourNetwork {
            get {
                return ResourceManager.GetString("DeviceWasntFoundPleaseCheckYourNetwork", resourceCulture);
            }
        }

        public static string DeviceWillBeRestarted {
            get {
                return ResourceManager.GetString("DeviceWillBeRestarted", resourceCulture);
            }
        }

        public static string DevicesBrowserViewModelIdentifyDevice {
            get {
                return ResourceManager.GetString("DevicesBrowserViewModelIdentifyDevice", resourceCulture);
            }
        }

        public static string DevicesLedsAreFlashingFormatString {
            get {
                return ResourceManager.GetString("DevicesLedsAreFlashingFormatString", resourceCulture);
            }
        }

        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }

        public static string DiscoveringDevice {
            get {
                return ResourceManager.GetString("DiscoveringDevice", resourceCulture);
            }
        }

        public static string DiscoveringDevices {
            get {
                return ResourceManager.GetString("DiscoveringDevices", resourceCulture);
            }
        }

        public static string DomainCannotContainAdjacentHyphens {
            get {
                return ResourceManager.GetString("DomainCannotContainAdjacentHyphens", resourceCulture);
            }
        }

        public static string DomainLabel0ExceedsMaxLengthOf1Characters {
            get {
                return ResourceManager.GetString("DomainLabel0ExceedsMaxLengthOf1Characters", resourceCulture);
            }
        }

        public static string DomainLabelContainsInvalidCharacters {
            get {
                return ResourceManager.GetString("DomainLabelContainsInvalidCharacters", resourceCulture);
            }
        }

        public static string DomainLabelMustEndWithAlphaNumeric {
            get {
                return ResourceManager.GetString("DomainLabelMustEndWithAlphaNumeric", resourceCulture);
            }
        }

        public static string DomainLabelMustStartWithAlphaNumeric {
            get {
                return ResourceManager.GetString("DomainLabelMustStartWithAlphaNumeric", resourceCulture);
            }
        }

        public static string DomainNameExceedsMaxLengthOf0Characters {
            get {
                return ResourceManager.GetString("DomainNameExceedsMaxLengthOf0Characters", resourceCulture);
            }
        }

        public static string DownloadingMultiSyncConfigurationMessage {
            get {
                return ResourceManager.GetString("DownloadingMultiSyncConfigurationMessage", resourceCulture);
            }
        }

        public static string ErrorLoggingIn {
            get {
                return ResourceManager.GetString("ErrorLoggingIn", resourceCulture);
            }
        }

        public static string ErrorPrefixFormatMessage {
            get {
                return ResourceManager.GetString("ErrorPrefixFormatMessage", resourceCulture);
            }
        }

        public static string ErrorReadingTheJobs {
            get {
                return ResourceManager.GetString("ErrorReadingTheJobs", resourceCulture);
            }
        }

        public static string FailedToDownloadCnsCa {
            get {
                return ResourceManager.GetString("FailedToDownloadCnsCa", resourceCulture);
            }
        }

        public static string FailedToInstallCnsCa {
            get {
                return ResourceManager.GetString("FailedToInstallCnsCa", resourceCulture);
            }
        }

        public static string FailedToReadDeviceSecuritySettingsOf0 {
            get {
                return ResourceManager.GetString("FailedToReadDeviceSecuritySettingsOf0", resourceCulture);
            }
        }

        public static string FilesOfType {
            get {
                return ResourceManager.GetString("FilesOfType", resourceCulture);
            }
        }

        public static string GettingMultiSyncConfiguration {
            get {
                return ResourceManager.GetString("GettingMultiSyncConfiguration", resourceCulture);
            }
        }

        public static string HostNameCannotBeBlank {
            get {
                return ResourceManager.GetString("HostNameCannotBeBlank", resourceCulture);
            }
        }

        public static string HostNameCannotBeLongerThan0CharactersLong {
            get {
                return ResourceManager.GetString("HostNameCannotBeLongerThan0CharactersLong", resourceCulture);
            }
        }

        public static string HostNameContainsInvalidCharacters {
            get {
                return ResourceManager.GetString("HostNameContainsInvalidCharacters", resourceCulture);
            }
        }

        public static string HostNameMustStartWithALetter {
            get {
                return ResourceManager.GetString("HostNameMustStartWithALetter", resourceCulture);
            }
        }

        public static string IPAddressIsNotValid {
            get {
                return ResourceManager.GetString("IPAddressIsNotValid", resourceCulture);
            }
        }

        public static string Initializing {
            get {
                return ResourceManager.GetString("Initializing", resourceCulture);
            }
        }

        public static string InstallCaTitle {
            get {
                return ResourceManager.GetString("InstallCaTitle", resourceCulture);
            }
        }

        public static string InvalidCertificate {
            get {
                return ResourceManager.GetString("InvalidCertificate", resourceCulture);
            }
        }

        public static string InvalidStationName {
            get {
                return ResourceManager.GetString("InvalidStationName", resourceCulture);
            }
        }

        public static string LicenseRetreivalCancelled {
            get {
                return ResourceManager.GetString("LicenseRetreivalCancelled", resourceCulture);
            }
        }

        public static string LicenseUpgradeApplied {
            get {
                return ResourceManager.GetString("LicenseUpgradeApplied", resourceCulture);
            }
        }

        public static string LoadedCustomCertificatePlaceholder {
            get {
                return ResourceManager.GetString("LoadedCustomCertificatePlaceholder", resourceCulture);
            }
        }

        public static string MultiSyncConfigurationReceived {
            get {
                return ResourceManager.GetString("MultiSyncConfigurationReceived", resourceCulture);
            }
        }

        public static string MultiSyncConfigurationSent {
            get {
                return ResourceManager.GetString("MultiSyncConfigurationSent", resourceCulture);
            }
        }

        public static string MultiSystemSyncHeading {
            get {
                return ResourceManager.GetString("MultiSystemSyncHeading", resourceCulture);
            }
        }

        public static string MultiSystemSyncText {
            get {
                return ResourceManager.GetString("MultiSystemSyncText", resourceCulture);
            }
        }

        public static string MultiSystemSyncTitle {
            get {
                return ResourceManager.GetString("MultiSystemSyncTitle", resourceCulture);
            }
        }

        public static string NetworkConfiguration {
            get {
                return ResourceManager.GetString("NetworkConfiguration", resourceCulture);
            }
        }

        public static string NetworkViewModel_OperationImplementation_ {
            get {
                return ResourceManager.GetString("NetworkViewModel_OperationImplementation_", resourceCulture);
            }
        }

        public static string NoConfigurationWasReturned {
            get {
                return ResourceManager.GetString("NoConfigurationWasReturned", resourceCulture);
            }
        }

        public static string ReadingDeviceSecuritySettings {
            get {
                return ResourceManager.GetString("ReadingDeviceSecuritySettings", resourceCulture);
            }
        }

        public static string RestartFailedPleaseRestartToCompleteConfiguration {
            get {
                return ResourceManager.GetString("RestartFailedPleaseRestartToCompleteConfiguration", resourceCulture);
            }
        }

        public static string RetrievedDeviceConfig {
            get {
                return ResourceManager.GetString("RetrievedDeviceConfig", resourceCulture);
            }
        }

        public static string RetrievingLicenseData {
            get {
                return ResourceManager.GetString("RetrievingLicenseData", resourceCulture);
            }
        }

        public static string SaveLicenseUpgradeRequestFile {
            get {
                return ResourceManager.GetString("SaveLicenseUpgradeRequestFile", resourceCulture);
            }
        }

        public static string SecureConnectionSettingsAreNotAvailableDueToNetworkSettings {
            get {
                return ResourceManager.GetString("SecureConnectionSettingsAreNotAvailableDueToNetworkSettings", resourceCulture);
            }
        }

        public static string SecuritySetupComplete {
            get {
                return ResourceManager.GetString("SecuritySetupComplete", resourceCulture);
            }
        }

        public static string SelectLicenseUpdateFile {
            get {
                return ResourceManager.GetString("SelectLicenseUpdateFile", resourceCulture);
            }
        }

        public static string SetNetworkConfigurationOn0 {
            get {
                return ResourceManager.GetString("SetNetworkConfigurationOn0", resourceCulture);
            }
        }

        public static string SettingMultiSyncConfiguration {
            get {
                return ResourceManager.GetString("SettingMultiSyncConfiguration", resourceCulture);
            }
        }

        public static string SettingNetworkConfiguration {
            get {
                return ResourceManager.GetString("SettingNetworkConfiguration", resourceCulture);
            }
        }

        public static string SettingTheSecureConnectionConfiguration {
            get {
                return ResourceManager.GetString("SettingTheSecureConnectionConfiguration", resourceCulture);
            }
        }

        public static string SubNetMaskIsNotValid {
            get {
                return ResourceManager.GetString("SubNetMaskIsNotValid", resourceCulture);
            }
        }

        public static string SubnetMaskCannotBe0000 {
            get {
                return ResourceManager.GetString("SubnetMaskCannotBe0000", resourceCulture);
            }
        }

        public static string SubnetMaskCannotBe255255255255 {
            get {
                return ResourceManager.GetString("SubnetMaskCannotBe255255255255", resourceCulture);
            }
        }

        public static string SyncingMultiSyncConfigurationMessage {
            get {
                return ResourceManager.GetString("SyncingMultiSyncConfigurationMessage", resourceCulture);
            }
        }

        public static string TheCurrentUserCredentialsInvalidForUpdatingThe {
            get {
                return ResourceManager.GetString("TheCurrentUserCredentialsInvalidForUpdatingThe", resourceCulture);
            }
        }

        public static string TheNetworkConfigurationIsNotValid {
            get {
                return ResourceManager.GetString("TheNetworkConfigurationIsNotValid", resourceCulture);
            }
        }

        public static string ThisChangeMayResultInYourCertificateBecomingInvalidWouldYouLikeToContinue {
            get {
                return ResourceManager.GetString("ThisChangeMayResultInYourCertificateBecomingInvalidWouldYouLikeToContinue", resourceCulture);
            }
        }

        public static string ThisIPAddress0IsAlreadyUsedBy1 {
            get {
                return ResourceManager.GetString("ThisIPAddress0IsAlreadyUsedBy1", resourceCulture);
            }
        }

        public static string ThisIPAddress0WasAlreadyFoundOnTheNetwork {
            get {
                return ResourceManager.GetString("ThisIPAddress0WasAlreadyFoundOnTheNetwork", resourceCulture);
            }
        }

        public static string UnableToDetermineANetworkAdapterToCopy {
            get {
                return ResourceManager.GetString("UnableToDetermineANetworkAdapterToCopy", resourceCulture);
            }
        }

        public static string UnpackingLicenseData {
            get {
                return ResourceManager.GetString("UnpackingLicenseData", resourceCulture);
            }
        }

        public static string UpgradeFileDownloaded {
            get {
                return ResourceManager.GetString("UpgradeFileDownloaded", resourceCulture);
            }
        }

        public static string UpgradeRequestFileSavedTo0 {
            get {
                return ResourceManager.GetString("UpgradeRequestFileSavedTo0", resourceCulture);
            }
        }

        public static string UseMyOwnCertificate {
            get {
                return ResourceManager.GetString("UseMyOwnCertificate", resourceCulture);
            }
        }

        public static string WarningPrefixFormatMessage {
            get {
                return ResourceManager.GetString("WarningPrefixFormatMessage", resourceCulture);
            }
        }

        public static string _0WasNotFoundPleaseCheckYourNetworkConnection {
            get {
                return ResourceManager.GetString("_0WasNotFoundPleaseCheckYourNetworkConnection", resourceCulture);
            }
        }
    }
}
