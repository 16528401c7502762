/*
 * Shows installation progress at two levels: an overall bar with a main status line, and a
 * secondary bar with its own status. The progress setters are private, so these values change only
 * through the two update methods. The inherited Set raises PropertyChanged only when a value
 * actually changes.
 */
using Iceberg.Resources.Localization;

namespace Iceberg.ViewModel
{
    public class InstallationProgressViewModel : ViewModelBase
    {
        #region private members

        private int _progress;
        private int _subProgress;
        private bool _haveSubProgress;
        private bool _isSubprogressIndeterminate;
        private string _status;
        private string _mainStatus;

        #endregion

        #region public members

        public int Progress
        {
            get => _progress;
            private set => Set(ref _progress, value);
        }

        public int SubProgress
        {
            get => _subProgress;
            private set => Set(ref _subProgress, value);
        }

        public bool HasSubProgress
        {
            get => _haveSubProgress;
            private set => Set(ref _haveSubProgress, value);
        }

        public bool IsSubprogressIndeterminate
        {
            get => _isSubprogressIndeterminate;
            private set => Set(ref _isSubprogressIndeterminate, value);
        }

        public string Status
        {
            get => _status;
            set => Set(ref _status, value);
        }

        public string MainStatus
        {
            get => _mainStatus;
            set => Set(ref _mainStatus, value);
        }
        #endregion

        /// <summary>
        /// The verb comes from localized resources and depends on IsUninstall. A status of "Foo"
        /// gives "&lt;Installing&gt; Foo...". A blank status clears MainStatus instead of showing
        /// the verb on its own.
        /// </summary>
        public void UpdateMainProgress(Data.Progress mainProgress)
        {
            Progress = mainProgress.Percentage;

            var info = mainProgress.IsUninstall ? Resources.Localization.Resources.Removing : Resources.Localization.Resources.Installing;

            MainStatus = string.IsNullOrWhiteSpace(mainProgress.Status)
                       ? string.Empty
                       : $"{info} {mainProgress.Status}...";
        }

        /// <summary>
        /// Copies the secondary progress values one to one, including the indeterminate flag for
        /// the bar, and adds "..." to any status that is not blank.
        /// </summary>
        public void UpdateProgess(Data.Progress progress)
        {
            SubProgress = progress.Percentage;
            HasSubProgress = progress.HasProgress;
            IsSubprogressIndeterminate = progress.IsProgressInderminate;
            Status = string.IsNullOrWhiteSpace(progress.Status) ? string.Empty : $"{progress.Status}...";
        }
    }
}
