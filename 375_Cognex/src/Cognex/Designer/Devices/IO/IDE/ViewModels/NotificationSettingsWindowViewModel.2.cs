/*
 * Edits a device's notification settings in a dialog. The constructor copies the method type,
 * camera count and the model's parameter arguments into bindable properties, and ToModel builds a
 * fresh NotificationSettings from them. Changing MethodType rebuilds Arguments from the method's
 * inputs, while changing NbrOfCameras rebuilds them but keeps values by name. Each Arguments
 * assignment moves PropertyChanged subscriptions to the new items, so editing any argument raises
 * SettingsChanged. The Cancel and Accept commands close the window passed as parameter with a
 * false or true dialog result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Helpers;
using Cognex.Designer.Sequences;
using Cognex.Designer.UI.Utils;
namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
  public class NotificationSettingsWindowViewModel : ThreadAwareNotificationObject
  {
    private ObservableCollection<NotificationArgumentViewModel> _arguments;
    private ICommand _cancelCommand;
    private ICommand _ackCommand;
    private NotificationMethodTypeConstants _methodType;
    private int _nbrOfCameras;

    internal event EventHandler SettingsChanged;

    public NotificationSettingsWindowViewModel(NotificationSettings model)
    {
      this.MethodType = model.MethodType;
      this.NbrOfCameras = model.NbrOfCameras;
      // The property setters above may already have rebuilt Arguments from the method's inputs;
      // this assignment replaces that list with the model's own parameter arguments and their
      // stored values.
      IEnumerable<NotificationArgumentViewModel> valueModels = model.GetUsedArguments(ArgumentMode.Parameter).Select<NotificationArgumentSetup, NotificationArgumentViewModel>(p => new NotificationArgumentViewModel(p));
      this.Arguments = new ObservableCollection<NotificationArgumentViewModel>(valueModels);

    }

    public NotificationMethodTypeConstants MethodType
    {
      get
      {
        return this._methodType;
      }
      set
      {
        if (this._methodType == value)
          return;
        this._methodType = value;
        // Arguments is rebuilt before PropertyChanged fires, so listeners of MethodType already
        // see the matching argument list; any values entered for the previous method are
        // discarded.
        this.HandleArgumentsInputChanged();
        this.OnPropertyChanged((() => this.MethodType));
      }
    }
    public ObservableCollection<NotificationArgumentViewModel> Arguments
    {
      get
      {
        return this._arguments;
      }
      set
      {
        if (this._arguments == value)
          return;
        // The old collection is kept so its items can be unsubscribed; otherwise discarded
        // arguments would keep raising SettingsChanged.
        ObservableCollection<NotificationArgumentViewModel> oldArguments = this._arguments;
        this._arguments = value;
        this.HandleArgumentChange(oldArguments, this._arguments);
        this.OnPropertyChanged((() => this.Arguments));
      }
    }

    public ICommand CancelCommand
    {
      get
      {
        // Created once on first access and then cached; the command parameter must be the dialog
        // Window, and a false DialogResult makes ShowDialog return false.
        return this._cancelCommand ?? (this._cancelCommand = new RelayCommand<Window>((Action<Window>)(window =>
            {
            window.DialogResult = (bool?) false;
            window.Close();
            
            })));
      }
    }

    public ICommand AcceptCommand
    {
      get
      {
        return this._ackCommand ?? (this._ackCommand = new RelayCommand<Window>((Action<Window>)(window =>
        {
          window.DialogResult = (bool?)true;
          window.Close();
        })));
      }
    }

    public int NbrOfCameras
    {
      get
      {
        return this._nbrOfCameras;
      }
      set
      {
        if (this._nbrOfCameras == value)
          return;
        this._nbrOfCameras = value;
        // Unlike a method change, a camera-count change keeps what the user entered for arguments
        // that still exist.
        this.UpdateArgumentsKeepingValues();
        this.OnPropertyChanged((() => this.NbrOfCameras));
      }
    }

    internal void RaiseSettingsChanged(object sender, EventArgs e)
    {
      // Copying the delegate to a local prevents a race in which the last handler unsubscribes
      // between the null check and the call.
      EventHandler handler = this.SettingsChanged;
      if (handler == null)
        return;
      handler(sender, e);
    }

    private void HandleArgumentChange(ObservableCollection<NotificationArgumentViewModel> oldArguments, ObservableCollection<NotificationArgumentViewModel> newArguments)
    {
      if (oldArguments != null)
      {
        foreach (NotificationArgumentViewModel argument in oldArguments)
          argument.PropertyChanged -= new PropertyChangedEventHandler(this.HandleArgumentChange);
      }
      if (newArguments == null)
        return;
      foreach (NotificationArgumentViewModel argument in newArguments)
        argument.PropertyChanged += new PropertyChangedEventHandler(this.HandleArgumentChange);
    }

    private void HandleArgumentChange(object sender, PropertyChangedEventArgs e)
    {
      this.RaiseSettingsChanged(sender, EventArgs.Empty);
    }

    private void HandleArgumentsInputChanged()
    {
      this.Arguments = new ObservableCollection<NotificationArgumentViewModel>(this.MethodType.GetUsedInputs(this.NbrOfCameras).Select<Pin, NotificationArgumentViewModel>((Func<Pin, NotificationArgumentViewModel>) (p => new NotificationArgumentViewModel(p))));
    }

    private void UpdateArgumentsKeepingValues()
    {
      if (this.Arguments == null)
        return;
      this.MethodType.ToNotificationMode();
      ObservableCollection<NotificationArgumentViewModel> newArguments = new ObservableCollection<NotificationArgumentViewModel>(this.MethodType.GetUsedInputs(this.NbrOfCameras).Select<Pin, NotificationArgumentViewModel>(p => new NotificationArgumentViewModel(p)));
      foreach (NotificationArgumentViewModel newArgument in newArguments)
      {
        // Matching is by Name: an argument present in both lists carries over its ShowAsPin and
        // Value, arguments new to this camera count keep their defaults, and ones no longer used
        // are dropped.
        NotificationArgumentViewModel oldArgument = this.Arguments.FirstOrDefault(p => p.Name == newArgument.Name);
        if (oldArgument == null)
          continue;
        newArgument.ShowAsPin = oldArgument.ShowAsPin;
        newArgument.Value = oldArgument.Value;
      }
      this.Arguments = newArguments;
    }

    internal NotificationSettings ToModel()
    {
      NotificationSettings settings = new NotificationSettings(this.MethodType, this.NbrOfCameras);
      foreach (var argument in settings.GetUsedArguments(ArgumentMode.Parameter))
      {
        // Single throws InvalidOperationException unless exactly one argument has this name, so
        // Arguments must hold every parameter the new settings report as used, each with a unique
        // name.
        NotificationArgumentViewModel usedArgument = this.Arguments.Single((p) => p.Name == argument.ArgumentName);
        argument.ShowAsPin = usedArgument.ShowAsPin;
        argument.Value = usedArgument.Value;
      }

      return settings;
    }
  }
}
