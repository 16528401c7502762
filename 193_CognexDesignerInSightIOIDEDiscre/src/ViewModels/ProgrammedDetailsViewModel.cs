/*
 * Backs an edit dialog for a programmed output line: the constructor copies pulse length, delay
 * value and delay unit from the model, and SaveSettings, run by the base OK command, writes them
 * back. Enable flags gate the pulse and the delay, and turning one off zeroes its value and raises
 * notifications. Each unit change clamps the delay to that unit's range from the supported-unit
 * list. PulseLength and OutputDelay raise no notifications of their own.
 */
using Cognex.Designer.InSight.IO.Configuration;
using static Cognex.Designer.InSight.IO.Configuration.IOCapabilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels
{
    public class ProgrammedDetailsViewModel : ReadLedViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Delays within 0.00001 of zero count as disabled, so 0.000005 leaves the delay off while
        /// 0.0001 turns it on.
        /// </summary>
        private const double Epsilon = 0.00001;

        /// <summary>
        /// Units offered for the delay, each carrying its own Min and Max.
        /// </summary>
        private readonly List<SupportedUnit> _supportedUnits;

        #region Model

        public InSightIOLineProgrammedDetails Model { get; }

        #endregion // Model

        #region View Model

        public ProgrammedDetailsViewModel(InSightIOLineProgrammedDetails model, DIOLineViewModel lineViewModel, bool isOutputDelayConfigurationSupported, bool isPulseConfigurationSupported, List<SupportedUnit> supportedUnits)
            : base(lineViewModel)
        {
            _supportedUnits = supportedUnits;
            this.Model = model;

            IsPulseConfigurationSupported = isPulseConfigurationSupported;
            // Only a positive pulse length counts as enabled, so zero or a negative value leaves
            // the pulse off.
            IsPulseConfigurationEnabled = model.PulseLength > 0;

            IsOutputDelayConfigurationSupported = isOutputDelayConfigurationSupported;
            IsOutputDelayConfigurationEnabled = Math.Abs(model.DelayValue) > Epsilon;

            PulseLength = model.PulseLength;

            // The unit is assigned before OutputDelay, so the clamp in its setter acts on
            // OutputDelay's default of 0, and the model's delay is then stored without clamping.
            OutputDelayUnit = model.DelayUnit;
            if (OutputDelayUnit == null)
            {
                // A missing unit in the model falls back to mm, and if mm is not in the supported
                // list, Min and Max both read 0.
                OutputDelayUnit = "mm";
            }

            OutputDelay = model.DelayValue;
        }

        #endregion // View Model

        #region Output Delay

        public bool IsOutputDelayConfigurationSupported { get; }

        private bool _isOutputDelayConfigurationEnabled;
        public bool IsOutputDelayConfigurationEnabled
        {
            get
            {
                return _isOutputDelayConfigurationEnabled;
            }

            set
            {
                if (_isOutputDelayConfigurationEnabled != value)
                {
                    _isOutputDelayConfigurationEnabled = value;
                    OnPropertyChanged("IsOutputDelayConfigurationEnabled");

                    // Reset the output delay if it was reset to false
                    if (!_isOutputDelayConfigurationEnabled)
                    {
                        // Zeroing happens only on a true-to-false change, so setting false when it
                        // is already false leaves the delay alone.
                        OutputDelay = 0;
                        OnPropertyChanged("OutputDelay");
                    }
                }
            }
        }

        #endregion // Output Delay

        #region Pulse Length

        public bool IsPulseConfigurationSupported { get; }

        private bool _isPulseConfigurationEnabled;
        public bool IsPulseConfigurationEnabled
        {
            get
            {
                return _isPulseConfigurationEnabled;
            }

            set
            {
                if (_isPulseConfigurationEnabled != value)
                {
                    _isPulseConfigurationEnabled = value;
                    OnPropertyChanged("IsPulseConfigurationEnabled");

                    // Reset the pulse length if it was reset to false
                    if (!_isPulseConfigurationEnabled)
                    {
                        PulseLength = 0;
                        OnPropertyChanged("PulseLength");
                    }
                }
            }
        }

        public int PulseLength { get; set; }

        #endregion // Pulse Length

        #region Output Delay Unit

        public string[] AvailableOutputDelayUnits => _supportedUnits.Select(unit => unit.Unit).ToArray();

        private string _outputDelayUnit;
        public string OutputDelayUnit
        {
            get
            {
                return _outputDelayUnit;
            }

            set
            {
                _outputDelayUnit = value;
                // Clamping runs before the notifications, so a bound view reads the
                // already-limited delay together with the new range.
                EnforceOutputDelayLimits();
                OnPropertyChanged("OutputDelay");
                OnPropertyChanged("OutputDelayMin");
                OnPropertyChanged("OutputDelayMax");
            }
        }

        #endregion // Output Delay Unit

        #region Output Delay

        public double OutputDelay { get; set; }

        /// <summary>
        /// Uses the first supported unit whose name matches, and an unknown unit yields 0.
        /// </summary>
        public double OutputDelayMin => _supportedUnits.FirstOrDefault(unit => unit.Unit == _outputDelayUnit)?.Min ?? 0;

        public double OutputDelayMax => _supportedUnits.FirstOrDefault(unit => unit.Unit == _outputDelayUnit)?.Max ?? 0;

        #endregion // Output Delay

        #region Public Methods

        protected override void SaveSettings()
        {
            Model.PulseLength = _isPulseConfigurationEnabled ? PulseLength : 0;

            // Make OutputDelay == 0 if user has Output Delay checkbox unchecked
            Model.DelayValue = 0;
            // When the delay is disabled, only the value is zeroed and the model keeps its
            // previous unit.
            if (_isOutputDelayConfigurationEnabled)
            {
                Model.DelayUnit = OutputDelayUnit;
                Model.DelayValue = OutputDelay;
            }

            // Pushes the dialog's LED choice back to the line view model.
            LineViewModel.LedConfiguration = LedConfiguration;
        }

        #endregion // Public Methods

        #region Private Methods

        private void EnforceOutputDelayLimits()
        {
            // With a range of 0 to 100, a delay of 150 becomes 100 and -5 becomes 0, and with both
            // limits at 0 any delay becomes 0.
            if (OutputDelay < OutputDelayMin)
                this.OutputDelay = OutputDelayMin;
            else if (OutputDelay > OutputDelayMax)
                this.OutputDelay = OutputDelayMax;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion // Private Methods

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
