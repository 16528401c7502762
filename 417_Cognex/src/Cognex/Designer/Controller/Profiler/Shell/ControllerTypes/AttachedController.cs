using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reactive.Linq;
using System.Windows;
using Cognex.Designer.Controller.Profiler.Shell.Internal;
using Cognex.Designer.Controller.Shell.Internal;
using Cognex.Designer.Controller.Utilities;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Report;
using Cognex.Explorer.Common.Targets;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Launcher.Sdk;
using NLog;
using Resources;

namespace Cognex.Designer.Controller.Profiler.Shell.ControllerTypes
{
    /// <summary>
    /// Controller attached to a discovered device, exposing it as a managed target.
    /// </summary>
    public class AttachedController : Cognex.Designer.Controller.Utilities.Controller
    {
        /// <summary>
        /// Display type created from Monitor controller
        /// </summary>
        public const string DisplayType = "InSightProfilerController";

        /// <summary>
        /// Class logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Polling service.
        /// </summary>
        private ScanService scanService;

        /// <summary>
        /// Status bar subscription
        /// </summary>
        private IDisposable disposable;

        /// <summary>
        /// Controller specific actions.
        /// </summary>
        private ITargetSource actions;

        /// <summary>
        /// Folder for backups.
        /// </summary>
        private readonly string backupFolder;

        /// <summary>
        /// Folder for logs.
        /// </summary>
        private readonly string logFolder;

        /// <summary>
        /// Base folder for firmware.
        /// </summary>
        private readonly string firmwareFolder;

        /// <summary>
        /// Whether the base firmware folder is used as it is.
        /// </summary>
        private readonly bool useSharedFirmwareFolder;

        /// <summary>
        /// The discovered target.
        /// </summary>
        private readonly IDiscoveredTarget target;

        /// <summary>
        /// Event to mark the target has been updated.
        /// </summary>
        public event EventHandler InfoChanged;

        /// <summary>
        /// Gets or sets the identity of the managed target.
        /// </summary>
        public string Identifier { get; private set; }

