using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Cognex.Mvvm;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// Asks the user to confirm a backup by choosing one of the offered options (the window shows
    /// one button per option in its UserOptions grid). Choosing an option completes it as accepted
    /// with that option in <see cref="SelectedOption"/>; closing the window completes it as declined.
    /// </summary>
    public class BackupConfirmationViewModel : StandaloneViewModel
    {
        private string _heading;
        private string _message;
        private string _selectedOption;

        public BackupConfirmationViewModel(string heading, string message, IEnumerable<string> options)
        {
            _heading = heading;
            _message = message;
            Options = new ObservableCollection<string>(options ?? new string[0]);
            SelectOptionCommand = new DelegateCommand<string>(Select, o => o != null && Options.Contains(o));
        }

        public string Heading { get => _heading; set => SetField(ref _heading, value); }

        public string Message { get => _message; set => SetField(ref _message, value); }

        public ObservableCollection<string> Options { get; }

        public string SelectedOption
        {
            get => _selectedOption;
            private set => SetField(ref _selectedOption, value);
        }

        public DelegateCommand<string> SelectOptionCommand { get; }

        private void Select(string option)
        {
            SelectedOption = option;
            Complete(true);
        }

        protected override Task DoReject()
        {
            SelectedOption = null;
            Complete(false);
            return Task.CompletedTask;
        }
    }
}
