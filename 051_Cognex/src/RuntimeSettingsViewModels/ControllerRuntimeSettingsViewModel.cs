/*
 * Keeps editable copies of three controller runtime settings for a settings view and moves them to
 * and from the Model held by the base class. RefreshFromModel loads the Model's values into the
 * properties, and UpdateModel writes them back. The Apply command calls UpdateModel, while Cancel
 * calls RefreshFromModel, which replaces any unapplied edits with the Model's current values. The
 * Model must be set before either copy does anything.
 */
using Cognex.Designer.Remote.Modes.Internal;
using Cognex.Designer.UI.Utils;
using System.Composition;
using System.Windows;
using System.Windows.Input;

namespace RuntimeSettingsViewModels
{
    /// <summary>
    /// Exported under its own concrete type, so an importer asks for
    /// ControllerRuntimeSettingsViewModel itself rather than an interface.
    /// </summary>
    [Export(typeof(ControllerRuntimeSettingsViewModel))]
    internal class ControllerRuntimeSettingsViewModel : ViewModelBase<ControllerRuntimeSettings>, IApplyCancelCommands
    {
        #region IApplyCancelCommands members

        public ICommand ApplyCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        #endregion // IApplyCancelCommands members

        #region Public Members

        public bool EnableProcessingWhenRunModeStarts
        {
            get { return m_enableProcessingWhenRunModeStarts; }
            // Every assignment raises the change notification, even when the value is unchanged,
            // so each copy from the Model notifies listeners.
            set
            {
                m_enableProcessingWhenRunModeStarts = value;
                OnPropertyChanged("EnableProcessingWhenRunModeStarts");
            }
        }

        public bool PersistentTagCheckpointEnabled
        {
            get { return m_persistentTagCheckpointEnabled; }
            set
            {
                m_persistentTagCheckpointEnabled = value;
                OnPropertyChanged("PersistentTagCheckpointEnabled");
            }
        }

        /// <summary>
        /// Held as a plain int number of seconds; no range is checked here before UpdateModel
        /// passes it to the Model.
        /// </summary>
        public int PersistentTagCheckpointPeriodSec
        {
            get { return m_persistentTagCheckpointPeriodSec; }
            set
            {
                m_persistentTagCheckpointPeriodSec = value;
                OnPropertyChanged("PersistentTagCheckpointPeriodSec");
            }
        }

        #endregion // Public Members

        #region PropertyAndModelData

        /// <summary>
        /// Get the data from the UI and update the model.
        /// </summary>
        /// <param name="updateSccMap">Update SCC map flag.</param>
        /// <returns>The updated model.</returns>
        public override ControllerRuntimeSettings UpdateModel(bool updateSccMap = true)
        {
            // Without a Model there is nothing to write to, so the call returns the type's default
            // and the properties keep their values.
            if (null == Model)
            {
                return default(ControllerRuntimeSettings);
            }
            Model.EnableProcessingWhenRunModeStarts = this.EnableProcessingWhenRunModeStarts;
            Model.PersistentTagCheckpointEnabled = this.PersistentTagCheckpointEnabled;
            Model.PersistentTagCheckpointPeriodSec = this.PersistentTagCheckpointPeriodSec;

            return Model;
        }

        /// <summary>
        /// Update the data using the model.
        /// </summary>
        public override void RefreshFromModel()
        {
            if (null != Model)
            {
                this.EnableProcessingWhenRunModeStarts = Model.EnableProcessingWhenRunModeStarts;
                this.PersistentTagCheckpointEnabled = Model.PersistentTagCheckpointEnabled;
                this.PersistentTagCheckpointPeriodSec = Model.PersistentTagCheckpointPeriodSec;
            }
        }

        /// <summary>
        /// The message is always set to null, so every property passes validation whatever its name
        /// or value.
        /// </summary>
        protected override bool ValidateProperty(string e, out string message)
        {
            message = null;
            return string.IsNullOrEmpty(message);
        }

        #endregion // PropertyAndModelData

        public ControllerRuntimeSettingsViewModel()
            : base()
        {
            #region Key/Button/Touch Event Handlers

            // Both handlers ignore the command parameter they receive.
            ApplyCommand = new RelayCommand(HandleApply);
            CancelCommand = new RelayCommand(HandleCancel);

            #endregion // Key/Button/Touch Event Handlers
        }

        #region Methods

        private void HandleApply(object e)
        {
            // The returned Model is discarded; Apply only needs the side effect of writing the
            // three properties into it.
            UpdateModel();
        }

        private void HandleCancel(object e)
        {
            // Reloading from the Model undoes only edits that UpdateModel has not yet copied;
            // anything applied earlier stays.
            RefreshFromModel();
        }

        #endregion

        #region Private Members

        private bool m_enableProcessingWhenRunModeStarts;
        private bool m_persistentTagCheckpointEnabled;
        private int m_persistentTagCheckpointPeriodSec;

        #endregion // Private Members
    }
}
