/*
 * View model for an editor of garbage-collection settings held in a TaskSettings model.
 * RefreshFromModel copies the model's values into bindable properties and picks one of the modes
 * Automatic, Manual or Dynamic. The property setters keep mode, frequency, option visibility and
 * the two memory thresholds consistent with each other while the user edits. ApplyCommand writes
 * the values back through UpdateModel, and CancelCommand discards edits by reloading from the
 * model.
 */
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using System;
using System.Linq;
using System.Windows.Input;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    class GcSettingsViewModel : ViewModelBase<TaskSettings>
    {
        private RelayCommand applyCommand;
        private RelayCommand cancelCommand;

        private bool enableDynamicGarbageCollection;
        private bool gcBackground;
        private int garbageCollectionFrequency;
        private string[] gcModes;
        private byte highMemoryUseThreshold;
        private byte lowMemoryUseThreshold;
        private string selectedGcMode;
        private bool showGcOptions;

        public GcSettingsViewModel()
        {
            // Only in the designer does the view model create its own blank model, so bindings
            // have something to read; at run time no model is set here.
            if (WpfApplication.IsInDesignMode())
            {
                this.SetModel(new TaskSettings());
            }
        }

        #region Properties

        public ICommand ApplyCommand
        {
            get
            {
                if (this.applyCommand == null)
                {
                    // Created once and reused; the command can run only while no validated
                    // property reports an error, and it calls UpdateModel with updateOrCreate left
                    // true.
                    applyCommand = new RelayCommand((a) => this.UpdateModel(), (a) => !this.HasError);
                }
                return applyCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    // Cancelling simply reloads every property from the model, which overwrites
                    // any unapplied edits.
                    cancelCommand = new RelayCommand((a) => this.RefreshFromModel());
                }
                return cancelCommand;
            }
        }

        public bool EnableDynamicGarbageCollection
        {
            get { return this.enableDynamicGarbageCollection; }
            set
            {
                if (SetBackingField(ref this.enableDynamicGarbageCollection, value, "EnableDynamicGarbageCollection"))
                {
                    // A change here also raises a notification for "FormatExpression", so anything
                    // bound to that name is refreshed.
                    this.OnPropertyChanged("FormatExpression");
                }
            }
        }

        public int GarbageCollectionFrequency
        {
            get { return garbageCollectionFrequency; }
            set
            {
                if (SetBackingField(ref garbageCollectionFrequency, value, "GarbageCollectionFrequency"))
                {
                    // A frequency of zero means manual collection, so the mode follows it;
                    // RefreshFromModel uses the same rule, choosing Automatic only when the
                    // frequency is above zero.
                    if (value == 0)
                    {
                        this.SelectedGcMode = Resources.GcModeManual;
                    }
                }
            }
        }

        public bool GcBackground
        {
            get { return gcBackground; }
            set
            {
                if (SetBackingField(ref gcBackground, value, "GcBackground"))
                {
                    this.OnPropertyChanged("FormatExpression");
                }
            }
        }

        public string[] GcModes
        {
            get { return gcModes; }
            set { SetBackingField(ref this.gcModes, value, "GcModes"); }
        }

        public byte HighMemoryUseThreshold
        {
            get { return highMemoryUseThreshold; }
            set
            {
                // The value is clamped to 0..100, so 150 is stored as 100.
                byte temphighMemoryUseThreshold = Math.Max((byte)0, Math.Min((byte)100, value));
                if (highMemoryUseThreshold != temphighMemoryUseThreshold)
                {
                    // Keeps low at or below high: with low 60 and high 80, setting high to 50
                    // first lowers low to 50, then stores 50 as high.
                    if (lowMemoryUseThreshold > temphighMemoryUseThreshold)
                    {
                        this.LowMemoryUseThreshold = temphighMemoryUseThreshold;
                    }
                    highMemoryUseThreshold = temphighMemoryUseThreshold;
                    this.OnPropertyChanged("HighMemoryUseThreshold");
                    this.OnPropertyChanged("HighMemoryUseThresholdInMegabytes");
                    this.OnPropertyChanged("FormatExpression");
                }
            }
        }

        public UInt32 HighMemoryUseThresholdInMegabytes
        {
            // The result is the physical memory size times a fixed factor times the percentage,
            // truncated to UInt32. It is only refreshed in bindings because the
            // HighMemoryUseThreshold setter raises its notification.
            get { return (UInt32)(MemoryMonitor.PhysicalMemorySize * 9.5367431640625e-09 * this.HighMemoryUseThreshold); }
        }

        public byte LowMemoryUseThreshold
        {
            get { return lowMemoryUseThreshold; }
            set
            {
                // The value is clamped to 0..100, as for the high threshold.
                byte templowMemoryUseThreshold = Math.Max((byte)0, Math.Min((byte)100, value));
                if (lowMemoryUseThreshold != templowMemoryUseThreshold)
                {
                    // Pushes high up instead of rejecting the value: with low 30 and high 40,
                    // setting low to 70 first raises high to 70, and since the old low is below 70
                    // that call does not recurse back here.
                    if (templowMemoryUseThreshold > highMemoryUseThreshold)
                    {
                        this.HighMemoryUseThreshold = templowMemoryUseThreshold;
                    }
                    lowMemoryUseThreshold = templowMemoryUseThreshold;
                    this.OnPropertyChanged("LowMemoryUseThreshold");
                    this.OnPropertyChanged("LowMemoryUseThresholdInMegabytes");
                    this.OnPropertyChanged("FormatExpression");
                }
            }
        }

        public UInt32 LowMemoryUseThresholdInMegabytes
        {
            get { return (UInt32)(MemoryMonitor.PhysicalMemorySize * 9.5367431640625e-09 * this.LowMemoryUseThreshold); }
        }

        public string SelectedGcMode
        {
            get { return selectedGcMode; }
            set
            {
                if (SetBackingField(ref this.selectedGcMode, value, "SelectedGcMode"))
                {
                    // These branches run only when SetBackingField reports a change. Dynamic mode
                    // hides the extra options, and Automatic shows them.
                    if (value == Resources.GcModeDynamic)
                    {
                        this.EnableDynamicGarbageCollection = true;
                        ShowGcOptions = false;
                    }
                    else if (value == Resources.GcModeAutomatic)
                    {
                        this.EnableDynamicGarbageCollection = false;
                        this.ShowGcOptions = true;
                        // An Automatic mode with frequency zero would be read back as Manual, so a
                        // default of 5 is supplied.
                        if (this.GarbageCollectionFrequency == 0)
                        {
                            this.GarbageCollectionFrequency = 5;
                        }
                    }
                    else
                    {
                        // Any value other than Dynamic or Automatic is treated as Manual and
                        // forces the frequency to zero.
                        ShowGcOptions = false;
                        this.EnableDynamicGarbageCollection = false;
                        this.GarbageCollectionFrequency = 0;
                    }
                }
            }
        }

        public bool ShowGcOptions
        {
            get { return this.showGcOptions; }
            set { SetBackingField(ref this.showGcOptions, value, "ShowGcOptions"); }
        }

        #endregion

        #region Methods

        public override void RefreshFromModel()
        {
            // Frequency is assigned before the mode is chosen; a zero frequency may already switch
            // the mode to Manual in its setter, and the branches below then set the final mode.
            this.GcBackground = this.Model.BackgroundGarbageCollection;
            this.GarbageCollectionFrequency = this.Model.GarbageCollectionFrequency;
            this.EnableDynamicGarbageCollection = this.Model.EnableDynamicGarbageCollection;
            // Low is set before high. If the model holds low 70 and high 50, the later high
            // assignment drags low down to 50, so the stored pair always satisfies low <= high.
            this.LowMemoryUseThreshold = this.Model.LowMemoryUseThreshold;
            this.HighMemoryUseThreshold = this.Model.HighMemoryUseThreshold;
            if (EnableDynamicGarbageCollection)
            {
                // Dynamic appears in the mode list only when the model already has dynamic
                // collection enabled.
                this.GcModes = new string[] { Resources.GcModeAutomatic, Resources.GcModeManual, Resources.GcModeDynamic };
                this.SelectedGcMode = Resources.GcModeDynamic;
            }
            else if (GarbageCollectionFrequency > 0)
            {
                this.GcModes = new string[] { Resources.GcModeAutomatic, Resources.GcModeManual };
                this.SelectedGcMode = Resources.GcModeAutomatic;
            }
            else
            {
                this.GcModes = new string[] { Resources.GcModeAutomatic, Resources.GcModeManual };
                this.SelectedGcMode = Resources.GcModeManual;
            }
        }

        public override TaskSettings UpdateModel(bool updateOrCreate = true)
        {
            if (this.Model != null)
            {
                // All five values are copied before UpdateGcManagerValues is called, so it sees
                // the complete new settings.
                this.Model.BackgroundGarbageCollection = GcBackground;
                this.Model.GarbageCollectionFrequency = GarbageCollectionFrequency;
                this.Model.EnableDynamicGarbageCollection = EnableDynamicGarbageCollection;
                this.Model.LowMemoryUseThreshold = LowMemoryUseThreshold;
                this.Model.HighMemoryUseThreshold = HighMemoryUseThreshold;

                this.Model.UpdateGcManagerValues();
            }
            else if (!updateOrCreate)
            {
                throw new NullReferenceException(Resources.TaskSettingsModelIsNull);
            }

            return this.Model;
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // Only frequency and the two thresholds are checked; any other property name is always
            // valid.
            switch (propertyName)
            {
                case "GarbageCollectionFrequency":
                    errorMessage = ValidateGarbageCollectionFrequency();
                    break;
                case "LowMemoryUseThreshold":
                    errorMessage = ValidateLowMemoryUseThreshold();
                    break;
                case "HighMemoryUseThreshold":
                    errorMessage = ValidateHighMemoryUseThreshold();
                    break;
                default:
                    errorMessage = null;
                    break;
            }

            // A null or empty message counts as valid.
            return String.IsNullOrEmpty(errorMessage);
        }

        private string ValidateGarbageCollectionFrequency()
        {
            // The setter does not reject negative frequencies, so this check is what makes such a
            // value an error and disables ApplyCommand.
            if (this.GarbageCollectionFrequency < 0)
            {
                return Resources.MustBeGreaterOrEqualTo0;
            }
            else
            {
                return null;
            }
        }

        private string ValidateHighMemoryUseThreshold()
        {
            if (this.HighMemoryUseThreshold > 100)
            {
                return Resources.MustBeLessThan100;
            }
            else if (this.HighMemoryUseThreshold < this.LowMemoryUseThreshold)
            {
                return String.Format(Resources.MustBeGreaterThanOrEqualTo0, LowMemoryUseThreshold);
            }
            else
            {
                return null;
            }
        }

        private string ValidateLowMemoryUseThreshold()
        {
            // This is the mirror of the high-threshold check, and it reports the current high
            // value in its message.
            if (this.LowMemoryUseThreshold > this.HighMemoryUseThreshold)
            {
                return String.Format(Resources.MustBeLessThanOrEqualTo0, HighMemoryUseThreshold);
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
