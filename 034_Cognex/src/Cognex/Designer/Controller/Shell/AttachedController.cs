/*
 * Wraps one discovered camera target for the shell: device model updates rebuild its action
 * provider and raise change notifications, and shell targets and reports are built from that
 * provider. OnModelChanged compares the stored Model with the incoming one. When the application
 * type changes or the device leaves fail-safe mode, it swaps the provider through
 * UpdateActionProvider and raises InfoChanged. GetTarget and CreateReport read the current
 * provider and view model, so they show the latest rebuild. Release disposes the held subscription
 * and the scan service.
 */
using Cognex.Designer.Controller.Profiler.Shell.Internal;
using Cognex.Designer.Controller.Shell.Internal;
using Cognex.Designer.Controller.Utilities;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Report;
using Cognex.Explorer.Common.Targets;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Launcher.Sdk;
using Cognex.Mvvm;
using DeviceActions;
using Localization;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Cognex.Designer.Controller.Shell
{
    /// <summary>
    /// The controller for attached cameras.
    /// </summary>
    public class AttachedController : Utilities.Controller
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private ScanService scanService;
        private IDisposable disposable;
        private DeviceActionProvider actionProvider;
        private bool useRootFirmwareFolder;
        private string firmwareFolder;
        private string logFolder;
        private string backupFolder;

        public event EventHandler InfoChanged;

        public string Identifier { get; private set; }
        public IDiscoveredTarget Target { get; }

        /// <summary>
        /// Passes straight through to the scan service, so it needs a live scanService and is not
        /// usable after Release has nulled it.
        /// </summary>
        public bool PauseScan
        {
            get => scanService.PauseScan;
            set => scanService.PauseScan = value;
        }

        /// <summary>
        /// Get the target for the camera.
        /// </summary>
        public IManagedTarget GetTarget()
        {
            logger.Trace("GetTarget() enter: target={0}", Target.DisplayName);
            try
            {
                // Each call builds a fresh ManagedTarget from the current action provider, so a
                // provider swapped in by OnModelChanged shows up on the next call.
                var target = new ManagedTarget(Target);
                target.DisplayType = actionProvider.GetTitle();
                target.Icon = new XImage(actionProvider.GetProductImage());
                target.AlertMessage = actionProvider.GetEmptyLabel();
                target.Actions = actionProvider.GetActions();
                logger.Trace("GetTarget() enter: actions = {0}, count = {1}", Target.DisplayName);

                // The view model is expected to be a DeviceViewModel; a failed cast lands in the
                // catch below like any other failure.
                FillAttributes(target.UserVisibleAttributes, (DeviceViewModel) ViewModel);
                return target;
            }
            catch (Exception exc)
            {
                // The exception is logged, and the shell sees a target with no icon, actions or
                // attributes.
                logger.Error("{0}: {1}", Target.DisplayName, exc);
                return new ManagedTarget(Target);
            }
            finally
            {
                logger.Trace("GetTarget() exit: target={0}", Target.DisplayName);
            }
        }

        /// <summary>
        /// Create a snapshot of the controller's configuration. This should at a glance tell what the controller is.
        /// </summary>
        /// <returns>Snapshot.</returns>
        public TargetReport CreateReport()
        {
            var report = new TargetReport(Target.DisplayName);
            actionProvider.FillReport(report);
            return report;
        }

        /// <summary>
        /// Called to clean up when underlying device has been removed
        /// </summary>
        public override void Release()
        {
            base.Release();

            disposable?.Dispose();

            // Nulling scanService after disposing it keeps a second Release from disposing it
            // again.
            if (scanService != null)
            {
                scanService.Dispose();
                scanService = null;
            }
        }

        /// <summary>
        /// Fill up attributes for shell
        /// </summary>
        protected virtual void FillAttributes(Dictionary<string, string> attributes, DeviceViewModel model)
        {
            var statusDescription = model.StatusDescription;
            // Clearing first drops keys that are no longer in the status description, so the
            // shell's attribute set matches the model exactly.
            attributes.Clear();
            foreach (var key in statusDescription.Keys)
            {
                attributes.Add(key, statusDescription[key]);
            }
        }

        private void OnModelChanged(DeviceModel o)
        {
            // Each branch compares the stored Model (the old state) with o (the new state). For
            // example, an old multi-cam application and a new non-multi-cam one, not in fail-safe
            // mode, set rebuild to true.
            bool rebuild;
            if (TargetExtensions.IsMultiCamApplication(Model.ApplicationId) &&
                !TargetExtensions.IsMultiCamApplication(o.ApplicationId) &&
                !o.InFailSafeMode)
            {
                rebuild = true;
            }
            else if (TargetExtensions.IsProfilerApplication(Model.ApplicationId) &&
                     !TargetExtensions.IsProfilerApplication(o.ApplicationId) &&
                     !o.InFailSafeMode)
            {
                rebuild = true;
            }
            else
            {
                // Device is leaving fail safe mode outside of a transitional state.
                rebuild = Model.CurrentState != DeviceModel.State.Connecting &&
                          o.CurrentState != DeviceModel.State.Connecting &&
                          Model.InFailSafeMode &&
                          !o.InFailSafeMode;
            }

            if (rebuild)
            {
                // The provider is replaced before InfoChanged fires, so handlers that call
                // GetTarget see the new provider's actions.
                UpdateActionProvider(o);

                // Fire the EVENT.
                var eh = InfoChanged;
                if (eh != null)
                {
                    eh(this, EventArgs.Empty);
                }
            }

            // Model is assigned only after the comparisons above, because they need the previous
            // state; the provider, whether old or new, then gets the latest device.
            actionProvider.Device(o);
            Model = o;
            ((DeviceViewModel) ViewModel).Update(o);
        }

        private void ViewModel_PropertyChanged(PropertyChangedEventArgs e)
        {
            var eh = InfoChanged;
            if (eh == null) return;
            eh(this, EventArgs.Empty);
        }

        private void UpdateActionProvider(DeviceModel o)
        {
            // Starts from the configured firmware folder; a controller-specific subfolder is
            // appended only when useRootFirmwareFolder is false.
            var fwFolder = firmwareFolder;

            if (TargetExtensions.IsFaultedController(o))
            {
                actionProvider = new ProfilerTargetViewModel();
            }
            else if (TargetExtensions.IsProfilerController(o))
            {
                actionProvider = new StandardTargetViewModel();
                if (!useRootFirmwareFolder)
                {
                    fwFolder = Path.Combine(fwFolder, GetResourceString(452));
                }
            }
            else if (TargetExtensions.IsMultiCamController(o))
            {
                actionProvider = new MultiCamTargetViewModel();
                if (!useRootFirmwareFolder)
                {
                    fwFolder = Path.Combine(fwFolder, GetResourceString(494));
                }
            }
            else
            {
                // A device of none of the three kinds keeps the current provider unchanged, with
                // no new utility helper.
                return;
            }

            actionProvider.Device(o);
            // The helper is named from the provider's runtime type name plus a resource string,
            // and carries the log, backup and possibly narrowed firmware folders.
            actionProvider.UtilityActions(
                new UtilityActionsHelper(actionProvider.GetType().Name + GetResourceString(536))
                {
                    LogFolder = logFolder,
                    BackupFolder = backupFolder,
                    FirmwareFolder = fwFolder
                });
        }

        /// <summary>
        /// Casting to BasePropertyChanged requires the view model to derive from it; otherwise
        /// these helpers throw InvalidCastException.
        /// </summary>
        private void AddPropertyChangedHandler(PropertyChangedEventHandler handler)
        {
            ((BasePropertyChanged) ViewModel).PropertyChanged += handler;
        }

        private void RemovePropertyChangedHandler(PropertyChangedEventHandler handler)
        {
            ((BasePropertyChanged) ViewModel).PropertyChanged -= handler;
        }

        private static string GetResourceString(int id)
        {
            return Localizer.EAaAhHlDxJ(id);
        }
    }
}
