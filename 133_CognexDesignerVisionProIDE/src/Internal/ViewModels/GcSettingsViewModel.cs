/*
 * Edits the garbage collection settings held in a TaskSettings model. RefreshFromModel copies the
 * model's values into bindable properties, and the user edits them. Apply writes them back through
 * UpdateModel, which also calls UpdateGcManagerValues, while Cancel reloads from the model. The
 * SelectedGcMode setter drives the other fields: Dynamic turns on dynamic collection, Automatic
 * needs a non-zero frequency, and anything else forces frequency 0. The two threshold setters push
 * each other so that low never exceeds high, and a model must be present before Apply or Cancel
 * run.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels;

using System;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Sequences.Internal;
using IDE.Properties;

internal class GcSettingsViewModel : ViewModelBase<TaskSettings>
{
    /// <summary>
    /// In design mode no model is supplied, so an empty TaskSettings is set to give the bindings
    /// something to read.
    /// </summary>
    public GcSettingsViewModel()
    {
        // Make the xaml designer function
        if (WpfApplication.IsInDesignMode())
            SetModel(new TaskSettings());
    }

    /// <summary>
    /// Created once and cached in _applyCommand; it is disabled while HasError is true, so values
    /// that fail ValidateProperty cannot reach the model.
    /// </summary>
    public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(
            execute: a => UpdateModel(),
            canExecute: a => !HasError));

    /// <summary>
    /// Always enabled; it discards edits by re-reading every property from Model.
    /// </summary>
    public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(
            execute: a => RefreshFromModel()));

    public bool EnableDynamicGarbageCollection
    {
        get => _enableDynamicGarbageCollection;
        set
        {
            // Frequency change is also raised so anything bound to it re-reads when the dynamic
            // flag flips.
            if (!SetBackingField(ref _enableDynamicGarbageCollection, value, nameof(EnableDynamicGarbageCollection))) return;
            OnPropertyChanged(nameof(GarbageCollectionFrequency));
        }
    }

    public int GarbageCollectionFrequency
    {
        get => _gcFrequency;
        set
        {
            // Only an actual change to 0 switches the mode to Manual; Manual's branch then sets
            // frequency to 0, which it already is.
            if (!SetBackingField(ref _gcFrequency, value, nameof(GarbageCollectionFrequency)) || value != 0) return;
            SelectedGcMode = Resources.GcModeManual;
        }
    }

    public bool GcBackground
    {
        get => _gcBackground;
        set
        {
            if (!SetBackingField(ref _gcBackground, value, nameof(GcBackground))) return;
            OnPropertyChanged(nameof(GarbageCollectionFrequency));
        }
    }

    public string[] GcModes
    {
        get => _gcModes;
        set => SetBackingField(ref _gcModes, value, nameof(GcModes));
    }

    public byte HighMemoryUseThreshold
    {
        get => _highMemoryUseThreshold;
        set
        {
            // Clamps to 0..100, e.g. 150 becomes 100; the lower bound cannot bite for a byte.
            var newValue = Math.Max((byte)0, Math.Min((byte)100, value));

            if (_highMemoryUseThreshold == newValue)
                return;

            // Lowering high below low drags low down with it, e.g. high set to 30 while low is 50
            // makes low 30. The low setter runs while the field still holds the old high, so it
            // does not call back into this setter.
            if (newValue < LowMemoryUseThreshold)
            {
                LowMemoryUseThreshold = newValue;
            }

            _highMemoryUseThreshold = newValue;

            OnPropertyChanged(nameof(HighMemoryUseThreshold));
            OnPropertyChanged(nameof(HighMemoryUseThresholdInMegabytes));
            OnPropertyChanged(nameof(GarbageCollectionFrequency));
        }
    }

    public uint HighMemoryUseThresholdInMegabytes
    {
        // Converts the percentage into megabytes of physical memory: bytes times percent divided
        // by 100 and 1024². For example, 16 GiB (17179869184 bytes) at 50 gives 8192.
        get => (uint)(1.0 / (1024 * 1024 * 100) * MemoryMonitor.PhysicalMemorySize * _highMemoryUseThreshold);
    }

    public byte LowMemoryUseThreshold
    {
        get => _lowMemoryUseThreshold;
        set
        {
            var newValue = Math.Max((byte)0, Math.Min((byte)100, value));

            if (_lowMemoryUseThreshold == newValue)
                return;

            // Mirror of the high setter: raising low above high lifts high to the same value.
            if (newValue > HighMemoryUseThreshold)
            {
                HighMemoryUseThreshold = newValue;
            }

            _lowMemoryUseThreshold = newValue;

            OnPropertyChanged(nameof(LowMemoryUseThreshold));
            OnPropertyChanged(nameof(LowMemoryUseThresholdInMegabytes));
            OnPropertyChanged(nameof(GarbageCollectionFrequency));
        }
    }

    public uint LowMemoryUseThresholdInMegabytes
    {
        get => (uint)(1.0 / (1024 * 1024 * 100) * MemoryMonitor.PhysicalMemorySize * _lowMemoryUseThreshold);
    }

    public string SelectedGcMode
    {
       get => _selectedGcMode;
       set
        {
            if (!SetBackingField(ref _selectedGcMode, value, nameof(SelectedGcMode))) return;

            // Dynamic mode hides the frequency options because the frequency is not used in that
            // mode.
            if (value == Resources.GcModeDynamic)
            {
                EnableDynamicGarbageCollection = true;
                ShowGcOptions = false;

                return;
            }

            if (value == Resources.GcModeAutomatic)
            {
                EnableDynamicGarbageCollection = false;
                ShowGcOptions = true;

                // Reset to 5 if no frequency is set
                if (GarbageCollectionFrequency == 0)
                {
                    GarbageCollectionFrequency = 5;
                }

                return;
            }

            // Any other value, Manual included, disables both dynamic and periodic collection.
            ShowGcOptions = false;
            EnableDynamicGarbageCollection = false;
            GarbageCollectionFrequency = 0;
        }
    }

    public bool ShowGcOptions
    {
        get => _showGcOptions;
        set => SetBackingField(ref _showGcOptions, value, nameof(ShowGcOptions));
    }

    /// <summary>
    /// Frequency and the dynamic flag are loaded before the mode is chosen because the mode is
    /// derived from them. Low is set before high, so a model low above the current high first
    /// raises high, and high is then set to its own value.
    /// </summary>
    public override void RefreshFromModel()
    {       
        GcBackground = Model.BackgroundGarbageCollection;
        GarbageCollectionFrequency = Model.GarbageCollectionFrequency;
        EnableDynamicGarbageCollection = Model.EnableDynamicGarbageCollection;
        LowMemoryUseThreshold = Model.LowMemoryUseThreshold;
        HighMemoryUseThreshold = Model.HighMemoryUseThreshold;

        // Dynamic is offered in the list only when the model already has it enabled.
        if (EnableDynamicGarbageCollection)
        {
            GcModes = new[] { Resources.GcModeAutomatic, Resources.GcModeManual, Resources.GcModeDynamic };
            SelectedGcMode = Resources.GcModeDynamic;
        }
        else if (GarbageCollectionFrequency > 0)
        {
            GcModes = new[] { Resources.GcModeAutomatic, Resources.GcModeManual };
            SelectedGcMode = Resources.GcModeAutomatic;
        }
        else
        {
            GcModes = new[] { Resources.GcModeAutomatic, Resources.GcModeManual };
            SelectedGcMode = Resources.GcModeManual;
        }
    }

    /// <summary>
    /// Copies the five edited values onto Model and then lets the model push them on through
    /// UpdateGcManagerValues. It throws if no model has been set.
    /// </summary>
    public override TaskSettings UpdateModel(bool updateOrCreate = true)
    {
        if (Model == null)
        {
            throw new NullReferenceException($"{nameof(Model)} is null.");
        }

        Model.BackgroundGarbageCollection = GcBackground;
        Model.GarbageCollectionFrequency = GarbageCollectionFrequency;
        Model.EnableDynamicGarbageCollection = EnableDynamicGarbageCollection;
        Model.LowMemoryUseThreshold = LowMemoryUseThreshold;
        Model.HighMemoryUseThreshold = HighMemoryUseThreshold;

        Model.UpdateGcManagerValues();

        return Model;
    }

    /// <summary>
    /// A null or empty message means the property is valid; properties not listed here always pass.
    /// </summary>
    protected override bool ValidateProperty(string propertyName, out string errorMessage)
    {
        switch (propertyName)
        {
            case nameof(GarbageCollectionFrequency):
                errorMessage = ValidateForGarbageCollectionFrequency();
                break;
            case nameof(HighMemoryUseThreshold):
                errorMessage = ValidateForHighMemoryUseThreshold();
                break;
            case nameof(LowMemoryUseThreshold):
                errorMessage = ValidateForLowMemoryUseThreshold();
                break;
            default:
                errorMessage = null;
                break;
        }

        return String.IsNullOrEmpty(errorMessage);
    }

    private string ValidateForGarbageCollectionFrequency()
    {
        if (GarbageCollectionFrequency < 0)
            return Resources.MustBeGreaterOrEqualTo0;

        return null;
    }

    private string ValidateForHighMemoryUseThreshold()
    {
        if (HighMemoryUseThreshold > 100)
            return Resources.MustBeLessThan100;

        if (HighMemoryUseThreshold < LowMemoryUseThreshold)
            return string.Format(Resources.MustBeGreaterThanOrEqualTo0, LowMemoryUseThreshold);

        return null;
    }

    private string ValidateForLowMemoryUseThreshold()
    {
        if (LowMemoryUseThreshold > HighMemoryUseThreshold)
            return string.Format(Resources.MustBeLessThanOrEqualTo0, HighMemoryUseThreshold);

        return null;
    }

    private RelayCommand _applyCommand;
    private RelayCommand _cancelCommand;
    private bool _enableDynamicGarbageCollection;
    private bool _gcBackground;
    private int _gcFrequency;
    private string[] _gcModes;
    private byte _highMemoryUseThreshold;
    private byte _lowMemoryUseThreshold;
    private string _selectedGcMode;
    private bool _showGcOptions;
}
