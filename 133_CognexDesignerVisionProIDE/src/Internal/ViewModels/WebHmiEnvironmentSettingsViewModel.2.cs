/*
 * Links one setting, whether the browser opens with test mode, between a WebHmiEnvironmentSettings
 * model and the settings UI. RefreshFromModel copies the model value into the property, and
 * UpdateModel writes it back. The property setter stores its value through the base
 * SetBackingField.
 */
using System.Composition;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    [Export(typeof(WebHmiEnvironmentSettingsViewModel))]
    public class WebHmiEnvironmentSettingsViewModel : ViewModelBase<WebHmiEnvironmentSettings>, IApplyCancelCommands
    {
        private bool _enableOpenBrowserWithTestMode;

        public bool EnableOpenBrowserWithTestMode
        {
            get { return _enableOpenBrowserWithTestMode; }
            set { SetBackingField(ref _enableOpenBrowserWithTestMode, value); }
        }

        public override WebHmiEnvironmentSettings UpdateModel(bool updateOrCreate = true)
        {
            // Without a model both branches throw; updateOrCreate only decides whether it is
            // NotSupportedException or NullReferenceException.
            if (Model == null)
            {
                if (updateOrCreate)
                    throw new System.NotSupportedException();
                else
                    throw new System.NullReferenceException("The model is not set in the view model");
            }
            Model.EnableOpenBrowserWithTestMode = EnableOpenBrowserWithTestMode;

            return Model;
        }

        public override void RefreshFromModel()
        {
            EnableOpenBrowserWithTestMode = Model.EnableOpenBrowserWithTestMode;
        }
        #region IApplyCancelCommand
        private ICommand _applyCommand;
        /// <summary>
        /// Built once on first read. Apply copies the value into the model and can run only while
        /// HasError is false.
        /// </summary>
        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(a => UpdateModel(), a => !HasError));

        private ICommand _cancelCommand;
        /// <summary>
        /// Cancel reloads the value from the model, dropping any unsaved change.
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(a => RefreshFromModel()));

        #endregion
    }
}
