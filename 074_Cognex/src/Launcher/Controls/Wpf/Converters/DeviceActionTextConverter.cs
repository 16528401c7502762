/*
 * Turns a DeviceActionType into its display text, taken from the localized Resources strings. Any
 * value the switch does not list gets a fixed "not available" text. Converting text back to an
 * action is not supported.
 */
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Launcher.Controls.Wpf.Properties;
using System;
using System.Globalization;

namespace Cognex.Launcher.Controls.Wpf.Converters
{

    public class DeviceActionTextConverter : BaseConverter<DeviceActionTextConverter, DeviceActionType, string>
    {
        /// <summary>
        /// This throws for every input, so a two-way binding that uses this converter fails as soon
        /// as the target value changes.
        /// </summary>
        public override DeviceActionType ConvertBack(string value, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override string Convert(DeviceActionType value, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DeviceActionType.Restart:
                    return Resources.RestartOperation;
                case DeviceActionType.Backup:
                    return Resources.BackupOperation;
                case DeviceActionType.Deploy:
                    return Resources.DeployOperation;
                // The resource name differs from the member name here: FactoryProtocol is shown
                // with the IndustrialEthernetOperation text.
                case DeviceActionType.FactoryProtocol:
                    return Resources.IndustrialEthernetOperation;
                case DeviceActionType.FactoryReset:
                    return Resources.FactoryResetOperation;
                case DeviceActionType.FirmwareUpdate:
                    return Resources.FirmwareUpdateOperation;
                case DeviceActionType.Identify:
                    return Resources.IdentifyOperation;
                case DeviceActionType.MonitorStatus:
                    return Resources.MonitorStatusOperation;
                case DeviceActionType.NetworkConfig:
                    return Resources.NetworkConfigOperation;
                // Restore maps to RestoreOneOperation, and PasswordReset below maps to
                // ResetAdminPasswordOperation, so neither resource follows the member name.
                case DeviceActionType.Restore:
                    return Resources.RestoreOneOperation;
                case DeviceActionType.PasswordReset:
                    return Resources.ResetAdminPasswordOperation;
                case DeviceActionType.StartupConfig:
                    return Resources.StartupOperation;
                case DeviceActionType.TimeConfig:
                    return Resources.TimeOperation;
                case DeviceActionType.UserConfig:
                    return Resources.UserOperation;
                case DeviceActionType.Report:
                    return Resources.ReportOperation;
                case DeviceActionType.StopProject:
                    return Resources.StopProject;
                case DeviceActionType.ChangeMode:
                    return Resources.ChangeMode;
                case DeviceActionType.ConfigureCameras:
                    return Resources.ConfigureCameras;
                // This branch is reached by any member not listed above and by integers cast to
                // the enum that match no member, so a new DeviceActionType shows this text until a
                // case is added for it.
                default:
                    return Resources.ActionNotAvailable;
            }
        }
    }
}
