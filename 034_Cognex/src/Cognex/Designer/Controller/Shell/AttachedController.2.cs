using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Media.Imaging;
using Cognex.Designer.Controller.Profiler.Shell.Internal;
using Cognex.Designer.Controller.Utilities;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Report;
using Cognex.Explorer.Common.Targets;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Launcher.Sdk;
using NLog;
using ResourceLookup;

namespace Cognex.Designer.Controller.Shell
{
    /// <summary>
    ///     A controller implementation that can be attached to a running camera to provide status information and
    ///     additional context/file-menu results.
    /// </summary>
    public class AttachedController : Controller
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private ActionProviderBase targetSource;
        private ScanService scanService;
        private IDisposable pendingDisposable;
        private string firmwareFolder;
        private string logFolder;
        private string backupFolder;
        private bool useSharedFirmwareFolder;

        /// <summary>
        ///     Event triggered when the some status information from this controller has changed.
        /// </summary>
        public event EventHandler InfoChanged;

        /// <summary>
        ///     Identifier for this controller
        /// </summary>
        public string Identifier { get; private set; }

        /// <summary>
        ///     Access to the target that this controller is operating against.
        /// </summary>
        public IDiscoveredTarget Target { get; }

        /// <summary>
        ///     Pauses and resumes the scan engine launching new scans for this controller.
        /// </summary>
        public bool PauseScan
        {
            get { return scanService.PauseScan; }
            set { scanService.PauseScan = value; }
        }

        /// <summary>
        /// Obtain a managed target instance for this attached controller.
        /// </summary>
        /// <returns></returns>
        public IManagedTarget GetTarget()
        {
            logger.Trace("Target: {0}", Target.DisplayName);

            try
            {
                var target = new ManagedTarget(Target)
                             {
                                 DisplayType = targetSource.GetProductName()
                             };

                target.Icon = new XImage((BitmapSource) targetSource.LoadIcon());
                target.AlertMessage = targetSource.GetAlertMessage();
                target.Actions = targetSource.GetActions();

                logger.Trace("Target created: {0}", Target.DisplayName);

                FillAttributes(target.UserVisibleAttributes, (DeviceViewModel) ViewModel);

                return target;
            }
            catch (Exception ex)
            {
                logger.Error("{0}: {1}", Target.DisplayName, ex);
                return new ManagedTarget(Target);
            }
            finally
            {
                logger.Trace("Target obtained going out of scope: {0}", Target.DisplayName);
            }
        }

        /// <summary>
        /// Generate a target report containing execution performance statistics.
        /// </summary>
        /// <returns>Generated target report</returns>
        public TargetReport CreateReport()
        {
            // The report starts with only the display name. The target source adds its own
            // statistics to it.
            var targetReport = new TargetReport(Target.DisplayName);
            targetSource.AddToReport(targetReport);
            return targetReport;
        }

        /// <summary>
        ///     Release any resources held by this shell controller and ready it for shutdown.
        /// </summary>
        public override void Release()
        {
            base.Release();

            // The field is read into a local once, so the null check and the Dispose call act on
            // the same instance.
            var disposable = pendingDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            // The service is set to null after disposal, so a repeated Release call does not
            // dispose it twice. After that, PauseScan must not be used.
            if (scanService != null)
            {
                scanService.Dispose();
                scanService = null;
            }
        }

        /// <summary>
        ///     Override this method in order to fill in the tooltip attributes associated with this target source.
        /// </summary>
        /// <param name="attributes">The collection to use to fill in the description</param>
        /// <param name="model">Model</param>
        protected virtual void FillAttributes(Dictionary<string, string> attributes, DeviceViewModel model)
        {
            var statusDescription = model.StatusDescription; // from our live data model as a dictionary
            // The attributes are cleared first, so the tooltip shows only the current status
            // entries. Because of the clear, Add cannot fail on a key left over from an earlier
            // fill.
            attributes.Clear();
            foreach (var key in statusDescription.Keys)
            {
                attributes.Add(key, statusDescription[key]);
            }
        }

