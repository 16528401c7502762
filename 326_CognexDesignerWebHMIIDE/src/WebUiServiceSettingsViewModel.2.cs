/*
 * Edits WebUiServiceSettings through bindable properties. Apply writes the edited values into the
 * model and Cancel reloads them from it. The UI timeout is held in whole minutes here and in
 * seconds in the model, and is converted on each transfer.
 */
using Cognex.Designer.Core;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.Controls;
using System;
using System.Composition;
using System.Windows.Input;

namespace Cognex.Designer.WebHMI.IDE
{
    [Export(typeof(WebUiServiceSettingsViewModel))]
    public class WebUiServiceSettingsViewModel : ViewModelBase<WebUiServiceSettings>, IApplyCancelCommands
    {
        public ICommand ApplyCommand { get; }

        public ICommand CancelCommand { get; }

        // UI timeout is stored in seconds on the creator system
        // This viewmodel stores UITimeout in minutes
        private int _uiTimeout;
        public int UITimeout
        {
            get { return _uiTimeout; }
            set
            {
                _uiTimeout = value;
                // Values of zero or below clamp to one minute. This also applies to loaded values:
                // a model value of 30 seconds gives 0, then 1, and Apply writes back 60 seconds.
                if (_uiTimeout <= 0)
                    _uiTimeout = 1;
                OnPropertyChanged(nameof(UITimeout));
            }
        }

        private bool __builtInAuth;
        public bool EnableBuiltInAuthentication
        {
            get {
                return __builtInAuth;
            }
            set {
                __builtInAuth = value;
                OnPropertyChanged(nameof(EnableBuiltInAuthentication));
            }
        }

        private bool _disableNotifications;
        public bool DisableNotifications
        {
            get
            {
                return _disableNotifications;
            }
            set
            {
                _disableNotifications = value;
                OnPropertyChanged(nameof(DisableNotifications));
            }
        }

        private bool _uiTimeoutEnabled;
        public bool UITimeoutEnabled
        {
            get
            {
                return _uiTimeoutEnabled;
            }

            set
            {
                _uiTimeoutEnabled = value;
                OnPropertyChanged(nameof(UITimeoutEnabled));
            }
        }

        public WebUiServiceSettingsViewModel()
        {
            // Apply commits the edits to the model, while Cancel discards them by reloading from
            // it.
            ApplyCommand = new RelayCommand(o =>
            {
                UpdateModel();
            });

            CancelCommand = new RelayCommand(o =>
            {
                RefreshFromModel();
            });
        }

        public override WebUiServiceSettings UpdateModel(bool updateOrCreate = true)
        {
            // Unlike RefreshFromModel, a missing model is an error here, and no model is ever
            // created.
            if (Model == null)
            {
                throw new NullReferenceException("Model is null");
            }
            // Example: 5 minutes becomes 300 seconds.
            Model.UITimeout = UITimeout * 60; // convert minutes back to seconds
            Model.RequiresAuthentication = EnableBuiltInAuthentication;
            Model.UITimeoutEnabled = UITimeoutEnabled;
            Model.DisableNotifications = DisableNotifications;
            return Model;
        }

        public override void RefreshFromModel()
        {
            // With no model, the current values are kept unchanged.
            if (Model == null)
                return;
            // Integer division truncates: 90 seconds shows as 1 minute, and Apply then stores 60.
            UITimeout = Model.UITimeout / 60; // convert seconds to minutes
            EnableBuiltInAuthentication = Model.RequiresAuthentication;
            UITimeoutEnabled = Model.UITimeoutEnabled;
            DisableNotifications = Model.DisableNotifications;
        }

        /// <summary>
        /// Every property is accepted with an empty error message.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;

            return true;
        }
    }
}
