namespace Cognex.Launcher.Controls.ViewModels.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("Cognex.Launcher.Controls.ViewModels.Properties.Resources", typeof(Resources).Assembly);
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

        public static string AProjectIsRequiredToStartInRunMode {
            get {
                return ResourceManager.GetString("AProjectIsRequiredToStartInRunMode", resourceCulture);
            }
        }

        public static string AccessLevelFull {
            get {
                return ResourceManager.GetString("AccessLevelFull", resourceCulture);
            }
        }

        public static string AccessLevelLocked {
            get {
                return ResourceManager.GetString("AccessLevelLocked", resourceCulture);
            }
        }

        public static string AccessLevelProtected {
            get {
                return ResourceManager.GetString("AccessLevelProtected", resourceCulture);
            }
        }

        public static string AllUserNamesMustBeUnique {
            get {
                return ResourceManager.GetString("AllUserNamesMustBeUnique", resourceCulture);
            }
        }

        public static string AnErrorOccurredLookingForTheAvailableFirmware {
            get {
                return ResourceManager.GetString("AnErrorOccurredLookingForTheAvailableFirmware", resourceCulture);
            }
        }

        public static string AnUnexpectedErrorOccurredReadingBackups {
            get {
                return ResourceManager.GetString("AnUnexpectedErrorOccurredReadingBackups", resourceCulture);
            }
        }

        public static string AreYouSureToRestart {
            get {
                return ResourceManager.GetString("AreYouSureToRestart", resourceCulture);
            }
        }

        public static string AttachedDevices {
            get {
                return ResourceManager.GetString("AttachedDevices", resourceCulture);
            }
        }

        public static string Automatic {
            get {
                return ResourceManager.GetString("Automatic", resourceCulture);
            }
        }

        public static string CalibrationCancelled {
            get {
                return ResourceManager.GetString("CalibrationCancelled", resourceCulture);
            }
        }

        public static string CalibrationCancelledTooLate {
            get {
                return ResourceManager.GetString("CalibrationCancelledTooLate", resourceCulture);
            }
        }

        public static string CalibrationSucceeded {
            get {
                return ResourceManager.GetString("CalibrationSucceeded", resourceCulture);
            }
        }

        public static string CalibrationTouchScreenFailure {
            get {
                return ResourceManager.GetString("CalibrationTouchScreenFailure", resourceCulture);
            }
        }

        public static string CancellingAFirmwareUpdateMayPlaceTheControllerInA {
            get {
                return ResourceManager.GetString("CancellingAFirmwareUpdateMayPlaceTheControllerInA", resourceCulture);
            }
        }

        public static string CancellingTheRestoreMayPlaceTheControllerInA {
            get {
                return ResourceManager.GetString("CancellingTheRestoreMayPlaceTheControllerInA", resourceCulture);
            }
        }

        public static string ChangeTheModeMessage {
            get {
                return ResourceManager.GetString("ChangeTheModeMessage", resourceCulture);
            }
        }

        public static string CheckingPermissions {
            get {
                return ResourceManager.GetString("CheckingPermissions", resourceCulture);
            }
        }

        public static string CheckingTheStateOfTheDevices {
            get {
                return ResourceManager.GetString("CheckingTheStateOfTheDevices", resourceCulture);
            }
        }

        public static string CommentMustBeLessThan1024Characters {
            get {
                return ResourceManager.GetString("CommentMustBeLessThan1024Characters", resourceCulture);
            }
        }

        public static string Compact {
            get {
                return ResourceManager.GetString("Compact", resourceCulture);
            }
        }

        public static string Configuration_1_DisplayName {
            get {
                return ResourceManager.GetString("Configuration_1_DisplayName", resourceCulture);
            }
        }

        public static string Configuration_2_DisplayName {
            get {
                return ResourceManager.GetString("Configuration_2_DisplayName", resourceCulture);
            }
        }

        public static string Configuration_3_DisplayName {
            get {
                return ResourceManager.GetString("Configuration_3_DisplayName", resourceCulture);
            }
        }

        public static string ConfigureCamerasViewModelRebootNeeded {
            get {
                return ResourceManager.GetString("ConfigureCamerasViewModelRebootNeeded", resourceCulture);
            }
        }

        public static string ConfigureTheFactoryProtocolSettingsFor0 {
            get {
                return ResourceManager.GetString("ConfigureTheFactoryProtocolSettingsFor0", resourceCulture);
            }
        }

        public static string ConfigureTheStartupSettingsFor0 {
            get {
                return ResourceManager.GetString("ConfigureTheStartupSettingsFor0", resourceCulture);
            }
        }

        public static string ConfigureTheTimeSettingsFor0 {
            get {
                return ResourceManager.GetString("ConfigureTheTimeSettingsFor0", resourceCulture);
            }
        }

        public static string ConfigureTheUserSettingsFor0 {
            get {
                return ResourceManager.GetString("ConfigureTheUserSettingsFor0", resourceCulture);
            }
        }

        public static string ConfirmCalibrate {
            get {
                return ResourceManager.GetString("ConfirmCalibrate", resourceCulture);
            }
        }

        public static string ConnectDeviceModelVersion {
            get {
                return ResourceManager.GetString("ConnectDeviceModelVersion", resourceCulture);
            }
        }

        public static string ConnectedDeviceHostName {
            get {
                return ResourceManager.GetString("ConnectedDeviceHostName", resourceCulture);
            }
        }

        public static string ControlSystemCpuModuleType {
            get {
                return ResourceManager.GetString("ControlSystemCpuModuleType", resourceCulture);
            }
        }

        public static string ControllerIsInXMode {
            get {
                return ResourceManager.GetString("ControllerIsInXMode", resourceCulture);
            }
        }

        public static string Corporate {
            get {
                return ResourceManager.GetString("Corporate", resourceCulture);
            }
        }

        public static string Cpu1ModuleType {
            get {
                return ResourceManager.GetString("Cpu1ModuleType", resourceCulture);
            }
        }

        public static string Cpu2ModuleType {
            get {
                return ResourceManager.GetString("Cpu2ModuleType", resourceCulture);
            }
        }

        public static string Cpu3ModuleType {
            get {
                return ResourceManager.GetString("Cpu3ModuleType", resourceCulture);
            }
        }

        public static string Cpu4ModuleType {
            get {
                return ResourceManager.GetString("Cpu4ModuleType", resourceCulture);
            }
        }

        public static string CreateAReport {
            get {
                return ResourceManager.GetString("CreateAReport", resourceCulture);
            }
        }

        public static string CurrentProject {
            get {
                return ResourceManager.GetString("CurrentProject", resourceCulture);
            }
        }

        public static string CurrentState {
            get {
                return ResourceManager.GetString("CurrentState", resourceCulture);
            }
        }

        public static string DataBlock_Control_Description {
            get {
                return ResourceManager.GetString("DataBlock_Control_Description", resourceCulture);
            }
        }

        public static string DataBlock_Control_DisplayName {
            get {
                return ResourceManager.GetString("DataBlock_Control_DisplayName", resourceCulture);
            }
        }

        public static string DataBlock_InputBlock_Description {
            get {
                return ResourceManager.GetString("DataBlock_InputBlock_Description", resourceCulture);
            }
        }

        public static string DataBlock_InputBlock_DisplayName {
            get {
                return ResourceManager.GetString("DataBlock_InputBlock_DisplayName", resourceCulture);
            }
        }

        public static string DataBlock_OutputBlock_Description {
            get {
                return ResourceManager.GetString("DataBlock_OutputBlock_Description", resourceCulture);
            }
        }

        public static string DataBlock_OutputBlock_DisplayName {
            get {
                return ResourceManager.GetString("DataBlock_OutputBlock_DisplayName", resourceCulture);
            }
        }

        public static string DataBlock_Status_Description {
            get {
                return ResourceManager.GetString("DataBlock_Status_Description", resourceCulture);
            }
        }

        public static string DataBlock_Status_DisplayName {
            get {
                return ResourceManager.GetString("DataBlock_Status_DisplayName", resourceCulture);
            }
        }

        public static string DataMan {
            get {
                return ResourceManager.GetString("DataMan", resourceCulture);
            }
        }

        public static string DefaultGatewayAddressMustBeOnSameSubnetAsTheIP {
            get {
                return ResourceManager.GetString("DefaultGatewayAddressMustBeOnSameSubnetAsTheIP", resourceCulture);
            }
        }

        public static string Deploy {
            get {
                return ResourceManager.GetString("Deploy", resourceCulture);
            }
        }

        public static string DeterminingTheValidFirmware {
            get {
                return ResourceManager.GetString("DeterminingTheValidFirmware", resourceCulture);
            }
        }

        public static string DeviceDoesNotHaveTouchScreen {
            get {
                return ResourceManager.GetString("DeviceDoesNotHaveTouchScreen", resourceCulture);
            }
        }

        public static string DeviceIsRebootingToBeCalibrated {
            get {
                return ResourceManager.GetString("DeviceIsRebootingToBeCalibrated", resourceCulture);
            }
        }

        public static string DeviceIsValidatingTheFactoryProtocolSettings {
            get {
                return ResourceManager.GetString("DeviceIsValidatingTheFactoryProtocolSettings", resourceCulture);
            }
        }

        public static string DeviceIsValidatingUserConfiguration {
            get {
                return ResourceManager.GetString("DeviceIsValidatingUserConfiguration", resourceCulture);
            }
        }

        public static string DeviceWasntFoundPleaseCheckYourNetwork {
            get {
                return ResourceManager.GetString("DeviceWasntFoundPleaseCheckYourNetwork", resourceCulture);
            }
        }

        public static string DevicesLedsAreFlashingFormatString {
            get {
                return ResourceManager.GetString("DevicesLedsAreFlashingFormatString", resourceCulture);
            }
        }

        public static string DevicesWereFoundButNoneCanBeUpdated {
            get {
                return ResourceManager.GetString("DevicesWereFoundButNoneCanBeUpdated", resourceCulture);
            }
        }

        public static string Devices_Annunciator {
            get {
                return ResourceManager.GetString("Devices_Annunciator", resourceCulture);
            }
        }

        public static string Devices_Counte_Value {
            get {
                return ResourceManager.GetString("Devices_Counte_Value", resourceCulture);
            }
        }

        public static string Devices_DataRegister {
            get {
                return ResourceManager.GetString("Devices_DataRegister", resourceCulture);
            }
        }

        public static string Devices_ExtensionReg {
            get {
                return ResourceManager.GetString("Devices_ExtensionReg", resourceCulture);
            }
        }

        public static string Devices_FileBlockReg {
            get {
                return ResourceManager.GetString("Devices_FileBlockReg", resourceCulture);
            }
        }

        public static string Devices_FileRegister {
            get {
                return ResourceManager.GetString("Devices_FileRegister", resourceCulture);
            }
        }

        public static string Devices_InputRelay {
            get {
                return ResourceManager.GetString("Devices_InputRelay", resourceCulture);
            }
        }

        public static string Devices_Internal {
            get {
                return ResourceManager.GetString("Devices_Internal", resourceCulture);
            }
        }

        public static string Devices_LatchRelay {
            get {
                return ResourceManager.GetString("Devices_LatchRelay", resourceCulture);
            }
        }

        public static string Devices_LinkRegister {
            get {
                return ResourceManager.GetString("Devices_LinkRegister", resourceCulture);
            }
        }

        public static string Devices_LinkRelay {
            get {
                return ResourceManager.GetString("Devices_LinkRelay", resourceCulture);
            }
        }

        public static string Devices_OutputRelay {
            get {
                return ResourceManager.GetString("Devices_OutputRelay", resourceCulture);
            }
        }

        public static string Devices_StateRelay {
            get {
                return ResourceManager.GetString("Devices_StateRelay", resourceCulture);
            }
        }

        public static string Devices_TimerValue {
            get {
                return ResourceManager.GetString("Devices_TimerValue", resourceCulture);
            }
        }

        public static string Directory {
            get {
                return ResourceManager.GetString("Directory", resourceCulture);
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

        public static string ErrorReadingTheDeviceState {
            get {
                return ResourceManager.GetString("ErrorReadingTheDeviceState", resourceCulture);
            }
        }

        public static string ErrorReadingTheFactoryProtocolConfiguration {
            get {
                return ResourceManager.GetString("ErrorReadingTheFactoryProtocolConfiguration", resourceCulture);
            }
        }

        public static string ErrorReadingTheProjects {
            get {
                return ResourceManager.GetString("ErrorReadingTheProjects", resourceCulture);
            }
        }

        public static string ErrorReadingTheStartupConfigurationOf0 {
            get {
                return ResourceManager.GetString("ErrorReadingTheStartupConfigurationOf0", resourceCulture);
            }
        }

        public static string ErrorReadingTheTimeConfigurationOf0 {
            get {
                return ResourceManager.GetString("ErrorReadingTheTimeConfigurationOf0", resourceCulture);
            }
        }

        public static string ExpectedErrorOccurred {
            get {
                return ResourceManager.GetString("ExpectedErrorOccurred", resourceCulture);
            }
        }

        public static string Explorer {
            get {
                return ResourceManager.GetString("Explorer", resourceCulture);
            }
        }

        public static string FailedToRestart {
            get {
                return ResourceManager.GetString("FailedToRestart", resourceCulture);
            }
        }

        public static string FailureToLogInto0 {
            get {
                return ResourceManager.GetString("FailureToLogInto0", resourceCulture);
            }
        }

        public static string FailureToReadTheUserConfigurationOf0 {
            get {
                return ResourceManager.GetString("FailureToReadTheUserConfigurationOf0", resourceCulture);
            }
        }

        public static string FailureToSetTheMode {
            get {
                return ResourceManager.GetString("FailureToSetTheMode", resourceCulture);
            }
        }

        public static string FailureToStopTheProject {
            get {
                return ResourceManager.GetString("FailureToStopTheProject", resourceCulture);
            }
        }

        public static string FailureToWriteTheReport {
            get {
                return ResourceManager.GetString("FailureToWriteTheReport", resourceCulture);
            }
        }

        public static string FailureToWriteTheReportDueTo0WouldYouLikeTo {
            get {
                return ResourceManager.GetString("FailureToWriteTheReportDueTo0WouldYouLikeTo", resourceCulture);
            }
        }

        public static string FirmwareFileWasNotFoundForThisController {
            get {
                return ResourceManager.GetString("FirmwareFileWasNotFoundForThisController", resourceCulture);
            }
        }

        public static string FirmwareUpdateComplete {
            get {
                return ResourceManager.GetString("FirmwareUpdateComplete", resourceCulture);
            }
        }

        public static string FirmwareUpdateFailure {
            get {
                return ResourceManager.GetString("FirmwareUpdateFailure", resourceCulture);
            }
        }

        public static string Gateway {
            get {
                return ResourceManager.GetString("Gateway", resourceCulture);
            }
        }

        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }

        public static string GenericMultiDeviceFailure {
            get {
                return ResourceManager.GetString("GenericMultiDeviceFailure", resourceCulture);
            }
        }

        public static string HMI {
            get {
                return ResourceManager.GetString("HMI", resourceCulture);
            }
        }

        public static string HasOtherConnection {
            get {
                return ResourceManager.GetString("HasOtherConnection", resourceCulture);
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

        public static string IPAddress {
            get {
                return ResourceManager.GetString("IPAddress", resourceCulture);
            }
        }

        public static string IPAddressIsNotValid {
            get {
                return ResourceManager.GetString("IPAddressIsNotValid", resourceCulture);
            }
        }

        public static string IdentifyDevice {
            get {
                return ResourceManager.GetString("IdentifyDevice", resourceCulture);
            }
        }

        public static string InSight {
            get {
                return ResourceManager.GetString("InSight", resourceCulture);
            }
        }

        public static string InValidUserCredentialsToChangeTheNetworkSettings {
            get {
                return ResourceManager.GetString("InValidUserCredentialsToChangeTheNetworkSettings", resourceCulture);
            }
        }

        public static string Initializing {
            get {
                return ResourceManager.GetString("Initializing", resourceCulture);
            }
        }

        public static string InvalidBlockDetectedMessage {
            get {
                return ResourceManager.GetString("InvalidBlockDetectedMessage", resourceCulture);
            }
        }

        public static string InvalidCredentialsToRestore {
            get {
                return ResourceManager.GetString("InvalidCredentialsToRestore", resourceCulture);
            }
        }

        public static string InvalidInformation {
            get {
                return ResourceManager.GetString("InvalidInformation", resourceCulture);
            }
        }

        public static string InvalidInputToCreate {
            get {
                return ResourceManager.GetString("InvalidInputToCreate", resourceCulture);
            }
        }

        public static string InvalidResponseFromController {
            get {
                return ResourceManager.GetString("InvalidResponseFromController", resourceCulture);
            }
        }

        public static string InvalidSntpServerAddress {
            get {
                return ResourceManager.GetString("InvalidSntpServerAddress", resourceCulture);
            }
        }

        public static string InvalidStationName {
            get {
                return ResourceManager.GetString("InvalidStationName", resourceCulture);
            }
        }

        public static string InvalidUserCredentials {
            get {
                return ResourceManager.GetString("InvalidUserCredentials", resourceCulture);
            }
        }

        public static string InvalidUserCredentials__2 {
            get {
                return ResourceManager.GetString("InvalidUserCredentials__2", resourceCulture);
            }
        }

        public static string IsConnected {
            get {
                return ResourceManager.GetString("IsConnected", resourceCulture);
            }
        }

        public static string JsonFile {
            get {
                return ResourceManager.GetString("JsonFile", resourceCulture);
            }
        }

        public static string LocalStationModuleType {
            get {
                return ResourceManager.GetString("LocalStationModuleType", resourceCulture);
            }
        }

        public static string LocatingAvailableFirmware {
            get {
                return ResourceManager.GetString("LocatingAvailableFirmware", resourceCulture);
            }
        }

        public static string LocatingAvailableFirmware0Complete {
            get {
                return ResourceManager.GetString("LocatingAvailableFirmware0Complete", resourceCulture);
            }
        }

        public static string LoggingOntoTheDevice {
            get {
                return ResourceManager.GetString("LoggingOntoTheDevice", resourceCulture);
            }
        }

        public static string LoginFailure0From1IsCurrentlyLoggedOnToThis {
            get {
                return ResourceManager.GetString("LoginFailure0From1IsCurrentlyLoggedOnToThis", resourceCulture);
            }
        }

        public static string LookingForAvailableBackups {
            get {
                return ResourceManager.GetString("LookingForAvailableBackups", resourceCulture);
            }
        }

        public static string LookingForAvailableUpdates {
            get {
                return ResourceManager.GetString("LookingForAvailableUpdates", resourceCulture);
            }
        }

        public static string MacId {
            get {
                return ResourceManager.GetString("MacId", resourceCulture);
            }
        }

        public static string MaintenanceIsOccuring {
            get {
                return ResourceManager.GetString("MaintenanceIsOccuring", resourceCulture);
            }
        }

        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }

        public static string MisconfiguredNotSupported {
            get {
                return ResourceManager.GetString("MisconfiguredNotSupported", resourceCulture);
            }
        }

        public static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }

        public static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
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

        public static string NoChangesWereMade {
            get {
                return ResourceManager.GetString("NoChangesWereMade", resourceCulture);
            }
        }

        public static string NoConfigurationWasReturned {
            get {
                return ResourceManager.GetString("NoConfigurationWasReturned", resourceCulture);
            }
        }

        public static string NoDevicesCanBeUpdated {
            get {
                return ResourceManager.GetString("NoDevicesCanBeUpdated", resourceCulture);
            }
        }

        public static string NoUpdatesAvailable {
            get {
                return ResourceManager.GetString("NoUpdatesAvailable", resourceCulture);
            }
        }

        public static string No_Startup_Project {
            get {
                return ResourceManager.GetString("No_Startup_Project", resourceCulture);
            }
        }

        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        public static string NoneCanBeRestored {
            get {
                return ResourceManager.GetString("NoneCanBeRestored", resourceCulture);
            }
        }

        public static string NoneOfTheDevicesCanBeUpdated {
            get {
                return ResourceManager.GetString("NoneOfTheDevicesCanBeUpdated", resourceCulture);
            }
        }

        public static string NoneOfTheSelectedDevicesCanBeRestarted {
            get {
                return ResourceManager.GetString("NoneOfTheSelectedDevicesCanBeRestarted", resourceCulture);
            }
        }

        public static string NoneOfTheSelectedDevicesWhereFoundPleaseCheck {
            get {
                return ResourceManager.GetString("NoneOfTheSelectedDevicesWhereFoundPleaseCheck", resourceCulture);
            }
        }

        public static string NotASupportedDevice {
            get {
                return ResourceManager.GetString("NotASupportedDevice", resourceCulture);
            }
        }

        public static string NotAllCanBeRestored {
            get {
                return ResourceManager.GetString("NotAllCanBeRestored", resourceCulture);
            }
        }

        public static string NotAllDevicesCanBeUpdated {
            get {
                return ResourceManager.GetString("NotAllDevicesCanBeUpdated", resourceCulture);
            }
        }

        public static string NotApplicable {
            get {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }

        public static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }

        public static string NotConfigurable {
            get {
                return ResourceManager.GetString("NotConfigurable", resourceCulture);
            }
        }

        public static string NotConnected {
            get {
                return ResourceManager.GetString("NotConnected", resourceCulture);
            }
        }

        public static string OneOrMoreUsersHaveInvalidUserConfiguration {
            get {
                return ResourceManager.GetString("OneOrMoreUsersHaveInvalidUserConfiguration", resourceCulture);
            }
        }

        public static string OrInTheProjectsFolderOnTheRemovableMedia {
            get {
                return ResourceManager.GetString("OrInTheProjectsFolderOnTheRemovableMedia", resourceCulture);
            }
        }

        public static string PasswordMustBeLessThan64Characters {
            get {
                return ResourceManager.GetString("PasswordMustBeLessThan64Characters", resourceCulture);
            }
        }

        public static string PasswordsMustMatch {
            get {
                return ResourceManager.GetString("PasswordsMustMatch", resourceCulture);
            }
        }

        public static string Pending {
            get {
                return ResourceManager.GetString("Pending", resourceCulture);
            }
        }

        public static string PlcDevicesResetHeading {
            get {
                return ResourceManager.GetString("PlcDevicesResetHeading", resourceCulture);
            }
        }

        public static string PlcDevicesResetMessage {
            get {
                return ResourceManager.GetString("PlcDevicesResetMessage", resourceCulture);
            }
        }

        public static string ProvideCredentialsForFactoryReset {
            get {
                return ResourceManager.GetString("ProvideCredentialsForFactoryReset", resourceCulture);
            }
        }

        public static string Reader {
            get {
                return ResourceManager.GetString("Reader", resourceCulture);
            }
        }

        public static string ReadingCurrentUserSettings {
            get {
                return ResourceManager.GetString("ReadingCurrentUserSettings", resourceCulture);
            }
        }

        public static string ReadingDeviceFactoryProtocolSettings {
            get {
                return ResourceManager.GetString("ReadingDeviceFactoryProtocolSettings", resourceCulture);
            }
        }

        public static string ReadingDeviceInformation {
            get {
                return ResourceManager.GetString("ReadingDeviceInformation", resourceCulture);
            }
        }

        public static string ReadingDeviceStartupSettings {
            get {
                return ResourceManager.GetString("ReadingDeviceStartupSettings", resourceCulture);
            }
        }

        public static string ReadingDeviceTimeSettings {
            get {
                return ResourceManager.GetString("ReadingDeviceTimeSettings", resourceCulture);
            }
        }

        public static string ReadingTheDeviceState {
            get {
                return ResourceManager.GetString("ReadingTheDeviceState", resourceCulture);
            }
        }

        public static string ReadyToCreateAReport {
            get {
                return ResourceManager.GetString("ReadyToCreateAReport", resourceCulture);
            }
        }

        public static string ReadyToDeployBackupToSelectedDevices {
            get {
                return ResourceManager.GetString("ReadyToDeployBackupToSelectedDevices", resourceCulture);
            }
        }

        public static string ReadyToResetTheDevicesToTheFactoryDefault {
            get {
                return ResourceManager.GetString("ReadyToResetTheDevicesToTheFactoryDefault", resourceCulture);
            }
        }

        public static string ReadyToResetToFactoryDefaults {
            get {
                return ResourceManager.GetString("ReadyToResetToFactoryDefaults", resourceCulture);
            }
        }

        public static string ReadyToUpdateDevicesPressUpdateToBeginCancelTo {
            get {
                return ResourceManager.GetString("ReadyToUpdateDevicesPressUpdateToBeginCancelTo", resourceCulture);
            }
        }

        public static string RelativePathsAreNotAllowedForTheStartupProject {
            get {
                return ResourceManager.GetString("RelativePathsAreNotAllowedForTheStartupProject", resourceCulture);
            }
        }

        public static string ResetCompleted {
            get {
                return ResourceManager.GetString("ResetCompleted", resourceCulture);
            }
        }

        public static string ResetTheseDevicesToTheFactoryDefaults {
            get {
                return ResourceManager.GetString("ResetTheseDevicesToTheFactoryDefaults", resourceCulture);
            }
        }

        public static string ResetToFactoryDefault {
            get {
                return ResourceManager.GetString("ResetToFactoryDefault", resourceCulture);
            }
        }

        public static string Resetting {
            get {
                return ResourceManager.GetString("Resetting", resourceCulture);
            }
        }

        public static string RestartCompleteSomeDevicesFailedToRestart {
            get {
                return ResourceManager.GetString("RestartCompleteSomeDevicesFailedToRestart", resourceCulture);
            }
        }

        public static string RestartCompleted {
            get {
                return ResourceManager.GetString("RestartCompleted", resourceCulture);
            }
        }

        public static string RestartFailedPleaseRestartToCompleteConfiguration {
            get {
                return ResourceManager.GetString("RestartFailedPleaseRestartToCompleteConfiguration", resourceCulture);
            }
        }

        public static string RestartTheFollowingDevices {
            get {
                return ResourceManager.GetString("RestartTheFollowingDevices", resourceCulture);
            }
        }

        public static string RestartViewModel_DoInitialization_Ready_to_restart_ {
            get {
                return ResourceManager.GetString("RestartViewModel_DoInitialization_Ready_to_restart_", resourceCulture);
            }
        }

        public static string Restarting {
            get {
                return ResourceManager.GetString("Restarting", resourceCulture);
            }
        }

        public static string Restore0 {
            get {
                return ResourceManager.GetString("Restore0", resourceCulture);
            }
        }

        public static string RestoreComplete {
            get {
                return ResourceManager.GetString("RestoreComplete", resourceCulture);
            }
        }

        public static string RestoreFailedOkToRetry {
            get {
                return ResourceManager.GetString("RestoreFailedOkToRetry", resourceCulture);
            }
        }

        public static string RestoreNotAvailable {
            get {
                return ResourceManager.GetString("RestoreNotAvailable", resourceCulture);
            }
        }

        public static string RestoreParitiallyComplete {
            get {
                return ResourceManager.GetString("RestoreParitiallyComplete", resourceCulture);
            }
        }

        public static string RestoringTheBackupOnToThisDevice {
            get {
                return ResourceManager.GetString("RestoringTheBackupOnToThisDevice", resourceCulture);
            }
        }

        public static string RetryingToRestartOnesThatFailedToRestart {
            get {
                return ResourceManager.GetString("RetryingToRestartOnesThatFailedToRestart", resourceCulture);
            }
        }

        public static string RetryingToUpdateTheFirmwareOnFailedDevices {
            get {
                return ResourceManager.GetString("RetryingToUpdateTheFirmwareOnFailedDevices", resourceCulture);
            }
        }

        public static string Scanner {
            get {
                return ResourceManager.GetString("Scanner", resourceCulture);
            }
        }

        public static string ScanningDevices {
            get {
                return ResourceManager.GetString("ScanningDevices", resourceCulture);
            }
        }

        public static string Searching {
            get {
                return ResourceManager.GetString("Searching", resourceCulture);
            }
        }

        public static string SearchingForDevice {
            get {
                return ResourceManager.GetString("SearchingForDevice", resourceCulture);
            }
        }

        public static string SelectAnyFile {
            get {
                return ResourceManager.GetString("SelectAnyFile", resourceCulture);
            }
        }

        public static string SelectSaveFile {
            get {
                return ResourceManager.GetString("SelectSaveFile", resourceCulture);
            }
        }

        public static string Sensor {
            get {
                return ResourceManager.GetString("Sensor", resourceCulture);
            }
        }

        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }

        public static string SetNetworkConfigurationOn0 {
            get {
                return ResourceManager.GetString("SetNetworkConfigurationOn0", resourceCulture);
            }
        }

        public static string SettingNetworkConfiguration {
            get {
                return ResourceManager.GetString("SettingNetworkConfiguration", resourceCulture);
            }
        }

        public static string SettingTheFactoryProtocolConfiguration {
            get {
                return ResourceManager.GetString("SettingTheFactoryProtocolConfiguration", resourceCulture);
            }
        }

        public static string SettingTheMode {
            get {
                return ResourceManager.GetString("SettingTheMode", resourceCulture);
            }
        }

        public static string SettingTheStartupConfiguration {
            get {
                return ResourceManager.GetString("SettingTheStartupConfiguration", resourceCulture);
            }
        }

        public static string SettingTheUserConfiguration {
            get {
                return ResourceManager.GetString("SettingTheUserConfiguration", resourceCulture);
            }
        }

        public static string SettingsNotValid {
            get {
                return ResourceManager.GetString("SettingsNotValid", resourceCulture);
            }
        }

        public static string SntpServerNotReachable {
            get {
                return ResourceManager.GetString("SntpServerNotReachable", resourceCulture);
            }
        }

        public static string SomeDeviceFailedToRestart {
            get {
                return ResourceManager.GetString("SomeDeviceFailedToRestart", resourceCulture);
            }
        }

        public static string SomeDevicesFailedToRestart {
            get {
                return ResourceManager.GetString("SomeDevicesFailedToRestart", resourceCulture);
            }
        }

        public static string SomeDevicesFailedToRestartWouldYouLikeToRetry {
            get {
                return ResourceManager.GetString("SomeDevicesFailedToRestartWouldYouLikeToRetry", resourceCulture);
            }
        }

        public static string SomeFirmwareUpdatesFailed {
            get {
                return ResourceManager.GetString("SomeFirmwareUpdatesFailed", resourceCulture);
            }
        }

        public static string SomeOfTheDevicesFailedToRestartBecauseOfInvalid {
            get {
                return ResourceManager.GetString("SomeOfTheDevicesFailedToRestartBecauseOfInvalid", resourceCulture);
            }
        }

        public static string SomeOfTheFirmwareUpdatesFailed {
            get {
                return ResourceManager.GetString("SomeOfTheFirmwareUpdatesFailed", resourceCulture);
            }
        }

        public static string SomeOfTheFirmwareUpdatesFailedWouldYouLikeTo {
            get {
                return ResourceManager.GetString("SomeOfTheFirmwareUpdatesFailedWouldYouLikeTo", resourceCulture);
            }
        }

        public static string SomeOfTheSelectedDevicesWereNotFoundOrErrors {
            get {
                return ResourceManager.GetString("SomeOfTheSelectedDevicesWereNotFoundOrErrors", resourceCulture);
            }
        }

        public static string SomeOfTheSelectedDevicesWereNotFoundOrErrors__2 {
            get {
                return ResourceManager.GetString("SomeOfTheSelectedDevicesWereNotFoundOrErrors__2", resourceCulture);
            }
        }

        public static string SomeOfTheUpdatesFailedBecauseOfInvalidUser {
            get {
                return ResourceManager.GetString("SomeOfTheUpdatesFailedBecauseOfInvalidUser", resourceCulture);
            }
        }

        public static string StandbySystemCpuModuleType {
            get {
                return ResourceManager.GetString("StandbySystemCpuModuleType", resourceCulture);
            }
        }

        public static string StartupProject {
            get {
                return ResourceManager.GetString("StartupProject", resourceCulture);
            }
        }

        public static string StopProject {
            get {
                return ResourceManager.GetString("StopProject", resourceCulture);
            }
        }

        public static string StopTheRunningProjectMessage {
            get {
                return ResourceManager.GetString("StopTheRunningProjectMessage", resourceCulture);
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

        public static string SwitchingToRunModeWillStartX {
            get {
                return ResourceManager.GetString("SwitchingToRunModeWillStartX", resourceCulture);
            }
        }

        public static string SystemACpuModuleType {
            get {
                return ResourceManager.GetString("SystemACpuModuleType", resourceCulture);
            }
        }

        public static string SystemBCpuModuleType {
            get {
                return ResourceManager.GetString("SystemBCpuModuleType", resourceCulture);
            }
        }

        public static string Terminal {
            get {
                return ResourceManager.GetString("Terminal", resourceCulture);
            }
        }

        public static string TheCurrentUserCredentialsInvalidForRestarting {
            get {
                return ResourceManager.GetString("TheCurrentUserCredentialsInvalidForRestarting", resourceCulture);
            }
        }

        public static string TheCurrentUserCredentialsInvalidForUpdating {
            get {
                return ResourceManager.GetString("TheCurrentUserCredentialsInvalidForUpdating", resourceCulture);
            }
        }

        public static string TheCurrentUserCredentialsInvalidForUpdatingThe {
            get {
                return ResourceManager.GetString("TheCurrentUserCredentialsInvalidForUpdatingThe", resourceCulture);
            }
        }

        public static string TheDeviceIsNotRunningAProject {
            get {
                return ResourceManager.GetString("TheDeviceIsNotRunningAProject", resourceCulture);
            }
        }

        public static string TheDeviceRejectedCalibrationRequest {
            get {
                return ResourceManager.GetString("TheDeviceRejectedCalibrationRequest", resourceCulture);
            }
        }

        public static string TheDeviceRejectedThisFactoryProtocolConfiguration {
            get {
                return ResourceManager.GetString("TheDeviceRejectedThisFactoryProtocolConfiguration", resourceCulture);
            }
        }

        public static string TheDeviceRejectedThisStartupConfiguration {
            get {
                return ResourceManager.GetString("TheDeviceRejectedThisStartupConfiguration", resourceCulture);
            }
        }

        public static string TheDeviceRejectedThisTimeConfiguration {
            get {
                return ResourceManager.GetString("TheDeviceRejectedThisTimeConfiguration", resourceCulture);
            }
        }

        public static string TheDeviceRejectedThisUserConfiguration {
            get {
                return ResourceManager.GetString("TheDeviceRejectedThisUserConfiguration", resourceCulture);
            }
        }

        public static string TheFollowingUsersWereInvalid {
            get {
                return ResourceManager.GetString("TheFollowingUsersWereInvalid", resourceCulture);
            }
        }

        public static string TheNetworkConfigurationIsNotValid {
            get {
                return ResourceManager.GetString("TheNetworkConfigurationIsNotValid", resourceCulture);
            }
        }

        public static string TheRestoreFailedBecauseOfInvalidUserCredentials {
            get {
                return ResourceManager.GetString("TheRestoreFailedBecauseOfInvalidUserCredentials", resourceCulture);
            }
        }

        public static string TheServer0CannotBeReachedWouldYouLikeToAddIt {
            get {
                return ResourceManager.GetString("TheServer0CannotBeReachedWouldYouLikeToAddIt", resourceCulture);
            }
        }

        public static string TheStartupProjectMustBeLocatedInProjects {
            get {
                return ResourceManager.GetString("TheStartupProjectMustBeLocatedInProjects", resourceCulture);
            }
        }

        public static string TheUpdatesAreCompleteOnDevicesOnWhichItWasAllowed {
            get {
                return ResourceManager.GetString("TheUpdatesAreCompleteOnDevicesOnWhichItWasAllowed", resourceCulture);
            }
        }

        public static string TheadminMustHaveFullAccess {
            get {
                return ResourceManager.GetString("TheadminMustHaveFullAccess", resourceCulture);
            }
        }

        public static string TheadminUserIsRequired {
            get {
                return ResourceManager.GetString("TheadminUserIsRequired", resourceCulture);
            }
        }

        public static string ThereIsNoProjectToRun {
            get {
                return ResourceManager.GetString("ThereIsNoProjectToRun", resourceCulture);
            }
        }

        public static string ThereWasAnErrorFindingTheBackupForTheDevice {
            get {
                return ResourceManager.GetString("ThereWasAnErrorFindingTheBackupForTheDevice", resourceCulture);
            }
        }

        public static string TheseWillNotBeRestarted {
            get {
                return ResourceManager.GetString("TheseWillNotBeRestarted", resourceCulture);
            }
        }

        public static string TheseWillNotBeRestarted__2 {
            get {
                return ResourceManager.GetString("TheseWillNotBeRestarted__2", resourceCulture);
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

        public static string TooManyUsersTheLimitIs64 {
            get {
                return ResourceManager.GetString("TooManyUsersTheLimitIs64", resourceCulture);
            }
        }

        public static string UnableToBackup {
            get {
                return ResourceManager.GetString("UnableToBackup", resourceCulture);
            }
        }

        public static string UnableToDetermineANetworkAdapterToCopy {
            get {
                return ResourceManager.GetString("UnableToDetermineANetworkAdapterToCopy", resourceCulture);
            }
        }

        public static string UnableToFindTheControllerOnTheNetwork {
            get {
                return ResourceManager.GetString("UnableToFindTheControllerOnTheNetwork", resourceCulture);
            }
        }

        public static string UnableToUpdate {
            get {
                return ResourceManager.GetString("UnableToUpdate", resourceCulture);
            }
        }

        public static string UnexpectedError {
            get {
                return ResourceManager.GetString("UnexpectedError", resourceCulture);
            }
        }

        public static string UnexpectedErrorOccurred {
            get {
                return ResourceManager.GetString("UnexpectedErrorOccurred", resourceCulture);
            }
        }

        public static string Units_Bits {
            get {
                return ResourceManager.GetString("Units_Bits", resourceCulture);
            }
        }

        public static string Units_Words {
            get {
                return ResourceManager.GetString("Units_Words", resourceCulture);
            }
        }

        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }

        public static string UpdatesAreNotAllowedWithoutValidCredentials {
            get {
                return ResourceManager.GetString("UpdatesAreNotAllowedWithoutValidCredentials", resourceCulture);
            }
        }

        public static string UpdatingTheFirmwareOnTheseDevices {
            get {
                return ResourceManager.GetString("UpdatingTheFirmwareOnTheseDevices", resourceCulture);
            }
        }

        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }

        public static string UserAction {
            get {
                return ResourceManager.GetString("UserAction", resourceCulture);
            }
        }

        public static string UserConfiguration {
            get {
                return ResourceManager.GetString("UserConfiguration", resourceCulture);
            }
        }

        public static string UserIsMakingChanges {
            get {
                return ResourceManager.GetString("UserIsMakingChanges", resourceCulture);
            }
        }

        public static string UserIsMonitoring {
            get {
                return ResourceManager.GetString("UserIsMonitoring", resourceCulture);
            }
        }

        public static string UserLocation {
            get {
                return ResourceManager.GetString("UserLocation", resourceCulture);
            }
        }

        public static string UsernameMustBeLessThan64Characters {
            get {
                return ResourceManager.GetString("UsernameMustBeLessThan64Characters", resourceCulture);
            }
        }

        public static string UsernameShouldNotBeEmpty {
            get {
                return ResourceManager.GetString("UsernameShouldNotBeEmpty", resourceCulture);
            }
        }

        public static string ValidatingSettings {
            get {
                return ResourceManager.GetString("ValidatingSettings", resourceCulture);
            }
        }

        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }

        public static string VisionSystem {
            get {
                return ResourceManager.GetString("VisionSystem", resourceCulture);
            }
        }

        public static string Warning0From1IsCurrentlyEditingTheProject {
            get {
                return ResourceManager.GetString("Warning0From1IsCurrentlyEditingTheProject", resourceCulture);
            }
        }

        public static string WarningAnotherUserIsMonitoring {
            get {
                return ResourceManager.GetString("WarningAnotherUserIsMonitoring", resourceCulture);
            }
        }

        public static string WarningNotInExpectedState {
            get {
                return ResourceManager.GetString("WarningNotInExpectedState", resourceCulture);
            }
        }

        public static string WarningRunState {
            get {
                return ResourceManager.GetString("WarningRunState", resourceCulture);
            }
        }

        public static string WarningRunStateCurrentJob {
            get {
                return ResourceManager.GetString("WarningRunStateCurrentJob", resourceCulture);
            }
        }

        public static string XmlFile {
            get {
                return ResourceManager.GetString("XmlFile", resourceCulture);
            }
        }

        public static string _0From1IsCurrentlyViewingTheStatus {
            get {
                return ResourceManager.GetString("_0From1IsCurrentlyViewingTheStatus", resourceCulture);
            }
        }

        public static string _0WasNotFoundPleaseCheckYourNetworkConnection {
            get {
                return ResourceManager.GetString("_0WasNotFoundPleaseCheckYourNetworkConnection", resourceCulture);
            }
        }

        public static string _NA {
            get {
                return ResourceManager.GetString("_NA", resourceCulture);
            }
        }

        public static string AllBackupsHaveBeenCompleted {
            get {
                return ResourceManager.GetString("AllBackupsHaveBeenCompleted", resourceCulture);
            }
        }

        public static string AreYouSureYouWantToCancelTheBackup {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToCancelTheBackup", resourceCulture);
            }
        }

        public static string BackingUpTheDevices {
            get {
                return ResourceManager.GetString("BackingUpTheDevices", resourceCulture);
            }
        }

        public static string BackupIsNotSupportedOrIsNotAvailable {
            get {
                return ResourceManager.GetString("BackupIsNotSupportedOrIsNotAvailable", resourceCulture);
            }
        }

        public static string DevicesWereFoundButNoneCanBeBackedUp {
            get {
                return ResourceManager.GetString("DevicesWereFoundButNoneCanBeBackedUp", resourceCulture);
            }
        }

        public static string NoneOfTheDevicesCanBeBackedUp {
            get {
                return ResourceManager.GetString("NoneOfTheDevicesCanBeBackedUp", resourceCulture);
            }
        }

        public static string NotAllDevicesCanBeBackedUp {
            get {
                return ResourceManager.GetString("NotAllDevicesCanBeBackedUp", resourceCulture);
            }
        }

        public static string ReadyToBackupDevicesPressBackupToBeginCancelTo {
            get {
                return ResourceManager.GetString("ReadyToBackupDevicesPressBackupToBeginCancelTo", resourceCulture);
            }
        }

        public static string SomeBackupsHaveFailed {
            get {
                return ResourceManager.GetString("SomeBackupsHaveFailed", resourceCulture);
            }
        }

        public static string SomeOfTheBackupsFailedBecauseOfInvalidUser {
            get {
                return ResourceManager.GetString("SomeOfTheBackupsFailedBecauseOfInvalidUser", resourceCulture);
            }
        }

        public static string SomeOfTheBackupsFailedRetryThoseThatFailed {
            get {
                return ResourceManager.GetString("SomeOfTheBackupsFailedRetryThoseThatFailed", resourceCulture);
            }
        }

        public static string TheBackupAreCompleteOnDevicesWhichAllowedTheBackup {
            get {
                return ResourceManager.GetString("TheBackupAreCompleteOnDevicesWhichAllowedTheBackup", resourceCulture);
            }
        }

        public static string TheCurrentUserCredentialsInvalidForBackingUp {
            get {
                return ResourceManager.GetString("TheCurrentUserCredentialsInvalidForBackingUp", resourceCulture);
            }
        }

        public static string ConfigureCamerasViewModelHeading {
            get {
                return ResourceManager.GetString("ConfigureCamerasViewModelHeading", resourceCulture);
            }
        }

        public static string ConfiguringTheCameras {
            get {
                return ResourceManager.GetString("ConfiguringTheCameras", resourceCulture);
            }
        }

        public static string RestartingTheControllerToCompletTheConfiguration_ {
            get {
                return ResourceManager.GetString("RestartingTheControllerToCompletTheConfiguration_", resourceCulture);
            }
        }

        public static string NoCamerasAreConfigurable {
            get {
                return ResourceManager.GetString("NoCamerasAreConfigurable", resourceCulture);
            }
        }

        public static string ConfigureCameras {
            get {
                return ResourceManager.GetString("ConfigureCameras", resourceCulture);
            }
        }

        public static string CalibrateTouchScreen {
            get {
                return ResourceManager.GetString("CalibrateTouchScreen", resourceCulture);
            }
        }

        public static string TheCurrentUserCredentialsInvalidForRestoring {
            get {
                return ResourceManager.GetString("TheCurrentUserCredentialsInvalidForRestoring", resourceCulture);
            }
        }
    }
}
