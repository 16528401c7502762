/*
 * Edits a task's garbage-collection settings: the enable flag, the collection frequency, and low
 * and high memory thresholds as percentages of physical memory. RefreshFromModel copies the
 * TaskSettings values into private fields. The bound properties change only those fields.
 * ApplyCommand writes them back through UpdateModel, and CancelCommand reloads them. The threshold
 * setters clamp to 100 and keep low no greater than high by moving the other threshold when
 * needed. The megabyte views are derived from MemoryMonitor.PhysicalMemorySize.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels {
    using System;
    using System.Composition;
    using System.Text;
    using System.Windows.Input;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.UI.Utils;
    
    
    [Export(typeof(TaskSettingsViewModel))]
    public class TaskSettingsViewModel : ViewModelBase<TaskSettings>, IApplyCancelCommands {
        
        private RelayCommand _applyCommand;
        
        private RelayCommand _cancelCommand;
        
        private bool _enableDynamicGarbageCollection;
        
        private int _garbageCollectionFrequency;
        
        private byte _highMemoryUseThreshold;
        
        private byte _lowMemoryUseThreshold;
        
        public ICommand ApplyCommand {
            get {
                // The command is built on first access and cached. It can execute only while
                // HasError is false, so Apply is disabled while validation errors remain.
                return this._applyCommand = (this._applyCommand ?? new RelayCommand(a => this.UpdateModel(), a => !this.HasError));
            }
        }
        
        public ICommand CancelCommand {
            get {
                // Cancel discards unapplied edits by overwriting every field with the model's
                // current values.
                return this._cancelCommand = (this._cancelCommand ?? new RelayCommand(a => this.RefreshFromModel()));
            }
        }
        
        public bool EnableDynamicGarbageCollection {
            get {
                return this._enableDynamicGarbageCollection;
            }
            set {
                this._enableDynamicGarbageCollection = value;
                OnPropertyChanged("EnableDynamicGarbageCollection");
                OnPropertyChanged("GarbageCollectionFrequencyInMilliseconds");
            }
        }
        
        public int GarbageCollectionFrequency {
            get {
                return this._garbageCollectionFrequency;
            }
            set {
                this._garbageCollectionFrequency = value;
                OnPropertyChanged("GarbageCollectionFrequency");
                OnPropertyChanged("GarbageCollectionFrequencyInMilliseconds");
            }
        }
        
        public byte HighMemoryUseThreshold {
            get {
                return this._highMemoryUseThreshold;
            }
            set {
                // Values above 100 are cut to 100, so setting 150 stores 100.
                byte newValue = Math.Max(((byte)(0)), Math.Min(((byte)(100)), value));
                if ((this._highMemoryUseThreshold == newValue)) {
                    return;
                }
                // Lowering high below low drags low down with it. With low 60 and high 80, setting
                // high to 40 first sets low to 40. The low setter does not push back, because 40
                // is not above the still-stored 80.
                if ((newValue < this.LowMemoryUseThreshold)) {
                    this.LowMemoryUseThreshold = newValue;
                }
                this._highMemoryUseThreshold = newValue;
                OnPropertyChanged("HighMemoryUseThreshold");
                OnPropertyChanged("HighMemoryUseThresholdInMegabytes");
                OnPropertyChanged("GarbageCollectionFrequencyInMilliseconds");
            }
        }
        
        public uint HighMemoryUseThresholdInMegabytes {
            get {
                // Converts the percentage to mebibytes. The double divisor makes the division
                // floating point, and the cast truncates. For example, 16 GiB of physical memory
                // (17179869184 bytes) at 75 gives 17179869184*75/(1048576*100) = 12288.
                return ((uint)((MemoryMonitor.PhysicalMemorySize * this._highMemoryUseThreshold) / (((double)(1048576)) * 100)));
            }
        }
        
        public byte LowMemoryUseThreshold {
            get {
                return this._lowMemoryUseThreshold;
            }
            set {
                byte newValue = Math.Max(((byte)(0)), Math.Min(((byte)(100)), value));
                if ((this._lowMemoryUseThreshold == newValue)) {
                    return;
                }
                // Raising low above high pushes high up to the same value, so the pair stays
                // ordered after every set.
                if ((newValue > this.HighMemoryUseThreshold)) {
                    this.HighMemoryUseThreshold = newValue;
                }
                this._lowMemoryUseThreshold = newValue;
                OnPropertyChanged("LowMemoryUseThreshold");
                OnPropertyChanged("LowMemoryUseThresholdInMegabytes");
                OnPropertyChanged("GarbageCollectionFrequencyInMilliseconds");
            }
        }
        
        public uint LowMemoryUseThresholdInMegabytes {
            get {
                return ((uint)((MemoryMonitor.PhysicalMemorySize * this._lowMemoryUseThreshold) / (((double)(1048576)) * 100)));
            }
        }
        
        /// <summary>
        /// Low is assigned before high, and the setters' coupling settles the final pair. For
        /// example, with current 20/30 and model 50/80, setting low to 50 pushes high to 50, and
        /// then high becomes 80. Each setter also raises change notifications, so bound views
        /// refresh.
        /// </summary>
        public override void RefreshFromModel() {
            this.GarbageCollectionFrequency = base.Model.GarbageCollectionFrequency;
            this.EnableDynamicGarbageCollection = base.Model.EnableDynamicGarbageCollection;
            this.LowMemoryUseThreshold = base.Model.LowMemoryUseThreshold;
            this.HighMemoryUseThreshold = base.Model.HighMemoryUseThreshold;
        }
        
        public override TaskSettings UpdateModel(bool updateOrCreate = true) {
            if ((base.Model == null)) {
                if ((updateOrCreate == false)) {
                    throw new System.NullReferenceException("Model cannot be null");
                }
                throw new System.NotImplementedException();
            }
            // Only an existing model is updated. The method returns that same instance.
            base.Model.GarbageCollectionFrequency = this.GarbageCollectionFrequency;
            base.Model.EnableDynamicGarbageCollection = this.EnableDynamicGarbageCollection;
            base.Model.LowMemoryUseThreshold = this.LowMemoryUseThreshold;
            base.Model.HighMemoryUseThreshold = this.HighMemoryUseThreshold;
            // This runs after all four values are assigned, so the settings object applies them
            // together rather than one at a time.
            base.Model.UpdateGcManagerValues();
            return base.Model;
        }
        
        /// <summary>
        /// Validates the three editable properties and joins any messages, one per line. The result
        /// is valid only when the combined text is empty.
        /// </summary>
        protected override bool ValidateAll(out string errorMessage) {
            System.Text.StringBuilder errors = default(System.Text.StringBuilder);
            errors = new System.Text.StringBuilder();
            this.AddIfError("GarbageCollectionFrequency", ref errors);
            this.AddIfError("LowMemoryUseThreshold", ref errors);
            this.AddIfError("HighMemoryUseThreshold", ref errors);
            errorMessage = errors.ToString();
            return string.IsNullOrEmpty(errorMessage);
        }
        
        /// <summary>
        /// The builder is appended in place. The ref lets the helper share the caller's single
        /// builder.
        /// </summary>
        private void AddIfError(string propertyName, ref System.Text.StringBuilder errors) {
            string message;
            if (!this.ValidateProperty(propertyName, out message))
                errors.AppendLine(message);
        }
        
        /// <summary>
        /// Property names other than the three checked ones yield a null message and count as
        /// valid.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string errorMessage) {
            if ((propertyName == "GarbageCollectionFrequency")) {
                errorMessage = this.ValidateFrequency();
            }
            else {
                if ((propertyName == "LowMemoryUseThreshold")) {
                    errorMessage = this.ValidateLowThreshold();
                }
                else {
                    if ((propertyName == "HighMemoryUseThreshold")) {
                        errorMessage = this.ValidateHighThreshold();
                    }
                    else {
                        errorMessage = null;
                    }
                }
            }
            return string.IsNullOrEmpty(errorMessage);
        }
        
        private string ValidateFrequency() {
            // The frequency is an int with no clamping in its setter, so a negative value can
            // reach this check.
            if ((this._garbageCollectionFrequency < 0)) {
                return Properties.Resources.MustBeGreaterOrEqualTo0;
            }
            return null;
        }
        
        private string ValidateLowThreshold() {
            if ((this._lowMemoryUseThreshold < 0)) {
                return Properties.Resources.MustBeGreaterOrEqualTo0;
            }
            // The cross-check reports the current high value in the message, giving the user the
            // upper bound for low.
            if ((this._lowMemoryUseThreshold > this._highMemoryUseThreshold)) {
                return string.Format(Properties.Resources.MustBeLessThanOrEqualTo0, this._highMemoryUseThreshold);
            }
            return null;
        }
        
        private string ValidateHighThreshold() {
            if ((this._highMemoryUseThreshold > 100)) {
                return Properties.Resources.MustBeLessThan100;
            }
            // The current low value is formatted into the message as the lower bound for high.
            if ((this._highMemoryUseThreshold < this._lowMemoryUseThreshold)) {
                return string.Format(Properties.Resources.MustBeGreaterThanOrEqualTo0, this._lowMemoryUseThreshold);
            }
            return null;
        }
    }
}
