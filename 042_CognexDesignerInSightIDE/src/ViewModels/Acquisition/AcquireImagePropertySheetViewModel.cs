using Cognex.InSight;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Remoting.Serialization;
using Cognex.InSight.Services;
using System;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition    // This file is in the Cognex.Designer.InSight.IDE.ViewModels.Acquisition namespace
{
    /// <summary>
    /// This is the property sheet for acquisition settings. It edits through a mocked copy of the
    /// function, shows only the image while the sheet is open, and restores the previous display
    /// settings when it completes.
    /// </summary>
    public class AcquireImagePropertySheetViewModel : PropertySheetViewModel      // This class is defined as a public class name AcquireImagePropertySheetViewModel that inherits from PropertySheetViewModel
    {
        private readonly PropertySheetConfiguration _originalConfiguration;     // This field is defined as a private field named _originalConfiguration of type PropertySheetConfiguration
        private readonly IDisplayGraphicsProvider _displayGraphicsProvider;     // This field is defined as a private field named _displayGraphicsProvider of type IDisplayGraphicsProvider
        private readonly IAcqSystemService _acqPropertyService;                 // This field is defined as a private field named _acqPropertyService of type IAcqSystemService
        private readonly InSightToolBlock _sheetBlock;                          // This field is defined as a private field named _sheetBlock of type InSightToolBlock
        private DisplaySettings _preferDisplayMode;                             // This field is defined as a private field named _preferDisplayMode of type DisplaySettings
        private DisplaySettings _savedDisplaySettings;                          // This field is defined as a private field named _savedDisplaySettings of type DisplaySettings
        private AcquireImageMockedPropertySheetService _mockedPropertySheetService; // This field is defined as a private field named _mockedPropertySheetService of type AcquireImageMockedPropertySheetService
        private StandardPropertySheetViewModel _standardPropertySheetViewModel; // This field is defined as a private field named _standardPropertySheetViewModel of type StandardPropertySheetViewModel

        public AcquireImagePropertySheetViewModel(PropertySheetConfiguration configuration, IAcqSystemService acqPropertyService,          // This is a constructor for the AcquireImagePropertySheetViewModel class
                                                  IDisplayGraphicsProvider displayGraphicsProvider, InSightToolBlock sheetBlock)
        {
            _originalConfiguration = configuration;                             // This assigns the value of the configuration parameter to the _originalConfiguration field
            _acqPropertyService = acqPropertyService;                           // This assigns the value of the acqPropertyService parameter to the _acqPropertyService field
            _displayGraphicsProvider = displayGraphicsProvider;                 // This assigns the value of the displayGraphicsProvider parameter to the _displayGraphicsProvider field
            _sheetBlock = sheetBlock;                                           // This assigns the value of the sheetBlock parameter to the _sheetBlock field
        }

        /// <summary>
        /// This reads straight through to the sheet block's spreadsheet every time, so it always
        /// reflects the current value.
        /// </summary>
        public bool IsGigE                                                      // This is a public property named IsGigE of type bool
        {
            get
            {
                return _sheetBlock.Spreadsheet.IsGigE;                          // This returns the value of the IsGigE property of the Spreadsheet object in the _sheetBlock field
            }
        }

        public override string Name                                             // This is a public property named Name of type string that overrides the Name property of the base class
        {
            get
            {
                return Language.Strings.PropertyTabMainProperties;              // This returns the value of the Language.Strings.PropertyTabMainProperties property
            }
        }

        /// <summary>
        /// This must run before the sheet is used, because StandardPropertySheetViewModel stays
        /// null until it finishes. It also changes the display and the shared configuration as side
        /// effects.
        /// </summary>
        public override async Task InitializeAsync()                            // This is a public method named InitializeAsync that returns a Task and overrides the InitializeAsync method of the base class
        {
            // We need to set up to our service to forward Get/Set Properties
            var propertyService = _originalConfiguration.PropertySheetService; // This assigns the value of the PropertySheetService property of the _originalConfiguration field to the propertyService variable

            // Take the fake function we pass in and make a mocked transport layer that has a modified copy of the fake function.
            var allProperties = await _acqPropertyService.GetAllProperties();   // This assigns the value of the GetAllProperties method of the _acqPropertyService field to the allProperties variable
            // The mocked service wraps the real property service and the configured function,
            // together with every property read from the acquisition service. The sheet therefore
            // edits a copy of the function instead of the live one.
            _mockedPropertySheetService = new AcquireImageMockedPropertySheetService(propertyService,
                   _originalConfiguration.Function, allProperties, _acqPropertyService); // This assigns a new instance of the AcquireImageMockedPropertySheetService class to the _mockedPropertySheetService field

            // The configuration's function and property service are replaced before the standard
            // view model is built. If they were swapped afterwards, that view model would bind to
            // the original function and service.
            _originalConfiguration.Function = _mockedPropertySheetService.FakedFunction; // This assigns the value of the FakedFunction property of the _mockedPropertySheetService field to the Function property of the _originalConfiguration field
            _originalConfiguration.PropertySheetService = _mockedPropertySheetService; // This assigns the value of the _mockedPropertySheetService field to the PropertySheetService property of the _originalConfiguration field

            // Make the standard view model like usual but using the fakedproptransport
            StandardPropertySheetViewModel = new StandardPropertySheetViewModel(_originalConfiguration, new AcquisitionArgumentViewModelFactory()); // This assigns a new instance of the StandardPropertySheetViewModel class to the StandardPropertySheetViewModel property
            // The mocked service gets a back-reference to the standard view model. This can only
            // happen here, after that view model has been created.
            _mockedPropertySheetService.StdViewModel = StandardPropertySheetViewModel; // This assigns the value of the StandardPropertySheetViewModel property to the StdViewModel property of the _mockedPropertySheetService field

            // The display settings in effect when the sheet opens are kept here and put back in
            // OnCompleted. This line must run before the image-only settings below replace them,
            // or the wrong settings would be restored.
            _savedDisplaySettings = _displayGraphicsProvider.DisplaySettings;   // This assigns the value of the DisplaySettings property of the _displayGraphicsProvider field to the _savedDisplaySettings field

            // Show only images for the acquisition display.
            _displayGraphicsProvider.DisplaySettings = new DisplaySettings      // This creates a new instance of the DisplaySettings class with the ShowGrid, ShowImage, and ShowGraphics properties set to false, true, and false respectively
            {
                ShowGrid = false,
                ShowImage = true,
                ShowGraphics = false
            };
        }

        /// <summary>
        /// This will force the spreadsheet to show or not.
        /// </summary>
        public void ForceSpreadsheetVisible(bool visible)                       // This is a public method named ForceSpreadsheetVisible that takes a bool parameter named visible
        {
            if (visible)                                                        // This checks if the visible parameter is true
            {
                // The current display settings are remembered so that hiding the spreadsheet later
                // returns to exactly these settings. A copy is then changed, so the remembered
                // object itself is left untouched.
                _preferDisplayMode = _displayGraphicsProvider.DisplaySettings;  // This assigns the value of the DisplaySettings property of the _displayGraphicsProvider field to the _preferDisplayMode field
                var localDisplayMode = new DisplaySettings(_preferDisplayMode); // This creates a new instance of the DisplaySettings class with the _preferDisplayMode field as an argument
                localDisplayMode.ShowGrid = true;                               // This sets the ShowGrid property of the localDisplayMode object to true
                _displayGraphicsProvider.DisplaySettings = localDisplayMode;    // This assigns the value of the localDisplayMode variable to the DisplaySettings property of the _displayGraphicsProvider field
            }
            else                                                                // This is the else clause of the if statement
            {
                // This restores whatever was remembered at the last show. If the spreadsheet is
                // hidden without ever having been shown, this assigns the field's default value,
                // which is null.
                _displayGraphicsProvider.DisplaySettings = _preferDisplayMode;  // This assigns the value of the _preferDisplayMode field to the DisplaySettings property of the _displayGraphicsProvider field
            }
        }

        /// <summary>
        /// The setter is private, so only initialization replaces the standard view model. SetField
        /// raises a change notification so bound views pick up the new value.
        /// </summary>
        public StandardPropertySheetViewModel StandardPropertySheetViewModel    // This is a public property named StandardPropertySheetViewModel of type StandardPropertySheetViewModel
        {
            get
            {
                return _standardPropertySheetViewModel;                         // This returns the value of the _standardPropertySheetViewModel field
            }
            private set
            {
                this.SetField(ref _standardPropertySheetViewModel, value, "StandardPropertySheetViewModel"); // This sets the value of the _standardPropertySheetViewModel field to the value of the value parameter and updates the property in the UI
            }
        }

        /// <summary>
        /// On accept, the steps run in this order: commit the edits, refresh the image input, rerun
        /// acquisition, signal exit, and then let the base class close the sheet.
        /// </summary>
        protected override async Task AcceptChangesAsync()                      // This is a protected method named AcceptChangesAsync that returns a Task and overrides the AcceptChangesAsync method of the base class
        {
            // The standard sheet's accept runs first, so the edited values are committed through
            // the mocked service before the image input is refreshed. Refreshing earlier would
            // pick up the old values.
            await StandardPropertySheetViewModel.Accept.ExecuteAsync(null);     // This calls the ExecuteAsync method of the Accept property of the StandardPropertySheetViewModel property with a null argument
            // The image input is refreshed at the configured location before acquisition is rerun,
            // so the rerun uses the updated input.
            await _sheetBlock.UpdateImageInput(_originalConfiguration.Location); // This calls the UpdateImageInput method of the _sheetBlock field with the Location property of the _originalConfiguration field
            // The true argument is passed on every accept, so each accepted edit reruns
            // acquisition with it.
            await _acqPropertyService.RunSequence(true);                        // This calls the RunSequence method of the _acqPropertyService field and forces a download
            // OnExit runs only after acquisition has been rerun. If any earlier await throws,
            // OnExit and the base accept are skipped.
            this._originalConfiguration.OnExit();                               // This calls the OnExit method of the _originalConfiguration field
            await base.AcceptChangesAsync();                                    // This calls the AcceptChangesAsync method of the base class
        }

        protected override async Task CancelChangesAsync()                      // This is a protected method named CancelChangesAsync that returns a Task and overrides the CancelChangesAsync method of the base class
        {
            // Cancel goes through the standard sheet's cancel so edits held by the mocked service
            // are discarded. Acquisition is not rerun and the image input is not refreshed.
            await StandardPropertySheetViewModel.Cancel.ExecuteAsync(null);     // This calls the ExecuteAsync method of the Cancel property of the StandardPropertySheetViewModel property with a null argument
            // OnExit runs on both accept and cancel, so the configuration sees an exit however the
            // sheet closes.
            this._originalConfiguration.OnExit();                               // This calls the OnExit method of the _originalConfiguration field
            await base.CancelChangesAsync();                                    // This calls the CancelChangesAsync method of the base class
        }

        /// <summary>
        /// OnCompleted runs after both accept and cancel, so the display settings saved during
        /// initialization are always put back. The forced spreadsheet mode does not outlive the
        /// sheet.
        /// </summary>
        protected override void OnCompleted(bool result)                        // This is a protected method named OnCompleted that takes a bool parameter named result and overrides the OnCompleted method of the base class
        {
            // Restore original settings
            _displayGraphicsProvider.DisplaySettings = _savedDisplaySettings;   // This assigns the value of the _savedDisplaySettings field to the DisplaySettings property of the _displayGraphicsProvider field

            // The base class completion runs after the display settings have been restored.
            base.OnCompleted(result);                                           // This calls the OnCompleted method of the base class with the result parameter
        }

        /// <summary>
        /// A factory class for these arg view model (that we lookup by name)
        /// </summary>
        private class AcquisitionArgumentViewModelFactory : IArgumentViewModelFactory // This is a private class named AcquisitionArgumentViewModelFactory that implements the IArgumentViewModelFactory interface
        {
            private readonly IArgumentViewModelFactory _defaultFactory; // This is a private field named _defaultFactory of type IArgumentViewModelFactory

            public AcquisitionArgumentViewModelFactory() // This is a constructor for the AcquisitionArgumentViewModelFactory class
            {
                _defaultFactory = new DefaultArgumentViewModelFactory();        // This creates a new instance of the DefaultArgumentViewModelFactory class and assigns it to the _defaultFactory field
            }

            public PropertySheetArgViewModel Create(PropertySheetArgConfig argConfig) // This is a public method named Create that takes a PropertySheetArgConfig object as a parameter and returns a PropertySheetArgViewModel object
            {
                PropertySheetArgViewModel argViewModel;                         // This declares a variable named argViewModel of type PropertySheetArgViewModel

                // Only summary arguments are candidates for a custom view model. Any non-summary
                // argument goes straight to the default factory, even if its name matches one of
                // the cases below.
                if (!argConfig.IsSummary)                                       // This checks if the IsSummary property of the argConfig object is false
                    return _defaultFactory.Create(argConfig);                   // This calls the Create method with the argConfig object as a parameter and returns the result

                // Look for known functions or function arguments that need a custom viewmodel arg.
                switch (argConfig.Argument.Name)                                // This switch statement checks the Name property of the Argument property of the argConfig object
                {
                    case "Focus.Region":                                        // This case is executed if the Name property of the Argument property of the argConfig object is "Focus.Region"
                        argViewModel = new PropertySheetFocusRegionButtonArgViewModel(argConfig); // This creates a new instance of the PropertySheetFocusRegionButtonArgViewModel class with the argConfig object as a parameter and assigns it to the argViewModel variable
                        break;                                                  // This breaks out of the switch statement
                    case "WhiteBalance.Region":                                 // This case is executed if the Name property of the Argument property of the argConfig object is "WhiteBalance.Region"
                        argViewModel = new PropertySheetWhiteBalanceRegionButtonArgViewModel(argConfig); // This creates a new instance of the PropertySheetWhiteBalanceRegionButtonArgViewModel class with the argConfig object as a parameter and assigns it to the argViewModel variable
                        break;                                                  // This breaks out of the switch statement
                    case "Acquisition.BankEnables":                             // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.BankEnables"
                        argViewModel = new PropertySheetBankEnablesArgViewModel(argConfig); // This creates a new instance of the PropertySheetBankEnablesArgViewModel class with the argConfig object as a parameter and assigns it to the argViewModel variable
                        break;                                                  // This breaks out of the switch statement
                    case "Acquisition.Limits.Time.Exposure.Target":             // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Limits.Time.Exposure.Target"
                    case "Acquisition.Limits.Time.Exposure.Max":                // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Limits.Time.Exposure.Max"
                    case "Acquisition.Limits.Time.Exposure.Min":                // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Limits.Time.Exposure.Min"
                    case "Acquisition.Limits.Time.Blur.Max":                    // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Limits.Time.Blur.Max"
                    case "Acquisition.Limits.Time.Blur.Min":                    // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Limits.Time.Blur.Min"
                    case "Acquisition.Limits.Gain.RealGain.Max":                // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Limits.Gain.RealGain.Max"
                    case "Acquisition.Limits.Gain.RealGain.Min":                // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Limits.Gain.RealGain.Min"
                    case "Acquisition.Exposure.Target":                         // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Exposure.Target"
                    case "Acquisition.Exposure.ExposureTime":                   // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Exposure.ExposureTime"
                    case "Acquisition.Line.DebounceRisingEdge":                 // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Line.DebounceRisingEdge"
                    case "Acquisition.Line.DebounceFallingEdge":                // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Line.DebounceFallingEdge"
                    case "WhiteBalance.BalanceRatio":                           // This case is executed if the Name property of the Argument property of the argConfig object is "WhiteBalance.BalanceRatio"
                        // These names share the integer apply-settings view model. Putting a name
                        // here or in the float or enum group decides which kind of value editor it
                        // gets, so it has to match the argument's value type.
                        argViewModel = new PropertySheetApplyAcquisitionSettingsIntArgViewModel(argConfig); // This creates a new instance of the PropertySheetApplyAcquisitionSettingsIntArgViewModel class with the argConfig object as a parameter and assigns it to the argViewModel variable
                        break;                                                  // This breaks out of the switch statement
                    case "Acquisition.Exposure.ExposureTimeAbs":                // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Exposure.ExposureTimeAbs"
                    case "Acquisition.Line.DebouncerTimeHighAbs":               // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Line.DebouncerTimeHighAbs"
                    case "Acquisition.Line.DebouncerTimeLowAbs":                // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Line.DebouncerTimeLowAbs"
                    case "Focus.FocusScore":                                    // This case is executed if the Name property of the Argument property of the argConfig object is "Focus.FocusScore"
                    case "Acquisition.Gain.DigitalGain":                        // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Gain.DigitalGain"
                    case "Acquisition.Gain.DigitalGainAbs":                     // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Gain.DigitalGainAbs"
                    case "Acquisition.DarkDefectCorrectionMixValue":            // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.DarkDefectCorrectionMixValue"
                    case "Acquisition.DarkDefectCorrectionCloseCutoff":         // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.DarkDefectCorrectionCloseCutoff"
                    case "Acquisition.DarkDefectCorrectionFarCutoff":           // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.DarkDefectCorrectionFarCutoff"
                    case "Acquisition.DarkDefectCorrectionLearnFrames":         // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.DarkDefectCorrectionLearnFrames"
                    case "Acquisition.DarkDefectCorrectionMinMemory":           // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.DarkDefectCorrectionMinMemory"
                    case "Acquisition.LightDefectCorrectionMixValue":           // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.LightDefectCorrectionMixValue"
                    case "Acquisition.LightDefectCorrectionCloseCutoff":        // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.LightDefectCorrectionCloseCutoff"
                    case "Acquisition.LightDefectCorrectionFarCutoff":          // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.LightDefectCorrectionFarCutoff"
                    case "Acquisition.LightDefectCorrectionLearnFrames":        // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.LightDefectCorrectionLearnFrames"
                    case "Acquisition.LightDefectCorrectionMinMemory":          // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.LightDefectCorrectionMinMemory"
                        // These names use the float apply-settings view model. Some of them look
                        // integer-like but are still listed here, so moving a name between groups
                        // changes how its value is handled.
                        argViewModel = new PropertySheetApplyAcquisitionSettingsFloatArgViewModel(argConfig); // This creates a new instance of the PropertySheetApplyAcquisitionSettingsFloatArgViewModel class with the argConfig object as a parameter and assigns it to the argViewModel variable
                        break;                                                  // This breaks out of the switch statement
                    case "Acquisition.Exposure.TriggerMode":                    // This case is executed if the Name property of the Argument property of the argConfig object is "Acquisition.Exposure.TriggerMode"
                    case "WhiteBalance.Level":                                  // This case is executed if the Name property of the Argument property of the argConfig object is "WhiteBalance.Level"
                        // These names use the enum apply-settings view model.
                        argViewModel = new PropertySheetApplyAcquisitionSettingsEnumArgViewModel(argConfig); // This creates a new instance of the PropertySheetApplyAcquisitionSettingsEnumArgViewModel class with the argConfig object as a parameter and assigns it to the argViewModel variable
                        break;                                                  // This breaks out of the switch statement
                    default:                                                    // This is the default case of the switch statement
                        argViewModel = _defaultFactory.Create(argConfig);       // This calls the Create method of the _defaultFactory field with the argConfig object as a parameter and assigns the result to the argViewModel variable
                        break;                                                  // This breaks out of the switch statement
                }

                // Every summary argument gets its configured expression applied locally after
                // creation, whichever branch built it, including the default branch. Non-summary
                // arguments return early above and never reach this call.
                argViewModel.SetLocalExpression(argConfig.Expression);          // This calls the SetLocalExpression method of the argViewModel variable with the Expression property of the argConfig object as a parameter

                return argViewModel;                                            // This returns the value of the argViewModel variable
            }
        }
    }
}
