/*
 * Wraps one discovered target as a controller: it builds the managed-target description and report
 * from the current sensor model, and keeps that sensor model in step with incoming device models.
 * OnDeviceModelPropertyChange compares the stored Model, which is the previous state, with the new
 * one. When the device leaves a multi-cam or profiler application, or leaves fail-safe mode while
 * connected, it rebuilds the sensor model and raises InfoChanged. View-model property changes also
 * raise InfoChanged. Release tears down the view-model subscription and the scan service.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using Cognex.CogNamer.Client;
using Cognex.Designer.Controller.Shell.Internal;
using Cognex.Designer.Controller.Utilities;
using Cognex.Designer.Controller.Profiler.Shell.Internal;
using Cognex.Designer.Controller.Profiler.Shell.Models;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Report;
using Cognex.Explorer.Common.Targets;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Launcher.Sdk;

using NLog;

namespace Cognex.Designer.Controller.Profiler.Shell
{
    public partial class AttachedController : Controller
    {
        private static readonly Logger _Log = LogManager.GetCurrentClassLogger();

        #region Events
        public event EventHandler InfoChanged;
        #endregion

        #region Properties
        public string Identifier { get; private set; }

        public IDiscoveredTarget Target { get; }

        public bool PauseScan
        {
            get { return _ScanService.PauseScan; }
            set { _ScanService.PauseScan = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Any exception while building the full target falls back to a bare ManagedTarget around
        /// Target, so callers always get a result. The trace in finally runs on both paths.
        /// </summary>
        public IManagedTarget GetTarget()
        {
            _Log.Trace("{0}", Target.DisplayName);
            try
            {
                var target = new ManagedTarget(Target)
                                {
                                    DisplayType = _SensorModel.DisplayModel(),
                                    Icon = new XImage(_SensorModel.Image()),
                                    AlertMessage = _SensorModel.AlertMessage(),
                                    Actions = _SensorModel.Actions()
                                };

                _Log.Trace("Model:{0}", Target.DisplayName);
                // ViewModel is cast here. If it is not a DeviceViewModel, the cast throws and the
                // catch returns the bare target.
                FillAttributes(target.UserVisibleAttributes, (DeviceViewModel)ViewModel);

                return target;
            }
            catch (Exception ex)
            {
                _Log.Error("{0}: {1}", Target.DisplayName, ex);
                return new ManagedTarget(Target);
            }
            finally
            {
                _Log.Trace("{0}", Target.DisplayName);
            }
        }

        public TargetReport CreateReport()
        {
            var report = new TargetReport(Target.DisplayName);
            _SensorModel.FillReport(report);
            return report;
        }

        /// <summary>
        /// _ScanService is nulled after disposal, so a second Release skips it.
        /// </summary>
        public override void Release()
        {
            base.Release();

            _ViewModelSubscription?.Dispose();

            if (_ScanService != null)
            {
                _ScanService.Dispose();
                _ScanService = null;
            }
        }

        /// <summary>
        /// Existing entries are cleared first, so the target shows only the view model's current
        /// status keys.
        /// </summary>
        protected virtual void FillAttributes(Dictionary<string, string> attributes, DeviceViewModel model)
        {
            Dictionary<string, string> info = model.StatusDescription;
            attributes.Clear();
            foreach (string str in info.Keys)
                attributes.Add(str, info[str]);
        }
        #endregion

        #region Internal
        private void OnDeviceModelPropertyChange(DeviceModel model)
        {
            // Model is the previous device state and model is the incoming one. For example,
            // previous app multi-cam, new app not multi-cam, not in fail-safe: the flag is true.
            bool leftMultiCamApplication = TargetExtensions.IsMultiCamApplication(Model.ApplicationId)
                                           && !TargetExtensions.IsMultiCamApplication(model.ApplicationId)
                                           && !model.InFailSafeMode;
            bool leftProfilerApplication = TargetExtensions.IsProfilerApplication(Model.ApplicationId)
                                           && !TargetExtensions.IsProfilerApplication(model.ApplicationId)
                                           && !model.InFailSafeMode;
            // Both the old and new states must be connected. A disconnect that happens to clear
            // fail-safe does not count.
            bool leftFailSafeMode = Model.CurrentState != DeviceModel.State.Disconnected
                                    && model.CurrentState != DeviceModel.State.Disconnected
                                    && Model.InFailSafeMode
                                    && !model.InFailSafeMode;

            // InfoChanged fires after the rebuild but before Model is replaced. Handlers therefore
            // still see the previous Model.
            if (leftMultiCamApplication || leftProfilerApplication || leftFailSafeMode)
            {
                UpdateSensorModel(model);
                EventHandler infoChanged = this.InfoChanged;
                if (infoChanged != null)
                    infoChanged((object)this, EventArgs.Empty);
            }

            // This runs on every change, so a freshly rebuilt sensor model receives Update(model)
            // a second time here.
            _SensorModel.Update(model);
            this.Model = model;
            ((DeviceViewModel)this.ViewModel).Update(model);
        }

        private void OnViewModelPropertyChanged(PropertyChangedEventArgs e)
        {
            EventHandler infoChanged = this.InfoChanged;
            if (infoChanged != null)
                infoChanged((object)this, EventArgs.Empty);
        }

        /// <summary>
        /// The faulted check comes first, so a controller matching both tests gets
        /// FaultedSensorModel. If neither matches, the method returns early: the existing sensor
        /// model stays and no utility actions are registered.
        /// </summary>
        private void UpdateSensorModel(DeviceModel model)
        {
            string firmwareFolder = _LocalFolder;

            if (TargetExtensions.IsFaultedController(model))
            {
                _SensorModel = new FaultedSensorModel();
            }
            else if (TargetExtensions.IsProfilerController(model))
            {
                _SensorModel = new ProfilerSensorModel();
                // The resource subfolder is appended only for profiler models, and only when the
                // local firmware folder is not used directly.
                if (!_UseLocalFirmwareFolder)
                    firmwareFolder = Path.Combine(firmwareFolder, Properties.Resources.rgConst1);
            }
            else
            {
                return;
            }

            _SensorModel.Update(model);

            var sensorModel = _SensorModel;
            // The helper's name is the concrete sensor-model type name plus a resource suffix, and
            // it carries the log, backup and firmware folders.
            var helper = new UtilityActionsHelper(_SensorModel.GetType().Name + Properties.Resources.z2V1FDQvL3Rlc3QucHk);
            helper.LogFolder = _LogFolder;
            helper.BackupFolder = _BackupFolder;
            helper.FirmwareFolder = firmwareFolder;
            sensorModel.RegisterUtilityActions(helper);
        }

        /// <summary>
        /// The handler is attached to whichever ViewModel is current. Removal must target the same
        /// instance to detach it.
        /// </summary>
        private void AddViewModelPropertyChangedHandler(PropertyChangedEventHandler handler)
        {
            ViewModel.PropertyChanged += handler;
        }

        private void RemoveViewModelPropertyChangedHandler(PropertyChangedEventHandler handler)
        {
            ViewModel.PropertyChanged -= handler;
        }
        #endregion
    }
}
