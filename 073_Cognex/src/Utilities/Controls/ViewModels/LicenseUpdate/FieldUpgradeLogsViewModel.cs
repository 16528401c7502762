using System.Threading.Tasks;
using Cognex.Mvvm;

namespace Cognex.Utilities.Controls.ViewModels.LicenseUpdate
{
    /// <summary>
    /// Shows the log text of a field upgrade (the controller's upgrade data holds it) in the logs
    /// window; closing the window completes it.
    /// </summary>
    public class FieldUpgradeLogsViewModel : StandaloneViewModel
    {
        private string _logs;

        public FieldUpgradeLogsViewModel() : this(string.Empty)
        {
        }

        public FieldUpgradeLogsViewModel(string logs)
        {
            _logs = logs ?? string.Empty;
            CloseCommand = new DelegateCommand(() => Complete(true));
        }

        public string Logs
        {
            get => _logs;
            set => SetField(ref _logs, value ?? string.Empty);
        }

        public DelegateCommand CloseCommand { get; }

        protected override Task DoReject()
        {
            Complete(false);
            return Task.CompletedTask;
        }
    }
}
