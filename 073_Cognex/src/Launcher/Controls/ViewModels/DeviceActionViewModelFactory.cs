/*
 * Decides whether a device action is offered for a given device type, and builds the view model
 * for a chosen action. The static check and the instance factory switch over the same set of
 * action kinds. The factory keeps the device type given at construction and passes it to every
 * view model it builds. Single-device view models receive only the first device of the sequence,
 * while the others receive the whole sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Sdk;

namespace Cognex.Launcher.Controls.ViewModels
{
    public class DeviceActionViewModelFactory
    {
        #region Variables

        /// <summary>
        /// Set once in the constructor and handed unchanged to each view model that CreateViewModel
        /// builds. It is not compared against IsActionEnabled at any point here.
        /// </summary>
        private readonly CogNamerNetworkDeviceType _deviceType;

        #endregion


        #region Construction

        public DeviceActionViewModelFactory(CogNamerNetworkDeviceType deviceType)
        {
            _deviceType = deviceType;
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Static, so it ignores any factory's stored type and looks only at the pair it is given.
        /// For example, Backup with DataMan returns false, while FirmwareUpdate with DataMan
        /// returns true. Unknown devices are accepted for seven actions only: NetworkConfig,
        /// Restart, Identify, PasswordReset, FactoryReset, MonitorStatus and Report.
        /// </summary>
        public static bool IsActionEnabled(DeviceActionType actionType, CogNamerNetworkDeviceType deviceType)
        {
            switch (actionType)
            {
                case DeviceActionType.FirmwareUpdate:
                    // FirmwareUpdate is the only action that accepts DataMan but rejects Unknown.
                    // Backup, Restore and Deploy reject both DataMan and Unknown.
                    return deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight || deviceType == CogNamerNetworkDeviceType.DataMan;

                case DeviceActionType.Backup:
                    return deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight;

                case DeviceActionType.Restore:
                    return deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight;

                case DeviceActionType.Deploy:
                    return deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight;

                case DeviceActionType.UserConfig:
                    // The eight InSight-only actions here are the same eight that CreateViewModel
                    // builds with the factory cast to IFactoryForInSightController. Keep both
                    // switches in step when an action's device support changes.
                    return deviceType == CogNamerNetworkDeviceType.InSight;

                case DeviceActionType.NetworkConfig:
                    return deviceType == CogNamerNetworkDeviceType.Unknown || deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight || deviceType == CogNamerNetworkDeviceType.DataMan;

                case DeviceActionType.TimeConfig:
                    return deviceType == CogNamerNetworkDeviceType.InSight;

                case DeviceActionType.Restart:
                    return deviceType == CogNamerNetworkDeviceType.Unknown || deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight || deviceType == CogNamerNetworkDeviceType.DataMan;

                case DeviceActionType.Identify:
                    return deviceType == CogNamerNetworkDeviceType.Unknown || deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight || deviceType == CogNamerNetworkDeviceType.DataMan;

                case DeviceActionType.FactoryProtocol:
                    return deviceType == CogNamerNetworkDeviceType.InSight;

                case DeviceActionType.PasswordReset:
                    return deviceType == CogNamerNetworkDeviceType.Unknown || deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight || deviceType == CogNamerNetworkDeviceType.DataMan;

                case DeviceActionType.FactoryReset:
                    return deviceType == CogNamerNetworkDeviceType.Unknown || deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight || deviceType == CogNamerNetworkDeviceType.DataMan;

                case DeviceActionType.StartupConfig:
                    return deviceType == CogNamerNetworkDeviceType.InSight;

                case DeviceActionType.MonitorStatus:
                    return deviceType == CogNamerNetworkDeviceType.Unknown || deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight || deviceType == CogNamerNetworkDeviceType.DataMan;

                case DeviceActionType.Report:
                    return deviceType == CogNamerNetworkDeviceType.Unknown || deviceType == CogNamerNetworkDeviceType.DX || deviceType == CogNamerNetworkDeviceType.InSight || deviceType == CogNamerNetworkDeviceType.DataMan;

                case DeviceActionType.ChangeMode:
                    return deviceType == CogNamerNetworkDeviceType.InSight;

                case DeviceActionType.StopProject:
                    return deviceType == CogNamerNetworkDeviceType.InSight;

                case DeviceActionType.ConfigureCameras:
                    return deviceType == CogNamerNetworkDeviceType.InSight;

                case DeviceActionType.TouchCalibration:
                    return deviceType == CogNamerNetworkDeviceType.InSight;

                default:
                    // Any enum value not listed, including an integer cast to DeviceActionType,
                    // throws. Adding a new action therefore needs a case here and in
                    // CreateViewModel.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Builds without consulting IsActionEnabled, so the caller must filter actions first. For
        /// the cases that call First(), devices must contain at least one element, because First()
        /// throws InvalidOperationException on an empty sequence. The factory argument is passed
        /// through to most constructors and is not checked for null here.
        /// </summary>
        public BaseActionViewModel CreateViewModel(DeviceActionType actionType, IEnumerable<DeviceModel> devices, OptionsViewModel options, IFactory factory)
        {
            switch (actionType)
            {
                case DeviceActionType.FirmwareUpdate:
                    return new FirmwareUpdateViewModel(devices, _deviceType, options, factory);

                case DeviceActionType.Backup:
                    return new BackupViewModel(devices, _deviceType, options, factory);

                case DeviceActionType.Restore:
                    // Restore, like every other First() case, acts on one device only, and any
                    // further devices in the sequence are ignored.
                    return new RestoreOneViewModel(devices.First(), _deviceType, options, factory);

                case DeviceActionType.Deploy:
                    return new DeployViewModel(devices, _deviceType, options, factory);

                case DeviceActionType.UserConfig:
                    // The as cast yields null when factory does not implement
                    // IFactoryForInSightController, so the constructor then receives null instead
                    // of an exception being thrown here.
                    return new UserConfigurationViewModel(devices.First(), _deviceType, options, factory as IFactoryForInSightController);

                case DeviceActionType.NetworkConfig:
                    return new NetworkViewModel(devices.First(), _deviceType, options, factory);

                case DeviceActionType.TimeConfig:
                    return new TimeConfigurationViewModel(devices.First(), _deviceType, options, factory as IFactoryForInSightController);

                case DeviceActionType.Restart:
                    return new RestartViewModel(devices, _deviceType, options, factory);

                case DeviceActionType.Identify:
                    return new IdentifyViewModel(devices.First(), _deviceType, options, factory);

                case DeviceActionType.PasswordReset:
                    // PasswordReset and FactoryReset are built without the factory argument and
                    // receive only the devices, the stored type and the options.
                    return new ResetPasswordViewModel(devices, _deviceType, options);

                case DeviceActionType.FactoryReset:
                    return new ResetToFactoryDefaultsViewModel(devices, _deviceType, options);

                case DeviceActionType.StartupConfig:
                    return new StartupConfigurationViewModel(devices.First(), _deviceType, options, factory as IFactoryForInSightController);

                case DeviceActionType.FactoryProtocol:
                    return new FactoryProtocolsViewModel(devices.First(), _deviceType, options, factory as IFactoryForInSightController);

                case DeviceActionType.MonitorStatus:
                    return new DeviceStatusViewModel(devices, _deviceType, options, factory);

                case DeviceActionType.Report:
                    return new ReportViewModel(devices, _deviceType, options, factory);

                case DeviceActionType.ChangeMode:
                    return new ChangeRunningModeViewModel(devices.First(), _deviceType, options, factory as IFactoryForInSightController);

                case DeviceActionType.StopProject:
                    return new StopProjectViewModel(devices.First(), _deviceType, options, factory as IFactoryForInSightController);

                case DeviceActionType.ConfigureCameras:
                    return new ConfigureCamerasViewModel(devices.First(), _deviceType, options, factory as IFactoryForInSightController);

                case DeviceActionType.TouchCalibration:
                    return new CalibrateTouchScreenViewModel(devices.First(), _deviceType, options, factory as IFactoryForInSightController);

                default:
                    // Unlisted actions throw, mirroring IsActionEnabled, so an action enabled
                    // there but missing here would fail only when the view model is requested.
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion
    }
}
