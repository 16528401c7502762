#pragma warning disable 1591

namespace Cognex.VisionView.Platform.Properties
{
    using System;
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings()
        {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.VisionView.Platform.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abort.
        /// </summary>
        internal static string Abort
        {
            get
            {
                return ResourceManager.GetString("Abort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You do not currently have permission to access this resource..
        /// </summary>
        internal static string AccessDenied
        {
            get
            {
                return ResourceManager.GetString("AccessDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activation failed. Please retry..
        /// </summary>
        internal static string ActivationFailure
        {
            get
            {
                return ResourceManager.GetString("ActivationFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid ActivationID..
        /// </summary>
        internal static string ActivationIDIsInvalid
        {
            get
            {
                return ResourceManager.GetString("ActivationIDIsInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The ActivationID provided is not valid for this sensor..
        /// </summary>
        internal static string ActivationIDIsNotValidForDevice
        {
            get
            {
                return ResourceManager.GetString("ActivationIDIsNotValidForDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Administrator Password Was Not Changed.
        /// </summary>
        internal static string AdministratorPasswordWasNotChanged
        {
            get
            {
                return ResourceManager.GetString("AdministratorPasswordWasNotChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Images.
        /// </summary>
        internal static string AllImages
        {
            get
            {
                return ResourceManager.GetString("AllImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Sensors.
        /// </summary>
        internal static string AllSensors
        {
            get
            {
                return ResourceManager.GetString("AllSensors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Application is not compatible with this device..
        /// </summary>
        internal static string AppNotCompatible
        {
            get
            {
                return ResourceManager.GetString("AppNotCompatible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are You Sure?.
        /// </summary>
        internal static string AreYouSure
        {
            get
            {
                return ResourceManager.GetString("AreYouSure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At least one option must be selected.
        /// </summary>
        internal static string AtLeastOneOptionMustBeSelected
        {
            get
            {
                return ResourceManager.GetString("AtLeastOneOptionMustBeSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At least one status for image set to display must be selectted..
        /// </summary>
        internal static string AtLeastOneStatusForImageToDisplayMustBeSelected
        {
            get
            {
                return ResourceManager.GetString("AtLeastOneStatusForImageToDisplayMustBeSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        internal static string BacklightDimmingOff
        {
            get
            {
                return ResourceManager.GetString("BacklightDimmingOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dim after.
        /// </summary>
        internal static string BacklightInactivityTimeout_1
        {
            get
            {
                return ResourceManager.GetString("BacklightInactivityTimeout_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Never.
        /// </summary>
        internal static string BacklightIntensityTimeoutNever
        {
            get
            {
                return ResourceManager.GetString("BacklightIntensityTimeoutNever", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while backing up the features..
        /// </summary>
        internal static string BackupFailureToBackupFeatures
        {
            get
            {
                return ResourceManager.GetString("BackupFailureToBackupFeatures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup failed due to an internal error..
        /// </summary>
        internal static string BackupInternalError
        {
            get
            {
                return ResourceManager.GetString("BackupInternalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup or restore not performed. Removable media not available..
        /// </summary>
        internal static string BackupRestoreRemovableMediaNotAvailable
        {
            get
            {
                return ResourceManager.GetString("BackupRestoreRemovableMediaNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore from Removable Media.
        /// </summary>
        internal static string BackupRestoreRestoreFromRemovableMedia
        {
            get
            {
                return ResourceManager.GetString("BackupRestoreRestoreFromRemovableMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup to Removable Media.
        /// </summary>
        internal static string BackupToRemovableMedia
        {
            get
            {
                return ResourceManager.GetString("BackupToRemovableMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Before calibration can occur the system will be restarted to apply all pending changes..
        /// </summary>
        internal static string BeforeCalibrationCanOccurTheSystemWillBeRestartedToApplyAllPendingChanges
        {
            get
            {
                return ResourceManager.GetString("BeforeCalibrationCanOccurTheSystemWillBeRestartedToApplyAllPendingChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string Cancel
        {
            get
            {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changing the setup will require the system to restart..
        /// </summary>
        internal static string ChangingTheseSettingsWillRequireTheSystemToRestart
        {
            get
            {
                return ResourceManager.GetString("ChangingTheseSettingsWillRequireTheSystemToRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient privileges to install features..
        /// </summary>
        internal static string CogPlatformFeatureAuthorizationProblemUnableToInstallFeature
        {
            get
            {
                return ResourceManager.GetString("CogPlatformFeatureAuthorizationProblemUnableToInstallFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The feature is Uninstalling. Installation cannot continue..
        /// </summary>
        internal static string CogPlatformFeatureFeatureIsPendingUninstall
        {
            get
            {
                return ResourceManager.GetString("CogPlatformFeatureFeatureIsPendingUninstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The feature selected for uninstallation was not found..
        /// </summary>
        internal static string CogPlatformFeatureFeatureNotFoundToUninstall
        {
            get
            {
                return ResourceManager.GetString("CogPlatformFeatureFeatureNotFoundToUninstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Corrupted feature file..
        /// </summary>
        internal static string CogPlatformFeatureFileCorrupted
        {
            get
            {
                return ResourceManager.GetString("CogPlatformFeatureFileCorrupted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More Information.
        /// </summary>
        internal static string CogPlatformFeatureMoreInformation
        {
            get
            {
                return ResourceManager.GetString("CogPlatformFeatureMoreInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No feature to install for this device..
        /// </summary>
        internal static string CogPlatformFeatureNotCompatible
        {
            get
            {
                return ResourceManager.GetString("CogPlatformFeatureNotCompatible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General problem. Unable to install feature..
        /// </summary>
        internal static string CogPlatformFeatureProblemOccurredUnableToInstallFeature
        {
            get
            {
                return ResourceManager.GetString("CogPlatformFeatureProblemOccurredUnableToInstallFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient storage space to install feature..
        /// </summary>
        internal static string CogPlatformFeatureStorageProblemUnableToInstallFeature
        {
            get
            {
                return ResourceManager.GetString("CogPlatformFeatureStorageProblemUnableToInstallFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The features file was not found..
        /// </summary>
        internal static string CogPlatformFeatureTheFeaturesFileNotFound
        {
            get
            {
                return ResourceManager.GetString("CogPlatformFeatureTheFeaturesFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resources Required To Proceed Exceed Available Storage.
        /// </summary>
        internal static string CogPlatformStorageProblemUnableToInstallFeature
        {
            get
            {
                return ResourceManager.GetString("CogPlatformStorageProblemUnableToInstallFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue?.
        /// </summary>
        internal static string ContinueQuery
        {
            get
            {
                return ResourceManager.GetString("ContinueQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Image.
        /// </summary>
        internal static string CurrentImage
        {
            get
            {
                return ResourceManager.GetString("CurrentImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current job is.
        /// </summary>
        internal static string CurrentJobIs
        {
            get
            {
                return ResourceManager.GetString("CurrentJobIs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to image_.
        /// </summary>
        internal static string DefaultSaveImagePrefix
        {
            get
            {
                return ResourceManager.GetString("DefaultSaveImagePrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;systemaddress&gt;.
        /// </summary>
        internal static string DefaultSystemAddress
        {
            get
            {
                return ResourceManager.GetString("DefaultSystemAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;systemname&gt;.
        /// </summary>
        internal static string DefaultSystemDisplayName
        {
            get
            {
                return ResourceManager.GetString("DefaultSystemDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete the job?.
        /// </summary>
        internal static string DeleteJobConfirm
        {
            get
            {
                return ResourceManager.GetString("DeleteJobConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detecting.
        /// </summary>
        internal static string Detecting
        {
            get
            {
                return ResourceManager.GetString("Detecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This discards any unsaved work. Click Detect to continue or Cancel to return to the current list..
        /// </summary>
        internal static string DetectWillClearWarning
        {
            get
            {
                return ResourceManager.GetString("DetectWillClearWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display settings have been changed. Do you wish to keep the new display settings?.
        /// </summary>
        internal static string DisplaySettingsHaveBeenChangedDoYouWishToKeepTheNewDisplaySettings
        {
            get
            {
                return ResourceManager.GetString("DisplaySettingsHaveBeenChangedDoYouWishToKeepTheNewDisplaySettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you really want to replace this job with the current job?.
        /// </summary>
        internal static string DoYouReallyWantToReplaceThisJob
        {
            get
            {
                return ResourceManager.GetString("DoYouReallyWantToReplaceThisJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter Administrator Password To Proceed.
        /// </summary>
        internal static string EnterAdministratorPassword
        {
            get
            {
                return ResourceManager.GetString("EnterAdministratorPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a Name For The Image.
        /// </summary>
        internal static string EnterANameForTheImage
        {
            get
            {
                return ResourceManager.GetString("EnterANameForTheImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a Name For The Image Set.
        /// </summary>
        internal static string EnterANameForTheImageSet
        {
            get
            {
                return ResourceManager.GetString("EnterANameForTheImageSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a number between.
        /// </summary>
        internal static string EnterANumberBetween
        {
            get
            {
                return ResourceManager.GetString("EnterANumberBetween", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entering Run mode..
        /// </summary>
        internal static string EnteringRunMode
        {
            get
            {
                return ResourceManager.GetString("EnteringRunMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entering setup mode..
        /// </summary>
        internal static string EnteringSetupMode
        {
            get
            {
                return ResourceManager.GetString("EnteringSetupMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter New Sensor UserName Or Leave Empty.
        /// </summary>
        internal static string EnterNewSensorUserNameOrEmpty
        {
            get
            {
                return ResourceManager.GetString("EnterNewSensorUserNameOrEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the address for this sensor..
        /// </summary>
        internal static string EnterTheAddressForThisSensor
        {
            get
            {
                return ResourceManager.GetString("EnterTheAddressForThisSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the display name for this sensor..
        /// </summary>
        internal static string EnterTheDisplayNameForThisSensor
        {
            get
            {
                return ResourceManager.GetString("EnterTheDisplayNameForThisSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the DNS domain name.
        /// </summary>
        internal static string EnterTheDNSDomainName
        {
            get
            {
                return ResourceManager.GetString("EnterTheDNSDomainName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the IP address of an alternate DNS server.
        /// </summary>
        internal static string EnterTheIpAddressOfAnAlternateDnsServer
        {
            get
            {
                return ResourceManager.GetString("EnterTheIpAddressOfAnAlternateDnsServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the IP address of the default gateway.
        /// </summary>
        internal static string EnterTheIpAddressOfTheDefaultGateway
        {
            get
            {
                return ResourceManager.GetString("EnterTheIpAddressOfTheDefaultGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the IP address of the primary DNS server.
        /// </summary>
        internal static string EnterTheIpAddressOfThePrimaryDnsServer
        {
            get
            {
                return ResourceManager.GetString("EnterTheIpAddressOfThePrimaryDnsServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the location on the media to save images..
        /// </summary>
        internal static string EnterTheLocationOnTheMediaToSaveImages
        {
            get
            {
                return ResourceManager.GetString("EnterTheLocationOnTheMediaToSaveImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the Network Domain.
        /// </summary>
        internal static string EnterTheNetworkDomain
        {
            get
            {
                return ResourceManager.GetString("EnterTheNetworkDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the network location to save images..
        /// </summary>
        internal static string EnterTheNetworkLocationToSaveImages
        {
            get
            {
                return ResourceManager.GetString("EnterTheNetworkLocationToSaveImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the network name for this VisionView system..
        /// </summary>
        internal static string EnterTheNetworkNameForThisVisionviewSystem
        {
            get
            {
                return ResourceManager.GetString("EnterTheNetworkNameForThisVisionviewSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the network password..
        /// </summary>
        internal static string EnterTheNetworkPassword
        {
            get
            {
                return ResourceManager.GetString("EnterTheNetworkPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the network user name.
        /// </summary>
        internal static string EnterTheNetworkUserName
        {
            get
            {
                return ResourceManager.GetString("EnterTheNetworkUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the New Administrator Password.
        /// </summary>
        internal static string EnterTheNewAdministratorPassword
        {
            get
            {
                return ResourceManager.GetString("EnterTheNewAdministratorPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the New Sensor Password.
        /// </summary>
        internal static string EnterTheNewSensorPassword
        {
            get
            {
                return ResourceManager.GetString("EnterTheNewSensorPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the static IP address for this device.
        /// </summary>
        internal static string EnterTheStaticIpAddressForThisDevice
        {
            get
            {
                return ResourceManager.GetString("EnterTheStaticIpAddressForThisDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the subnet mask.
        /// </summary>
        internal static string EnterTheSubnetMask
        {
            get
            {
                return ResourceManager.GetString("EnterTheSubnetMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the USB location to save images..
        /// </summary>
        internal static string EnterTheUsbLocationToSaveImages
        {
            get
            {
                return ResourceManager.GetString("EnterTheUsbLocationToSaveImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter User Name.
        /// </summary>
        internal static string EnterUserName
        {
            get
            {
                return ResourceManager.GetString("EnterUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter User Password.
        /// </summary>
        internal static string EnterUserPassword
        {
            get
            {
                return ResourceManager.GetString("EnterUserPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address must be unique..
        /// </summary>
        internal static string Error_DuplicateSysAddress
        {
            get
            {
                return ResourceManager.GetString("Error_DuplicateSysAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address is not defined..
        /// </summary>
        internal static string Error_SysNotDefined
        {
            get
            {
                return ResourceManager.GetString("Error_SysNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error saving image.
        /// </summary>
        internal static string ErrorSavingImage
        {
            get
            {
                return ResourceManager.GetString("ErrorSavingImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error writing image(s)..
        /// </summary>
        internal static string ErrorWritingImages
        {
            get
            {
                return ResourceManager.GetString("ErrorWritingImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error writing to the device..
        /// </summary>
        internal static string ErrorWritingImagesFullDevice
        {
            get
            {
                return ResourceManager.GetString("ErrorWritingImagesFullDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error writing image(s) to device..
        /// </summary>
        internal static string ErrorWritingImagesToDevice
        {
            get
            {
                return ResourceManager.GetString("ErrorWritingImagesToDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An Existing System.
        /// </summary>
        internal static string ExistingSystemDetailsScreenCaption
        {
            get
            {
                return ResourceManager.GetString("ExistingSystemDetailsScreenCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed To Save All Images.
        /// </summary>
        internal static string FailedToSaveAllImages
        {
            get
            {
                return ResourceManager.GetString("FailedToSaveAllImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed To Set Network Permissions To Save File.
        /// </summary>
        internal static string FailedToSetNetworkPermissionsToSaveFile
        {
            get
            {
                return ResourceManager.GetString("FailedToSetNetworkPermissionsToSaveFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        internal static string FilmStripOptionsAll
        {
            get
            {
                return ResourceManager.GetString("FilmStripOptionsAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finish.
        /// </summary>
        internal static string Finish
        {
            get
            {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Image File Name In The Sequence.
        /// </summary>
        internal static string FirstImageFileNameInTheSequence
        {
            get
            {
                return ResourceManager.GetString("FirstImageFileNameInTheSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Entry.
        /// </summary>
        internal static string InvalidEntry
        {
            get
            {
                return ResourceManager.GetString("InvalidEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Password.
        /// </summary>
        internal static string InvalidPassword
        {
            get
            {
                return ResourceManager.GetString("InvalidPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Obtain License: License file is corrupted.
        /// </summary>
        internal static string LicenseFileCorrupted
        {
            get
            {
                return ResourceManager.GetString("LicenseFileCorrupted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Obtain License: Invalid Activation ID..
        /// </summary>
        internal static string LicenseInvalidActivationID
        {
            get
            {
                return ResourceManager.GetString("LicenseInvalidActivationID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Obtain License: Invalid Device..
        /// </summary>
        internal static string LicenseInvalidDevice
        {
            get
            {
                return ResourceManager.GetString("LicenseInvalidDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Obtain License: Network error.
        /// </summary>
        internal static string LicenseNetworkErrorOccured
        {
            get
            {
                return ResourceManager.GetString("LicenseNetworkErrorOccured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Obtain License: Save Error..
        /// </summary>
        internal static string LicenseSaveError
        {
            get
            {
                return ResourceManager.GetString("LicenseSaveError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Obtain License: There was an internal problem, please retry..
        /// </summary>
        internal static string LicensingFailure
        {
            get
            {
                return ResourceManager.GetString("LicensingFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logged Off.
        /// </summary>
        internal static string LoggedOff
        {
            get
            {
                return ResourceManager.GetString("LoggedOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log Off.
        /// </summary>
        internal static string LogOff
        {
            get
            {
                return ResourceManager.GetString("LogOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logoff User.
        /// </summary>
        internal static string LogOffUser
        {
            get
            {
                return ResourceManager.GetString("LogOffUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logon.
        /// </summary>
        internal static string LogOn
        {
            get
            {
                return ResourceManager.GetString("LogOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Media Location.
        /// </summary>
        internal static string MediaLocation
        {
            get
            {
                return ResourceManager.GetString("MediaLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Menu.
        /// </summary>
        internal static string Menu
        {
            get
            {
                return ResourceManager.GetString("Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing Activation ID..
        /// </summary>
        internal static string MissingActivationid
        {
            get
            {
                return ResourceManager.GetString("MissingActivationid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to remove product: Missing product to remove..
        /// </summary>
        internal static string MissingProductToRemove
        {
            get
            {
                return ResourceManager.GetString("MissingProductToRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network Password Was Not Changed.
        /// </summary>
        internal static string NetworkPasswordWasNotChanged
        {
            get
            {
                return ResourceManager.GetString("NetworkPasswordWasNotChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A New System.
        /// </summary>
        internal static string NewSystemDetailsScreenCaption
        {
            get
            {
                return ResourceManager.GetString("NewSystemDetailsScreenCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        internal static string Next
        {
            get
            {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string No
        {
            get
            {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string None
        {
            get
            {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No removable backup drive detected..
        /// </summary>
        internal static string NoRemoveableDriveDetected
        {
            get
            {
                return ResourceManager.GetString("NoRemoveableDriveDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not allowed: Limited License..
        /// </summary>
        internal static string NotAllowed
        {
            get
            {
                return ResourceManager.GetString("NotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure?.
        /// </summary>
        internal static string OfflineAreYouSure
        {
            get
            {
                return ResourceManager.GetString("OfflineAreYouSure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Offline.
        /// </summary>
        internal static string OfflineConfirm
        {
            get
            {
                return ResourceManager.GetString("OfflineConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string OK
        {
            get
            {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure?.
        /// </summary>
        internal static string OnlineAreYouSure
        {
            get
            {
                return ResourceManager.GetString("OnlineAreYouSure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Online.
        /// </summary>
        internal static string OnlineConfirm
        {
            get
            {
                return ResourceManager.GetString("OnlineConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator privileges insufficient.  Contact your administrator..
        /// </summary>
        internal static string OperatorAccessDenied
        {
            get
            {
                return ResourceManager.GetString("OperatorAccessDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options -&gt; All Systems.
        /// </summary>
        internal static string OptionsAllSystems
        {
            get
            {
                return ResourceManager.GetString("OptionsAllSystems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options -&gt; One System.
        /// </summary>
        internal static string OptionsOneSystem
        {
            get
            {
                return ResourceManager.GetString("OptionsOneSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only the password can be changed for this sensor..
        /// </summary>
        internal static string PasswordOnlyNeedsPassword
        {
            get
            {
                return ResourceManager.GetString("PasswordOnlyNeedsPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please restart the application to view changes..
        /// </summary>
        internal static string PleaseRestartApplication
        {
            get
            {
                return ResourceManager.GetString("PleaseRestartApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous.
        /// </summary>
        internal static string Previous
        {
            get
            {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Putting sensor(s) online..
        /// </summary>
        internal static string PuttingSensorsOnline
        {
            get
            {
                return ResourceManager.GetString("PuttingSensorsOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-enter The Network Password.
        /// </summary>
        internal static string ReenterTheNetworkPassword
        {
            get
            {
                return ResourceManager.GetString("ReenterTheNetworkPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-enter the New Administrator Password.
        /// </summary>
        internal static string ReenterTheNewAdministratorPassword
        {
            get
            {
                return ResourceManager.GetString("ReenterTheNewAdministratorPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-enter the New Sensor Password.
        /// </summary>
        internal static string ReenterTheNewSensorPassword
        {
            get
            {
                return ResourceManager.GetString("ReenterTheNewSensorPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refreshing.
        /// </summary>
        internal static string Refreshing
        {
            get
            {
                return ResourceManager.GetString("Refreshing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removable Media.
        /// </summary>
        internal static string RemovableMedia
        {
            get
            {
                return ResourceManager.GetString("RemovableMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart Device.
        /// </summary>
        internal static string RestartDevice
        {
            get
            {
                return ResourceManager.GetString("RestartDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart the Application.
        /// </summary>
        internal static string RestartTheApplication
        {
            get
            {
                return ResourceManager.GetString("RestartTheApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore All Settings To Factory Defaults.
        /// </summary>
        internal static string RestoreAllSettingsToFactoryDefaults
        {
            get
            {
                return ResourceManager.GetString("RestoreAllSettingsToFactoryDefaults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore from Removable Media.
        /// </summary>
        internal static string RestoreFromRemovableMedia
        {
            get
            {
                return ResourceManager.GetString("RestoreFromRemovableMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retry.
        /// </summary>
        internal static string Retry
        {
            get
            {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to reverting to Old Settings in {0} seconds.
        /// </summary>
        internal static string RevertingToOldSettingsInNSeconds
        {
            get
            {
                return ResourceManager.GetString("RevertingToOldSettingsInNSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The VisionView demo is closing..
        /// </summary>
        internal static string TheVisionviewDemoIsClosing
        {
            get
            {
                return ResourceManager.GetString("TheVisionviewDemoIsClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup or restore not performed. This backup is for a different product..
        /// </summary>
        internal static string ThisBackupIsForADifferentProduct
        {
            get
            {
                return ResourceManager.GetString("ThisBackupIsForADifferentProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The operation is timed out. Please retry..
        /// </summary>
        internal static string TimeoutTransferringTheFeature
        {
            get
            {
                return ResourceManager.GetString("TimeoutTransferringTheFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup or restore not performed. Backup or restore file or directory not found. Verify that the media is backed up using the USB backup in the VVPC application..
        /// </summary>
        internal static string USBBackupRestoreMissingFileOrDirectory
        {
            get
            {
                return ResourceManager.GetString("USBBackupRestoreMissingFileOrDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to admin.
        /// </summary>
        internal static string UserNameDefault
        {
            get
            {
                return ResourceManager.GetString("UserNameDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value Out Of Range.
        /// </summary>
        internal static string ValueOutOfRange
        {
            get
            {
                return ResourceManager.GetString("ValueOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The VisionView platform is closing..
        /// </summary>
        internal static string VVPCApplicationIsExiting
        {
            get
            {
                return ResourceManager.GetString("VVPCApplicationIsExiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VisionView Platform Control Application Will Close.
        /// </summary>
        internal static string VVPCApplicationWillClose
        {
            get
            {
                return ResourceManager.GetString("VVPCApplicationWillClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Exit.
        /// </summary>
        internal static string VVPCConfirmExit
        {
            get
            {
                return ResourceManager.GetString("VVPCConfirmExit", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
