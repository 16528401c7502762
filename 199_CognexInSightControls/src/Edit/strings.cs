using System;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// Class to retrieve localized resource strings
    /// </summary>
    class StringResources
    {
        // Retrieve a resource string with no arguments given.
        public static string GetString(string resourceId)
        {
            // The text comes back exactly as stored, so any {0} placeholders stay unfilled.
            // Returns null when the key is absent from the resources.
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        }


        // Retrieve a resource string with specified culture info
        public static string GetString(string resourceId, System.Globalization.CultureInfo cultureInfo)
        {
            // This overload is picked whenever the second argument's static type is CultureInfo. A
            // culture passed to get a formatted message therefore fills no placeholder and is used
            // as the lookup culture instead.
            return ResourceManagerSingleton.Instance.GetString(resourceId, cultureInfo);
        }

        // Retrieve a format resource string and substitute arguments
        public static string GetString(string resourceId, params object[] objects)
        {
            string sourceMessage = ResourceManagerSingleton.Instance.GetString(resourceId);
            // The text is formatted with the current culture. If the key is missing, the lookup
            // returns null and String.Format throws ArgumentNullException. If the text names a
            // placeholder index beyond the supplied arguments, String.Format throws
            // FormatException. Extra arguments are ignored.
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, sourceMessage, objects);
        }

        // ------------------------------  SUPPORTING CLASSES FOLLOW ---------------------- //
        #region ---- SUPPORTING CLASSES ----

        // -------------------------------------------------------------------------------
        // ResourceManagerSingleton
        //
        // The ResourceManagerSingleton is constructed the first time a resource 
        // is requested from the resource class.
        // -------------------------------------------------------------------------------
        class ResourceManagerSingleton
        {
            /// <summary>
            /// Set once, on first access, under the lock in Instance.
            /// </summary>
            static System.Resources.ResourceManager _instance;  // The singleton of the ResourceManager object

            /// <summary>
            /// The private constructor allows no instances; all access goes through the static
            /// Instance property.
            /// </summary>
            private ResourceManagerSingleton()
            {
                // prevent instantiation of this class
            }

            /// <summary>
            /// Uses the executing assembly both for the base name and as the resource source.
            /// Moving this code to another assembly changes which resources are found.
            /// </summary>
            protected static System.Resources.ResourceManager CreateInstance()
            {
                // Figure out the name of the calling assembly.
                string assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                // This allows the same code to be used for CF and FX builds.
                if (assemblyName.EndsWith(".CF"))   // C#
                    assemblyName = assemblyName.Substring(0, assemblyName.Length - 3);

                // Base name is the assembly name plus ".Resources.EditControls", so an assembly
                // named "Edit.CF" resolves to "Edit.Resources.EditControls", the same as the
                // non-CF build. The suffix goes through NL, which returns its argument unchanged,
                // so the resource scanner does not add it to the localizable table.
                return new System.Resources.ResourceManager(assemblyName + Strings.NL(".Resources.EditControls"), 
                                                            System.Reflection.Assembly.GetExecutingAssembly());
            }

            /// <summary>
            /// Lazily created on first access, so nothing is loaded until some string is requested.
            /// </summary>
            public static System.Resources.ResourceManager Instance
            {
                // Every read takes the lock, including reads after initialization.
                get 
                {
                    // The lock makes concurrent first calls build only one ResourceManager. Once
                    // _instance is set it is never reassigned, so returning it after the lock is
                    // released is consistent.
                    lock(typeof(ResourceManagerSingleton))
                    {
                        // If CreateInstance throws, _instance stays null and the next access tries
                        // again. Missing resource files surface only at lookup time, not here.
                        if (_instance == null)
                            _instance = CreateInstance();
                    }

                    // Every caller shares this one ResourceManager, which falls back to the
                    // neutral resources when no culture-specific entry exists.
                    return _instance;
                }
            }
        }

        #endregion ---- SUPPORTING CLASSES ----

    }

    // -------------------------------------------------------------------------------
    // -------------------------------------------------------------------------------
    //
    //  EVERYTHING BELOW THIS LINE IS AUTOMATICALLY GENERATED FROM THE RESOURCE FILE
    //
    // -------------------------------------------------------------------------------
    // -------------------------------------------------------------------------------

    /// <summary>
    /// Accessors for this assembly's localizable string resources, which can be
    /// translated for a given culture independently.
    /// </summary>
    internal sealed class Strings
    {
        /// <summary>
        /// Only the static accessors are used. Each accessor passes a key equal to its method name,
        /// so renaming a method without renaming the resource entry breaks the lookup.
        /// </summary>
        private Strings()
        {
            // cannot be instantiated
        }

        // AString is used to delimit lines in a single string resource which is to be displayed in a single message box.
        // This informs the resource scanner during VS project build not to put AString strings in the localizable string resource table
        static public string NL(string s) { return s; }

#region ---- CODEGEN ----
        

        /// <summary>
        /// Key matches the method name; returned without formatting.
        /// </summary>
        static public string TreeNodeCollectionIndexSetterNotSupported() { return StringResources.GetString("TreeNodeCollectionIndexSetterNotSupported"); }

		/// <summary>
		/// Host IP Address must be an IPv4 or IPv6 IP address
		/// </summary>
		/// <remarks>Shown in host edit dialog GotoWarningDialog_General</remarks>
		static public string HostIPAddressRangeErrorString() { return StringResources.GetString("HostIPAddressRangeErrorString"); }

		/// <summary>
		/// Renaming file &apos;{0}&apos; not allowed.
		/// </summary>
		/// <param name="arg0">The file.</param>
		static public string FileControllerRenamingNotAllowed(object arg0) { return StringResources.GetString("FileControllerRenamingNotAllowed", arg0); }

		/// <summary>
		/// Could not get directory for {0}
		/// </summary>
		/// <param name="arg0">The file/directory.</param>
		/// <remarks>An error occurred while executing a paste zip file.</remarks>
		static public string PasteThreadCouldNotGetDirectory(object arg0) { return StringResources.GetString("PasteThreadCouldNotGetDirectory", arg0); }

		/// <summary>
		/// Cutting file &apos;{0}&apos; not allowed.
		/// </summary>
		/// <param name="arg0">The file.</param>
		static public string FileControllerCutNotAllowed(object arg0) { return StringResources.GetString("FileControllerCutNotAllowed", arg0); }

		/// <summary>
		/// The file does not exist.
		/// </summary>
		static public string FileControllerFileDoesNotExist() { return StringResources.GetString("FileControllerFileDoesNotExist"); }

		/// <summary>
		/// The app is in ReadOnly mode and cannot write the requested file.
		/// </summary>
		static public string FileControllerFileReadOnly() { return StringResources.GetString("FileControllerFileReadOnly"); }

		/// <summary>
		/// Delete file &apos;{0}&apos; when the sensor is not logged on and files are not opened is not allowed.
		/// </summary>
		/// <param name="arg0">The file.</param>
		static public string DeleteThreadDeleteNotAllowed(object arg0) { return StringResources.GetString("DeleteThreadDeleteNotAllowed", arg0); }

		/// <summary>
		/// My Documents
		/// </summary>
		static public string MyDocuments() { return StringResources.GetString("MyDocuments"); }

		/// <summary>
		/// Host name must be letters and numbers only
		/// </summary>
		/// <remarks>Shown in host edit dialog GotoWarningDialog_General</remarks>
		static public string HostNameErrorString() { return StringResources.GetString("HostNameErrorString"); }

		/// <summary>
		/// Sensor names must contain only letters, numbers and core symbols: !@$^*-.+_()[]
		/// </summary>
		/// <remarks>Shown in host edit dialog GotoWarningDialog_General</remarks>
		static public string SensorNameErrorString() { return StringResources.GetString("SensorNameErrorString"); }

		/// <summary>
		/// Can&apos;t copy the file &apos;{0}&apos;.
		/// </summary>
		/// <param name="arg0">The file.</param>
		static public string FileControllerCantCopyFile(object arg0) { return StringResources.GetString("FileControllerCantCopyFile", arg0); }

		/// <summary>
		/// {0} could not be pasted.
		/// </summary>
		/// <param name="arg0">The file.</param>
		/// <remarks>An error ocurred while executing a paste thread.</remarks>
		static public string PasteThreadFileCouldNotBePasted(object arg0) { return StringResources.GetString("PasteThreadFileCouldNotBePasted", arg0); }

		/// <summary>
		/// A general error has occurred. Please restart the InSight GigE Vision Configurator.
		/// </summary>
		static public string GeneralStringError() { return StringResources.GetString("GeneralStringError"); }

		/// <summary>
		/// In-Sight Explorer
		/// </summary>
		static public string InSightExplorerCaption() { return StringResources.GetString("InSightExplorerCaption"); }

		/// <summary>
		/// Sorting is done automatically and cannot be set directly.
		/// </summary>
		static public string NetworkTreeSortedPropertyNotSupported() { return StringResources.GetString("NetworkTreeSortedPropertyNotSupported"); }

		/// <summary>
		/// Deleting ...
		/// </summary>
		static public string DeleteThreadDeleting() { return StringResources.GetString("DeleteThreadDeleting"); }

		/// <summary>
		/// Saving to &apos;{0}&apos; not allowed because the file is currently loaded on the sensor.  The correct way to save an image of a sensor&apos;s memory to disk is to use ImageFile::Save.
		/// </summary>
		static public string FileControllerSaveToLocationNotAllowed() { return StringResources.GetString("FileControllerSaveToLocationNotAllowed"); }

		/// <summary>
		/// EditFileDialogOpenSave
		/// </summary>
		static public string FileDialogHelpTopic() { return StringResources.GetString("FileDialogHelpTopic"); }

		/// <summary>
		/// Are you sure you want to delete {0} selected host addresses?
		/// </summary>
		static public string ConfirmHostTableEntryDeleteMultipleMessage() { return StringResources.GetString("ConfirmHostTableEntryDeleteMultipleMessage"); }

		/// <summary>
		/// A host with the specified IP address already exists in the host table.
		/// </summary>
		/// <remarks>Shown in host edit dialog GotoWarningDialog_General</remarks>
		static public string HostIPAddressDuplicateErrorString() { return StringResources.GetString("HostIPAddressDuplicateErrorString"); }

		/// <summary>
		/// The file &apos;{0}&apos; already exists.
		/// </summary>
		/// <param name="arg0">The file.</param>
		static public string FileControllerFileAlreadyExists(object arg0) { return StringResources.GetString("FileControllerFileAlreadyExists", arg0); }

		/// <summary>
		/// Sensors
		/// </summary>
		static public string TreeGroupInSightSensors() { return StringResources.GetString("TreeGroupInSightSensors"); }

		/// <summary>
		/// {0} to {1}
		/// </summary>
		/// <param name="arg0">The source file.</param>
		/// <param name="arg1">The target file.</param>
		static public string PasteThreadFromTo(object arg0, object arg1) { return StringResources.GetString("PasteThreadFromTo", arg0, arg1); }

		/// <summary>
		/// {0} could not be deleted. Make sure that the file is not opened by other users.
		/// </summary>
		/// <param name="arg0">The file.</param>
		static public string DeleteThreadFileCouldNotBeDeleted(object arg0) { return StringResources.GetString("DeleteThreadFileCouldNotBeDeleted", arg0); }

		/// <summary>
		/// Can&apos;t change the extension of the file.
		/// </summary>
		static public string FileControllerCantChangeExtension() { return StringResources.GetString("FileControllerCantChangeExtension"); }

		/// <summary>
		/// InSightExplorerHostTableAddEditHostDialog
		/// </summary>
		static public string AddEditHostDialogHelpTopic() { return StringResources.GetString("AddEditHostDialogHelpTopic"); }

		/// <summary>
		/// A host with the specified host name already exists in the host table.
		/// </summary>
		/// <remarks>Shown in host edit dialog GotoWarningDialog_General</remarks>
		static public string HostNameDuplicateErrorString() { return StringResources.GetString("HostNameDuplicateErrorString"); }

		/// <summary>
		/// Constraint violation: To=highValue must be &gt;= From=lowValue 
		/// </summary>
		/// <remarks>IP address fields are ordered PARENT,CHILD where Child.To must be &gt;=
		/// Child.From and Parent.From must be &lt;= Child.From</remarks>
		static public string IpAddressFieldParameterException() { return StringResources.GetString("IpAddressFieldParameterException"); }

		/// <summary>
		/// Can&apos;t set a host in this object.
		/// </summary>
		/// <remarks>Exception message for tree set host method</remarks>
		static public string NetworkTreeHostCantSetHostException() { return StringResources.GetString("NetworkTreeHostCantSetHostException"); }

		/// <summary>
		/// Can&apos;t set a sensor in this object.
		/// </summary>
		/// <remarks>Exception message for tree set sensor method</remarks>
		static public string NetworkTreeCantSetSensorException() { return StringResources.GetString("NetworkTreeCantSetSensorException"); }

		/// <summary>
		/// The file name is not a valid length.
		/// </summary>
		static public string FileControllerNotValidLength() { return StringResources.GetString("FileControllerNotValidLength"); }

		/// <summary>
		/// Copying file &apos;{0}&apos; not allowed.
		/// </summary>
		/// <param name="arg0">The file.</param>
		static public string FileControllerCopyNotAllowed(object arg0) { return StringResources.GetString("FileControllerCopyNotAllowed", arg0); }

		/// <summary>
		/// The file name does not have valid characters.
		/// </summary>
		static public string FileControllerNotValidChars() { return StringResources.GetString("FileControllerNotValidChars"); }

		/// <summary>
		/// Constraint violation: To &gt;= From 
		/// </summary>
		/// <remarks>IP address fields are ordered PARENT, CHILD where Child.To must be &gt;
		/// Child.From and Parent.From must be &lt; Child.From</remarks>
		static public string IpAddressMinRangeException() { return StringResources.GetString("IpAddressMinRangeException"); }

		/// <summary>
		/// Removing {0} from parent.
		/// </summary>
		/// <param name="arg0">The host.</param>
		static public string DeleteThreadFromParent(object arg0) { return StringResources.GetString("DeleteThreadFromParent", arg0); }

		/// <summary>
		/// All Files (*.*)
		/// </summary>
		static public string FileControllerAllFilesFilter() { return StringResources.GetString("FileControllerAllFilesFilter"); }

		/// <summary>
		/// Can&apos;t create a directory on the remote camera. Check the username and password.
		/// </summary>
		static public string FileControllerCantCreateDirectory() { return StringResources.GetString("FileControllerCantCreateDirectory"); }

		/// <summary>
		/// Error listing files for the main directory. Remote file support is not available for one or more InSight sensors in the host table.
		/// </summary>
		static public string FileControllerListingFilesError() { return StringResources.GetString("FileControllerListingFilesError"); }

		/// <summary>
		/// New Folder
		/// </summary>
		static public string FileControllerNewFolder() { return StringResources.GetString("FileControllerNewFolder"); }

		/// <summary>
		/// The file name must have valid format {0} extension.
		/// </summary>
		static public string FileControllerNotValidFormat() { return StringResources.GetString("FileControllerNotValidFormat"); }

		/// <summary>
		/// EditFileDialogHostTable
		/// </summary>
		static public string HostTableDialogHelpTopic() { return StringResources.GetString("HostTableDialogHelpTopic"); }

		/// <summary>
		/// Pasting ...
		/// </summary>
		static public string PasteThreadPasting() { return StringResources.GetString("PasteThreadPasting"); }

		/// <summary>
		/// Progress
		/// </summary>
		static public string ProgressDialogTitle() { return StringResources.GetString("ProgressDialogTitle"); }

		/// <summary>
		/// Can&apos;t cut the file &apos;{0}&apos;.
		/// </summary>
		/// <param name="arg0">The file.</param>
		static public string FileControllerCantCutFile(object arg0) { return StringResources.GetString("FileControllerCantCutFile", arg0); }

		/// <summary>
		/// Pasting the file &apos;{0}&apos; not allowed.
		/// </summary>
		/// <param name="arg0">The file.</param>
		static public string PasteThreadPasteNotAllowed(object arg0) { return StringResources.GetString("PasteThreadPasteNotAllowed", arg0); }

		/// <summary>
		/// Constraint violation: To &lt;= 255 
		/// </summary>
		/// <remarks>IP address fields are ordered PARENT,CHILD where Child.To must be &gt;=
		/// Child.From and Parent.From must be &lt;= Child.From</remarks>
		static public string IpAddressMaxRangeException() { return StringResources.GetString("IpAddressMaxRangeException"); }

		/// <summary>
		/// InSightExplorerEdit/HostTable/EditHostTableEntry.htm
		/// </summary>
		static public string RelabelDialogHelpTopic() { return StringResources.GetString("RelabelDialogHelpTopic"); }

		/// <summary>
		/// Documentation\\
		/// </summary>
		static public string DocumentationHelpPath() { return StringResources.GetString("DocumentationHelpPath"); }

		/// <summary>
		/// Error
		/// </summary>
		static public string Error() { return StringResources.GetString("Error"); }

		/// <summary>
		/// Firmware Update Aborted
		/// </summary>
		static public string FirmwareUpdateAbortedCaption() { return StringResources.GetString("FirmwareUpdateAbortedCaption"); }

		/// <summary>
		/// Firmware update was aborted at user&apos;s request. Please reboot the sensor to retain your settings.
		/// </summary>
		static public string FirmwareUpdateAbortedMessage() { return StringResources.GetString("FirmwareUpdateAbortedMessage"); }

		/// <summary>
		/// Stop Firmware Update
		/// </summary>
		static public string FirmwareUpdateAbortUpdateCaption() { return StringResources.GetString("FirmwareUpdateAbortUpdateCaption"); }

		/// <summary>
		/// Stopping the update on an InSight 8000 or an InSight 2000mini sensor may cause the sensor to become unresponsive and require service.
		/// 
		/// Do you wish to continue?
		/// </summary>
		static public string FirmwareUpdateAbortUpdateMessage() { return StringResources.GetString("FirmwareUpdateAbortUpdateMessage"); }

		/// <summary>
		/// Stop Firmware Update
		/// </summary>
		static public string FirmwareUpdateCancelPendingCaption() { return StringResources.GetString("FirmwareUpdateCancelPendingCaption"); }

		/// <summary>
		/// Firmware updates are currently in progress on the sensor.
		/// The firmware update will continue in the background after you close the firmware update window, even if the InSight GigE Vision Configurator is closed.
		/// 
		/// Do you wish to continue to run firmware updates after the Configurator is closed?
		/// 
		/// Select No to stop the updates after the current firmware update is complete. In some cases this may take several seconds.
		/// </summary>
		static public string FirmwareUpdateCancelPendingMessage() { return StringResources.GetString("FirmwareUpdateCancelPendingMessage"); }

		/// <summary>
		/// EditFileDialogFirmwareUpdate
		/// </summary>
		static public string FirmwareUpdateDialogHelpTopic() { return StringResources.GetString("FirmwareUpdateDialogHelpTopic"); }

		/// <summary>
		/// The firmware update is finished, but an error occurred during sensor data restore. Please reboot the sensor to retain your settings.
		/// </summary>
		static public string FirmwareUpdateErrorWhileRestoring() { return StringResources.GetString("FirmwareUpdateErrorWhileRestoring"); }

		/// <summary>
		/// Firmware Update Failed
		/// </summary>
		static public string FirmwareUpdateFailedCaption() { return StringResources.GetString("FirmwareUpdateFailedCaption"); }

		/// <summary>
		/// Firmware Update Add
		/// </summary>
		static public string FirmwareUpdateSelectionDialogHelpTopic() { return StringResources.GetString("FirmwareUpdateSelectionDialogHelpTopic"); }

		/// <summary>
		/// Firmware Update Succeeded
		/// </summary>
		static public string FirmwareUpdateSucceededCaption() { return StringResources.GetString("FirmwareUpdateSucceededCaption"); }

		/// <summary>
		/// Firmware update completed successfully!
		/// </summary>
		static public string FirmwareUpdateSucceededMessage() { return StringResources.GetString("FirmwareUpdateSucceededMessage"); }

		/// <summary>
		/// Firmware update was aborted at user&apos;s request.
		/// </summary>
		static public string FirmwareUpdateTaskAbortedMessage() { return StringResources.GetString("FirmwareUpdateTaskAbortedMessage"); }

		/// <summary>
		/// Firmware update complete.
		/// </summary>
		static public string FirmwareUpdateTaskCompleteMessage() { return StringResources.GetString("FirmwareUpdateTaskCompleteMessage"); }

		/// <summary>
		/// Waiting to back up sensor data...
		/// </summary>
		static public string FirmwareUpdateTaskWaitingToBackupMessage() { return StringResources.GetString("FirmwareUpdateTaskWaitingToBackupMessage"); }

		/// <summary>
		/// Waiting to reconnect to the sensor.  (~{0}s)
		/// </summary>
		static public string FirmwareUpdateTaskWaitingToReconnectMessage() { return StringResources.GetString("FirmwareUpdateTaskWaitingToReconnectMessage"); }

		/// <summary>
		/// Waiting for the reconnection process to end. (~{0}s)
		/// </summary>
		static public string FirmwareUpdateTaskWaitingToRestoreMessage() { return StringResources.GetString("FirmwareUpdateTaskWaitingToRestoreMessage"); }

		/// <summary>
		/// Waiting for the update process to end.  (~{0}s)
		/// </summary>
		static public string FirmwareUpdateTaskWaitingToUpdateMessage() { return StringResources.GetString("FirmwareUpdateTaskWaitingToUpdateMessage"); }

		/// <summary>
		/// {0} s
		/// </summary>
		/// <param name="arg0">The countdown.</param>
		static public string FirmwareUpdateWaitingToReconnectCountdown(object arg0) { return StringResources.GetString("FirmwareUpdateWaitingToReconnectCountdown", arg0); }

		/// <summary>
		/// Error while registering firmware update key!
		/// 
		/// The key file cannot be found.
		/// </summary>
		static public string FupKeyFileDoesNotExistError() { return StringResources.GetString("FupKeyFileDoesNotExistError"); }

		/// <summary>
		/// Firmware Update Key
		/// </summary>
		static public string FupKeyRegisteredCaption() { return StringResources.GetString("FupKeyRegisteredCaption"); }

		/// <summary>
		/// Firmware update key has been successfully registered.
		/// </summary>
		static public string FupKeyRegisteredMessage() { return StringResources.GetString("FupKeyRegisteredMessage"); }

		/// <summary>
		/// This sensor requires a firmware update key to perform dynamic firmware updates.
		/// </summary>
		static public string FirmwareUpdateKeyRequiredMessage() { return StringResources.GetString("FirmwareUpdateKeyRequiredMessage"); }

		/// <summary>
		/// Firmware Update Key Required
		/// </summary>
		static public string FirmwareUpdateKeyRequiredCaption() { return StringResources.GetString("FirmwareUpdateKeyRequiredCaption"); }

		/// <summary>
		/// Name
		/// </summary>
		static public string Name() { return StringResources.GetString("Name"); }

		/// <summary>
		/// Progress
		/// </summary>
		static public string Progress() { return StringResources.GetString("Progress"); }

		/// <summary>
		/// Status
		/// </summary>
		static public string Status() { return StringResources.GetString("Status"); }

		/// <summary>
		/// IP Address
		/// </summary>
		static public string IpAddress() { return StringResources.GetString("IpAddress"); }

		/// <summary>
		/// Mask
		/// </summary>
		static public string Mask() { return StringResources.GetString("Mask"); }

		/// <summary>
		/// Custom Gateway
		/// </summary>
		static public string CustomGateway() { return StringResources.GetString("CustomGateway"); }

		/// <summary>
		/// Are you sure you want to delete the selected subnet?
		/// </summary>
		static public string AreYouSureWantToDeleteTheSelectedSubnet() { return StringResources.GetString("AreYouSureWantToDeleteTheSelectedSubnet"); }

		/// <summary>
		/// Confirm
		/// </summary>
		static public string Confirm() { return StringResources.GetString("Confirm"); }

		/// <summary>
		/// None
		/// </summary>
		static public string None() { return StringResources.GetString("None"); }

		/// <summary>
		/// Add Subnet
		/// </summary>
		static public string AddSubnet() { return StringResources.GetString("AddSubnet"); }

		/// <summary>
		/// Edit Subnet
		/// </summary>
		static public string EditSubnet() { return StringResources.GetString("EditSubnet"); }

		/// <summary>
		/// Error Occurred
		/// </summary>
		static public string AnErrorOccurred() { return StringResources.GetString("AnErrorOccurred"); }

		/// <summary>
		/// Cognex Device Service Log On
		/// </summary>
		static public string LogOnFenvavelTitle() { return StringResources.GetString("LogOnFenvavelTitle"); }

		/// <summary>
		/// Cognex Device Service Log On
		/// </summary>
		static public string LogOnIseTitle() { return StringResources.GetString("LogOnIseTitle"); }

		/// <summary>
		/// InSightExplorerLogOnOff
		/// </summary>
		static public string LogOnOffDialogHelpTopic() { return StringResources.GetString("LogOnOffDialogHelpTopic"); }

		/// <summary>
		/// {0} - {1}
		/// </summary>
		/// <param name="arg0">The password characters allowed.</param>
		/// <param name="arg1">The Password characters excluded.</param>
		static public string PasswordErrorProvider(object arg0, object arg1) { return StringResources.GetString("PasswordErrorProvider", arg0, arg1); }

		/// <summary>
		/// 
		/// User Name may contain only letters, numbers and core symbols: !@$^*-.+_()[]
		/// </summary>
		static public string UserNameErrorProvider() { return StringResources.GetString("UserNameErrorProvider"); }

		/// <summary>
		/// Cognex Device Service could not be contacted.  If Cognex Device Service has been installed, change this setting to your intended location.
		/// </summary>
		static public string FENVAVELNotFound() { return StringResources.GetString("FENVAVELNotFound"); }

		/// <summary>
		/// Certificate Failed
		/// </summary>
		static public string CertificateFailedCaption() { return StringResources.GetString("CertificateFailedCaption"); }

		/// <summary>
		/// {0} - Unable to log on to the Cognex Device Service with a secure connection.
		/// Cognex Device Service&apos;s internal certificate is not trusted. Do you want to trust the Cognex Device Service certificate from {0}?
		/// </summary>
		/// <param name="arg0">The ipIfAddr.</param>
		static public string CertificateFailedError(object arg0) { return StringResources.GetString("CertificateFailedError", arg0); }

		/// <summary>
		/// Log On Failed
		/// </summary>
		static public string LogOnFailedCaption() { return StringResources.GetString("LogOnFailedCaption"); }

		/// <summary>
		/// {0} - Unable to log on to the Cognex Device Service using the user name {1}. Log onto Cognex Device Service failed.
		/// </summary>
		/// <param name="arg0">The ipAddr.</param>
		/// <param name="arg1">The userName.</param>
		static public string LogOnFailedError(object arg0, object arg1) { return StringResources.GetString("LogOnFailedError", arg0, arg1); }

		/// <summary>
		/// Account Locked
		/// </summary>
		static public string AccountLockedCaption() { return StringResources.GetString("AccountLockedCaption"); }

		/// <summary>
		/// {0} - Log on to the Cognex Device Service using the user name {1} is not possible. The account has been locked out due to too many failed log on attempts. 
		/// Please contact your administrator to unlock your account.
		/// </summary>
		static public string AccountLockedErrorMessage() { return StringResources.GetString("AccountLockedErrorMessage"); }

		/// <summary>
		/// Password Expired
		/// </summary>
		static public string PasswordExpiredCaption() { return StringResources.GetString("PasswordExpiredCaption"); }

		/// <summary>
		/// {0} - Log on to the Cognex Device Service using the user name {1} is not possible. The password entered has expired. 
		/// Please contact your administrator to get a new password.
		/// </summary>
		static public string PasswordExpiredErrorMessage() { return StringResources.GetString("PasswordExpiredErrorMessage"); }

		/// <summary>
		/// The password has expired and can be changed because the user account is within the grace login period.
		/// 
		/// Do you want to update your password?
		/// </summary>
		static public string PasswordExpiredGracePeriodMessage() { return StringResources.GetString("PasswordExpiredGracePeriodMessage"); }

		/// <summary>
		/// Password Expiring
		/// </summary>
		static public string PasswordExpiringCaption() { return StringResources.GetString("PasswordExpiringCaption"); }

		/// <summary>
		/// Your password must be changed in {0} days. 
		/// 
		/// Do you want to update now?
		/// 
		/// Note: if you log on to multiple InSight Explorers, your password will only be updatable from the last used instance.
		/// </summary>
		/// <param name="arg0">The days.</param>
		static public string PasswordExpiringMessage(object arg0) { return StringResources.GetString("PasswordExpiringMessage", arg0); }

		/// <summary>
		/// {0} - The Cognex Device Service is not responding or has not been started.
		///  
		/// Please ensure that the Cognex Device Service has been installed, then verify that the service is running and attempt to log on again.
		/// </summary>
		/// <param name="arg0">Ip address of the Cognex Device Service that cannot be reached.</param>
		static public string LogOnBindFailedMessage(object arg0) { return StringResources.GetString("LogOnBindFailedMessage", arg0); }

		/// <summary>
		/// Connected User Cannot Modify Cognex Device Service
		/// </summary>
		static public string ConnectedUserCanNotModifyFENVAVEL() { return StringResources.GetString("ConnectedUserCanNotModifyFENVAVEL"); }

		/// <summary>
		/// The current user does not have permission to modify Cognex Device Service.
		/// </summary>
		static public string InsufficientPermissions() { return StringResources.GetString("InsufficientPermissions"); }

		/// <summary>
		/// Unknown.
		/// </summary>
		static public string Unknown() { return StringResources.GetString("Unknown"); }

		/// <summary>
		/// Cognex Device Service Connection Failed
		/// </summary>
		static public string FENVAVELConnectFail() { return StringResources.GetString("FENVAVELConnectFail"); }

		/// <summary>
		/// {0} - Unable to log on to the Cognex Device Service.
		/// 
		/// Please ensure that the Cognex Device Service has been installed, then verify that the service is running.
		/// </summary>
		/// <param name="arg0">The ipAddr.</param>
		static public string FENVAVELConnectionFailed(object arg0) { return StringResources.GetString("FENVAVELConnectionFailed", arg0); }

		/// <summary>
		/// Warning: This sensor has been licensed for use with third-party software only. Some operations (such as updates) may not be available.
		/// </summary>
		static public string FENVAVELClassicMode() { return StringResources.GetString("FENVAVELClassicMode"); }

		/// <summary>
		/// This sensor does not have a corresponding Cognex product definition installed. In order to take full advantage of the capabilities of this sensor you must configure the product definition.
		/// 
		/// Please open the configuration options dialog to configure the product definition for this sensor.
		/// </summary>
		static public string FENVAVELConfigurationConfigureProductRequiredError() { return StringResources.GetString("FENVAVELConfigurationConfigureProductRequiredError"); }

		/// <summary>
		/// Open Options Dialog
		/// </summary>
		static public string FENVAVELConfigurationConfigureProductRequiredPrompt() { return StringResources.GetString("FENVAVELConfigurationConfigureProductRequiredPrompt"); }

		/// <summary>
		/// InSight Explorer Warning: Product Definition Required
		/// </summary>
		static public string FENVAVELConfigurationConfigureProductRequiredTitle() { return StringResources.GetString("FENVAVELConfigurationConfigureProductRequiredTitle"); }

		/// <summary>
		/// {0} - Connection to the Cognex Device Service was successful.
		/// </summary>
		static public string FENVAVELConnectionSuccess() { return StringResources.GetString("FENVAVELConnectionSuccess"); }

		/// <summary>
		/// This sensor has not been configured to accept Cognex Device Service requests. Configuration updates and firmware updates will only be available by using In-Sight sensor tools.
		/// </summary>
		static public string FENVAVELNotLicensed() { return StringResources.GetString("FENVAVELNotLicensed"); }

		/// <summary>
		/// Close Cognex Device Service at Logout
		/// </summary>
		static public string CloseFENVAVELLogonText() { return StringResources.GetString("CloseFENVAVELLogonText"); }

		/// <summary>
		/// Quit In-Sight Explorer at Logout
		/// </summary>
		static public string ExitISELogonText() { return StringResources.GetString("ExitISELogonText"); }

		/// <summary>
		/// Connected to {0}
		/// </summary>
		/// <param name="arg0">Connected To.</param>
		static public string ConnectedTo(object arg0) { return StringResources.GetString("ConnectedTo", arg0); }

		/// <summary>
		/// Connecting to Cognex Device Service...
		/// </summary>
		static public string FENVAVELIsConnecting() { return StringResources.GetString("FENVAVELIsConnecting"); }

		/// <summary>
		/// You are not authorized to access the Cognex Device Service.
		/// 
		/// To verify that you are a member of an authorized group, please contact your administrator.
		/// </summary>
		static public string FENVAVELNotAuthorized() { return StringResources.GetString("FENVAVELNotAuthorized"); }

		/// <summary>
		/// Fastest secure connection
		/// </summary>
		static public string EncryptionFast() { return StringResources.GetString("EncryptionFast"); }

		/// <summary>
		/// Slower backwards compatible connection
		/// </summary>
		static public string EncryptionLegacy() { return StringResources.GetString("EncryptionLegacy"); }

		/// <summary>
		/// Current Version
		/// </summary>
		static public string CurrentVersionColumn() { return StringResources.GetString("CurrentVersionColumn"); }

		/// <summary>
		/// Date Modified
		/// </summary>
		static public string DateModifiedColumn() { return StringResources.GetString("DateModifiedColumn"); }

		/// <summary>
		/// Host Name
		/// </summary>
		static public string HostNameColumn() { return StringResources.GetString("HostNameColumn"); }

		/// <summary>
		/// IP Address
		/// </summary>
		static public string IPAddressColumn() { return StringResources.GetString("IPAddressColumn"); }

		/// <summary>
		/// Name
		/// </summary>
		static public string NameColumn() { return StringResources.GetString("NameColumn"); }

		/// <summary>
		/// New Version
		/// </summary>
		static public string NewVersionColumn() { return StringResources.GetString("NewVersionColumn"); }

		/// <summary>
		/// Size
		/// </summary>
		static public string SizeColumn() { return StringResources.GetString("SizeColumn"); }

		/// <summary>
		/// Status
		/// </summary>
		static public string StatusColumn() { return StringResources.GetString("StatusColumn"); }

		/// <summary>
		/// Type
		/// </summary>
		static public string TypeColumn() { return StringResources.GetString("TypeColumn"); }

		/// <summary>
		/// This sensor has not been configured to accept Cognex Device Service requests. Configuration updates and firmware updates will only be available by using the In-Sight Sensor tools.
		/// </summary>
		static public string FENVAVELNotLicensedMonitor() { return StringResources.GetString("FENVAVELNotLicensedMonitor"); }

		/// <summary>
		/// User privileges could not be updated. Please log off and back on to refresh your privileges.
		/// </summary>
		static public string FenvavelFailedToSynchronizePrivileges() { return StringResources.GetString("FenvavelFailedToSynchronizePrivileges"); }

		/// <summary>
		/// User Name may contain only letters, numbers and the following symbols: -.\_
		///
		/// Names may not start or end with invalid symbols.
		/// </summary>
		static public string FenvavelUserNameErrorProvider() { return StringResources.GetString("FenvavelUserNameErrorProvider"); }

		/// <summary>
		/// Password may not be blank.
		/// </summary>
		static public string FENVAVELBlankPasswordErrorProvider() { return StringResources.GetString("FENVAVELBlankPasswordErrorProvider"); }

		/// <summary>
		/// An Error Occurred
		/// </summary>
		static public string FenvavelNameChangeAuthorize() { return StringResources.GetString("FenvavelNameChangeAuthorize"); }

		/// <summary>
		/// The sensor name {0} is already taken by a sensor with no IP address. No unused sensor name could be found.  Please resolve this conflict to properly rename this sensor.
		/// </summary>
		static public string FenvavelNameChangeNoNameAvailable() { return StringResources.GetString("FenvavelNameChangeNoNameAvailable"); }

		/// <summary>
		/// The sensor name {0} is already taken by a sensor with another IP Address. Due to the possibility of conflicting resources, we recommend that you do not name sensors the same unless they use the same network.
		/// </summary>
		static public string FenvavelNameUsedByDifferentSensor() { return StringResources.GetString("FenvavelNameUsedByDifferentSensor"); }

		/// <summary>
		/// The privileges of user &apos;{0}&apos; for the machine &apos;{1}&apos; are out of sync. Reconnect to update the privileges.
		/// </summary>
		/// <param name="arg0">User name.</param>
		static public string FenvavelUnableToSynchronizePrivileges(object arg0) { return StringResources.GetString("FenvavelUnableToSynchronizePrivileges", arg0); }

		/// <summary>
		/// Synchronization Error
		/// </summary>
		static public string FenvavelUnableToSynchronizePrivilegesCaption() { return StringResources.GetString("FenvavelUnableToSynchronizePrivilegesCaption"); }

		/// <summary>
		/// This sensor has been licensed for use with third-party software only. Some operations (such as updates) may not be available as a normal user. Please log on as administrator to perform privileged tasks.
		/// </summary>
		static public string FenvavelUnableToSynchronizePrivilegesNotLicensed() { return StringResources.GetString("FenvavelUnableToSynchronizePrivilegesNotLicensed"); }

		/// <summary>
		/// User not found.
		/// </summary>
		static public string FenvavelUnableToSynchronizePrivilegesNotFound() { return StringResources.GetString("FenvavelUnableToSynchronizePrivilegesNotFound"); }

		/// <summary>
		/// Log on to the Cognex Device Service using the user name {0} is not possible. The entered password has expired.
		/// Please contact your administrator to get a new password.
		/// </summary>
		static public string FENVAVELPasswordExpired() { return StringResources.GetString("FENVAVELPasswordExpired"); }

		/// <summary>
		/// Log on to the Cognex Device Service using the user name {0} is not possible. Too many log on attempts.
		/// Please contact your administrator to unlock your account.
		/// </summary>
		static public string FENVAVELTooManyPasswordAttempts() { return StringResources.GetString("FENVAVELTooManyPasswordAttempts"); }

		/// <summary>
		/// Unable to log on to the Cognex Device Service with a secure connection.
		/// 
		/// Cognex Device Serverc internal certificate is not trusted. Do you want to trust the Cognex Device Service certificate from {0}?
		/// </summary>
		static public string FENVAVELCertificateCantBeTrusted() { return StringResources.GetString("FENVAVELCertificateCantBeTrusted"); }

		/// <summary>
		/// Failed to load Cognex Device Service certificate. The certificate may be corrupted or otherwise invalid.
		/// 
		/// Please contact your system adminstrator.
		/// </summary>
		static public string FENVAVELFailureToReadCertificate() { return StringResources.GetString("FENVAVELFailureToReadCertificate"); }

		/// <summary>
		/// Cancel
		/// </summary>
		static public string FileDialogCancel() { return StringResources.GetString("FileDialogCancel"); }

		/// <summary>
		/// Sensor Type
		/// </summary>
		static public string SensorTypeColumn() { return StringResources.GetString("SensorTypeColumn"); }

		/// <summary>
		/// InSight 1000
		/// </summary>
		static public string SensorType_VS20() { return StringResources.GetString("SensorType_VS20"); }

		/// <summary>
		/// InSight 5000
		/// </summary>
		static public string SensorType_VS70() { return StringResources.GetString("SensorType_VS70"); }

		/// <summary>
		/// InSight 7000
		/// </summary>
		static public string SensorType_VS80() { return StringResources.GetString("SensorType_VS80"); }

		/// <summary>
		/// InSight 1000
		/// </summary>
		static public string SensorType_InSight1000() { return StringResources.GetString("SensorType_InSight1000"); }

		/// <summary>
		/// InSight 2000
		/// </summary>
		static public string SensorType_InSight2000() { return StringResources.GetString("SensorType_InSight2000"); }

		/// <summary>
		/// InSight 2001
		/// </summary>
		static public string SensorType_InSight2000mini() { return StringResources.GetString("SensorType_InSight2000mini"); }

		/// <summary>
		/// InSight 5000
		/// </summary>
		static public string SensorType_InSight5000() { return StringResources.GetString("SensorType_InSight5000"); }

		/// <summary>
		/// InSight 7000G1
		/// </summary>
		static public string SensorType_InSight7000G1() { return StringResources.GetString("SensorType_InSight7000G1"); }

		/// <summary>
		/// InSight 7000G2
		/// </summary>
		static public string SensorType_InSight7000G2() { return StringResources.GetString("SensorType_InSight7000G2"); }

		/// <summary>
		/// InSight 8000
		/// </summary>
		static public string SensorType_InSight8000() { return StringResources.GetString("SensorType_InSight8000"); }

		/// <summary>
		/// InSight 9000
		/// </summary>
		static public string SensorType_InSight9000() { return StringResources.GetString("SensorType_InSight9000"); }

		/// <summary>
		/// InSightEmulator
		/// </summary>
		static public string SensorType_InSightEmulator() { return StringResources.GetString("SensorType_InSightEmulator"); }

		/// <summary>
		/// Unspecified
		/// </summary>
		static public string SensorType_Unspecified() { return StringResources.GetString("SensorType_Unspecified"); }

#endregion ---- CODEGEN ----
        /// <summary>
        /// Segregated String Strings
        /// </summary>
        internal sealed class ExplorerHostTable
        {
            /// <summary>
            /// Keys in this nested class are prefixed "ExplorerHostTable.", which keeps them apart
            /// from identically named keys in the outer class.
            /// </summary>
            private ExplorerHostTable()
            {
                // cannot be instantiated
            }

            // AString is used to delimit lines in a single string resource which is to be displayed in a single message box.
            // This informs the resource scanner during VS project build not to put AString strings in the localizable string resource table
            static public string NL(string s) { return s; }


            /// <summary>
            /// Integer HelpKeyword
            /// Key: ExplorerHostTable.HelpKeyword
            /// </summary>
            static public string HelpKeyword() { return StringResources.GetString("ExplorerHostTable.HelpKeyword"); }
        }

        /// <summary>
        /// Segregated String Strings
        /// </summary>
        internal sealed class InSightHostTable
        {
            /// <summary>
            /// Keys here carry the "InSightHostTable." prefix. That prefix is all that keeps
            /// HelpKeyword distinct from the one in ExplorerHostTable.
            /// </summary>
            private InSightHostTable()
            {
                // cannot be instantiated
            }

            // AString is used to delimit lines in a single string resource which is to be displayed in a single message box.
            // This informs the resource scanner during VS project build not to put AString strings in the localizable string resource table
            static public string NL(string s) { return s; }


            /// <summary>
            /// Integer HelpKeyword
            /// Key: InSightHostTable.HelpKeyword
            /// </summary>
            static public string HelpKeyword() { return StringResources.GetString("InSightHostTable.HelpKeyword"); }
        }

        /// <summary>
        /// Segregated String Strings
        /// </summary>
        internal sealed class FirmwareUpdate
        {
            /// <summary>
            /// Keys here carry the "FirmwareUpdate." prefix.
            /// </summary>
            private FirmwareUpdate()
            {
                // cannot be instantiated
            }

            // AString is used to delimit lines in a single string resource which is to be displayed in a single message box.
            // This informs the resource scanner during VS project build not to put AString strings in the localizable string resource table
            static public string NL(string s) { return s; }


            /// <summary>
            /// Integer AbortButton
            /// Key: FirmwareUpdate.AbortButton
            /// </summary>
            static public string AbortButton() { return StringResources.GetString("FirmwareUpdate.AbortButton"); }
        }

        /// <summary>
        /// Segregated String Strings
        /// </summary>
        internal sealed class FileDialog
        {
            /// <summary>
            /// Keys here carry the "FileDialog." prefix. The title accessors pass a single
            /// argument, so only {0} can be filled.
            /// </summary>
            private FileDialog()
            {
                // cannot be instantiated
            }

            // AString is used to delimit lines in a single string resource which is to be displayed in a single message box.
            // This informs the resource scanner during VS project build not to put AString strings in the localizable string resource table
            static public string NL(string s) { return s; }


            /// <summary>
            /// Save As {0} for {1}
            /// Key: FileDialog.SaveAsTitle
            /// </summary>
            static public string SaveAsTitle(object arg0) { return StringResources.GetString("FileDialog.SaveAsTitle", arg0); }

            /// <summary>
            /// Integer SaveButton
            /// Key: FileDialog.SaveButton
            /// </summary>
            static public string SaveButton() { return StringResources.GetString("FileDialog.SaveButton"); }

            /// <summary>
            /// Integer OpenButton
            /// Key: FileDialog.OpenButton
            /// </summary>
            static public string OpenButton() { return StringResources.GetString("FileDialog.OpenButton"); }

            /// <summary>
            /// Open {0} for {1}
            /// Key: FileDialog.OpenTitle
            /// </summary>
            static public string OpenTitle(object arg0) { return StringResources.GetString("FileDialog.OpenTitle", arg0); }

            /// <summary>
            /// Integer SelectButton
            /// Key: FileDialog.SelectButton
            /// </summary>
            static public string SelectButton() { return StringResources.GetString("FileDialog.SelectButton"); }

            /// <summary>
            /// Select {0} from {1}
            /// Key: FileDialog.SelectTitle
            /// </summary>
            static public string SelectTitle(object arg0) { return StringResources.GetString("FileDialog.SelectTitle", arg0); }
        }

        /// <summary>
        /// Segregated String Strings
        /// </summary>
        internal sealed class MessageBox
        {
            /// <summary>
            /// Keys here carry the "MessageBox." prefix. The button captions take no arguments and
            /// are returned unformatted.
            /// </summary>
            private MessageBox()
            {
                // cannot be instantiated
            }

            // AString is used to delimit lines in a single string resource which is to be displayed in a single message box.
            // This informs the resource scanner during VS project build not to put AString strings in the localizable string resource table
            static public string NL(string s) { return s; }


            /// <summary>
            /// Cancel
            /// Key: MessageBox.Cancel
            /// </summary>
            static public string Cancel() { return StringResources.GetString("MessageBox.Cancel"); }

            /// <summary>
            /// No To All
            /// Key: MessageBox.NoToAll
            /// </summary>
            static public string NoToAll() { return StringResources.GetString("MessageBox.NoToAll"); }

            /// <summary>
            /// Close
            /// Key: MessageBox.Close
            /// </summary>
            static public string Close() { return StringResources.GetString("MessageBox.Close"); }

            /// <summary>
            /// Abort
            /// Key: MessageBox.Abort
            /// </summary>
            static public string Abort() { return StringResources.GetString("MessageBox.Abort"); }

            /// <summary>
            /// Yes
            /// Key: MessageBox.Yes
            /// </summary>
            static public string Yes() { return StringResources.GetString("MessageBox.Yes"); }

            /// <summary>
            /// Ignore
            /// Key: MessageBox.Ignore
            /// </summary>
            static public string Ignore() { return StringResources.GetString("MessageBox.Ignore"); }

            /// <summary>
            /// Yes To All
            /// Key: MessageBox.YesToAll
            /// </summary>
            static public string YesToAll() { return StringResources.GetString("MessageBox.YesToAll"); }

            /// <summary>
            /// No
            /// Key: MessageBox.No
            /// </summary>
            static public string No() { return StringResources.GetString("MessageBox.No"); }

            /// <summary>
            /// OK
            /// Key: MessageBox.OK
            /// </summary>
            static public string OK() { return StringResources.GetString("MessageBox.OK"); }

            /// <summary>
            /// View
            /// Key: MessageBox.View
            /// </summary>
            static public string View() { return StringResources.GetString("MessageBox.View"); }

            /// <summary>
            /// Discard
            /// Key: MessageBox.Discard
            /// </summary>
            static public string Discard() { return StringResources.GetString("MessageBox.Discard"); }

            /// <summary>
            /// Reset
            /// Key: MessageBox.Retry
            /// </summary>
            static public string Retry() { return StringResources.GetString("MessageBox.Retry"); }

            /// <summary>
            /// Integer Append
            /// Key: MessageBox.Append
            /// </summary>
            static public string Append() { return StringResources.GetString("MessageBox.Append"); }
        }

        /// <summary>
        /// Segregated String Strings
        /// </summary>
        internal sealed class PasteThread
        {
            /// <summary>
            /// Keys here carry the "PasteThread." prefix. The message accessor fills {0} with the
            /// file it is given.
            /// </summary>
            private PasteThread()
            {
                // cannot be instantiated
            }

            // AString is used to delimit lines in a single string resource which is to be displayed in a single message box.
            // This informs the resource scanner during VS project build not to put AString strings in the localizable string resource table
            static public string NL(string s) { return s; }


            /// <summary>
            /// File called &apos;{0}&apos; already exists.&lt;CR&gt;Do you want to overwrite it?
            /// Key: PasteThread.FileAlreadyExistsMessage
            /// </summary>
            static public string FileAlreadyExistsMessage(object arg0) { return StringResources.GetString("PasteThread.FileAlreadyExistsMessage", arg0); }

            /// <summary>
            /// Overwrite
            /// Key: PasteThread.FileAlreadyExistsTitle
            /// </summary>
            static public string FileAlreadyExistsTitle() { return StringResources.GetString("PasteThread.FileAlreadyExistsTitle"); }
        }
    }
}
