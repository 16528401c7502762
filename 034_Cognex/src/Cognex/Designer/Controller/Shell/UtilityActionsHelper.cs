/*
 * Builds the controller utility actions (firmware update, backup, restore, settings, restart,
 * identify and resets) as XProcBasicAction objects. Each public factory picks a display string, a
 * DeviceActionType and an icon path, then hands them to one private builder that fills in the
 * shared fields. Every unique id is the constructor's prefix joined to an id name. The three
 * folder properties are read when each action is built, so they should be set before the factories
 * are called.
 */
using Cognex.Designer.Controller.Config;
using Cognex.Designer.Controller.Utilities;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Actions;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Designer.Controller.Shell
{
    public sealed class UtilityActionsHelper
    {
        /// <summary>
        /// Only InteractiveAdmin changes anything: CreateAction turns it into
        /// MultiTargetMode.CommonAction, and every other action runs against individual targets.
        /// </summary>
        private enum BuildActionFlags
        {
            None = 0,
            InteractiveAdmin = 1
        }

        /// <summary>
        /// Prepended to every UniqueId, so helpers built with different prefixes produce different
        /// ids for the same action.
        /// </summary>
        private readonly string _typePrefix;

        public UtilityActionsHelper(string typePrefix)
        {
            _typePrefix = typePrefix;
        }

        /// <summary>
        /// Copied into each action's Arguments at build time. Changing them later does not update
        /// actions already created, and unset properties pass null.
        /// </summary>
        public string FirmwareFolder { get; set; }
        public string BackupFolder { get; set; }
        public string LogFolder { get; set; }

        /// <summary>
        /// Flagged InteractiveAdmin, so one common action covers all selected targets. The icon
        /// path from nameof is "Actions/FirmwareUpdate.png".
        /// </summary>
        public XProcBasicAction CreateFirwmareUpdateAction()
        {
            var displayName = Strings.Actions_FirmwareUpdate;
            return CreateAction(displayName, DeviceActionType.FirmwareUpdate, displayName, $"Actions/{nameof(ControllerUtilities.FirmwareUpdate)}.png", BuildActionFlags.InteractiveAdmin);
        }

        public XProcBasicAction CreateBackupAction()
        {
            var displayName = Strings.Actions_Backup;
            return CreateAction(displayName, DeviceActionType.ApplicationBackup, displayName, $"Actions/{nameof(ControllerUtilities.AppBackup)}.png", BuildActionFlags.InteractiveAdmin);
        }

        public XProcBasicAction CreateRestoreAction()
        {
            var displayName = Strings.Actions_Restore;
            return CreateAction(displayName, DeviceActionType.ApplicationRestore, displayName, $"Actions/{nameof(ControllerUtilities.AppRestore)}.png");
        }

        public XProcBasicAction CreateUserSettingsAction()
        {
            var displayName = Strings.Actions_UserSettings;
            return CreateAction(displayName, DeviceActionType.UserSettings, displayName, $"Actions/{nameof(ControllerUtilities.UserSettings)}.png");
        }

        public XProcBasicAction CreateStartupSettingsAction()
        {
            var displayName = Strings.Actions_StartupSettings;
            // Here the id name and the display name are the same string, so the unique id follows
            // the shown text.
            return CreateAction(Strings.Actions_StartupSettings, DeviceActionType.StartupSettings, displayName, $"Actions/{nameof(ControllerUtilities.StartupSettings)}.png");
        }

        public XProcBasicAction CreateNetworkSettingsAction()
        {
            var displayName = Strings.Actions_NetworkSettings;
            return CreateAction(Strings.Actions_NetworkSettings, DeviceActionType.NetworkSettings, displayName, $"Actions/{nameof(ControllerUtilities.NetworkSettings)}.png");
        }

        public XProcBasicAction CreateTimeSettingsAction()
        {
            var displayName = Strings.Actions_TimeSettings;
            return CreateAction(Strings.Actions_TimeSettings, DeviceActionType.TimeSettings, displayName, $"Actions/{nameof(ControllerUtilities.TimeSettings)}.png");
        }

        public XProcBasicAction CreateRestartAction()
        {
            var displayName = Strings.Restart;
            return CreateAction(displayName, DeviceActionType.Reboot, displayName, $"Actions/{nameof(ControllerUtilities.Reboot)}.png", BuildActionFlags.InteractiveAdmin);
        }

        public XProcBasicAction CreateIdentifyAction()
        {
            var displayName = Strings.Identify;
            return CreateAction(displayName, DeviceActionType.Identify, displayName, $"Actions/{nameof(ControllerUtilities.Identify)}.png");
        }

        public XProcBasicAction CreatePasswordResetAction()
        {
            var displayName = Strings.PasswordReset;
            return CreateAction(displayName, DeviceActionType.PasswordReset, displayName, $"Actions/{nameof(ControllerUtilities.PasswordReset)}.png", BuildActionFlags.InteractiveAdmin);
        }

        public XProcBasicAction CreateFactoryResetAction()
        {
            var displayName = Strings.FactoryReset;
            return CreateAction(displayName, DeviceActionType.FactoryReset, displayName, $"Actions/{nameof(ControllerUtilities.FactoryReset)}.png", BuildActionFlags.InteractiveAdmin);
        }

        public XProcBasicAction CreateFactoryProtocolAction()
        {
            var displayName = Strings.Actions_FactoryProtocol;
            // The id name comes from Strings.FactoryProtocol but the display name from
            // Strings.Actions_FactoryProtocol, so the unique id and the shown text can differ.
            return CreateAction(Strings.FactoryProtocol, DeviceActionType.FactoryProtocol, displayName, $"Actions/{nameof(ControllerUtilities.FactoryProtocol)}.png");
        }

        /// <summary>
        /// Name is the enum's text, for example DeviceActionType.Reboot gives "Reboot". UniqueId is
        /// _typePrefix plus idName, so a prefix "Ctrl." with idName "Restart" gives "Ctrl.Restart".
        /// EntryPoint is the file location of the assembly holding ActionsEntryPoint. All actions
        /// are 32-bit, enabled, non-default and network-accessed.
        /// </summary>
        private XProcBasicAction CreateAction(string idName, DeviceActionType deviceActionType, string displayName, string actionImage, BuildActionFlags flags = BuildActionFlags.None)
        {
            return new XProcBasicAction
            {
                DisplayName = displayName,
                Icon = ImageResources.ImageLoader.LoadBitmap(GetActionUri(actionImage)),
                Name = deviceActionType.ToString(),
                UniqueId = _typePrefix + idName,
                EntryPoint = typeof(ActionsEntryPoint).Assembly.Location,
                IsDefault = false,
                Is32Bit = true,
                IsEnabled = true,
                AccessMode = TargetAccessMode.Network,
                Arguments =
                {
                    {Arguments.BackupFolder, BackupFolder},
                    {Arguments.FirmwareFolder, FirmwareFolder},
                    {Arguments.LogFolder, LogFolder}
                },
                MultiTargetMode = flags.HasFlag(BuildActionFlags.InteractiveAdmin) ? MultiTargetMode.CommonAction : MultiTargetMode.IndividualTargets
            };
        }

        /// <summary>
        /// Produces a WPF pack-style component path into this assembly's Resources folder. For
        /// example, "Actions/Reboot.png" becomes
        /// "/Cognex.Designer.Controller.Shell;component/Resources/Actions/Reboot.png". The image
        /// must exist there for LoadBitmap to find it.
        /// </summary>
        public static string GetActionUri(string imageName)
        {
            return string.Format("/Cognex.Designer.Controller.Shell;component/Resources/{0}", imageName);
        }
    }
}
