/*
 * Backs the discrete I/O settings dialog. It copies the debounce duration and the offline
 * de-energize flag, and wraps each line configuration of the device model in a DIOLineViewModel.
 * On OK it writes the edited values back into the model and sends the whole configuration over the
 * remote connection. Direction and signal type changes on any line are passed on as
 * IsConfigurationValid notifications, and that property also gates the OK command.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using Cognex.Designer.Remote;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.InSight.IO.Configuration;
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels
{
    internal class DIOSettingsViewModel : INotifyPropertyChanged, IRequestClose
    {
        private readonly IInSightIOConfigurationProvider _commCard;
        private readonly IRemoteConnection _connection;

        private double _debounceDuration;
        private bool _deenergizeInOffline;

        public event PropertyChangedEventHandler PropertyChanged;

        public event RequestCloseEventHandler RequestClose;

        /// <summary>
        /// Built in the same order as Model.LineConfigurations; SaveSettings relies on the indexes
        /// matching.
        /// </summary>
        public ObservableCollection<DIOLineViewModel> Elements { get; } = new();

        public DIOSettingsViewModel(IInSightIOConfigurationProvider commCard, IRemoteConnection connection, IRegister register, bool isSpreadsheetView)
        {
            _commCard = commCard;
            _connection = connection;

            DebounceDuration = _commCard.DebounceDuration;
            DeenergizeInOffline = Model.DeenergizeInOffline;

            foreach (InSightIOLineConfiguration line in Model.LineConfigurations)
            {
                DIOLineViewModel vm = new DIOLineViewModel(line, register, isSpreadsheetView);
                vm.PropertyChanged += Line_PropertyChanged;

                Elements.Add(vm);
            }

            // OK can run only while IsConfigurationValid holds.
            OkCommand = new RelayCommand(o => ExecuteOk(), o => IsConfigurationValid);
        }

        public RelayCommand OkCommand { get; }

        /// <summary>
        /// Read through the provider on every access rather than being cached.
        /// </summary>
        public InSightIOConfiguration Model => _commCard.InSightIOConfiguration;

        public double DebounceDuration
        {
            get => _debounceDuration;

            set
            {
                // These setters raise a change notification even when the value is unchanged.
                _debounceDuration = value;
                OnPropertyChanged(nameof(DebounceDuration));
            }
        }

        public bool IsTriggerDebounceConfigurationSupported => Model.IsTriggerDebounceConfigurationSupported;

        public bool DeenergizeInOffline
        {
            get => _deenergizeInOffline;

            set
            {
                _deenergizeInOffline = value;
                OnPropertyChanged(nameof(DeenergizeInOffline));
            }
        }

        /// <summary>
        /// At most one input line may use the Programmed signal type. For example, two input lines
        /// set to Programmed give a count of 2, which disables OK.
        /// </summary>
        public bool IsConfigurationValid => Elements.Count(line => line.SignalType == SignalType.Programmed && line.Direction == LineDirection.Input) <= 1;

        private void ExecuteOk()
        {
            SaveSettings();

            OnRequestClose(true);
        }

        private void SaveSettings()
        {
            _commCard.DebounceDuration = DebounceDuration;
            Model.DeenergizeInOffline = DeenergizeInOffline;

            // Copies each line back by index. A details view model is null for any kind the line
            // no longer uses, so that detail is set to null in the model.
            for (int i = 0; i < Model.LineConfigurations.Length; i++)
            {
                Model.LineConfigurations[i].Name = Elements[i].Name;
                Model.LineConfigurations[i].Direction = Elements[i].Direction;
                Model.LineConfigurations[i].LedConfiguration = Elements[i].LedConfiguration;
                Model.LineConfigurations[i].SignalType = Elements[i].SignalType;
                Model.LineConfigurations[i].InputEventDetails = Elements[i].InputEventDetailsViewModel?.Model;
                Model.LineConfigurations[i].SignalDetails = Elements[i].SignalDetailsViewModel?.Model;
                Model.LineConfigurations[i].ProgrammedDetails = Elements[i].ProgrammedDetailsViewModel?.Model;
                Model.LineConfigurations[i].JobCompletedDetails = Elements[i].JobCompletedDetailsViewModel?.Model;
                Model.LineConfigurations[i].StrobeDetails = Elements[i].StrobeDetailsViewModel?.Model;
                Model.LineConfigurations[i].BusyDetails = Elements[i].BusyDetailsViewModel?.Model;
            }

            // The debounce duration is passed separately because it is stored on the provider, not
            // on the configuration object.
            var ioConfiguration = new IoConfiguration(Model, DebounceDuration);

            // Waits for the remote call to finish, so the dialog is asked to close only after it
            // returns.
            _connection.Put("Devices/Dio/config", ioConfiguration).Wait();
        }

        private void Line_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two properties affect the count of Programmed input lines.
            if (e.PropertyName == nameof(DIOLineViewModel.Direction) || e.PropertyName == nameof(DIOLineViewModel.SignalType))
            {
                OnPropertyChanged(nameof(IsConfigurationValid));
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnRequestClose(bool? result)
        {
            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }
    }
}
