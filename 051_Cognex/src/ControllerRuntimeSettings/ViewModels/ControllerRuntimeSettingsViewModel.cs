/*
 * Holds editable copies of three controller runtime settings for a bound view and moves them to
 * and from a ControllerRuntimeSettings model. Edits change only this view model's fields. The
 * Apply command pushes them into Model through UpdateModel, and the Cancel command discards them
 * by reloading from Model through RefreshFromModel. Model must be set before Apply runs, but
 * Cancel does nothing without it.
 */
using Cognex.Designer.UI.Utils;
using System;
using System.Composition;
using System.Windows.Input;

namespace ControllerRuntimeSettings.ViewModels
{
    using Cognex.Designer.Remote.Modes.Internal;

    /// <summary>
    /// Exported through System.Composition, so this type can be obtained from the composition
    /// container by its own type.
    /// </summary>
    [Export(typeof(ControllerRuntimeSettingsViewModel))]
    internal class ControllerRuntimeSettingsViewModel : ViewModelBase<ControllerRuntimeSettings>, IApplyCancelCommands
    {
        /// <summary>
        /// These backing fields hold the pending, unapplied values; the model keeps the last
        /// applied ones until Apply runs.
        /// </summary>
        private bool _enableProcessingWhenRunModeStarts;
        private bool _persistentTagCheckpointEnabled;
        private int _persistentTagCheckpointPeriodSec;

        public ControllerRuntimeSettingsViewModel()
        {
            ApplyCommand = new RelayCommand(ApplyChanges);
            CancelCommand = new RelayCommand(UndoChanges);
        }

        public ICommand ApplyCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        public bool EnableProcessingWhenRunModeStarts
        {
            get
            {
                return _enableProcessingWhenRunModeStarts;
            }
            set
            {
                _enableProcessingWhenRunModeStarts = value;
                // Raises the change notification on every assignment, even when the value is
                // unchanged.
                OnPropertyChanged(nameof(EnableProcessingWhenRunModeStarts));
            }
        }

        public bool PersistentTagCheckpointEnabled
        {
            get
            {
                return _persistentTagCheckpointEnabled;
            }
            set
            {
                _persistentTagCheckpointEnabled = value;
                OnPropertyChanged(nameof(PersistentTagCheckpointEnabled));
            }
        }

        public int PersistentTagCheckpointPeriodSec
        {
            get
            {
                return _persistentTagCheckpointPeriodSec;
            }
            set
            {
                _persistentTagCheckpointPeriodSec = value;
                OnPropertyChanged(nameof(PersistentTagCheckpointPeriodSec));
            }
        }

        /// <summary>
        /// Copies the three pending values onto the existing Model and returns that same instance;
        /// it throws when Model is null.
        /// </summary>
        public override ControllerRuntimeSettings UpdateModel(bool validate = true)
        {
            if (Model == null)
            {
                throw new NullReferenceException(nameof(Model));
            }

            Model.EnableProcessingWhenRunModeStarts = EnableProcessingWhenRunModeStarts;
            Model.PersistentTagCheckpointEnabled = PersistentTagCheckpointEnabled;
            Model.PersistentTagCheckpointPeriodSec = PersistentTagCheckpointPeriodSec;

            return Model;
        }

        public override void RefreshFromModel()
        {
            if (Model == null)
            {
                return;
            }

            // Assigns through the properties rather than the fields, so each bound control
            // receives a change notification.
            EnableProcessingWhenRunModeStarts = Model.EnableProcessingWhenRunModeStarts;
            PersistentTagCheckpointEnabled = Model.PersistentTagCheckpointEnabled;
            PersistentTagCheckpointPeriodSec = Model.PersistentTagCheckpointPeriodSec;
        }

        protected override bool ValidateProperty(string propertyName, out string message)
        {
            message = null;

            return string.IsNullOrEmpty(message);
        }

        private void ApplyChanges(object parameter)
        {
            // The command parameter is ignored here and in UndoChanges.
            UpdateModel();
        }

        private void UndoChanges(object parameter)
        {
            RefreshFromModel();
        }
    }
}