        /// <summary>
        /// Gets the discovered target.
        /// </summary>
        public IDiscoveredTarget Target
        {
            get { return this.target; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the device should be locked.
        /// </summary>
        public bool PauseScan
        {
            get
            {
                // This requires a live scan service, so it cannot be used after Release.
                return this.scanService.PauseScan;
            }

            set
            {
                this.scanService.PauseScan = value;
            }
        }

        /// <summary>
        /// Produces a standardized object to display in the discovery window.
        /// </summary>
        public IManagedTarget GetTarget()
        {
            Logger.Trace("Entering GetTarget for {0}", this.Target.DisplayName);
            // Any failure while building the full target falls back to a bare target, so the
            // discovery window still lists the device without its icon, alerts or actions.
            try
            {
                ManagedTarget output = new ManagedTarget(this.Target)
                {
                    DisplayType = this.actions.GetMonitorDisplayType(),
                };
                output.Icon = new XImage(this.actions.GetMonitorStatusIcon());
                output.AlertMessage = this.actions.GetMonitorAlertMessage();
                output.Actions = this.actions.GetMonitorActions();

                Logger.Trace("GetTarget returning with target {0}", this.Target.DisplayName);
                // Attributes are filled after the trace that reports a return. A failure here
                // still falls through to the bare fallback target.
                this.FillAttributes(output.UserVisibleAttributes, this.ViewModel);
                return output;
            }
            catch (Exception ex)
            {
                Logger.Error("{0}: {1}", this.Target.DisplayName, ex);
                return new ManagedTarget(this.Target);
            }
            finally
            {
                Logger.Trace("Exiting GetTarget for {0}", this.Target.DisplayName);
            }
        }

        /// <summary>
        /// Produces a xml report.
        /// </summary>
        public TargetReport CreateReport()
        {
            TargetReport report = new TargetReport(this.Target.DisplayName);
            this.actions.CreateTargetReport(report);
            return report;
        }

        /// <summary>
        /// Provides an opportunity to release resources of the controller during
        /// discovery cleanup.
        /// </summary>
        public override void Release()
        {
            // The scan service is set to null after disposal. After Release, PauseScan throws
            // because it dereferences the service.
            base.Release();

            this.disposable?.Dispose();

            if (this.scanService != null)
            {
                this.scanService.Dispose();
            }

            this.scanService = null;
        }

        /// <summary>
        /// Default implementation to support implementing the IManagedTarget interface
        /// in a derived class. This method copies the status description of the
        /// current view model.
        /// </summary>
        protected virtual void FillAttributes(Dictionary<string, string> attributes, DeviceViewModel model)
        {
            var status = model.StatusDescription;
            // The dictionary is cleared and refilled, so attributes that are no longer in the
            // status description disappear. Duplicate keys cannot occur because they come from
            // another dictionary's keys.
            attributes.Clear();

            foreach (var key in status.Keys)
            {
                attributes.Add(key, status[key]);
            }
        }

        /// <summary>
        /// Updates the information on the device and notify the UI.
        /// </summary>
        private void OnInfoChanged(DeviceModel deviceModel)
        {
            bool recreate;
            // Recreate only when a multi-cam or profiler application is replaced by something else
            // outside fail-safe mode, or when a device leaves fail-safe mode. A device going to or
            // from offline keeps its current actions.
            if (TargetExtensions.IsMultiCamApplication(this.Model.ApplicationId)
                && !TargetExtensions.IsMultiCamApplication(deviceModel.ApplicationId)
                && !deviceModel.InFailSafeMode)
            {
                recreate = true;
            }
            else if (TargetExtensions.IsProfilerApplication(this.Model.ApplicationId)
                && !TargetExtensions.IsProfilerApplication(deviceModel.ApplicationId)
                && !deviceModel.InFailSafeMode)
            {
                recreate = true;
            }
            else if (this.Model.CurrentState == DeviceModel.State.Offline
                || deviceModel.CurrentState == DeviceModel.State.Offline)
            {
                recreate = false;
            }
            else
            {
                recreate = this.Model.InFailSafeMode && !deviceModel.InFailSafeMode;
            }

            if (recreate)
            {
                // The actions are rebuilt from the new model before InfoChanged fires, so
                // listeners reading the target see the matching icon, alerts and actions.
                this.CreateTargetSource(deviceModel);

                if (this.InfoChanged != null)
                {
                    this.InfoChanged(this, EventArgs.Empty);
                }
            }

            // Runs on every change, recreated or not. A freshly created source gets the same model
            // a second time, which CreateTargetSource already applied.
            this.actions.Update(deviceModel);
            // Model is replaced only after the comparisons above have read the previous state, so
            // moving this line earlier would make every check compare the model with itself.
            this.Model = deviceModel;
            this.ViewModel.Update(deviceModel);
        }

        /// <summary>
        /// Notifies the UI that the view model has changed.
        /// </summary>
        private void OnViewModelPropertyChanged(PropertyChangedEventArgs e)
        {
            // Any property change on the view model triggers a full refresh notice, whatever the
            // property name.
            this.InfoChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Selects the actions matching the kind of device and prepares its utility actions.
        /// </summary>
        private void CreateTargetSource(DeviceModel deviceModel)
        {
            string folder = this.firmwareFolder;
            // Faulted devices are checked first, so a faulted profiler or multi-cam device gets
            // the single-camera actions and the unmodified base firmware folder.
            if (TargetExtensions.IsFaultedController(deviceModel))
            {
                this.actions = new SingleCamTargetSource();
            }
            else if (TargetExtensions.IsProfilerController(deviceModel))
            {
                this.actions = new DefaultTargetSource();
                // Unless the shared folder is requested, each kind of device gets its own firmware
                // subfolder under the base folder.
                folder = this.useSharedFirmwareFolder ? folder : Path.Combine(folder, ResourceStrings.GetString(2798));
            }
            else if (TargetExtensions.IsMultiCamController(deviceModel))
            {
                this.actions = new MultiCamTargetSource();
                folder = this.useSharedFirmwareFolder ? folder : Path.Combine(folder, ResourceStrings.GetString(2840));
            }
            else
            {
                // An unrecognised device keeps whatever actions it had before, and no utility
                // helper is built for it.
                return;
            }

            // Every branch that reaches this point has just assigned actions, so the check does
            // not skip anything.
            if (this.actions != null)
            {
                this.actions.Update(deviceModel);

                // The helper name is derived from the concrete action type, so the default,
                // multi-cam and single-camera sources each get a distinct helper.
                UtilityActionsHelper helper = new UtilityActionsHelper(this.actions.GetType().Name + ResourceStrings.GetString(2882));
                helper.LogFolder = this.logFolder;
                helper.BackupFolder = this.backupFolder;
                helper.FirmwareFolder = folder;
                this.actions.ApplyUtilityActions(helper);
            }
        }

        /// <summary>
        /// Subscribes a handler to the view model changes.
        /// </summary>
        private void AddViewModelHandler(PropertyChangedEventHandler handler)
        {
            // Handlers attach to the current ViewModel instance. If ViewModel is later replaced,
            // they must be removed from the same instance they were added to.
            this.ViewModel.PropertyChanged += handler;
        }

        /// <summary>
        /// Unsubscribes a handler from the view model changes.
        /// </summary>
        private void RemoveViewModelHandler(PropertyChangedEventHandler handler)
        {
            this.ViewModel.PropertyChanged -= handler;
        }
    }
}
