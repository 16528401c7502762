using System;
using System.Windows.Input;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.ViewModels
{
    /// <summary>A view model for the TaskSettings class.</summary>
    public class TaskSettingsViewModel : ViewModelBase<TaskSettings>, IApplyCancelCommands
    {
        #region Private Fields

        private RelayCommand _applyCommand;
        private RelayCommand _cancelCommand;

        #endregion

        #region Public Properties

        /// <summary>
        /// The Garbage Collection Frequency in sequence execution cycles. 
        /// This value must be zero or a positive number.
        /// </summary>
        public int GarbageCollectionFrequency
        {
            get { return _garbageCollectionFrequency; }
            set
            {
                _garbageCollectionFrequency = value;
                OnPropertyChanged(nameof(GarbageCollectionFrequency));
                OnPropertyChanged("Validate");
            }
        }

        private int _garbageCollectionFrequency;

        /// <summary>
        /// If enabled, Thresholds used for Dynamic Garbage collection are exposed.
        /// </summary>
        public bool EnableDynamicGarbageCollection
        {
            get { return _enableDynamicGarbageCollection; }
            set
            {
                _enableDynamicGarbageCollection = value;
                OnPropertyChanged(nameof(EnableDynamicGarbageCollection));
                OnPropertyChanged("Validate");
            }
        }

        private bool _enableDynamicGarbageCollection;

        /// <summary>
        /// The LowMemoryUseThreshold expressed in megabytes of physical memory.
        /// </summary>
        public UInt32 LowMemoryUseThresholdInMegabytes =>
            (UInt32)(1.0 / 1048576 / 100 * MemoryMonitor.PhysicalMemorySize * LowMemoryUseThreshold);

        /// <summary>
        /// Memory usage threshold to engage low memory policy for garbage collection
        /// after each sequence, expressed as percentage of total available memory.
        /// Integer value between 0 and 100. Low memory policy is suspended
        /// if memory usage drops below LowMemoryUseThreshold, and resumed if
        /// memory usage exceeds HighMemoryUseThreshold. Ignored unless Dynamic Garbage Collection is enabled.
        /// </summary>
        public byte LowMemoryUseThreshold
        {
            get { return _lowMemoryUseThreshold; }
            set
            {
                // Clamps the input to 0..100, so 150 is stored as 100. The lower bound never
                // changes a byte.
                value = Math.Max((byte) 0, Math.Min((byte) 100, value)); // Value has to be between 0 and 100
                // Returning early on an unchanged value suppresses redundant notifications and
                // also ends the mutual updates between the two threshold setters.
                if (_lowMemoryUseThreshold == value) return;

                // High is raised before the low field is stored. The High setter then compares
                // against the old Low, which is not below the new value, so it does not call back
                // into this setter.
                if (value > HighMemoryUseThreshold)
                {
                    // Keep HighMemoryUseThreshold from being lower than LowMemoryUseThreshold
                    HighMemoryUseThreshold = value;
                }

                _lowMemoryUseThreshold = value;
                OnPropertyChanged(nameof(LowMemoryUseThreshold));
                // The megabyte readout depends on this threshold, so it must be refreshed together
                // with it.
                OnPropertyChanged(nameof(LowMemoryUseThresholdInMegabytes));
                OnPropertyChanged("Validate");
            }
        }

        private byte _lowMemoryUseThreshold;

        /// <summary>
        /// The HighMemoryUseThreshold expressed in megabytes of physical memory.
        /// </summary>
        public UInt32 HighMemoryUseThresholdInMegabytes =>
            (UInt32)(1.0 / 1048576 / 100 * MemoryMonitor.PhysicalMemorySize * HighMemoryUseThreshold);

        /// <summary>
        /// Memory usage threshold to engage low memory policy for garbage collection
        /// after each sequence, expressed as percentage of total available memory.
        /// Integer value between 0 and 100. Low memory policy is resumed if
        /// memory usage exceeds HighMemoryUseThreshold, and suspended if
        /// memory usage drops below LowMemoryUseThreshold. Low memory policy is engaged at the end of every sequence
        /// if memory usage exceeds HighMemoryUseThreshold. Ignored unless Dynamic Garbage Collection is enabled.
        /// </summary>
        public byte HighMemoryUseThreshold
        {
            get { return _highMemoryUseThreshold; }
            set
            {
                value = Math.Max((byte) 0, Math.Min((byte) 100, value)); // Value has to be between 0 and 100
                if (_highMemoryUseThreshold == value) return;

                // This mirrors the Low setter. Low is lowered first while the high field still
                // holds its old value, so the Low setter does not push High back up.
                if (value < LowMemoryUseThreshold)
                {
                    // Keep LowMemoryUseThreshold from being higher than HighMemoryUseThreshold
                    LowMemoryUseThreshold = value;
                }

                _highMemoryUseThreshold = value;
                OnPropertyChanged(nameof(HighMemoryUseThreshold));
                OnPropertyChanged(nameof(HighMemoryUseThresholdInMegabytes));
                OnPropertyChanged("Validate");
            }
        }

        private byte _highMemoryUseThreshold;

        /// <summary>
        /// The command to cancel the changes made in sequence settings
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(DoCancelCommand));

        /// <summary>
        /// The command to apply changes made in the sequence settings.
        /// It can execute only while the view model has no errors.
        /// </summary>
        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = 
                    new RelayCommand(DoApplyCommand, (object parameter) => !HasError));
        #endregion

        #region ViewModelBase implementation

        /// <summary>
        /// Update the underlying model with the current values in the view model.
        /// </summary>
        public override TaskSettings UpdateModel(bool updateOrCreate = true)
        {
            // Apply needs a model to write into. Without one it fails here instead of partway
            // through the assignments.
            if (Model == null) throw new NullReferenceException("Model not found");

            Model.GarbageCollectionFrequency = GarbageCollectionFrequency;
            Model.EnableDynamicGarbageCollection = EnableDynamicGarbageCollection;
            Model.LowMemoryUseThreshold = LowMemoryUseThreshold;
            Model.HighMemoryUseThreshold = HighMemoryUseThreshold;
            // Runs only after all four values are assigned, so it sees the complete new set rather
            // than a mix of old and new values.
            Model.UpdateGcManagerValues();

            return Model;
        }

        /// <summary>
        /// Update the view model with the current values from the underlying model.
        /// </summary>
        public override void RefreshFromModel()
        {
            // Assigning through the properties raises the same notifications and clamping as user
            // edits. Unlike UpdateModel, there is no null check on Model here.
            GarbageCollectionFrequency = Model.GarbageCollectionFrequency;
            EnableDynamicGarbageCollection = Model.EnableDynamicGarbageCollection;
            // Low is loaded before High. If the model's Low exceeds the current High, High is
            // pushed up temporarily. The next line then sets High from the model, and if that
            // value is below Low, Low is lowered to match.
            LowMemoryUseThreshold = Model.LowMemoryUseThreshold;
            HighMemoryUseThreshold = Model.HighMemoryUseThreshold;
        }

        /// <summary>
        /// Confirm a given property is not in an error condition.
        /// </summary>
        /// <param name="propertyName">The property to validate.</param>
        /// <param name="errorMessage">[out] The resulting error message.</param>
        /// <returns>False if an error was found, true if no errors found.</returns>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            switch (propertyName)
            {
                // Only these three properties are validated. EnableDynamicGarbageCollection and
                // the megabyte readouts fall to the default case and never report an error.
                case nameof(GarbageCollectionFrequency):
                    errorMessage = ValidateGarbageCollectionFrequency();
                    break;
                case nameof(LowMemoryUseThreshold):
                    errorMessage = ValidateMemory();
                    break;
                case nameof(HighMemoryUseThreshold):
                    errorMessage = ValidateThresholdHigh();
                    break;
                default:
                    errorMessage = null;
                    break;
            }

            // A null or empty message means the property is valid.
            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Confirm all the public properties in the view model do not have any errors.
        /// </summary>
        /// <param name="errorMessage">[out] The resulting combined error message.</param>
        /// <returns>False if an error was found in any property, true if no errors found.</returns>
        protected override bool ValidateAll(out string errorMessage)
        {
            // Check each property and aggregate the error messages.
            var messages = new System.Text.StringBuilder();
            // Messages are appended in this fixed order: frequency, then low, then high.
            AddIfError(nameof(GarbageCollectionFrequency), ref messages);
            AddIfError(nameof(LowMemoryUseThreshold), ref messages);
            AddIfError(nameof(HighMemoryUseThreshold), ref messages);
            errorMessage = messages.ToString();

            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Appends the property's error message, when it has one, as a line of the combined message.
        /// </summary>
        private void AddIfError(string propertyName, ref System.Text.StringBuilder messages)
        {
            string message;
            if (!ValidateProperty(propertyName, out message))
            {
                messages.AppendLine(message);
            }
        }

        #endregion

        #region Private command methods.

        private void DoCancelCommand(object parameter)
        {
            // Cancel discards unapplied edits by reloading every value from the model.
            RefreshFromModel();
        }

        private void DoApplyCommand(object parameter)
        {
            // Passes true explicitly. UpdateModel ignores the argument.
            UpdateModel(true);
        }

        #endregion

        #region Private validation methods.


        /// <summary>   
        /// Validate the GarbageCollectionFrequency.   
        /// </summary>   
        /// <returns>Empty if valid.  Error message if not.</returns>   
        private string ValidateGarbageCollectionFrequency()
        {
            // Zero passes the check, which matches the documented rule that the frequency must be
            // zero or a positive number.
            return GarbageCollectionFrequency >= 0 ? null : "Frequency must be zero or larger.";
        }

        /// <summary> 
        /// Validate the LowMemoryUseThreshold against the HighMemoryUseThreshold
        /// </summary> 
        /// <returns>Empty if valid.  Error message if not.</returns> 
        private string ValidateMemory()
        {
            if (LowMemoryUseThreshold < 0)
            {
                return "Threshold must be at zero or larger.";
            }

            // An equal low and high threshold is accepted.
            return LowMemoryUseThreshold <= HighMemoryUseThreshold
                ? null
                : string.Format("Threshold must be less than or equal to the Upper threshold {0}",
                    HighMemoryUseThreshold);
        }

        /// <summary> 
        /// Validate the HighMemoryUseThreshold
        /// </summary> 
        /// <returns>Empty if valid.  Error message if not.</returns> 
        private string ValidateThresholdHigh()
        {
            if (HighMemoryUseThreshold > 100)
            {
                return "Threshold must be at 100 or smaller.";
            }

            // The setters already keep High at or above Low. This check is the one ValidateAll and
            // ApplyCommand depend on.
            return HighMemoryUseThreshold >= LowMemoryUseThreshold
                ? null
                : string.Format("Threshold must be larger than or equal to the Lower threshold {0}",
                    LowMemoryUseThreshold);
        }
        #endregion
    }

    internal class PinOperationViewModel : ViewModelBaseNode
    {
        private IPinOperation _pinOperation;

        public PinOperationViewModel(IPinOperation model)
            : base()
        {
            SetModel(model);
        }

        public override void SetModel(object model)
        {
            // The direct cast throws InvalidCastException for any model that is not an
            // IPinOperation, and the constructor passes its argument through this method
            // unchanged.
            _pinOperation = (IPinOperation) model;
            // The same object is exposed as Subject for the node base class.
            Subject = _pinOperation;
        }
    }
}