        private void OnModelUpdated(DeviceModel o)
        {
            var current = this.Model;
            bool recreate;

            // Rebuild only when leaving a multi-cam or profiler application for another type while
            // not in failsafe, or when leaving failsafe while both states are online. An offline
            // state on either side never triggers a rebuild unless one of the first two cases
            // applies.
            if (current.ApplicationId.IsMultiCamApplication() &&
                !o.ApplicationId.IsMultiCamApplication() && !o.InFailSafeMode)
            {
                recreate = true;
            }
            else if (current.ApplicationId.IsProfilerApplication() &&
                     !o.ApplicationId.IsProfilerApplication() && !o.InFailSafeMode)
            {
                recreate = true;
            }
            else if (current.CurrentState == DeviceModel.State.Offline ||
                     o.CurrentState == DeviceModel.State.Offline)
            {
                recreate = false;
            }
            else
            {
                recreate = current.InFailSafeMode && !o.InFailSafeMode;
            }

            if (recreate)
            {
                // the application type or failsafe state has changed, so the
                // target source has to be rebuilt for the new device model
                //
                CreateTargetSource(o);

                var ev = InfoChanged;
                if (ev != null)
                    ev(this, EventArgs.Empty);
            }

            // next, inform the target source, the model and the view model of the
            // updated model information
            //
            targetSource.UpdateModel(o);
            // Model is assigned only after the comparison above, which depends on it still holding
            // the previous state.
            this.Model = o;
            ((DeviceViewModel) ViewModel).Update(o);
        }

        private void OnViewModelPropertyChanged(PropertyChangedEventArgs o)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            var ev = InfoChanged;
            if (ev == null) return;
            ev(this, EventArgs.Empty);
        }

        private void CreateTargetSource(DeviceModel o)
        {
            var folder = firmwareFolder;

            // The faulted check runs first, so a faulted device gets the default source even if it
            // also reports a profiler or multi-cam application.
            if (o.IsFaultedController())
            {
                targetSource = new DefaultTargetSource();
            }
            else if (o.IsProfilerController())
            {
                targetSource = new ProfilerTargetSource();
                // With the shared folder setting, profiler and multi-cam sources use the same
                // firmware folder. Otherwise each gets its own subfolder under firmwareFolder.
                folder = useSharedFirmwareFolder ? folder : Path.Combine(folder, StringResources.GetString(584));
            }
            else if (o.IsMultiCamController())
            {
                var provider = new UtilityActionsProvider();
                provider.SetVersion(new Version(1, 2, 0, 0));
                provider.SetTargetVersion(new Version(1, 2, 32, 0));
                targetSource = provider;
                folder = useSharedFirmwareFolder ? folder : Path.Combine(folder, StringResources.GetString(626));
            }
            else
            {
                // For any other device type the previous target source is kept unchanged, and
                // UpdateModel and the utility helper are skipped.
                return;
            }

            if (targetSource != null)
            {
                targetSource.UpdateModel(o);

                // The helper name is built from the runtime type, so a ProfilerTargetSource gets
                // the name "ProfilerTargetSourceController".
                var helper = new UtilityActionsHelper(targetSource.GetType().Name + "Controller")
                             {
                                 LogFolder = logFolder,
                                 BackupFolder = backupFolder,
                                 FirmwareFolder = folder
                             };

                targetSource.SetUtilityActions(helper);
            }
        }

        #region Property Changed Notification

        private void AddViewModelPropertyChangedHandler(PropertyChangedEventHandler o)
        {
            ViewModel.PropertyChanged += o;
        }

        private void RemoveViewModelPropertyChangedHandler(PropertyChangedEventHandler o)
        {
            ViewModel.PropertyChanged -= o;
        }

        #endregion
    }
}
