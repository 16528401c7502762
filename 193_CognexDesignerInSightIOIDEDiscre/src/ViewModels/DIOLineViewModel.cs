/*
 * Presents one discrete I/O line for editing. The constructor copies the line's direction, name,
 * LED setting and signal type from the line model. The class works out which signal types the
 * model's capabilities and the current direction allow, and keeps a details view model for the
 * chosen signal type's kind of details. Changing Direction resets SignalType to the first allowed
 * type. Changing SignalType rebuilds the details view models over fresh default models, so earlier
 * detail edits are dropped. This class assigns no line model properties itself; the owning
 * settings view model reads these properties back when it saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Cognex.Designer.InSight.IO.Configuration;
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.Views;
using Cognex.Designer.InSight.IO.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Utils;

using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;

namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels
{
    using Resources = Cognex.Designer.InSight.IO.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    public class DIOLineViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The line configuration being edited. It supplies the capability flags and initial
        /// values, and its stored detail objects go to the details view model built at
        /// construction.
        /// </summary>
        private readonly InSightIOLineConfiguration _model;
        private readonly IRegister _register;
        /// <summary>
        /// Passed to the job-completed and busy details as the inverse of their advanced-view flag.
        /// In spreadsheet view, High has no details when LED configuration is unsupported.
        /// </summary>
        private readonly bool _isSpreadsheetView;
        private LineDirection _direction;
        /// <summary>
        /// The constructor writes this field directly so that the SignalType setter, which would
        /// rebuild details from defaults, is bypassed for the model's stored value.
        /// </summary>
        private SignalType _signalType;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only these two directions are offered; bidirectionality is exposed separately through
        /// IsBidirectional.
        /// </summary>
        public LineDirection[] AvailableDirections { get; } = {LineDirection.Input, LineDirection.Output};

        public DIOLineViewModel(InSightIOLineConfiguration model, IRegister register, bool isSpreadsheetView)
        {
            _model = model;
            _register = register;
            _isSpreadsheetView = isSpreadsheetView;

            Index = _model.LineNumber;
            // This assignment goes through the setter. If the model's direction differs from the
            // field's default, the setter picks the first allowed signal type and builds details
            // for it, before _signalType is loaded from the model below.
            Direction = _model.Direction;
            IsBidirectional = _model.IsBidirectional;
            Name = _model.Name;
            LedConfiguration = _model.LedConfiguration;

            // The setter is skipped so that the stored details survive, which is why its two
            // notifications are raised by hand here.
            _signalType = _model.SignalType;
            OnPropertyChanged(nameof(SignalType));
            OnPropertyChanged(nameof(HasDetails));
            // Wraps the model's existing detail object for the current kind, so stored values show
            // up in the dialog.
            InitializeDetailsViewModel();

            OpenDetailsCommand = new RelayCommand(o => OpenDetailsDialog());

            // Subscribed last, so the setter calls made during construction do not force
            // LedConfiguration to Custom.
            PropertyChanged += DIOLineViewModel_PropertyChanged;
        }

        public RelayCommand OpenDetailsCommand { get; }

        public int Index { get; }

        /// <summary>
        /// Shows "-" when the model has no input line index.
        /// </summary>
        public string InputLineIndexText => _model.InputLineIndex?.ToString() ?? "-";

        public string OutputLineIndexText => _model.OutputLineIndex?.ToString() ?? "-";

        public bool IsLedConfigurationSupported => _model.IsLedConfigurationSupported;

        /// <summary>
        /// True for a line the model flags as dedicated, or whenever the current direction allows
        /// exactly one signal type.
        /// </summary>
        public bool IsDedicatedLine => _model.IsDedicatedLine || AvailableSignalTypes.Length == 1;

        public LineDirection Direction
        {
            get => _direction;

            set
            {
                // Writing the same value does nothing, so a redundant binding write never resets
                // the signal type.
                if (_direction != value)
                {
                    _direction = value;
                    OnPropertyChanged(nameof(Direction));
                    // The allowed signal types and the dedicated flag both depend on direction, so
                    // both are announced again.
                    OnPropertyChanged(nameof(AvailableSignalTypes));
                    OnPropertyChanged(nameof(IsDedicatedLine));

                    // Takes the first allowed type in enum declaration order. The array must not
                    // be empty for the new direction, or indexing throws.
                    SignalType newSignalType = AvailableSignalTypes[0];
                    // If the first type already equals the current one, the SignalType setter
                    // below returns early. The details kind still depends on direction, so
                    // HasDetails and the details view models are refreshed here.
                    if (_signalType == newSignalType)
                    {
                        OnPropertyChanged(nameof(HasDetails));
                        SetDetailsViewModels();
                    }

                    SignalType = newSignalType;
                }
            }
        }

        public bool IsBidirectional { get; }

        /// <summary>
        /// Any direction other than Output shows the fixed-input text.
        /// </summary>
        public string FixedDirectionText => Direction == LineDirection.Output 
                                          ? Resources.FixedOutput
                                          : Resources.FixedInput;

        public string Name { get; set; }

        public LedConfiguration LedConfiguration { get; set; }

        public SignalType SignalType
        {
            get => _signalType;

            set
            {
                // A changed type discards the current details; the new details view models wrap
                // fresh default models, not the line's stored ones.
                if (_signalType != value)
                {
                    _signalType = value;
                    OnPropertyChanged(nameof(SignalType));
                    OnPropertyChanged(nameof(HasDetails));

                    SetDetailsViewModels();
                }
            }
        }

        /// <summary>
        /// Uses the enum member's DisplayName attribute when it has one, otherwise the member name.
        /// </summary>
        public string DedicatedSignalTypeText => EnumHelper.GetEnumAttribute<DisplayNameAttribute>(SignalType)?.DisplayName ??  SignalType.ToString();

        /// <summary>
        /// True whenever GetSignalTypeDetails yields anything but None; for None, OpenDetailsDialog
        /// shows nothing.
        /// </summary>
        public bool HasDetails => GetSignalTypeDetails() != SignalTypeDetails.None;

        public SignalType[] AvailableSignalTypes
        {
            get
            {
                // Recomputed on every read by walking all SignalType members in declaration order.
                // It keeps the members that the line's capabilities and current Direction allow.
                List<SignalType> availableSignals = new();

                foreach (SignalType signal in Enum.GetValues(typeof(SignalType)).Cast<SignalType>())
                {
                    switch (signal)
                    {
                        case SignalType.Trigger:
                            if (_model.IsTriggerLine && Direction == LineDirection.Input)
                            {
                                if (_model.IsDedicatedLine)
                                {
                                    // A dedicated trigger line offers only Trigger. The early
                                    // return skips every later member, so an input line of this
                                    // kind yields a one-element array.
                                    return new[] { signal };
                                }

                                availableSignals.Add(signal);
                            }

                            break;
                        case SignalType.Encoder:
                            if (_model.IsEncoderLine && Direction == LineDirection.Input)
                            {
                                if (_model.IsDedicatedLine)
                                {
                                    // The same early return applies to a dedicated encoder line on
                                    // input.
                                    return new[] { signal };
                                }

                                availableSignals.Add(signal);
                            }

                            break;
                        case SignalType.Event:
                            if (_model.AreInputEventsSupported && Direction == LineDirection.Input)
                            {
                                availableSignals.Add(signal);
                            }

                            break;
                        case SignalType.Programmed:
                            // This is an OR: Programmed is offered on every output line, but on
                            // input lines only when input events are supported.
                            if (_model.AreInputEventsSupported || Direction == LineDirection.Output)
                            {
                                availableSignals.Add(signal);
                            }

                            break;
                        case SignalType.AcqEnd:
                            if (_model.AreAcqEndSignalsSupported && Direction == LineDirection.Output)
                            {
                                availableSignals.Add(signal);
                            }

                            break;
                        case SignalType.AcqMissed:
                            if (_model.AreAcqMissedSignalsSupported && Direction == LineDirection.Output)
                            {
                                availableSignals.Add(signal);
                            }

                            break;
                        case SignalType.AcqStart:
                            if (_model.AreAcqStartSignalsSupported && Direction == LineDirection.Output)
                            {
                                availableSignals.Add(signal);
                            }

                            break;
                        case SignalType.Strobe:
                            if (_model.IsStrobeSupported && Direction == LineDirection.Output)
                            {
                                availableSignals.Add(signal);
                            }

                            break;
                        default:
                            // Members without a rule of their own fall back to the enum's input
                            // and output validity checks for the current direction.
                            if (signal.ValidForInput() && Direction == LineDirection.Input)
                            {
                                availableSignals.Add(signal);
                            }
                            else if (signal.ValidForOutput() && Direction == LineDirection.Output)
                            {
                                availableSignals.Add(signal);
                            }
                            break;
                    }
                }

                return availableSignals.ToArray();
            }
        }

        public InputEventDetailsViewModel InputEventDetailsViewModel { get; private set; }

        public LedColorDetailsViewModel LedColorDetailsViewModel { get; private set; }

        public ProgrammedDetailsViewModel ProgrammedDetailsViewModel { get; private set; }

        public SignalDetailsViewModel SignalDetailsViewModel { get; private set; }

        public JobCompletedDetailsViewModel JobCompletedDetailsViewModel  { get; private set; }

        public StrobeDetailsViewModel StrobeDetailsViewModel { get; private set; }
       
        public BusyDetailsViewModel BusyDetailsViewModel { get; private set; }

        /// <summary>
        /// Queried afresh on each enumeration: the names of all Task items in the register, sorted
        /// with the default string comparer.
        /// </summary>
        private IEnumerable<string> EventSourceNames => _register.GetAll().OfType<Task>()
                                                                 .Select(task => task.Handle.Name)
                                                                 .OrderBy(name => name);

        /// <summary>
        /// Maps the current signal type to the kind of details it carries. Two cases are overridden
        /// to None before deferring to the enum's GetDetails with LED support and direction.
        /// </summary>
        private SignalTypeDetails GetSignalTypeDetails()
        {
            // High has nothing to show in spreadsheet view unless LED colors can be configured.
            if (SignalType == SignalType.High && _isSpreadsheetView && !IsLedConfigurationSupported)
            {
                return SignalTypeDetails.None;
            }

            // Programmed has nothing to edit when pulse, output delay and LED settings are all
            // unsupported.
            if (SignalType == SignalType.Programmed && !_model.IsProgrammedPulseConfigurationSupported && 
                !_model.IsProgrammedOutputDelayConfigurationSupported && !IsLedConfigurationSupported)
            {
                return SignalTypeDetails.None;
            }

            return SignalType.GetDetails(IsLedConfigurationSupported, Direction);
        }

        /// <summary>
        /// Runs once, from the constructor. Only the details property for the current kind is
        /// assigned, using the model's own detail object.
        /// </summary>
        private void InitializeDetailsViewModel()
        {
            switch (GetSignalTypeDetails())
            {
                case SignalTypeDetails.InputEvent:
                    InputEventDetailsViewModel = new InputEventDetailsViewModel(_model.InputEventDetails);

                    break;

                case SignalTypeDetails.LedColors:
                    LedColorDetailsViewModel = new LedColorDetailsViewModel(this);

                    break;

                case SignalTypeDetails.Programmed:
                    ProgrammedDetailsViewModel = new ProgrammedDetailsViewModel(_model.ProgrammedDetails, this, 
                                                                                _model.IsProgrammedOutputDelayConfigurationSupported, 
                                                                                _model.IsProgrammedPulseConfigurationSupported, 
                                                                                _model.SupportedOutputDelayUnits);

                    break;

                case SignalTypeDetails.Signal:
                    SignalDetailsViewModel = new SignalDetailsViewModel(_model.SignalDetails, this);

                    break;

                case SignalTypeDetails.JobCompleted:
                    JobCompletedDetailsViewModel = new JobCompletedDetailsViewModel(_model.JobCompletedDetails, this, 
                                                                                    !_isSpreadsheetView, EventSourceNames);

                    break;

                case SignalTypeDetails.Strobe:
                    StrobeDetailsViewModel = new StrobeDetailsViewModel(_model.StrobeDetails,
                                                                        _model.AvailableStrobeControlTriggers,
                                                                        _model.AvailableStrobeStartPositions);

                    break;

                case SignalTypeDetails.Busy:
                    BusyDetailsViewModel = new BusyDetailsViewModel(_model.BusyDetails, this, !_isSpreadsheetView, EventSourceNames);

                    break;
                default:
                    // None: no details view model is created.
                    return;
            }
        }

        /// <summary>
        /// Runs after every signal type change, and after a direction change that keeps the signal
        /// type. Every details property is reassigned: the one matching the current kind gets a
        /// view model over a new default model, and all others become null. As a result, the
        /// settings view model later saves null for unused details.
        /// </summary>
        private void SetDetailsViewModels()
        {
            SignalTypeDetails type = GetSignalTypeDetails();

            InputEventDetailsViewModel = type == SignalTypeDetails.InputEvent 
                                       ? new InputEventDetailsViewModel(new InSightIOLineInputEventDetails())
                                       : null;

            LedColorDetailsViewModel = type == SignalTypeDetails.LedColors 
                                     ? new LedColorDetailsViewModel(this)
                                     : null;

            ProgrammedDetailsViewModel = type == SignalTypeDetails.Programmed 
                                       ? new ProgrammedDetailsViewModel(new InSightIOLineProgrammedDetails(), this,
                                                                        _model.IsProgrammedOutputDelayConfigurationSupported, 
                                                                        _model.IsProgrammedPulseConfigurationSupported,
                                                                        _model.SupportedOutputDelayUnits)
                                       : null;

            SignalDetailsViewModel = type == SignalTypeDetails.Signal
                                   ? new SignalDetailsViewModel(new InSightIOLineSignalDetails(), this)
                                   : null;

            JobCompletedDetailsViewModel = type == SignalTypeDetails.JobCompleted 
                                         ? new JobCompletedDetailsViewModel(new InSightIOLineJobCompletedDetails(EventSourceNames.FirstOrDefault()),
                                                                            this, !_isSpreadsheetView, EventSourceNames)
                                         : null;

            StrobeDetailsViewModel = type == SignalTypeDetails.Strobe 
                                   ? new StrobeDetailsViewModel(new InSightIOLineStrobeDetails(_model.AvailableStrobeControlTriggers.First(),
                                                                                               _model.AvailableStrobeStartPositions.First()),
                                                                _model.AvailableStrobeControlTriggers, _model.AvailableStrobeStartPositions)
                                   : null;

            BusyDetailsViewModel = type == SignalTypeDetails.Busy
                                 ? new BusyDetailsViewModel(new InSightIOLineBusyDetails(EventSourceNames.FirstOrDefault()),
                                                               this, !_isSpreadsheetView, EventSourceNames)
                                 : null;

        }

        /// <summary>
        /// Opens the dialog for the current details kind over the view model built for it; None
        /// matches no case and shows nothing.
        /// </summary>
        private void OpenDetailsDialog()
        {
            switch (GetSignalTypeDetails())
            {
                case SignalTypeDetails.InputEvent:
                    WindowManager.ShowCenteredDialog(new InputEventDetailsDialog(InputEventDetailsViewModel));

                    break;

                case SignalTypeDetails.LedColors:
                    WindowManager.ShowCenteredDialog(new LedColorDetailsDialog(LedColorDetailsViewModel));

                    break;

                case SignalTypeDetails.Programmed:
                    WindowManager.ShowCenteredDialog(new ProgrammedDetailsDialog(ProgrammedDetailsViewModel));

                    break;

                case SignalTypeDetails.Signal:
                    WindowManager.ShowCenteredDialog(new SignalDetailsDialog(SignalDetailsViewModel));

                    break;

                case SignalTypeDetails.JobCompleted:
                    WindowManager.ShowCenteredDialog(new JobCompletedDetailsDialog(JobCompletedDetailsViewModel));

                    break;

                case SignalTypeDetails.Strobe:
                    WindowManager.ShowCenteredDialog(new StrobeDetailsDialog(StrobeDetailsViewModel));

                    break;

                case SignalTypeDetails.Busy:
                    WindowManager.ShowCenteredDialog(new BusyDetailsDialog(BusyDetailsViewModel));

                    break;
            }
        }

        /// <summary>
        /// On a line with LED support, any later signal type change switches the LED setting to
        /// Custom.
        /// </summary>
        private void DIOLineViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SignalType))
            {
                if (_model.IsLedConfigurationSupported)
                {
                    LedConfiguration = LedConfiguration.Custom;
                }
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
