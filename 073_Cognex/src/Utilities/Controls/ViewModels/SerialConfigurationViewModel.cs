using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Launcher.Sdk.InSight.Internal;
using Cognex.Mvvm;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// The settings of a device's serial port as the serial configuration window edits them. The
    /// limits and the rule that fixed length and input terminator exclude each other, both only in
    /// Text or Native mode, follow the device's serial settings (SolmetorSerialSettings).
    /// </summary>
    public class SerialConfigurationViewModel : StandaloneViewModel, IDisposable
    {
        private const int MinFixedInputLength = 1, MaxFixedInputLength = 255;
        private const int MinInputTerminator = 1, MaxInputTerminator = 255;
        private const int MinOutputTerminator = -1, MaxOutputTerminator = 255;

        private SolmetorBaudRate _baudRate;
        private SolmetorDataBits _dataBits;
        private SolmetorParity _parity;
        private SolmetorStopBits _stopBits;
        private SolmetorHandshake _handshake;
        private SolmetorMode _mode;
        private bool _useFixedInputLength;
        private int _fixedInputLength = MinFixedInputLength;
        private int _inputTerminator = 13;
        private int _outputTerminator = MinOutputTerminator;
        private string _description;
        private bool _disposed;

        public SerialConfigurationViewModel()
        {
            AcceptCommand = new DelegateCommand(() => Complete(true), () => IsValid && !_disposed);
        }

        public IEnumerable<SolmetorBaudRate> BaudRates => Enum.GetValues(typeof(SolmetorBaudRate)).Cast<SolmetorBaudRate>();
        public IEnumerable<SolmetorDataBits> DataBitsValues => Enum.GetValues(typeof(SolmetorDataBits)).Cast<SolmetorDataBits>();
        public IEnumerable<SolmetorParity> Parities => Enum.GetValues(typeof(SolmetorParity)).Cast<SolmetorParity>();
        public IEnumerable<SolmetorStopBits> StopBitsValues => Enum.GetValues(typeof(SolmetorStopBits)).Cast<SolmetorStopBits>();
        public IEnumerable<SolmetorHandshake> Handshakes => Enum.GetValues(typeof(SolmetorHandshake)).Cast<SolmetorHandshake>();
        public IEnumerable<SolmetorMode> Modes => Enum.GetValues(typeof(SolmetorMode)).Cast<SolmetorMode>().Where(m => m != SolmetorMode.Unused);

        public SolmetorBaudRate BaudRate { get => _baudRate; set => SetField(ref _baudRate, value); }
        public SolmetorDataBits DataBits { get => _dataBits; set => SetField(ref _dataBits, value); }
        public SolmetorParity Parity { get => _parity; set => SetField(ref _parity, value); }
        public SolmetorStopBits StopBits { get => _stopBits; set => SetField(ref _stopBits, value); }
        public SolmetorHandshake Handshake { get => _handshake; set => SetField(ref _handshake, value); }
        public string Description { get => _description; set => SetField(ref _description, value); }

        public SolmetorMode Mode
        {
            get => _mode;
            set
            {
                if (SetField(ref _mode, value))
                {
                    FirePropertyChanged(nameof(CanEditTerminators));
                    Revalidate();
                }
            }
        }

        /// <summary>Fixed length and terminators apply only to the Text and Native modes.</summary>
        public bool CanEditTerminators => Mode == SolmetorMode.Text || Mode == SolmetorMode.Native;

        public bool UseFixedInputLength
        {
            get => _useFixedInputLength;
            set { if (SetField(ref _useFixedInputLength, value)) Revalidate(); }
        }

        public int FixedInputLength
        {
            get => _fixedInputLength;
            set { if (SetField(ref _fixedInputLength, value)) Revalidate(); }
        }

        public int InputTerminator
        {
            get => _inputTerminator;
            set { if (SetField(ref _inputTerminator, value)) Revalidate(); }
        }

        public int OutputTerminator
        {
            get => _outputTerminator;
            set { if (SetField(ref _outputTerminator, value)) Revalidate(); }
        }

        /// <summary>
        /// True when the values the current mode uses are in range: the fixed length when it is on,
        /// otherwise the input terminator, and always the output terminator.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (!CanEditTerminators)
                    return true;
                bool input = UseFixedInputLength
                    ? FixedInputLength >= MinFixedInputLength && FixedInputLength <= MaxFixedInputLength
                    : InputTerminator >= MinInputTerminator && InputTerminator <= MaxInputTerminator;
                return input && OutputTerminator >= MinOutputTerminator && OutputTerminator <= MaxOutputTerminator;
            }
        }

        public DelegateCommand AcceptCommand { get; }

        private void Revalidate()
        {
            FirePropertyChanged(nameof(IsValid));
            AcceptCommand.RaiseCanExecuteChanged();
        }

        protected override System.Threading.Tasks.Task DoReject()
        {
            Complete(false);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            Complete(false);
        }
    }
}
