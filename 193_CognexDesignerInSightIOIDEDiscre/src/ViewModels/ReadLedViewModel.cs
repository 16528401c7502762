/*
 * Base for line-detail dialogs: it holds the line view model, seeds an editable LED setting from
 * it, and exposes an OK command that calls the subclass's SaveSettings and then raises
 * RequestClose with a true result. Subclasses decide what is written back, including whether the
 * LED setting returns to the line.
 */
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels
{
    public abstract class ReadLedViewModel : IRequestClose
    {
        #region Commands

        public RelayCommand OkCommand { get; }

        #endregion // Commands

        #region View Model

        protected readonly DIOLineViewModel LineViewModel;

        private LedConfiguration _ledConfiguration;
        public LedConfiguration LedConfiguration
        {
            get
            {
                return _ledConfiguration;
            }

            set
            {
                _ledConfiguration = value;
            }
        }

        public bool IsLedConfigurationEnabled => LineViewModel.IsLedConfigurationSupported;

        protected ReadLedViewModel(DIOLineViewModel lineViewModel)
        {
            LineViewModel = lineViewModel;

            // When the line supports LED configuration, Normal is shown as OnPass, and otherwise
            // the line's value is copied unchanged.
            LedConfiguration =
                IsLedConfigurationEnabled && LineViewModel.LedConfiguration == LedConfiguration.Normal ? LedConfiguration.OnPass : LineViewModel.LedConfiguration;

            OkCommand = new RelayCommand(o => ExecuteOk());
        }

        #endregion // View Model

        protected abstract void SaveSettings();

        #region Command Methods

        private void ExecuteOk()
        {
            SaveSettings();
            // Settings are saved before the close request, so listeners that close the dialog see
            // the model already updated.
            OnRequestClose(true);
        }

        #endregion // Command Methods

        #region Request Close Event

        public event RequestCloseEventHandler RequestClose;
        private void OnRequestClose(bool? result)
        {
            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        #endregion // Request Close Event
    }
}
