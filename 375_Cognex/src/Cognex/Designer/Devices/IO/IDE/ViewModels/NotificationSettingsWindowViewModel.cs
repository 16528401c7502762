/*
 * Backs a modal dialog that edits notification settings. The constructor copies the method type,
 * camera count and input arguments out of a NotificationSettings model, and ToModel builds a new
 * model from the edited values. Changing the method type rebuilds the argument list and drops
 * edited values; changing the camera count rebuilds it but keeps values of arguments whose names
 * still match. Property changes on the current arguments are forwarded as SettingsChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    public class NotificationSettingsWindowViewModel : Helpers.ThreadAwareNotificationObject
    {
        private ICommand _cancelCommand;
        private ObservableCollection<NotificationArgumentViewModel> _arguments;
        private ICommand _acceptCommand;
        private NotificationMethodTypeConstants _methodType;
        private int _nbrOfCameras;
        /// <summary>
        /// Raised for any property change on an argument in the current Arguments collection.
        /// </summary>
        internal event EventHandler SettingsChanged;

        public NotificationSettingsWindowViewModel(NotificationSettings model)
        {
            MethodType = model.MethodType;
            NbrOfCameras = model.NbrOfCameras;
            var usedArguments =
                model.GetUsedArguments(ArgumentMode.Input)
                .Select(arg => new NotificationArgumentViewModel(arg));
            // Assigned last so the model's own arguments replace any list the MethodType and
            // NbrOfCameras setters above may have built.
            Arguments = new ObservableCollection<NotificationArgumentViewModel>(usedArguments);
        }

        public NotificationMethodTypeConstants MethodType
        {
            get { return _methodType; }
            set
            {
                if (_methodType == value)
                {
                    return; //ignore
                }

                _methodType = value;
                // Runs before the notification, so Arguments is already rebuilt for the new method
                // when listeners see MethodType change.
                OnMethodChanged();
                OnPropertyChanged(() => MethodType);
            }
        }

        public ObservableCollection<NotificationArgumentViewModel> Arguments
        {
            get { return _arguments; }
            set
            {
                if (_arguments == value)
                {
                    return; //ignore
                }

                var oldValue = _arguments;
                _arguments = value;
                // Moves the PropertyChanged subscriptions from the old items to the new ones, so
                // replaced arguments stop raising SettingsChanged.
                HookupArgumentChanged(oldValue, _arguments);
                OnPropertyChanged(() => Arguments);
            }
        }

        public ICommand CancelCommand
        {
            // Created on first access and reused, so bindings always get the same command
            // instance.
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand<Window>(CancelWindow)); }
        }

        public ICommand AcceptCommand
        {
            get { return _acceptCommand ?? (_acceptCommand = new RelayCommand<Window>(AcceptWindow)); }
        }

        public int NbrOfCameras
        {
            get { return _nbrOfCameras; }
            set
            {
                if (_nbrOfCameras == value)
                {
                    return; //ignore
                }
                _nbrOfCameras = value;
                // Unlike a method change, this keeps the pin flag and value of arguments that
                // survive the new camera count.
                UpdateArguments();
                OnPropertyChanged(() => NbrOfCameras);
            }
        }
        #region Model

        internal NotificationSettings ToModel()
        {
            // Builds a fresh model for the current method and camera count, then copies the edited
            // pin flags and values onto its inputs.
            var settings = new NotificationSettings(MethodType, NbrOfCameras);
            foreach (var arg in settings.GetUsedArguments(ArgumentMode.Input))
            {
                // Single throws unless exactly one argument here has this name, so Arguments must
                // hold every input the new model uses.
                var usedArg = Arguments.Single(configArg => configArg.Name == arg.ArgumentName);
                arg.ShowAsPin = usedArg.ShowAsPin;
                arg.Value = usedArg.Value;
            }
            return settings;
        }

        #endregion

        #region Helpers
        private void HookupArgumentChanged(ObservableCollection<NotificationArgumentViewModel> oldValue, ObservableCollection<NotificationArgumentViewModel> newValue)
        {
            if (oldValue != null)
            {
                foreach (var val in oldValue)
                {
                    val.PropertyChanged -= HandleArgumentChanged;
                }
            }
            if (newValue != null)
            {
                foreach (var val in newValue)
                {
                    val.PropertyChanged += HandleArgumentChanged;
                }
            }
        }

        internal void RaiseSettingsChanged(object sender, EventArgs e)
        {
            SettingsChanged?.Invoke(sender, e);
        }
        private void OnMethodChanged()
        {
            // The new argument view models are built from the method's inputs only, so earlier
            // edits are not carried over.
            Arguments = new ObservableCollection<NotificationArgumentViewModel>(MethodType.GetUsedInputs(NbrOfCameras).Select(argument => new NotificationArgumentViewModel(argument)));
        }

        private void CancelWindow(Window o)
        {
            // For a window shown with ShowDialog, this makes ShowDialog return false.
            o.DialogResult = false;
            o.Close();
        }

        private void AcceptWindow(Window o)
        {
            o.DialogResult = true;
            o.Close();
        }

        private void UpdateArguments()
        {
            // Guards the NbrOfCameras setter when no argument list exists yet.
            if (Arguments == null)
            {
                return;
            }
            MethodType.ToNotificationMode();
            ObservableCollection<NotificationArgumentViewModel> args = new ObservableCollection<NotificationArgumentViewModel>(MethodType.GetUsedInputs(NbrOfCameras).Select(argument => new NotificationArgumentViewModel(argument)));
            foreach (var updatedArg in args)
            {
                // Arguments with no match keep the defaults of the new view model; for example,
                // inputs added by a larger camera count start fresh.
                var currentArg = Arguments.FirstOrDefault(argument => argument.Name == updatedArg.Name);
                if (currentArg == null)
                {
                    continue;
                }
                updatedArg.ShowAsPin = currentArg.ShowAsPin;
                updatedArg.Value = currentArg.Value;
            }
            // Goes through the setter so subscriptions move to the rebuilt list and Arguments is
            // notified.
            Arguments = args;
        }

        private void HandleArgumentChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaiseSettingsChanged(sender, EventArgs.Empty);
        }
        #endregion
    }
}
