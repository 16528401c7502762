/*
 * A view model that edits WebUiServiceSettings, with Apply and Cancel commands. Apply writes the
 * edited values into the model, and Cancel reloads them from the model, throwing away edits. The
 * timeout is shown in minutes but stored in the model in seconds.
 */
using System;
using System.Composition;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE
{
    [Export(typeof(WebUiServiceSettingsViewModel))]
    public class WebUiServiceSettingsViewModel : ViewModelBase<WebUiServiceSettings>, IApplyCancelCommands
    {
        int _uiTimeout;
        bool _enableBuiltinAuthentication;
        bool _uiTimeoutEnabled;

        private readonly ICommand applyCommand;
        private readonly ICommand cancelCommand;

        public WebUiServiceSettingsViewModel()
        {
            this.applyCommand = new RelayCommand(this.OnApplyImpl);
            this.cancelCommand = new RelayCommand(this.OnCancelImpl);
        }

        public ICommand ApplyCommand => this.applyCommand;

        public ICommand CancelCommand => this.cancelCommand;

        public int UITimeout
        {
            get
            {
                return _uiTimeout;
            }
            set
            {
                _uiTimeout = value;
                // Zero or negative values are raised to 1, so the timeout is at least one minute.
                if (_uiTimeout <= 0)
                    _uiTimeout = 1;
                this.OnPropertyChanged("UITimeout");
            }
        }

        public bool EnableBuiltInAuthentication
        {
            get
            {
                return _enableBuiltinAuthentication;
            }
            set
            {
                _enableBuiltinAuthentication = value;
                this.OnPropertyChanged("EnableBuiltInAuthentication");
            }
        }

        public bool UITimeoutEnabled
        {
            get { return this._uiTimeoutEnabled; }
            set
            {
                this._uiTimeoutEnabled = value;
                this.OnPropertyChanged("UITimeoutEnabled");
            }
        }

        private void OnApplyImpl(object obj)
        {
            this.UpdateModel();
        }

        private void OnCancelImpl(object obj)
        {
            this.RefreshFromModel();
        }

        public override WebUiServiceSettings UpdateModel(bool updateOrCreate = true)
        {
            // Apply requires a model, whereas RefreshFromModel silently does nothing without one.
            if (this.Model == null)
                throw new NullReferenceException(Strings.WHMI_CjsIDE_UpdateModelNull);
            // This converts minutes to seconds, for example 5 becomes 300.
            this.Model.UITimeout = this.UITimeout * 60;
            this.Model.RequiresAuthentication = this.EnableBuiltInAuthentication;
            this.Model.UITimeoutEnabled = this.UITimeoutEnabled;
            return this.Model;
        }

        public override void RefreshFromModel()
        {
            if (this.Model != null)
            {
                // Integer division truncates, so 90 seconds shows as 1 minute, and 30 seconds
                // gives 0, which the UITimeout setter then raises to 1.
                this.UITimeout = this.Model.UITimeout / 60;
                this.EnableBuiltInAuthentication = this.Model.RequiresAuthentication;
                this.UITimeoutEnabled = this.Model.UITimeoutEnabled;
            }
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // Every property passes validation with an empty message.
            errorMessage = string.Empty;

            return true;
        }
    }
}
