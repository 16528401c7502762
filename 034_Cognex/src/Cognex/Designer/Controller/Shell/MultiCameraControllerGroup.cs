/*
 * Describes a group of networked controller devices to a host that lists targets: it decides which
 * discovered devices belong to it, names them for display, and builds the actions offered for each
 * one. The folder properties stay null until Start runs, so Start must be called before anything
 * reads them. GetActions sends a device to one of three action sets, checking the faulted state
 * before the emulator state. The Connect action is built only when the feature locator returns an
 * entry point for the device. A single shared UtilityActions instance supplies most of the
 * standard actions.
 */
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Designer.Controller.Profiler.Shell.Internal;
using Cognex.Designer.Controller.Shell.Internal;
using Cognex.Designer.Controller.Shell.Properties;
using Cognex.Designer.Controller.Utilities;
using Cognex.Diagnostics.Logging;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Actions;
using Cognex.Explorer.Common.AppServices;
using Cognex.Launcher.Sdk;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.Controller.Shell
{
    public class MultiCameraControllerGroup : ITargetGroupInfo
    {
        /// <summary>
        /// One static logger shared by all instances, used when the Connect entry point is missing
        /// or its action cannot be built.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(MultiCameraControllerGroup));
        /// <summary>
        /// Set only in Start, from the machine-wide common application data folder rather than the
        /// per-user area that holds the backup and log folders.
        /// </summary>
        public string FirmwareFolder { get; private set; }
        public string BackupFolder { get; private set; }
        public string LogFolder { get; private set; }

        public CogNamerNetworkDeviceType FactoryType => CogNamerNetworkDeviceType.ISMC;

        public const string FirmwareSubFolder = @"In-Sight Controller";

        public const string DesignerFeatureName = "Designer";

        private readonly UtilityActions _utils;

        /// <summary>
        /// The utility helper is built once per group, and every action list below draws from this
        /// same instance.
        /// </summary>
        public MultiCameraControllerGroup()
        {
            // Firmware folder is set during Start(service)
            _utils = new UtilityActions(@"v1.0.0.0");
        }

        /// <summary>
        /// Resolves the user folder service from the given app service. Backup and log folders sit
        /// under the public user data folder, while the firmware folder is formed by inserting the
        /// firmware root name into a format resource.
        /// </summary>
        public void Start(IAppService service)
        {
            var userArea = service.GetService<IApplicationUserFolders>();
            string firmwareParent = userArea.GetPublicUserDataFolder();
            FirmwareFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), string.Format(ResourceIDs.CompanyNameAppData, ResourceIDs.FirmwareRootFolderName));
            BackupFolder = Path.Combine(firmwareParent, ResourceIDs.BackupFolderName);
            LogFolder = Path.Combine(firmwareParent, ResourceIDs.LogsFolderName);
        }

        /// <summary>
        /// Nothing to release, since Start keeps nothing but path strings.
        /// </summary>
        public void Stop(IAppService service)
        {
        }

        /// <summary>
        /// The checks run in order, so a faulted controller is shown as fail-safe even if it is
        /// also an emulator or a sales model. A device that matches none of them falls back to the
        /// plain multi-camera name.
        /// </summary>
        public string GetDisplayType(DeviceModel device)
        {
            if (device.IsFaultedController())
                return Resources.InSightVC200FailSafe;
            if (device.IsEmulator())
                return Resources.InSightVC200MultiCameraEmulator;
            if (device.IsSalesModel())
                return Resources.MultiCamControllerSalesModelDisplayType;
            return Resources.InSightVC200MultiCamera;
        }

        /// <summary>
        /// Faulted controllers are accepted as well, so a controller in fail-safe state still
        /// appears in this group and gets the recovery actions.
        /// </summary>
        public bool Supports(CogNamerDevice device)
        {
            return device.IsMultiCamController() || device.IsFaultedController();
        }

        /// <summary>
        /// Never raises an alert and returns the empty string for every model.
        /// </summary>
        public string GetAlertMessage(DeviceModel model)
        {
            return string.Empty;
        }

        /// <summary>
        /// Uses the same precedence as GetDisplayType: faulted first, then emulator, then a regular
        /// controller.
        /// </summary>
        public ITargetAction[] GetActions(VersionedFeaturesLocator featureLocator, DeviceModel device)
        {
            if (device.IsFaultedController())
                return GetFailSafeActions(featureLocator);
            if (device.IsEmulator())
                return GetEmulatorActions(featureLocator, device);
            return GetControllerActions(featureLocator, device);
        }

        /// <summary>
        /// Emulators get only connect, user settings and project management. The filter drops the
        /// Connect entry when CreateAdapterCommandAction returned null.
        /// </summary>
        private ITargetAction[] GetEmulatorActions(VersionedFeaturesLocator featureLocator, DeviceModel device)
        {
            var list = new List<ITargetAction>
                {
                    CreateAdapterCommandAction(featureLocator, device),
                    _utils.CreateUserSettingsAction(),
                    CreateProjectManagementAction(),
                };

            return list.Where(action => action != null).ToArray();
        }

        private ITargetAction[] GetControllerActions(VersionedFeaturesLocator featureLocator, DeviceModel device)
        {
            var adapterAction = CreateAdapterCommandAction(featureLocator, device);
            // The cast expects the utility to return an XProcAdapterAction. The typed reference is
            // kept so that its default flag can be set below.
            var firmwareAction = (XProcAdapterAction)_utils.CreateFirmwareUpdateAction();

            List<ITargetAction> actions = new List<ITargetAction>
            {
                firmwareAction,
                _utils.CreateBackupAction(),
                _utils.CreateRestoreAction(),
                _utils.CreateUserSettingsAction(),
                _utils.CreateStartupSettingsAction(),
                _utils.CreateNetworkSettingsAction(),
                _utils.CreateTimeSettingsAction(),
                _utils.CreateFactoryProtocolAction(),
                _utils.CreateStopProjectAction(),
                _utils.CreateIdentifyAction(),
                _utils.CreateRestartAction(),
                _utils.CreatePasswordResetAction(),
                _utils.CreateFactoryResetAction(),
                _utils.CreateTouchCalibrationAction(),
                CreateOpenHMIAction(),
                CreateProjectManagementAction()
            };

            // When Connect exists it is placed first in the list. Without it, the firmware update
            // action is marked default instead.
            if (adapterAction != null)
            {
                actions.Insert(0, adapterAction);
            }
            else
            {
                firmwareAction.IsDefault = true;
            }

            // Only sales models get the camera configuration action, which is appended last.
            if (device.IsSalesModel())
            {
                actions.Add(_utils.CreateConfigureCamerasAction());
            }

            return actions.ToArray();
        }

        /// <summary>
        /// Runs an executable whose path comes from a format resource. It needs administrator
        /// access and is flagged as default.
        /// </summary>
        private ExecutableTargetAction CreateOpenHMIAction()
        {
            var action = new ExecutableTargetAction()
            {
                Name = ResourceIDs.OpenHmiActionName,
                UniqueId = ResourceIDs.OpenHmiUniqueId,
                DisplayName = Resources.OpenHMI,
                Description = Resources.OpenHmiActionDescription,
                AccessMode = TargetAccessMode.Administrator,
                IsEnabled = true,
                IsDefault = true,
                ExecutablePathFormat = ResourceIDs.OpenHmiExecutablePathFormat,
                Icon = ImageCache.GetImage(UtilityActions.GetActionUri(ResourceIDs.Icons.OpenHmi))
            };
            return action;
        }

        /// <summary>
        /// The recovery set for a controller in fail-safe state has firmware update first, as the
        /// default, followed by network settings, identify, restart, password reset and factory
        /// reset. It has no Connect, HMI or project actions.
        /// </summary>
        private ITargetAction[] GetFailSafeActions(VersionedFeaturesLocator featureLocator)
        {
            var adapterAction = (XProcAdapterAction)_utils.CreateFirmwareUpdateAction();
            adapterAction.IsDefault = true;
            return new List<ITargetAction>()
            {
                adapterAction,
                _utils.CreateNetworkSettingsAction(),
                _utils.CreateIdentifyAction(),
                _utils.CreateRestartAction(),
                _utils.CreatePasswordResetAction(),
                _utils.CreateFactoryResetAction()
            }.ToArray();
        }

        private XProcDocumentAction CreateAdapterCommandAction(VersionedFeaturesLocator featureLocator, DeviceModel device)
        {
            XProcDocumentAction action;
            // Returns null rather than throwing when the entry point is empty or building the
            // action fails. Callers must handle that null: GetEmulatorActions filters it out and
            // GetControllerActions checks for it.
            var entryPoint = featureLocator.GetEntryPoint(device, ResourceIDs.ControllerAdapterEntryPoint);

            // If an entry point is missing, return null
            if (string.IsNullOrEmpty(entryPoint))
            {
                Logger.Log(LogLevel.Warning, ResourceIDs.ControllerAdapterEntryPoint + " is missing from the firmware folder and the Connect action will be missing");
                return null;
            }

            // Any exception while the action is constructed is logged at fatal level and turns
            // into a null result.
            try
            {
                var xprocAction = new XProcDocumentAction()
                {
                    DisplayName = Resources.Connect,
                    Icon = ImageCache.GetImage(UtilityActions.GetActionUri(ResourceIDs.Icons.Connect)),
                    Name = ResourceIDs.ControllerAdapterActionName,
                    EntryPoint = entryPoint,
                    IsDefault = true,
                    UniqueId = ResourceIDs.ControllerAdapterActionName,
                    IsEnabled = true,
                    Description = Resources.ConnectsToTheSelectedController
                };
                action = xprocAction;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.Fatal, "Failed to find Controller Adapter", e);
                action = null;
            }

            return action;
        }

        /// <summary>
        /// A dialog hosted from the assembly that defines TargetDevice. It opens in a resizable 800
        /// by 600 window for a single target, allows anonymous access and is never the default.
        /// </summary>
        protected XProcDialogAction CreateProjectManagementAction()
        {
            var action = new XProcDialogAction()
            {
                DisplayName = Resources.ProjectManagement,
                Icon = ImageCache.GetImage(UtilityActions.GetActionUri(ResourceIDs.Icons.ProjectManagement)),
                Name = ResourceIDs.ProjectManagementActionName,
                UniqueId = ResourceIDs.ProjectManagementActionName,
                EntryPoint = typeof(TargetDevice).Assembly.Location,
                IsDefault = false,
                Is32Bit = false,
                MultiTargetMode = MultiTargetMode.Single,
                IsEnabled = true,
                WindowWidth = 800,
                WindowHeight = 600,
                AccessMode = TargetAccessMode.Anonymous,
                ResizeMode = ResizeMode.CanResizeWithGrip
            };
            return action;
        }

        /// <summary>
        /// Adds two reference guides to helpItems through the feature locator, each pairing a
        /// document name with a help file name under the Designer feature. aboutItems is left
        /// untouched.
        /// </summary>
        public void CreateAdditionalHelpGuides(VersionedFeaturesLocator featuresLocator, string adapterDocsFolder, List<AdapterHelpItem> helpItems, List<HelpGuide> aboutItems, Func<string, string, string> getHelpPath)
        {
            featuresLocator.AddAdapterHelpItem(helpItems, adapterDocsFolder, @"MultiCameraController_Reference.xhtml", Resources.ISC8000SeriesCameraReferenceGuideTitle, @"ISC8000Series_ReferenceGuide.chm", DesignerFeatureName, getHelpPath);
            featuresLocator.AddAdapterHelpItem(helpItems, adapterDocsFolder, @"VE1024_VE2048_Reference.xhtml", Resources.ISC7800SeriesCameraReferenceGuideTitle, @"ISCVe1024Ve2048Series_ReferenceGuide.chm", DesignerFeatureName, getHelpPath);
        }
    }
}
