/*
 * Holds editable copies of the experimental load settings for a settings view, and exposes Apply
 * and Cancel commands. RefreshFromModel pulls values from the ExperimentalSettings model into the
 * bound properties. UpdateModel, run by Apply, writes them back and returns the model. Each
 * property setter, when SetBackingField reports a change, also raises a change notice for
 * HasUnsavedChanges so the view re-reads it. A model must be set before either refresh or update
 * runs.
 */
using Cognex.Designer.Core;
using Cognex.Designer.UI.Utils;
using System;
using System.Composition;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Internal.ViewModels
{
    [Export(typeof(ExperimentalSettingsViewModel))]
    internal class ExperimentalSettingsViewModel : ViewModelBase<ExperimentalSettings>, IApplyCancelCommands
    {

        /// <summary>
        /// Commands are created lazily on the first read of ApplyCommand or CancelCommand and then
        /// reused, so the view binds to one instance of each.
        /// </summary>
        private RelayCommand _applyCommand;
        private RelayCommand _cancelCommand;

        private bool _shouldNotLoadDocsOnStart;
        private bool _shouldIgnoreServicesLoadOrder;
        private bool _shouldLoadGroupsConcurrently;
        private bool _shouldParallelLoadServices;
        private bool _shouldParallelLoadTasks;
        private bool _shouldBackgroundLoadTasks;
        /// <summary>
        /// Accepted as any int; this view model enforces no range.
        /// </summary>
        private int _maxDegreeOfParallelism;

        /// <summary>
        /// Outside the designer no model is set here, so one must be supplied before
        /// RefreshFromModel or UpdateModel runs.
        /// </summary>
        public ExperimentalSettingsViewModel() 
        {
            // When running vs.net in design mode, let's provide some sample data:
            if (WpfApplication.IsInDesignMode())
                SetModel(new ExperimentalSettings());
        }

        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(OnApplyCommand, CanApplyCommand));
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancelCommand));

        #region Properties

        public bool ShouldNotLoadDocsOnStart
        {
            get => _shouldNotLoadDocsOnStart;
            set
            {
                // SetBackingField's result gates the notice, so reassigning an unchanged value
                // does not raise the HasUnsavedChanges notice.
                if (SetBackingField(ref _shouldNotLoadDocsOnStart, value, nameof(ShouldNotLoadDocsOnStart)))
                    OnPropertyChanged(nameof(HasUnsavedChanges));
            }
        }
        public bool ShouldIgnoreServicesLoadOrder
        {
            get => _shouldIgnoreServicesLoadOrder;
            set
            {
                if (SetBackingField(ref _shouldIgnoreServicesLoadOrder, value, nameof(ShouldIgnoreServicesLoadOrder)))
                    OnPropertyChanged(nameof(HasUnsavedChanges));
            }
        }
        public bool ShouldLoadGroupsConcurrently
        {
            get => _shouldLoadGroupsConcurrently;
            set
            {
                if (SetBackingField(ref _shouldLoadGroupsConcurrently, value, nameof(ShouldLoadGroupsConcurrently)))
                    OnPropertyChanged(nameof(HasUnsavedChanges));
            }
        }
        public bool ShouldParallelLoadServices
        {
            get => _shouldParallelLoadServices;
            set
            {
                if (SetBackingField(ref _shouldParallelLoadServices, value, nameof(ShouldParallelLoadServices)))
                    OnPropertyChanged(nameof(HasUnsavedChanges));
            }
        }
        public bool ShouldBackgroundLoadTasks
        {
            get => _shouldBackgroundLoadTasks;
            set
            {
                if (SetBackingField(ref _shouldBackgroundLoadTasks, value, nameof(ShouldBackgroundLoadTasks)))
                    OnPropertyChanged(nameof(HasUnsavedChanges));
            }
        }
        public bool ShouldParallelLoadTasks
        {
            get => _shouldParallelLoadTasks;
            set
            {
                if (SetBackingField(ref _shouldParallelLoadTasks, value, nameof(ShouldParallelLoadTasks)))
                    OnPropertyChanged(nameof(HasUnsavedChanges));
            }
        }
        public int MaxDegreeOfParallelism
        {
            get => _maxDegreeOfParallelism;
            set
            {
                if (SetBackingField(ref _maxDegreeOfParallelism, value, nameof(MaxDegreeOfParallelism)))
                    OnPropertyChanged(nameof(HasUnsavedChanges));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Values are assigned through the properties rather than the fields, so change notices
        /// fire for each value that differs and the view updates; Cancel relies on this to discard
        /// edits.
        /// </summary>
        public override void RefreshFromModel()
        {

            ShouldNotLoadDocsOnStart = Model.ShouldNotLoadDocsOnStart;
            ShouldIgnoreServicesLoadOrder = Model.ShouldIgnoreServicesLoadOrder;
            ShouldLoadGroupsConcurrently = Model.ShouldLoadGroupsConcurrently;
            ShouldParallelLoadServices = Model.ShouldParallelLoadServices;
            ShouldBackgroundLoadTasks = Model.ShouldBackgroundLoadTasks;
            ShouldParallelLoadTasks = Model.ShouldParallelLoadTasks;
            MaxDegreeOfParallelism = Model.MaxDegreeOfParallelism;
        }

        /// <summary>
        /// With no model, the default updateOrCreate of true throws NotImplementedException and
        /// false throws NullReferenceException; neither path creates a model.
        /// </summary>
        public override ExperimentalSettings UpdateModel(bool updateOrCreate = true)
        {

            if (Model == null)
            {
                if (updateOrCreate)
                    throw new NotImplementedException();

                throw new NullReferenceException();
            }

            // Copied values overwrite the model in place, and the same instance is returned.
            Model.ShouldNotLoadDocsOnStart = ShouldNotLoadDocsOnStart;
            Model.ShouldIgnoreServicesLoadOrder = ShouldIgnoreServicesLoadOrder;
            Model.ShouldParallelLoadServices = ShouldParallelLoadServices;
            Model.ShouldBackgroundLoadTasks = ShouldBackgroundLoadTasks;
            Model.ShouldParallelLoadTasks = ShouldParallelLoadTasks;
            Model.MaxDegreeOfParallelism = MaxDegreeOfParallelism;

            return Model;
        }

        private void OnApplyCommand(object obj)
        {
            UpdateModel();
        }

        /// <summary>
        /// Apply is disabled while the base HasError flag is set; CancelCommand has no such check.
        /// </summary>
        private bool CanApplyCommand(object obj)
        {
            return !HasError;
        }

        private void OnCancelCommand(object obj)
        {
            // Cancel reloads from the model, so edits made since the last Apply are dropped.
            RefreshFromModel();
        }

        #endregion

    }
}
