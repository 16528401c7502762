/*
 * Gives each localized message a typed static accessor whose body passes a fixed resource key to
 * StringResources.GetString, so callers never spell keys themselves. Parameterless accessors
 * return the text for the current UI culture. Those taking object arguments go through the params
 * overload, which formats the looked-up text with the current culture. The nested OptionsEmulation
 * class scopes its keys with a dotted prefix. NL returns its input unchanged, and StringResources
 * uses it to build the resource base name, so every lookup here relies on it staying an identity
 * function.
 */
using Cognex.Explorer.InSight;


namespace Cognex.Explorer.InSight
{
    /// <summary>
    /// Static-only holder: the private constructor blocks instances and sealed blocks derived
    /// types, so members are reached as Strings.Name().
    /// </summary>
    internal sealed class Strings
    {
        private Strings()
        {
        }

        /// <summary>
        /// Identity wrapper: NL(".Resources.InSightPlugin") returns that same text, which
        /// StringResources appends to the assembly name; literals passed through it are used
        /// verbatim, not looked up as resources.
        /// </summary>
        public static string NL(string s) { return s; }

        /// <summary>
        /// Each accessor below passes a key identical to its own method name; a key absent from the
        /// resource table makes ResourceManager.GetString return null rather than throw.
        /// </summary>
        public static string AuthorizedFtpDirectoryWarningCaption()
        { return StringResources.GetString("AuthorizedFtpDirectoryWarningCaption"); }
        public static string AuthorizedFtpDirectoryWarningMessage()
        { return StringResources.GetString("AuthorizedFtpDirectoryWarningMessage"); }
        /// <summary>
        /// Keys are matched exactly, so renaming a method does not rename the resource it reads;
        /// the key literal and the resource entry must change together.
        /// </summary>
        public static string BackupRestoreAccessDenied()
        { return StringResources.GetString("BackupRestoreAccessDenied"); }
        public static string BackupRestoreCantMakeBackupDir()
        { return StringResources.GetString("BackupRestoreCantMakeBackupDir"); }
        public static string BackupRestoreDirectoryNotFound()
        { return StringResources.GetString("BackupRestoreDirectoryNotFound"); }
        public static string BackupRestoreFileListDeleteCopy()
        { return StringResources.GetString("BackupRestoreFileListDeleteCopy"); }
        public static string BackupRestoreInsufficientSpace()
        { return StringResources.GetString("BackupRestoreInsufficientSpace"); }
        public static string BackupRestoreLogFailed()
        { return StringResources.GetString("BackupRestoreLogFailed"); }
        public static string BackupRestoreOutOfMemory()
        { return StringResources.GetString("BackupRestoreOutOfMemory"); }
        public static string BackupRestoreSDCardNotFormatted()
        { return StringResources.GetString("BackupRestoreSDCardNotFormatted"); }
        public static string BackupRestoreSDCardNotFound()
        { return StringResources.GetString("BackupRestoreSDCardNotFound"); }
        public static string BackupRestoreSensorIsOnline()
        { return StringResources.GetString("BackupRestoreSensorIsOnline"); }
        public static string BackupRestoreUnspecified()
        { return StringResources.GetString("BackupRestoreUnspecified"); }
        public static string BadStatusValueString()
        { return StringResources.GetString("BadStatusValueString"); }
        public static string Blob()
        { return StringResources.GetString("Blob"); }
        /// <summary>
        /// Display names for camera models; they line up with the cic values of
        /// EmulatorVisionControllerCameraType, though no code here maps an enum value to its
        /// accessor.
        /// </summary>
        public static string CameraCIC2000()
        { return StringResources.GetString("CameraCIC2000"); }
        public static string CameraCIC300()
        { return StringResources.GetString("CameraCIC300"); }
        public static string CameraCIC4000()
        { return StringResources.GetString("CameraCIC4000"); }
        public static string CameraCIC5000()
        { return StringResources.GetString("CameraCIC5000"); }
        public static string CameraCIC5000R()
        { return StringResources.GetString("CameraCIC5000R"); }
        /// <summary>
        /// Text for the NoSelection member, which is the enum's zero value and so its default.
        /// </summary>
        public static string CameraNoSelection()
        { return StringResources.GetString("CameraNoSelection"); }
        /// <summary>
        /// Keys with the Fenvavel and FENVAVEL prefixes are separate entries, and ResourceManager
        /// matches names case-sensitively by default, so the casing in each key must match the
        /// resource table.
        /// </summary>
        public static string FenvavelAdminPasswordResetCancel()
        { return StringResources.GetString("FenvavelAdminPasswordResetCancel"); }
        public static string FenvavelAdminPasswordResetFailed()
        { return StringResources.GetString("FenvavelAdminPasswordResetFailed"); }
        public static string FenvavelAdminPasswordResetSuccess()
        { return StringResources.GetString("FenvavelAdminPasswordResetSuccess"); }
        /// <summary>
        /// Because arg0 is typed object, the call binds to the params overload in expanded form,
        /// not the CultureInfo overload, even if a CultureInfo is passed; e.g. stored text "Login
        /// failed on {0}" with arg0 "cam1" gives "Login failed on cam1".
        /// </summary>
        public static string FENVAVELBackupSensorLoginError(object arg0)
        { return StringResources.GetString("FENVAVELBackupSensorLoginError", arg0); }
        public static string FENVAVELFenvavelSwitchError()
        { return StringResources.GetString("FENVAVELFenvavelSwitchError"); }
        public static string FENVAVELFenvavelSwitchSendCommand()
        { return StringResources.GetString("FENVAVELFenvavelSwitchSendCommand"); }
        public static string FENVAVELFenvavelSwitchStarted()
        { return StringResources.GetString("FENVAVELFenvavelSwitchStarted"); }
        public static string FENVAVELClassicSwitchError()
        { return StringResources.GetString("FENVAVELClassicSwitchError"); }
        public static string FENVAVELClassicSwitchSendCommand()
        { return StringResources.GetString("FENVAVELClassicSwitchSendCommand"); }
        public static string FENVAVELClassicSwitchStarted()
        { return StringResources.GetString("FENVAVELClassicSwitchStarted"); }
        public static string FENVAVELInvalidUserCredentials()
        { return StringResources.GetString("FENVAVELInvalidUserCredentials"); }
        public static string FENVAVELNativeModeCommandFailed()
        { return StringResources.GetString("FENVAVELNativeModeCommandFailed"); }
        /// <summary>
        /// Same single-argument pattern: the looked-up text is a composite format string, and arg0
        /// fills {0} using the current culture.
        /// </summary>
        public static string FENVAVELRestoreSensorLoginError(object arg0)
        { return StringResources.GetString("FENVAVELRestoreSensorLoginError", arg0); }
        /// <summary>
        /// The key literal must match the resource entry character for character, including its
        /// spelling.
        /// </summary>
        public static string FENVAVELSucccesClassicSwitch()
        { return StringResources.GetString("FENVAVELSucccesClassicSwitch"); }
        public static string FENVAVELSuccessFenvavelSwitch()
        { return StringResources.GetString("FENVAVELSuccessFenvavelSwitch"); }
        public static string FENVAVELSuccessEmulatorFenvavelSwitch()
        { return StringResources.GetString("FENVAVELSuccessEmulatorFenvavelSwitch"); }
        public static string FENVAVELSuccessEmulatorClassicSwitch()
        { return StringResources.GetString("FENVAVELSuccessEmulatorClassicSwitch"); }
        public static string FENVAVELSwitchCancelled()
        { return StringResources.GetString("FENVAVELSwitchCancelled"); }
        public static string FENVAVELSwitchFailedBecauseOnline()
        { return StringResources.GetString("FENVAVELSwitchFailedBecauseOnline"); }
        public static string FENVAVELUserNotAuthorized()
        { return StringResources.GetString("FENVAVELUserNotAuthorized"); }
        public static string ChangingEmulationModesCaption()
        { return StringResources.GetString("ChangingEmulationModesCaption"); }
        public static string ChangingEmulationModesMessage()
        { return StringResources.GetString("ChangingEmulationModesMessage"); }
        public static string Color()
        { return StringResources.GetString("Color"); }
        public static string CompareImage()
        { return StringResources.GetString("CompareImage"); }
        public static string ConnectFailed()
        { return StringResources.GetString("ConnectFailed"); }
        public static string CouldntConnectToFirmwareServer()
        { return StringResources.GetString("CouldntConnectToFirmwareServer"); }
        public static string CvtIdCode()
        { return StringResources.GetString("CvtIdCode"); }
        public static string CvtIdVerify()
        { return StringResources.GetString("CvtIdVerify"); }
        public static string CvtPatMax()
        { return StringResources.GetString("CvtPatMax"); }
        public static string DeviceHostTableEntry()
        { return StringResources.GetString("DeviceHostTableEntry"); }
        public static string DeviceInSightSensor()
        { return StringResources.GetString("DeviceInSightSensor"); }
        public static string DeviceVersionNotAvailable()
        { return StringResources.GetString("DeviceVersionNotAvailable"); }
        public static string DisablingEmulatorMessage()
        { return StringResources.GetString("DisablingEmulatorMessage"); }
        public static string Edge()
        { return StringResources.GetString("Edge"); }
        public static string EmulatorNotSupportedEasybuilder()
        { return StringResources.GetString("EmulatorNotSupportedEasybuilder"); }
        public static string EmulatorNotSupportedSpreadsheet()
        { return StringResources.GetString("EmulatorNotSupportedSpreadsheet"); }
        public static string EmulatorSettingsWriteError()
        { return StringResources.GetString("EmulatorSettingsWriteError"); }
        public static string EnumeratorGroupNameInSightSensors()
        { return StringResources.GetString("EnumeratorGroupNameInSightSensors"); }
        public static string EnumeratorGroupNameInSightServers()
        { return StringResources.GetString("EnumeratorGroupNameInSightServers"); }
        /// <summary>
        /// Method and key share the lowercase name err6047; like the rest, the accessor only
        /// returns the looked-up text.
        /// </summary>
        public static string err6047()
        { return StringResources.GetString("err6047"); }
        public static string Error()
        { return StringResources.GetString("Error"); }
        public static string EZBChangeEmulatorModeCaption()
        { return StringResources.GetString("EZBChangeEmulatorModeCaption"); }
        public static string EZBChangeEmulatorModeMessage()
        { return StringResources.GetString("EZBChangeEmulatorModeMessage"); }
        public static string FirmwareUpdateConnecting()
        { return StringResources.GetString("FirmwareUpdateConnecting"); }
        public static string FirmwareUpdateConnectingToServer()
        { return StringResources.GetString("FirmwareUpdateConnectingToServer"); }
        public static string FirmwareUpdateStartingDownload()
        { return StringResources.GetString("FirmwareUpdateStartingDownload"); }
        public static string FirmwareUpgradeTimeoutError()
        { return StringResources.GetString("FirmwareUpgradeTimeoutError"); }
        /// <summary>
        /// Two arguments fill {0} and {1} in order; if the stored text refers to an index above
        /// {1}, string.Format throws a FormatException when this is called.
        /// </summary>
        public static string FtpServerFound(object arg0, object arg1)
        { return StringResources.GetString("FtpServerFound", arg0, arg1); }
        public static string FtpServerWarningCaption()
        { return StringResources.GetString("FtpServerWarningCaption"); }
        public static string FtpServerWarningMessage()
        { return StringResources.GetString("FtpServerWarningMessage"); }
        public static string Geometry()
        { return StringResources.GetString("Geometry"); }
        public static string Histogram()
        { return StringResources.GetString("Histogram"); }
        public static string Image()
        { return StringResources.GetString("Image"); }
        public static string InitializingFirmwareUpdateServer()
        { return StringResources.GetString("InitializingFirmwareUpdateServer"); }
        public static string InSightAdminUtilityNotFoundMessage()
        { return StringResources.GetString("InSightAdminUtilityNotFoundMessage"); }
        public static string JobServer()
        { return StringResources.GetString("JobServer"); }
        public static string LogOnFailedCaption()
        { return StringResources.GetString("LogOnFailedCaption"); }
        /// <summary>
        /// A null arg0 is formatted as an empty string by string.Format, so the message still
        /// renders with that slot blank.
        /// </summary>
        public static string NewCredentials(object arg0)
        { return StringResources.GetString("NewCredentials", arg0); }
        public static string NotApplicable()
        { return StringResources.GetString("NotApplicable"); }
        public static string OCV()
        { return StringResources.GetString("OCV"); }
        public static string OptionsAuthorizedFtpDirectoryFolderDoesNotExist()
        { return StringResources.GetString("OptionsAuthorizedFtpDirectoryFolderDoesNotExist"); }
        public static string OptionsAuthorizedFtpDirectoryFolderInvalidFormatError()
        { return StringResources.GetString("OptionsAuthorizedFtpDirectoryFolderInvalidFormatError"); }
        public static string OptionsAuthorizedFtpDirectoryFolderNameTooLongError()
        { return StringResources.GetString("OptionsAuthorizedFtpDirectoryFolderNameTooLongError"); }
        public static string OptionsCategoryEmulation()
        { return StringResources.GetString("OptionsCategoryEmulation"); }
        public static string OptionsEmulationJobFilesFilter()
        { return StringResources.GetString("OptionsEmulationJobFilesFilter"); }
        public static string PatFind()
        { return StringResources.GetString("PatFind"); }
        public static string PermissionDenied()
        { return StringResources.GetString("PermissionDenied"); }
        public static string PluginConfiguringEmulator()
        { return StringResources.GetString("PluginConfiguringEmulator"); }
        public static string PluginStartingNetworkMonitor()
        { return StringResources.GetString("PluginStartingNetworkMonitor"); }
        /// <summary>
        /// Numeric arguments are formatted with CultureInfo.CurrentCulture, while the text itself
        /// was chosen by CurrentUICulture, so the two cultures can differ in one result.
        /// </summary>
        public static string PropertiesTitle(object arg0)
        { return StringResources.GetString("PropertiesTitle", arg0); }
        public static string ReportDocumenting(object arg0)
        { return StringResources.GetString("ReportDocumenting", arg0); }
        public static string RestoreEmulatorDefaultsErrorCaption()
        { return StringResources.GetString("RestoreEmulatorDefaultsErrorCaption"); }
        /// <summary>
        /// Caption and message are separate keys; only the message takes arguments, two of them,
        /// filled as {0} and {1}.
        /// </summary>
        public static string RestoreEmulatorDefaultsErrorMessage(object arg0, object arg1)
        { return StringResources.GetString("RestoreEmulatorDefaultsErrorMessage", arg0, arg1); }
        public static string SaveJobErrorCaption()
        { return StringResources.GetString("SaveJobErrorCaption"); }
        public static string SaveJobErrorMessage()
        { return StringResources.GetString("SaveJobErrorMessage"); }
        public static string SDCardBackupProgress()
        { return StringResources.GetString("SDCardBackupProgress"); }
        public static string SDCardRestoreProgress()
        { return StringResources.GetString("SDCardRestoreProgress"); }
        public static string StandardEmulator()
        { return StringResources.GetString("StandardEmulator"); }
        public static string Symbol()
        { return StringResources.GetString("Symbol"); }
        public static string Tools()
        { return StringResources.GetString("Tools"); }
        public static string Transforms()
        { return StringResources.GetString("Transforms"); }
        public static string Unavailable()
        { return StringResources.GetString("Unavailable"); }
        public static string UpdateStatusStartingFirmwareDownload()
        { return StringResources.GetString("UpdateStatusStartingFirmwareDownload"); }
        public static string VCCameraMustBeSelectedWarning()
        { return StringResources.GetString("VCCameraMustBeSelectedWarning"); }
        public static string VCConfigureWarning()
        { return StringResources.GetString("VCConfigureWarning"); }
        public static string VCOneCameraMinimumWarning()
        { return StringResources.GetString("VCOneCameraMinimumWarning"); }
        public static string VisionController()
        { return StringResources.GetString("VisionController"); }
        public static string Wafer()
        { return StringResources.GetString("Wafer"); }
        public static string Wafer2D()
        { return StringResources.GetString("Wafer2D"); }
        public static string WaferBarcode()
        { return StringResources.GetString("WaferBarcode");  }
        public static string WaferOCR()
        { return StringResources.GetString("WaferOCR"); }
        /// <summary>
        /// Last top-level accessor; new ones follow the same one-line pattern of passing a key
        /// equal to the method name to StringResources.GetString.
        /// </summary>
        public static string LowLightMode()
        { return StringResources.GetString("LowLightMode"); }

        /// <summary>
        /// Nested holder for keys under the OptionsEmulation scope; its lookups use the same shared
        /// ResourceManager as Strings and differ only in the dotted key prefix.
        /// </summary>
        internal sealed class OptionsEmulation
        {
            /// <summary>
            /// Private so the nested class, like its parent, is never instantiated.
            /// </summary>
            private OptionsEmulation() { }

            /// <summary>
            /// Returns s unchanged, matching Strings.NL.
            /// </summary>
            public static string NL(string s) { return s; }

            /// <summary>
            /// The method name KeyCodeValidationError maps to the entry
            /// OptionsEmulation.KeyCodeValidationError, so a resource stored under the bare name
            /// would not be found.
            /// </summary>
            public static string KeyCodeValidationError()
            { return StringResources.GetString("OptionsEmulation.KeyCodeValidationError"); }
        }
    }        // Strings
}
